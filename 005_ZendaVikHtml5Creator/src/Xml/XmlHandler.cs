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
        public static void SerializeAndSaveAsHtml(string filePath,Type type,Object obj)
        {
            var pathExtension = Path.GetExtension(filePath);
            XmlSerializer serializer = GetSerializerForType(type);
            try
            {
                if (pathExtension != null)
                {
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
                writer.Close();
            }
            catch (Exception ex)
            {
                throw new XmlHandlerException(ex.Message);
            }
        }

        public static string GetSerializedString(Type type, Object obj)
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
        public static Object DeSerializeAndLoadFromHtml(string filePath, Type type)
        {
            XmlSerializer serializer = GetSerializerForType(type);
            try
            {
                TextReader reader = new StreamReader(filePath);
                Object myObj = serializer.Deserialize(reader);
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

    public class XmlHandlerException : System.ApplicationException
    {
        public XmlHandlerException(string message) : base(message) { }
    }
}
