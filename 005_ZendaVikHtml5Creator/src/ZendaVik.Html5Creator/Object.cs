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
    public class Object :GeneralNode
    {

        [XmlAttribute("data")]
        public string Data { get; set; }


        [XmlAttribute("form")]
        public string Form { get; set; }


        [XmlAttribute("height")]
        public string Height { get; set; }


        [XmlAttribute("name")]
        public string Name { get; set; }


        [XmlAttribute("type")]
        public string Type { get; set; }


        [XmlAttribute("usemap")]
        public string Usemap { get; set; }


        [XmlAttribute("width")]
        public string Width { get; set; }
    }


}
