#pragma warning disable 1591
using System.Collections.Generic;
using DevExpress.XtraSpellChecker.Native;
using DevExpress.XtraSpellChecker.Strategies;
namespace DevExpress.XtraSpellChecker.Parser
{
	/// <summary>
	/// The steps behind the Undo button: one composite item per applied operation, undone last
	/// first.
	/// </summary>
	public class UndoManagerBase
	{
		SearchStrategy searchStrategy;
		Stack<CompositeUndoItem> steps = new Stack<CompositeUndoItem>();
		public UndoManagerBase(SearchStrategy searchStrategy)
		{
			this.searchStrategy = searchStrategy;
		}
		public CompositeUndoItem AddStep()
		{
			CompositeUndoItem step = new CompositeUndoItem(searchStrategy);
			steps.Push(step);
			return step;
		}
		public bool CanUndo
		{
			get { return steps.Count > 0; }
		}
		public void Undo()
		{
			steps.Pop().DoCompositeUndoOperation();
		}
	}
}
