/*
 * Acts as the root of the notes XML, holding slides as sld elements, and Save writes the whole
 * tree to a file through XmlSerializer.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace ZendaVik.WelteVo.Notes
{
    [XmlRoot("SlideNotes", IsNullable = false)]
    public class SlideNotes
    {
        [XmlElement("sld")]
        public List<SlideNote> slides = new List<SlideNote>();

        public void Save(string filePath)
        {
            XmlSerializer
            serializer = new XmlSerializer(typeof(SlideNotes));
            // StreamWriter creates the file or replaces an existing one at filePath.
            TextWriter WriteFileStream = new StreamWriter(filePath);
            serializer.Serialize(WriteFileStream, this);
            WriteFileStream.Close();
        }
    }

}
