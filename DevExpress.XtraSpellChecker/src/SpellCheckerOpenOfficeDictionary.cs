/*
 * Handles OpenOffice dictionaries: the affix file named by GrammarPath supplies both the text
 * encoding and the alphabet. The encoding is read again whenever GrammarPath changes and also in
 * the full constructor, and the parameterless one reads it only once GrammarPath is set.
 */
namespace DevExpress.XtraSpellChecker
{
	using System;
	using System.Globalization;
	using System.ComponentModel;
	using System.Text;
	using DevExpress.XtraSpellChecker.Native;
	#region SpellCheckerOpenOfficeDictionary
	public class SpellCheckerOpenOfficeDictionary : SpellCheckerISpellDictionary {
		public SpellCheckerOpenOfficeDictionary() : base() {}
		public SpellCheckerOpenOfficeDictionary(string dictionaryPath, string grammarPath, System.Globalization.CultureInfo culture) : base(dictionaryPath, grammarPath, culture) {
			SetEncoding();
		}
		#region Properties
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string AlphabetPath {
			get { return base.AlphabetPath; }
			set { base.AlphabetPath = value; }
		}
		protected override AffixISpellDecompressor CreateAffixDecompressor() {
			return new AffixOpenOfficeDecompressor();
		}
		protected override void OnGrammarPathChanged() {
			base.OnGrammarPathChanged();
			SetEncoding();
		}
		protected virtual void SetEncoding() {
			Encoding encoding = AffixOpenOfficeFileReader.GetEncoding(GrammarPath);
			// When no encoding is found, the current encoding is kept.
			if (encoding != null)
				Encoding = encoding;
		}
		protected override void FillAlphabet()
		{
			// Rebuilt from the affix file rather than from the loaded words.
			Alphabet.Clear();
			FillAlphabetCore(AffixOpenOfficeFileReader.GetAlphabetChars(GrammarPath, Encoding));
		}
		protected override void FillAlphabetCore(char[] chars)
		{
			if (chars != null)
			{
				for (int i = 0; i < chars.Length; i++)
					if (Char.IsLetter(chars[i]) && Char.IsLower(chars[i]))
						Alphabet.Add(chars[i]);
			}
		}
		#endregion
	}
	#endregion
}
