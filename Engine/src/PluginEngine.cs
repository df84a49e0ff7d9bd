using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

using SharedTypes;

namespace Engine
{
    /// <summary>
    /// Loads the plugins named in the plugin configuration file, keeps them by name, and runs
    /// the commands of the plugin chosen with SetPlugin.
    /// </summary>
    public class PluginEngine
    {
        #region Constructors

        /// <summary>
        /// Creates the engine; it loads the plugins named in Plugins.xml beside the exe.
        /// </summary>
        public PluginEngine(ParamList parameters)
        {
        }

        #endregion

        #region Events

        public event EventHandler EngineInitilized;

        #endregion

        #region Properties

        /// <summary>
        /// Every plugin of the configuration file, in its order, the disabled ones included.
        /// </summary>
        public IEnumerable<PluginHandle> Plugins
        {
            get { return handles.Values; }
        }

        /// <summary>
        /// The commands of the current plugin; empty when it has none or no plugin is chosen.
        /// </summary>
        public List<CommandHandle> Commands
        {
            get
            {
                List<CommandHandle> commands = current != null ? current.Commands : null;
                return commands ?? new List<CommandHandle>();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the plugin configuration file, creates each enabled plugin through its factory
        /// and reads its config, then raises EngineInitilized. A plugin that fails to load is
        /// reported through the status connector and left without a Plugin.
        /// </summary>
        public bool InitializeEngine(IStatusConnectionPoint statusConnector)
        {
            this.statusConnector = statusConnector;

            XmlDocument document = new XmlDocument();
            document.Load(FileUtils.GetExePath(ConfigFile));

            IPluginConfig masterConfig = null;
            foreach (XmlElement element in document.DocumentElement.SelectNodes("Plugin"))
            {
                PluginHandle handle = new PluginHandle(element.GetAttribute("name"),
                                                       element.GetAttribute("factory"),
                                                       element.GetAttribute("className"),
                                                       element.GetAttribute("assembly"),
                                                       element.GetAttribute("description"),
                                                       element.GetAttribute("largeImage"),
                                                       element.GetAttribute("smallImage"),
                                                       element.HasAttribute("disabled") ? element.GetAttribute("disabled") : null);
                foreach (XmlElement command in element.SelectNodes("Command"))
                {
                    handle.AddCommand(new CommandHandle(command.GetAttribute("id"), command.GetAttribute("param")));
                }
                foreach (XmlElement parameter in element.SelectNodes("Parameter"))
                {
                    handle.AddParameter(new PluginParameter(parameter.GetAttribute("name"), parameter.GetAttribute("value")));
                }
                handles.Add(handle.Name, handle);

                if (!handle.Disabled)
                {
                    LoadPlugin(handle);
                    if (handle.Plugin != null && element.GetAttribute("master") == "True")
                    {
                        masterConfig = handle.Plugin.GetConfig();
                    }
                }
            }

            foreach (PluginHandle handle in handles.Values)
            {
                if (handle.Plugin != null)
                {
                    IPluginConfig config = handle.Plugin.GetConfig();
                    config.DefaultParams = handle.Parameters;
                    if (config != masterConfig)
                    {
                        config.MasterConfig = masterConfig;
                    }
                    ((ISerializableConfig)config).Deserialize(GetConfigPath(handle));
                }
            }

            if (EngineInitilized != null)
            {
                EngineInitilized(this, EventArgs.Empty);
            }
            return true;
        }

        /// <summary>
        /// Makes the named plugin the current one and activates it.
        /// </summary>
        /// <returns>The plugin's handle, or null when no loaded plugin has that name.</returns>
        public PluginHandle SetPlugin(string name)
        {
            PluginHandle handle;
            if (!handles.TryGetValue(name, out handle) || handle.Plugin == null)
            {
                return null;
            }

            if (current != null && current != handle)
            {
                current.Plugin.Activate(false, statusConnector);
            }
            current = handle;
            current.Plugin.Activate(true, statusConnector);
            return current;
        }

        /// <summary>
        /// Runs a command of the current plugin.
        /// </summary>
        public bool RunVerb(string commandID, string param)
        {
            return current != null && current.Plugin.RunVerb(commandID, param);
        }

        /// <summary>
        /// Writes the config of every loaded plugin to the user folder.
        /// </summary>
        public void SaveConfigs()
        {
            foreach (PluginHandle handle in handles.Values)
            {
                if (handle.Plugin != null)
                {
                    ((ISerializableConfig)handle.Plugin.GetConfig()).Serialize(GetConfigPath(handle));
                }
            }
        }

        private void LoadPlugin(PluginHandle handle)
        {
            try
            {
                Assembly assembly = Assembly.LoadFrom(FileUtils.GetExePath(handle.Assembly));
                IDynamicObjectFactory factory = (IDynamicObjectFactory)Activator.CreateInstance(assembly.GetType(handle.Factory, true));
                handle.Plugin = (IPlugin)factory.GetClassInstance(handle.ClassName);
            }
            catch (Exception e)
            {
                statusConnector.SetStatus(StatusTypes.StatysTypesError, handle.Name + ": " + e.GetBaseException().Message, null);
            }
        }

        private static string GetConfigPath(PluginHandle handle)
        {
            return FileUtils.GetUserPath(handle.Name + ".config.xml");
        }

        #endregion

        #region Fields

        private const string ConfigFile = "Plugins.xml";
        private readonly Dictionary<string, PluginHandle> handles = new Dictionary<string, PluginHandle>();
        private PluginHandle current;
        private IStatusConnectionPoint statusConnector;

        #endregion
    }
}
