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
    public class Textarea : GeneralNode
    {

        [XmlAttribute("autofocus")]
        public string Autofocus { get; set; }


        [XmlAttribute("cols")]
        public string Cols { get; set; }


        [XmlAttribute("disabled")]
        public string Disabled { get; set; }


        [XmlAttribute("form")]
        public string Form { get; set; }


        [XmlAttribute("maxlength")]
        public string Maxlength { get; set; }


        [XmlAttribute("name")]
        public string Name { get; set; }


        [XmlAttribute("placeholder")]
        public string Placeholder { get; set; }


        [XmlAttribute("readonly")]
        public string Readonly { get; set; }


        [XmlAttribute("required")]
        public string Required { get; set; }


        [XmlAttribute("rows")]
        public string Rows { get; set; }


        [XmlAttribute("wrap")]
        public string Wrap { get; set; }
    }


}
