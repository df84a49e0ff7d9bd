/*
 * A user-editable word list stored as a plain text file with one word per line. Single additions
 * sort, save and rebuild the alphabet at once, while BeginUpdate and EndUpdate defer sorting so a
 * batch is sorted once at the end.
 */
namespace DevExpress.XtraSpellChecker
{
	using System.Collections;
	using System.Globalization;
	using System.IO;
	#region SpellCheckerCustomDictionary
	public class SpellCheckerCustomDictionary : SpellCheckerDictionary
	{
		/// <summary>
		/// Nesting depth of BeginUpdate calls; while it is above zero, sorting and saving are
		/// deferred.
		/// </summary>
		int lockUpdate = 0;
		public SpellCheckerCustomDictionary() : base() {}
		public SpellCheckerCustomDictionary(string dictionaryPath, System.Globalization.CultureInfo culture) : base(dictionaryPath, culture) {}
		#region Begin-End update
		public void BeginUpdate()
		{
			lockUpdate++;
		}
		public void EndUpdate()
		{
			// Sorts only when the outermost EndUpdate brings the depth back to zero.
			if (--lockUpdate == 0)
				SortDictionary();
		}
		public bool IsLocked()
		{
			return lockUpdate != 0;
		}
		#endregion

		public virtual void AddWord(string word) {
			AddWordCore(word);
			if (!IsLocked()) {
				SortDictionary();
				Save();
				FillAlphabet();
			}
		}
		public virtual void AddWords(ICollection words)
		{
			BeginUpdate();
			try
			{
				foreach (string word in words)
					AddWord(word);
			}
			finally 
			{
				// Runs even if adding a word throws, so the words added so far are sorted and written out.
				EndUpdate();
				// Runs even inside an outer BeginUpdate, where EndUpdate did not sort, so the file
				// may then be written unsorted.
				Save();
				FillAlphabet();
			}
		}

		#region Loading\saving
		public override void Load()
		{
			if (CanOpenFile(DictionaryPath)) {
				base.Load();
			}
			else fLoaded = true;
		}
		public virtual void Save()
		{
			if (!Loaded) return;
			if (CanSaveToFile())
				SaveToFile();
		}
		bool CanSaveToFile()
		{
			return DictionaryPath != string.Empty && DictionaryPath != null;
		}
		protected virtual void SaveToFile()
		{
			// Overwrites the file rather than appending.
			using (StreamWriter writer = new StreamWriter(DictionaryPath, false, Encoding))
			{
				int count = WordCount;
				for( int i = 0 ; i < count ; i++ )
					writer.WriteLine(WordList[i]);
			}
		}
		public virtual void SaveAs(string fileName)
		{
			SetDictionaryPathInternal(fileName);
			Save();
		}

		#endregion

		protected override void OnCaseSensitiveChanged()
		{
			// Turning case sensitivity off lowercases the stored words; turning it on discards
			// every word.
			if (!CaseSensitive)
				ConvertToLower();
			else
				Clear();
			base.OnCaseSensitiveChanged();
		}
	}
	#endregion
}
