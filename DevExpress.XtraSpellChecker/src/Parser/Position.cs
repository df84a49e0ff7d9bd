#pragma warning disable 1591
using System;
namespace DevExpress.XtraSpellChecker.Parser
{
	/// <summary>
	/// A place in a text. Null is the origin and is a null reference, which every static below
	/// accepts on either side. Undefined is one shared instance that lies before every other
	/// position, so it is handled here and never reaches InternalCompare.
	/// </summary>
	public abstract class Position
	{
		static Position undefined = new UndefinedPosition();
		protected Position() { }
		/// <summary>
		/// The derived class keeps the value itself.
		/// </summary>
		protected Position(object actualValue) { }
		protected abstract Position InternalAdd(Position position);
		protected abstract Position InternalSubtract(Position position);
		protected abstract int InternalCompare(Position position);
		protected abstract Object ActualPosition { get; set; }
		protected abstract Position InternalSubtractFromNull();
		public static Position Null
		{
			get { return null; }
		}
		public static Position Undefined
		{
			get { return undefined; }
		}
		public static Position Add(Position first, Position second)
		{
			return first == null ? second : first.InternalAdd(second);
		}
		public static Position Subtract(Position first, Position second)
		{
			if (first != null) return first.InternalSubtract(second);
			return second == null ? null : second.InternalSubtractFromNull();
		}
		public static int Compare(Position first, Position second)
		{
			if (Object.ReferenceEquals(first, second)) return 0;
			if (Object.ReferenceEquals(first, undefined)) return -1;
			if (Object.ReferenceEquals(second, undefined)) return 1;
			if (first == null) return -second.InternalCompare(null);
			return first.InternalCompare(second);
		}
		/// <summary>
		/// Compares values, so a null Null equals an offset-0 position.
		/// </summary>
		public static bool Equals(Position first, Position second)
		{
			return Compare(first, second) == 0;
		}
		public static bool IsLess(Position first, Position second)
		{
			return Compare(first, second) < 0;
		}
		public static bool IsGreater(Position first, Position second)
		{
			return Compare(first, second) > 0;
		}
	}
}
