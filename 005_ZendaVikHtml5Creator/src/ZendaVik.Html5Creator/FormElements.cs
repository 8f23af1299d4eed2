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
    public class Button : GeneralNode
    {
        [XmlAttribute("autofocus")]
        public string Autofocus { get; set; }

        [XmlAttribute("disabled")]
        public string Disabled { get; set; }

        [XmlAttribute("form")]
        public string Form { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlAttribute("value")]
        public string Value { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Command : GeneralNode
    {
        [XmlAttribute("checked")]
        public string Checked { get; set; }

        [XmlAttribute("disabled")]
        public string Disabled { get; set; }

        [XmlAttribute("icon")]
        public string Icon { get; set; }

        [XmlAttribute("label")]
        public string Label { get; set; }

        [XmlAttribute("radiogroup")]
        public string Radiogroup { get; set; }

        [XmlAttribute("type")]
        public string Type { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Datalist : GeneralNode
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Fieldset : GeneralNode
    {
        [XmlAttribute("disabled")]
        public string Disabled { get; set; }

        [XmlAttribute("form")]
        public string Form { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Form : GeneralNode
    {
        [XmlAttribute("action")]
        public string Action { get; set; }

        [XmlAttribute("enctype")]
        public string Enctype { get; set; }

        [XmlAttribute("method")]
        public string Method { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("target")]
        public string Target { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Input : GeneralNode
    {
        [XmlAttribute("alt")]
        public string Alt { get; set; }

        [XmlAttribute("autofocus")]
        public string Autofocus { get; set; }

        [XmlAttribute("checked")]
        public string Checked { get; set; }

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

        [XmlAttribute("src")]
        public string Src { get; set; }

        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlAttribute("value")]
        public string Value { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Keygen : GeneralNode
    {
        [XmlAttribute("autofocus")]
        public string Autofocus { get; set; }

        [XmlAttribute("challenge")]
        public string Challenge { get; set; }

        [XmlAttribute("disabled")]
        public string Disabled { get; set; }

        [XmlAttribute("form")]
        public string Form { get; set; }

        [XmlAttribute("keytype")]
        public string Keytype { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Label : GeneralNode
    {
        [XmlAttribute("for")]
        public string For { get; set; }

        [XmlAttribute("form")]
        public string Form { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Legend : GeneralNode
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Meter : GeneralNode
    {
        [XmlAttribute("form")]
        public string Form { get; set; }

        [XmlAttribute("high")]
        public string High { get; set; }

        [XmlAttribute("low")]
        public string Low { get; set; }

        [XmlAttribute("max")]
        public string Max { get; set; }

        [XmlAttribute("min")]
        public string Min { get; set; }

        [XmlAttribute("optimum")]
        public string Optimum { get; set; }

        [XmlAttribute("value")]
        public string Value { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Select : GeneralNode
    {
        [XmlAttribute("autofocus")]
        public string Autofocus { get; set; }

        [XmlAttribute("disabled")]
        public string Disabled { get; set; }

        [XmlAttribute("form")]
        public string Form { get; set; }

        [XmlAttribute("multiple")]
        public string Multiple { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("size")]
        public string Size { get; set; }
    }
}
