/*
 * Holds the misspelled word as a StringBuilder together with the dictionary helper, and leaves it
 * to subclasses to produce suggestions within a given edit distance.
 */
#region using
using DevExpress.XtraSpellChecker.Native;
using System.Text;
#endregion

namespace DevExpress.XtraSpellChecker.Algorithms {
	public abstract class AlgorithmBase {
		StringBuilder input;
		DictionaryHelper helper;
		public AlgorithmBase(string input, DictionaryHelper helper) {
			this.input = new StringBuilder(input);
			this.helper = helper;
		}
		public StringBuilder Input { get { return input; } }
		public DictionaryHelper Helper { get { return helper; } }
		public abstract SuggestionCollection GetSuggestions(int distance);
	}
}
