/*
 * Holds one run of note text with its formatting, all stored as XML attributes.
 */
using System.Xml.Serialization;

namespace ZendaVik.WelteVo.Notes
{
    public class Word
    {
        [XmlAttribute("txt")]
        public string Text;
        /// <summary>
        /// The styling flags are int attributes, so they are written as plain numbers rather than
        /// true or false.
        /// </summary>
        [XmlAttribute("bld")]
        public int Bold;
        [XmlAttribute("italic")]
        public int Italic;
        [XmlAttribute("strike")]
        public int StrikeThrough;
        [XmlAttribute("uline")]
        public int UnderLine;
    }
}
