/*
 * Carries the text about to be checked and the edit control it came from, plus the Cancel flag
 * inherited from CancelEventArgs and seeded by the constructor's cancel argument.
 */
using System.ComponentModel;

namespace DevExpress.XtraSpellChecker
{
	public class BeforeCheckEventArgs : CancelEventArgs {
		object editControl;
		string text = string.Empty;
		public BeforeCheckEventArgs(string text, object editControl, bool cancel) : base(cancel) {
			this.text = text;
			this.editControl = editControl;
		}
		public string Text { get { return text; } }
		public object EditControl { get { return editControl; } }
	}
}
