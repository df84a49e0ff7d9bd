/*
 * A prefix whose additions are of the same type and whose character test compares chars exactly,
 * without the upper-casing the base test applies.
 */
using System.Collections.Generic;
using System.Globalization;

namespace DevExpress.XtraSpellChecker.Native
{
  public class AffixOOPrefix : AffixPrefix
  {
    public AffixOOPrefix(char key) : base(key) { }
    public override AffixElement AddAffixElement() {
      AffixElement element = new AffixOOPrefix(Key);
      base.AddAffixElement(element);
      return element;
    }
    public override bool IsCharInArray(List<char> array, char c, CultureInfo culture) {
      if(array == null) return false;
      for(int i = 0; i < array.Count; i++)
          if(array[i] == c) return true;
      return false;
    }
  }
}
