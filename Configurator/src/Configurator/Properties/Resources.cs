/*
 * Gives the Configurator one ResourceManager for the Configurator.Properties.Resources base in its
 * own assembly. It is built on the first access to Manager and reused afterwards.
 */
using System.Resources;

namespace Configurator.Properties
{
    /// <summary>
    /// The plug-in's resources (Resources.resx).
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager manager;

        internal static ResourceManager Manager
        {
            get
            {
                if (manager == null)
                {
                    manager = new ResourceManager("Configurator.Properties.Resources", typeof(Resources).Assembly);
                }
                return manager;
            }
        }
    }
}
