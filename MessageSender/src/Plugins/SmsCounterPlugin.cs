/*
 * Declares the SMS counter plugin on BasePlugin with SmsProcessor, a history config store and
 * BasePanel, supplying project resources and an encoded ID.
 */
namespace Plugins
{
using MessageSender.Properties;
using PhoneMessaging;
using SharedTypes;

    internal class SmsCounterPlugin : BasePlugin<SmsProcessor, HistoryStorage.ConfigStore, BasePanel>
    {
        public override string GetID() { return StringHelper.DecodeBase64String("MgAzAGsAZgBsAHcALQA1ADYALgAuAGUANwA3ADMAeAB4AHEAMwA="); }
        
        public SmsCounterPlugin():base(Resources.ResourceManager)
        {
        }
    }
}
