/*
 * Declares what a message sender view offers its callers on top of processor data change handling:
 * events when the history or recent-contact list changes, methods to manage addressees and to send
 * messages or notes, and settings such as SMS splitting, signature and contact limits.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using SharedTypes;
using MessageSender;
using PhoneSupport;

namespace MessageSenderUI
{
    internal interface IMessageSenderView : IProcessorDataChange
    {
        #region Event Handlers
        event EventHandler HistoryUpdated;
        event EventHandler RUListUpdated;
        #endregion

        #region Methods
        /// <summary>
        /// Takes a GSM 7-bit flag, so callers can ask for the limit of either character set.
        /// </summary>
        int GetMaxSMSLength(bool isGSM7);
        void AddRUContact(string ruDisplay);
        void AddAddressee(string ruDisplay);
        void DelAddressee(Addressee addressee);
        bool DedupAddressee(Addressee addressee);
        void OnActiveTabChange(string tabText);
        void OTabTitleChange(string tabText);
        bool ProcessMessage(bool override_options,
                            string messageText,
            ICollection<Addressee> addressees,
            ICollection<string> carrierStrings,
            MessageRecord messageRecord);
        bool ProcessNote(string messageText);
        #endregion

        #region Properties
        ICollection RUContacts { get; }
        ICollection History { get; }
        /// <summary>
        /// OpenThreads and ThreadCount are settable, as are the font properties, while most of the
        /// other properties here are read-only.
        /// </summary>
        ICollection OpenThreads { get; set; }
        int ThreadCount { get; set; }
        bool SplitSMS { get; }
        bool UseSignature { get; }
        string Signature { get; }
        uint RUContactMax { get; }
        bool RememberThread { get; }
        Font MessageFont { get; set; }
        Color MessageFontColor { get; set; }
        AddressBook AddressBook { get; }
        #endregion
    }
}
