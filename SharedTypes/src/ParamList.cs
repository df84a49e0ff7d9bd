using System;
using System.Collections.Generic;

namespace SharedTypes
{
	/// <summary>
	/// A named value of a plug-in: a setting, a command parameter or a changed piece of data.
	/// </summary>
	[Serializable]
	public class PluginParameter
	{
		public PluginParameter( string name, object value )
		{
			Name	= name;
			Value	= value;
		}

		public string	Name{ get; private set; }
		public object	Value{ get; set; }
	}

	/// <summary>
	/// Parameters keyed by their name.
	/// </summary>
	[Serializable]
	public class ParamList : Dictionary<string, PluginParameter>
	{
		public ParamList()
		{
		}

		public ParamList( ParamList paramList )
			:base( paramList )
		{
		}

		/// <summary>
		/// Adds the parameter, or replaces the one already kept under that name.
		/// </summary>
		public PluginParameter AddParam( string name, object value )
		{
			PluginParameter param = new PluginParameter( name, value );
			this[name] = param;
			return param;
		}

		/// <summary>
		/// The value kept under that name, or null when there is none.
		/// </summary>
		public object GetParamValue( string name )
		{
			PluginParameter param;
			return TryGetValue( name, out param ) ? param.Value : null;
		}
	}
}
