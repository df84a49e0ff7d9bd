using System.Timers;

namespace MessageSender
{
    /// <summary>
    /// A timer that maintains its queus identity
    /// </summary>
    public class VirtualTimer : System.Timers.Timer
    {
        private int m_QueueID = 0;

        public VirtualTimer () : base ()
        {
        }

        public int QueueID
        {
            get { return m_QueueID; }
            set { m_QueueID = value; }
        }
    }
}
