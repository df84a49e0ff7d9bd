/*
 * Puts each alphabet letter in turn at a position, one per call, so "cat" at position 0 yields
 * "aat", "bat", and so on.
 */
#region using
using DevExpress.XtraSpellChecker.Native;
using System.Text;
#endregion

namespace DevExpress.XtraSpellChecker.Algorithms {
	public class ChangeOneLetterOperation : InsertLetterOperation {
		public ChangeOneLetterOperation(StringBuilder input, DictionaryHelper helper) : base(input, helper) { }
		public override string GetNextSuggestion(int position) {
			CurrentChar++;
			Input[position] = Helper.Alphabet[CurrentChar - 1];
			return Input.ToString();
		}
	}
}
