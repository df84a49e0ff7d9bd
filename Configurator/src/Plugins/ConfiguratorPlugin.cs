/*
 * Defines the configurator plugin on BasePlugin, handing the resource manager to the base
 * constructor and returning its ID as text decoded by StringCodec.
 */
using Configurator.Properties;
using SharedTypes;
using System.Runtime.CompilerServices;

namespace Plugins
{
    internal class ConfiguratorPlugin : BasePlugin<PluginConfig, PluginOptions, BasePanel>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConfiguratorPlugin() : base(Resources.Manager)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetID()
        {
            return StringCodec.DecodeBase64("");
        }
    }
}
