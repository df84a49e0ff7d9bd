/*
 * Keeps one dictionary collection in a static field and hands it out through every instance, so
 * all SharedDictionaryStorage components and the loader code work on the same list. The instance
 * property is what the designer edits and serializes, while the internal static property lets the
 * loading code read it without an instance.
 */
namespace DevExpress.XtraSpellChecker {
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraSpellChecker.Native;
	using DevExpress.XtraSpellChecker.Resources;
	#region SharedDictionaryStorage
	[ToolboxItem(true), Description("Holds additional dictionaries to be shared between multiple SpellChecker instances."), ToolboxBitmap(typeof(SharedDictionaryStorage), "Core.Bitmaps256.SharedDictionaryStorage.bmp")]
	public class SharedDictionaryStorage : Component {
		static DictionaryCollection sharedDictionaries;
		/// <summary>
		/// Created once per application domain; the instances never get their own collection.
		/// </summary>
		static SharedDictionaryStorage() {
			sharedDictionaries = new DictionaryCollection();
		}
		public SharedDictionaryStorage() {}
		public SharedDictionaryStorage(System.ComponentModel.IContainer container) {
			// Registering with the container lets the container dispose this component.
			container.Add(this);
		}
		[
		Category("SpellChecker"), Description("Provides access to shared dictionaries that are stored in a separate component to be available throughout the application."),
		Editor("DevExpress.XtraSpellChecker.Design.DictionaryItemCollectionEditor,DevExpress.XtraSpellChecker.v7.3.Design", typeof(System.Drawing.Design.UITypeEditor)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public DictionaryCollection Dictionaries { get { return sharedDictionaries; } }
		internal static DictionaryCollection SharedDictionaries { get { return sharedDictionaries; } }
		#region Implementation of IDisposable
		protected override void Dispose(bool disposing) {
			if (disposing) {
				// The collection is static, so disposing any one instance empties the shared
				// dictionaries for every user.
				Dictionaries.Clear();
			}
			base.Dispose(disposing);
		}
		#endregion
	}
	#endregion
}
