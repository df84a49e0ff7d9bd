/*
 * Creates the messaging plug-in. GetClassInstance logs the requested class name and then returns a
 * new SmsCounterPlugin whatever the name is, so each call yields a separate plug-in instance.
 */
namespace MessageSender
{
    public class Factory : SharedTypes.IDynamicObjectFactory
    {
        // Logger Support
        private static NLog.Logger log = NLog.LogManager.GetCurrentClassLogger();
        public Factory()
        {
        }

        public object GetClassInstance(string className)
        {
            log.Info(StringHelper.DecodeBase64String("UABsAHUAZwBpAG4AIABmAGEAYwB0AG8AcgB5ACAAaQBzACAAcgBlAHEAdQBlAHMAdABlAGQAIAB0AG8AIABjAHIAZQBhAHQAZQAgAGEAbgAgAGkAbgBzAHQAYQBuAGMAZQAgAG8AZgAgAHsAMAB9AA=="), className);
            return new Plugins.SmsCounterPlugin();
        }
    }
}
