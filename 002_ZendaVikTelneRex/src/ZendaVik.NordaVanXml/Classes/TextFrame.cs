using System;
using System.Xml.Serialization;
namespace ZendaVik.TelneRex
{
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class TextFrame
    {
        public TextFrame()
        {
            this.TextRange = new TextRange();
            TextOrientation = SolvanexTextOrientation.Horizontal;
            BulletType = false;
        }

        public TextRange TextRange { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float RotationAngle { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SolvanexTextOrientation TextOrientation { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool BulletType { get; set; }
    }
}
