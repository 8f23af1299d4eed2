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
    public class Th : GeneralNode
    {

        [XmlAttribute("colspan")]
        public string Colspan { get; set; }


        [XmlAttribute("headers")]
        public string Headers { get; set; }


        [XmlAttribute("rowspan")]
        public string Rowspan { get; set; }


        [XmlAttribute("scope")]
        public string Scope { get; set; }
    }


}
