/*
 * Swaps the letter at a position with the next one, so "teh" at 1 gives "the". The last position
 * has no neighbour and returns an empty string, which the caller skips.
 */
#region using
using DevExpress.XtraSpellChecker.Native;
using System.Text;
#endregion

namespace DevExpress.XtraSpellChecker.Algorithms {
	public class InterchangeTwoLetters : OperationBase {
		public InterchangeTwoLetters(StringBuilder input, DictionaryHelper helper) : base(input, helper) {}
		public override string GetNextSuggestion(int position) {
			if(position >= Input.Length - 1) return string.Empty;
			char ch = Input[position];
			Input[position] = Input[position + 1];
			Input[position + 1] = ch;
			return Input.ToString();
		}
	}
}
