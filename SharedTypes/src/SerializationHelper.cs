using System;
using System.IO;
using System.Xml.Serialization;

namespace SharedTypes
{
	/// <summary>
	/// Writes a parameter list to an XML file through the root type T, and reads it back.
	/// Both calls answer false instead of throwing.
	/// </summary>
	public static class SerializationHelper<T> where T : IXmlParamRoot, new()
	{
		public static bool Serialize( ParamList paramList, string fileName )
		{
			try
			{
				T root = new T();
				root.Preserve( paramList );
				using ( StreamWriter writer = new StreamWriter( fileName ) )
				{
					new XmlSerializer( typeof( T ) ).Serialize( writer, root );
				}
				return true;
			}
			catch ( Exception )
			{
				return false;
			}
		}

		public static bool Deserialize( ParamList paramList, string fileName )
		{
			if ( !File.Exists( fileName ) )
			{
				return false;
			}
			try
			{
				T root;
				using ( StreamReader reader = new StreamReader( fileName ) )
				{
					root = (T) new XmlSerializer( typeof( T ) ).Deserialize( reader );
				}
				root.Restore( paramList );
				return true;
			}
			catch ( Exception )
			{
				return false;
			}
		}
	}
}
