/*
 * Builds the general settings page in code and keeps it in step with a PluginConfig's options in
 * both directions. SetProcessor stores the processor, subscribes to its DataChange and fills the
 * editors through LoadValues. From then on, each editor's change event writes one option key
 * through Store. A DefaultCommand notice, raised after the options are reset, reloads every
 * editor, and Cleanup drops the subscription.
 */
using System;
using System.Windows.Forms;
using Plugins;
using SharedTypes;

namespace Configurator
{
    /// <summary>
    /// The general settings page: every change is stored in the options at once.
    /// </summary>
    internal class GeneralControl : UserControl, IProcessorControl
    {
        private readonly CheckBox useSignature = new CheckBox();
        private readonly TextBox signature = new TextBox();
        private readonly CheckBox splitSms = new CheckBox();
        private readonly NumericUpDown recentContacts = new NumericUpDown();
        private readonly CheckBox rememberThread = new CheckBox();
        private readonly CheckBox encryptHistory = new CheckBox();
        private readonly TextBox password = new TextBox();
        private PluginConfig processor;
        /// <summary>
        /// True only while LoadValues fills the editors, so the change events that those
        /// assignments fire are not written back to the options.
        /// </summary>
        private bool loading;

        public GeneralControl()
        {
            useSignature.Text = "Add a signature:";
            useSignature.SetBounds(10, 10, 140, 22);
            signature.SetBounds(155, 10, 240, 22);
            splitSms.Text = "Split long messages";
            splitSms.SetBounds(10, 40, 385, 22);
            Label recentLabel = new Label();
            recentLabel.Text = "Recent contacts kept:";
            recentLabel.SetBounds(10, 73, 140, 22);
            recentContacts.SetBounds(155, 70, 60, 22);
            // With the default Minimum of 0, the stored count must lie in 0..100. LoadValues
            // assigns it to Value, which throws ArgumentOutOfRangeException outside that range.
            recentContacts.Maximum = 100;
            rememberThread.Text = "Remember open threads";
            rememberThread.SetBounds(10, 100, 385, 22);
            encryptHistory.Text = "Encrypt the history, password:";
            encryptHistory.SetBounds(10, 130, 200, 22);
            password.SetBounds(215, 130, 180, 22);
            password.UseSystemPasswordChar = true;

            Controls.AddRange(new Control[] { useSignature, signature, splitSms, recentLabel, recentContacts, rememberThread, encryptHistory, password });

            // Each handler writes only its own key. Store drops changes made before SetProcessor
            // and changes made during LoadValues.
            useSignature.CheckedChanged += delegate { Store(PluginOptions.UseSignatureKey, useSignature.Checked); };
            signature.TextChanged += delegate { Store(PluginOptions.SignatureKey, signature.Text); };
            splitSms.CheckedChanged += delegate { Store(PluginOptions.SplitSmsKey, splitSms.Checked); };
            recentContacts.ValueChanged += delegate { Store(PluginOptions.RecentContactsKey, (int)recentContacts.Value); };
            rememberThread.CheckedChanged += delegate { Store(PluginOptions.RememberThreadKey, rememberThread.Checked); };
            encryptHistory.CheckedChanged += delegate { Store(PluginOptions.EncryptionKey, encryptHistory.Checked); };
            password.TextChanged += delegate { Store(PluginOptions.PasswordKey, password.Text); };
        }

        public UserControl ControlWindow
        {
            get { return this; }
        }

        public void SetProcessor(IProcessorDataChange processor)
        {
            // The direct cast throws InvalidCastException for any processor that is not a
            // PluginConfig.
            this.processor = (PluginConfig)processor;
            this.processor.DataChange += OnDataChange;
            LoadValues();
        }

        public void SetFocus()
        {
            useSignature.Focus();
        }

        public void Cleanup()
        {
            if (processor != null)
            {
                processor.DataChange -= OnDataChange;
            }
        }

        private void OnDataChange(PluginParameter param)
        {
            // PluginConfig raises DefaultCommand after RestoreDefaults, so reloading here shows
            // the defaults. All other notices are ignored.
            if (param.Name == Const.DefaultCommand)
            {
                LoadValues();
            }
        }

        private void LoadValues()
        {
            // Convert.ToBoolean and Convert.ToInt32 turn a null value into false and 0. The string
            // casts pass null through, and a text box shows null as empty.
            PluginOptions options = processor.Options;
            loading = true;
            useSignature.Checked = Convert.ToBoolean(options.GetValue(PluginOptions.UseSignatureKey));
            signature.Text = (string)options.GetValue(PluginOptions.SignatureKey);
            splitSms.Checked = Convert.ToBoolean(options.GetValue(PluginOptions.SplitSmsKey));
            recentContacts.Value = Convert.ToInt32(options.GetValue(PluginOptions.RecentContactsKey));
            rememberThread.Checked = Convert.ToBoolean(options.GetValue(PluginOptions.RememberThreadKey));
            encryptHistory.Checked = Convert.ToBoolean(options.GetValue(PluginOptions.EncryptionKey));
            password.Text = (string)options.GetValue(PluginOptions.PasswordKey);
            loading = false;
        }

        private void Store(string key, object value)
        {
            // A change before SetProcessor has no options to go to, and one during LoadValues
            // would only echo the loaded value back, so both are dropped.
            if (!loading && processor != null)
            {
                processor.Options.SetValue(key, value);
            }
        }
    }
}
