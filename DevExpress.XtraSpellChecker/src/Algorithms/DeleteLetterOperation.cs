/*
 * Removes the letter at the given position, once per position, so "cat" gives "at", "ct" and "ca".
 */
#region using
using DevExpress.XtraSpellChecker.Native;
using System.Collections.Generic;
using System.Text;
#endregion

namespace DevExpress.XtraSpellChecker.Algorithms {
	public class DeleteLetterOperation : OperationBase {
		public DeleteLetterOperation(StringBuilder input, DictionaryHelper helper) : base(input, helper) {}
		public override string GetNextSuggestion(int position) {
			return Input.Remove(position, 1).ToString();
		}
	}
}
