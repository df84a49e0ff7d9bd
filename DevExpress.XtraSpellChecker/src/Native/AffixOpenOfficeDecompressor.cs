using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DevExpress.XtraSpellChecker.Native
{
  /// <summary>
  /// Expands an OpenOffice pair. The .aff file has "PFX|SFX flag Y|N count" headers (Y: the flag
  /// combines with the other kind) and "PFX|SFX flag strip affix condition" rules, where "0" means
  /// nothing. Conditions are case-sensitive. The .dic file starts with the word count.
  /// </summary>
  public class AffixOpenOfficeDecompressor : AffixISpellDecompressor
  {
    protected override int FirstWordLine { get { return 1; } }
    protected override AffixElement CreatePrefix(char key) {
      return new AffixOOPrefix(key);
    }
    protected override AffixElement CreateSuffix(char key) {
      return new AffixOOSuffix(key);
    }
    protected override void ReadAffixes(string[] lines) {
      foreach(string line in lines) {
        string[] parts = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if(parts.Length < 4 || (parts[0] != "PFX" && parts[0] != "SFX")) continue;
        Dictionary<char, AffixElement> table = parts[0] == "PFX" ? Prefixes : Suffixes;
        if(parts.Length == 4 && (parts[2] == "Y" || parts[2] == "N")) {
          CreateRoot(table, parts[1][0]).CanCombine = parts[2] == "Y";
          continue;
        }
        AffixElement root;
        if(!table.TryGetValue(parts[1][0], out root)) continue;
        string affix = parts[3].Split('/')[0];
        AddRule(root, table == Prefixes, parts[2] == "0" ? string.Empty : parts[2], affix == "0" ? string.Empty : affix, parts.Length > 4 ? parts[4] : ".");
      }
    }
  }
  /// <summary>
  /// Reads single settings from an OpenOffice .aff file.
  /// </summary>
  public static class AffixOpenOfficeFileReader
  {
    static string ReadValue(string affPath, string key, Encoding encoding) {
      if(string.IsNullOrEmpty(affPath) || !File.Exists(affPath)) return null;
      foreach(string line in File.ReadAllLines(affPath, encoding)) {
        string[] parts = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if(parts.Length > 1 && parts[0] == key) return parts[1];
      }
      return null;
    }
    /// <summary>
    /// The encoding named by the SET line ("ISO8859-n", "UTF-8", "microsoft-cpNNNN", ...), or null
    /// when the file, the line or the encoding is missing.
    /// </summary>
    public static Encoding GetEncoding(string affPath) {
      string name = ReadValue(affPath, "SET", Encoding.GetEncoding(28591));
      if(name == null) return null;
      name = name.ToUpperInvariant();
      if(name.StartsWith("ISO8859")) name = "ISO-8859" + name.Substring(7);
      else if(name.StartsWith("MICROSOFT-CP")) name = "windows-" + name.Substring(12);
      try {
        return Encoding.GetEncoding(name);
      }
      catch(ArgumentException) {
        return null;
      }
    }
    /// <summary>
    /// The letters of the TRY line, or null.
    /// </summary>
    public static char[] GetAlphabetChars(string affPath, Encoding encoding) {
      string chars = ReadValue(affPath, "TRY", encoding);
      return chars == null ? null : chars.ToCharArray();
    }
  }
}
