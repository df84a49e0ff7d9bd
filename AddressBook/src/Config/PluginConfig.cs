/*
 * PluginConfig declares no members, so all its behavior comes from BaseConfig with XmlParamRoot as
 * the type argument.
 */
using NLog;
using SharedTypes;


namespace Config
{
	using SharedTypes;

	internal class PluginConfig : BaseConfig<XmlParamRoot>
	{
	}
}
