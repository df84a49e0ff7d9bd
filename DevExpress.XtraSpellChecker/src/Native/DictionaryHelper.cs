/*
 * Narrows a dictionary collection to the dictionaries whose culture equals the helper's culture or
 * the invariant culture, optionally appends the shared dictionaries, and answers word lookups and
 * suggestion queries against that set. The helper's alphabet is copied from accepted dictionaries
 * until one yields a non-empty alphabet, and later alphabets are ignored. Suggestions come from
 * two places: double-metaphone key matches, used only for English cultures and scored by
 * CalcDistance, and a near-miss strategy that runs only when an alphabet exists. Added words go to
 * the first custom dictionary whose culture equals the helper's culture.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Globalization;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraSpellChecker.Native;
using DevExpress.XtraSpellChecker.Algorithms;
using DevExpress.Utils;
using DevExpress.XtraSpellChecker.Io;
namespace DevExpress.XtraSpellChecker.Native
{
	public class DictionaryHelper
	{
		DictionaryCollection dictionaries;
		Alphabet alphabet;
		DoubleMetaphoneAlgorithm doubleMetaphoneAlgorithm;
		/// <summary>
		/// The constructor overwrites this default.
		/// </summary>
		CultureInfo culture = CultureInfo.CurrentCulture; 
		public DictionaryHelper(DictionaryCollection dictionaries, CultureInfo culture, bool useShared)
		{
			// This must be set before populating, because PopulateDictionariesCollectionCore
			// filters each dictionary by comparing it with Culture.
			this.culture = culture;
			PopulateDictionariesCollection(dictionaries, useShared);
		}
		protected bool EmptyAlphabet
		{
			get { return Alphabet == null || Alphabet.Count == 0; }
		}
		public Alphabet Alphabet { get { return alphabet; } }
		public CultureInfo Culture { get { return culture; } }
		/// <summary>
		/// Created lazily on first access, so the Clear in PopulateDictionariesCollection works
		/// even before any dictionary has been added.
		/// </summary>
		public DictionaryCollection Dictionaries { 
			get { 
				if (dictionaries == null) {
					dictionaries = new DictionaryCollection();
				}
				return dictionaries; 
			} 
		}
		protected virtual void PopulateDictionariesCollection(DictionaryCollection items, bool useShared)
		{
			Dictionaries.Clear();
			PopulateDictionariesCollectionCore(items);
			if (useShared)
			{
				// Shared dictionaries are appended after the caller's, so lookups and
				// GetCustomDictionary reach the caller's dictionaries first.
				PopulateDictionariesCollectionCore(SharedDictionaryStorage.SharedDictionaries);
			}
		}
		void PopulateDictionariesCollectionCore(DictionaryCollection items)
		{
			for (int i = 0; i < items.Count; i++)
			{
				// Invariant-culture dictionaries are accepted for every helper culture, and
				// dictionaries of any other culture are skipped.
				if(items[i].Culture.Equals(Culture) || items[i].Culture.Equals(CultureInfo.InvariantCulture))
					AddDictionaryItem(items[i]);
			}
		}
		protected virtual void AddDictionaryItem(SpellCheckerDictionaryBase dictionary)
		{
			Dictionaries.Add(dictionary);
			if (CanCreateAlphabet(dictionary.Alphabet))
				CreateAlphabet(dictionary.Alphabet);
		}
		protected bool CanCreateAlphabet(Alphabet alphabet)
		{
			// True only while the helper has no alphabet or has an empty one, so the first
			// non-empty alphabet sticks.
			return EmptyAlphabet && alphabet != null;
		}
		protected virtual void CreateAlphabet(Alphabet source)
		{
			// The helper builds its own Alphabet instance and fills it from the source, rather
			// than holding the dictionary's instance.
			alphabet = new Alphabet();
			alphabet.AddRange(source);
		}
		public virtual bool FindWord(string word) 
		{
			// Returns true at the first dictionary that contains the word, so the order of
			// Dictionaries affects only how long the search takes.
			foreach (SpellCheckerDictionaryBase dictionary in Dictionaries) {
				if (dictionary.FindWord(word)) return true;
			}
			return false;
		}
		/// <summary>
		/// Adds a penalty of 1 when the first characters differ. Both strings must be non-empty, or
		/// indexing [0] throws.
		/// </summary>
		protected int IndexByFirstChar(string word, string suggestion) 
		{
			char wordChar = word[0];
			char suggestionChar = suggestion[0];
			if (! Object.Equals(wordChar, suggestionChar)) return 1;
			return 0;
		}
		protected int IndexByLastChar(string word, string suggestion) 
		{
			char wordChar = word[word.Length - 1];
			char suggestionChar = suggestion[suggestion.Length - 1];
			if (!Object.Equals(wordChar, suggestionChar)) return 1;
			return 0;
		}
		/// <summary>
		/// The edit distance plus first-character and last-character penalties. For example, if
		/// Levenshtein gives 1 for "cat" and "bat", the result is 1 + 1 + 0 = 2.
		/// </summary>
		protected internal virtual int CalcDistance(string word, string suggestion) 
		{
			return LevenshteinAlgorithm.CalcDistance(word, suggestion, Culture) + IndexByFirstChar(word, suggestion) + IndexByLastChar(word, suggestion);
		}
		protected DoubleMetaphoneAlgorithm DoubleMetaphoneAlgorithm {
			get {
				if (doubleMetaphoneAlgorithm == null) {
					doubleMetaphoneAlgorithm = new DoubleMetaphoneAlgorithm();
				}
				return doubleMetaphoneAlgorithm;
			}
		}
		protected internal virtual void GetDoubleMetaphoneSuggs(string word, SuggestionCollection suggestions, int maxDistance) 
		{
			// Only English cultures produce phonetic suggestions.
			if (!CanUseDoubleMetaphone()) return;
			string key = "";
			string doubleKey = "";
			DoubleMetaphoneAlgorithm.DoubleMetaphone(word, ref key, ref doubleKey, Culture);
			foreach (SpellCheckerDictionaryBase dictionary in Dictionaries) {
				// Only an exact culture match counts here, so invariant-culture dictionaries are
				// skipped even though Dictionaries holds them.
				if (!dictionary.Culture.Equals(Culture))
					continue;
				List<int> indexes = null;
				if (dictionary.DoubleMetaphoneIndexes.TryGetValue(key, out indexes)) {
					// Walks the key's index list from last to first, skipping words that are
					// already suggested and empty or null entries (String.Compare is > 0 only for
					// non-empty text).
					for (int i = indexes.Count - 1; i >= 0; i--) {
						string sugg = dictionary[indexes[i]];
						if (!suggestions.Contains(sugg) && (String.Compare(sugg, String.Empty) > 0)) {
							int distance = this.CalcDistance(word, sugg);
							// maxDistance is inclusive.
							if (distance <= maxDistance) {
								suggestions.Add(new SuggestionBase(sugg, distance));
							}
						}
					}
				}
			}
		}
		protected internal virtual SuggestionCollection GetNearMissSuggestions(string word, int distance) 
		{
			// The near-miss strategy needs an alphabet. Without one, the result is an empty
			// collection rather than null.
			if (!EmptyAlphabet) {
				return new NearMissStrategy(word, this).GetSuggestions(distance);
			}
			return new SuggestionCollection();
		}
		protected virtual bool CanUseDoubleMetaphone() {
			// Matches culture names such as "English (United States)".
			return culture.EnglishName.Contains("English");
		}
		public virtual SpellCheckerCustomDictionary GetCustomDictionary()
		{
			for (int index = 0; index < Dictionaries.Count; index++)
			{
				SpellCheckerCustomDictionary dictionary = Dictionaries[index] as SpellCheckerCustomDictionary;
				// An invariant-culture custom dictionary is never chosen, because the culture must
				// match exactly.
				if (dictionary != null && Culture.Equals(dictionary.Culture))
					return dictionary;
			}
			return null;
		}
		public virtual void AddWord(string word)
		{
			SpellCheckerCustomDictionary dictionary = GetCustomDictionary();
			// With no matching custom dictionary, the word is silently dropped.
			if (dictionary != null)
				dictionary.AddWord(word);
		}
	}
}
