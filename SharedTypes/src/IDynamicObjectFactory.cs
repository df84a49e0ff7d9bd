/*
 * Declares a factory that returns an object for a given class name string.
 */
namespace SharedTypes
{
	public interface IDynamicObjectFactory
	{
		object GetClassInstance(string strClassName );
	}
}
