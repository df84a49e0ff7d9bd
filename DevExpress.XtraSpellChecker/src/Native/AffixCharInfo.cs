namespace DevExpress.XtraSpellChecker.Native
{
  /// <summary>
  /// The letters allowed (or, in WrongChars, refused) at one position of an affix condition. Rank
  /// counts from the start of the word for a prefix and from the end for a suffix.
  /// </summary>
  public class AffixCharInfo
  {
    private int rank;
    private char[] chars;
    public AffixCharInfo(int rank, char[] chars) {
      this.rank = rank;
      this.chars = chars;
    }
    public int Rank { get { return rank; } }
    public char[] Chars { get { return chars; } }
  }
}
