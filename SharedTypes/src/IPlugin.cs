/*
 * Defines the plugin contracts. A plugin is activated with a status sink, runs verbs by command
 * ID, and exposes its panel, resources, configuration and ID through separate interfaces.
 */
using System.Windows.Forms;
using System.Drawing;

namespace SharedTypes
{
	public interface IPlugin
	{
		void					Activate( bool activateFlag, IStatusConnectionPoint statusConnector );
		bool					RunVerb( string commandID, string commandParam );
		IPluginPanel			GetPanel();
		IPluginResources		GetResources();
		IPluginConfig			GetConfig();
		string					GetID();
	}

	public interface IPluginPanel
	{
		UserControl		PluginWinow{get;}
	}

	public interface IPluginPanelInternal
	{
		/// <summary>
		/// Write-only: the host hands the panel the processor control it should work with.
		/// </summary>
		IProcessorControl	ProcessorControl{set;}

		void				Activate( bool activateFlag );
	}

	public interface IPluginResources
	{
		string		GetString( string InputString );
		Image		GetImage( string ImageID );
	}
}
