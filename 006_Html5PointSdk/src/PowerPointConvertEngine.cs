/*
 * Wraps one slide shape's XML node and reads facts from it with XPath queries that use the p: and
 * a: prefixes, which the caller's namespace manager must map. Those facts are whether it has text
 * or a click hyperlink, its id, its hidden flag and an embed value. ShapeBounds keeps offset and
 * extent numbers in fields and writes each setter's value back into a matching XML attribute, so
 * the object and the node change together. SlideShapeNode builds its ShapeBounds in the
 * constructor, and ReadShapeBounds can later re-read position and size from the node into it. A
 * second namespace holds plain data classes: a shape with an id, a float rectangle and a rotation,
 * and a subtype that adds a colour, an integer position and a reference to another shape.
 */
using System.Drawing;
using System.Xml;

namespace Activation
{
    /// <summary>
    /// The constructor reads every flag and id once; afterwards only XmlNodeShape, Zorder and the
    /// ShapeBounds values change, and ShapeBounds changes go into the XML node.
    /// </summary>
    class SlideShapeNode
    {
        /// <summary>
        /// Kept so ReadShapeBounds runs its XPath queries with the same prefix mappings the
        /// constructor used.
        /// </summary>
        private XmlNamespaceManager XmlNsMgr;

        /// <summary>
        /// There is no try block here, so an exception from ShapeBounds or from the id lookup, such
        /// as a missing cNvPr node or id attribute, leaves the constructor and no object is
        /// returned.
        /// </summary>
        internal SlideShapeNode(XmlNode XmlNdSp, XmlNamespaceManager XmlNsMgr)
        {
            XmlNodeShape = XmlNdSp;
            this.XmlNsMgr = XmlNsMgr;

            XmlNode XmlNdText = XmlNdSp.SelectSingleNode("p:txBody", XmlNsMgr);
            // Only the presence of a txBody child is tested, so an empty text body still sets
            // HasText.
            HasText = XmlNdText != null;

            XmlNode XmlNdLink = XmlNdSp.SelectSingleNode("p:nvSpPr/p:nvPr/a:hlinkClick", XmlNsMgr);
            HasLink = XmlNdLink != null;

            // Built before Id is read, so a shape whose position attributes fail to parse throws
            // before its id is looked up.
            ShapePosition = new ShapeBounds(XmlNodeShape, XmlNsMgr);

            XmlNode XmlNdCNvPr = XmlNdSp.SelectSingleNode("p:nvCxnSpPr/p:cNvPr", XmlNsMgr);
            // The id is kept as the attribute's text and is not parsed as a number.
            Id = XmlNdCNvPr.Attributes.GetNamedItem("id").Value;

            XmlNode XmlNdHidden = XmlNdCNvPr.Attributes.GetNamedItem("hidden");
            // Hidden stays false when the attribute is absent or holds any value other than "1" or
            // "true", for example "0" or "false".
            if (XmlNdHidden != null)
            {
                if (XmlNdHidden.Value == "1" || XmlNdHidden.Value == "true")
                {
                    Hidden = true;
                }
            }
            XmlNode XmldwEmbed = XmlNdSp.SelectSingleNode("p:blipFill/a:blip", XmlNsMgr);
            // A missing blip element gives an empty string rather than null.
            this.EmbedRelId = XmldwEmbed == null ? "" : XmldwEmbed.Value;
        }
        /// <summary>
        /// Copies x and y from spPr into the offsets and w and h from txSpPr into the extents. The
        /// ExtentX and ExtentY setters write those values into the srqPr node's attributes, so
        /// txSpPr's size ends up on srqPr.
        /// </summary>
        internal void ReadShapeBounds()
        {
            XmlNode XmlNdSpPr = XmlNodeShape.SelectSingleNode("p:spPr", XmlNsMgr);
            XmlNode XmlNdTxSpPr = XmlNodeShape.SelectSingleNode("p:txSpPr", XmlNsMgr);
            // The assignments run in order, and any exception stops the rest without reaching the
            // caller. For example, if spPr has x and y but txSpPr is missing, OffsetX and OffsetY
            // update while both extents keep their earlier values.
            try
            {
                ShapePosition.OffsetX = long.Parse(XmlNdSpPr.Attributes.GetNamedItem("x").Value);
                ShapePosition.OffsetY = long.Parse(XmlNdSpPr.Attributes.GetNamedItem("y").Value);
                ShapePosition.ExtentX = long.Parse(XmlNdTxSpPr.Attributes.GetNamedItem("w").Value);
                ShapePosition.ExtentY = long.Parse(XmlNdTxSpPr.Attributes.GetNamedItem("h").Value);
            }
            catch
            {
            }
        }
        internal bool HasText { get; private set; }
        public bool HasLink { get; private set; }
        /// <summary>
        /// This can be replaced after construction, but the flags and ShapePosition's node
        /// references still come from the original node, while ReadShapeBounds queries the current
        /// value.
        /// </summary>
        internal XmlNode XmlNodeShape { get; set; }
        internal ShapeBounds ShapePosition { get; }
        public string Id { get; private set; }
        /// <summary>
        /// The constructor does not set this, so it stays 0 until a caller assigns it.
        /// </summary>
        public int Zorder { get; set; }
        public string EmbedRelId { get; }
        public bool Hidden { get; private set; }
        /// <summary>
        /// Each numeric property keeps a cached field, and its setter also rewrites one attribute
        /// on one of four nodes found in the constructor. If that node was not found, or lacks the
        /// attribute, the setter throws a NullReferenceException.
        /// </summary>
        internal class ShapeBounds
        {
            private XmlNamespaceManager XmlNsMgr;
            private long offsetX;
            private long offsetY;
            private long extentX;
            private long extentY;

            private long childOffsetX;
            private long childOffsetY;
            private long childExtentX;
            private long childExtentY;

            private XmlNode XmlNodeSpPr;
            private XmlNode sroftPr;
            private XmlNode XmlNodesrqPr;
            private XmlNode XmlNodeFrame;
            /// <summary>
            /// Reads x and y from spPr, w and h from srqPr, w and h from graphicFrame/xfrm into the
            /// child extents, and x and y from sqrPr into the child offsets. A missing node leaves
            /// its pair at 0. A present node with a missing attribute or a non-numeric value
            /// throws. Because the values pass through the setters, each is written back
            /// normalised: an x of "+12" is stored as 12 and rewritten as "12".
            /// </summary>
            internal ShapeBounds(XmlNode XmlNdSp, XmlNamespaceManager XmlNsMgr)
            {
                this.XmlNsMgr = XmlNsMgr;
                XmlNodeSpPr = XmlNdSp.SelectSingleNode("p:spPr", XmlNsMgr);
                sroftPr = XmlNdSp.SelectSingleNode("p:srqPr", XmlNsMgr);
                XmlNodesrqPr = XmlNdSp.SelectSingleNode("p:sqrPr", XmlNsMgr);
                XmlNodeFrame = XmlNdSp.SelectSingleNode("p:graphicFrame/p:xfrm",XmlNsMgr);
                if (XmlNodeSpPr != null)
                {
                    this.OffsetX = long.Parse(XmlNodeSpPr.Attributes.GetNamedItem("x").Value);
                    this.OffsetY = long.Parse(XmlNodeSpPr.Attributes.GetNamedItem("y").Value);
                }

                if (sroftPr != null)
                {
                    this.ExtentX = long.Parse(sroftPr.Attributes.GetNamedItem("w").Value);
                    this.ExtentY = long.Parse(sroftPr.Attributes.GetNamedItem("h").Value);
                }
                if(XmlNodeFrame != null)
                {
                    ChildExtentX = long.Parse(XmlNodeFrame.Attributes.GetNamedItem("w").Value);
                    ChildExtentY = long.Parse(XmlNodeFrame.Attributes.GetNamedItem("h").Value);
                }
                if(XmlNodesrqPr != null)
                {
                    this.ChildOffsetX = long.Parse(XmlNodesrqPr.Attributes.GetNamedItem("x").Value);
                    this.ChildOffsetY = long.Parse(XmlNodesrqPr.Attributes.GetNamedItem("y").Value);
                }
                
            }
            /// <summary>
            /// StackOrder goes through its getter, so each call reads the rot attribute from the
            /// XML again.
            /// </summary>
            public override string ToString()
            {
                return string.Format("offX: {0}, offY: {1}, extcX: {2}, extcY: {3}, rot: {4}, ", OffsetX, OffsetY, ExtentX, ExtentY, StackOrder)+
                    string.Format("offsrqPrX: {0}, offsrqPrY: {1}, extcsrqPrX: {2}, extcsrqPrY: {3}", ChildOffsetX, ChildOffsetY, ChildExtentX, ChildExtentY);
            }
            /// <summary>
            /// Works on the hidden attribute of the shape element, which is the parent of spPr, not
            /// on the cNvPr node that SlideShapeNode.Hidden checks. With no spPr, the exception is
            /// swallowed: the getter returns false and the setter does nothing.
            /// </summary>
            internal bool IsHidden
            {
                get
                {
                    try
                    {
                        XmlNode XmlNdHidden = XmlNodeSpPr.ParentNode.Attributes.GetNamedItem("hidden");
                        if (XmlNdHidden != null)
                        {
                            return XmlNdHidden.Value == "1" || XmlNdHidden.Value == "true";
                        }
                    }
                    catch { }
                    return false;
                }
                set
                {
                    try
                    {
                        XmlAttribute xHidden = XmlNodeSpPr.OwnerDocument.CreateAttribute("hidden");
                        // The setter writes "0" or "1", and the getter reads both back correctly;
                        // SetNamedItem replaces any existing hidden attribute.
                        xHidden.Value = value == false ? "0" : "1";
                        XmlNode n = XmlNodeSpPr.ParentNode.Attributes.SetNamedItem(xHidden);
                    }
                    catch { }
                }
            }
            /// <summary>
            /// Follows the same pattern as IsHidden but uses a separate attribute named
            /// srqPrHidden, so this flag and the hidden flag are independent.
            /// </summary>
            internal bool IsLocked
            {
                get
                {
                    try
                    {
                        XmlNode XmlNdHidden = XmlNodeSpPr.ParentNode.Attributes.GetNamedItem("srqPrHidden");
                        if (XmlNdHidden != null)
                        {
                            return XmlNdHidden.Value == "1" || XmlNdHidden.Value == "true";
                        }
                    }
                    catch { }
                    return false;
                }
                set
                {
                    try
                    {
                        XmlAttribute xHidden = XmlNodeSpPr.OwnerDocument.CreateAttribute("srqPrHidden");
                        xHidden.Value = value == false ? "0" : "1";
                        XmlNode n = XmlNodeSpPr.ParentNode.Attributes.SetNamedItem(xHidden);
                    }
                    catch { }
                }
            }
            /// <summary>
            /// Has no backing field and uses the rot attribute on the shape element. An absent or
            /// unparsable value reads as 0: rot="5400000" gives 5400000 and rot="abc" gives 0.
            /// </summary>
            internal long StackOrder
            {
                get
                {
                    try
                    {
                        XmlNode XmlNdRot = XmlNodeSpPr.ParentNode.Attributes.GetNamedItem("rot");
                        if (XmlNdRot != null)
                        {
                            return long.Parse(XmlNdRot.Value);
                        }
                    }
                    catch { }
                    return 0;
                }
                set
                {
                    try
                    {
                        XmlAttribute xRot = XmlNodeSpPr.OwnerDocument.CreateAttribute("rot");
                        xRot.Value = value.ToString();
                        XmlNode n = XmlNodeSpPr.ParentNode.Attributes.SetNamedItem(xRot);
                    }
                    catch { }
                }
            }
            /// <summary>
            /// The field is assigned before the attribute is written, so if the attribute write
            /// throws, the cached value has already changed.
            /// </summary>
            internal long OffsetX
            {
                get
                {
                    return offsetX;
                }
                set
                {
                    offsetX = value;
                    XmlNodeSpPr.Attributes.GetNamedItem("x").Value = value.ToString();
                }
            }
            internal long OffsetY
            {
                get
                {
                    return offsetY;
                }
                set
                {
                    offsetY = value;
                    XmlNodeSpPr.Attributes.GetNamedItem("y").Value = value.ToString();
                }
            }
            /// <summary>
            /// Writes to srqPr, the same node the constructor read w from.
            /// </summary>
            internal long ExtentX
            {
                get
                {
                    return extentX;
                }
                set
                {
                    extentX = value;
                    sroftPr.Attributes.GetNamedItem("w").Value = value.ToString();
                }
            }
            internal long ExtentY
            {
                get
                {
                    return extentY;
                }
                set
                {
                    extentY = value;
                    sroftPr.Attributes.GetNamedItem("h").Value = value.ToString();
                }
            }
            /// <summary>
            /// The child offsets use the sqrPr node, while ExtentX and ExtentY use srqPr; these are
            /// separate nodes.
            /// </summary>
            internal long ChildOffsetX
            {
                get
                {
                    return childOffsetX;
                }
                set
                {
                    childOffsetX = value;
                    XmlNodesrqPr.Attributes.GetNamedItem("x").Value = value.ToString();
                }
            }
            internal long ChildOffsetY
            {
                get
                {
                    return childOffsetY;
                }
                set
                {
                    childOffsetY = value;
                    XmlNodesrqPr.Attributes.GetNamedItem("y").Value = value.ToString();
                }
            }
            /// <summary>
            /// The child extents come from graphicFrame/xfrm, not from the node that holds the
            /// child offsets.
            /// </summary>
            internal long ChildExtentX
            {
                get
                {
                    return childExtentX;
                }
                set
                {
                    childExtentX = value;
                    XmlNodeFrame.Attributes.GetNamedItem("w").Value = value.ToString();
                }
            }
            internal long ChildExtentY
            {
                get
                {
                    return childExtentY;
                }
                set
                {
                    childExtentY = value;
                    XmlNodeFrame.Attributes.GetNamedItem("h").Value = value.ToString();
                }
            }
        }
    }
}

namespace PowerPointXFile
{
    /// <summary>
    /// A plain data holder; a new instance has Id 0, an empty Rect and Rotation 0.
    /// </summary>
    public class Shape
    {
        private long _id;
        private RectangleF _rect;
        private float _rotation;
        public Shape()
        {

        }

        public long Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public RectangleF Rect
        {
            get
            {
                return _rect;
            }
            set
            {
                _rect = value;
            }
        }

        public float Rotation
        {
            get
            {
                return _rotation;
            }
            // Only code in the same assembly can set Rotation; other code can only read it.
            internal set
            {
                _rotation = value;
            }
        }
    }

    /// <summary>
    /// Position is an integer Rectangle kept apart from the inherited float Rect, and nothing keeps
    /// the two in step. PointingShape is null until it is set.
    /// </summary>
    public class SvgSupportShape : Shape
    {
        private string _color;
        private Rectangle _position;
        private Shape _shape;
        public SvgSupportShape()
        {

        }
        public string Color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
            }
        }
        public Rectangle Position
        {
            get
            {
                return _position;
            }
            set
            {
                _position = value;
            }
        }
        public Shape PointingShape
        {
            get
            {
                return _shape;
            }
            set
            {
                _shape = value;
            }
        }
    }
}
