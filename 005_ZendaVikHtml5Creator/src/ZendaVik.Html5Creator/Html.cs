using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ZendaVik.Html5Creator
{
    /// <summary>The page: head and body, saved to and opened from an .html file.</summary>
    [XmlRoot("html")]
    public class Html : Node
    {
        public Html()
        {
            Head = new Head();
            Body = new Body();
        }

        [XmlElement("head")]
        public Head Head { get; set; }

        [XmlElement("body")]
        public Body Body { get; set; }

        public void Save(string path)
        {
            XmlHandler.SerializeAndSaveAsHtml(path, typeof(Html), this);
        }

        public void Open(string path)
        {
            Html html = (Html)XmlHandler.DeSerializeAndLoadFromHtml(path, typeof(Html));
            Head = html.Head;
            Body = html.Body;
        }
    }

    [XmlTypeAttribute(AnonymousType = true)]
    public class Head : Node
    {
        public Head()
        {
            Nodes = new List<Node>();
        }

        [XmlElement("title", typeof(Title))]
        [XmlElement("meta", typeof(Meta))]
        [XmlElement("script", typeof(Script))]
        [XmlElement("style", typeof(Style))]
        [XmlElement("link", typeof(Link))]
        [XmlElement("base", typeof(Base))]
        public List<Node> Nodes { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Body : GeneralNode
    {
        [XmlAttribute("onload")]
        public string Onload { get; set; }

        [XmlAttribute("onunload")]
        public string Onunload { get; set; }

        /// <summary>The first element under the body with the given id, or null.</summary>
        public Node GetNodeById(string id)
        {
            return FindById(this, id);
        }

        private static Node FindById(NodeCollection parent, string id)
        {
            foreach (Node node in parent.Nodes)
            {
                GlobalAttribNode element = node as GlobalAttribNode;
                if (element == null) continue;
                if (element.Id == id) return element;
                Node found = FindById(element, id);
                if (found != null) return found;
            }
            return null;
        }
    }
}
