namespace DevExpress.XtraSpellChecker
{
	/// <summary>
	/// What to do with a wrong word. Delete removes a repeated word; Undo takes back the last
	/// operation; Cancel stops the check and keeps the changes made so far.
	/// </summary>
	public enum SpellCheckOperation {
		Change,
		ChangeAll,
		Ignore,
		IgnoreAll,
		AddToDictionary,
		Delete,
		Undo,
		Cancel
	}
	public enum SpellingFormType {
		Word
	}
}
