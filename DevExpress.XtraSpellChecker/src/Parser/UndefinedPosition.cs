/*
 * A Position that has no value: each arithmetic, comparison and ActualPosition access throws a
 * plain Exception with a descriptive message. Code must check for an undefined position before
 * using one, as CompositeUndoItem does before comparing.
 */
#pragma warning disable 1591
using System;
namespace DevExpress.XtraSpellChecker.Parser
{
	public class UndefinedPosition : Position
	{
		public UndefinedPosition() : base() { }
		protected override Position InternalAdd(Position position)
		{
			throw new Exception("Cannot Add to Undefined");
		}
		protected override Position InternalSubtract(Position position)
		{
			throw new Exception("Cannot Subtract from Undefined");
		}
		protected override int InternalCompare(Position position)
		{
			throw new Exception("Cannot Compare the Undefined");
		}
		protected override Object ActualPosition
		{
			get
			{
				throw new Exception("Cannot get the ActualPosition of Undefined");
			}
			set
			{
				throw new Exception("Cannot set the ActualPosition of Undefined.");
			}
		}
		protected override Position InternalSubtractFromNull()
		{
			throw new Exception("Cannot Subtract from Undefined");
		}
	}
}
