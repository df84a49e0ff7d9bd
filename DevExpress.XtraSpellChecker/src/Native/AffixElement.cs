/*
 * Base for affix rules that turn a stem word into derived forms. An element holds the affix text,
 * a string to delete from the stem, and per-position character conditions split into good and
 * wrong sets by rank. Combine tests this element and each of its Additions against the stem and
 * adds every non-empty result to a StringCollection. Subclasses supply the position checks, the
 * deletion and the joining step; the base IsWordValid rejects every word.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace DevExpress.XtraSpellChecker.Native
{
  public abstract class AffixElement
  {

    /// <summary>
    /// Hold AffixCharInfo entries; Prepare reads their Rank to size the per-rank lists.
    /// </summary>
    private System.Collections.ArrayList goodChars =
      new System.Collections.ArrayList();
    private System.Collections.ArrayList wrongChars =
      new System.Collections.ArrayList();
    private System.String deletedString = string.Empty;
    /// <summary>
    /// Extra elements under the same key, each tried on its own in Combine.
    /// </summary>
    private System.Collections.Generic.List<AffixElement> additions =
      new System.Collections.Generic.List<AffixElement>();
    private char key;
    private string element = string.Empty;
    private bool canCombine = false;
    /// <summary>
    /// -1 means no rank seen yet; IsPrepared treats both at -1 as unprepared.
    /// </summary>
    private int maxGoodRank = -1;
    private int maxWrongRank = -1;
    private List<char>[] goodCharsLists;
    private List<char>[] wrongCharsLists;
    public AffixElement(char key) {
      this.key = key;
    }
    public List<AffixElement> Additions { get { return additions; } }
    protected virtual void AddAffixElement(AffixElement element) {
      Additions.Add(element);
    }
    protected int MaxGoodRank {
      get { return maxGoodRank; }
      set { maxGoodRank = value; }
    }
    protected int MaxWrongRank {
        get { return maxWrongRank; }
        set { maxWrongRank = value; }
    }
    protected List<char> [] GoodCharsLists {
        get { return goodCharsLists; }
    }
    protected List<char> [] WrongCharsLists {
        get { return wrongCharsLists; }
    }
    public abstract  AffixElement AddAffixElement();
    protected virtual void RemoveAffixElement(AffixElement element) {
      Additions.Remove(element);
    }
    /// <summary>
    /// Upper-cases only the incoming char, so a list entry matches only in its uppercase form; a
    /// null list never matches.
    /// </summary>
    public virtual bool IsCharInArray(List<char> array, char c, CultureInfo culture) {
      if(array == null) return false;
      c = char.ToUpper(c);
      for(int i = 0; i < array.Count; i++)
        if(array[i] == c) return true;
      return false;
    }
    public char Key { get { return key; } }
    public ArrayList GoodChars { get { return goodChars; } }
    public ArrayList WrongChars { get { return wrongChars; } }
    public String DeletedString {
      get { return deletedString; }
      set { deletedString = value; }
    }
    public String Element {
      get { return element; }
      set { element = value; }
    }
    public bool CanCombine {
      get { return canCombine; }
      set { canCombine = value; }
    }
    protected virtual bool IsWordValid(string word, CultureInfo culture) {
      return false;
    }
    protected virtual string ProcessDeletedString(string str, CultureInfo culture) {
      return str;
    }
    /// <summary>
    /// The stem is validated before deletion, so the position conditions apply to the stem as
    /// given. Suffix example: stem city, DeletedString y, Element ies gives cit, then cities.
    /// </summary>
    protected virtual string Combine(AffixElement element, string word, CultureInfo culture) {
      if(!element.IsWordValid(word, culture))
        return string.Empty;
      string newWord = word;
      if(element.DeletedString != string.Empty)
        newWord = element.ProcessDeletedString(word, culture);
      return element.DoCombineCore(newWord, culture);
    }
    /// <summary>
    /// Emits this element's form first, then each addition's in list order; an empty result is
    /// skipped.
    /// </summary>
    public virtual void Combine(string word, CultureInfo culture, StringCollection list) {
      string form = Combine(this, word, culture);
      if(form != string.Empty)
        list.Add(form);
      for(int i = 0; i < Additions.Count; i++) {
        form = Combine(Additions[i], word, culture);
        if(form != string.Empty)
          list.Add(form);
      }
    }
    /// <summary>
    /// Filled needs a non-zero key and a non-empty affix text.
    /// </summary>
    public bool IsFilled { get { return key != 0 && element != string.Empty; } }
    protected virtual bool IsPrepared { get { return MaxGoodRank != -1 || MaxWrongRank != -1; } }
    /// <summary>
    /// Only finds the highest ranks and allocates arrays of length rank plus one; subclasses fill
    /// them. With no char infos both ranks stay -1, the arrays are empty and IsPrepared stays
    /// false.
    /// </summary>
    protected virtual void Prepare() {
      for(int i = 0; i < GoodChars.Count; i++) {
        AffixCharInfo info = (AffixCharInfo)GoodChars[i];
        if(info.Rank > MaxGoodRank)
          MaxGoodRank = info.Rank;
      }
      for(int i = 0; i < WrongChars.Count; i++) {
        AffixCharInfo info = (AffixCharInfo)WrongChars[i];
        if(info.Rank > MaxWrongRank)
          MaxWrongRank = info.Rank;
      }
      goodCharsLists = new List<char>[MaxGoodRank + 1];
      wrongCharsLists = new List<char>[MaxWrongRank + 1];
    }
    protected abstract string DoCombineCore(string word, CultureInfo culture);
  }
}
