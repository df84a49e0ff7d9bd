/*
 * A typed list of suggestions that can be merged with another list without repeating the same
 * suggestion text.
 */
namespace DevExpress.XtraSpellChecker {
	using System;
	using System.Drawing.Design;
	using System.Collections;
	using DevExpress.Data;
	using System.Windows.Forms;

	public class SuggestionCollection : CollectionBase {
		public SuggestionBase this[int index] {
			get { return List[index] as SuggestionBase; }
			set { List[index] = value; }
		}
		public void CopyTo(SuggestionBase[] array, int index) {
			((ICollection)this).CopyTo(array, index);
		}
		public int Add(SuggestionBase suggestion) {
			return List.Add(suggestion);
		}
		public bool Contains(SuggestionBase suggestion) {
			return List.Contains(suggestion);
		}
		/// <summary>
		/// Matches on Suggestion text with ordinal, case-sensitive string equality, not on object
		/// identity.
		/// </summary>
		public bool Contains(string suggestion) {
			for(int i = 0; i < Count; i++) {
				if(this[i].Suggestion == suggestion) return true;
			}
			return false;
		}
		public int IndexOf(SuggestionBase suggestion) {
			return List.IndexOf(suggestion);
		}
		public void Insert(int index, SuggestionBase suggestion) {
			List.Insert(index, suggestion);
		}
		public void Remove(SuggestionBase suggestion) {
			int index = IndexOf(suggestion);
			if(index >= 0) List.RemoveAt(index);
		}
		/// <summary>
		/// Adds through InnerList, so no text check is made and duplicates can appear.
		/// </summary>
		public void AddRange(ICollection collection) {
			InnerList.AddRange(collection);
		}
		public void Sort(IComparer comparer) {
			InnerList.Sort(comparer);
		}
		/// <summary>
		/// Each incoming item is checked against the items already here, including ones added
		/// earlier in this loop, so merging cat, cart, cart into cat adds cart once.
		/// </summary>
		public void Merge(SuggestionCollection collection) {
			for(int i = 0; i < collection.Count; i++) {
				if(!this.Contains(collection[i].Suggestion)) {
					Add(collection[i]);
				}
			}
		}
	}

}
