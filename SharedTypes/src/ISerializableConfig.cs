/*
 * Saves and loads a configuration to and from a named file, reporting success as a bool.
 */
namespace SharedTypes
{
	public interface ISerializableConfig
	{
		bool Serialize( string fileName );
		bool Deserialize( string fileName );
	}
}
