/*
 * Splits the word in two by putting a space at an inner position, so "alot" at 1 gives "a lot". At
 * either edge it returns an empty string, which the caller skips.
 */
#region using
using DevExpress.XtraSpellChecker.Native;
using System.Text;
#endregion

namespace DevExpress.XtraSpellChecker.Algorithms {
	public class InsertSpaceOperation : OperationBase {
		public InsertSpaceOperation(StringBuilder input, DictionaryHelper helper) : base(input, helper) {}
		protected internal override void Reset() {
			base.Reset();
		}
		public override string GetNextSuggestion(int position) {
			if(position == 0 || position == InputString.Length) return string.Empty;
			return Input.Insert(position, " ").ToString();
		}
	}
}
