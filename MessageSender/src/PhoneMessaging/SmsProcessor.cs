/*
 * SetConfig must come first: it keeps the ConfigStore, takes the master settings and follows their
 * changes, opens the phone and starts a one-second inbox poll. Process attaches the chat tabs
 * control and turns each command into a DataChange notice, which the control handles by name. Sent
 * messages, notes and received messages all add MessageRecords to the config's history and raise
 * HistoryUpdated. Settings are read through GetSetting from the list that OnMasterConfigChange
 * replaces. OpenPhone loads the address book from the attached phone, and the book is written back
 * after each change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

using SharedTypes;
using PhoneSupport;
using MessageSender;
using MessageSenderUI;
using MessagingUi;
using HistoryStorage;
using VirtualPhone;

namespace PhoneMessaging
{
    /// <summary>
    /// The message plug-in's processor: it sends messages and notes through the phone in use,
    /// keeps them in the history, receives the phone's messages, and keeps the phone book, the
    /// recent contacts and the open threads. The general settings and the phone in use come from
    /// the master config (the Configurator's).
    /// </summary>
    internal class SmsProcessor : IProcessor, IProcessorDataChange, IMessageSenderView
    {
        // Settings of the master config.
        private static readonly string SplitSmsKey = StringHelper.DecodeBase64String("UwBwAGwAaQB0AFMATQBTAA==");
        /// <summary>
        /// This key, SplitSmsKey and RUContactMaxKey use the same encoded strings that
        /// ChatTabsControl.RefreshOptionalControls checks. A change to any of them therefore
        /// refreshes the pages' settings.
        /// </summary>
        private static readonly string UseSignatureKey = StringHelper.DecodeBase64String("VQBzAGUAUwBpAGcAbgBhAHQAdQByAGUA");
        private static readonly string RUContactMaxKey = StringHelper.DecodeBase64String("UgBVAEMAbwBuAHQAYQBjAHQATQBhAHgA");
        internal const string SignatureKey = "Signature";
        private const string RememberThreadKey = "RememberThread";
        private const string PhonesFolderKey = "PhonesFolder";
        private const string ConnectedPhoneKey = "ConnectedPhone";

        // Names of the notices the screens handle.
        private static readonly string DefaultName = StringHelper.DecodeBase64String("RABlAGYAYQB1AGwAdAA=");
        /// <summary>
        /// These names and DefaultName use the same encoded strings that
        /// ChatTabsControl.OnProcessorDataChange dispatches on.
        /// </summary>
        private static readonly string ReceivedName = StringHelper.DecodeBase64String("UgBlAGMAZQBpAHYAZQBkAE0AcwBnAA==");
        private static readonly string SentNoteName = StringHelper.DecodeBase64String("UwBlAG4AdABOAG8AdABlAEMAbQBkAA==");
        private static readonly string RefreshName = StringHelper.DecodeBase64String("UgBlAGYAcgBlAHMAaABTAGUAdAB0AGkAbgBnAHMA");
        private static readonly string MessageFontName = StringHelper.DecodeBase64String("TQBlAHMAcwBhAGcAZQBGAG8AbgB0AA==");

        private readonly AddressBook addressBook = new AddressBook();
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so ReceiveMessages and the notices
        /// it raises run there.
        /// </summary>
        private readonly System.Windows.Forms.Timer inboxTimer = new System.Windows.Forms.Timer();
        private ConfigStore config;
        /// <summary>
        /// The list starts empty, so every GetSetting returns its default until a master config
        /// supplies settings.
        /// </summary>
        private ParamList settings = new ParamList();
        private StatusHelper statusHelper;
        private IProcessorControl control;
        private Phone phone;

        public SmsProcessor()
        {
            inboxTimer.Interval = 1000;
            inboxTimer.Tick += delegate { ReceiveMessages(); };
        }

        #region IProcessor Members

        public event ProcessorDataChange DataChange;

        public IStatusConnectionPoint StatusConnector
        {
            set { statusHelper = new StatusHelper(value, null); }
        }

        public Type DefControlType
        {
            get { return typeof(ChatTabsControl); }
        }

        public Type GetSupportedControlType(string commandID)
        {
            return typeof(ChatTabsControl);
        }

        public bool IsControlCreateRequired(string commandID)
        {
            // A new control is needed when none is kept or the kept one is hidden.
            return control == null || !control.ControlWindow.Visible;
        }

        public void SetConfig(IPluginConfig pluginConfig)
        {
            // The settings are taken before OpenPhone, which reads the phone folder and name from
            // them. Without a master config they stay empty and no phone opens.
            config = (ConfigStore)pluginConfig;
            if (config.MasterConfig != null)
            {
                config.MasterConfig.DataChange += OnMasterConfigChange;
                settings = config.MasterConfig.AllSettings;
            }
            OpenPhone();
            inboxTimer.Start();
        }

        /// <summary>
        /// Default opens the threads (its parameter true: the contacts page, and no thread
        /// active); the other commands are handed to the chat tabs by name.
        /// </summary>
        public bool Process(string commandID, string commandParam, CommandContext context, IProcessorControl processorControl)
        {
            if (processorControl != null)
            {
                // A passed control replaces the kept one and is subscribed to DataChange through
                // SetProcessor.
                control = processorControl;
                control.SetProcessor(this);
            }

            if (commandID == DefaultName)
            {
                // The value is true only for the exact text bool.TrueString, so "true" in lower
                // case gives false.
                RaiseEvent(DefaultName, commandParam == bool.TrueString);
            }
            else if (commandID == Const.CloseCommand)
            {
                // Close reaches the tabs as a refresh notice whose value, CloseCommand,
                // RefreshOptionalControls accepts.
                RaiseEvent(RefreshName, Const.CloseCommand);
            }
            else
            {
                RaiseEvent(commandID, commandParam);
            }
            return true;
        }

        #endregion

        #region IMessageSenderView Members

        public event EventHandler HistoryUpdated;
        public event EventHandler RUListUpdated;

        public int GetMaxSMSLength(bool isGSM7)
        {
            return isGSM7 ? Const.SMSMaxLength : Const.SMSMaxLengthU;
        }

        /// <summary>
        /// Puts the recipients first in the recent contacts, keeping at most RUContactMax.
        /// </summary>
        public void AddRUContact(string ruDisplay)
        {
            // Removing and then inserting moves an existing name to the front. With RUContactMax 3
            // and [B, C, D], adding C gives [C, B, D]. Adding E then gives [E, C, B, D], which is
            // trimmed to [E, C, B]. A maximum of 0 empties the list.
            List<string> contacts = config.GetContactNames();
            contacts.Remove(ruDisplay);
            contacts.Insert(0, ruDisplay);
            if (contacts.Count > RUContactMax)
            {
                contacts.RemoveRange((int)RUContactMax, contacts.Count - (int)RUContactMax);
            }
            if (RUListUpdated != null)
            {
                RUListUpdated(this, EventArgs.Empty);
            }
        }

        public void AddAddressee(string ruDisplay)
        {
            // A new entry has the given name and no number, and the phone book is written at once.
            addressBook.Add(new Addressee(ruDisplay, string.Empty));
            SavePhoneBook();
        }

        public void DelAddressee(Addressee addressee)
        {
            addressBook.Remove(addressee);
            SavePhoneBook();
        }

        /// <summary>
        /// Keeps names unique, since recipients are found by name: a name another contact has
        /// gets a number.
        /// </summary>
        /// <returns>Whether the name was changed.</returns>
        public bool DedupAddressee(Addressee addressee)
        {
            string name = addressee.Name;
            // Names compare case-insensitively against every other entry, and each try appends a
            // number to the original name. With Ann and Ann 2 present, ann becomes ann 2 and then
            // ann 3.
            for (int i = 2; addressBook.Any(a => a != addressee && string.Compare(a.Name, addressee.Name, true) == 0); i++)
            {
                addressee.Name = name + " " + i;
            }
            SavePhoneBook();
            return addressee.Name != name;
        }

        public void OnActiveTabChange(string tabText)
        {
            SetStatus(StatusTypes.StatusTypesTitlePart, tabText);
        }

        public void OTabTitleChange(string tabText)
        {
            SetStatus(StatusTypes.StatusTypesTitlePart, tabText);
        }

        /// <summary>
        /// Records the message as being sent (a resent record again), sends it to every
        /// recipient through the phone in use, and records it as sent or failed.
        /// </summary>
        /// <returns>False when there is no text or no recipient.</returns>
        public bool ProcessMessage(bool override_options, string messageText, ICollection<Addressee> addressees, ICollection<string> carrierStrings, MessageRecord messageRecord)
        {
            // Nothing is recorded or sent when this returns false.
            if (messageText.Length == 0 || addressees.Count + carrierStrings.Count == 0)
            {
                return false;
            }

            // A resent record is reused rather than added again, so the first HistoryUpdated
            // carries true to mark a changed row.
            MessageRecord record = messageRecord ?? new MessageRecord();
            record.Addressees = string.Join(StringHelper.DecodeBase64String("OwA="), addressees.Select(a => a.FullName).Concat(carrierStrings));
            record.Message = messageText;
            record.DateTime = DateTime.Now;
            record.StatusID = (int)MessageRecord.MessageStateEnum.eMessageBeingSent;
            if (messageRecord == null)
            {
                config.GetHistory().Add(record);
            }
            RaiseHistoryUpdated(messageRecord != null);

            // The signature is added before splitting, so it counts toward the SMS length.
            string text = UseSignature ? messageText + Signature : messageText;
            bool sent = phone != null;
            foreach (string number in addressees.Select(a => a.CellNumber).Concat(carrierStrings))
            {
                foreach (string part in SplitMessage(text))
                {
                    // SendSms is called before sent is tested, so every part still goes out after
                    // a failure, while one failure marks the whole send as failed. Two recipients
                    // and three parts give six calls.
                    sent = phone != null && phone.SendSms(number, part) && sent;
                }
            }
            // With no phone, sent stays false and the status says that no phone is connected.
            SetStatus(sent ? StatusTypes.StatusTypesInfo : StatusTypes.StatysTypesError,
                sent ? "Message sent to " + record.Addressees : phone == null ? "No phone connected" : "Message failed to " + record.Addressees);
            record.StatusID = (int)(sent ? MessageRecord.MessageStateEnum.eMessageWasSent : MessageRecord.MessageStateEnum.eMessageFailed);
            RaiseHistoryUpdated(true);
            SavePhoneBook();
            return true;
        }

        /// <summary>
        /// Keeps the note in the history; the note page then closes.
        /// </summary>
        public bool ProcessNote(string messageText)
        {
            if (messageText.Length == 0)
            {
                return false;
            }
            MessageRecord record = new MessageRecord();
            record.Addressees = string.Empty;
            record.Message = messageText;
            record.DateTime = DateTime.Now;
            // Notes are recorded as sent, with no addressees, and HistoryView hides them.
            record.IsNote = true;
            record.StatusID = (int)MessageRecord.MessageStateEnum.eMessageWasSent;
            config.GetHistory().Add(record);
            RaiseHistoryUpdated(false);
            RaiseEvent(SentNoteName, true);
            return true;
        }

        public ICollection RUContacts
        {
            get { return config.GetContactNames(); }
        }

        public ICollection History
        {
            get { return config.GetHistory(); }
        }

        /// <summary>
        /// The threads open at exit; set, they are copied into the list the config keeps.
        /// </summary>
        public ICollection OpenThreads
        {
            get { return config.GetChatDescriptors(); }
            set
            {
                List<XmlChatDescriptor> openThreads = config.GetChatDescriptors();
                // The new threads are copied before Clear, so a value that is the config's own
                // list keeps its items.
                List<XmlChatDescriptor> threads = value.Cast<XmlChatDescriptor>().ToList();
                openThreads.Clear();
                openThreads.AddRange(threads);
            }
        }

        public int ThreadCount { get; set; }

        public bool SplitSMS
        {
            get { return GetSetting(SplitSmsKey, true); }
        }

        public bool UseSignature
        {
            get { return GetSetting(UseSignatureKey, false); }
        }

        public string Signature
        {
            // Convert.ToString gives an empty string when the setting is missing.
            get { return Convert.ToString(settings.GetParamValue(SignatureKey)); }
        }

        public uint RUContactMax
        {
            get { return GetSetting(RUContactMaxKey, 10u); }
        }

        public bool RememberThread
        {
            get { return GetSetting(RememberThreadKey, true); }
        }

        public Font MessageFont
        {
            get { return MessageFontSetting.Font; }
            set { MessageFontSetting.Font = value; }
        }

        public Color MessageFontColor
        {
            get { return MessageFontSetting.Color; }
            set { MessageFontSetting.Color = value; }
        }

        public AddressBook AddressBook
        {
            get { return addressBook; }
        }

        #endregion

        /// <summary>
        /// Reads the XmlFont kept in the plugin config under the same encoded key that
        /// XmlConfigParamRoot uses.
        /// </summary>
        private XmlFont MessageFontSetting
        {
            get { return (XmlFont)config.Params.GetParamValue(MessageFontName); }
        }

        private T GetSetting<T>(string key, T defaultValue)
        {
            object value = settings.GetParamValue(key);
            // A missing setting gives the default. A present one is converted, so the text "15"
            // becomes 15u for RUContactMax, and text that cannot convert throws.
            return value == null ? defaultValue : (T)Convert.ChangeType(value, typeof(T));
        }

        /// <summary>
        /// The text as the SMS sent for it: one, or with SplitSMS as many as its length needs.
        /// </summary>
        private IEnumerable<string> SplitMessage(string text)
        {
            int maxLength = GetMaxSMSLength(StringUtils.IsGSM7String(text));
            // Without SplitSMS the text goes as one part even when it is longer than the limit.
            if (!SplitSMS || text.Length <= maxLength)
            {
                return new string[] { text };
            }
            // The part count is the length divided by the limit, rounded up. 200 GSM-7 characters
            // give (200 + 159) / 160 = 2 parts, of 160 and 40. 150 other characters give 3 parts,
            // of 70, 70 and 10.
            return Enumerable.Range(0, (text.Length + maxLength - 1) / maxLength)
                .Select(i => text.Substring(i * maxLength, Math.Min(maxLength, text.Length - i * maxLength)));
        }

        /// <summary>
        /// Each setting that changed is told to the screens by name; a change of phone opens the
        /// new one.
        /// </summary>
        private void OnMasterConfigChange(object sender, ConfigDataChangeArgs args)
        {
            ParamList previous = settings;
            settings = args.AllSettings;
            foreach (PluginParameter param in settings.Values)
            {
                // Only keys in the new list are compared, by Equals on their values, so a setting
                // missing from the new list raises no notice.
                if (!Equals(param.Value, previous.GetParamValue(param.Name)))
                {
                    if (param.Name == PhonesFolderKey || param.Name == ConnectedPhoneKey)
                    {
                        // A new phones folder or connected phone reopens the phone and reloads the
                        // address book.
                        OpenPhone();
                    }
                    RaiseEvent(RefreshName, param.Name);
                }
            }
        }

        /// <summary>
        /// The phone in use is the connected phone of the phones folder; the address book is
        /// its phone book.
        /// </summary>
        private void OpenPhone()
        {
            string name = Convert.ToString(settings.GetParamValue(ConnectedPhoneKey));
            // An empty or missing phone name leaves no phone. Otherwise the phone's path is the
            // name inside the phones folder resolved by FileUtils.GetUserPath.
            phone = name.Length == 0
                ? null
                : new Phone(Path.Combine(FileUtils.GetUserPath(Convert.ToString(settings.GetParamValue(PhonesFolderKey))), name));
            // The book is always cleared and refilled only from an attached phone, so with no
            // phone it stays empty.
            addressBook.Clear();
            if (phone != null && phone.IsAttached)
            {
                addressBook.AddRange(phone.ReadPhoneBook().Select(c => new Addressee(c.Key, c.Value)));
            }
        }

        private void SavePhoneBook()
        {
            // The whole book is written as name and number pairs. Without an attached phone,
            // changes stay in memory only.
            if (phone != null && phone.IsAttached)
            {
                phone.WritePhoneBook(addressBook.Select(a => new KeyValuePair<string, string>(a.Name, a.CellNumber)));
            }
        }

        /// <summary>
        /// A message in the phone's inbox is recorded as received and shown in the chat tabs.
        /// </summary>
        private void ReceiveMessages()
        {
            if (phone == null || !phone.IsAttached)
            {
                return;
            }
            foreach (ReceivedSms sms in phone.ReadInbox())
            {
                // A number not in the address book gets an Addressee with no name. Where FullName
                // is empty, the record shows the bare number.
                Addressee addressee = addressBook.Find(sms.Number) ?? new Addressee(string.Empty, sms.Number);
                MessageRecord record = new MessageRecord();
                record.Addressees = addressee.FullName.Length == 0 ? sms.Number : addressee.FullName;
                record.Message = sms.Text;
                record.DateTime = DateTime.Now;
                record.StatusID = (int)MessageRecord.MessageStateEnum.eMessageRecieved;
                config.GetHistory().Add(record);
                RaiseHistoryUpdated(false);
                RaiseEvent(ReceivedName, addressee);
            }
        }

        private void RaiseHistoryUpdated(bool statusChange)
        {
            if (HistoryUpdated != null)
            {
                // The bool is true when an existing history row changed and false when a row was
                // added.
                HistoryUpdated(this, new ValueArgs<bool>(statusChange));
            }
        }

        private void RaiseEvent(string name, object value)
        {
            if (DataChange != null)
            {
                // With no subscriber the notice is dropped.
                DataChange(new PluginParameter(name, value));
            }
        }

        private void SetStatus(StatusTypes status, string statusText)
        {
            if (statusHelper != null)
            {
                // statusHelper stays null until StatusConnector is set, and statuses set before
                // that are dropped.
                statusHelper.SetStatus(status, statusText);
            }
        }
    }
}
