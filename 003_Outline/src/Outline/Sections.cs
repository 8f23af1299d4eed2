/*
 * Wraps the list so each section element sits inside the single sections element.
 */
using System.Collections.Generic;

namespace ZendaVik.WelteVo.Outline
{
    public class Sections
    {

        [System.Xml.Serialization.XmlElementAttribute("section")]
        public System.Collections.Generic.List<Section> section;
    }
}
