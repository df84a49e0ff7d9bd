/*
 * An affix attached at the end of a word, mirroring the prefix logic from the right. Rank i
 * conditions test the i-th char counted from the end, deletion strips a trailing string, and the
 * affix text is appended. AddAffixElement routes through the virtual AddSuffix, so a derived
 * suffix type creates additions of its own type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DevExpress.XtraSpellChecker.Native
{
  public class AffixSuffix : AffixElement
  {
    public AffixSuffix(char key) : base (key){
    }
    public virtual void AddSuffix(AffixSuffix suffix) {
      base.AddAffixElement(suffix);
    }
    public virtual  AffixSuffix AddSuffix() {
      AffixSuffix suffix = new AffixSuffix(Key);
      base.AddAffixElement(suffix);
      return suffix;
    }
    public override AffixElement AddAffixElement() {
      return AddSuffix();
    }
    public virtual void RemoveSuffix(AffixSuffix suffix) {
      base.RemoveAffixElement(suffix);
    }
    protected override string ProcessDeletedString(string str, CultureInfo culture) {
      // The match ignores case: city with DeletedString Y still loses its last char, giving cit.
      if(str.EndsWith(DeletedString, true, culture))
        return str.Remove(str.Length - DeletedString.Length);
      else return str;
    }
    protected override void Prepare() {
      if(IsPrepared) return;
      base.Prepare();
      for(int i = 0; i < GoodChars.Count; i++) {
        AffixCharInfo info = (AffixCharInfo)GoodChars[i];
        if(GoodCharsLists[info.Rank] == null) GoodCharsLists[info.Rank] = new List<char>();
        GoodCharsLists[info.Rank].AddRange(info.Chars);
      }
      for(int i = 0; i < WrongChars.Count; i++) {
        AffixCharInfo info = (AffixCharInfo)WrongChars[i];
        if(WrongCharsLists[info.Rank] == null) WrongCharsLists[info.Rank] = new List<char>();
        WrongCharsLists[info.Rank].AddRange(info.Chars);
      }
    }
    protected override bool IsWordValid(string word, CultureInfo culture) {
      if(!IsPrepared) Prepare();
      int len = word.Length;
      bool result = true;
      result = result && len > MaxGoodRank && len > MaxWrongRank;
      if(!result) return false;
      for(int i = 0; i < MaxGoodRank + 1; i++) {
        // Rank 0 is the last char. Example: good rank 0 holds Y and wrong rank 1 holds uppercase
        // vowels; for city, y passes and t is not a wrong char, so the word is valid.
        if(GoodCharsLists[i] != null) result &= IsCharInArray(GoodCharsLists[i], word[len - i - 1], culture);
        if(!result) return false; ;
      }
      for(int i = 0; i < MaxWrongRank + 1; i++) {
        if(WrongCharsLists[i] != null) result &= !(IsCharInArray(WrongCharsLists[i], word[len - i - 1], culture));
        if(!result) return false;
      }
      return result;
    }
    public override void Combine(string word, CultureInfo culture, StringCollection list) {
      string form = Combine(this, word, culture);
      if(form != string.Empty)
        list.Add(form);
      for(int i = 0; i < Additions.Count; i++) {
        form = Combine(Additions[i], word, culture);
        if(form != string.Empty)
          list.Add(form);
      }
    }
    protected override string DoCombineCore(string word, CultureInfo culture) {
      // An empty stem comes back unchanged; otherwise the affix follows the case of the stem's
      // last char.
      if(word.Length > 0)
        return word + (char.IsUpper(word[word.Length - 1]) ? Element.ToUpper(culture) : Element.ToLower(culture));
      return word;
    }
  }
}
