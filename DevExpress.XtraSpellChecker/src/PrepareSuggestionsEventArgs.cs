/*
 * Pairs a word with its suggestion collection; the collection reference is read-only, but its
 * contents can still be changed through it.
 */
using System;

namespace DevExpress.XtraSpellChecker
{
	public class PrepareSuggestionsEventArgs : EventArgs {
		string word;
		SuggestionCollection suggestions;
		public PrepareSuggestionsEventArgs(string word, SuggestionCollection suggestions) {
			this.word = word;
			this.suggestions = suggestions;
		}
		public string Word { get { return word; } }
		public SuggestionCollection Suggestions { get { return suggestions; } }
	}
}
