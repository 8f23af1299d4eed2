using ZendaVik.TelneRex.Quiz;
using System;
using System.Xml.Serialization;
namespace ZendaVik.TelneRex
{
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class Shape
    {
        public Shape()
        {
            FirstAnimType = AnimType.None;
            Type = ShapeType.TextOnly;
            this.TextAnimation = global::ZendaVik.TelneRex.TextAnimation.AllAtOnce;
            this.TextFrame = new TextFrame();
            this.Image = new Image();
            this.EffectAppliedTo = global::ZendaVik.TelneRex.EffectAppliedTo.ShapeAndWholeText;
            PlaceFirst = SolvanexTriState.SolvanexNone;
            SpecialType = SolvanexSpecialShapeType.None;
            PqpShapeType = global::ZendaVik.TelneRex.Quiz.PqpShapeType.None;
            Trigger = false;
            PpType = "";
        }

        public Shapes Shapes { get; set; }
        public Tags Tags { get; set; }
        public Audio Audio { get; set; }
        public Video Video { get; set; }
        public Flash Flash { get; set; }
        public WebContent WebContent { get; set; }
        public YouTube YouTube { get; set; }
        public TextFrame TextFrame { get; set; }
        public Image TextImage { get; set; }
        public Image Image { get; set; }
        public ZendaVik.TelneRex.Fill Fill { get; set; }
        public SlideZoom SlideZoom { get; set; }
        public Image MaskImage { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VectorIndex { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Left { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Top { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Width { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Height { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ShapeType Type { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AnimType FirstAnimType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TextAnimation TextAnimation { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public String HyperLink { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float RotationAngle { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EffectAppliedTo EffectAppliedTo { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SolvanexTriState PlaceFirst { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SolvanexSpecialShapeType SpecialType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Trigger { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PqpShapeType PqpShapeType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong OutlineIndex { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Hidden { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PpType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Hflip { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Vflip { get; set; }

        /// <summary>
        /// Write Shape Xml to a file
        /// </summary>
        /// <param name="path">XML file path</param>
        public void Save(string path)
        {
            XmlHandler.SerializeAndSaveAsXml(path, (this.GetType()), this);
        }

        public String ToXmlString()
        {
            return XmlHandler.SerializeAndExportAsXml(GetType(), this);
        }

        public static Shape FromXmlString(String xmlString)
        {
            try
            {
                return (Shape)XmlHandler.DeSerializeAndLoadFromXmlString(xmlString, typeof(Shape));
            }
            catch
            {
                return null;
            }
        }
    }
}
