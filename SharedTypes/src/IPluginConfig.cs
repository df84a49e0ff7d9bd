/*
 * Describes plugin configuration as parameter lists with an optional master configuration. It also
 * defines the event, and its arguments, raised with all settings when configuration data changes.
 */
using System;

namespace SharedTypes
{
	[Serializable]
	public class ConfigDataChangeArgs : System.EventArgs
	{
		public ParamList	AllSettings{ get; set; }

		public	ConfigDataChangeArgs( ParamList allSettings )
			:base()
		{
			AllSettings = allSettings;
		}	
	}

	public delegate void ConfigDataChange(object sender, ConfigDataChangeArgs args);

	public interface IPluginConfig
	{
		#region Public properties
		ParamList		DefaultParams{ get; set; }
		ParamList		Params{ get; }
		ParamList		AllSettings{ get; }
		IPluginConfig	MasterConfig{ get; set; }
		#endregion
		#region Events
		event			ConfigDataChange DataChange;
		#endregion
	}
}
