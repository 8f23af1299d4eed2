using System;
using System.Xml.Serialization;
namespace ZendaVik.TelneRex
{
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class Transition
    {
        public Transition()
        {

        }

        /// <summary>
        /// Audio attached to this effect.
        /// </summary>
        public Audio Audio { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EffectName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Speed { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Direction { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool AdvanceOnMouseClick { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool AutoAdvance { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float AutoMaticallyAfter { get; set; }
    }
}
