/*
 * Serves as the Configurator's processor. Process dispatches each command, updates the options,
 * detected phones or status, and then echoes the command to the open control through DataChange.
 * Scan feeds its results back through Process as DeviceFound, DeviceLost and DetectDone commands,
 * so scanned phones and phones reported from outside take the same path. GetSupportedControlType
 * and IsControlCreateRequired decide which page the host shows. SetConfig must run before Process,
 * Scan or Connect touch the options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Configurator;
using SharedTypes;
using VirtualPhone;

namespace Plugins
{
    /// <summary>
    /// The Configurator's processor: the general settings, scanning for the attached phones and
    /// connecting the phone the message plug-in uses.
    /// </summary>
    internal class PluginConfig : IProcessor, IProcessorDataChange
    {
        /// <summary>
        /// Names are kept in detection order. Scan only adds names not already here, but a
        /// DeviceFound sent from outside is appended even when the name is present.
        /// </summary>
        private readonly List<string> detectedPhones = new List<string>();
        private StatusHelper statusHelper;
        private PluginOptions options;
        private IProcessorControl control;

        public PluginConfig()
        {
        }

        public event ProcessorDataChange DataChange;

        public IStatusConnectionPoint StatusConnector
        {
            set { statusHelper = new StatusHelper(value, null); }
        }

        public Type DefControlType
        {
            get { return typeof(GeneralControl); }
        }

        public PluginOptions Options
        {
            get { return options; }
        }

        /// <summary>
        /// The phones found by the scans so far.
        /// </summary>
        public IList<string> DetectedPhones
        {
            // AsReadOnly wraps the live list, so later finds and losses show through it.
            get { return detectedPhones.AsReadOnly(); }
        }

        /// <summary>
        /// The phone PhoneConnected connects when its parameter names none.
        /// </summary>
        public string SelectedPhone { get; set; }

        public void SetConfig(IPluginConfig config)
        {
            options = (PluginOptions)config;
        }

        /// <summary>
        /// The device notices sent back while scanning show no control of their own.
        /// </summary>
        public Type GetSupportedControlType(string commandID)
        {
            switch (commandID)
            {
                case Const.ScanCommand:
                case Const.ConnectCommand:
                    return typeof(PhonesControl);
                case Const.DeviceFoundCommand:
                case Const.DeviceLostCommand:
                case Const.DetectDoneCommand:
                    return null;
                default:
                    return typeof(GeneralControl);
            }
        }

        public bool IsControlCreateRequired(string commandID)
        {
            // A new control is needed when the command has a page and there is no control, the
            // control is hidden, or it is another page. For example, ScanCommand while
            // GeneralControl is visible gives true. A DeviceFound notice gives false because its
            // type is null.
            Type controlType = GetSupportedControlType(commandID);
            return controlType != null
                && (control == null || !control.ControlWindow.Visible || control.GetType() != controlType);
        }

        public bool Process(string commandID, string commandParam, CommandContext context, IProcessorControl processorControl)
        {
            if (processorControl != null)
            {
                // Every control passed in is rebound, so its SetProcessor runs again.
                control = processorControl;
                control.SetProcessor(this);
            }

            switch (commandID)
            {
                case Const.DefaultCommand:
                    // The options are reset before the DefaultCommand event below is raised, so
                    // GeneralControl reloads the default values.
                    options.RestoreDefaults();
                    break;
                case Const.ScanCommand:
                    Scan();
                    break;
                case Const.DeviceFoundCommand:
                    detectedPhones.Add(commandParam);
                    SetStatus(StatusTypes.StatusTypesInfo, "Phone found: " + commandParam);
                    break;
                case Const.DeviceLostCommand:
                    detectedPhones.Remove(commandParam);
                    SetStatus(StatusTypes.StatusTypesInfo, "Phone lost: " + commandParam);
                    break;
                case Const.DetectDoneCommand:
                    SetStatus(StatusTypes.StatusTypesInfo, detectedPhones.Count == 0
                        ? "No phone found"
                        : string.Format("{0} phone(s) found", detectedPhones.Count));
                    break;
                // Connect raises its own event only on success, so a failed connect sends no
                // notice.
                case Const.ConnectCommand:
                    return Connect(commandParam);
            }
            // Every other command, known or not, is echoed after its state change. For example,
            // DeviceFound reaches PhonesControl only after the name is in detectedPhones.
            RaiseEvent(commandID, commandParam);
            return true;
        }

        /// <summary>
        /// Each phone that appeared or went since the last scan is sent back as DeviceFound or
        /// DeviceLost, then DetectDone with the number of phones.
        /// </summary>
        private void Scan()
        {
            // Both Except results are copied with ToList because Process changes detectedPhones
            // while they are being enumerated. For example, with detected {A,B} and found {B,C}, C
            // is reported found, A is reported lost, and then DetectDone follows with 2.
            List<string> found = Phone.Scan(options.PhonesFolder).Select(p => p.Name).ToList();
            foreach (string name in found.Except(detectedPhones).ToList())
            {
                Process(Const.DeviceFoundCommand, name, CommandContext.eNormal, null);
            }
            foreach (string name in detectedPhones.Except(found).ToList())
            {
                Process(Const.DeviceLostCommand, name, CommandContext.eNormal, null);
            }
            Process(Const.DetectDoneCommand, found.Count.ToString(), CommandContext.eNormal, null);
        }

        private bool Connect(string name)
        {
            // An empty name falls back to SelectedPhone, then to the first detected phone. A name
            // that is not, or is no longer, detected is refused with a warning.
            if (string.IsNullOrEmpty(name))
            {
                name = SelectedPhone ?? detectedPhones.FirstOrDefault();
            }
            if (name == null || !detectedPhones.Contains(name))
            {
                SetStatus(StatusTypes.StatysTypesWarning, "No detected phone to connect");
                return false;
            }
            options.SetValue(PluginOptions.ConnectedPhoneKey, name);
            SetStatus(StatusTypes.StatusTypesInfo, "Connected to " + name);
            RaiseEvent(Const.ConnectCommand, name);
            return true;
        }

        /// <summary>
        /// Status text is dropped until StatusConnector has been set.
        /// </summary>
        private void SetStatus(StatusTypes status, string statusText)
        {
            if (statusHelper != null)
            {
                statusHelper.SetStatus(status, statusText);
            }
        }

        private void RaiseEvent(string name, object value)
        {
            if (DataChange != null)
            {
                DataChange(new PluginParameter(name, value));
            }
        }
    }
}
