/*
 * Declares one step that fills settings from processor settings.
 */
using SharedTypes;

namespace ProcessorSettings
{
    internal interface ISettingsInitializer
    {
        void InitFromProcessorSettings();
    }
}
