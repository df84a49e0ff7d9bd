/*
 * Loads spell-checker dictionaries on low-priority background threads and reports when a whole
 * group is done. ThreadHelperBase owns one worker thread that waits for a start or exit signal,
 * runs one unit of work per start signal and then invokes a callback on that worker thread.
 * DictionariesCollectionLoader keeps one DictionaryLoader per dictionary in a pool, removes each
 * helper from its callback and raises AllDictionariesLoaded once the pool is empty.
 * DictionariesLoader starts a collection loader for the spell checker's own dictionaries and,
 * optionally, for the shared ones, counting them so that a single event follows the last one.
 */
namespace DevExpress.XtraSpellChecker.Native {
	using System;
	using System.Collections;
	using System.Threading;

	#region ThreadHelpersCollection classes
	/// <summary>
	/// Runs work on a dedicated background thread at lowest priority; the thread lives until
	/// Dispose signals the exit event.
	/// </summary>
	public abstract class ThreadHelperBase : IDisposable {
		AutoResetEvent startEvent;
		ManualResetEvent exitEvent;
		Thread workingThread;
		GetThreadResultCallBack callBack;
		bool isWorking;
		bool isDisposing;
		public ThreadHelperBase(GetThreadResultCallBack callBack, bool startImmediately) {
			this.callBack = callBack;
			// Auto-reset, so each Set releases one wait; several DoWork calls made before the
			// worker waits collapse into one run.
			startEvent = new AutoResetEvent(false);
			exitEvent = new ManualResetEvent(false);
			workingThread = new Thread(new ThreadStart(DoBackgroundWork));
			workingThread.Priority = ThreadPriority.Lowest;
			workingThread.IsBackground = true;
			if (startImmediately)
				workingThread.Start();
		}
		protected Thread WorkingThread { get { return workingThread; } }
		protected virtual bool ExitCondition() {
			WaitHandle[] handles = new WaitHandle[2];
			handles[0] = startEvent;
			handles[1] = exitEvent;
			// WaitAny returns the lowest signalled index, so when start and exit are both set it
			// reports 0; the zero-timeout check on the exit event still ends the loop in that
			// case.
			return (WaitHandle.WaitAny(handles) == 1 || exitEvent.WaitOne(0, true));
		}
		public virtual void DoWork() {
			if (isDisposing) return;
			// The thread is started lazily on the first request when it was not started in the
			// constructor.
			if (!WorkingThread.IsAlive)
				WorkingThread.Start();
			startEvent.Set();
		}
		public virtual bool IsWorking { get { return isWorking; } }
		public virtual void TerminateWork() {
			if (IsWorking) workingThread.Abort();
		}
		protected abstract object DoBackgroundWorkCore();
		/// <summary>
		/// Clears nothing itself; isWorking is set here and reset in OnCallBack, so IsWorking is
		/// true only while a unit of work runs.
		/// </summary>
		protected virtual object DoInternalBackgroundWork() {
			if (isDisposing) return null;
			isWorking = true;
			object result = null;
			try {
				result = DoBackgroundWorkCore();
			}
			catch (Exception) {
				// A failed unit of work still ends in the callback. An abort is raised again here
				// and skips it.
			}
			OnCallBack();
			return result;
		}
		/// <summary>
		/// Called on the worker thread; the callback gets this helper and null, and the work result
		/// is only returned to DoBackgroundWork.
		/// </summary>
		protected internal virtual void OnCallBack() {
			isWorking = false;
			RaiseOnCallBack();
		}
		protected internal virtual void RaiseOnCallBack() {
			if (isDisposing) return;
			if (callBack != null)
				callBack(this, null);
		}
		/// <summary>
		/// Each pass waits in ExitCondition, then runs one unit of work; exceptions are swallowed
		/// so only the exit signal ends the loop.
		/// </summary>
		protected virtual void DoBackgroundWork() {
			if (isDisposing) return;
			while (true) {
				try {
					if (ExitCondition()) break;
					DoInternalBackgroundWork();
				}
				catch { }
			}
		}
		#region IDisposable implementation
		public void Dispose() {
			isDisposing = true;
			// Set before Join so a worker blocked in ExitCondition wakes and leaves its loop.
			exitEvent.Set();
			if (Thread.CurrentThread == workingThread) return; // from the worker's own callback: its loop ends on the exit event
			workingThread.Join();
			// The handles are closed only after Join, when the worker can no longer wait on them.
			startEvent.Close();
			exitEvent.Close();
		}
		#endregion
	}
	public class DictionaryLoader : ThreadHelperBase {
		SpellCheckerDictionaryBase dictionary;
		public DictionaryLoader(SpellCheckerDictionaryBase dictionary, GetThreadResultCallBack callBack, bool startImmediately)
			: base(callBack, true) {
			this.dictionary = dictionary;
		}
		public override void DoWork() {
			// The worker runs under the dictionary's culture, set before the start signal releases
			// it.
			WorkingThread.CurrentCulture = dictionary.Culture;
			base.DoWork();
		}
		protected virtual SpellCheckerDictionaryBase Dictionary { get { return dictionary; } }
		protected override object DoBackgroundWorkCore() {
			// Locking the dictionary keeps other code that locks it from seeing a half-loaded word
			// list.
			lock (Dictionary) {
				Dictionary.Load();
				return Dictionary.Loaded;
			}
		}
	}
	#endregion
	public class DictionariesCollectionLoader : IDisposable {
		DictionaryCollection dictionaries;
		ArrayList dictionaryLoadersPool;
		EventHandler allDictionariesLoaded;
		public DictionariesCollectionLoader(DictionaryCollection dictionaries) {
			this.dictionaries = dictionaries;
			dictionaryLoadersPool = new ArrayList();
		}
		#region Properties
		public DictionaryCollection Dictionaries {
			get { return dictionaries; }
		}
		#endregion
		#region Events
		public event EventHandler AllDictionariesLoaded {
			add { allDictionariesLoaded += value; }
			remove { allDictionariesLoaded -= value; }
		}
		#endregion
		#region Loading\saving
		protected virtual ArrayList DictionaryLoadersPool { get { return dictionaryLoadersPool; } }
		public virtual void Load() {
			// Every helper is added to the pool before any is signalled, so an early callback
			// cannot see an empty pool while others are still pending.
			for (int i = 0; i < Dictionaries.Count; i++)
				DictionaryLoadersPool.Add(new DictionaryLoader(Dictionaries[i], new GetThreadResultCallBack(DictionaryLoaded), true));
			for (int i = 0; i < DictionaryLoadersPool.Count; i++)
				((ThreadHelperBase)DictionaryLoadersPool[i]).DoWork();
		}
		public virtual void TerminateLoading() {
			// The same lock as DictionaryLoaded. The helpers are stopped outside it, because a
			// worker waiting for it in its callback could not end.
			ArrayList helpers;
			lock (DictionaryLoadersPool) {
				helpers = new ArrayList(DictionaryLoadersPool);
			}
			for (int i = 0; i < helpers.Count; i++) {
				((ThreadHelperBase)helpers[i]).TerminateWork();
				((ThreadHelperBase)helpers[i]).Dispose();
			}
		}
		/// <summary>
		/// Runs on the finishing helper's worker thread. Removing and counting under the lock lets
		/// exactly one callback see the pool reach zero, and the event is raised outside the lock.
		/// </summary>
		protected virtual void DictionaryLoaded(ThreadHelperBase helper, object result) {
			bool emptied;
			lock (DictionaryLoadersPool) {
				DictionaryLoadersPool.Remove(helper);
				emptied = DictionaryLoadersPool.Count == 0;
			}
			Thread.Sleep(100);
			// Called from the helper's own thread, so Dispose only sets the exit event and
			// returns; the worker loop then ends.
			helper.Dispose();
			if (emptied)
				OnAllDictionariesLoaded();
		}
		#endregion
		#region Raise Callback's
		protected internal virtual void OnAllDictionariesLoaded() {
			RaiseAllDictionariesLoaded();
		}
		protected internal virtual void RaiseAllDictionariesLoaded() {
			if (allDictionariesLoaded !=  null)
				allDictionariesLoaded(this, EventArgs.Empty);
		}
		#endregion
		#region IDisposable implementation
		public void Dispose() {
			TerminateLoading();
		}
		#endregion
		public virtual bool HasNotLoadedDictionaries() {
			// Locks the collection itself, not the pool, while checking each dictionary's Loaded
			// flag.
			lock (Dictionaries) {
				for (int i = 0; i < Dictionaries.Count; i++)
					if (!Dictionaries[i].Loaded)
						return true;
			}
			return false;
		}
	}

	#region DictionariesLoader
	public class DictionariesLoader : IDisposable {
		SpellCheckerBase spellChecker;
		EventHandler allDictionariesLoaded;
		/// <summary>
		/// Number of collection loaders still running; with shared dictionaries used and unloaded
		/// dictionaries in both collections it becomes 2, drops to 1 on the first completion and
		/// raises the event at 0.
		/// </summary>
		int loadCount;
		public DictionariesLoader(SpellCheckerBase spellChecker) {
			this.spellChecker = spellChecker;
		}
		#region Events
		public event EventHandler AllDictionariesLoaded {
			add { allDictionariesLoaded += value; }
			remove { allDictionariesLoaded -= value; }
		}
		#endregion
		public virtual bool IsLoading { get { return loadCount != 0; } }
		#region Properties
		protected SpellCheckerBase SpellChecker {
			get { return spellChecker; }
		}
		#endregion
		protected virtual void LoadDictionariesCollection(DictionaryCollection collection) {
			DictionariesCollectionLoader loader = new DictionariesCollectionLoader(collection);
			// A collection with nothing to load is disposed at once and not counted; if neither
			// collection needs loading, no event is raised.
			if (loader.HasNotLoadedDictionaries()) {
				++loadCount;
				loader.AllDictionariesLoaded += new EventHandler(OnAllDictionariesLoaded);
				loader.Load();
			}
			else loader.Dispose();
		}
		public virtual bool HasNonLoadedDictionaries() {
			for (int i = 0; i < SpellChecker.Dictionaries.Count; i++) {
				if (!SpellChecker.Dictionaries[i].Loaded)
					return true;
			}
			if (SpellChecker.UseSharedDictionaries) {
				for (int i = 0; i < SharedDictionaryStorage.SharedDictionaries.Count; i++) {
					if (!SharedDictionaryStorage.SharedDictionaries[i].Loaded)
						return true;
				}
			}
			return false;
		}
		#region Loading\saving
		public void Load() {
			// Held until both collections are counted, so one that finishes first cannot bring the
			// count to zero early.
			lock (this) {
				loadCount = 0;
				LoadDictionariesCollection(SpellChecker.Dictionaries);
				if (SpellChecker.UseSharedDictionaries)
					LoadDictionariesCollection(SharedDictionaryStorage.SharedDictionaries);
			}
		}
		protected virtual void OnAllDictionariesLoaded(object sender, System.EventArgs e) {
			bool done;
			lock (this) {
				// Decremented under the same lock as Load, so the completion that reaches zero is
				// the only one that raises the event.
				done = --loadCount == 0;
			}
			DictionariesCollectionLoader loader = sender as DictionariesCollectionLoader;
			// Unsubscribing and disposing the finished collection loader leaves no references to
			// it behind.
			loader.AllDictionariesLoaded -= new EventHandler(OnAllDictionariesLoaded);
			loader.Dispose();
			if (done)
				OnAllDictionariesLoaded();
		}
		#endregion
		#region Raise Callback's
		protected internal virtual void OnAllDictionariesLoaded() {
			RaiseAllDictionariesLoaded();
		}
		protected internal virtual void RaiseAllDictionariesLoaded() {
			if (allDictionariesLoaded !=  null)
				allDictionariesLoaded(this, EventArgs.Empty);
		}
		#endregion
		#region IDisposable implementation
		public void Dispose() {
			// Running collection loaders are not stopped here.
			spellChecker = null;
		}
		#endregion
	}
	#endregion
}
