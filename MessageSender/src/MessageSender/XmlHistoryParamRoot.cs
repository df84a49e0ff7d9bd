/*
 * Serializes a message history under a Messages root by moving it between a parameter list and
 * this object's History property.
 */
using System.Xml.Serialization;
using SharedTypes;

namespace MessageSender
{
    /// <summary>
    /// Class provides root elements for saving/restoring plugin's values to/from XML.
    /// </summary>
    [XmlRoot("Messages")]
    public class XmlHistoryParamRoot : IXmlParamRoot
    {
        private MessageHistory m_History;

        public XmlHistoryParamRoot()
        {
        }

        #region IXmlParamRoot Members
        /// <summary>
        /// Pulls the history out of the list under an encoded key that Restore reuses, and a value
        /// of another type leaves the field null because of the as cast.
        /// </summary>
        public void Preserve(ParamList paramList)
        {
            m_History = paramList.GetParamValue(StringHelper.DecodeBase64String("TQBlAHMAcwBhAGcAZQBIAGkAcwB0AG8AcgB5AA==")) as MessageHistory;
        }

        public void Restore(ParamList paramList)
        {
            paramList.AddParam(StringHelper.DecodeBase64String("TQBlAHMAcwBhAGcAZQBIAGkAcwB0AG8AcgB5AA=="), m_History);
        }
        #endregion

        [XmlElement("Message")]
        public MessageHistory History
        {
            get { return m_History; }
            set { m_History = value; }
        }
    }
}
