using System;
using System.Collections.Generic;
using System.IO;

namespace DevExpress.XtraSpellChecker.Native
{
  /// <summary>
  /// Expands an ISpell pair into a word list. The affix file has "prefixes" and "suffixes"
  /// sections of "flag *X:" headers ("*" allows prefix and suffix together) and rule lines
  /// "CONDITION > [-STRIP,]AFFIX". Each word line is "stem/FLAGS"; the stem and every form its
  /// flags give are added to the dictionary.
  /// </summary>
  public class AffixISpellDecompressor
  {
    private Dictionary<char, AffixElement> prefixes = new Dictionary<char, AffixElement>();
    private Dictionary<char, AffixElement> suffixes = new Dictionary<char, AffixElement>();
    protected Dictionary<char, AffixElement> Prefixes { get { return prefixes; } }
    protected Dictionary<char, AffixElement> Suffixes { get { return suffixes; } }
    /// <summary>
    /// Lines before this index of the word file hold no words.
    /// </summary>
    protected virtual int FirstWordLine { get { return 0; } }
    protected virtual AffixElement CreatePrefix(char key) {
      return new AffixPrefix(key);
    }
    protected virtual AffixElement CreateSuffix(char key) {
      return new AffixSuffix(key);
    }
    /// <summary>
    /// False when either file cannot be read or parsed.
    /// </summary>
    public virtual bool DecompressDictionary(SpellCheckerISpellDictionary dictionary) {
      prefixes.Clear();
      suffixes.Clear();
      try {
        ReadAffixes(File.ReadAllLines(dictionary.GrammarPath, dictionary.Encoding));
        string[] lines = File.ReadAllLines(dictionary.DictionaryPath, dictionary.Encoding);
        for(int i = FirstWordLine; i < lines.Length; i++)
          AddWord(dictionary, lines[i]);
        return true;
      }
      catch(Exception) {
        return false;
      }
    }
    protected virtual void ReadAffixes(string[] lines) {
      Dictionary<char, AffixElement> table = null;
      AffixElement root = null;
      foreach(string line in lines) {
        string text = line.Split('#')[0].Trim();
        string lower = text.ToLowerInvariant();
        if(lower == "prefixes" || lower == "suffixes")
          table = lower == "prefixes" ? prefixes : suffixes;
        else if(lower.StartsWith("flag") && table != null) {
          string flag = text.Substring(4).Trim().TrimEnd(':');
          root = CreateRoot(table, flag.TrimStart('*')[0]);
          root.CanCombine = flag.StartsWith("*");
        }
        else if(root != null && text.IndexOf('>') > 0) {
          string[] parts = text.Split('>');
          string affix = parts[1].Replace(" ", "").Replace("\t", "");
          string strip = string.Empty;
          if(affix.StartsWith("-")) {
            strip = affix.Substring(1, affix.IndexOf(',') - 1);
            affix = affix.Substring(affix.IndexOf(',') + 1);
          }
          AddRule(root, table == prefixes, strip, affix == "-" ? string.Empty : affix, parts[0].Replace(" ", "").Replace("\t", ""));
        }
      }
    }
    protected AffixElement CreateRoot(Dictionary<char, AffixElement> table, char key) {
      AffixElement root = table == prefixes ? CreatePrefix(key) : CreateSuffix(key);
      table[key] = root;
      return root;
    }
    /// <summary>
    /// The first rule of a flag fills its root and later rules become additions. The condition is
    /// a sequence of classes: "." (any letter), a letter, "[...]" or "[^...]".
    /// </summary>
    protected void AddRule(AffixElement root, bool prefix, string strip, string affix, string condition) {
      AffixElement element = root.IsFilled || root.DeletedString != string.Empty ? root.AddAffixElement() : root;
      element.DeletedString = strip;
      element.Element = affix;
      List<string> classes = new List<string>();
      for(int i = 0; i < condition.Length; i++) {
        int end = condition[i] == '[' ? condition.IndexOf(']', i) : i;
        classes.Add(condition.Substring(i, end - i + 1));
        i = end;
      }
      for(int i = 0; i < classes.Count; i++) {
        string chars = classes[i];
        if(chars == ".") continue;
        bool wrong = chars.StartsWith("[^");
        if(chars.StartsWith("["))
          chars = chars.Substring(wrong ? 2 : 1, chars.Length - (wrong ? 3 : 2));
        AffixCharInfo info = new AffixCharInfo(prefix ? i : classes.Count - 1 - i, chars.ToCharArray());
        if(wrong) element.WrongChars.Add(info);
        else element.GoodChars.Add(info);
      }
    }
    /// <summary>
    /// Suffixes go first; a prefix that allows combining is also put before each form of a suffix
    /// that allows it.
    /// </summary>
    protected virtual void AddWord(SpellCheckerISpellDictionary dictionary, string line) {
      string entry = line.Trim().Split(' ', '\t')[0];
      int slash = entry.IndexOf('/');
      string word = slash < 0 ? entry : entry.Substring(0, slash);
      if(word == string.Empty) return;
      dictionary.AddWordCore(word);
      if(slash < 0) return;
      string flags = entry.Substring(slash + 1).Replace("/", "");
      StringCollection forms = new StringCollection(), combinable = new StringCollection();
      AffixElement element;
      foreach(char flag in flags)
        if(suffixes.TryGetValue(flag, out element))
          element.Combine(word, dictionary.Culture, element.CanCombine ? combinable : forms);
      foreach(char flag in flags) {
        if(!prefixes.TryGetValue(flag, out element)) continue;
        element.Combine(word, dictionary.Culture, forms);
        if(element.CanCombine)
          foreach(string form in combinable)
            element.Combine(form, dictionary.Culture, forms);
      }
      foreach(string form in forms) dictionary.AddWordCore(form);
      foreach(string form in combinable) dictionary.AddWordCore(form);
    }
  }
}
