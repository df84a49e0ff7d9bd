using SharedTypes;

namespace Plugins
{
    /// <summary>
    /// The Configurator's options: the general settings and the phone in use. The engine hands
    /// this config to every other plug-in as its MasterConfig; a change raises DataChange.
    /// </summary>
    internal class PluginOptions : BaseConfig<XmlParamRoot>
    {
        // The keys that the message plug-in reads, written as it writes them.
        public static readonly string SplitSmsKey = StringCodec.DecodeBase64("UwBwAGwAaQB0AFMATQBTAA==");
        public static readonly string UseSignatureKey = StringCodec.DecodeBase64("VQBzAGUAUwBpAGcAbgBhAHQAdQByAGUA");
        public static readonly string RecentContactsKey = StringCodec.DecodeBase64("UgBVAEMAbwBuAHQAYQBjAHQATQBhAHgA");
        public static readonly string PasswordKey = StringCodec.DecodeBase64("UABhAHMAcwB3AG8AcgBkAA==");
        public const string EncryptionKey = "UseEmailMessageEncryption";
        public const string SignatureKey = "Signature";
        public const string RememberThreadKey = "RememberThread";
        public const string PhonesFolderKey = "PhonesFolder";
        public const string ConnectedPhoneKey = "ConnectedPhone";

        public PluginOptions()
        {
            SetDefaults();
            Params.AddParam(PhonesFolderKey, "Phones");
            Params.AddParam(ConnectedPhoneKey, "");
        }

        /// <summary>
        /// The folder the attached phones are found in; a relative path lies in the user folder.
        /// </summary>
        public string PhonesFolder
        {
            get { return FileUtils.GetUserPath((string)GetValue(PhonesFolderKey)); }
        }

        public object GetValue(string key)
        {
            return Params.GetParamValue(key);
        }

        public void SetValue(string key, object value)
        {
            Params[key].Value = value;
            OnDataChange();
        }

        /// <summary>
        /// Gives the general settings their default values back.
        /// </summary>
        public void RestoreDefaults()
        {
            SetDefaults();
            OnDataChange();
        }

        private void SetDefaults()
        {
            Params.AddParam(UseSignatureKey, false);
            Params.AddParam(SignatureKey, "");
            Params.AddParam(SplitSmsKey, true);
            Params.AddParam(RecentContactsKey, 10);
            Params.AddParam(RememberThreadKey, true);
            Params.AddParam(EncryptionKey, false);
            Params.AddParam(PasswordKey, "");
        }
    }
}
