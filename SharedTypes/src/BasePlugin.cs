using System;
using System.Drawing;
using System.Resources;

namespace SharedTypes
{
	/// <summary>
	/// A plug-in made of a processor, a config and a panel: a command that needs a control gets
	/// one from the processor's control type, shown in the panel, before the processor runs it.
	/// </summary>
	public abstract class BasePlugin<TProcessor, TConfig, TPanel> : IPlugin
		where TProcessor : IProcessor, IProcessorDataChange, new()
		where TConfig : IPluginConfig, new()
		where TPanel : BasePanel, new()
	{
		private readonly TProcessor	processor	= new TProcessor();
		private readonly TConfig	config		= new TConfig();
		private readonly TPanel		panel		= new TPanel();
		private readonly Resources	resources;
		private bool				configSet;

		protected BasePlugin( ResourceManager resourceManager )
		{
			resources = new Resources( resourceManager );
		}

		public abstract string GetID();

		/// <summary>
		/// The processor gets its config on the first activation, once the host has read it.
		/// </summary>
		public void Activate( bool activateFlag, IStatusConnectionPoint statusConnector )
		{
			if ( activateFlag )
			{
				processor.StatusConnector = statusConnector;
				if ( !configSet )
				{
					processor.SetConfig( config );
					configSet = true;
				}
			}
			panel.Activate( activateFlag );
		}

		public bool RunVerb( string commandID, string commandParam )
		{
			IProcessorControl control = null;
			if ( processor.IsControlCreateRequired( commandID ) )
			{
				Type controlType = processor.GetSupportedControlType( commandID ) ?? processor.DefControlType;
				if ( controlType != null )
				{
					control = (IProcessorControl) Activator.CreateInstance( controlType );
					panel.ProcessorControl = control;
				}
			}
			return processor.Process( commandID, commandParam, CommandContext.eNormal, control );
		}

		public IPluginPanel GetPanel()
		{
			return panel;
		}

		public IPluginResources GetResources()
		{
			return resources;
		}

		public IPluginConfig GetConfig()
		{
			return config;
		}

		/// <summary>
		/// The plug-in's strings and images; a name the resources lack gives the name itself or
		/// no image.
		/// </summary>
		private class Resources : IPluginResources
		{
			private readonly ResourceManager resourceManager;

			public Resources( ResourceManager resourceManager )
			{
				this.resourceManager = resourceManager;
			}

			public string GetString( string InputString )
			{
				try
				{
					return resourceManager.GetString( InputString ) ?? InputString;
				}
				catch ( MissingManifestResourceException )
				{
					return InputString;
				}
			}

			public Image GetImage( string ImageID )
			{
				try
				{
					return resourceManager.GetObject( ImageID ) as Image;
				}
				catch ( MissingManifestResourceException )
				{
					return null;
				}
			}
		}
	}
}
