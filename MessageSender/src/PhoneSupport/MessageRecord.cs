using System;

namespace PhoneSupport
{
    /// <summary>
    /// A message or note of the history, kept in the history file.
    /// </summary>
    public class MessageRecord
    {
        public enum MessageStateEnum
        {
            eMessageBeingSent,
            eMessageWasSent,
            eMessageFailed,
            eMessageRecieved
        }

        public MessageRecord()
        {
        }

        public string Addressees { get; set; }

        public DateTime DateTime { get; set; }

        public string Message { get; set; }

        public bool IsNote { get; set; }

        public int StatusID { get; set; }
    }
}
