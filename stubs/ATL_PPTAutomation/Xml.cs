// Stands in for the maker's native COM servers ATL_PPTAutomation / ATL_PPTXAutomation: the intermediate XML and the
// custom-animation XML they write, in the schema the project's readers parse (016 classes/Presentation*.cs,
// CustomAnimationXMLReader/CaPresentation.cs). Facts come from the PowerPoint stand-in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Core;
using PP = Microsoft.Office.Interop.PowerPoint;

namespace ATL_PPTAutomation
{
    internal static class Xml
    {
        internal static string Name(string enumName, string prefix) { return enumName.StartsWith(prefix) ? enumName.Substring(prefix.Length) : enumName; }
        static string B(bool b) { return b ? "true" : "false"; }

        internal static string MasterPath(int design) { return "ppt/slideMasters/slideMaster" + design + ".xml"; }
        internal static string LayoutPath(int design, int layout) { return "ppt/slideLayouts/slideLayout" + design + "_" + layout + ".xml"; }

        // <Presentation><Masters><Master path/><Layouts><Layout path/><Slide index hidden HideMasterShapes showSlideNum>
        //   <SlideMaster masterpath layoutpath/><Shape id placeholder phtype phidx picture formatted texteffect hasSlideNum hidden vector
        //   outlinetextindex/><SlideNotes><Paragraph level bulletString><Run bold italic underline size linebreak>text</Run>
        internal static void WriteIntermediate(PP.Presentation p, string path, int first, int last)
        {
            var masters = new XElement("Masters"); var layouts = new XElement("Layouts");
            for (int d = 1; d <= p.Designs.Count; d++)
            {
                PP.Master m = p.Designs[d].SlideMaster;
                masters.Add(Part("Master", MasterPath(d), m.Shapes, true));
                for (int l = 1; l <= m.CustomLayouts.Count; l++)
                {
                    PP.CustomLayout cl = m.CustomLayouts[l];
                    layouts.Add(Part("Layout", LayoutPath(d, l), cl.Shapes, cl.DisplayMasterShapes == MsoTriState.msoTrue));
                }
            }
            var root = new XElement("Presentation", masters, layouts);
            for (int i = 1; i <= p.Slides.Count; i++)
            {
                PP.Slide s = p.Slides[i];
                var slide = new XElement("Slide", new XAttribute("index", i), new XAttribute("hidden", B(s.SlideShowTransition.Hidden == MsoTriState.msoTrue)),
                    new XAttribute("HideMasterShapes", B(s.DisplayMasterShapes != MsoTriState.msoTrue)), new XAttribute("showSlideNum", B(HasSlideNum(s.Shapes))),
                    new XElement("SlideMaster", new XAttribute("masterpath", MasterPath(s.Design.Index)), new XAttribute("layoutpath", LayoutPath(s.Design.Index, s.CustomLayout.Index))));
                slide.Add(Shapes(s.Shapes));
                if (i >= first && i <= last) slide.Add(Notes(s));
                root.Add(slide);
            }
            new XDocument(root).Save(path);
        }

        static XElement Part(string name, string path, PP.Shapes shapes, bool displayMasterShapes)
        {
            return new XElement(name, new XAttribute("path", path), new XAttribute("HideMasterShapes", B(!displayMasterShapes)),
                new XAttribute("showSlideNum", B(HasSlideNum(shapes))), Shapes(shapes));
        }

        static bool IsPh(PP.Shape s, PP.PpPlaceholderType t) { return s.Type == MsoShapeType.msoPlaceholder && s.PlaceholderFormat.Type == t; }
        // Title, subtitle, body and content placeholders hold the slide's outline text.
        internal static bool InOutline(PP.Shape s)
        {
            if (s.Type != MsoShapeType.msoPlaceholder || s.HasTextFrame != MsoTriState.msoTrue) return false;
            string t = s.PlaceholderFormat.Type.ToString();
            return t.Contains("Title") || t.Contains("Subtitle") || t.Contains("Body") || t.Contains("Object");
        }
        static bool HasSlideNum(PP.Shapes shapes) { return shapes.Cast<PP.Shape>().Any(s => IsPh(s, PP.PpPlaceholderType.ppPlaceholderSlideNumber)); }

        // One <Shape> per shape: placeholders carry their type and their order among placeholders of that type (phidx);
        // title and body placeholders their order in the slide outline (outlinetextindex).
        static IEnumerable<XElement> Shapes(PP.Shapes shapes)
        {
            var seen = new Dictionary<string, int>(); int outline = 0;
            foreach (PP.Shape s in shapes)
            {
                bool ph = s.Type == MsoShapeType.msoPlaceholder;
                string phtype = ph ? s.PlaceholderFormat.Type.ToString() : "";
                int phidx = 0; if (ph) { seen.TryGetValue(phtype, out phidx); seen[phtype] = ++phidx; }
                bool outlined = InOutline(s);
                bool picture = s.Type == MsoShapeType.msoPicture || s.Type == MsoShapeType.msoLinkedPicture
                    || ph && s.PlaceholderFormat.ContainedType == MsoShapeType.msoPicture;
                var e = new XElement("Shape", new XAttribute("id", s.Id), new XAttribute("placeholder", B(ph)));
                if (ph) e.Add(new XAttribute("phtype", phtype), new XAttribute("phidx", phidx));
                e.Add(new XAttribute("picture", B(picture)), new XAttribute("formatted", B(picture && s.Rotation != 0)),
                    new XAttribute("texteffect", B(s.Type == MsoShapeType.msoTextEffect)),
                    new XAttribute("hasSlideNum", B(IsPh(s, PP.PpPlaceholderType.ppPlaceholderSlideNumber))),
                    new XAttribute("hidden", B(s.Visible != MsoTriState.msoTrue)),
                    new XAttribute("vector", B(s.Type == MsoShapeType.msoAutoShape || s.Type == MsoShapeType.msoLine || s.Type == MsoShapeType.msoFreeform)),
                    new XAttribute("outlinetextindex", outlined ? ++outline : 0));
                yield return e;
            }
        }

        // The notes page's body text: paragraphs of runs; a line break is a run of its own.
        static XElement Notes(PP.Slide s)
        {
            var notes = new XElement("SlideNotes");
            PP.Shape body = s.NotesPage.Shapes.Cast<PP.Shape>().FirstOrDefault(sh => IsPh(sh, PP.PpPlaceholderType.ppPlaceholderBody));
            if (body == null || body.HasTextFrame != MsoTriState.msoTrue) return notes;
            PP.TextRange all = body.TextFrame.TextRange;
            for (int i = 1, n = all.Paragraphs(-1, -1).Count; i <= n; i++)
            {
                PP.TextRange pr = all.Paragraphs(i, 1);
                var para = new XElement("Paragraph", new XAttribute("level", pr.IndentLevel));
                PP.BulletFormat b = pr.ParagraphFormat.Bullet;
                if (b.Visible == MsoTriState.msoTrue) para.Add(new XAttribute("bulletString", "\u2022"), new XAttribute("bulletfont", b.Font.Name ?? ""));
                for (int r = 1, rn = pr.Runs(-1, -1).Count; r <= rn; r++)
                {
                    PP.TextRange run = pr.Runs(r, 1); PP.Font f = run.Font;
                    string[] parts = run.Text.TrimEnd('\r', '\n').Split('\v');
                    for (int k = 0; k < parts.Length; k++)
                    {
                        if (k > 0) para.Add(new XElement("Run", new XAttribute("linebreak", "true")));
                        if (parts[k].Length > 0)
                            para.Add(new XElement("Run", new XAttribute("bold", B(f.Bold == MsoTriState.msoTrue)), new XAttribute("italic", B(f.Italic == MsoTriState.msoTrue)),
                                new XAttribute("underline", B(f.Underline == MsoTriState.msoTrue)), new XAttribute("size", (int)f.Size), parts[k]));
                    }
                }
                notes.Add(para);
            }
            return notes;
        }

        internal static string SlideAttr(string xmlPath, string slideIndex, string attr)
        {
            XElement s = XDocument.Load(xmlPath).Root.Elements("Slide").FirstOrDefault(e => (string)e.Attribute("index") == slideIndex);
            return s == null ? "" : (string)s.Attribute(attr) ?? "";
        }

        internal static string ShapeAttr(string xmlPath, string slideIndex, string shapeId, string attr)
        {
            XElement s = XDocument.Load(xmlPath).Root.Elements("Slide").FirstOrDefault(e => (string)e.Attribute("index") == slideIndex);
            XElement sh = s == null ? null : s.Elements("Shape").FirstOrDefault(e => (string)e.Attribute("id") == shapeId);
            return sh == null ? "" : (string)sh.Attribute(attr) ?? "";
        }

        // Custom-animation XML: <Presentation xmlns=caxml><Master><Design><DesignIndex/><MainSequence/><Layout><LayoutIndex/><MainSequence/>
        // </Layout></Design></Master><Slide><Index/><DesignIndex/><LayoutIndex/><MainSequence><Effect>...</Effect></MainSequence>
        // <InteractiveSequence><Sequence><Effect>...</Effect></Sequence></InteractiveSequence></Slide></Presentation>
        static readonly XNamespace Ca = "http://www.animation-schema.example/caxml";

        internal static void WriteAnimation(PP.Presentation p, string path, int first, int last)
        {
            var master = new XElement(Ca + "Master");
            for (int d = 1; d <= p.Designs.Count; d++)
            {
                PP.Master m = p.Designs[d].SlideMaster;
                var design = new XElement(Ca + "Design", new XElement(Ca + "DesignIndex", d), Sequence("MainSequence", m.TimeLine.MainSequence));
                for (int l = 1; l <= m.CustomLayouts.Count; l++)
                    design.Add(new XElement(Ca + "Layout", new XElement(Ca + "LayoutIndex", l), Sequence("MainSequence", m.CustomLayouts[l].TimeLine.MainSequence)));
                master.Add(design);
            }
            var root = new XElement(Ca + "Presentation", master);
            for (int i = 1; i <= p.Slides.Count; i++) // every slide: the readers index it by slide number
            {
                PP.Slide s = p.Slides[i];
                var inter = new XElement(Ca + "InteractiveSequence");
                for (int k = 1; k <= s.TimeLine.InteractiveSequences.Count; k++) inter.Add(Sequence("Sequence", s.TimeLine.InteractiveSequences[k]));
                root.Add(new XElement(Ca + "Slide", new XElement(Ca + "Index", i), new XElement(Ca + "DesignIndex", s.Design.Index),
                    new XElement(Ca + "LayoutIndex", s.CustomLayout.Index), Sequence("MainSequence", s.TimeLine.MainSequence), inter));
            }
            new XDocument(root).Save(path);
        }

        static XElement Sequence(string name, PP.Sequence seq)
        {
            var e = new XElement(Ca + name);
            for (int i = 1; i <= seq.Count; i++) e.Add(Effect(seq[i], i));
            return e;
        }

        static readonly string[] Emphasis = { "Change", "GrowShrink", "Spin", "Transparency", "Bold", "Blast", "Brush", "Color", "Complement", "Contrast",
            "Darken", "Desaturate", "Flicker", "Lighten", "StyleEmphasis", "Teeter", "VerticalGrow", "Wave", "Shimmer", "Pulse" };

        internal static string EffectName(PP.Effect e) { return Name(e.EffectType.ToString(), "msoAnimEffect"); }

        static string MainGroup(PP.Effect e)
        {
            string n = EffectName(e);
            if (n.StartsWith("Path")) return "MotionPath";
            if (n.StartsWith("Media")) return e.Shape.MediaType == PP.PpMediaType.ppMediaTypeMovie ? "Video" : "Audio";
            if (e.Exit == MsoTriState.msoTrue) return "Exit";
            return Emphasis.Any(n.StartsWith) ? "Emphasis" : "Entrance";
        }

        static XElement Effect(PP.Effect e, int index)
        {
            PP.Timing t = e.Timing;
            string name = EffectName(e), group = MainGroup(e);
            if (group == "Video" || group == "Audio") name = name.Substring("Media".Length);
            var x = new XElement(Ca + "Effect",
                new XElement(Ca + "Shape", e.Shape.Id), new XElement(Ca + "Index", index), new XElement(Ca + "Id", index),
                new XElement(Ca + "EffectName", name), new XElement(Ca + "EffectMainGroup", group),
                new XElement(Ca + "TriggerType", (int)t.TriggerType));
            if (t.TriggerType == PP.MsoAnimTriggerType.msoAnimTriggerOnShapeClick && t.TriggerShape != null) x.Add(new XElement(Ca + "TriggerShape", t.TriggerShape.Id));
            x.Add(new XElement(Ca + "Repeat", t.RepeatCount), new XElement(Ca + "Speed", t.Duration.ToString(CultureInfo.InvariantCulture)),
                new XElement(Ca + "Delay", t.TriggerDelayTime.ToString(CultureInfo.InvariantCulture)),
                new XElement(Ca + "Direction", (int)e.EffectParameters.Direction));
            if (e.Paragraph > 0) x.Add(new XElement(Ca + "ParagraphIndex", e.Paragraph));
            x.Add(new XElement(Ca + "EffectAppliedTo", e.Paragraph > 0 ? "Text" : "Shape"));
            return x;
        }
    }
}
