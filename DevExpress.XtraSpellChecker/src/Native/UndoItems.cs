/*
 * Undo records for spell-check actions, plus a composite that replays them in reverse order. Each
 * record holds a text range, the old text, the search strategy it belongs to, and whether undoing
 * it should send the checker back to the word. CompositeUndoItem pops records last-in-first-out
 * and runs each one. It keeps the later start position among records that request a recheck, and
 * once the batch ends it moves the strategy's CurrentPosition there if any record asked for it.
 * UpdateItemPositionsByChangeAll shifts the stored ranges after a change-all so that they still
 * match the edited text.
 */
#pragma warning disable 1591
using System;
using System.Collections;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraSpellChecker.Parser;
using DevExpress.XtraSpellChecker.Strategies;
namespace DevExpress.XtraSpellChecker.Native
{
	#region UndoItems
	public abstract class UndoItemBase
	{
		SearchStrategy searchStrategy;
		/// <summary>
		/// The subclass's undo work. The ignore and add-word records do nothing here and contribute
		/// only through NeedRecheckWord.
		/// </summary>
		abstract protected void DoAtomarUndoOperationCore();
		Position startPosition = Position.Null;
		Position finishPosition = Position.Null;
		string oldText = String.Empty;
		public UndoItemBase(SearchStrategy searchStrategy)
		{
			this.searchStrategy = searchStrategy;
		}
		public Position StartPosition
		{
			get { return startPosition; }
			set { startPosition = value; }
		}
		public Position FinishPosition
		{
			get { return finishPosition; }
			set { finishPosition = value; }
		}
		public string OldText
		{
			get { return oldText; }
			set { oldText = value; }
		}
		public SearchStrategy SearchStrategy
		{
			get { return searchStrategy; }
		}
		public virtual bool NeedRecheckWord
		{
			get { return false; }
		}
		protected void AfterDoDoAtomarUndoOperationCore() 
		{
			// Drops the strategy reference, so SearchStrategy returns null once the record has
			// run. A record is meant to run once.
			searchStrategy = null;
		}
		public void DoAtomarOperation() 
		{
			try
			{
				DoAtomarUndoOperationCore();
			}
			finally
			{
				AfterDoDoAtomarUndoOperationCore();
			}
		}
	}
	public class UndoIgnoreItem : UndoItemBase
	{
		public UndoIgnoreItem(SearchStrategy searchStrategy) : base(searchStrategy) { }
		protected override void DoAtomarUndoOperationCore() { }
		/// <summary>
		/// Undoing an ignore changes no text but asks the checker to revisit the ignored word.
		/// </summary>
		public override bool NeedRecheckWord
		{
			get { return true; }
		}
	}
	/// <summary>
	/// A replacement that requests no recheck, yet ShouldUpdateItemPosition still shifts its range
	/// on a change-all.
	/// </summary>
	public class UndoSilentReplaceItem : UndoReplaceItem
	{
		public UndoSilentReplaceItem(SearchStrategy searchStrategy) : base(searchStrategy) { }
		public override bool NeedRecheckWord
		{
			get { return false; }
		}
	}
	public class UndoAddWordItem : UndoItemBase
	{
		public UndoAddWordItem(SearchStrategy searchStrategy) : base(searchStrategy) { }
		public override bool NeedRecheckWord
		{
			get { return false; }
		}
		protected override void DoAtomarUndoOperationCore() { }
	}
	/// <summary>
	/// Same empty undo as UndoIgnoreItem, but without a recheck.
	/// </summary>
	public class UndoSilentIgnoreItem : UndoIgnoreItem
	{
		public UndoSilentIgnoreItem(SearchStrategy searchStrategy) : base(searchStrategy) { }
		public override bool NeedRecheckWord
		{
			get { return false; }
		}
	}
	#endregion
	#region CompositeUndoItems
	public class CompositeUndoItem
	{
		bool needRecheckWord;
		SearchStrategy searchStrategy;
		ArrayList undoItems = new ArrayList();
		Position position = Position.Undefined;
		public CompositeUndoItem(SearchStrategy searchStrategy)
		{
			this.searchStrategy = searchStrategy;
		}
		protected virtual SearchStrategy SearchStrategy
		{
			get { return searchStrategy; }
		}
		protected ArrayList UndoItems
		{
			get { return undoItems; }
		}
		public virtual void AddUndoItem(UndoItemBase item) 
		{
			undoItems.Add(item);
		}
		public virtual void RemoveUndoItem(UndoItemBase item) 
		{
			undoItems.Remove(item);
		}
		public virtual bool NeedRecheckWord
		{
			get	{ return needRecheckWord; }
			// The setter can only raise the flag: assigning true sets it, and assigning false
			// never clears it. Only StartTransaction resets it.
			set
			{
				if (value != NeedRecheckWord)
					needRecheckWord = true;
			}
		}
		public Position Position
		{
			get { return position; }
			set
			{
				// Undefined values are ignored, and the position only moves forward.
				if (Object.ReferenceEquals(value, Position.Undefined)) return;
				if (Position.IsLess(Position, value)) position = value;
			}
		}
		protected virtual void StartTransaction() 
		{
			// Resets the accumulated state before each replay.
			needRecheckWord = false;
			position = Position.Undefined;
		}
		protected virtual void EndTransaction() 
		{
			// CurrentPosition changes only if at least one replayed record needed a recheck.
			if (NeedRecheckWord)
				SearchStrategy.CurrentPosition = Position;
		}
		protected virtual void DoCompositeUndoOperationCore()
		{
			while (UndoItems.Count > 0)
			{
				// The record is removed before it runs, so a throwing record is not retried by the
				// loop.
				UndoItemBase undoItem = UndoItems[UndoItems.Count - 1] as UndoItemBase;
				UndoItems.RemoveAt(UndoItems.Count - 1);
				undoItem.DoAtomarOperation();
				if (undoItem.NeedRecheckWord)
					Position = undoItem.StartPosition;
				// Folds into the sticky flag, so a single recheck request anywhere in the batch
				// survives later records that don't request one.
				NeedRecheckWord = undoItem.NeedRecheckWord;
			}
		}
		public virtual void DoCompositeUndoOperation() 
		{
			StartTransaction();
			try
			{
				DoCompositeUndoOperationCore();
			}
			finally
			{
				// EndTransaction runs even if a record throws.
				EndTransaction();
			}
		}
		public virtual bool HasUndoItems() 
		{
			return UndoItems.Count > 0;
		}
		protected virtual bool ShouldUpdateItemPosition(UndoItemBase item)
		{ 
			return item.NeedRecheckWord || item is UndoSilentReplaceItem;
		}
		public virtual void UpdateItemPositionsByChangeAll()
		{
			foreach (UndoItemBase item in UndoItems)
			{
				// Only records that start strictly after the changed word move. For example, with
				// a DeltaPosition of 2, a range 20–25 becomes 22–27.
				if (ShouldUpdateItemPosition(item) && Position.IsLess(SearchStrategy.WordStartPosition, item.StartPosition))
				{
					item.StartPosition = Position.Add(item.StartPosition, SearchStrategy.DeltaPosition);
					item.FinishPosition = Position.Add(item.FinishPosition, SearchStrategy.DeltaPosition);
				}
			}
		}
	}
	#endregion
}
