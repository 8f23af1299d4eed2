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
    public class Tags : System.Collections.CollectionBase
    {
        public Tags()
        {

        }

        [XmlArrayItemAttribute("Tag", IsNullable = false)]
        public Tag this[int index]
        {
            get
            {
                return ((Tag)(List[index]));
            }
            set
            {
                List[index] = value;
            }
        }

        [XmlArrayItemAttribute("Tag", IsNullable = false)]
        public Tag this[string id]
        {
            get
            {
                foreach (Tag tag in List)
                {
                    if (tag.Id == id)
                    {
                        return tag;
                    }
                }
                return null;
            }
        }

        public void Add(Tag tag)
        {
            int index = List.Add(tag);
        }

        public void Add(string name, string value)
        {
            Tag tag = new Tag { Name = name, Value = value };

            List.Add(tag);
        }
    }
}
