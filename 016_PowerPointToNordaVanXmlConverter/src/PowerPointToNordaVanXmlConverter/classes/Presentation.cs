using System;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class Presentation
    {

        private PresentationMasters mastersField;

        private PresentationLayouts layoutsField;

        private PresentationSlide[] slideField;

        public PresentationMasters Masters
        {
            get
            {
                return this.mastersField;
            }
            set
            {
                this.mastersField = value;
            }
        }

        public PresentationLayouts Layouts
        {
            get
            {
                return this.layoutsField;
            }
            set
            {
                this.layoutsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Slide")]
        public PresentationSlide[] Slide
        {
            get
            {
                return this.slideField;
            }
            set
            {
                this.slideField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class PresentationLayouts
    {

        private PresentationSlideCustomLayout[] layoutsField;

        [System.Xml.Serialization.XmlElementAttribute("Layout")]
        public PresentationSlideCustomLayout[] Layout
        {
            get
            {
                return this.layoutsField;
            }
            set
            {
                this.layoutsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class PresentationMasters
    {

        private PresentationSlideMaster[] mastersField;

        [System.Xml.Serialization.XmlElementAttribute("Master")]
        public PresentationSlideMaster[] Master
        {
            get
            {
                return this.mastersField;
            }
            set
            {
                this.mastersField = value;
            }
        }
    }
}
