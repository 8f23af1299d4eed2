/*
 * Holds a named section, with slides kept as raw attribute text that is not parsed here.
 */
namespace ZendaVik.WelteVo.Outline
{
    public class Section
    {

        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string name;

        [System.Xml.Serialization.XmlAttributeAttribute("slides")]
        public string slides;
    }
}
