/*
 * Holds the updater settings as strings and saves or loads them as XML with XmlSerializer.
 * RemessaUpdate fills V, X, HP and the PS fields with values passed through GeneralEncrypter and
 * reads them back the same way. Properties left null are omitted from the written XML.
 */
using System.IO;
using System.Xml.Serialization;

namespace RemessaQUADAVIKUpdate
{
    public class UC
    {
        public string V { get; set; }
        public UserConfigProxySettings PS { get; set; }
        public string HP { get; set; }
        public string X { get; set; }

        public UC()
        {
            // XmlSerializer also calls this constructor, so PS stays non-null when a loaded file
            // has no PS element.
            this.PS = new UserConfigProxySettings();
        }

        public static UC Load(string path)
        {
            // The file is read with the system default code page and given to the deserializer as
            // text.
            StringReader rdr = new StringReader(File.ReadAllText(path, System.Text.Encoding.Default));

            XmlSerializer deserializer = new XmlSerializer(typeof(UC));
            return (UC)deserializer.Deserialize(rdr);
        }

        public void Save(string path)
        {
            var stringWriter = new StringWriter();

            XmlSerializer SerializerObj = new XmlSerializer(this.GetType());
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops the serializer from adding the
            // xsi and xsd declarations to the root element.
            ns.Add("", "");

            SerializerObj.Serialize(stringWriter, this, ns);

            string XmlData = stringWriter.ToString();

            File.WriteAllText(path, XmlData);
        }

        public class UserConfigProxySettings
        {
            public string A { get; set; }
            public string P { get; set; }
            public string U { get; set; }
            public string W { get; set; }

            /// <summary>
            /// XmlSerializer needs this public parameterless constructor to create the nested
            /// object.
            /// </summary>
            public UserConfigProxySettings()
            {
            }
        }
    }
}
