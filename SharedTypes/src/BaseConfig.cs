using System.Linq;

namespace SharedTypes
{
	/// <summary>
	/// A plug-in config kept in an XML file: Params are this plug-in's own values, DefaultParams
	/// come from the plug-in configuration file, and AllSettings are the defaults overlaid by
	/// the own values, as they are when it is read.
	/// </summary>
	public class BaseConfig<TRoot> : IPluginConfig, ISerializableConfig where TRoot : IXmlParamRoot, new()
	{
		private readonly ParamList parameters = new ParamList();

		#region Public properties
		public ParamList		DefaultParams{ get; set; }

		public ParamList		Params
		{
			get { return parameters; }
		}

		public ParamList		AllSettings
		{
			get
			{
				ParamList allSettings = new ParamList();
				foreach ( PluginParameter param in ( DefaultParams ?? new ParamList() ).Values.Concat( parameters.Values ) )
				{
					allSettings.AddParam( param.Name, param.Value );
				}
				return allSettings;
			}
		}

		public IPluginConfig	MasterConfig{ get; set; }
		#endregion

		#region Events
		public event ConfigDataChange DataChange;
		#endregion

		/// <summary>
		/// Tells the listeners that the settings have changed.
		/// </summary>
		protected void OnDataChange()
		{
			if ( DataChange != null )
			{
				DataChange( this, new ConfigDataChangeArgs( AllSettings ) );
			}
		}

		#region ISerializableConfig Members
		public virtual bool Serialize( string fileName )
		{
			return SerializationHelper<TRoot>.Serialize( Params, fileName );
		}

		public virtual bool Deserialize( string fileName )
		{
			return SerializationHelper<TRoot>.Deserialize( Params, fileName );
		}
		#endregion
	}
}
