/*
 * Two XML-serializable data holders: one carries a contact identifier, the other an addressee with
 * filter and active flags, and each value is written as an XML attribute.
 */
using System.Xml.Serialization;
using SharedTypes;

namespace MessageSender
{
    public class XmlRUContact
    {
        [XmlAttribute("ContactID")]
        public string ContactID;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances while reading
        /// XML.
        /// </summary>
        public XmlRUContact()
        {
        }

        public XmlRUContact(string contactID)
        {
            ContactID = contactID;
        }
    }



    public class XmlChatDescriptor
    {
        private string m_Addressee = null;
        private bool m_FilterOn = false;
        private bool m_Active = false;

        /// <summary>
        /// When the XML omits an attribute, its field keeps its default: null addressee, filter off
        /// and inactive.
        /// </summary>
        public XmlChatDescriptor()
        {

        }

        public XmlChatDescriptor(string addressee, bool filterOn, bool active)
        {
            m_Addressee = addressee;
            m_FilterOn = filterOn;
            m_Active = active;
        }
 
        [XmlAttribute("Addressee")]
        public string Addressee
        {
            get { return m_Addressee; }
            set { m_Addressee = value; }
        }

        [XmlAttribute("FilterOn")]
        public bool FilterOn
        {
            get { return m_FilterOn; }
            set { m_FilterOn = value; }
        }

        [XmlAttribute("Active")]
        public bool Active
        {
            get { return m_Active; }
            set { m_Active = value; }
        }
    }
}
