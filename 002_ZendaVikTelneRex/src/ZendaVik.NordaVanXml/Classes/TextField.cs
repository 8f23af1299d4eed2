using System;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
namespace ZendaVik.TelneRex
{
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class TextField
    {
        public TextField()
        {

        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Left { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Top { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int WordIndex { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HyperLink { get; set; }

        public Format Format { get; set; }
        private string _text;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                value = value ?? string.Empty;
                _text = Regex.Replace(value, @"&#xA;", "");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TextAfter { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Length
        {
            get
            {
                return Text.Length;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Characters
        {
            get
            {
                return Text;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float RotationAngle { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Width { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Height { get; set; }
    }
}
