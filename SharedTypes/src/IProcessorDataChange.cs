using System;

namespace SharedTypes
{
	/// <summary>
	/// Carries only the command ID, so listeners must fetch the changed data from the processor.
	/// </summary>
	[Serializable]
	public class ProcessorDataChangeArgs : System.EventArgs
	{
		#region Public properties
		public	string	CommandID{ get; set; }
		#endregion

		public	ProcessorDataChangeArgs( string commandID )
			:base()
		{
			CommandID = commandID;
		}
	}

	public delegate void ProcessorDataChange(PluginParameter param);

	/// <summary>
	/// Interface to be implemented (by type instances ) implemeted processing 
	/// </summary>
	public interface IProcessorDataChange
	{
		/// <summary>
		/// Called to notify client that data have been changed
		/// </summary>
		event ProcessorDataChange DataChange;
	}
}
