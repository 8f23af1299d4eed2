/*
 * Plain data classes that XmlSerializer fills from the intermediate slide XML, with lookups over
 * the shapes they hold. A PresentationSlide holds its attributes, its master and layout paths, its
 * shapes and its notes. Masters and layouts reuse the same class with an added path. Master and
 * CustomLayout are never read from XML: they stay null until other code links them. Until then,
 * the two inheritance lookups return 0. Every shape lookup is a linear search by id that returns
 * the first match.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    // Slides, masters and layouts of the intermediate XML (IntermediateXMLPPTXDetails.xml) that
    // ATL_PPTXAutomation's Common.CreateIntermediateXMLForPPT2007 writes; read by PresentationXmlReader.
    [XmlType(AnonymousType = true)]
    public class PresentationSlide
    {
        [XmlAttribute] public int index { get; set; }
        [XmlAttribute] public bool hidden { get; set; }
        [XmlAttribute] public bool HideMasterShapes { get; set; }
        [XmlAttribute] public bool HideMasterPhAnim { get; set; }
        [XmlAttribute] public bool showSlideNum { get; set; }
        /// <summary>
        /// The paths of the master and layout this slide uses, as read from the file; nothing here
        /// resolves them into the Master and CustomLayout objects.
        /// </summary>
        public PresentationSlideSlideMaster SlideMaster { get; set; }
        /// <summary>
        /// Each Shape child element maps straight onto this array, with no wrapper element; every
        /// lookup below treats a null array as a slide with no shapes.
        /// </summary>
        [XmlElement("Shape")] public PresentationSlideShape[] Shape { get; set; }
        public PresentationSlideSlideNotes SlideNotes { get; set; }
        /// <summary>
        /// XmlIgnore keeps the serializer from touching these two, so they must be assigned after
        /// loading or the inheritance lookups return 0.
        /// </summary>
        [XmlIgnore] public PresentationSlideMaster Master { get; set; }
        [XmlIgnore] public PresentationSlideCustomLayout CustomLayout { get; set; }

        public PresentationSlideShape ShapeById(ulong id)
        {
            // Array.Find returns the first shape with that id, so a duplicated id always resolves
            // to the earlier shape; an unknown id gives null.
            return Shape == null ? null : Array.Find(Shape, s => s.id == id);
        }

        // Slide placeholders that take their place (and animations) from a master or layout placeholder.
        public PresentationSlideShape[] FetchShapeListForLayoutPlaceholder(PresentationSlideShape placeholder, bool fromMaster)
        {
            // An empty array rather than null lets callers loop over the result without a check.
            if (placeholder == null || Shape == null) return new PresentationSlideShape[0];
            // A master match needs only an equal phtype, while a layout match also needs an equal
            // phidx; for a "body" placeholder with phidx 2, the master case takes every body
            // placeholder and the layout case takes only body placeholders with index 2.
            return Array.FindAll(Shape, s => s.placeholder && (fromMaster ? s.phtype == placeholder.phtype : s.phtype == placeholder.phtype && s.phidx == placeholder.phidx));
        }

        // Id of the master placeholder the shape inherits from (0: none).
        public ulong GetMainSequenceEffects(ulong shapeId)
        {
            return InheritedId(Master, shapeId, false);
        }

        // Id of the layout placeholder the shape inherits from (0: none).
        public ulong GetInteractiveSequenceEffects(ulong shapeId)
        {
            return InheritedId(CustomLayout, shapeId, true);
        }

        /// <summary>
        /// Returns 0 when the source slide is missing, has no shapes, or the shape is unknown or is
        /// not a placeholder, so callers cannot tell these cases apart.
        /// </summary>
        private ulong InheritedId(PresentationSlide from, ulong shapeId, bool byIndex)
        {
            PresentationSlideShape shape = ShapeById(shapeId);
            if (from == null || from.Shape == null || shape == null || !shape.placeholder) return 0;
            // When byIndex is false the phidx test short-circuits away; the string == on phtype is
            // ordinal and case-sensitive.
            PresentationSlideShape found = Array.Find(from.Shape, s => s.placeholder && s.phtype == shape.phtype && (!byIndex || s.phidx == shape.phidx));
            return found == null ? 0 : found.id;
        }

        public int GetRepeatCount(ulong shapeId)
        {
            PresentationSlideShape shape = ShapeById(shapeId);
            // An unknown shape and a shape whose repeatcount attribute is absent (int default)
            // both give 0.
            return shape == null ? 0 : shape.repeatcount;
        }

        public int GetMediaPlaylistCount(ulong shapeId)
        {
            return GetRepeatCount(shapeId);
        }

        public bool IsShapeHidden(ulong shapeId)
        {
            PresentationSlideShape shape = ShapeById(shapeId);
            return shape != null && shape.hidden;
        }

        public bool IsItVectorSupportShape(ulong shapeId)
        {
            PresentationSlideShape shape = ShapeById(shapeId);
            return shape != null && shape.vector;
        }

        // The media attributes of the shape (crop, trim, link, ...).
        public XmlAttribute[] GetMediaNodeAttribs(string shapeId)
        {
            // The argument is compared with the id's decimal text, so "12" finds shape 12 but
            // "012" finds nothing.
            PresentationSlideShape shape = Shape == null ? null : Array.Find(Shape, s => s.id.ToString() == shapeId);
            // Media holds the attributes of the Shape element that no property above maps,
            // gathered by XmlAnyAttribute.
            return shape == null ? null : shape.Media;
        }

        public bool IsSlideNumberVisibleFromSlideFooter()
        {
            // Comes from the slide's own showSlideNum attribute and is false when that attribute
            // is absent.
            return showSlideNum;
        }
    }

    /// <summary>
    /// Masters inherit every lookup, and that is how InheritedId can search from.Shape on them.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class PresentationSlideMaster : PresentationSlide
    {
        [XmlAttribute] public string path { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class PresentationSlideCustomLayout : PresentationSlide
    {
        [XmlAttribute] public string path { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class PresentationSlideSlideMaster
    {
        [XmlAttribute] public string masterpath { get; set; }
        [XmlAttribute] public string layoutpath { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class PresentationSlideShape
    {
        [XmlAttribute] public ulong id { get; set; }
        [XmlAttribute] public bool placeholder { get; set; }
        /// <summary>
        /// Kept as text and matched by exact string equality in the placeholder lookups.
        /// </summary>
        [XmlAttribute] public string phtype { get; set; }
        [XmlAttribute] public uint phidx { get; set; }
        [XmlAttribute] public bool picture { get; set; }
        [XmlAttribute] public bool formatted { get; set; }
        [XmlAttribute] public bool texteffect { get; set; }
        [XmlAttribute] public bool hasSlideNum { get; set; }
        [XmlAttribute] public bool hidden { get; set; }
        [XmlAttribute] public bool vector { get; set; }
        [XmlAttribute] public ulong outlinetextindex { get; set; }
        [XmlAttribute] public int repeatcount { get; set; }
        [XmlAttribute] public int sldzoom { get; set; }
        [XmlAttribute] public string zmid { get; set; }
        [XmlAttribute] public int trdur { get; set; }
        [XmlAttribute] public bool rtntoprnt { get; set; }
        [XmlElement("SumZoom")] public PresentationSlideShapeZoom[] SumZooms { get; set; }
        /// <summary>
        /// Collects every attribute on the element that has no property of its own;
        /// GetMediaNodeAttribs hands it out unchanged.
        /// </summary>
        [XmlAnyAttribute] public XmlAttribute[] Media { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class PresentationSlideShapeZoom
    {
        [XmlAttribute] public string sctnId { get; set; }
        [XmlAttribute] public int trdur { get; set; }
        [XmlAttribute] public bool rtntoprnt { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class PresentationSlideSlideNotes
    {
        [XmlElement("Paragraph")] public PresentationSlideSlideNotesParagraph[] Paragraphs { get; set; }

        public int ParagraphCount
        {
            // 0 when the notes have no Paragraph elements and the array stays null.
            get { return Paragraphs == null ? 0 : Paragraphs.Length; }
        }
    }

    [XmlType(AnonymousType = true)]
    public class PresentationSlideSlideNotesParagraph
    {
        [XmlAttribute] public int level { get; set; }
        /// <summary>
        /// The initializer runs before deserializing, so an absent attribute leaves an empty
        /// string, not null.
        /// </summary>
        [XmlAttribute] public string bulletString { get; set; } = string.Empty;
        [XmlAttribute] public string bulletfont { get; set; }
        [XmlElement("Run")] public PresentationSlideSlideNotesParagraphRun[] Runs { get; set; }

        public int RunCount
        {
            get { return Runs == null ? 0 : Runs.Length; }
        }
    }

    [XmlType(AnonymousType = true)]
    public class PresentationSlideSlideNotesParagraphRun
    {
        [XmlAttribute] public bool linebreak { get; set; }
        [XmlAttribute] public bool bold { get; set; }
        [XmlAttribute] public bool italic { get; set; }
        [XmlAttribute] public bool underline { get; set; }
        [XmlAttribute] public int strikeThrough { get; set; }
        [XmlAttribute] public int size { get; set; }
        /// <summary>
        /// The element's text content, meaning the run's characters.
        /// </summary>
        [XmlText] public string Value { get; set; }
    }
}
