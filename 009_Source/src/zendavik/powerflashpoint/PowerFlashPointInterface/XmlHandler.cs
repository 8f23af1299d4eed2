/*
 * Static helpers that write an object to a file with XmlSerializer and read it back. Every
 * exception is swallowed, so a failed save does nothing and a failed load returns null.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace ZendaVik.PowerFlashPoint.PowerFlashPointInterface
{
    public class XmlHandler
    {
        public static void SerializeAndSaveAsXml(string filePath, Type type, object obj)
        {
            try
            {
                var Xml_Serializer = new XmlSerializer(type);
                TextWriter Filestream = new StreamWriter(filePath);
                Xml_Serializer.Serialize(Filestream, obj);
                Filestream.Close();
            }
            catch(Exception )
            {            
            }
        }

        public static object DeSerializeAndLoadFromXml(string filePath, Type type)
        {
            try
            {
                var Xml_Serializer = new XmlSerializer(type);
                TextReader Reader = new StreamReader(filePath);
                // DTD processing is prohibited and no resolver is set, so the file cannot pull in
                // DTDs or external entities.
                XmlReader xmlReader = XmlReader.Create(Reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
                object obj = Xml_Serializer.Deserialize(xmlReader);
                Reader.Close();
                return obj;
            }
            catch (Exception )
            {
                return null;
            }
        }
    }
}
