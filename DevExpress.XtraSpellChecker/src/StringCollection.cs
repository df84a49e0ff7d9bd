/*
 * A typed list of strings that allows duplicates. Sort and BinarySearch work on the inner list
 * with a caller's comparer.
 */
using System;
using System.Collections;

namespace DevExpress.XtraSpellChecker {
	public class StringCollection : CollectionBase {
		public string this[int index] {
			get { return List[index] as string; }
			set { List[index] = value; }
		}
		public void CopyTo(string[] array, int index) {
			((ICollection)this).CopyTo(array, index);
		}
		public int Add(string text) {
			return List.Add(text);
		}
		public bool Contains(string text) {
			return List.Contains(text);
		}
		public int IndexOf(string text) {
			return List.IndexOf(text);
		}
		public void Insert(int index, string text) {
			List.Insert(index, text);
		}
		public void Remove(string text) {
			int index = IndexOf(text);
			if(index >= 0) List.RemoveAt(index);
		}
		public void Sort(IComparer comparer) {
			InnerList.Sort(comparer);
		}
		/// <summary>
		/// The list must already be sorted by the same comparer; a miss returns the bitwise
		/// complement of the insertion point, so searching b in a, c gives -2.
		/// </summary>
		public int BinarySearch(string word, IComparer comparer) {
			return InnerList.BinarySearch(word, comparer);
		}
		public void AddRange(ICollection collection) {
			InnerList.AddRange(collection);
		}
	}
}
