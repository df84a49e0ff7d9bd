/*
 * Cancels a long operation and is passed with status reports to IStatusConnectionPoint.SetStatus.
 */
namespace SharedTypes
{
	public interface ILongOpCancel
	{
		bool CancelLongOp();
	}
}
