/*
 * Loads a plain word list from a text file, one word per line, then sorts the words and builds the
 * alphabet from them. Load marks the dictionary loaded even when the file cannot be opened; the
 * previous words are then kept, but they are still sorted again.
 */
namespace DevExpress.XtraSpellChecker
{
	using System.IO;
	using System.Text;
	using System.Globalization;
	#region SpellCheckerDictionary
	public class SpellCheckerDictionary : SpellCheckerDictionaryBase {
		public SpellCheckerDictionary() : base() {}
		public SpellCheckerDictionary(string dictionaryPath, System.Globalization.CultureInfo culture) : base(dictionaryPath, culture) {}
		#region Loading\saving
		protected void InitAfterLoad() {
			SortDictionary();
			FillAlphabet();
		}
		public override void Load() {
			LoadFromFile();
			InitAfterLoad();
			fLoaded = true;
		}
		protected void LoadFromFile() {
			if (CanOpenFile(DictionaryPath)) {
				using (StreamReader reader = new StreamReader(DictionaryPath, Encoding)) {
					// The old words are cleared only after the file opens, and fLoaded stays false
					// until Load finishes.
					Clear();
					fLoaded = false;
					string word = string.Empty;
					while ((word = reader.ReadLine()) != null) {
						AddWordCore(word);
					}
					reader.Close();
				}
			}
		}
		#endregion
		static object DictionaryChangedEvent = new object();
	}
	#endregion
}
