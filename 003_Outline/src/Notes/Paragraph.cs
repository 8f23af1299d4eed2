/*
 * XML-serializable note paragraph that holds its words as repeated wrd elements and its level as
 * an lvl attribute.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZendaVik.WelteVo.Notes
{
    public class Paragraph
    {
        [XmlElement("wrd")]
        public List<Word> words;
        [XmlAttribute("lvl")]
        public int level;
    }
}
