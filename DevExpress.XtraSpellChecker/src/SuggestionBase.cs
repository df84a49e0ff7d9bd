namespace DevExpress.XtraSpellChecker
{
	using System;
	using System.Collections;
	/// <summary>
	/// One candidate replacement and its distance from the wrong word; a smaller distance is closer.
	/// </summary>
	public class SuggestionBase {
		string suggestion;
		int distance;
		public SuggestionBase(string suggestion, int distance) {
			this.suggestion = suggestion;
			this.distance = distance;
		}
		public string Suggestion { get { return suggestion; } }
		public int Distance { get { return distance; } }
	}
	/// <summary>
	/// Orders suggestions by distance, then by text, so equal distances keep a fixed order.
	/// </summary>
	public class SuggestionComparer : IComparer {
		public int Compare(object x, object y) {
			SuggestionBase first = (SuggestionBase)x, second = (SuggestionBase)y;
			int result = first.Distance.CompareTo(second.Distance);
			return result != 0 ? result : String.CompareOrdinal(first.Suggestion, second.Suggestion);
		}
	}
}
