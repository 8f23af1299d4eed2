using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ZendaVik.Html5Creator
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Ol :GeneralNode
    {

        [XmlAttribute("reversed")]
        public string Reversed { get; set; }


        [XmlAttribute("start")]
        public string Start { get; set; }


        [XmlAttribute("type")]
        public string Type { get; set; }
    }


}
