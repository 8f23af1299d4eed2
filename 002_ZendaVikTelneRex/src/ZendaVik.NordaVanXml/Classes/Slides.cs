using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
namespace ZendaVik.TelneRex
{
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    [GeneratedCode("xsd", "2.0.50727.42")]
    public class Slides : System.Collections.CollectionBase
    {
        public Slides()
        {

        }

        [XmlArrayItemAttribute("Slide", IsNullable = false)]
        public Slide this[int index]
        {
            get
            {
                return ((Slide)(List[index]));
            }
            set
            {
                List[index] = value;
            }
        }

        [XmlArrayItemAttribute("Slide", IsNullable = false)]
        public Slide this[string id]
        {
            get
            {
                foreach (Slide slide in List)
                {
                    if (slide.Id == id)
                    {
                        return slide;
                    }
                }
                return null;
            }
        }

        public void Add(Slide slide)
        {
            int index = List.Add(slide);
        }

        /// <summary>
        /// Write Slides Xml to a file
        /// </summary>
        /// <param name="filePath">File to write</param>
        /// <returns></returns>
        public bool Save(string filePath)
        {
            XmlHandler.SerializeAndSaveAsXml(filePath, typeof(Slides), this);
            return true;
        }

        /// <summary>
        /// Serialize XML from file path into this class
        /// </summary>
        /// <param name="filePath">File to read</param>
        /// <returns></returns>
        public bool Open(string filePath)
        {
            Slides xml = (Slides)XmlHandler.DeSerializeAndLoadFromXml(filePath, typeof(Slides));

            // Replace the values of this instance by the de-serialized one.
            LoadFromSlidesXml(xml);
            return true;
        }

        private void LoadFromSlidesXml(Slides slides)
        {
            List.Clear();

            foreach (Slide slide in slides)
            {
                List.Add(slide);
            }
        }
    }
}
