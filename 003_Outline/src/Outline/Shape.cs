/*
 * Holds a shape on a slide, with its paragraphs as repeated para elements and its level as an lvl
 * attribute.
 */
using System.Collections.Generic;

namespace ZendaVik.WelteVo.Outline
{
    public class Shape
    {

        [System.Xml.Serialization.XmlElementAttribute("para")]
        public System.Collections.Generic.List<Para> para;

        [System.Xml.Serialization.XmlAttributeAttribute("lvl")]
        public int level;
    }
}
