/*
 * Rewrites one slide's PresentationML document and its package relationships document in place.
 * Group geometry is flattened into slide coordinates, and link or video shapes found under text
 * boxes are moved to sit right after the text box, with each move reported as a string. Hyperlinks
 * in text runs are pointed at new external relationships whose targets encode the old link, and
 * each top-level shape can be preceded by a small solid marker rectangle whose color is derived
 * from the shape id. New shapes take ids from a static counter that every instance shares and that
 * the constructor seeds from the slide, while new relationship ids come from a per-instance cache
 * of ids already in use. Methods that edit the slide set HasChange and those that edit the
 * relationships set HasChangeRel, so a caller can tell which document changed.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Activation;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Web;
using System.Collections.Specialized;
using System.Xml.Linq;
namespace Activation
{
    /// <summary>
    /// Keeps references to both documents and edits them directly; nothing is cloned, so the
    /// caller's XmlDocument objects see every change.
    /// </summary>
    class SlideXmlEditor
    {
        /// <summary>
        /// The slide part; the XPath queries on it use namespaceManager, whose prefixes p and a
        /// bind the PresentationML and DrawingML namespaces.
        /// </summary>
        private XmlDocument slideDocument;
        /// <summary>
        /// The slide's relationships part, where hyperlink relationships are appended and media
        /// targets rewritten; queries on it build their own namespace manager over its name table.
        /// </summary>
        private XmlDocument relsDocument;
        private XmlNamespaceManager namespaceManager;

        /// <summary>
        /// Static, so it is shared by every SlideXmlEditor in the process: each constructor can
        /// change it, and every generated shape (placeholder, group, color marker) pre-increments
        /// it to take a fresh cNvPr id.
        /// </summary>
        private static long lastShapeId;
        /// <summary>
        /// Set once a method edits slideDocument; nothing in this class sets it back to false.
        /// </summary>
        private bool hasChange;
        /// <summary>
        /// Set once a method edits relsDocument; nothing in this class sets it back to false.
        /// </summary>
        private bool hasChangeRel;
        /// <summary>
        /// Filled by LoadShapes with the top-level drawable nodes of p:spTree.
        /// </summary>
        private XmlNodeList shapeNodes;
        /// <summary>
        /// One entry per top-level shape, in points and degrees, in tree order.
        /// </summary>
        private List<PowerPointXFile.Shape> shapes;
        /// <summary>
        /// One marker per entry of shapes, in the same order, plus a last entry with a null
        /// PointingShape for the marker appended at the end of the tree.
        /// </summary>
        private List<PowerPointXFile.SvgSupportShape> svgSupportShapes;
        /// <summary>
        /// Relationship ids already in relsDocument plus those reserved by NextRelationshipId;
        /// filled lazily on first use.
        /// </summary>
        private List<string> relationshipIds = new List<string>();

        /// <summary>
        /// Both documents must already be loaded; the InitLastShapeId call at the end may change
        /// the static id counter that other instances also use.
        /// </summary>
        public SlideXmlEditor(XmlDocument slideDocument, XmlDocument relsDocument)
        {
            this.slideDocument = slideDocument;
            // With no resolver, any later Load on these objects does not fetch external entities
            // or DTDs through an XmlResolver.
            this.slideDocument.XmlResolver = null;

            this.relsDocument = relsDocument;
            relsDocument.XmlResolver = null;

            this.namespaceManager = new XmlNamespaceManager(slideDocument.NameTable);
            this.namespaceManager.AddNamespace("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            this.namespaceManager.AddNamespace("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            this.namespaceManager.AddNamespace("", "http://schemas.openxmlformats.org/package/2006/relationships");
            this.namespaceManager.AddNamespace("hl", "http://vendor.example/hyperlink/2014/main");
            InitLastShapeId();
        }

        /// <summary>
        /// Reserves and returns the lowest number n, starting from 2, for which rIdn is not yet
        /// used. Example: with rId1, rId2 and rId4 present it tries rId2, then rId3, finds it free,
        /// records it and returns 3; the next call skips 2, 3 and 4 and returns 5.
        /// </summary>
        private int NextRelationshipId
        {
            get
            {
                // The cache is loaded only while it is empty; once it holds any id, relationships
                // added to relsDocument outside this property are not re-read.
                if (this.relationshipIds.Count == 0)
                {
                    XmlNamespaceManager relsNamespaceManager = new XmlNamespaceManager(this.relsDocument.NameTable);
                    relsNamespaceManager.AddNamespace("", "http://schemas.openxmlformats.org/package/2006/relationships");
                    XmlNodeList relationships = this.relsDocument.DocumentElement.SelectNodes("Relationship", relsNamespaceManager);
                    for (int i = 0; i < relationships.Count; i++)
                    {
                        // Relationship elements without an Id attribute are skipped.
                        XmlNode idAttribute = relationships[i].Attributes.GetNamedItem("Id");
                        if (idAttribute != null)
                        {
                            this.relationshipIds.Add(idAttribute.Value);
                        }
                    }
                }
                int id = 1;
                // The loop has no body; the pre-increment in the condition advances the candidate
                // until it is not in the cache.
                while (this.relationshipIds.Contains("rId" + (++id).ToString()))
                {
                }

                // Recording the id here keeps two calls made before the relationship is appended
                // from returning the same number.
                this.relationshipIds.Add("rId" + id.ToString());
                return id;
            }
        }

        /// <summary>
        /// Raises the static lastShapeId to the largest cNvPr id among the slide's top-level
        /// graphic frames; other shape kinds are not consulted. It does not lower the counter
        /// except on failure: a missing or non-numeric id makes the attribute access or long.Parse
        /// throw, and the counter is then set to 1000.
        /// </summary>
        void InitLastShapeId()
        {
            try
            {
                foreach (XmlNode node in this.slideDocument.SelectNodes(@"p:sld/p:cSld/p:spTree/p:graphicFrame/p:nvGraphicFramePr/p:cNvPr", this.namespaceManager))
                {
                    long id = long.Parse(node.Attributes.GetNamedItem("id").Value);
                    if (lastShapeId < id)
                    {
                        lastShapeId = id;
                    }
                }
            }
            catch
            {
                lastShapeId = 1000;
            }
        }

        /// <summary>
        /// True once slideDocument has been edited by this instance; internal code outside the
        /// class may also set it.
        /// </summary>
        public bool HasChange
        {
            get
            {
                return this.hasChange;
            }
            internal set
            {
                this.hasChange = value;
            }
        }

        /// <summary>
        /// True once relsDocument has been edited; only this class can set it.
        /// </summary>
        public bool HasChangeRel
        {
            get
            {
                return this.hasChangeRel;
            }
            private set
            {
                this.hasChangeRel = value;
            }
        }

        /// <summary>
        /// Rewrites each direct drawable child of groupNode from the group's child coordinate space
        /// into slide coordinates. It folds the group's angle and its IsHidden and IsLocked flags
        /// into each child, then resets the group's off/ext and chOff/chExt to the union of the
        /// children's new footprints, and finally recurses into nested groups.
        /// </summary>
        static void NormalizeGroupTransform(XmlNode groupNode, XmlNamespaceManager namespaceManager)
        {
            XmlNodeList childNodes = groupNode.SelectNodes("p:sp|p:graphicFrame|p:cxnSp|p:pic|p:grpSp", namespaceManager);//задаем список рисуемых элементов
            SlideShapeNode.ShapeBounds group = new SlideShapeNode.ShapeBounds(groupNode, namespaceManager);
            // Scale factors map child space to slide space. Example: ext cx=2000 with chExt
            // cx=1000 gives scaleX 2, so a child 100 units right of chOff ends up 200 units right
            // of the group's off.
            Single scaleY = (Single)group.ExtentY / (Single)group.ChildExtentY;
            Single scaleX = (Single)group.ExtentX / (Single)group.ChildExtentX;

            #region const defines
            const Double FullCircle = 360.0;
            const Double Angle180 = 180.0;
            const Double Angle90 = 90.0;
            const Double Angle135 = 135.0;
            const Double Angle225 = 225.0;
            const Double Angle315 = 315.0;
            const Double Angle45 = 45.0;
            const Double Angle270 = 270.0;
            #endregion

            long minX = 0;
            long maxX = 0;
            long minY = 0;
            long maxY = 0;


            // Group centre in slide coordinates, taken before any child changes; the group
            // rotation and the mirror steps below pivot around it.
            PointF groupCenter = new PointF(group.OffsetX + group.ExtentX / 2f,
                group.OffsetY + group.ExtentY / 2f);

            String transformPath = "p:grpSpPr/a:xfrm";
            //Ищем xfrm в группе, потом выше
            XmlNode groupTransform = groupNode.SelectSingleNode(transformPath, namespaceManager);
            // Walks up the ancestors until a p:grpSpPr/a:xfrm is found or the document node is
            // reached.
            XmlNode parentNode = groupNode.ParentNode;
            while (groupTransform == null && parentNode != groupNode.OwnerDocument)
            {
                groupTransform = parentNode.SelectSingleNode(transformPath, namespaceManager);
                parentNode = parentNode.ParentNode;
            }

            // Nested groups are collected here and normalized only after this group's own bounds
            // are final.
            List<XmlNode> childGroups = new List<XmlNode>();

            for (Int32 index = 0; index < childNodes.Count; index++)
            {
                XmlNode childNode = childNodes[index];//берем рисованный элемент

                XmlNode childTransform = childNode.SelectSingleNode("p:spPr/a:xfrm", namespaceManager);
                if (childTransform != null && groupTransform != null)
                {
                    XmlNode offsetNode = childTransform.SelectSingleNode("a:off", namespaceManager);
                    if (offsetNode != null)
                    {
                        //нужно снести старый и создать новый
                        XmlNode replacedNode = childTransform.ReplaceChild(groupTransform.Clone(), offsetNode);
                    }
                }

                //для порядка групп
                if (childNode.Name == "p:grpSp")
                {
                    childGroups.Add(childNode);
                }

                SlideShapeNode.ShapeBounds child = new SlideShapeNode.ShapeBounds(childNode, namespaceManager);
                long childX = child.OffsetX;
                long childY = child.OffsetY;
                long childWidth = child.ExtentX;
                long childHeight = child.ExtentY;
                PointF childCenter = new PointF(childX + childWidth / 2f, childY + childHeight / 2f);

                // StackOrder is treated here as an angle in 60000ths of a degree; 5400000 gives
                // 90.
                Single rotation = child.StackOrder / 60000f;//градусы

                // The angle is snapped to a quarter turn: [45,135) gives 90, [135,225) gives 180,
                // [225,315) gives 270, and anything below 45 or from 315 up stays 0.
                Int32 quarterAngle = 0;

                rotation %= (Single)FullCircle;
                // The pivot is the corner that becomes the visible top-left corner once the child
                // is turned by quarterAngle about its centre; for 90 the bottom-left corner (x,
                // y+h) lands at centre minus (h/2, w/2).
                PointF pivot = new PointF();

                if (rotation >= (Single)Angle45 && rotation < (Single)Angle135)
                {
                    quarterAngle = 90;
                    pivot = new PointF(childX, childY + childHeight);
                }
                else if (rotation >= (Single)Angle135 && rotation < (Single)Angle225)
                {
                    quarterAngle = 180;
                    pivot = new PointF(childX + childWidth, childY + childHeight);
                }
                else if (rotation >= (Single)Angle225 && rotation < (Single)Angle315)
                {
                    quarterAngle = 270;
                    pivot = new PointF(childX + childWidth, childY);
                }

                if (rotation < (Single)Angle45)
                {
                    quarterAngle = 0;
                }

                Int64 newX;
                Int64 newY;
                Int64 newWidth;
                Int64 newHeight;
                // Unrotated child: a straight affine map. Example: chOff x=1000, off x=5000,
                // scaleX 2 and child x=1500 give newX=(1500-1000)*2+5000=6000.
                if (quarterAngle == 0)
                {
                    newX = (Int64)((childX - group.ChildOffsetX) * scaleX + group.OffsetX);
                    newY = (Int64)((childY - group.ChildOffsetY) * scaleY + group.OffsetY);
                    newWidth = (Int64)(childWidth * scaleX);
                    newHeight = (Int64)(childHeight * scaleY);
                }
                else
                {
                    // Rotated child: the visible corner and size are scaled instead, and the lines
                    // below turn them back by minus quarterAngle to recover an offset for the
                    // stored, unrotated box.
                    PointF rotatedPivot = RotatePoint(pivot, childCenter, quarterAngle);
                    Single rotatedX = rotatedPivot.X;
                    Single rotatedY = rotatedPivot.Y;

                    Single width = childWidth;
                    Single height = childHeight;


                    // At a quarter or three-quarter turn the visible box has width and height
                    // exchanged.
                    if (quarterAngle == (Int32)Angle90 || quarterAngle == (Int32)Angle270)
                    {
                        width = childHeight;
                        height = childWidth;
                    }

                    newX = (Int64)((rotatedX - group.ChildOffsetX) * scaleX + group.OffsetX);
                    newY = (Int64)((rotatedY - group.ChildOffsetY) * scaleY + group.OffsetY);
                    newWidth = (Int64)(width * scaleX);
                    newHeight = (Int64)(height * scaleY);


                    PointF scaledCenter = new PointF(newX + newWidth / 2f, newY + newHeight / 2f);
                    PointF restoredCorner = RotatePoint(new PointF((Single)newX, (Single)newY), scaledCenter, 0 - quarterAngle);//сохранили координаты после разворота
                    if (quarterAngle == (Int32)Angle90)
                    {
                        newX = (Int64)Math.Ceiling(restoredCorner.X);
                        newY = (Int64)Math.Ceiling(restoredCorner.Y - newWidth);
                    }
                    else if (quarterAngle == (Int32)Angle180)
                    {
                        newX = (Int64)Math.Ceiling(restoredCorner.X - newWidth);
                        newY = (Int64)Math.Ceiling(restoredCorner.Y - newHeight);
                    }
                    else if (quarterAngle == (Int32)Angle270)
                    {
                        newX = (Int64)Math.Ceiling(restoredCorner.X - newHeight);
                        newY = (Int64)Math.Ceiling(restoredCorner.Y);
                    }
                    // Swapping back restores the stored, unrotated width and height.
                    if (quarterAngle == (Int32)Angle90 || quarterAngle == (Int32)Angle270)
                    {
                        Int64 swap = newHeight;
                        newHeight = newWidth;
                        newWidth = swap;
                    }
                }
                #region отражение в картинке
                // A rotated group turns each child's centre about the group centre by the group
                // angle; when exactly one of IsLocked and IsHidden is set, the angle is used as
                // 360 minus it, because a single mirror reverses the sense of rotation.
                if (group.StackOrder != 0)
                {
                    PointF newCenter = new PointF(newX + newWidth / 2f, newY + newHeight / 2f);
                    PointF rotatedCenter;

                    if (group.IsLocked ^ group.IsHidden)
                    {
                        Single groupRotation = group.StackOrder / (Single)60000;
                        rotatedCenter = RotatePoint(newCenter, groupCenter, (Single)FullCircle - groupRotation);
                    }
                    else
                    {
                        rotatedCenter = RotatePoint(newCenter, groupCenter, group.StackOrder / 60000f);
                    }

                    // Only the position moves; the child keeps its size and its top-left corner is
                    // recomputed from the turned centre.
                    newX = (Int64)(rotatedCenter.X - newWidth / 2f);
                    newY = (Int64)(rotatedCenter.Y - newHeight / 2f);
                }

                // IsHidden acts as a horizontal mirror here: the child's flag is toggled and its
                // box is reflected across the group centre's x. Example: centre x=500 and a child
                // at x=100 with width 100 give 500+(500-200)=800.
                if (group.IsHidden)
                {
                    child.IsHidden = child.IsHidden ^ group.IsHidden;

                    if (groupCenter.X > newX)
                    {
                        newX = (Int64)(groupCenter.X + (groupCenter.X - (newX + newWidth)));
                    }
                    else
                    {
                        newX = (Int64)(groupCenter.X - (newX + newWidth - groupCenter.X));
                    }
                }
                // IsLocked does the same vertically, reflecting across the group centre's y and
                // toggling the child's flag.
                if (group.IsLocked)
                {
                    child.IsLocked = child.IsLocked ^ group.IsLocked;

                    if (groupCenter.Y > newY)
                    {
                        newY = (Int64)(groupCenter.Y + (groupCenter.Y - (newY + newHeight)));
                    }
                    else
                    {
                        newY = (Int64)(groupCenter.Y - (newY + newHeight - groupCenter.Y));
                    }
                }
                #endregion
                #region обратный расчет координат на слайде
                // Writes the mapped box to the child before its rotated footprint is measured.
                child.OffsetX = newX;
                child.OffsetY = newY;
                child.ExtentX = newWidth;
                child.ExtentY = newHeight;
                #endregion

                #region обратный расчет координат на слайде с поворотом геометрии
                // The footprint, not the stored box, feeds the group's bounding box, so a child
                // turned by about 90 or 270 degrees contributes its swapped extent.
                RectangleF rotatedBounds = GetRotatedBounds(child);

                newX = (Int64)rotatedBounds.Left;
                newY = (Int64)rotatedBounds.Top;
                newWidth = (Int64)rotatedBounds.Width;
                newHeight = (Int64)rotatedBounds.Height;
                #endregion

                // Child angle after flattening: with no mirror, or with both mirrors, the group
                // angle is added; with one mirror the child angle becomes 360 minus it before the
                // group angle is added; a zero child angle just takes the group's. Example with no
                // mirror: child 1800000 (30 degrees) plus group 3600000 (60 degrees) gives
                // 5400000.
                if (group.IsHidden || group.IsLocked)
                {
                    if (child.StackOrder == 0)
                    {
                        child.StackOrder = group.StackOrder;
                    }
                    else
                    {
                        if (group.IsHidden)
                        {
                            if (group.IsLocked)
                            {
                                child.StackOrder = child.StackOrder + group.StackOrder;
                            }
                            else
                            {
                                child.StackOrder = 360 * 60000 - child.StackOrder + group.StackOrder;
                            }
                        }
                        else
                        {
                            child.StackOrder = 360 * 60000 - child.StackOrder + group.StackOrder;
                        }
                    }
                }
                else
                {
                    child.StackOrder = child.StackOrder + group.StackOrder;
                }

                // Brings non-negative totals into [0, 21600000), where 21600000 is a full turn in
                // 60000ths of a degree.
                child.StackOrder %= (360 * 60000);


                // The first child seeds the bounding box and later ones only widen it; with no
                // children the group ends with zero offset and extent.
                if (index == 0)
                {
                    minX = newX;
                    minY = newY;
                    maxX = newX + newWidth;
                    maxY = newY + newHeight;
                }
                else
                {
                    if (minX > newX)
                    {
                        minX = newX;
                    }
                    if (minY > newY)
                    {
                        minY = newY;
                    }

                    if (maxX < newX + newWidth)
                    {
                        maxX = newX + newWidth;
                    }
                    if (maxY < newY + newHeight)
                    {
                        maxY = newY + newHeight;
                    }
                }
            }

            // The group's own box becomes the union of its children's footprints.
            group.OffsetX = minX;
            group.OffsetY = minY;
            group.ExtentX = maxX - minX;
            group.ExtentY = maxY - minY;

            // Child space is set equal to the new slide box, so from here on the group maps its
            // children one to one, with scale 1 and no shift.
            group.ChildOffsetX = minX;
            group.ChildOffsetY = minY;
            group.ChildExtentX = maxX - minX;
            group.ChildExtentY = maxY - minY;

            // Recursing last means each nested group is flattened from its already-updated
            // position, since its box was rewritten as a child above.
            for (int index = 0; index < childGroups.Count; index++)
            {
                NormalizeGroupTransform(childGroups[index], namespaceManager);
            }
        }

        /// <summary>
        /// Returns the axis-aligned footprint of a box at its quarter-turn angle: for angles in
        /// [45,135) or [225,315), width and height swap around the same centre; otherwise the
        /// stored box comes back unchanged. Example: off (0,0) and ext 200x100 at 90 degrees give
        /// x=50, y=-50, width 100, height 200.
        /// </summary>
        static RectangleF GetRotatedBounds(SlideShapeNode.ShapeBounds bounds)
        {
            //расчет повернутых координат для группы
            const Double FullCircle = 360.0;
            const Double Angle45 = 45.0;
            const Double Angle135 = 135.0;
            const Double Angle225 = 225.0;
            const Double Angle315 = 315.0;

            var result = new RectangleF();

            var center = new PointF(bounds.OffsetX + bounds.ExtentX / 2f, bounds.OffsetY + bounds.ExtentY / 2f);
            Single rotation = bounds.StackOrder / 60000f;//градусы

            Single x = bounds.OffsetX;
            Single y = bounds.OffsetY;
            Single width = bounds.ExtentX;
            Single height = bounds.ExtentY;

            rotation %= (Single)FullCircle;
            if ((rotation >= (Single)Angle45 && rotation < (Single)Angle135) || (rotation >= (Single)Angle225 && rotation < (Single)Angle315))
            {
                x = center.X - height / (Single)2;
                y = center.Y - width / (Single)2;

                Single swap = width;
                width = height;
                height = swap;
            }

            result.X = x;
            result.Y = y;
            result.Width = width;
            result.Height = height;
            return result;
        }

        /// <summary>
        /// Rotates point about center by angle degrees with the standard rotation matrix. In slide
        /// coordinates, where y grows downward, a positive angle turns clockwise on screen: (10,0)
        /// about (0,0) by 90 becomes about (0,10).
        /// </summary>
        static PointF RotatePoint(PointF point, PointF center, Double angle)
        {
            //повернуть вокруг точки точку
            Double radians = angle * (Math.PI / 180);

            Double cos = Math.Cos(angle * (Math.PI / 180));
            Double sin = Math.Sin(radians);

            PointF result = new PointF();
            result.X = (Single)(cos * (point.X - center.X) - sin * (point.Y - center.Y) + center.X);
            result.Y = (Single)(sin * (point.X - center.X) + cos * (point.Y - center.Y) + center.Y);

            return result;
        }

        /// <summary>
        /// For each hyperlink in a text run of a top-level shape, adds a new External hyperlink
        /// relationship whose target is the query string from BuildHyperlinkTarget, points the link
        /// at it and empties its tooltip. A link whose old relationship type, old target and
        /// tooltip are all empty is left as it is.
        /// </summary>
        internal void UpdateLinkTargets()
        {
            XmlNodeList spNodes = slideDocument.SelectNodes("p:sld/p:cSld/p:spTree/p:sp", this.namespaceManager);

            for (int index = 0; index < spNodes.Count; index++)
            {
                XmlNode shapeNode = spNodes[index];//берем рисованный элемент

                // Wrapped only for its Id, which is copied into the new target.
                SlideShapeNode shape = new SlideShapeNode(shapeNode, namespaceManager);
                XmlNodeList linkNodes = shapeNode.SelectNodes("p:txBody/a:p/a:r/a:rPr/a:hlinkClick", namespaceManager);
                for (int i = 0; i < linkNodes.Count; i++)
                {
                    XmlNode linkNode = linkNodes[i];
                    // The attributes are looked up by their plain names, r and tooltip.
                    XmlNode relationshipAttribute = linkNode.Attributes.GetNamedItem("r");
                    XmlNode tooltipAttribute = linkNode.Attributes.GetNamedItem("tooltip");
                    String relationshipId = relationshipAttribute == null ? "" : relationshipAttribute.Value;
                    String hyperlinkTarget = BuildHyperlinkTarget(relationshipId, tooltipAttribute == null ? "" : tooltipAttribute.Value, shape.Id);
                    // Each link gets its own new relationship, even when two links share the same
                    // old one; the old relationship stays in relsDocument.
                    String newRelationshipId = AddHyperlinkRelationship(hyperlinkTarget);
                    if (!String.IsNullOrEmpty(newRelationshipId))
                    {
                        relationshipAttribute.Value = newRelationshipId;
                        if (tooltipAttribute != null)
                        {
                            // The tooltip text has already been copied into the url field of the
                            // new target.
                            tooltipAttribute.Value = "";
                        }
                        this.HasChange = true;
                        this.HasChangeRel = true;
                    }

                }
            }
        }

        /// <summary>
        /// Appends an External hyperlink Relationship for target and returns its rId. An empty
        /// target returns an empty string, and no id is reserved for it.
        /// </summary>
        private String AddHyperlinkRelationship(String target)
        {
            if (!String.IsNullOrEmpty(target))
            {
                Int32 id = NextRelationshipId;
                String relationshipsNamespace = "http://schemas.openxmlformats.org/package/2006/relationships";
                // Created in the relationships namespace so that it matches the existing
                // Relationship elements.
                XmlElement relationship = relsDocument.CreateElement("Relationship", relationshipsNamespace);
                relationship.SetAttribute("Type", "http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink");
                relationship.SetAttribute("Target", target);
                relationship.SetAttribute("TargetMode", "External");
                relationship.SetAttribute("Id", "rId" + id.ToString());
                XmlNode appendedRelationship = relsDocument.DocumentElement.AppendChild(relationship);
                return "rId" + id.ToString();
            }
            return String.Empty;
        }

        /// <summary>
        /// Looks up the Type and Target of the relationship whose Id is relationshipId, if there is
        /// one, and packs them with tooltip and shapeId into a relative query string, with the keys
        /// mapped as type=Type, uri=Target, url=tooltip and tooltip=shapeId. An empty or unknown
        /// relationshipId gives an empty type and uri, and if tooltip is empty too the result is an
        /// empty string.
        /// </summary>
        private String BuildHyperlinkTarget(String relationshipId, String tooltip, String shapeId)
        {
            String relationshipType = String.Empty;
            String relationshipTarget = String.Empty;

            if (!String.IsNullOrEmpty(relationshipId))
            {
                XmlNamespaceManager relsNamespaceManager = new XmlNamespaceManager(relsDocument.NameTable);
                relsNamespaceManager.AddNamespace("", "http://schemas.openxmlformats.org/package/2006/relationships");

                XmlNode typeNode = relsDocument.DocumentElement.SelectSingleNode("Relationship[@Id='" + relationshipId + "']/@Type", relsNamespaceManager);
                XmlNode targetNode = relsDocument.DocumentElement.SelectSingleNode("Relationship[@Id='" + relationshipId + "']/@Target", relsNamespaceManager);
                relationshipType = typeNode == null ? "" : typeNode.Value;
                relationshipTarget = targetNode == null ? "" : targetNode.Value;
            }
            if (String.IsNullOrEmpty(relationshipType) && String.IsNullOrEmpty(relationshipTarget) && String.IsNullOrEmpty(tooltip))
            {
                return String.Empty;
            }

            String hyperlink = "hyperlink?";
            // ParseQueryString on an empty string returns a collection whose ToString joins the
            // pairs with & and URL-encodes the values, giving for example
            // hyperlink?type=...&uri=...&url=...&tooltip=12.
            NameValueCollection query = HttpUtility.ParseQueryString(string.Empty);
            query.Add("type", relationshipType);
            query.Add("uri", relationshipTarget);
            query.Add("url", tooltip);
            query.Add("tooltip", shapeId);

            return hyperlink + query.ToString();
        }

        /// <summary>
        /// Handles text boxes whose collected drawables include a link or video. Such a text box is
        /// flattened with NormalizeGroupTransform, its drawables are moved run by run to sit right
        /// after it, and each move is reported as FromShapeId:x|ToShapeId:y|ZOrder:n. Afterwards
        /// every top-level group with fewer than two drawable children is padded with placeholder
        /// rectangles.
        /// </summary>
        internal List<String> RepairGroupsAndOrder()
        {
            List<String> moves = new List<String>();

            // Matches p:sp elements at any depth under p:spTree whose cNvSpPr has txBox='1'.
            XmlNodeList textBoxNodes = slideDocument.SelectNodes("p:sld/p:cSld/p:spTree/descendant::p:sp[p:nvSpPr/p:cNvSpPr/@txBox='1' and name()!='p:txBody']", this.namespaceManager);
            for (int index = 0; index < textBoxNodes.Count; index++)
            {
                XmlNode shapeNode = textBoxNodes[index];//берем рисованный элемент
                SlideShapeNode shape = new SlideShapeNode(shapeNode, namespaceManager);

                // Hidden text boxes are left as they are.
                if (!shape.Hidden)//если он не скрытый
                {
                    List<SlideShapeNode> shapesBelow = new List<SlideShapeNode>();
                    // The collected drawables come with Zorder values that run consecutively
                    // within one level and jump across nesting levels, and those jumps split them
                    // into separate runs below.
                    CollectShapes(shapeNode, shapesBelow);

                    // One link or video among them is enough for the whole list to be moved.
                    if (shapesBelow.FindIndex(item => IsLinkOrVideo(item)) != -1)
                    {
                        NormalizeGroupTransform(shapeNode, namespaceManager);
                        this.HasChange = true;
                        List<SlideShapeNode> run = new List<SlideShapeNode>();

                        // order numbers the moves from 1 across all runs of this text box.
                        Int32 nextIndex = 0;
                        Int32 order = 1;
                        XmlNode anchor = shapeNode;
                        // When the text box sits directly under a p:grpSpPr, the anchor is raised
                        // to that element's parent.
                        if (anchor.ParentNode.Name == "p:grpSpPr")
                        {
                            anchor = anchor.ParentNode.ParentNode;
                        }
                        // Builds runs of drawables whose Zorder values are consecutive; a gap ends
                        // the run without consuming the current item, which then starts the next
                        // run. Example: Zorder 2, 3, 5 moves 2 and 3 first, then 5, reported as
                        // ZOrder 1, 2, 3.
                        while (true)
                        {
                            if (run.Count <= 0 || run[run.Count - 1].Zorder + 1 == shapesBelow[nextIndex].Zorder)
                            {
                                run.Add(shapesBelow[nextIndex]);
                                nextIndex++;
                                if (nextIndex < shapesBelow.Count)
                                {
                                    continue;
                                }
                            }
                            for (Int32 runIndex = 0; runIndex < run.Count; runIndex++)
                            {
                                // The anchor advances to each moved copy, so the run keeps its
                                // order after the text box.
                                anchor = MoveShapeAfter(run[runIndex].XmlNodeShape, anchor);
                                moves.Add(String.Format("FromShapeId:{0}|ToShapeId:{1}|ZOrder:{2}", run[runIndex].Id, shape.Id, order++));
                            }
                            // Once the last item has been flushed, the check below ends the loop.
                            run.Clear();
                            if (nextIndex >= shapesBelow.Count)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            //теперь обработки для групп с одним дочерним элементом
            XmlNodeList groupNodes = slideDocument.SelectNodes("p:sld/p:cSld/p:spTree/p:grpSp", this.namespaceManager);
            for (Int32 groupIndex = 0; groupIndex < groupNodes.Count; groupIndex++)
            {
                XmlNode groupNode = groupNodes[groupIndex];
                XmlNodeList groupChildren = groupNode.SelectNodes("p:sp|p:graphicFrame|p:cxnSp|p:pic|p:grpSp", this.namespaceManager);
                // A group with zero or one drawable child gets two or one placeholder rectangles
                // covering the group's box, so it ends with two children.
                if (groupChildren.Count < 2)
                {
                    SlideShapeNode.ShapeBounds groupBounds = new SlideShapeNode.ShapeBounds(groupNode, namespaceManager);//данные о группе
                    for (Int32 childCount = groupChildren.Count; childCount < 2; childCount++)
                    {
                        XmlNode placeholder = CreatePlaceholderShape(groupBounds, slideDocument);//дочерний элемент
                        groupNode.AppendChild(placeholder);
                    }
                }
            }
            return moves;
        }

        /// <summary>
        /// True when the shape has a link, or when its embedded relationship targets a file ending
        /// in .mp4, compared case-insensitively through ToLower; for example ../media/Clip.MP4
        /// matches.
        /// </summary>
        private Boolean IsLinkOrVideo(SlideShapeNode shape)
        {
            if (shape.HasLink)
            {
                return true;
            }
            if (GetRelationshipTarget(shape.EmbedRelId).ToLower().EndsWith(".mp4"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the Target of the relationship with the given Id, or an empty string when the id
        /// is empty or no such relationship exists.
        /// </summary>
        private String GetRelationshipTarget(String relationshipId)
        {
            if (String.IsNullOrEmpty(relationshipId))
            {
                return String.Empty;
            }
            XmlNamespaceManager relsNamespaceManager = new XmlNamespaceManager(relsDocument.NameTable);
            relsNamespaceManager.AddNamespace("", "http://schemas.openxmlformats.org/package/2006/relationships");

            XmlNode targetNode = relsDocument.DocumentElement.SelectSingleNode("Relationship[@Id='" + relationshipId + "']/@Target", relsNamespaceManager);
            if (targetNode != null)
            {
                return targetNode.Value;
            }
            return String.Empty;
        }

        /// <summary>
        /// Builds a detached p:sp rectangle covering bounds, with a fresh id from the shared
        /// counter and a name made of a fixed prefix followed by that id; the caller inserts it.
        /// </summary>
        static XmlNode CreatePlaceholderShape(SlideShapeNode.ShapeBounds bounds, XmlDocument slideDocument)
        {
            slideDocument.XmlResolver = null;

            String presentationNamespace = "http://schemas.openxmlformats.org/presentationml/2006/main";
            String drawingNamespace = "http://schemas.openxmlformats.org/drawingml/2006/main";

            XmlElement shape = slideDocument.CreateElement("p", "sp", presentationNamespace);

            XmlElement nonVisualProperties = slideDocument.CreateElement("p", "nvSpPr", presentationNamespace);
            XmlNode appendedNonVisualProperties = shape.AppendChild(nonVisualProperties);

            XmlElement drawingProperties = slideDocument.CreateElement("p", "cNvPr", presentationNamespace);

            // Pre-incrementing the shared counter gives each generated shape its own id, as long
            // as the counter starts above every id already on the slide.
            drawingProperties.SetAttribute("id", (++lastShapeId).ToString());
            drawingProperties.SetAttribute("name", "/ppt/slideLayouts/slideLayout85.xml formal vector" + lastShapeId.ToString());
            XmlElement shapeDrawingProperties = slideDocument.CreateElement("p", "cNvSpPr", presentationNamespace);
            XmlNode appendedDrawingProperties = nonVisualProperties.AppendChild(drawingProperties);
            XmlNode appendedShapeDrawingProperties = appendedNonVisualProperties.AppendChild(shapeDrawingProperties);

            XmlElement applicationProperties = slideDocument.CreateElement("p", "nvPr", presentationNamespace);

            XmlNode appendedApplicationProperties = appendedNonVisualProperties.AppendChild(applicationProperties);

            XmlElement shapeProperties = slideDocument.CreateElement("p", "spPr", presentationNamespace);
            XmlNode appendedShapeProperties = shape.AppendChild(shapeProperties);
            XmlElement transform = slideDocument.CreateElement("a", "xfrm", drawingNamespace);
            XmlNode appendedTransform = shapeProperties.AppendChild(transform);
            XmlElement offset = slideDocument.CreateElement("a", "off", drawingNamespace);
            // Offset and extent are copied as whole numbers from the group's box.
            offset.SetAttribute("x", bounds.OffsetX.ToString());//X
            offset.SetAttribute("y", bounds.OffsetY.ToString());//Y
            XmlElement extent = slideDocument.CreateElement("a", "ext", drawingNamespace);

            extent.SetAttribute("cx", bounds.ExtentX.ToString());//cx
            extent.SetAttribute("cy", bounds.ExtentY.ToString());//cy
            XmlNode appendedOffset = transform.AppendChild(offset);
            XmlNode appendedExtent = transform.AppendChild(extent);
            XmlElement presetGeometry = slideDocument.CreateElement("a", "prstGeom", drawingNamespace);
            presetGeometry.SetAttribute("prst", "rect");
            XmlNode appendedPresetGeometry = appendedShapeProperties.AppendChild(presetGeometry);
            XmlElement adjustList = slideDocument.CreateElement("a", "avLst", drawingNamespace);
            XmlNode appendedAdjustList = presetGeometry.AppendChild(adjustList);
            XmlElement fill = slideDocument.CreateElement("a", "prstDash", drawingNamespace);
            XmlNode appendedFill = shapeProperties.AppendChild(fill);
            XmlElement line = slideDocument.CreateElement("a", "ln", drawingNamespace);
            XmlNode appendedLine = shapeProperties.AppendChild(line);
            XmlElement lineFill = slideDocument.CreateElement("a", "prstDash", drawingNamespace);
            XmlNode appendedLineFill = line.AppendChild(lineFill);
            return shape;
        }

        /// <summary>
        /// Wraps several shapes in a new p:grpSp inserted right after anchor; a single shape is
        /// only moved after anchor. Returns the new group or the moved copy.
        /// </summary>
        private static XmlNode CreateGroupForShapes(List<SlideShapeNode> groupShapes, XmlNode anchor, XmlDocument slideDocument)
        {
            if (groupShapes.Count == 1)
            {
                return MoveShapeAfter(groupShapes[0].XmlNodeShape, anchor);
            }

            slideDocument.XmlResolver = null;

            String presentationNamespace = "http://schemas.openxmlformats.org/presentationml/2006/main";
            String drawingNamespace = "http://schemas.openxmlformats.org/drawingml/2006/main";

            XmlElement groupShape = slideDocument.CreateElement("p", "grpSp", presentationNamespace);

            // The group is put into the tree first, so the shapes moved below land inside it.
            XmlNode insertedGroup = anchor.ParentNode.InsertAfter(groupShape, anchor);
            XmlElement nonVisualProperties = slideDocument.CreateElement("p", "nvGrpSpPr", presentationNamespace);
            XmlNode appendedNonVisualProperties = groupShape.AppendChild(nonVisualProperties);
            XmlElement drawingProperties = slideDocument.CreateElement("p", "cNvPr", presentationNamespace);
            drawingProperties.SetAttribute("id", (++lastShapeId).ToString());
            drawingProperties.SetAttribute("name", "/ppt/slideLayouts/slideLayout85.xml formal vector" + lastShapeId.ToString());
            XmlElement groupDrawingProperties = slideDocument.CreateElement("p", "cNvGrpSpPr", presentationNamespace);
            XmlNode appendedDrawingProperties = nonVisualProperties.AppendChild(drawingProperties);
            XmlNode appendedGroupDrawingProperties = appendedNonVisualProperties.AppendChild(groupDrawingProperties);

            XmlElement applicationProperties = slideDocument.CreateElement("p", "nvPr", presentationNamespace);
            XmlNode appendedApplicationProperties = appendedNonVisualProperties.AppendChild(applicationProperties);
            XmlElement groupProperties = slideDocument.CreateElement("p", "grpSpPr", presentationNamespace);
            XmlNode appendedGroupProperties = groupShape.AppendChild(groupProperties);
            XmlElement transform = slideDocument.CreateElement("a", "xfrm", drawingNamespace);
            XmlNode appendedTransform = groupProperties.AppendChild(transform);
            XmlElement offset = slideDocument.CreateElement("a", "off", drawingNamespace);
            XmlNode appendedOffset = transform.AppendChild(offset);
            XmlElement extent = slideDocument.CreateElement("a", "ext", drawingNamespace);
            XmlNode appendedExtent = transform.AppendChild(extent);
            XmlElement childOffset = slideDocument.CreateElement("a", "chOff", drawingNamespace);
            XmlNode appendedChildOffset = transform.AppendChild(childOffset);
            XmlElement childExtent = slideDocument.CreateElement("a", "chExt", drawingNamespace);
            XmlNode appendedChildExtent = transform.AppendChild(childExtent);

            var leftMost = groupShapes[0];
            var topMost = groupShapes[0];
            var rightMost = groupShapes[0];
            var bottomMost = groupShapes[0];

            // Starts at the p:grpSpPr child, so the shapes are appended after the group's property
            // elements, in list order.
            XmlNode lastNode = groupShape.LastChild;
            // Tracks the shapes with the smallest left and top edges and the largest right and
            // bottom edges; ties keep the earlier shape. Example: boxes (0,0,100,50) and
            // (80,20,40,60) give off (0,0) and ext 120x80.
            for (Int32 index = 0; index < groupShapes.Count; index++)
            {
                SlideShapeNode current = groupShapes[index];
                if (current.ShapePosition.OffsetX < leftMost.ShapePosition.OffsetX)
                {
                    leftMost = current;
                }
                if (current.ShapePosition.OffsetY < topMost.ShapePosition.OffsetY)
                {
                    topMost = current;
                }
                if (current.ShapePosition.OffsetX + current.ShapePosition.ExtentX > rightMost.ShapePosition.OffsetX + rightMost.ShapePosition.ExtentX)
                {
                    rightMost = current;
                }
                if (current.ShapePosition.OffsetY + current.ShapePosition.ExtentY > bottomMost.ShapePosition.OffsetY + bottomMost.ShapePosition.ExtentY)
                {
                    bottomMost = current;
                }
                // ShapePosition was read before the move; the node passed in as
                // current.XmlNodeShape is detached afterward.
                lastNode = MoveShapeAfter(current.XmlNodeShape, lastNode);
            }
            offset.SetAttribute("x", leftMost.ShapePosition.OffsetX.ToString());//X
            offset.SetAttribute("y", topMost.ShapePosition.OffsetY.ToString());//Y
            extent.SetAttribute("cx", (rightMost.ShapePosition.OffsetX + rightMost.ShapePosition.ExtentX - leftMost.ShapePosition.OffsetX).ToString());//cx
            extent.SetAttribute("cy", (bottomMost.ShapePosition.OffsetY + bottomMost.ShapePosition.ExtentY - topMost.ShapePosition.OffsetY).ToString());//cy

            // Child space equals the group box, so the children keep their slide coordinates
            // unchanged.
            childOffset.SetAttribute("x", leftMost.ShapePosition.OffsetX.ToString());//X
            childOffset.SetAttribute("y", topMost.ShapePosition.OffsetY.ToString());//Y
            childExtent.SetAttribute("cx", (rightMost.ShapePosition.OffsetX + rightMost.ShapePosition.ExtentX - leftMost.ShapePosition.OffsetX).ToString());//cx
            childExtent.SetAttribute("cy", (bottomMost.ShapePosition.OffsetY + bottomMost.ShapePosition.ExtentY - topMost.ShapePosition.OffsetY).ToString());//cy

            return groupShape;
        }

        /// <summary>
        /// Moves shapeNode to just after anchor by removing the original and inserting a deep copy.
        /// Callers must go on with the returned copy, because the node they passed in is left
        /// detached.
        /// </summary>
        static XmlNode MoveShapeAfter(XmlNode shapeNode, XmlNode anchor)
        {
            XmlNode copy = shapeNode.CloneNode(true);
            XmlNode removedNode = shapeNode.ParentNode.RemoveChild(shapeNode);
            anchor.ParentNode.InsertAfter(copy, anchor);
            return copy;
        }

        /// <summary>
        /// Appends the drawables under parentNode to collected, depth first, numbering them with
        /// Zorder. Numbering starts one past the last collected Zorder, or at 1, and each child
        /// pre-increments it, so the first child added to an empty list gets 2; a nested group
        /// restarts from the last collected entry. A group that IsTextBox accepts is added as a
        /// single entry numbered one above the start and is not descended into.
        /// </summary>
        private void CollectShapes(XmlNode parentNode, List<SlideShapeNode> collected)
        {
            Int32 zorder = (collected.Count == 0 ? 1 : collected[collected.Count - 1].Zorder + 1);
            if (parentNode.Name == "p:grpSp")
            {
                if (IsTextBox(parentNode))
                {
                    collected.Add(new SlideShapeNode(parentNode, namespaceManager) { Zorder = ++zorder });
                    return;
                }
            }
            XmlNodeList childNodes = parentNode.SelectNodes("p:sp|p:graphicFrame|p:cxnSp|p:pic|p:grpSp", namespaceManager);//задаем список рисуемых элементов
            for (int i = 0; i < childNodes.Count; i++)
            {
                zorder++;

                if (childNodes[i].Name == "p:grpSp")
                {
                    CollectShapes(childNodes[i], collected);
                    continue;
                }
                collected.Add(new SlideShapeNode(childNodes[i], namespaceManager) { Zorder = zorder });
            }
        }

        private Boolean IsTextBox(XmlNode shapeNode)
        {
            // True when a p:nvSpPr/p:cNvSpPr child carries a txBox attribute, whatever its value.
            return (shapeNode.SelectSingleNode("p:nvSpPr/p:cNvSpPr/@txBox", namespaceManager) != null);
        }

        /// <summary>
        /// Gives each top-level group that lacks one an mc:AlternateContent element whose Choice
        /// requires p14 and holds a p:xfrm at x=0, y=0. All of these elements are created in the
        /// DrawingML namespace, and only their prefixes read mc and p. HasChange is not set here.
        /// </summary>
        internal void AddFallbackShapes()
        {
            // Any exception, for example from a group without p:grpSpPr, ends the method silently
            // and keeps the changes already made to earlier groups.
            try
            {
                XmlNodeList groupNodes = this.slideDocument.DocumentElement.SelectSingleNode(@"p:cSld/p:spTree", this.namespaceManager).SelectNodes(@"p:grpSp", this.namespaceManager);
                if (groupNodes != null)
                {
                    // A slide with no top-level groups is left untouched.
                    if (groupNodes.Count <= 0)
                        return;

                    String drawingNamespace = "http://schemas.openxmlformats.org/drawingml/2006/main";
                    XmlElement alternateContent = slideDocument.CreateElement(@"mc:AlternateContent", drawingNamespace);
                    XmlElement choice = slideDocument.CreateElement(@"mc:Choice", drawingNamespace);
                    choice.SetAttribute("Requires", "p14");
                    XmlNode appendedChoice = alternateContent.AppendChild(choice);

                    XmlElement transform = slideDocument.CreateElement(@"p:xfrm", drawingNamespace);
                    XmlNode appendedTransform = choice.AppendChild(transform);
                    transform.SetAttribute("x", "0");
                    transform.SetAttribute("y", "0");
                    foreach (XmlNode group in groupNodes)
                    {
                        // The a: prefix matches the elements this method creates because they
                        // carry the DrawingML namespace, so a second call adds nothing to groups
                        // already handled.
                        if (group.SelectSingleNode("p:grpSpPr/a:AlternateContent", this.namespaceManager) == null)
                        {
                            // Each group receives its own clone of the template.
                            XmlNode appendedContent = group.SelectSingleNode("p:grpSpPr", this.namespaceManager).AppendChild(alternateContent.Clone());
                        }
                    }
                }
            }
            catch
            {
            }
        }

        // paint background in top
        internal void LoadShapes(Size slideSize, Boolean addBackground = true)
        {
            // Records each top-level drawable as a Shape in points and degrees and puts a small
            // solid marker rectangle just before it, colored from the shape's id. It then appends
            // one more marker at the end of the tree and, when addBackground is set, a slide-sized
            // rectangle after that.
            XmlNode shapeTree = this.slideDocument.DocumentElement.SelectSingleNode(@"p:cSld/p:spTree", this.namespaceManager);//нашли дерево элементов
            // Marker box in EMU: 63500 on a side at -12700,-12700, which is 5 points square and 1
            // point above and to the left of the slide origin (12700 EMU per point).
            Rectangle markerBounds = new Rectangle(-12700, -12700, 63500, 63500);
            shapeNodes = shapeTree.SelectNodes("p:sp|p:graphicFrame|p:cxnSp|p:pic|p:grpSp", this.namespaceManager);//получили все фигуры
            this.shapes = new List<PowerPointXFile.Shape>();
            this.svgSupportShapes = new List<PowerPointXFile.SvgSupportShape>();

            foreach (XmlNode childNode in shapeNodes)
            {
                Int64 shapeId = GetShapeId(childNode);
                SlideShapeNode.ShapeBounds bounds = new SlideShapeNode.ShapeBounds(childNode, namespaceManager);
                // Rect divides EMU by 12700 to get points and Rotation divides the angle by 60000
                // to get degrees; for example off x=127000 gives X=10.
                var shape = new PowerPointXFile.Shape()
                {
                    Id = shapeId,
                    Rect = new RectangleF()
                    {
                        X = bounds.OffsetX / (Single)12700.0,
                        Y = bounds.OffsetY / (Single)12700.0,
                        Width = bounds.ExtentX / (Single)12700.0,
                        Height = bounds.ExtentY / (Single)12700.0
                    },
                    Rotation = bounds.StackOrder / 60000f
                };

                this.shapes.Add(shape);

                PowerPointXFile.SvgSupportShape supportShape = new PowerPointXFile.SvgSupportShape { PointingShape = shape };
                this.svgSupportShapes.Add(supportShape);
                // Color.FromArgb(int) unpacks the id as ARGB, so only its low 24 bits reach the
                // hex string. Example: id 1025 is 0x000401, giving R=00, G=04, B=01 and 000401.
                var color = Color.FromArgb((int)shapeId);
                // ToString("X") drops leading zeros, so PadLeft keeps two digits per channel: 4
                // becomes 04.
                String colorHex = color.R.ToString(@"X").PadLeft(2, '0') + color.G.ToString(@"X").PadLeft(2, '0') + color.B.ToString(@"X").PadLeft(2, '0');
                XmlNode markerNode = CreateColorShape(markerBounds, colorHex, this.slideDocument);
                // The marker's own id comes from the shared counter inside CreateColorShape, not
                // from the shape it points to.
                supportShape.Id = GetShapeId(markerNode);
                supportShape.Position = markerBounds;
                supportShape.Color = "#" + colorHex.ToLower();
                // Inserted before its shape, so in drawing order each marker sits just beneath the
                // shape it belongs to.
                childNode.ParentNode.InsertBefore(markerNode, childNode);
            }

            //нужно добавить нижний элемент
            PowerPointXFile.SvgSupportShape bottomShape = new PowerPointXFile.SvgSupportShape() { PointingShape = null };
            this.svgSupportShapes.Add(bottomShape);
            // The color takes the next counter value, and CreateColorShape then takes the one
            // after it for the node's id, so the end marker's color and id differ by one.
            var bottomColor = Color.FromArgb((int)++lastShapeId);
            String bottomColorHex = bottomColor.R.ToString(@"X").PadLeft(2, '0') + bottomColor.G.ToString(@"X").PadLeft(2, '0') + bottomColor.B.ToString(@"X").PadLeft(2, '0');
            XmlNode bottomNode = CreateColorShape(markerBounds, bottomColorHex, this.slideDocument);

            bottomShape.Id = GetShapeId(bottomNode);
            bottomShape.Position = markerBounds;
            bottomShape.Color = "#" + bottomColorHex.ToLower();
            // Appended after all shapes; only the background, when it is added, comes after it.
            shapeTree.AppendChild(bottomNode);

            if (addBackground)
            {
                // The background uses a fixed color and a rectangle at (0,0) sized by slideSize,
                // which goes straight into a:ext and so must already be in EMU.
                Color backgroundColor = Color.FromArgb(2147482647);
                String backgroundColorHex = backgroundColor.R.ToString(@"X").PadLeft(2, '0') + backgroundColor.G.ToString(@"X").PadLeft(2, '0') + backgroundColor.B.ToString(@"X").PadLeft(2, '0');
                XmlNode backgroundNode = CreateColorShape(new Rectangle(0, 0, slideSize.Width, slideSize.Height), backgroundColorHex, this.slideDocument);
                var appendedBackground = shapeTree.AppendChild(backgroundNode);
            }
            // Set in every case, since at least the end marker is always added.
            HasChange = true;
        }

        /// <summary>
        /// Builds a detached rectangle p:sp filled with the given six-digit hex color, taking a
        /// fresh id from the shared counter; the caller inserts it.
        /// </summary>
        private static XmlNode CreateColorShape(Rectangle bounds, String colorHex, XmlDocument slideDocument)
        {
            String presentationNamespace = "http://schemas.openxmlformats.org/presentationml/2006/main";
            String drawingNamespace = "http://schemas.openxmlformats.org/drawingml/2006/main";
            XmlElement shape = slideDocument.CreateElement("p", "sp", presentationNamespace);
            XmlElement nonVisualProperties = slideDocument.CreateElement("p", "nvSpPr", presentationNamespace);
            XmlNode appendedNonVisualProperties = shape.AppendChild(nonVisualProperties);
            XmlElement drawingProperties = slideDocument.CreateElement("p", "cNvPr", presentationNamespace);
            drawingProperties.SetAttribute("id", (++lastShapeId).ToString());
            drawingProperties.SetAttribute("name", "/ppt/slideLayouts/slideLayout85.xml formal vector" + lastShapeId.ToString());
            XmlElement shapeDrawingProperties = slideDocument.CreateElement("p", "cNvSpPr", presentationNamespace);

            XmlNode appendedDrawingProperties = nonVisualProperties.AppendChild(drawingProperties);
            XmlNode appendedShapeDrawingProperties = appendedNonVisualProperties.AppendChild(shapeDrawingProperties);
            XmlElement applicationProperties = slideDocument.CreateElement("p", "nvPr", presentationNamespace);
            XmlNode appendedApplicationProperties = appendedNonVisualProperties.AppendChild(applicationProperties);
            XmlElement shapeProperties = slideDocument.CreateElement("p", "spPr", presentationNamespace);
            XmlNode appendedShapeProperties = shape.AppendChild(shapeProperties);
            XmlElement transform = slideDocument.CreateElement("a", "xfrm", drawingNamespace);
            XmlNode appendedTransform = shapeProperties.AppendChild(transform);
            XmlElement offset = slideDocument.CreateElement("a", "off", drawingNamespace);
            XmlNode appendedOffset = transform.AppendChild(offset);
            offset.SetAttribute("x", bounds.X.ToString());//X
            offset.SetAttribute("y", bounds.Y.ToString());//Y
            XmlElement extent = slideDocument.CreateElement("a", "ext", drawingNamespace);
            XmlNode appendedExtent = transform.AppendChild(extent);
            extent.SetAttribute("cx", bounds.Width.ToString());//cx
            extent.SetAttribute("cy", bounds.Height.ToString());//cy
            XmlElement presetGeometry = slideDocument.CreateElement("a", "prstGeom", drawingNamespace);
            XmlNode appendedPresetGeometry = appendedShapeProperties.AppendChild(presetGeometry);
            presetGeometry.SetAttribute("prst", "rect");
            XmlElement adjustList = slideDocument.CreateElement("a", "avLst", drawingNamespace);
            XmlNode appendedAdjustList = presetGeometry.AppendChild(adjustList);
            XmlElement solidFill = slideDocument.CreateElement("a", "solidFill", drawingNamespace);
            XmlNode appendedSolidFill = shapeProperties.AppendChild(solidFill);
            XmlElement rgbColor = slideDocument.CreateElement("a", "srgbClr", drawingNamespace);
            XmlNode appendedRgbColor = solidFill.AppendChild(rgbColor);
            rgbColor.SetAttribute("val", colorHex);
            XmlElement line = slideDocument.CreateElement("a", "ln", drawingNamespace);
            XmlNode appendedLine = shapeProperties.AppendChild(line);
            XmlElement lineFill = slideDocument.CreateElement("a", "prstDash", drawingNamespace);
            XmlNode appendedLineFill = line.AppendChild(lineFill);
            return shape;
        }

        /// <summary>
        /// Reads the id of the p:cNvPr under the node's first child element that has one, such as
        /// p:nvSpPr or p:nvGrpSpPr; a missing element or a non-numeric id throws.
        /// </summary>
        private Int64 GetShapeId(XmlNode shapeNode)
        {
            return Int64.Parse(shapeNode.SelectSingleNode("*/p:cNvPr", namespaceManager).Attributes.GetNamedItem("id").Value);
        }

        /// <summary>
        /// Rewrites relationship targets for renamed media files. Each target's file name is joined
        /// to ppt/media with Path.Combine and looked up among the keys of renamedFiles; the first
        /// entry whose key matches and whose value differs from it sets the target to ../media/
        /// plus that value's file name. Keys must be written exactly as Path.Combine joins them on
        /// the running platform; with a / separator, key ppt/media/image1.png and value
        /// x/image7.jpeg turn ../media/image1.png into ../media/image7.jpeg.
        /// </summary>
        internal void RemapMediaPaths(List<KeyValuePair<String, String>> renamedFiles)
        {
            // An empty list returns before the relationships are read.
            if (renamedFiles.Count == 0)
                return;

            XmlNamespaceManager relsNamespaceManager = new XmlNamespaceManager(this.relsDocument.NameTable);
            relsNamespaceManager.AddNamespace("", "http://schemas.openxmlformats.org/package/2006/relationships");

            XmlNodeList relationships = this.relsDocument.DocumentElement.SelectNodes("Relationship", relsNamespaceManager);
            for (Int32 index = 0; index < relationships.Count; index++)
            {
                // Only the file name is kept, so any folder in the old target does not affect the
                // match.
                String targetFileName = Path.Combine("ppt/media", Path.GetFileName(relationships[index].Attributes.GetNamedItem("Target").Value));
                Int32 renamedIndex = renamedFiles.FindIndex((entry) => entry.Key == targetFileName && entry.Key != entry.Value);
                if (renamedIndex != -1)
                {
                    relationships[index].Attributes.GetNamedItem("Target").Value = "../media/" + Path.GetFileName(renamedFiles[renamedIndex].Value);
                    HasChangeRel = true;
                }
            }
        }

        /// <summary>
        /// Narrows every table grid column wider than 600 by 1/60 of its width (width/1200*20,
        /// truncated) and reports whether any column changed. Example: 1200 loses 20 and becomes
        /// 1180; 900 loses 15 and becomes 885; 600 and below are kept.
        /// </summary>
        static internal Boolean ReduceOversizedInsets(XmlDocument slideDocument)
        {
            Boolean changed = false;
            XmlNamespaceManager documentNamespaceManager = new XmlNamespaceManager(slideDocument.NameTable);
            documentNamespaceManager.AddNamespace("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            documentNamespaceManager.AddNamespace("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            XmlNodeList columns = slideDocument.SelectNodes(@"p:sld/p:cSld/p:spTree/p:graphicFrame/a:graphic/a:graphicData/a:tbl/a:tblGrid/a:gridCol", documentNamespaceManager);
            for (int i = 0; i < columns.Count; i++)
            {
                XmlNode widthAttribute = columns[i].Attributes.GetNamedItem("w");
                if (widthAttribute != null)
                {
                    // A w value that is not an integer throws here.
                    Int32 width = int.Parse(widthAttribute.Value);
                    if (width > 600)
                    {
                        Single reduction = width / (Single)1200 * 20;
                        width = (Int32)(width - reduction);
                        widthAttribute.Value = width.ToString();
                        changed = true;
                    }
                }
            }
            return changed;
        }

        /// <summary>
        /// Sets the latin and east Asian typeface of every text run in the top-level shapes to
        /// NaNFont, but only where a typeface attribute is already present. Returns true only if
        /// some value actually changed, so a second call returns false.
        /// </summary>
        static internal Boolean NormalizeLineValues(XmlDocument slideDocument)
        {
            Boolean changed = false;
            XmlNamespaceManager documentNamespaceManager = new XmlNamespaceManager(slideDocument.NameTable);
            documentNamespaceManager.AddNamespace("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            documentNamespaceManager.AddNamespace("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            XmlNodeList runProperties = slideDocument.SelectNodes(@"p:sld/p:cSld/p:spTree/p:sp/p:txBody/a:p/a:r/a:rPr", documentNamespaceManager);
            for (int i = 0; i < runProperties.Count; i++)
            {
                XmlNode runProperty = runProperties[i];
                XmlElement latinFont = runProperty.SelectSingleNode("a:latin", documentNamespaceManager) as XmlElement;
                if (latinFont != null)
                {
                    if (latinFont.HasAttribute("typeface"))
                    {
                        if (latinFont.GetAttribute("typeface") != "NaNFont")
                        {
                            latinFont.SetAttribute("typeface", "NaNFont");
                            changed = true;
                        }
                    }
                }
                XmlElement eastAsianFont = runProperty.SelectSingleNode("a:ea", documentNamespaceManager) as XmlElement;
                if (eastAsianFont != null)
                {
                    if (eastAsianFont.HasAttribute("typeface"))
                    {
                        if (eastAsianFont.GetAttribute("typeface") != "NaNFont")
                        {
                            eastAsianFont.SetAttribute("typeface", "NaNFont");
                            changed = true;
                        }
                    }
                }
            }
            return changed;
        }

        /// <summary>
        /// Replaces each top-level p:sp picked by the filter with a new p:sp that holds only a copy
        /// of its p:nvSpPr and its own p:spPr, so the text body, style and any other children are
        /// dropped.
        /// </summary>
        internal void WrapOrphanShapes()
        {
            try
            {
                XmlNodeList candidates = slideDocument.SelectNodes("p:sld/p:cSld/p:spTree/p:sp[not(p:spPr/a:prstGeo/@prst='rect') or count(p:spPr/child::*)!=1]", this.namespaceManager);
                if (candidates != null)
                {
                    if (candidates.Count == 0)
                    {
                        return;
                    }
                    // Copying into a list first keeps the iteration independent of the
                    // replacements made to the tree.
                    List<XmlNode> shapeList = new List<XmlNode>();
                    foreach (XmlNode sp in candidates)
                    {
                        shapeList.Add(sp);
                    }
                    foreach (XmlNode sp in shapeList)
                    {
                        if ((sp != null) && (sp.ParentNode != null))
                        {
                            // Only an r:embed attribute on the p:sp element itself is checked;
                            // shapes whose value IsPlaceholderEmbed accepts are kept unchanged.
                            XmlNode embedAttribute = sp.Attributes != null ? sp.Attributes.GetNamedItem("r:embed") : null;
                            if (embedAttribute != null && IsPlaceholderEmbed(embedAttribute.Value))
                            {
                                continue;
                            }
                            // A failure on one shape is swallowed, and the loop goes on with the
                            // next one.
                            try
                            {
                                XmlElement newShape = slideDocument.CreateElement("p", "sp", "http://schemas.openxmlformats.org/presentationml/2006/main");
                                XmlNode nonVisualProperties = sp.SelectSingleNode("p:nvSpPr", this.namespaceManager);
                                if (nonVisualProperties != null)
                                {
                                    XmlNode appendedNonVisualProperties = newShape.AppendChild(nonVisualProperties.CloneNode(true));
                                }
                                // A shape without p:spPr gets an empty one, so the replacement
                                // always has a p:spPr.
                                XmlNode shapeProperties = sp.SelectSingleNode("p:spPr", this.namespaceManager);
                                if (shapeProperties == null)
                                {
                                    shapeProperties = slideDocument.CreateElement("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
                                }
                                // Appending the existing node moves it out of the old shape
                                // instead of copying it.
                                XmlNode appendedShapeProperties = newShape.AppendChild(shapeProperties);
                                XmlNode replacedNode = sp.ParentNode.ReplaceChild(newShape, sp);
                                HasChange = true;
                            }
                            catch { }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        static Boolean IsPlaceholderEmbed(String embedValue)
        {
            if (String.IsNullOrEmpty(embedValue))
            {
                return false;
            }
            if (embedValue == "rId0")
            {
                return true;
            }
            if (!embedValue.StartsWith("file:///", StringComparison.Ordinal))
            {
                return false;
            }
            for (Int32 index = 8; index < embedValue.Length; index++)
            {
                if (!Char.IsDigit(embedValue[index]))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
