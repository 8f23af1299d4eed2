/*
 * Gives HTML element types a shared XmlSerializer-ready body: a list of typed child elements, a
 * text value and a block of raw XML. Each entry in the child list is mapped to its element name
 * through the attribute table on Nodes. On output the serializer picks the tag from the item's
 * runtime type, and on input it builds the type that matches the tag. setInnerHtml fills the raw
 * XML slot from a string.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace ZendaVik.Html5Creator
{
    /// <summary>
    /// Element classes that can hold content derive from this type, directly or through their own
    /// base, and inherit every member below.
    /// </summary>
    public abstract class NodeCollection : Node
    {
        /// <summary>
        /// Starts Nodes as an empty list, so children can be added right after construction without
        /// a null check.
        /// </summary>
        protected NodeCollection()
        {
            this.Nodes = new List<Node>();
        }

        /// <summary>
        /// Each attribute pairs a tag with one concrete type. Some class names differ from their
        /// tags: "a" is Anchor, "i" is Italic, and h1 to h6 are Heading1 to Heading6. A new element
        /// type must be added here before instances of it can go in Nodes. An unlisted Node subtype
        /// in the list makes XmlSerializer throw when it builds or uses its mapping.
        /// </summary>
        [XmlElement("dfn", typeof(Dfn))]
        [XmlElement("a", typeof(Anchor))]
        [XmlElement("abbr", typeof(Abbr))]
        [XmlElement("address", typeof(Address))]
        [XmlElement("em", typeof(Em))]
        [XmlElement("dt", typeof(Dt))]
        [XmlElement("dl", typeof(Dl))]
        [XmlElement("embed", typeof(Embed))]
        [XmlElement("div", typeof(Div))]
        [XmlElement("code", typeof(Code))]
        [XmlElement("figcaption", typeof(Figcaption))]
        [XmlElement("datalist", typeof(Datalist))]
        [XmlElement("command", typeof(Command))]
        [XmlElement("dd", typeof(Dd))]
        [XmlElement("button", typeof(Button))]
        [XmlElement("del", typeof(Del))]
        [XmlElement("colgroup", typeof(Colgroup))]
        [XmlElement("cite", typeof(Cite))]
        [XmlElement("fieldset", typeof(Fieldset))]
        [XmlElement("caption", typeof(Caption))]
        [XmlElement("col", typeof(Col))]
        [XmlElement("canvas", typeof(Canvas))]
        [XmlElement("br", typeof(Br))]
        [XmlElement("aside", typeof(Aside))]
        [XmlElement("audio", typeof(Audio))]
        [XmlElement("article", typeof(Article))]
        [XmlElement("details", typeof(Details))]
        [XmlElement("area", typeof(Area))]
        [XmlElement("b", typeof(B))]
        [XmlElement("blockquote", typeof(Blockquote))]
        [XmlElement("body", typeof(Body))]
        [XmlElement("bdo", typeof(Bdo))]
        [XmlElement("base", typeof(Base))]
        [XmlElement("bdi", typeof(Bdi))]
        [XmlElement("select", typeof(Select))]
        [XmlElement("small", typeof(Small))]
        [XmlElement("script", typeof(Script))]
        [XmlElement("section", typeof(Section))]
        [XmlElement("strong", typeof(Strong))]
        [XmlElement("style", typeof(Style))]
        [XmlElement("source", typeof(Source))]
        [XmlElement("span", typeof(Span))]
        [XmlElement("samp", typeof(Samp))]
        [XmlElement("progress", typeof(Progress))]
        [XmlElement("q", typeof(Q))]
        [XmlElement("param", typeof(Param))]
        [XmlElement("pre", typeof(Pre))]
        [XmlElement("ruby", typeof(Ruby))]
        [XmlElement("s", typeof(S))]
        [XmlElement("rp", typeof(Rp))]
        [XmlElement("rt", typeof(Rt))]
        [XmlElement("sub", typeof(Sub))]
        [XmlElement("track", typeof(Track))]
        [XmlElement("ul", typeof(Ul))]
        [XmlElement("time", typeof(Time))]
        [XmlElement("tr", typeof(Tr))]
        [XmlElement("wbr", typeof(Wbr))]
        [XmlElement("figure", typeof(Figure))]
        [XmlElement("var", typeof(Var))]
        [XmlElement("video", typeof(Video))]
        [XmlElement("thead", typeof(Thead))]
        [XmlElement("table", typeof(Table))]
        [XmlElement("tbody", typeof(Tbody))]
        [XmlElement("summary", typeof(Summary))]
        [XmlElement("sup", typeof(Sup))]
        [XmlElement("tfoot", typeof(Tfoot))]
        [XmlElement("th", typeof(Th))]
        [XmlElement("td", typeof(Td))]
        [XmlElement("textarea", typeof(Textarea))]
        [XmlElement("i", typeof(Italic))]
        [XmlElement("iframe", typeof(Iframe))]
        [XmlElement("hgroup", typeof(Hgroup))]
        [XmlElement("hr", typeof(Hr))]
        [XmlElement("ins", typeof(Ins))]
        [XmlElement("kbd", typeof(Kbd))]
        [XmlElement("img", typeof(Img))]
        [XmlElement("input", typeof(Input))]
        [XmlElement("headers", typeof(Headers))]
        [XmlElement("h1", typeof(Heading1))]
        [XmlElement("h2", typeof(Heading2))]
        [XmlElement("footer", typeof(Footer))]
        [XmlElement("form", typeof(Form))]
        [XmlElement("h5", typeof(Heading5))]
        [XmlElement("h6", typeof(Heading6))]
        [XmlElement("h3", typeof(Heading3))]
        [XmlElement("h4", typeof(Heading4))]
        [XmlElement("keygen", typeof(Keygen))]
        [XmlElement("object", typeof(Object))]
        [XmlElement("ol", typeof(Ol))]
        [XmlElement("nav", typeof(Nav))]
        [XmlElement("noscript", typeof(Noscript))]
        [XmlElement("output", typeof(Output))]
        [XmlElement("p", typeof(P))]
        [XmlElement("optgroup", typeof(Optgroup))]
        [XmlElement("option", typeof(Option))]
        [XmlElement("meter", typeof(Meter))]
        [XmlElement("li", typeof(Li))]
        [XmlElement("link", typeof(Link))]
        [XmlElement("label", typeof(Label))]
        [XmlElement("legend", typeof(Legend))]
        [XmlElement("menu", typeof(Menu))]
        [XmlElement("meta", typeof(Meta))]
        [XmlElement("map", typeof(Map))]
        [XmlElement("mark", typeof(Mark))]
        public List<Node> Nodes { get; set; }

        /// <summary>
        /// Text content of the element. It is a separate member from Nodes, so the serializer
        /// writes it as one run after the child elements. Text placed between children cannot keep
        /// its position.
        /// </summary>
        [XmlText]
        public string Value { get; set; }

        /// <summary>
        /// Receives elements the serializer cannot match to any name in the Nodes table, and is
        /// written back as raw XML.
        /// </summary>
        [XmlAnyElement]
        public XmlDocument InnerHtml { get; set; }

        /// <summary>
        /// The input must be well-formed XML with a single root element. A second call replaces the
        /// earlier document.
        /// </summary>
        public void setInnerHtml(string xmlString)
        {
            // The new document is assigned before parsing. If LoadXml throws XmlException on bad
            // input, InnerHtml is left holding an empty document rather than its old content.
            this.InnerHtml = new XmlDocument();
            this.InnerHtml.LoadXml(xmlString);
        }
    }
}
