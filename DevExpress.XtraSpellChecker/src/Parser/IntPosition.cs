/*
 * A Position backed by an int character offset. Add, subtract and compare unwrap the other operand
 * and work on ints, returning new instances. A null operand counts as the shared Null (offset 0),
 * and any other Position subclass throws NotSupportedException. Offset -1 serves as the undefined
 * value.
 */
#pragma warning disable 1591
using System;
using System.Collections;
namespace DevExpress.XtraSpellChecker.Parser
{
	public class IntPosition : Position
	{
		static IntPosition nullPosition = CreateNullPosition();
		static IntPosition undefinedPosition = CreateUndefinedPosition();
		static IntPosition CreateNullPosition() {
			return new IntPosition(0);
		}
		static IntPosition CreateUndefinedPosition() {
			return new IntPosition(-1);
		}
		/// <summary>
		/// Mirrors the value passed to the base constructor, and all arithmetic reads this field.
		/// </summary>
		int actualIntPosition = -1;
		public IntPosition(int actualValue) : base(actualValue) 
		{
			this.actualIntPosition = actualValue;
		}
		protected virtual IntPosition GetIntPositionFromPosition(Position position) 
		{
			// Treats null as offset 0, so adding null yields a copy and comparing with null
			// compares against 0.
			if (position == null) return Null;
			IntPosition intPosition =  position as IntPosition;
			if (intPosition == null)
			{
				throw new NotSupportedException("Incompatible Position class");
			}
			return intPosition;
		}
		protected override Position InternalAdd(Position position)
		{
			IntPosition intPosition = GetIntPositionFromPosition(position);
			// The result is a new instance and both operands are left unchanged. For example, 5 +
			// 3 gives a new IntPosition(8).
			return new IntPosition((this.ActualIntPosition + intPosition.ActualIntPosition));
		}
		protected override Position InternalSubtract(Position position)
		{
			IntPosition intPosition = GetIntPositionFromPosition(position);
			return new IntPosition((this.ActualIntPosition - intPosition.ActualIntPosition));
		}
		protected override int InternalCompare(Position position)
		{
			IntPosition intPosition = GetIntPositionFromPosition(position);
			// Yields a negative, zero or positive value, as Comparer.Default does for ints.
			return Comparer.Default.Compare(this.ActualIntPosition, intPosition.ActualIntPosition);
		}
		protected override Object ActualPosition
		{
			get 
			{ 
				return this.ActualIntPosition; 
			}
			set 
			{ 
				this.ActualIntPosition = Convert.ToInt32(value); 
			}
		}
		public int ActualIntPosition
		{
			get { return actualIntPosition; }
			set { actualIntPosition = value; }
		}
		/// <summary>
		/// A single shared instance. Callers must not assign its ActualIntPosition, or every user
		/// of Null would see the change.
		/// </summary>
		public static IntPosition Null
		{
			get { return nullPosition;}
		}
		protected override Position InternalSubtractFromNull()
		{
			// Negates the offset, so 7 becomes -7.
			return new IntPosition(-ActualIntPosition);
		}
	}
}
