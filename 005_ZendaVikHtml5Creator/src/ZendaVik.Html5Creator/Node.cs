/*
 * Base classes for the page's element types. Node is the empty common root, GlobalAttribNode adds
 * the attributes any element may carry, and GeneralNode adds mouse and keyboard event attributes
 * on top of those. XmlSerializer writes each string property as the lowercase attribute named in
 * its XmlAttribute and reads it back on open, and a property left null is left out of the file.
 * Element classes derive from GeneralNode, and Body.GetNodeById walks their children through
 * NodeCollection's Nodes.
 */
using System.Xml.Serialization;

namespace ZendaVik.Html5Creator
{
    /// <summary>Root of every HTML element class.</summary>
    public abstract class Node
    {
    }

    /// <summary>An element with child nodes and the global attributes.</summary>
    public abstract class GlobalAttribNode : NodeCollection, IGlobalAttributes
    {
        [XmlAttribute("accesskey")]
        public string Accesskey { get; set; }

        [XmlAttribute("class")]
        public string Class { get; set; }

        [XmlAttribute("contenteditable")]
        public string Contenteditable { get; set; }

        [XmlAttribute("contextmenu")]
        public string Contextmenu { get; set; }

        [XmlAttribute("dir")]
        public string Dir { get; set; }

        [XmlAttribute("draggable")]
        public string Draggable { get; set; }

        [XmlAttribute("dropzone")]
        public string Dropzone { get; set; }

        [XmlAttribute("hidden")]
        public string Hidden { get; set; }

        /// <summary>
        /// Body.GetNodeById compares this with ordinary string equality, so case matters and the
        /// first match in depth-first order is returned.
        /// </summary>
        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlAttribute("lang")]
        public string Lang { get; set; }

        [XmlAttribute("spellcheck")]
        public string Spellcheck { get; set; }

        /// <summary>
        /// Inline CSS text for this element, not the Style element class that Head maps to
        /// &lt;style&gt;.
        /// </summary>
        [XmlAttribute("style")]
        public string Style { get; set; }

        /// <summary>
        /// Kept as a string and written as given, and nothing here checks that it is a number.
        /// </summary>
        [XmlAttribute("tabindex")]
        public string Tabindex { get; set; }

        [XmlAttribute("title")]
        public string Title { get; set; }
    }

    /// <summary>An element with the global attributes and the mouse and keyboard events.</summary>
    public abstract class GeneralNode : GlobalAttribNode, IMouseEvents, IKeyboardEvents
    {
        /// <summary>
        /// Event attributes hold script text written verbatim as the attribute value, and the
        /// serializer escapes quotes, ampersands and angle brackets.
        /// </summary>
        [XmlAttribute("onclick")]
        public string Onclick { get; set; }

        [XmlAttribute("ondblclick")]
        public string Ondblclick { get; set; }

        [XmlAttribute("ondrag")]
        public string Ondrag { get; set; }

        [XmlAttribute("ondragend")]
        public string Ondragend { get; set; }

        [XmlAttribute("ondragenter")]
        public string Ondragenter { get; set; }

        [XmlAttribute("ondragleave")]
        public string Ondragleave { get; set; }

        [XmlAttribute("ondragover")]
        public string Ondragover { get; set; }

        [XmlAttribute("ondragstart")]
        public string Ondragstart { get; set; }

        [XmlAttribute("ondrop")]
        public string Ondrop { get; set; }

        [XmlAttribute("onmousedown")]
        public string Onmousedown { get; set; }

        [XmlAttribute("onmousemove")]
        public string Onmousemove { get; set; }

        [XmlAttribute("onmouseout")]
        public string Onmouseout { get; set; }

        [XmlAttribute("onmouseover")]
        public string Onmouseover { get; set; }

        [XmlAttribute("onmouseup")]
        public string Onmouseup { get; set; }

        [XmlAttribute("onmousewheel")]
        public string Onmousewheel { get; set; }

        [XmlAttribute("onscroll")]
        public string Onscroll { get; set; }

        [XmlAttribute("onkeydown")]
        public string Onkeydown { get; set; }

        [XmlAttribute("onkeypress")]
        public string Onkeypress { get; set; }

        [XmlAttribute("onkeyup")]
        public string Onkeyup { get; set; }
    }
}
