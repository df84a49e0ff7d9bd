namespace DevExpress.XtraSpellChecker.Rules
{
	/// <summary>
	/// One error found in the text: the wrong word and its suggested replacements, which are empty
	/// for a repeated word.
	/// </summary>
	public class SpellCheckErrorBase {
		string wrongWord;
		SuggestionCollection suggestions;
		public SpellCheckErrorBase(string wrongWord, SuggestionCollection suggestions) {
			this.wrongWord = wrongWord;
			this.suggestions = suggestions;
		}
		public string WrongWord { get { return wrongWord; } }
		public SuggestionCollection Suggestions { get { return suggestions; } }
	}
}
