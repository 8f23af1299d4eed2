/*
 * Turns objects into XML with XmlSerializer and reads it back. The XML is written either to a file
 * given an HTML extension or to a string. Each public method gets its serializer from
 * GetSerializerForType. The save and string paths both drop the XML declaration and the xsi and
 * xsd namespace declarations, so the output starts directly with the root element. Failures inside
 * each try are rethrown as XmlHandlerException, which carries only the original message.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace ZendaVik.Html5Creator
{
    public class XmlHandler
    {
        public XmlHandler()
        {

        }

        /// <summary>
        /// Serializes an object and saves it as xml to a file using StreamWriter.
        /// </summary>
        public static void SerializeAndSaveAsHtml(string filePath,Type type,object obj)
        {
            var pathExtension = Path.GetExtension(filePath);
            // Built outside the try, so an error creating the serializer for this type reaches the
            // caller unwrapped.
            XmlSerializer serializer = GetSerializerForType(type);
            try
            {
                if (pathExtension != null)
                {
                    // For "page.html" the extension uppercases to ".HTML" and matches Global's
                    // "HTML", so the name is kept; "page.xml" becomes "page.xml.HTML" and "page"
                    // becomes "page.HTML".
                    if (pathExtension.ToUpper() != ("." + Global.Default.XMLFileExtension))
                    {
                        filePath += ("." + Global.Default.XMLFileExtension);
                    }
                }
                var settings = new XmlWriterSettings { OmitXmlDeclaration = true };
                TextWriter writer = new StreamWriter(filePath );
                var xmlSerializerNamespaces = new XmlSerializerNamespaces();
                xmlSerializerNamespaces.Add("", "");
                using (var xmlWriter = XmlWriter.Create(writer, settings))
                {
                    serializer.Serialize(xmlWriter, obj, xmlSerializerNamespaces);
                }
                // Disposing the XmlWriter flushes it but leaves this StreamWriter open, so the
                // file is only closed here.
                writer.Close();
            }
            catch (Exception ex)
            {
                throw new XmlHandlerException(ex.Message);
            }
        }

        public static string GetSerializedString(Type type, object obj)
        {
            XmlSerializer serializer = GetSerializerForType(type);
            try
            {
                var settings = new XmlWriterSettings { OmitXmlDeclaration = true };
                var output=new StringWriter();
                var xmlSerializerNamespaces = new XmlSerializerNamespaces();
                xmlSerializerNamespaces.Add("", "");
                using (XmlWriter xmlWriter = XmlWriter.Create(output, settings))
                {
                    serializer.Serialize(xmlWriter, obj, xmlSerializerNamespaces);
                }
                // Read only after the using block, because disposing the XmlWriter is what flushes
                // its buffered output into the StringWriter.
                return output.ToString();
            }
            catch (Exception ex)
            {
                throw new XmlHandlerException(ex.Message);
            }
        }
        /// <summary>
        /// Deserializes the xml in a file and returns the resulting object.
        /// </summary>
        public static object DeSerializeAndLoadFromHtml(string filePath, Type type)
        {
            XmlSerializer serializer = GetSerializerForType(type);
            try
            {
                // The path is opened as given, with no extension added as on save, so a file saved
                // from "page" must be loaded as "page.HTML".
                TextReader reader = new StreamReader(filePath);
                object myObj = serializer.Deserialize(reader);
                reader.Close();
                return myObj;
            }
            catch (Exception ex)
            {
                throw new XmlHandlerException(ex.Message);
            }
        }

        public static XmlSerializer GetSerializerForType(Type type)
        {
            XmlSerializer serializer = new XmlSerializer(type);
            return serializer;
        }

    }//XmlHandler

    /// <summary>The settings XmlHandler reads: the extension of the pages it saves.</summary>
    internal sealed class Global
    {
        public static readonly Global Default = new Global();

        public string XMLFileExtension { get { return "HTML"; } }
    }

    public class XmlHandlerException : System.ApplicationException
    {
        public XmlHandlerException(string message) : base(message) { }
    }
}
