/*
 * Tries every alphabet letter at one position, one per call, and stops when the counter reaches
 * the alphabet size.
 */
#region using
using DevExpress.XtraSpellChecker.Native;
using System.Text;
#endregion

namespace DevExpress.XtraSpellChecker.Algorithms {
	public class InsertLetterOperation : OperationBase {
		int currentChar;
		public InsertLetterOperation(StringBuilder input, DictionaryHelper helper) : base(input, helper) {
			Reset();
		}
		protected internal int CurrentChar { get { return currentChar; } set { currentChar = value; } }
		protected internal override bool IsFinished { get { return CurrentChar == Helper.Alphabet.Count; } }
		protected internal override void Reset() {
			base.Reset();
			CurrentChar = 0;
		}
		public override string GetNextSuggestion(int position) {
			CurrentChar++;
			// The first call inserts a letter, and later calls overwrite that same slot, so "cat"
			// at position 1 yields "caat", "cbat" and so on up to the last letter.
			if(CurrentChar == 1) return Input.Insert(position, Helper.Alphabet[CurrentChar - 1]).ToString();
			Input[position] = Helper.Alphabet[CurrentChar - 1];
			return Input.ToString();
		}
	}
}
