/*
 * Declares the address book plug-in for the shared plug-in base, pairing ProcessorHandler with
 * PluginConfig and BasePanel and supplying its image resources.
 */
using System.Windows.Forms;
using NLog;
using SharedTypes;
using Config;
using Processing;
using Resources;


namespace Plugin
{
	internal class AddressBookPlugin : BasePlugin<ProcessorHandler, PluginConfig, BasePanel>
	{
		public AddressBookPlugin()
			: base(ResourceImages.ResourceManager)
		{
		} 

		public override string GetID()
		{
			return StringDecoder.DecodeBase64Text("MgAzAGsAZgBsAHcALQA1ADYALgAuAGUANwA3ADMAeAB4AHEAMwA=");
		}
	}

}
