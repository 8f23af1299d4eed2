using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace ZendaVik.TelneRex
{
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class Shapes : System.Collections.CollectionBase
    {
        public Shapes()
        {

        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Shape", IsNullable = false)]
        public Shape this[int index]
        {
            get
            {
                return ((Shape)(List[index]));
            }
            set
            {
                List[index] = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Shape", IsNullable = false)]
        public Shape this[string id]
        {
            get
            {
                foreach (Shape shape in List)
                {
                    if (shape.Id == id)
                        return shape;
                }
                return null;
            }
        }

        public void Add(Shape shape)
        {
            int index = List.Add(shape);
        }

        /// <summary>
        /// Write Shapes Xml to a file
        /// </summary>
        /// <param name="filepath">XML file path</param>
        public void Save(string filepath)
        {
            XmlHandler.SerializeAndSaveAsXml(filepath, this.GetType(), this);
        }

        public int IndexOf(Shape shape)
        {
            return List.IndexOf(shape);
        }
    }
}
