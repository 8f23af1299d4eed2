/*
 * Acts as the root of the outline XML, with slides as repeated sld elements plus one sections
 * element, and Save writes the whole tree to a file.
 */
using System.Collections.Generic;

namespace ZendaVik.WelteVo.Outline
{
    [System.Xml.Serialization.XmlRootAttribute("Outline", IsNullable = false)]
    public class Outline
    {
        /// <summary>
        /// XmlElement on a list puts each slide directly under the root with no wrapping element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("sld")]
        public System.Collections.Generic.List<ZendaVik.WelteVo.Outline.Slide> slide;

        [System.Xml.Serialization.XmlElementAttribute("sections")]
        public Sections sections;

        /// <summary>
        /// Creates or overwrites filePath and serializes this object and everything it references.
        /// </summary>
        public void Save(string filePath)
        {
            System.Xml.Serialization.XmlSerializer
            serializer = new System.Xml.Serialization.XmlSerializer(typeof(Outline));
            System.IO.TextWriter WriteFileStream = new System.IO.StreamWriter(filePath);
            serializer.Serialize(WriteFileStream, this);
            WriteFileStream.Close();
        }

    }
}
