namespace DevExpress.XtraSpellChecker {
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.Threading;
	using DevExpress.XtraSpellChecker.Native;
	#region SpellCheckerBase
	/// <summary>
	/// Holds a checker's own dictionaries, its culture and its events. The search strategy raises
	/// the events through the On... methods while it walks a text. The shared dictionaries take part
	/// unless UseSharedDictionaries is turned off.
	/// </summary>
	public class SpellCheckerBase : Component {
		DictionaryCollection dictionaries = new DictionaryCollection();
		CultureInfo culture = CultureInfo.CurrentCulture;
		bool useSharedDictionaries = true;
		public SpellCheckerBase() {}
		#region Properties
		public DictionaryCollection Dictionaries { get { return dictionaries; } }
		[DefaultValue(true)]
		public bool UseSharedDictionaries {
			get { return useSharedDictionaries; }
			set { useSharedDictionaries = value; }
		}
		/// <summary>
		/// Only dictionaries of this culture, or of the invariant culture, are used. The setter only
		/// stores the value, so it may run on any thread.
		/// </summary>
		public CultureInfo Culture {
			get { return culture; }
			set { culture = value; }
		}
		#endregion
		#region Events
		public event EventHandler<BeforeCheckEventArgs> BeforeCheck;
		public event EventHandler<BeforeCheckWordEventArgs> BeforeCheckWord;
		public event EventHandler<AfterCheckWordEventArgs> AfterCheckWord;
		public event EventHandler<PrepareSuggestionsEventArgs> PrepareSuggestions;
		public event EventHandler<NotInDictionaryWordFoundEventArgs> NotInDictionaryWordFound;
		public event EventHandler<RepeatedWordFoundEventArgs> RepeatedWordFound;
		public event EventHandler<StrategyStateChangedEventArgs> StateChanged;
		protected internal virtual void OnBeforeCheck(BeforeCheckEventArgs e) {
			if (BeforeCheck != null) BeforeCheck(this, e);
		}
		protected internal virtual void OnBeforeCheckWord(BeforeCheckWordEventArgs e) {
			if (BeforeCheckWord != null) BeforeCheckWord(this, e);
		}
		protected internal virtual void OnAfterCheckWord(AfterCheckWordEventArgs e) {
			if (AfterCheckWord != null) AfterCheckWord(this, e);
		}
		protected internal virtual void OnPrepareSuggestions(PrepareSuggestionsEventArgs e) {
			if (PrepareSuggestions != null) PrepareSuggestions(this, e);
		}
		protected internal virtual void OnNotInDictionaryWordFound(NotInDictionaryWordFoundEventArgs e) {
			if (NotInDictionaryWordFound != null) NotInDictionaryWordFound(this, e);
		}
		protected internal virtual void OnRepeatedWordFound(RepeatedWordFoundEventArgs e) {
			if (RepeatedWordFound != null) RepeatedWordFound(this, e);
		}
		protected internal virtual void OnStateChanged(StrategyStateChangedEventArgs e) {
			if (StateChanged != null) StateChanged(this, e);
		}
		#endregion
		/// <summary>
		/// Loads every dictionary that is not loaded yet, through the loader's worker threads, and
		/// waits until the loader has no collection left loading. A dictionary that loads nothing
		/// stays not loaded and is simply tried again on the next check.
		/// </summary>
		protected internal virtual void LoadDictionaries() {
			using (AutoResetEvent loaded = new AutoResetEvent(false)) {
				DictionariesLoader loader = new DictionariesLoader(this);
				loader.AllDictionariesLoaded += delegate { loaded.Set(); };
				loader.Load();
				while (loader.IsLoading)
					loaded.WaitOne();
				loader.Dispose();
			}
		}
	}
	#endregion
}
