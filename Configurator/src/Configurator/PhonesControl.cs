/*
 * Shows the phones a PluginConfig has detected and the phone in use, and reports the user's choice
 * back. SetProcessor copies the current DetectedPhones into the list, shows the connected phone
 * from the options and subscribes to DataChange. After that, DeviceFound, DeviceLost and Connect
 * notices add a name, remove one or relabel the phone in use. Cleanup drops the subscription.
 */
using System.Windows.Forms;
using Plugins;
using SharedTypes;

namespace Configurator
{
    /// <summary>
    /// The phones found by the scans and the phone in use; the phone chosen in the list is the
    /// one PhoneConnected connects.
    /// </summary>
    internal class PhonesControl : UserControl, IProcessorControl
    {
        private readonly ListBox phoneList = new ListBox();
        private readonly Label phoneInUse = new Label();
        private PluginConfig processor;

        public PhonesControl()
        {
            Label listLabel = new Label();
            listLabel.Text = "Phones found:";
            listLabel.SetBounds(10, 10, 300, 20);
            phoneList.SetBounds(10, 32, 300, 120);
            phoneInUse.SetBounds(10, 160, 300, 20);
            Controls.AddRange(new Control[] { listLabel, phoneList, phoneInUse });

            // Picking a phone sets SelectedPhone, which a later Connect command without a name
            // uses. If the selection is cleared, SelectedItem is null, so Connect falls back to
            // the first detected phone.
            phoneList.SelectedIndexChanged += delegate
            {
                if (processor != null)
                {
                    processor.SelectedPhone = (string)phoneList.SelectedItem;
                }
            };
        }

        public UserControl ControlWindow
        {
            get { return this; }
        }

        public void SetProcessor(IProcessorDataChange processor)
        {
            this.processor = (PluginConfig)processor;
            this.processor.DataChange += OnDataChange;
            foreach (string phone in this.processor.DetectedPhones)
            {
                phoneList.Items.Add(phone);
            }
            // The connected phone is read from the options, so a phone connected before this
            // control existed is still shown.
            ShowPhoneInUse((string)this.processor.Options.GetValue(PluginOptions.ConnectedPhoneKey));
        }

        public void SetFocus()
        {
            phoneList.Focus();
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
            switch (param.Name)
            {
                case Const.DeviceFoundCommand:
                    phoneList.Items.Add(param.Value);
                    break;
                case Const.DeviceLostCommand:
                    phoneList.Items.Remove(param.Value);
                    break;
                case Const.ConnectCommand:
                    ShowPhoneInUse((string)param.Value);
                    break;
            }
        }

        private void ShowPhoneInUse(string phone)
        {
            // Null or empty shows the no-phone text. Any other name is appended to the label text.
            phoneInUse.Text = string.IsNullOrEmpty(phone) ? "No phone in use" : "Phone in use: " + phone;
        }
    }
}
