/*
 * Holds one slide's notes, with the slide number in the no attribute and its paragraphs as
 * repeated para elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZendaVik.WelteVo.Notes
{
    public class SlideNote
    {
        [XmlAttribute("no")]
        public int index;
        [XmlElement("para")]
        public List<Paragraph> paragraphs;
    }
}
