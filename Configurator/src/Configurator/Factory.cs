/*
 * Plug-in factory that returns a new ConfiguratorPlugin whatever class name is asked for.
 */
using SharedTypes;

namespace Configurator
{
    public class Factory : IDynamicObjectFactory
    {
        public Factory()
        {
        }

        public object GetClassInstance(string className)
        {
            return new Plugins.ConfiguratorPlugin();
        }
    }
}
