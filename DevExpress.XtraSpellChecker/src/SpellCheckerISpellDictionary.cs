/*
 * Loads an ISpell dictionary from a word file plus an affix file that GrammarPath names. Load
 * hands the dictionary to an affix decompressor, which fills the word list from the two files. The
 * decompressor comes from a virtual factory called in the constructors, so a subclass chooses its
 * own decompressor before any load.
 */
namespace DevExpress.XtraSpellChecker
{
	using System.Globalization;
	using System.ComponentModel;
	using DevExpress.XtraSpellChecker.Native;
	#region SpellCheckerISpellDictionary
	public class SpellCheckerISpellDictionary : SpellCheckerDictionaryBase {
		AffixISpellDecompressor decompressor;
		string grammarPath = string.Empty;
		bool explicitLoad = true;
		public SpellCheckerISpellDictionary() : base() {
			decompressor = CreateAffixDecompressor();
		}
		public SpellCheckerISpellDictionary(string dictionaryPath, string grammarPath, System.Globalization.CultureInfo culture) : base(dictionaryPath, culture) { 
			this.grammarPath = grammarPath;
			decompressor = CreateAffixDecompressor();
		}
		#region internal properties
		[DefaultValue(true), Description("")]
		internal bool ExplicitLoad {
			get { return explicitLoad; }
			set { explicitLoad = value; }
		}
		#endregion
		/// <summary>
		/// Called from the base constructors, so an override runs before the subclass constructor
		/// body.
		/// </summary>
		protected virtual AffixISpellDecompressor CreateAffixDecompressor() {
			return new AffixISpellDecompressor();
		}
		#region Properties
		[Description("Gets or sets the filename of the affix file for the ISpell dictionary to be loaded."), Editor("DevExpress.XtraSpellChecker.Design.FileNameEditor,DevExpress.XtraSpellChecker.v7.3.Design", typeof(System.Drawing.Design.UITypeEditor))]
		public virtual string GrammarPath {
			get { return grammarPath; }
			set { 
				// The hook runs only when the value actually changes.
				if (grammarPath != value) {
					grammarPath = value;
					OnGrammarPathChanged();
				}
			}
		}
		protected virtual void OnGrammarPathChanged() { }
		protected AffixISpellDecompressor Decompressor {
			get { return decompressor; }
		}
		#endregion
		#region Loading\saving
		public override void Load() {
			// Cleared first, so a failed load leaves the dictionary empty and not marked loaded.
			Clear();
			if (CanOpenFile(DictionaryPath) && CanOpenFile(GrammarPath))
			{
				// Sorting, the alphabet and the loaded flag follow only a successful
				// decompression.
				if (Decompressor.DecompressDictionary(this)) {
					SortDictionary();
					FillAlphabet();
					fLoaded = true;
				}
			}
		}
		#endregion
		#region Find method
		public override bool FindWord(string word)
		{
			// Lookup goes straight to HasWord.
			return base.HasWord(word);
		}
		#endregion
	}
	#endregion
}
