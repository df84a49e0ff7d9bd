/*
 * Keeps chars in insertion order. Add returns an existing char's index instead of adding it again,
 * but Insert, the indexer setter and AddRange do not check, so those can add duplicates.
 */
using System;

namespace DevExpress.XtraSpellChecker.Native {
	public class Alphabet : System.Collections.CollectionBase {
		public char this[int index] {
			get { return (char)List[index]; }
			set { List[index] = value; }
		}
		public void CopyTo(char[] array, int index) {
			((System.Collections.ICollection)this).CopyTo(array, index);
		}
		public int Add(char c) {
			int pos = IndexOf(c);
			return pos == -1 ? List.Add(c) : pos;
		}
		public bool Contains(char c) {
			return List.Contains(c);
		}
		public int IndexOf(char c) {
			return List.IndexOf(c);
		}
		public void Insert(int index, char c) {
			List.Insert(index, c);
		}
		public void Remove(char c) {
			int index = IndexOf(c);
			if(index >= 0) List.RemoveAt(index);
		}
		public void AddRange(System.Collections.ICollection collection) {
			InnerList.AddRange(collection);
		}
	}
}
