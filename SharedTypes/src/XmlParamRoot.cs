using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace SharedTypes
{
	/// <summary>
	/// XML root of a plug-in config: every parameter with a plain value is kept as an
	/// XmlSetting; derived roots keep the other values through PreserveCustom/RestoreCustom.
	/// </summary>
	[XmlRoot("Config")]
	public class XmlParamRoot : IXmlParamRoot
	{
		private List<XmlSetting> settings = new List<XmlSetting>();

		public XmlParamRoot()
		{
		}

		[XmlElement("Setting")]
		public List<XmlSetting> Settings
		{
			get { return settings; }
			set { settings = value; }
		}

		#region IXmlParamRoot Members
		public void Preserve( ParamList paramList )
		{
			foreach ( PluginParameter param in paramList.Values )
			{
				if ( param.Value is IConvertible )
				{
					Settings.Add( new XmlSetting( param.Name, Convert.ToString( param.Value, CultureInfo.InvariantCulture ) ) );
				}
			}
			PreserveCustom( paramList );
		}

		/// <summary>
		/// A setting whose parameter already exists gets that parameter's type back.
		/// </summary>
		public void Restore( ParamList paramList )
		{
			foreach ( XmlSetting setting in Settings )
			{
				PluginParameter param;
				if ( paramList.TryGetValue( setting.Key, out param ) && param.Value is IConvertible )
				{
					param.Value = Convert.ChangeType( setting.Value, param.Value.GetType(), CultureInfo.InvariantCulture );
				}
				else
				{
					paramList.AddParam( setting.Key, setting.Value );
				}
			}
			RestoreCustom( paramList );
		}
		#endregion

		protected virtual void PreserveCustom( ParamList paramList )
		{
		}

		protected virtual void RestoreCustom( ParamList paramList )
		{
		}
	}
}
