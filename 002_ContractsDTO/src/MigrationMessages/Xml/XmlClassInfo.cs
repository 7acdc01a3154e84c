/*
 * Base for XML messages: an instance writes itself to an XML string, and a static helper reads a
 * string back into a typed object.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Contracts.DTO.MigrationMessages.Xml
{
    [Serializable]
    public abstract class XmlClassInfo
    {

        public virtual string GetXmlString()
        {
            using (StringWriter sw = new StringWriter())
            {
                // GetType() makes the serializer write the runtime subclass, so derived members
                // such as the marks list are included.
                XmlSerializer xsSubmit = new XmlSerializer(GetType());
                var xmlns = new XmlSerializerNamespaces();
                // Mapping an empty prefix to an empty namespace stops the serializer from adding
                // the default xsi and xsd declarations.
                xmlns.Add("", "");
                xsSubmit.Serialize(sw, this, xmlns);
                return sw.ToString();
            }
        }

        public static T GetData<T>(string xmlData) where T : class,new()
        {
            // A null string, or a result that is not a T, yields a new empty T rather than null;
            // malformed XML still throws from Deserialize.
            if (xmlData != null)
            {
                using (StringReader rdr = new StringReader(xmlData))
                {
                    XmlSerializer ser = new XmlSerializer(typeof (T));
                    T result = ser.Deserialize(rdr) as T;
                    if (result != null) return result;
                }
            }
            return new T();
        }
    }
}
