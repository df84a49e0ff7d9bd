namespace DevExpress.XtraSpellChecker.Native {
	/// <summary>
	/// Called on a helper's worker thread when one round of background work is done.
	/// </summary>
	public delegate void GetThreadResultCallBack(ThreadHelperBase helper, object result);
}
