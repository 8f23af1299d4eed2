/*
 * Static helpers that use XmlSerializer to write an object to a file and read one back from a file
 * or an in-memory string. Each call builds its own serializer. Any exception inside the try blocks
 * is rethrown as XmlHandlerException carrying only the original message, so the original type and
 * stack trace are lost.
 */
using ZendaVik.TelneRex;
using System;
using System.Xml.Serialization;
using System.IO;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    public class XmlHandler
    {
        public static void SerializeAndSaveAsXml(string filePath, Type type, object obj)
        {
            // Created outside the try, so a serializer construction failure escapes unwrapped.
            var serializer = GetSerializerForType(type);
            var extension = Path.GetExtension(filePath);
            try
            {
                switch (extension)
                {
                    // The extension check ignores case and appends rather than replaces: "out"
                    // becomes "out.xml", "data.txt" becomes "data.txt.xml", and "a.XML" is
                    // unchanged. A null path matches no case and then fails in StreamWriter, which
                    // is wrapped.
                    case string ext when ext.ToUpper() != ".XML":
                        filePath += ".xml";
                        break;
                }
                TextWriter writer = new StreamWriter(filePath);
                serializer.Serialize(writer, obj);
                writer.Close();
            }
            catch (Exception ex)
            {
                throw new XmlHandlerException(ex.Message);
            }
        }
        public static object DeSerializeAndLoadFromXml(string filePath, Type type)
        {

            var serializer = GetSerializerForType(type);

            try
            {
                TextReader reader = new StreamReader(filePath);
                var instance = serializer.Deserialize(reader);
                reader.Close();
                return instance;
            }
            catch (Exception ex)
            {
                throw new XmlHandlerException(ex.Message);
            }
        }

        public static object DeSerializeAndLoadFromXmlString(string xmlString, Type type)
        {
            var serializer = GetSerializerForType(type);
            try
            {
                var reader = new StringReader(xmlString);
                var instance = serializer.Deserialize(reader);
                reader.Close();
                return instance;
            }
            catch (Exception ex)
            {
                throw new XmlHandlerException(ex.Message);
            }
        }

        public static XmlSerializer GetSerializerForType(Type type)
        {
            // No caching, so every call pays the cost of building a new serializer.
            return new XmlSerializer(type);
        }
    }
}
