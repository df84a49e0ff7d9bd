/*
 * An affix attached at the start of a word. Prepare groups good and wrong characters by rank,
 * IsWordValid checks rank i against the word's i-th char from the left, and DoCombineCore puts the
 * affix text in front.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DevExpress.XtraSpellChecker.Native
{
  public class AffixPrefix : AffixElement
  {
    public AffixPrefix(char key) : base(key) { }

    public override AffixElement AddAffixElement() {
      AffixPrefix element = new AffixPrefix(Key);
      base.AddAffixElement(element);
      return element;
    }
    /// <summary>
    /// Strips DeletedString from the front, ignoring case; a word that does not start with it is
    /// returned unchanged.
    /// </summary>
    protected override string ProcessDeletedString(string str, CultureInfo culture) {
      if(str.StartsWith(DeletedString, true, culture))
        return str.Remove(0, DeletedString.Length);
      else
        return str;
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
      int len = word.Length;
      if(!IsPrepared)
        Prepare();
      // The word must be longer than the highest rank so every checked index exists; rank 2 needs
      // at least three chars.
      bool result = len > MaxGoodRank && len > MaxWrongRank;
      if(!result) return false;
      for(int i = 0; i < MaxGoodRank + 1; i++) {
        if(GoodCharsLists[i] != null) result = result && IsCharInArray(GoodCharsLists[i], word[i], culture);
        if(!result) return false;
      }
      for(int i = 0; i < MaxWrongRank + 1; i++) {
        if(WrongCharsLists[i] != null) result = result && !IsCharInArray(WrongCharsLists[i], word[i], culture);
        if(!result) return false;
      }
      return true;
    }
    /// <summary>
    /// The whole affix follows the case of the stem's first char: un with do gives undo, un with Do
    /// gives UNDo.
    /// </summary>
    protected override string DoCombineCore(string word, CultureInfo culture) {
      return (char.IsUpper(word[0]) ? Element.ToUpper(culture) : Element.ToLower(culture)) + word;
    }
  }
}
