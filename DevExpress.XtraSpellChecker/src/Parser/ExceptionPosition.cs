#pragma warning disable 1591
namespace DevExpress.XtraSpellChecker.Parser
{
	/// <summary>
	/// A range of the text that was ignored once.
	/// </summary>
	public class ExceptionPosition
	{
		Position startPosition, finishPosition;
		public ExceptionPosition(Position startPosition, Position finishPosition)
		{
			this.startPosition = startPosition;
			this.finishPosition = finishPosition;
		}
		public Position StartPosition
		{
			get { return startPosition; }
		}
		public Position FinishPosition
		{
			get { return finishPosition; }
		}
	}
}
