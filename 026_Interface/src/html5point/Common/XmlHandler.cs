/*
 * Converts objects to and from XML with XmlSerializer for a type the caller passes, reading from a
 * file or an in-memory string and writing to a file or a string. SerializeAndSave,
 * DeSerializeAndLoad and DeSerializeAndLoadResource catch every exception, so a failed load
 * returns null and a failed save does nothing. DeSerializeAndLoadFromXml and GetSerializedString
 * let exceptions reach the caller. No state is kept between calls.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace ZendaVik.Html5Point.Common
{
    public class XmlHandler
    {
        public static void SerializeAndSave(string fileName, Type type, object obj)
        {
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(type);
                TextWriter textWriter = new StreamWriter(fileName);
                xmlSerializer.Serialize(textWriter, obj);
                textWriter.Close();
            }
            catch (Exception)
            {
                // not a fatal error if a session can't be serialized and saved
            }
        }

        public static object DeSerializeAndLoad(string fileName, Type type)
        {
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(type);
                TextReader textReader = new StreamReader(fileName);
                object pptSession = xmlSerializer.Deserialize(textReader);
                textReader.Close();
                return pptSession;
            }
            catch (Exception)
            {
                // Null stands for any failure, so callers cannot tell a missing file from
                // malformed XML.
                return null;
            }
        }

        public static object DeSerializeAndLoadResource(string xmlString, Type type)
        {
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(type);
                using (TextReader textReader = new StringReader(xmlString))
                {
                    // Returning inside the using block still disposes the reader before the result
                    // reaches the caller.
                    return xmlSerializer.Deserialize(textReader);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static object DeSerializeAndLoadFromXml(string filePath, Type type)
        {
            // With no try block here, a missing file or malformed XML throws instead of yielding
            // null.
            XmlSerializer xmlSerializer = new XmlSerializer(type);
            TextReader textReader = new StreamReader(filePath);
            object pptSession = xmlSerializer.Deserialize(textReader);
            textReader.Close();
            return pptSession;
        }

        public static string GetSerializedString(Type type, object obj)
        {
            // Without the declaration the string starts directly at the root element.
            var settings = new XmlWriterSettings
            {
                OmitXmlDeclaration = true
            };

            using (var textWriter = new StringWriter())
            {
                var ns = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace keeps the serializer from adding
                // xmlns:xsi and xmlns:xsd to the root.
                ns.Add("", "");
                var xmlSerializer = new XmlSerializer(type);
                using (var xmlWriter = XmlWriter.Create(textWriter, settings))
                {
                    xmlSerializer.Serialize(xmlWriter, obj, ns);
                }

                // Read only after the XmlWriter is disposed, which flushes its buffered output
                // into the StringWriter.
                return textWriter.ToString();
            }
        }
	}
}
