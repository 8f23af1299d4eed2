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
    public class Optgroup : GeneralNode
    {

        [XmlAttribute("label")]
        public string Label { get; set; }


        [XmlAttribute("disabled")]
        public string Disabled { get; set; }
    }


}
