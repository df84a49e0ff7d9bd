/*
 * String names for stored settings, commands and screen notices shared by the processor and the
 * chat tabs, plus the character limits of one SMS.
 */
using System;

namespace MessageSender
{
    public static class Const
    {
        public const string RUContacts = "RUContacts";
        public const string OpenThreads = "OpenThreads";
        public const string MessageHistory = "MessageHistory";

        public const string NewThreadCommand = "NewThread";
        public const string NewNoteCommand = "NewNote";
        public const string ReceivedMsgCmd = "ReceivedMsg";
        public const string SentNoteCmd = "SentNoteCmd";
        public const string CloseCommand = "Close";
        public const string RefreshSettings = "RefreshSettings";
        public const string MessageFont = "MessageFont";

        /// <summary>
        /// GetMaxSMSLength returns 160 for text that StringUtils.IsGSM7String accepts and
        /// SMSMaxLengthU otherwise.
        /// </summary>
        public const Int32 SMSMaxLength = 160;
        public const Int32 SMSMaxLengthU = 70;
    }
}
