/*
 * Holds a single paragraph of shape text, stored only as its txt attribute.
 */
namespace ZendaVik.WelteVo.Outline
{
    public class Para
    {

        [System.Xml.Serialization.XmlAttributeAttribute("txt")]
        public string text;

    }
}
