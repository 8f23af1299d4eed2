using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace ZendaVik.TelneRex {

    /// <summary>
    /// Handles all xml related activities
    /// </summary>
    public class XmlHandler {

        #region public Methods

        /// <summary>
        /// Serializes given object and saves it as xml file
        /// </summary>
        /// <param name="filePath">File path of xml file</param>
        /// <param name="type">Type to serialize</param>
        /// <param name="obj">Object to serialize</param>
        public static void SerializeAndSaveAsXml(string filePath, Type type, object obj) {
            var extension = Path.GetExtension(filePath);
            var serializer = GetSerializerForType(type);

            try {
                if (extension != null) {
                    if (extension.ToUpper() != "")
                        filePath += "";
                }
                TextWriter writer = new StreamWriter(filePath);
                serializer.Serialize(writer, obj);
                writer.Close();
            }
            catch (Exception exception) {
                throw new XmlHandlerException(exception.Message);
            }
        }

        public static string RemoveInvalidXmlChars(string text) {
            if (string.IsNullOrEmpty(text)) return text;
            int length = text.Length;
            StringBuilder builder = new StringBuilder(length);
            for (int i = 0; i < length; i++) {
                if (XmlConvert.IsXmlChar(text[i]))
                    builder.Append(text[i]);
                else if (i + 1 < length && XmlConvert.IsXmlSurrogatePair(text[i + 1], text[i]))
                    builder.Append(text[i]).Append(text[++i]);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Serializes and exports given object as xml file
        /// </summary>
        /// <param name="type">Type to serialize</param>
        /// <param name="obj">Object to serialize</param>
        /// <returns>Returns empty string in case of exception and XML string in case of success</returns>
        public static string SerializeAndExportAsXml(Type type, object obj) {
            var writer = new XmlSerializer(type);
            try {
                using (var stringWriter = new StringWriter()) {
                    writer.Serialize(stringWriter, obj);
                    return stringWriter.ToString();
                }
            }
            catch {
                return string.Empty;
            }
        }

        /// <summary>
        /// Deserializes the specified type from xml representation
        /// </summary>
        /// <param name="filePath">File path of xml file</param>
        /// <param name="type">Type from which to deserialize</param>
        /// <returns>Returns a type created from under lying XML</returns>
        public static object DeSerializeAndLoadFromXml(string filePath, Type type) {
            var serializer = GetSerializerForType(type);

            try {
                TextReader reader = new StreamReader(filePath);
                object obj = serializer.Deserialize(reader);
                reader.Close();
                return obj;
            }
            catch (Exception exception) {
                throw new XmlHandlerException(exception.Message);
            }
        }

        /// <summary>
        /// Deserializes an object from xml string
        /// </summary>
        /// <param name="xmlString">xml string representing an object</param>
        /// <param name="type">Type from which to deserialize</param>
        /// <returns>Returns a type created from under lying XML</returns>
        public static object DeSerializeAndLoadFromXmlString(string xmlString, Type type) {
            var serializer = GetSerializerForType(type);
            try {
                StringReader reader = new StringReader(xmlString);
                object obj = serializer.Deserialize(reader);
                reader.Close();
                return obj;
            }
            catch (Exception) {
                return null;
            }
        }

        /// <summary>
        /// Gets the serializer for given type
        /// </summary>
        /// <param name="type">Type for which to get serializer</param>
        /// <returns>Returns instance of serializer for given type</returns>
        public static XmlSerializer GetSerializerForType(Type type) {
            return new XmlSerializer(type);
        }

        #endregion
    }

    /// <summary>
    /// Handles Exceptions for XmlHandler class
    /// </summary>
    public class XmlHandlerException : ApplicationException {

        public XmlHandlerException(string message) : base(message) { }
    }

}
