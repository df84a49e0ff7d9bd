#pragma warning disable 1591
using DevExpress.XtraSpellChecker.Strategies;
namespace DevExpress.XtraSpellChecker.Native
{
	/// <summary>
	/// Undoes a replace or a delete: OldText goes back over [StartPosition, FinishPosition), the
	/// range that now holds the new text, and the word is checked again.
	/// </summary>
	public class UndoReplaceItem : UndoItemBase
	{
		public UndoReplaceItem(SearchStrategy searchStrategy) : base(searchStrategy) { }
		public override bool NeedRecheckWord
		{
			get { return true; }
		}
		protected override void DoAtomarUndoOperationCore()
		{
			SearchStrategy.TextController.ReplaceWord(StartPosition, FinishPosition, OldText);
		}
	}
}
