using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    [XmlSerializerAssembly("ZendaVik.PowerPointToNordaVanXmlConverter.XmlSerializers, Culture=neutral, PublicKeyToken=2831beb1937d6e18")]
    public class document
    {
        private documentPage[] pageField;
        private string nameField;

        [XmlElementAttribute("page")]
        public documentPage[] page
        {
            get
            {
                return this.pageField;
            }
            set
            {
                this.pageField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class documentPage
    {
        private documentPageBlock[] blockField;
        private string[] textField;
        private float widthField;
        private float heightField;

        [XmlElementAttribute("block")]
        public documentPageBlock[] block
        {
            get
            {
                return this.blockField;
            }
            set
            {
                this.blockField = value;
            }
        }

        [XmlTextAttribute()]
        public string[] Text
        {
            get
            {
                return this.textField;
            }
            set
            {
                this.textField = value;
            }
        }

        [XmlAttributeAttribute()]
        public float width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }

        [XmlAttributeAttribute()]
        public float height
        {
            get
            {
                return this.heightField;
            }
            set
            {
                this.heightField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class documentPageBlock
    {
        private documentPageBlockLine[] lineField;
        private string bboxField;

        [XmlElementAttribute("line")]
        public documentPageBlockLine[] line
        {
            get
            {
                return this.lineField;
            }
            set
            {
                this.lineField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string bbox
        {
            get
            {
                return this.bboxField;
            }
            set
            {
                this.bboxField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class documentPageBlockLine
    {
        private documentPageBlockLineSpan[] spanField;
        private string bboxField;

        [XmlElementAttribute("span")]
        public documentPageBlockLineSpan[] span
        {
            get
            {
                return this.spanField;
            }
            set
            {
                this.spanField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string bbox
        {
            get
            {
                return this.bboxField;
            }
            set
            {
                this.bboxField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class documentPageBlockLineSpan
    {
        private documentPageBlockLineSpanChar[] charField;
        private string bboxField;
        private string fontField;
        private decimal sizeField;
        private int rFiled;
        private int gFiled;
        private int bFiled;
        private bool embeddedField;

        public int Color
        {
            get
            {
                return System.Drawing.Color.FromArgb(this.Blue, this.Green, this.Red).ToArgb();
            }
        }

        [XmlElementAttribute("char")]
        public documentPageBlockLineSpanChar[] @char
        {
            get
            {
                return this.charField;
            }
            set
            {
                this.charField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string bbox
        {
            get
            {
                return this.bboxField;
            }
            set
            {
                this.bboxField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string font
        {
            get
            {
                return this.fontField;
            }
            set
            {
                this.fontField = value;
            }
        }

        [XmlAttributeAttribute()]
        public decimal size
        {
            get
            {
                return this.sizeField;
            }
            set
            {
                this.sizeField = value;
            }
        }

        [XmlAttributeAttribute("r")]
        public int Red
        {
            get
            {
                return this.rFiled;
            }
            set
            {
                this.rFiled = value;
            }
        }

        [XmlAttributeAttribute("g")]
        public int Green
        {
            get
            {
                return this.gFiled;
            }
            set
            {
                this.gFiled = value;
            }
        }

        [XmlAttributeAttribute("b")]
        public int Blue
        {
            get
            {
                return this.bFiled;
            }
            set
            {
                this.bFiled = value;
            }
        }

        [XmlAttributeAttribute()]
        public bool embedded
        {
            get
            {
                return this.embeddedField;
            }
            set
            {
                this.embeddedField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class documentPageBlockLineSpanChar
    {
        private string bboxField;
        private decimal xField;
        private decimal yField;
        private string cField;

        [XmlAttributeAttribute()]
        public string bbox
        {
            get
            {
                return this.bboxField;
            }
            set
            {
                this.bboxField = value;
            }
        }

        [XmlAttributeAttribute("x")]
        public decimal XPosition
        {
            get
            {
                return this.xField;
            }
            set
            {
                this.xField = value;
            }
        }

        [XmlAttributeAttribute("y")]
        public decimal YPosition
        {
            get
            {
                return this.yField;
            }
            set
            {
                this.yField = value;
            }
        }

        [XmlAttributeAttribute("c")]
        public string Character
        {
            get
            {
                return this.cField;
            }
            set
            {
                this.cField = value;
            }
        }
    }
}
