/*
 * Extends the repeated-word arguments with the suggestion list for a word missing from the
 * dictionaries; every other value, including the writable Result, Suggestion and Handled, comes
 * from the base.
 */
using DevExpress.XtraSpellChecker.Parser;

namespace DevExpress.XtraSpellChecker
{
	public class NotInDictionaryWordFoundEventArgs : RepeatedWordFoundEventArgs {
		SuggestionCollection suggestions;
		public NotInDictionaryWordFoundEventArgs(string word, SuggestionCollection suggestions, SpellCheckOperation result, string suggestion, Position startPosition, Position length, bool handled) :
			base(word, result, suggestion, startPosition, length, handled) {
			this.suggestions = suggestions;
		}
		public SuggestionCollection Suggestions { get { return suggestions; } }
	}
}
