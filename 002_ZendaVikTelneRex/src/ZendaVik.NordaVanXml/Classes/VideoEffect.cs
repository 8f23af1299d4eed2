using System;
using System.Xml.Serialization;
namespace ZendaVik.TelneRex
{
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class VideoEffect : MediaEffect
    {
        public VideoEffect()
        {
            HideWhileNotPlaying = false;
            ZoomToFullScreen = false;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool HideWhileNotPlaying { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ZoomToFullScreen { get; set; }
    }
}
