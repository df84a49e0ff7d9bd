/*
 * Holds one key/value string pair, which XmlSerializer writes as the Key and Value attributes of a
 * single element.
 */
using System.Xml;
using System.Xml.Serialization;

namespace SharedTypes
{
	public class XmlSetting
	{
		/// <summary>
		/// XmlSerializer needs a parameterless constructor to create instances when reading.
		/// </summary>
		public XmlSetting() 
		{
		}

		public XmlSetting( string key, string value )
		{
			this.key	= key;
			this.value	= value;
		}
		
		[XmlAttribute("Key")]
		public string Key
		{ 
			get { return key; } 
			set { key = value; }
		}

		[XmlAttribute("Value")]
		public string Value
		{ 
			get { return this.value; } 
			set { this.value = value; }
		}

		private string key;
		private	string	value;
	}
}
