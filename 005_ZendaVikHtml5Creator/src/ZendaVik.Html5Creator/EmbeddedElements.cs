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
    public class Anchor : GeneralNode
    {
        [XmlAttribute("href")]
        public string Href { get; set; }

        [XmlAttribute("hreflang")]
        public string Hreflang { get; set; }

        [XmlAttribute("media")]
        public string Media { get; set; }

        [XmlAttribute("rel")]
        public string Rel { get; set; }

        [XmlAttribute("target")]
        public string Target { get; set; }

        [XmlAttribute("type")]
        public string Type { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Area : GeneralNode
    {
        [XmlAttribute("alt")]
        public string Alt { get; set; }

        [XmlAttribute("coords")]
        public string Coords { get; set; }

        [XmlAttribute("href")]
        public string Href { get; set; }

        [XmlAttribute("hreflang")]
        public string Hreflang { get; set; }

        [XmlAttribute("media")]
        public string Media { get; set; }

        [XmlAttribute("rel")]
        public string Rel { get; set; }

        [XmlAttribute("shape")]
        public string Shape { get; set; }

        [XmlAttribute("target")]
        public string Target { get; set; }

        [XmlAttribute("type")]
        public string Type { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Audio : GeneralNode
    {
        [XmlAttribute("autoplay")]
        public string Autoplay { get; set; }

        [XmlAttribute("controls")]
        public string Controls { get; set; }

        [XmlAttribute("loop")]
        public string Loop { get; set; }

        [XmlAttribute("muted")]
        public string Muted { get; set; }

        [XmlAttribute("preload")]
        public string Preload { get; set; }

        [XmlAttribute("src")]
        public string Src { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Canvas : GeneralNode
    {
        [XmlAttribute("height")]
        public string Height { get; set; }

        [XmlAttribute("width")]
        public string Width { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Embed : GeneralNode
    {
        [XmlAttribute("height")]
        public string Height { get; set; }

        [XmlAttribute("src")]
        public string Src { get; set; }

        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlAttribute("width")]
        public string Width { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Iframe : GeneralNode
    {
        [XmlAttribute("height")]
        public string Height { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("sandbox")]
        public string Sandbox { get; set; }

        [XmlAttribute("seamless")]
        public string Seamless { get; set; }

        [XmlAttribute("src")]
        public string Src { get; set; }

        [XmlAttribute("srcdoc")]
        public string Srcdoc { get; set; }

        [XmlAttribute("width")]
        public string Width { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Img : GeneralNode
    {
        [XmlAttribute("alt")]
        public string Alt { get; set; }

        [XmlAttribute("height")]
        public string Height { get; set; }

        [XmlAttribute("ismap")]
        public string Ismap { get; set; }

        [XmlAttribute("src")]
        public string Src { get; set; }

        [XmlAttribute("usemap")]
        public string Usemap { get; set; }

        [XmlAttribute("width")]
        public string Width { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Map : GeneralNode
    {
        [XmlAttribute("name")]
        public string Name { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Track : GeneralNode
    {
        [XmlAttribute("default")]
        public string Default { get; set; }

        [XmlAttribute("kind")]
        public string Kind { get; set; }

        [XmlAttribute("label")]
        public string Label { get; set; }

        [XmlAttribute("src")]
        public string Src { get; set; }

        [XmlAttribute("srclang")]
        public string Srclang { get; set; }
    }
}
