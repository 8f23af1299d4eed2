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
    public class Progress : GeneralNode
    {

        [XmlAttribute("max")]
        public string Max { get; set; }
    }


}
