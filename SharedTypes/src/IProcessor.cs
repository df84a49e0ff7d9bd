using System;
using System.Windows.Forms;

namespace SharedTypes
{
	/// <summary>
	/// Call order: set StatusConnector and SetConfig first, then Process per command.
	/// IsControlCreateRequired decides whether Process gets a fresh control or one already in use
	/// for that command.
	/// </summary>
	public interface IProcessor
	{
		#region Public properties
		/// <summary>
		/// Set the connection point for reporting various status.
		/// This call is required only once: normally after Processor object was created and could be set to null, when Processor object going to be deleted
		/// </summary>
		IStatusConnectionPoint StatusConnector{ set; }
		/// <summary>
		/// Control type used when GetSupportedControlType gives no command-specific type.
		/// </summary>
		Type DefControlType{ get; }
		#endregion
		#region Set of public functions: interface
		/// <summary>
		/// Returns the type of control it can support
		/// </summary>
		Type GetSupportedControlType( string commandID );

		/// <summary>
		/// Return indicator telling whether given command already been processed and teo-mode control instance must be used
		/// or brand new control have to be created
		/// </summary>
		bool IsControlCreateRequired( string commandID );

		/// <summary>
		/// This is the main driver function: goal is to process command passed in the parameters
		/// </summary>
		bool Process( string commandID, string commandParam, CommandContext context, IProcessorControl processorControl);
		/// <summary>
		/// Client call to initialize correct command processing
		/// </summary>
		/// <param name="config">configuration object to be used for processing</param>
		void SetConfig( IPluginConfig config);
		#endregion
	}
}
