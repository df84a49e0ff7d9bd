/*
 * Defines status categories with fixed integer values, and the sink that receives a status type,
 * its text and a cancellation handle.
 */
namespace SharedTypes
{
	public enum StatusTypes
	{
		StatysTypesError				= 0,
		StatysTypesWarning				= 1,
		StatusTypesInfo					= 2,
		StatusTypesProgress				= 3,
		StatusTypesRegist				= 4,
		StatusTypesCancelProgress		= 5,
		StatusTypesTitlePart			= 6
	}

	public interface IStatusConnectionPoint
	{
		void SetStatus( StatusTypes status, string statusText, ILongOpCancel cancelConnection );
	};
}
