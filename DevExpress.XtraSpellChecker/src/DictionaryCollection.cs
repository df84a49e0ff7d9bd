/*
 * Holds a spell checker's dictionaries and keeps certain dictionary kinds from being added twice.
 * Add, AddRange and the designer's ReplaceItems all go through CanAddItem, and a rejected item is
 * dropped silently rather than raising an error.
 */
namespace DevExpress.XtraSpellChecker {
	using System;
	using System.Collections.Generic;
	using System.Collections;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using DevExpress.Utils.Design;
	using DevExpress.Utils.Serializing;
	using DevExpress.XtraSpellChecker.Localization;
	using DevExpress.XtraSpellChecker.Serializing;

	[ListBindable(BindableSupport.No)]
	[TypeConverter(typeof(DevExpress.Utils.Design.UniversalCollectionTypeConverter))]	
	public class DictionaryCollection : CollectionBase, ICollectionEditorSupport {
		public DictionaryCollection() { }
		public SpellCheckerDictionaryBase this[int index] {
			get { return List[index] as SpellCheckerDictionaryBase; }
		}
		public int IndexOf(SpellCheckerDictionaryBase dictionary) {
			return List.IndexOf(dictionary);
		}
		public virtual void Add(SpellCheckerDictionaryBase dictionary) {
			if(CanAddItem(dictionary))
				List.Add(dictionary);
		}
		/// <summary>
		/// Removes items one at a time from the end, so indexes not yet reached stay valid and each
		/// removal raises CollectionBase's per-item remove callbacks before the base Clear empties
		/// the list.
		/// </summary>
		protected override void OnClear() {
			int count = Count;
			if(count == 0) return;
			for(int i = count - 1; i >= 0; i--) {
				List.RemoveAt(i);
			}
		}
		/// <summary>
		/// Non-dictionaries are refused. A SpellCheckerDictionary with an empty DictionaryPath is
		/// accepted even when already present; one with a path, or an ISpell dictionary, is refused
		/// when List.Contains finds it. Any other dictionary type is always accepted.
		/// </summary>
		protected virtual bool CanAddItem(object item) {
			bool res = item is SpellCheckerDictionaryBase;
			if(item is SpellCheckerDictionary) {
				res = (((SpellCheckerDictionary)item).DictionaryPath == string.Empty) || (!List.Contains(item));
			}
			else if(item is SpellCheckerISpellDictionary) {
				res = !List.Contains(item);
			}
			return res;
		}
		/// <summary>
		/// Every element must be a SpellCheckerDictionaryBase, because the foreach casts it; an
		/// element of another type throws InvalidCastException.
		/// </summary>
		public void AddRange(ICollection c) {
			foreach(SpellCheckerDictionaryBase item in c) {
				Add(item);
			}
		}
		/// <summary>
		/// Clears InnerList directly, skipping the remove callbacks, then re-adds through Add so
		/// the same filter applies; a null array leaves the collection empty.
		/// </summary>
		void ICollectionEditorSupport.ReplaceItems(object[] items) {
			InnerList.Clear();
			if(items == null) return;
			foreach(SpellCheckerDictionaryBase item in items)
				Add(item);
		}
		/// <summary>
		/// The Contains check turns removing an absent dictionary into a no-op instead of the
		/// ArgumentException CollectionBase raises.
		/// </summary>
		public virtual void Remove(SpellCheckerDictionaryBase dictionary) {
			if(List.Contains(dictionary)) List.Remove(dictionary);
		}
	}

}
