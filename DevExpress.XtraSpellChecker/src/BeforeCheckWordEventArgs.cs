/*
 * Carries a single word before it is checked, with an inherited Cancel flag seeded from the
 * constructor.
 */
using System.ComponentModel;
using DevExpress.XtraSpellChecker.Parser;

namespace DevExpress.XtraSpellChecker
{
	public class BeforeCheckWordEventArgs : CancelEventArgs {
		string word;
		public BeforeCheckWordEventArgs(string word, bool cancel) : base(cancel) {
			this.word = word;
		}
		public string Word { get { return word; } }
	}
}
