using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;

using SharedTypes;

namespace Engine
{
    /// <summary>
    /// This class is a handle to a plugin.
    /// </summary>
    [DebuggerDisplay("Plugin={Name}")]
    public sealed class PluginHandle
    {
		#region PluginGUIprops class

		public class PluginGUIprops
		{
			#region Constructors

			/// <summary>
			/// Creates a new PluginGUIprops object.
			/// </summary>
			/// <param name="description">The long description given to the plugin in the configuration file.</param>
			/// <param name="lrgImgPath">The path to the large image to used to represent the plugin..</param>
			/// <param name="smlImgPath">The path to the small image to used to represent the plugin..</param>
			public PluginGUIprops(string description,
								  string lrgImgPath,
								  string smlImgPath)
			{
				this.description = description;
				this.largeImgPath = lrgImgPath;
				this.smallImgPath = smlImgPath;
			}

			#endregion

			#region Properties (3)

			public Image LargeImage
			{
				get
				{
					// The image is loaded on first access and then cached, so the file is read at
					// most once per handle. A null path throws NullReferenceException here, and an
					// empty path returns null with no load attempted.
					if (largeImgPath.Length > 0 && largeImage == null)
					{
                        // The path is resolved through FileUtils.GetExePath before loading.
                        // Image.FromFile keeps the file locked for as long as the cached image is
                        // alive.
                        largeImage = Image.FromFile(FileUtils.GetExePath(largeImgPath));
					}

					return largeImage;
				}
			}

            public Image SmallImage
            {
                get
                {
                    // Follows the same rules as LargeImage: the image is loaded once on demand, a
                    // null path throws, and an empty path gives null.
                    if (smallImgPath.Length > 0 && smallImage == null)
                    {
                        smallImage = Image.FromFile(FileUtils.GetExePath(smallImgPath));
                    }

                    return smallImage;
                }
            }

			public string Description
			{
				get { return description; }
			}

			#endregion

			#region Fields (5)

			private readonly string description;
			private readonly string largeImgPath;
			private readonly string smallImgPath;
			private Image largeImage;
			private Image smallImage;

			#endregion
		}

		#endregion

        #region Constructors

        /// <summary>
        /// Creates a new plugin handle. This is a handle to the underlying plugin.
        /// </summary>
        /// <param name="name">The name of the plugin.</param>
        /// <param name="factory">The name of the plugin factory.</param>
		/// <param name="className">The full class name of the plugin we wish to instantiate.</param>
		/// <param name="assembly">The assembly that contains the plugin we wish to instantiate.</param>
        /// <param name="description">The description of the plugin.</param>
        public PluginHandle(string name,
                            string factory,
                            string className,
							string assembly,
                            string description,
                            string lrgImgPath,
                            string smlImgPath,
                            string disabled)
        {
            this.name = name;
            this.factory = factory;
            this.className = className;
			this.assembly = assembly;
            // Convert.ToBoolean accepts only "True" or "False" in any case, and surrounding
            // whitespace is allowed; any other text such as "yes" or "1" throws FormatException,
            // while a null string gives false, so a missing setting leaves the plugin enabled.
            this.disabled = Convert.ToBoolean(disabled);
			this.guiProps = new PluginGUIprops(description,
                                               lrgImgPath,
                                               smlImgPath);
        }

        #endregion

        #region Properties (9)

        public string Name
        {
            get { return name; }
        }
		
		public string ClassName
		{
			get { return className; }
		}
		
		public string Assembly
		{
			get { return assembly; }
		}
		
        public string Factory
        {
            get { return factory; }
        }
		
        public bool Disabled
        {
            get { return disabled; }
        }
		
		/// <summary>
		/// This is the only member that can change after construction. It stays null until
		/// something outside this class assigns it.
		/// </summary>
		public IPlugin Plugin
		{
			get { return plugin; }
			set { plugin = value; }
		}
		
		public PluginGUIprops GUIProps
		{
			get { return guiProps; }
		}

        /// <summary>
        /// Returns a new list on each call, so callers cannot change the handle's own collection;
        /// the CommandHandle objects inside are shared. It gives null until AddCommand has run at
        /// least once, not an empty list.
        /// </summary>
        public List<CommandHandle> Commands
        {
            get
            {
                if (commands != null)
                {
                    return new List<CommandHandle>(commands);
                }
                else
                {
                    return null;
                }
            }
        }



		/// <summary>
		/// Like Commands, this returns a new ParamList built from the internal one, or null if no
		/// parameter has been added yet.
		/// </summary>
		public ParamList Parameters
		{
			get
			{
				if (parameters != null)
				{
					return new ParamList(parameters);
				}
				else
				{
					return null;
				}
			}
		}

        #endregion

        #region Methods (2) 

        /// <summary>
		/// Adds a Command to the internal collection.
        /// </summary>
		/// <param name="commandHandle">The command to add.</param>
		public void AddCommand(CommandHandle commandHandle)
		{
			if (this.commands == null)
			{
				this.commands = new List<CommandHandle>();
			}
			
			this.commands.Add(commandHandle);
		}
		
        /// <summary>
        /// Adds a PluginParameter to the internal collection.
        /// </summary>
        /// <param name="pluginParam">The plugin parameter to add.</param>
        public void AddParameter(PluginParameter pluginParam)
        {
            if (this.parameters == null)
            {
                this.parameters = new ParamList();
            }

            // The parameter is keyed by its Name, so what happens when a name is added twice
            // depends on how ParamList.Add treats duplicates.
            this.parameters.Add(pluginParam.Name,
                                pluginParam);
        }

        #endregion

        #region Fields (9)

        private readonly string className;
        private readonly string name;
        private readonly string factory;
        private readonly string assembly;
        private readonly PluginGUIprops guiProps;
        private readonly bool disabled;

        private IPlugin plugin;
        private List<CommandHandle> commands;
        private ParamList parameters;
		#endregion
    }
}
