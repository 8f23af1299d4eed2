using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.IO;


namespace GardaRia
{
    public class XmlHandler
    {
        #region Public Methods

        /// <summary>
        /// serializes the object and saves it as a XML file
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="type">The type.</param>
        /// <param name="obj">The object to serialize.</param>
        public static void SerializeAndSave(string fileName, Type type, object obj)
        {
            try
            {
                XmlSerializer mySerializer = new XmlSerializer(type);
                TextWriter MyWriter = new StreamWriter(fileName);
                mySerializer.Serialize(MyWriter, obj);
                MyWriter.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// DE serializes the object and load it from a XML file
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public static object DeSerializeAndLoad(string fileName, Type type)
        {
            try
            {
                XmlSerializer mySerializer = new XmlSerializer(type);
                TextReader MyReader = new StreamReader(fileName);
                object tmp = mySerializer.Deserialize(MyReader);
                MyReader.Close();
                return tmp;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion

        #region Serialize/Deserialize XML

        /// <summary>
        /// serializes the object and saves it as a XML file
        /// </summary>
        /// <param name="filePath">The file path, with path incl., for .xml file. (fe. c:\\xml\\document.xml)</param>
        /// <param name="type">The type.</param>
        /// <param name="obj">The object to serialize.</param>
        public static void SerializeAndSaveAsXml(String filePath, Type type, Object obj)
        {
            // Checking the filePath for .xml extension.
            String fileExt = System.IO.Path.GetExtension(filePath);
            if (fileExt != null && fileExt.ToLower() != ".xml")
                filePath += ".xml";

            // Saving the file as XML.
            XmlSerializer mySerializer = new XmlSerializer(type);
            TextWriter MyWriter = new StreamWriter(filePath);
            mySerializer.Serialize(MyWriter, obj);
            MyWriter.Close();
        }

        /// <summary>
        /// DE serializes the object and load it from a XML file.
        /// </summary>
        /// <param name="filePath">The file path, with path incl., for .xml file. (fe. c:\\xml\\document.xml)</param>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public static object DeSerializeAndLoadFromXml(String filePath, Type type)
        {
            XmlSerializer mySerializer = new XmlSerializer(type);
            TextReader MyReader = new StreamReader(filePath);
            object tmp = mySerializer.Deserialize(MyReader);
            MyReader.Close();
            return tmp;
        }

        /// <summary>
        /// Serialize the specified XML string.
        /// </summary>
        /// <param name="type">The Type.</param>
        /// <param name="obj">The Object to Serialize.</param>
        /// <returns>Serialize String</returns>
        public static string GetSerializedString(Type type, Object obj)
        {
            XmlWriterSettings settings;
            StringWriter textWriter;
            XmlSerializerNamespaces namespaces;
            XmlSerializer mySerializer;
            XmlWriter xmlWriter;
            
            settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;

            textWriter = new StringWriter();

            namespaces = new XmlSerializerNamespaces();
            namespaces.Add("", "");

            mySerializer = new XmlSerializer(type);

            using (xmlWriter = XmlWriter.Create(textWriter, settings))
            {
                mySerializer.Serialize(xmlWriter, obj, namespaces);
            }

            return textWriter.ToString();
        }

        /// <summary>
        /// DE serializes the object and load it from a XML file.
        /// </summary>
        /// <param name="xmlString">The xml file string.</param>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public static object DeSerializeAndLoadFromXmlString(String xmlString, Type type)
        {
            XmlSerializer mySerializer = new XmlSerializer(type);
            StringReader MyReader = new StringReader(xmlString);
            object tmp = mySerializer.Deserialize(MyReader);
            MyReader.Close();
            return tmp;
        }

        /// <summary>
        /// DE serializes the object and load it from a XML file.
        /// </summary>
        /// <param name="xmlString">The XML string to set op DeSerialization.</param>
        /// <param name="type">The Type.</param>
        /// <returns></returns>
        public static object DeSerializeAndLoadResource(String xmlString, Type type)
        {
            try
            {
                XmlSerializer mySerializer = new XmlSerializer(type);
                using (TextReader MyReader = new StringReader(xmlString))
                {
                    return mySerializer.Deserialize(MyReader);
                }
            }
            catch
            {
                return null;
            }
        }

        #endregion
    }
}
