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
    public class Output : GeneralNode
    {

        [XmlAttribute("for")]
        public string For { get; set; }


        [XmlAttribute("form")]
        public string Form { get; set; }


        [XmlAttribute("name")]
        public string Name { get; set; }
    }


}
