/*
 * Holds one outline slide, with its shapes as shp elements and its index, hidden flag and
 * animation step count as attributes.
 */
using System.Collections.Generic;

namespace ZendaVik.WelteVo.Outline
{
    public class Slide
    {

        [System.Xml.Serialization.XmlElementAttribute("shp")]
        public System.Collections.Generic.List<Shape> shape;

        [System.Xml.Serialization.XmlAttributeAttribute("index")]
        public int index;

        /// <summary>
        /// A bool attribute is written as true or false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("hidden")]
        public bool hidden;

        /// <summary>
        /// The XML name is step_count, so renaming the field leaves the file format unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("step_count")]
        public int AnimStepCount;
    }
}
