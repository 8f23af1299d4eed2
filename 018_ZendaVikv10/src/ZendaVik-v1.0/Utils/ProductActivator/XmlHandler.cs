/*
 * Converts an object to an XML string and back with XmlSerializer, for a runtime type given by the
 * caller.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Xml;

namespace ZendaVik.Utils.ProductActivator
{
    class XmlHandler
    {
        public static string GetSerializedString(Type type, object obj)
        {
            var settings = new XmlWriterSettings();
            // With no XML declaration and an empty namespace map, the output is a bare root
            // element without xmlns attributes.
            settings.OmitXmlDeclaration = true;

            var output = new StringWriter();
            var namespaces = new XmlSerializerNamespaces();
            namespaces.Add("", "");

            var serializer = new XmlSerializer(type);
            using (var writer = XmlWriter.Create(output, settings))
            {
                serializer.Serialize(writer, obj, namespaces);
            }
            return output.ToString();
        }

        /// <summary>
        /// The caller must cast the result to type; malformed XML makes Deserialize throw before
        /// Close is reached.
        /// </summary>
        public static object DeSerializeAndLoadFromString(string xmlString, Type type)
        {
            XmlSerializer serializer = new XmlSerializer(type);
            TextReader textReader = new StringReader(xmlString);
            object generic = serializer.Deserialize(textReader);
            textReader.Close();
            return generic;
        }
    }
}
