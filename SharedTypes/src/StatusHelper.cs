/*
 * Holds a status connection point and a cancel handle given at construction, and passes each
 * SetStatus call on to that connection point together with the cancel handle.
 */
namespace SharedTypes
{
	/// <summary>
	/// Reports a processor's status through the host's connection point.
	/// </summary>
	public class StatusHelper
	{
		private readonly IStatusConnectionPoint	statusConnector;
		private readonly ILongOpCancel			cancelConnection;

		public StatusHelper( IStatusConnectionPoint statusConnector, ILongOpCancel cancelConnection )
		{
			this.statusConnector	= statusConnector;
			this.cancelConnection	= cancelConnection;
		}

		public void SetStatus( StatusTypes status, string statusText )
		{
			// With no connection point, the status is dropped without any effect.
			if ( statusConnector != null )
			{
				statusConnector.SetStatus( status, statusText, cancelConnection );
			}
		}
	}
}
