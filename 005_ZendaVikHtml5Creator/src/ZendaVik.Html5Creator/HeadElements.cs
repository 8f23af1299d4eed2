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
    public class Base : GeneralNode
    {
        [XmlAttribute("href")]
        public string Href { get; set; }

        [XmlAttribute("target")]
        public string Target { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Link : GeneralNode
    {
        [XmlAttribute("href")]
        public string Href { get; set; }

        [XmlAttribute("hreflang")]
        public string Hreflang { get; set; }

        [XmlAttribute("media")]
        public string Media { get; set; }

        [XmlAttribute("rel")]
        public string Rel { get; set; }

        [XmlAttribute("sizes")]
        public string Sizes { get; set; }

        [XmlAttribute("type")]
        public string Type { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Meta : GeneralNode
    {
        [XmlAttribute("charset")]
        public string Charset { get; set; }

        [XmlAttribute("content")]
        public string Content { get; set; }

        [XmlAttribute("http-equiv")]
        public string Httpequiv { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Script : GeneralNode
    {
        [XmlAttribute("async")]
        public string Async { get; set; }

        [XmlAttribute("charset")]
        public string Charset { get; set; }

        [XmlAttribute("defer")]
        public string Defer { get; set; }

        [XmlAttribute("src")]
        public string Src { get; set; }

        [XmlAttribute("type")]
        public string Type { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Style : GeneralNode
    {
        [XmlAttribute("media")]
        public string Media { get; set; }

        [XmlAttribute("scoped")]
        public string Scoped { get; set; }

        [XmlAttribute("type")]
        public string Type { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Title : GeneralNode
    {
    }
}
