/*
 * Keeps a dictionary's words in one list that subclasses fill through AddWordCore and then order
 * with SortDictionary. After that, FindWord looks words up by binary search with the same
 * comparer. The comparer is rebuilt from Culture and CaseSensitive on every use, so changing
 * CaseSensitive re-sorts the list to keep the search valid. FillAlphabet derives the lowercase
 * letters from an alphabet file or from the words themselves.
 */
namespace DevExpress.XtraSpellChecker
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Text;
	using DevExpress.XtraSpellChecker.Algorithms;
	using DevExpress.XtraSpellChecker.Native;
	#region SpellCheckerDictionaryBase
	/// <summary>
	/// A sorted word list. Sorting and lookup share one culture-aware comparer, which ignores case
	/// unless CaseSensitive is set. Every sort rebuilds the double metaphone index (English cultures
	/// only), which maps a primary key to the indexes of the words that have it.
	/// </summary>
	public abstract class SpellCheckerDictionaryBase {
		StringCollection wordList = new StringCollection();
		Alphabet alphabet = new Alphabet();
		Dictionary<string, List<int>> doubleMetaphoneIndexes = new Dictionary<string, List<int>>();
		CultureInfo culture;
		Encoding encoding = Encoding.Default;
		string dictionaryPath = string.Empty;
		string alphabetPath = string.Empty;
		bool caseSensitive = false;
		protected bool fLoaded = false;
		protected SpellCheckerDictionaryBase() : this(string.Empty, CultureInfo.CurrentCulture) {}
		protected SpellCheckerDictionaryBase(string dictionaryPath, CultureInfo culture) {
			this.dictionaryPath = dictionaryPath;
			this.culture = culture;
		}
		#region Properties
		public bool Loaded { get { return fLoaded; } }
		public CultureInfo Culture { get { return culture; } }
		public Alphabet Alphabet { get { return alphabet; } }
		public Encoding Encoding {
			get { return encoding; }
			set { encoding = value; }
		}
		/// <summary>
		/// A new path marks the dictionary not loaded, so the next check loads it again.
		/// </summary>
		public string DictionaryPath {
			get { return dictionaryPath; }
			set {
				SetDictionaryPathInternal(value);
				fLoaded = false;
			}
		}
		public string AlphabetPath {
			get { return alphabetPath; }
			set { alphabetPath = value; }
		}
		public bool CaseSensitive {
			get { return caseSensitive; }
			set {
				if (caseSensitive == value) return;
				caseSensitive = value;
				OnCaseSensitiveChanged();
			}
		}
		public int WordCount { get { return wordList.Count; } }
		protected StringCollection WordList { get { return wordList; } }
		public string this[int index] { get { return wordList[index]; } }
		public Dictionary<string, List<int>> DoubleMetaphoneIndexes { get { return doubleMetaphoneIndexes; } }
		/// <summary>
		/// A new comparer is made on each access, and its ignoreCase flag is the inverse of
		/// CaseSensitive.
		/// </summary>
		IComparer Comparer { get { return StringComparer.Create(Culture, !CaseSensitive); } }
		#endregion
		public abstract void Load();
		protected void SetDictionaryPathInternal(string path) {
			dictionaryPath = path;
		}
		protected bool CanOpenFile(string path) {
			return !string.IsNullOrEmpty(path) && File.Exists(path);
		}
		#region Words
		public virtual bool FindWord(string word) {
			return HasWord(word);
		}
		/// <summary>
		/// The binary search only works once SortDictionary has ordered the list with this same
		/// comparer. After AddWordCore without a sort, a word that is present may be missed.
		/// </summary>
		protected bool HasWord(string word) {
			return wordList.BinarySearch(word, Comparer) >= 0;
		}
		/// <summary>
		/// Appends without sorting or reindexing, so callers must sort afterwards.
		/// </summary>
		protected internal void AddWordCore(string word) {
			wordList.Add(word);
		}
		public void Clear() {
			wordList.Clear();
			doubleMetaphoneIndexes.Clear();
		}
		/// <summary>
		/// Indexes are positions in the sorted list and are rebuilt after every sort. For example,
		/// laugh gets the primary key LF, and its position joins the LF list. Only the primary key
		/// is indexed.
		/// </summary>
		protected void SortDictionary() {
			wordList.Sort(Comparer);
			doubleMetaphoneIndexes.Clear();
			// Non-English cultures leave the index empty. The test is a substring match on the
			// culture's English name.
			if (!Culture.EnglishName.Contains("English")) return;
			DoubleMetaphoneAlgorithm algorithm = new DoubleMetaphoneAlgorithm();
			for (int i = 0; i < wordList.Count; i++) {
				string key = string.Empty, alternateKey = string.Empty;
				algorithm.DoubleMetaphone(wordList[i], ref key, ref alternateKey, Culture);
				List<int> indexes;
				if (!doubleMetaphoneIndexes.TryGetValue(key, out indexes))
					doubleMetaphoneIndexes.Add(key, indexes = new List<int>());
				indexes.Add(i);
			}
		}
		protected void ConvertToLower() {
			for (int i = 0; i < wordList.Count; i++)
				wordList[i] = wordList[i].ToLower(Culture);
		}
		protected virtual void OnCaseSensitiveChanged() {
			SortDictionary();
		}
		#endregion
		#region Alphabet
		/// <summary>
		/// The letters of the alphabet file when there is one, otherwise the letters of the words.
		/// </summary>
		protected virtual void FillAlphabet() {
			Alphabet.Clear();
			// A missing or empty AlphabetPath falls back to the letters of the words. The file is
			// read with the Encoding property, which defaults to Encoding.Default.
			if (CanOpenFile(AlphabetPath))
				FillAlphabetCore(File.ReadAllText(AlphabetPath, Encoding).ToCharArray());
			else
				for (int i = 0; i < wordList.Count; i++)
					FillAlphabetCore(wordList[i].ToCharArray());
		}
		/// <summary>
		/// Non-letters are dropped, and letters are lowercased with Culture. Each occurrence is
		/// passed to Alphabet.Add, repeats included.
		/// </summary>
		protected virtual void FillAlphabetCore(char[] chars) {
			for (int i = 0; i < chars.Length; i++)
				if (Char.IsLetter(chars[i]))
					Alphabet.Add(Char.ToLower(chars[i], Culture));
		}
		#endregion
	}
	#endregion
}
