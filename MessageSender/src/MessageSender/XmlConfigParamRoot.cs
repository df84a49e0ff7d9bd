/*
 * Carries the plugin's recent contacts, open chat threads and message font between a ParamList and
 * the XML document rooted at ConfigRoot. PreserveCustom copies the parameters into the serialized
 * properties, and RestoreCustom copies the properties back into the parameters. Both look the
 * parameters up by the same keys.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using SharedTypes;

namespace MessageSender
{
    /// <summary>
    /// Class provides root elements for saving/restoring plugin's values to/from XML.
    /// Implements XmlParamRoot, which provides custom pre/restore.
    /// </summary>
    [XmlRoot("ConfigRoot")]
    public class XmlConfigParamRoot : XmlParamRoot
    {
        private List<XmlRUContact> m_RUContacts = new List<XmlRUContact>();
        private List<XmlChatDescriptor> m_OpenThreads = new List<XmlChatDescriptor>();
        private XmlFont m_MessageFont = null;

        public XmlConfigParamRoot()
        { }

        [XmlElement("RUContacts")]
        public List<XmlRUContact> RUContacts
        {
            get { return m_RUContacts; }
            set { m_RUContacts = value; }
        }

        [XmlElement("OpenThreads")]
        public List<XmlChatDescriptor> OpenThreads
        {
            get { return m_OpenThreads; }
            set { m_OpenThreads = value; }
        }

        [XmlElement("MessageFont")]
        public XmlFont MessageFont
        {
            get { return m_MessageFont; }
            set { m_MessageFont = value; }
        }

        /// <summary>
        /// Each contact is inserted at the front, so the XML list is reversed: the parameter [A, B,
        /// C] becomes RUContacts [C, B, A]. Threads are appended to whatever OpenThreads already
        /// holds.
        /// </summary>
        protected override void PreserveCustom(ParamList paramList)
        {
            string sRUContacts = StringHelper.DecodeBase64String("UgBVAEMAbwBuAHQAYQBjAHQAcwA=");
            PluginParameter param;
            if (paramList.TryGetValue(sRUContacts, out param))
            {
                foreach (string contact in (List<string>)param.Value)
                {
                    RUContacts.Insert(0, new XmlRUContact(contact));
                }
            }

            if (paramList.TryGetValue(Constants.c_OpenThreadsParam, out param))
                OpenThreads.AddRange((List<XmlChatDescriptor>) param.Value);

            if (paramList.TryGetValue(StringHelper.DecodeBase64String("TQBlAHMAcwBhAGcAZQBGAG8AbgB0AA=="), out param))
            {
                // Only a loaded font is kept, and the property holds its Clone() rather than the
                // parameter's own object.
                XmlFont font = (XmlFont) param.Value;
                if (font.IsLoaded())
                    MessageFont = (XmlFont) font.Clone();
            }
        }

        /// <summary>
        /// Inserting each contact at the front undoes the reversal made by PreserveCustom.
        /// RUContacts [C, B, A] puts A, B, C first in the parameter list, ahead of the entries it
        /// already had.
        /// </summary>
        protected override void RestoreCustom(ParamList paramList)
        {
            string sRUContacts = StringHelper.DecodeBase64String("UgBVAEMAbwBuAHQAYQBjAHQAcwA=");
            PluginParameter param;
            if (paramList.TryGetValue(sRUContacts, out param))
            {
                foreach (XmlRUContact RUContact in RUContacts)
                {
                    ((List<string>) param.Value).Insert(0, RUContact.ContactID);
                }
            }

            if (paramList.TryGetValue(Constants.c_OpenThreadsParam, out param))
                ((List<XmlChatDescriptor>) param.Value).AddRange(OpenThreads);

            // With no font, or a font that is not loaded, no font parameter is added.
            if (MessageFont != null && MessageFont.IsLoaded())
                paramList.AddParam(StringHelper.DecodeBase64String("TQBlAHMAcwBhAGcAZQBGAG8AbgB0AA=="), (XmlFont) MessageFont.Clone());
        }
    }
}
