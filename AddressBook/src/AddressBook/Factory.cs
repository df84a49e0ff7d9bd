/*
 * Acts as the address book's plug-in factory: each request is logged, then answered with a new
 * AddressBookPlugin.
 */
using NLog;
using SharedTypes;
using Plugin;

namespace AddressBook
{
	public class Factory : IDynamicObjectFactory
	{
		static Logger logger = LogManager.GetCurrentClassLogger();

		public Factory()
		{
		}

		public object GetClassInstance(string className)
		{
			logger.Info(StringDecoder.DecodeBase64Text("UABsAHUAZwBpAG4AIABmAGEAYwB0AG8AcgB5ACAAaQBzACAAcgBlAHEAdQBlAHMAdABlAGQAIAB0AG8AIABjAHIAZQBhAHQAZQAgAGEAbgAgAGkAbgBzAHQAYQBuAGMAZQAgAG8AZgAgAHsAMAB9AA=="), className);
			// Any class name gets a fresh instance.
			return new AddressBookPlugin();
		}
	}
}
