/*
 * Saves and restores a list of MessageRecord entries by storing the whole list as one named value
 * in a SharedTypes.ParamList, which SerializationHelper writes to or reads from a file using
 * XmlHistoryParamRoot as its root type. Serialize and Deserialize must use the same key.
 */
using System.Collections.Generic;
using PhoneSupport;

namespace MessageSender
{
    public class MessageHistory : List<MessageRecord>
    {
        public bool Serialize(string filePath)
        {
            SharedTypes.ParamList param = new SharedTypes.ParamList();
            // The key is decoded at runtime from a Base64 UTF-16 string, and the list itself is
            // the stored value.
            param.AddParam(StringHelper.DecodeBase64String("TQBlAHMAcwBhAGcAZQBIAGkAcwB0AG8AcgB5AA=="), this);

            return SharedTypes.SerializationHelper<XmlHistoryParamRoot>.Serialize(param, filePath);
        }

        public static MessageHistory Deserialize(string filePath)
        {
            SharedTypes.ParamList param = new SharedTypes.ParamList();
            if (!SharedTypes.SerializationHelper<XmlHistoryParamRoot>.Deserialize(param, filePath))
            {
                return null;
            }

            // A null comes back if reading fails, if the key is missing, or if the stored value is
            // not a MessageHistory.
            object value = param.GetParamValue(StringHelper.DecodeBase64String("TQBlAHMAcwBhAGcAZQBIAGkAcwB0AG8AcgB5AA=="));

            if (value == null)
            {
                return null;
            }

            return value as MessageHistory;
        }
    }
}
