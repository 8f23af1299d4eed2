// Stands in for PowerPoint's interop assembly (Microsoft.Office.Interop.PowerPoint): reads the .pptx behind
// Presentations.Open with DocumentFormat.OpenXml. Positions are EMU in the file and points here (12700 EMU a
// point); slide ids and shape ids are the file's own.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Core;
using P = DocumentFormat.OpenXml.Presentation;
using D = DocumentFormat.OpenXml.Drawing;

namespace Microsoft.Office.Interop.PowerPoint
{
    // Default text of one outline level: its run and paragraph formats.
    internal class Level
    {
        public RunFmt F = new RunFmt(); public ParaFmt P = new ParaFmt();
        public Level Clone() => new Level { F = F.Clone(), P = P.Clone() };
    }

    internal static partial class Pptx
    {
        const float Emu = 12700f;
        const string NsR = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        static readonly XNamespace a = "http://schemas.openxmlformats.org/drawingml/2006/main",
            p = "http://schemas.openxmlformats.org/presentationml/2006/main", r = NsR;

        static readonly string[] Layouts = { null, "title", "tx", "twoColTx", "tbl", "txAndChart", "chartAndTx", "dgm", "chart", "txAndClipArt",
            "clipArtAndTx", "titleOnly", "blank", "txAndObj", "objAndTx", "objOnly", "obj", "txAndMedia", "mediaAndTx", "objOverTx", "txOverObj",
            "txAndTwoObj", "twoObjAndTx", "twoObjOverTx", "fourObj", "vertTx", "clipArtAndVertTx", "vertTitleAndTx", "vertTitleAndTxOverChart",
            "twoObj", "objAndTwoObj", "twoObjAndObj", "cust", "secHead", "twoTxTwoObj", "objTx", "picTx" };
        static readonly string[] Placeholders = { null, "title", "body", "ctrTitle", "subTitle", "title", "body", "obj", "chart", "clipArt",
            "media", "dgm", "tbl", "sldNum", "hdr", "ftr", "dt", "obj", "pic" };
        static readonly Dictionary<string, MsoAutoShapeType> Geometries = new Dictionary<string, MsoAutoShapeType>
        {
            ["rect"] = MsoAutoShapeType.msoShapeRectangle, ["parallelogram"] = MsoAutoShapeType.msoShapeParallelogram,
            ["trapezoid"] = MsoAutoShapeType.msoShapeTrapezoid, ["diamond"] = MsoAutoShapeType.msoShapeDiamond,
            ["roundRect"] = MsoAutoShapeType.msoShapeRoundedRectangle, ["octagon"] = MsoAutoShapeType.msoShapeOctagon,
            ["triangle"] = MsoAutoShapeType.msoShapeIsoscelesTriangle, ["rtTriangle"] = MsoAutoShapeType.msoShapeRightTriangle,
            ["ellipse"] = MsoAutoShapeType.msoShapeOval, ["hexagon"] = MsoAutoShapeType.msoShapeHexagon, ["plus"] = MsoAutoShapeType.msoShapeCross,
            ["pentagon"] = MsoAutoShapeType.msoShapeRegularPentagon, ["can"] = MsoAutoShapeType.msoShapeCan, ["cube"] = MsoAutoShapeType.msoShapeCube,
            ["heart"] = MsoAutoShapeType.msoShapeHeart, ["rightArrow"] = MsoAutoShapeType.msoShapeRightArrow, ["leftArrow"] = MsoAutoShapeType.msoShapeLeftArrow,
            ["upArrow"] = MsoAutoShapeType.msoShapeUpArrow, ["downArrow"] = MsoAutoShapeType.msoShapeDownArrow, ["homePlate"] = MsoAutoShapeType.msoShapePentagon,
            ["star5"] = MsoAutoShapeType.msoShape5pointStar,
        };
        static readonly Dictionary<string, PpEntryEffect> Transitions = new Dictionary<string, PpEntryEffect>
        {
            ["cut"] = PpEntryEffect.ppEffectCut, ["fade"] = PpEntryEffect.ppEffectFade, ["dissolve"] = PpEntryEffect.ppEffectDissolve,
            ["random"] = PpEntryEffect.ppEffectRandom, ["wipe"] = PpEntryEffect.ppEffectWipeLeft, ["push"] = PpEntryEffect.ppEffectPushLeft,
            ["cover"] = PpEntryEffect.ppEffectCoverLeft, ["split"] = PpEntryEffect.ppEffectSplitHorizontalOut,
        };
        static readonly Dictionary<string, PpActionType> Jumps = new Dictionary<string, PpActionType>
        {
            ["firstslide"] = PpActionType.ppActionFirstSlide, ["lastslide"] = PpActionType.ppActionLastSlide, ["nextslide"] = PpActionType.ppActionNextSlide,
            ["previousslide"] = PpActionType.ppActionPreviousSlide, ["lastslideviewed"] = PpActionType.ppActionLastSlideViewed, ["endshow"] = PpActionType.ppActionEndShow,
        };

        // ---------- the element tree, by local name ----------
        static OpenXmlElement K(OpenXmlElement e, params string[] path)
        {
            foreach (var n in path) e = e?.ChildElements.FirstOrDefault(c => c.LocalName == n);
            return e;
        }
        static IEnumerable<OpenXmlElement> Ks(OpenXmlElement e, string n) => e == null ? Enumerable.Empty<OpenXmlElement>() : e.ChildElements.Where(c => c.LocalName == n);
        static string At(OpenXmlElement e, string n, string ns = "") => e?.GetAttributes().FirstOrDefault(x => x.LocalName == n && x.NamespaceUri == ns).Value;
        static string RId(OpenXmlElement e, string n = "id") => At(e, n, NsR);
        static float? Num(string s) => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : (float?)null;
        static bool On(string s) => s == "1" || s == "true";

        // Children, taking a markup-compatibility block's fallback (or its choice).
        static IEnumerable<OpenXmlElement> Kids(OpenXmlElement e)
        {
            foreach (var c in e.ChildElements)
                if (c.LocalName == "AlternateContent")
                {
                    var alt = K(c, "Fallback") ?? K(c, "Choice");
                    if (alt != null) foreach (var x in Kids(alt)) yield return x;
                }
                else yield return c;
        }

        // ---------- colours ----------
        internal static string MapName(string n)
        {
            switch (n) { case "bg1": return "lt1"; case "tx1": return "dk1"; case "bg2": return "lt2"; case "tx2": return "dk2"; default: return n; }
        }

        internal static int SchemeRgb(Master m, string name)
        {
            name = m.ClrMap.TryGetValue(name ?? "", out var mapped) ? mapped : MapName(name);
            return m.Scheme.TryGetValue(name ?? "", out var v) ? v : name == "lt1" ? 0xFFFFFF : 0;
        }

        static int Hex(string h) { int v = int.Parse(h, NumberStyles.HexNumber); return ((v >> 16) & 0xFF) | (v & 0xFF00) | ((v & 0xFF) << 16); }
        static string Hex(int v) => ((v & 0xFF) << 16 | (v & 0xFF00) | ((v >> 16) & 0xFF)).ToString("X6");

        // The colour in a fill (solidFill, a style reference ...): Office RGB and transparency; null if none.
        static (int rgb, float alpha)? Color(OpenXmlElement fill, Master m)
        {
            var c = fill?.ChildElements.FirstOrDefault(x => x.LocalName.EndsWith("Clr"));
            if (c == null) return null;
            int rgb;
            switch (c.LocalName)
            {
                case "srgbClr": rgb = Hex(At(c, "val")); break;
                case "schemeClr": rgb = SchemeRgb(m, At(c, "val")); break;
                // A system colour takes the file's stored lastClr value, or black when that is
                // missing, rather than the current system colour PowerPoint would use.
                case "sysClr": rgb = Hex(At(c, "lastClr") ?? "000000"); break;
                case "prstClr": var k = System.Drawing.Color.FromName(At(c, "val")); rgb = k.R | k.G << 8 | k.B << 16; break;
                default: return null;
            }
            float mod = (Num(At(K(c, "lumMod"), "val")) ?? 100000) / 100000, off = (Num(At(K(c, "lumOff"), "val")) ?? 0) / 100000;
            if (mod != 1 || off != 0) rgb = Luminance(rgb, mod, off);
            return (rgb, 1 - (Num(At(K(c, "alpha"), "val")) ?? 100000) / 100000);
        }

        static int Luminance(int rgb, float mod, float off)
        {
            var k = Render.Rgb(rgb);
            float h = k.GetHue(), s = k.GetSaturation(), l = Math.Max(0, Math.Min(1, k.GetBrightness() * mod + off));
            float q = l < 0.5f ? l * (1 + s) : l + s - l * s, p0 = 2 * l - q;
            int Ch(float t)
            {
                t = (t % 1 + 1) % 1;
                float v = t < 1 / 6f ? p0 + (q - p0) * 6 * t : t < 0.5f ? q : t < 2 / 3f ? p0 + (q - p0) * (2 / 3f - t) * 6 : p0;
                return (int)Math.Round(v * 255);
            }
            return Ch(h / 360 + 1 / 3f) | Ch(h / 360) << 8 | Ch(h / 360 - 1 / 3f) << 16;
        }

        // ---------- reading ----------
        class Ctx
        {
            public OpenXmlPart Part; public Master M;
            public List<List<Shape>> Inherit = new List<List<Shape>>();
            public Dictionary<OpenXmlPart, (int id, int index, string title)> Slides;
        }

        internal static Presentation Read(string file, bool readOnly)
        {
            var pr = new Presentation { readOnly = readOnly };
            pr.SetName(Path.GetFullPath(file));
            using (var doc = PresentationDocument.Open(file, false))
            {
                var pp = doc.PresentationPart; var pres = pp.Presentation;
                var sz = K(pres, "sldSz");
                if (sz != null) { pr.PageSetup.SlideWidth = Num(At(sz, "cx")).Value / Emu; pr.PageSetup.SlideHeight = Num(At(sz, "cy")).Value / Emu; }
                pr.PageSetup.FirstSlideNumber = (int)(Num(At(pres, "firstSlideNum")) ?? 1);
                pr.Tags = ReadTags(pp, K(pres, "custDataLst"));
                var slideParts = Ks(K(pres, "sldIdLst"), "sldId").Select(s => (id: int.Parse(At(s, "id")), part: (SlidePart)pp.GetPartById(RId(s)))).ToList();
                var slides = new Dictionary<OpenXmlPart, (int, int, string)>();
                for (int i = 0; i < slideParts.Count; i++) slides[slideParts[i].part] = (slideParts[i].id, i + 1, Title(slideParts[i].part));
                var layouts = new Dictionary<OpenXmlPart, CustomLayout>();
                foreach (var mid in Ks(K(pres, "sldMasterIdLst"), "sldMasterId"))
                {
                    var mp = (SlideMasterPart)pp.GetPartById(RId(mid));
                    var d = new Design(pr); var m = d.SlideMaster;
                    ReadTheme(d, mp.ThemePart);
                    foreach (var x in K(mp.SlideMaster, "clrMap")?.GetAttributes() ?? Enumerable.Empty<OpenXmlAttribute>()) m.ClrMap[x.LocalName] = x.Value;
                    ReadStyles(m, K(mp.SlideMaster, "txStyles"));
                    var c = new Ctx { Part = mp, M = m, Slides = slides };
                    var cSld = K(mp.SlideMaster, "cSld");
                    m.BackRgb = Back(cSld, m);
                    ReadTree(K(cSld, "spTree"), m, m.Items, null, c, Xf.Id);
                    ReadTiming(K(mp.SlideMaster, "timing"), m);
                    foreach (var lid in Ks(K(mp.SlideMaster, "sldLayoutIdLst"), "sldLayoutId"))
                    {
                        var lp = (SlideLayoutPart)mp.GetPartById(RId(lid));
                        var lSld = K(lp.SlideLayout, "cSld");
                        int type = Array.IndexOf(Layouts, At(lp.SlideLayout, "type") ?? "cust");
                        var l = new CustomLayout(m) { Name = At(lSld, "name") ?? "", Type = type > 0 ? (PpSlideLayout)type : PpSlideLayout.ppLayoutCustom };
                        var lc = new Ctx { Part = lp, M = m, Slides = slides, Inherit = { m.Items } };
                        l.BackRgb = Back(lSld, m);
                        if (At(lp.SlideLayout, "showMasterSp") is string msp && !On(msp)) l.DisplayMasterShapes = MsoTriState.msoFalse;
                        ReadTree(K(lSld, "spTree"), l, l.Items, null, lc, Xf.Id);
                        ReadTiming(K(lp.SlideLayout, "timing"), l);
                        m.Layouts.Add(l); layouts[lp] = l;
                    }
                    pr.DesignList.Add(d);
                }
                foreach (var (id, sp) in slideParts)
                {
                    var s = new Slide(pr) { SlideID = id };
                    // A slide whose layout part is not among the masters' layouts gets the Blank
                    // layout of the first design.
                    s.CustomLayout = sp.SlideLayoutPart != null && layouts.TryGetValue(sp.SlideLayoutPart, out var l) ? l : pr.DesignList[0].SlideMaster.LayoutFor(PpSlideLayout.ppLayoutBlank);
                    var cSld = K(sp.Slide, "cSld");
                    s.Name = At(cSld, "name") is string n && n != "" ? n : "Slide" + (pr.SlideList.Count + 1);
                    if (At(sp.Slide, "show") is string show && !On(show)) s.SlideShowTransition.Hidden = MsoTriState.msoTrue;
                    if (At(sp.Slide, "showMasterSp") is string msp && !On(msp)) s.DisplayMasterShapes = MsoTriState.msoFalse;
                    var c = new Ctx { Part = sp, M = s.Master, Slides = slides, Inherit = { s.CustomLayout.Items, s.Master.Items } };
                    s.BackRgb = Back(cSld, s.Master);
                    ReadTree(K(cSld, "spTree"), s, s.Items, null, c, Xf.Id);
                    s.Tags = ReadTags(sp, K(cSld, "custDataLst"));
                    ReadTransition(s, sp.Slide);
                    ReadTiming(K(sp.Slide, "timing"), s);
                    var notes = sp.NotesSlidePart?.NotesSlide;
                    if (notes != null)
                    {
                        // Only the plain text of the notes body placeholder is kept, with its
                        // paragraphs joined by carriage returns. Its run and paragraph formats are
                        // dropped, unlike PowerPoint's notes page, which keeps them.
                        var body = K(notes, "cSld", "spTree")?.Descendants().FirstOrDefault(e => e.LocalName == "sp" && At(e.Descendants().FirstOrDefault(x => x.LocalName == "ph"), "type") == "body");
                        var text = body == null ? "" : string.Join("\r", Ks(K(body, "txBody"), "p").Select(q => string.Concat(q.Descendants().Where(x => x.LocalName == "t").Select(x => x.InnerText))));
                        if (text != "") { var st = s.NotesPage.Shapes[2].Story; st.Replace(0, st.Text.Length, text); }
                    }
                    pr.SlideList.Add(s);
                    pr.MaxSlideId = Math.Max(pr.MaxSlideId, id);
                }
                if (pr.DesignList.Count == 0) AddBlankDesign(pr);
            }
            pr.Saved = MsoTriState.msoTrue;
            return pr;
        }

        static string Title(SlidePart sp)
        {
            var t = sp.Slide.Descendants().FirstOrDefault(e => e.LocalName == "sp" && (At(e.Descendants().FirstOrDefault(x => x.LocalName == "ph"), "type") is string ty) && (ty == "title" || ty == "ctrTitle"));
            return t == null ? "" : string.Concat(t.Descendants().Where(x => x.LocalName == "t").Select(x => x.InnerText));
        }

        static void ReadTheme(Design d, ThemePart tp)
        {
            var m = d.SlideMaster;
            d.Name = At(tp?.Theme, "name") ?? "Office Theme";
            var el = K(tp?.Theme, "themeElements");
            foreach (var c in K(el, "clrScheme")?.ChildElements ?? Enumerable.Empty<OpenXmlElement>())
                if (Color(c, m) is var v && v != null) m.Scheme[c.LocalName] = v.Value.rgb;
            m.MajorFont = At(K(el, "fontScheme", "majorFont", "latin"), "typeface") ?? m.MajorFont;
            m.MinorFont = At(K(el, "fontScheme", "minorFont", "latin"), "typeface") ?? m.MinorFont;
            DefaultStyles(m);
        }

        internal static void DefaultStyles(Master m)
        {
            Level L(float size, string font, bool bullet, PpParagraphAlignment al) =>
                new Level { F = new RunFmt { Size = size, Name = font, Rgb = SchemeRgb(m, "tx1") }, P = new ParaFmt { Bullet = bullet, Align = al } };
            float[] body = { 28, 24, 20, 18, 18, 18, 18, 18, 18 };
            m.Title = Enumerable.Range(0, 9).Select(i => L(44, m.MajorFont, false, PpParagraphAlignment.ppAlignLeft)).ToArray();
            m.Body = Enumerable.Range(0, 9).Select(i => L(body[i], m.MinorFont, true, PpParagraphAlignment.ppAlignLeft)).ToArray();
            m.Other = Enumerable.Range(0, 9).Select(i => L(18, m.MinorFont, false, PpParagraphAlignment.ppAlignLeft)).ToArray();
            for (int i = 0; i < 9; i++) m.Title[i].P.Level = m.Body[i].P.Level = m.Other[i].P.Level = i + 1;
        }

        static void ReadStyles(Master m, OpenXmlElement tx)
        {
            m.Title = ApplyList(m.Title, K(tx, "titleStyle"), m);
            m.Body = ApplyList(m.Body, K(tx, "bodyStyle"), m);
            m.Other = ApplyList(m.Other, K(tx, "otherStyle"), m);
        }

        // A list style (lvl1pPr ... lvl9pPr) over the levels it inherits.
        static Level[] ApplyList(Level[] from, OpenXmlElement list, Master m)
        {
            var l = from.Select(x => x.Clone()).ToArray();
            for (int i = 0; i < 9; i++)
            {
                var pPr = K(list, "lvl" + (i + 1) + "pPr");
                if (pPr == null) continue;
                ApplyPara(l[i].P, pPr);
                ApplyRun(l[i].F, K(pPr, "defRPr"), m);
            }
            return l;
        }

        static void ApplyPara(ParaFmt f, OpenXmlElement pPr)
        {
            if (pPr == null) return;
            switch (At(pPr, "algn")) { case "l": f.Align = PpParagraphAlignment.ppAlignLeft; break; case "ctr": f.Align = PpParagraphAlignment.ppAlignCenter; break;
                case "r": f.Align = PpParagraphAlignment.ppAlignRight; break; case "just": f.Align = PpParagraphAlignment.ppAlignJustify; break; case "dist": f.Align = PpParagraphAlignment.ppAlignDistribute; break; }
            if (Num(At(pPr, "lvl")) is float lvl) f.Level = (int)lvl + 1;
            if (At(pPr, "rtl") is string rtl) f.Direction = On(rtl) ? MsoTextDirection.msoTextDirectionRightToLeft : MsoTextDirection.msoTextDirectionLeftToRight;
            if (K(pPr, "buNone") != null) f.Bullet = false;
            if (K(pPr, "buChar") is OpenXmlElement bu) { f.Bullet = true; if (At(bu, "char") is string ch && ch.Length > 0) f.BulletChar = char.ConvertToUtf32(ch, 0); }
            if (K(pPr, "buAutoNum") != null) f.Bullet = true;
            if (Num(At(K(pPr, "spcBef", "spcPts"), "val")) is float b) f.SpaceBefore = b / 100;
            if (Num(At(K(pPr, "spcAft", "spcPts"), "val")) is float af) f.SpaceAfter = af / 100;
            if (Num(At(K(pPr, "lnSpc", "spcPct"), "val")) is float ls) f.SpaceWithin = ls / 100000;
        }

        static void ApplyRun(RunFmt f, OpenXmlElement rPr, Master m)
        {
            if (rPr == null) return;
            if (Num(At(rPr, "sz")) is float sz) f.Size = sz / 100;
            if (At(rPr, "b") is string b) f.Bold = On(b);
            if (At(rPr, "i") is string i) f.Italic = On(i);
            if (At(rPr, "u") is string u) f.Underline = u != "none";
            if (At(rPr, "cap") is string cap) f.Caps = cap == "all" ? 1 : cap == "small" ? 2 : 0;
            if (Num(At(rPr, "baseline")) is float bl) f.BaselineOffset = bl / 100000;
            if (At(rPr, "lang") is string lang) try { f.Lang = (MsoLanguageID)new CultureInfo(lang).LCID; } catch (CultureNotFoundException) { }
            if (Color(K(rPr, "solidFill"), m) is var c && c != null) { f.Rgb = c.Value.rgb; f.Alpha = c.Value.alpha; }
            // Theme font references other than +mj-lt and +mn-lt, such as the East Asian or
            // complex-script theme fonts, resolve to null. The run then keeps its inherited name
            // instead of the theme's font, which PowerPoint would resolve.
            string Font(string t) => t == "+mj-lt" ? m.MajorFont : t == "+mn-lt" ? m.MinorFont : t != null && t.StartsWith("+") ? null : t;
            if (Font(At(K(rPr, "latin"), "typeface")) is string lt) f.Name = lt;
            if (Font(At(K(rPr, "ea"), "typeface")) is string ea && ea != "") f.NameFarEast = ea;
            if (Font(At(K(rPr, "cs"), "typeface")) is string cs && cs != "") f.NameComplexScript = cs;
        }

        // Maps a group's child coordinates (EMU) to the slide's: x' = Ax * x + Bx.
        struct Xf
        {
            public double Ax, Bx, Ay, By;
            public static Xf Id => new Xf { Ax = 1, Ay = 1 };
            public Xf Group(OpenXmlElement xfrm)
            {
                double ox = Num(At(K(xfrm, "off"), "x")) ?? 0, oy = Num(At(K(xfrm, "off"), "y")) ?? 0, ex = Num(At(K(xfrm, "ext"), "cx")) ?? 0, ey = Num(At(K(xfrm, "ext"), "cy")) ?? 0;
                double cx = Num(At(K(xfrm, "chOff"), "x")) ?? ox, cy = Num(At(K(xfrm, "chOff"), "y")) ?? oy, cex = Num(At(K(xfrm, "chExt"), "cx")) ?? ex, cey = Num(At(K(xfrm, "chExt"), "cy")) ?? ey;
                double sx = cex == 0 ? 1 : ex / cex, sy = cey == 0 ? 1 : ey / cey;
                return new Xf { Ax = Ax * sx, Bx = Ax * (ox - cx * sx) + Bx, Ay = Ay * sy, By = Ay * (oy - cy * sy) + By };
            }
        }

        static void ReadTree(OpenXmlElement tree, IShapeHost host, List<Shape> into, Shape group, Ctx c, Xf xf)
        {
            if (tree == null) return;
            foreach (var e in Kids(tree))
            {
                Shape s; OpenXmlElement nv, spPr, xfrm;
                switch (e.LocalName)
                {
                    case "sp": s = new Shape(host, MsoShapeType.msoAutoShape).WithText(); nv = K(e, "nvSpPr"); spPr = K(e, "spPr"); xfrm = K(spPr, "xfrm"); break;
                    case "pic": s = new Shape(host, MsoShapeType.msoPicture); nv = K(e, "nvPicPr"); spPr = K(e, "spPr"); xfrm = K(spPr, "xfrm"); break;
                    case "cxnSp": s = new Shape(host, MsoShapeType.msoLine); nv = K(e, "nvCxnSpPr"); spPr = K(e, "spPr"); xfrm = K(spPr, "xfrm"); break;
                    case "graphicFrame": s = new Shape(host, MsoShapeType.msoEmbeddedOLEObject); nv = K(e, "nvGraphicFramePr"); spPr = null; xfrm = K(e, "xfrm"); break;
                    case "grpSp": s = new Shape(host, MsoShapeType.msoGroup); nv = K(e, "nvGrpSpPr"); spPr = K(e, "grpSpPr"); xfrm = K(spPr, "xfrm"); break;
                    default: continue;
                }
                var cNvPr = K(nv, "cNvPr"); var nvPr = K(nv, "nvPr");
                s.Id = (int)(Num(At(cNvPr, "id")) ?? 0);
                s.Name = At(cNvPr, "name") ?? "";
                if (On(At(cNvPr, "hidden"))) s.Visible = MsoTriState.msoFalse;
                if (K(cNvPr, "hlinkClick") is OpenXmlElement h) s.Click = Link(h, c);
                s.Tags = ReadTags(c.Part, K(nvPr, "custDataLst"));
                Shape parent = null;
                if (K(nvPr, "ph") is OpenXmlElement ph)
                {
                    s.IsPlaceholder = true;
                    // A placeholder type missing from the Placeholders list gives index -1, which
                    // is raised to 1, so it reads as a title placeholder. PowerPoint instead
                    // reports the kind the file names.
                    s.PhType = (PpPlaceholderType)Math.Max(1, Array.IndexOf(Placeholders, At(ph, "type") ?? "obj"));
                    s.PhIndex = (uint)(Num(At(ph, "idx")) ?? 0);
                    if (s.Type == MsoShapeType.msoAutoShape) s.Type = MsoShapeType.msoPlaceholder;
                    parent = FindPlaceholder(c, s);
                }
                if (e.LocalName == "sp" && On(At(K(nv, "cNvSpPr"), "txBox"))) { s.Type = MsoShapeType.msoTextBox; s.IsTextBox = true; }
                if (e.LocalName == "graphicFrame")
                {
                    var uri = At(K(e, "graphic", "graphicData"), "uri") ?? "";
                    // A linked OLE frame also reads as msoEmbeddedOLEObject here, where PowerPoint
                    // reports msoLinkedOLEObject.
                    s.Type = uri.EndsWith("/table") ? MsoShapeType.msoTable : uri.EndsWith("/chart") ? MsoShapeType.msoChart : uri.EndsWith("/diagram") ? MsoShapeType.msoSmartArt : MsoShapeType.msoEmbeddedOLEObject;
                    if (s.Type == MsoShapeType.msoChart) s.ChartData = ReadChart(c.Part, K(e, "graphic", "graphicData"));
                }
                if (xfrm != null)
                {
                    double x = Num(At(K(xfrm, "off"), "x")) ?? 0, y = Num(At(K(xfrm, "off"), "y")) ?? 0, w = Num(At(K(xfrm, "ext"), "cx")) ?? 0, hh = Num(At(K(xfrm, "ext"), "cy")) ?? 0;
                    s.Place((float)((xf.Ax * x + xf.Bx) / Emu), (float)((xf.Ay * y + xf.By) / Emu), (float)(xf.Ax * w / Emu), (float)(xf.Ay * hh / Emu));
                    s.Rotation = (Num(At(xfrm, "rot")) ?? 0) / 60000;
                    if (On(At(xfrm, "flipH"))) s.HorizontalFlip = MsoTriState.msoTrue;
                    if (On(At(xfrm, "flipV"))) s.VerticalFlip = MsoTriState.msoTrue;
                }
                else if (parent != null) s.Place(parent.Left, parent.Top, parent.Width, parent.Height);
                if (K(spPr, "prstGeom") is OpenXmlElement geo)
                {
                    s.Geometry = At(geo, "prst");
                    s.AutoShapeType = Geometries.TryGetValue(s.Geometry ?? "", out var t) ? t : MsoAutoShapeType.msoShapeNotPrimitive;
                    if (s.Geometry == "line" && s.Type == MsoShapeType.msoAutoShape) s.Type = MsoShapeType.msoLine;
                }
                else if (K(spPr, "custGeom") != null) { s.AutoShapeType = MsoAutoShapeType.msoShapeNotPrimitive; if (s.Type == MsoShapeType.msoAutoShape) s.Type = MsoShapeType.msoFreeform; }
                ReadFillAndLine(s, spPr, K(e, "style"), c.M);
                if (e.LocalName == "pic") ReadPicture(s, e, nvPr, c);
                if (e.LocalName == "grpSp") ReadTree(e, host, s.Children, s, c, xf.Group(xfrm));
                s.Levels = parent?.Levels ?? (s.IsPlaceholder ? Titled(s) ? c.M.Title : Bodied(s) ? c.M.Body : c.M.Other : c.M.Other);
                if (s.Story != null) ReadText(s, K(e, "txBody"), K(e, "style"), parent, c.M);
                s.GroupParent = group;
                into.Add(s);
            }
        }

        /// <summary>
        /// Only the axes are read: their kind, primary or secondary group, gridlines and title
        /// text. Series, data and the chart type are not read, so this chart answers fewer
        /// questions than PowerPoint's.
        /// </summary>
        static Chart ReadChart(OpenXmlPart part, OpenXmlElement data)
        {
            var chart = new Chart();
            var id = RId(data?.ChildElements.FirstOrDefault(x => x.LocalName == "chart"));
            if (id == null || !(part.GetPartById(id) is ChartPart cp)) return chart;
            var plot = cp.ChartSpace.Descendants().FirstOrDefault(x => x.LocalName == "plotArea");
            foreach (var ax in plot?.ChildElements.Where(x => x.LocalName.EndsWith("Ax")) ?? Enumerable.Empty<OpenXmlElement>())
            {
                var type = ax.LocalName == "valAx" ? XlAxisType.xlValue : ax.LocalName == "serAx" ? XlAxisType.xlSeriesAxis : XlAxisType.xlCategory;
                chart.L.Add(new ChartAxis
                {
                    Type = type, Group = chart.L.Any(x => x.Type == type) ? XlAxisGroup.xlSecondary : XlAxisGroup.xlPrimary,
                    HasMajorGridlines = K(ax, "majorGridlines") != null, HasMinorGridlines = K(ax, "minorGridlines") != null,
                    Caption = string.Concat((K(ax, "title")?.Descendants() ?? Enumerable.Empty<OpenXmlElement>()).Where(x => x.LocalName == "t").Select(x => x.InnerText)),
                });
            }
            return chart;
        }

        static bool Titled(Shape s) => s.PhType == PpPlaceholderType.ppPlaceholderTitle || s.PhType == PpPlaceholderType.ppPlaceholderCenterTitle;
        static bool Bodied(Shape s) => s.PhType == PpPlaceholderType.ppPlaceholderBody || s.PhType == PpPlaceholderType.ppPlaceholderObject || s.PhType == PpPlaceholderType.ppPlaceholderSubtitle;

        // The layout's (then the master's) placeholder a slide's placeholder follows: same index, else same kind.
        static Shape FindPlaceholder(Ctx c, Shape s)
        {
            foreach (var l in c.Inherit)
            {
                var f = (s.PhIndex != 0 ? l.FirstOrDefault(x => x.IsPlaceholder && x.PhIndex == s.PhIndex) : null)
                    ?? l.FirstOrDefault(x => x.IsPlaceholder && (x.PhType == s.PhType || Titled(x) && Titled(s) || Bodied(x) && Bodied(s)));
                if (f != null) return f;
            }
            return null;
        }

        static void ReadFillAndLine(Shape s, OpenXmlElement spPr, OpenXmlElement style, Master m)
        {
            // A gradient is reduced to the colour of its first stop. The other stops and the
            // gradient's angle are not kept.
            var fill = K(spPr, "solidFill") ?? K(spPr, "gradFill")?.Descendants().FirstOrDefault(x => x.LocalName == "gs");
            if (fill != null) { s.Fill.Visible = MsoTriState.msoTrue; Set(s.Fill, Color(fill, m)); }
            else if (K(spPr, "blipFill") != null || K(spPr, "pattFill") != null) s.Fill.Visible = MsoTriState.msoTrue;
            else if (K(spPr, "noFill") == null && K(style, "fillRef") is OpenXmlElement fr && Num(At(fr, "idx")) > 0) { s.Fill.Visible = MsoTriState.msoTrue; Set(s.Fill, Color(fr, m)); }
            var ln = K(spPr, "ln");
            if (Num(At(ln, "w")) is float w) s.Line.Weight = w / Emu;
            if (K(ln, "noFill") != null) s.Line.Visible = MsoTriState.msoFalse;
            else if (K(ln, "solidFill") is OpenXmlElement lf) { s.Line.Visible = MsoTriState.msoTrue; var c = Color(lf, m); if (c != null) { s.Line.ForeColor.RGB = c.Value.rgb; s.Line.Transparency = c.Value.alpha; } }
            else if (K(style, "lnRef") is OpenXmlElement lr && Num(At(lr, "idx")) > 0) { s.Line.Visible = MsoTriState.msoTrue; if (Color(lr, m) is var c && c != null) s.Line.ForeColor.RGB = c.Value.rgb; }
        }

        static void Set(FillFormat f, (int rgb, float alpha)? c) { if (c != null) { f.ForeColor.RGB = c.Value.rgb; f.Transparency = c.Value.alpha; } }

        static void ReadPicture(Shape s, OpenXmlElement pic, OpenXmlElement nvPr, Ctx c)
        {
            if (RId(K(pic, "blipFill", "blip"), "embed") is string id && c.Part.GetPartById(id) is ImagePart ip)
                using (var st = ip.GetStream()) using (var ms = new MemoryStream()) { st.CopyTo(ms); s.Image = ms.ToArray(); s.ImageType = ip.ContentType; }
            var media = K(nvPr, "videoFile") ?? K(nvPr, "audioFile");
            if (media == null) return;
            s.Type = MsoShapeType.msoMedia;
            var rid = RId(media, "link");
            var ext = c.Part.ExternalRelationships.FirstOrDefault(x => x.Id == rid);
            if (ext != null) { s.MediaFile = ext.Uri.OriginalString; s.MediaLinked = true; }
            else
            {
                var dr = c.Part.DataPartReferenceRelationships.FirstOrDefault(x => x.Id == rid);
                s.MediaFile = dr?.Uri.OriginalString ?? (media.LocalName == "videoFile" ? "video.mp4" : "audio.wav");
            }
        }

        static Hyperlink Link(OpenXmlElement h, Ctx c)
        {
            var l = new Hyperlink();
            string action = At(h, "action") ?? "", rid = RId(h);
            if (action.StartsWith("ppaction://hlinkshowjump?jump="))
            {
                if (Jumps.TryGetValue(action.Substring(30), out var j)) l.Action = j;
            }
            else if (action.StartsWith("ppaction://hlinksldjump") && rid != null)
            {
                if (c.Slides.TryGetValue(c.Part.GetPartById(rid), out var t)) l.SubAddress = t.id + "," + t.index + "," + t.title;
            }
            else if (rid != null && c.Part.HyperlinkRelationships.FirstOrDefault(x => x.Id == rid) is HyperlinkRelationship hr)
            {
                var u = hr.Uri.OriginalString; int k = u.IndexOf('#');
                l.Address = k < 0 ? u : u.Substring(0, k); l.SubAddress = k < 0 ? "" : u.Substring(k + 1);
            }
            l.ScreenTip = At(h, "tooltip") ?? "";
            return l;
        }

        static void ReadText(Shape s, OpenXmlElement txBody, OpenXmlElement style, Shape parent, Master m)
        {
            if (parent != null) { s.Anchor = parent.Anchor; s.WordWrap = parent.WordWrap; s.Margins = (float[])parent.Margins.Clone(); s.AutoSize = parent.AutoSize; }
            var bp = K(txBody, "bodyPr");
            if (At(bp, "wrap") is string wrap) s.WordWrap = wrap != "none";
            switch (At(bp, "anchor")) { case "t": s.Anchor = MsoVerticalAnchor.msoAnchorTop; break; case "ctr": s.Anchor = MsoVerticalAnchor.msoAnchorMiddle; break; case "b": s.Anchor = MsoVerticalAnchor.msoAnchorBottom; break; }
            string[] ins = { "lIns", "tIns", "rIns", "bIns" };
            for (int i = 0; i < 4; i++) if (Num(At(bp, ins[i])) is float v) s.Margins[i] = v / Emu;
            if (K(bp, "spAutoFit") != null) s.AutoSize = MsoAutoSize.msoAutoSizeShapeToFitText;
            else if (K(bp, "normAutofit") != null) s.AutoSize = MsoAutoSize.msoAutoSizeTextToFitShape;
            switch (At(bp, "vert"))
            {
                case "vert": s.Orientation = MsoTextOrientation.msoTextOrientationDownward; break;
                case "vert270": s.Orientation = MsoTextOrientation.msoTextOrientationUpward; break;
                case "eaVert": s.Orientation = MsoTextOrientation.msoTextOrientationVerticalFarEast; break;
                case "wordArtVert": s.Orientation = MsoTextOrientation.msoTextOrientationVertical; break;
            }
            s.Levels = ApplyList(s.Levels, K(txBody, "lstStyle"), m);
            if (Color(K(style, "fontRef"), m) is var fc && fc != null) foreach (var l in s.Levels) l.F.Rgb = fc.Value.rgb;
            var st = s.Story;
            st.DefaultFmt = s.Levels[0].F.Clone();
            st.Paras.Clear();
            var paras = Ks(txBody, "p").ToList();
            for (int i = 0; i < paras.Count; i++)
            {
                var pPr = K(paras[i], "pPr");
                int lvl = Math.Min(8, (int)(Num(At(pPr, "lvl")) ?? 0));
                var pf = s.Levels[lvl].P.Clone(); pf.Level = lvl + 1;
                ApplyPara(pf, pPr);
                st.Paras.Add(pf);
                RunFmt last = null;
                foreach (var r in paras[i].ChildElements)
                {
                    if (r.LocalName != "r" && r.LocalName != "br" && r.LocalName != "fld") continue;
                    var f = s.Levels[lvl].F.Clone();
                    ApplyRun(f, K(r, "rPr"), m);
                    // A field run keeps the text stored in the file, so a date or slide-number
                    // field does not update as PowerPoint's does.
                    st.Runs.Add(new Run(r.LocalName == "br" ? "\v" : K(r, "t")?.InnerText ?? "", f));
                    last = f;
                }
                if (i < paras.Count - 1)
                {
                    var end = s.Levels[lvl].F.Clone();
                    if (K(paras[i], "endParaRPr") is OpenXmlElement ep) ApplyRun(end, ep, m); else if (last != null) end = last.Clone();
                    st.Runs.Add(new Run("\r", end));
                }
            }
            st.Runs.RemoveAll(x => x.Text.Length == 0);
            if (st.Paras.Count == 0) st.Paras.Add(s.Levels[0].P.Clone());
        }

        static int? Back(OpenXmlElement cSld, Master m)
        {
            var bg = K(cSld, "bg");
            if (bg == null) return null;
            var fill = K(bg, "bgPr", "solidFill") ?? K(bg, "bgPr", "gradFill")?.Descendants().FirstOrDefault(x => x.LocalName == "gs") ?? K(bg, "bgRef");
            return Color(fill, m)?.rgb;
        }

        static Tags ReadTags(OpenXmlPart part, OpenXmlElement custDataLst)
        {
            var t = new Tags();
            foreach (var tags in Ks(custDataLst, "tags"))
                if (part.GetPartById(RId(tags)) is UserDefinedTagsPart tp)
                    foreach (var tag in Ks(tp.TagList, "tag")) t.L.Add(new KeyValuePair<string, string>(At(tag, "name"), At(tag, "val")));
            return t;
        }

        static void ReadTransition(Slide s, OpenXmlElement sld)
        {
            var tr = sld.Descendants().FirstOrDefault(x => x.LocalName == "transition");
            if (tr == null) return;
            var t = s.SlideShowTransition;
            switch (At(tr, "spd")) { case "slow": t.Speed = PpTransitionSpeed.ppTransitionSpeedSlow; break; case "med": t.Speed = PpTransitionSpeed.ppTransitionSpeedMedium; break; }
            if (At(tr, "advClick") is string ac && !On(ac)) t.AdvanceOnClick = MsoTriState.msoFalse;
            if (Num(At(tr, "advTm")) is float tm) { t.AdvanceOnTime = MsoTriState.msoTrue; t.AdvanceTime = tm / 1000; }
            if (tr.GetAttributes().FirstOrDefault(x => x.LocalName == "dur").Value is string dur && Num(dur) is float d) t.Duration = d / 1000;
            var kind = tr.ChildElements.FirstOrDefault(x => x.LocalName != "sndAc" && x.LocalName != "extLst");
            // transitions without a counterpart here are read as a fade
            if (kind != null) t.EntryEffect = Transitions.TryGetValue(kind.LocalName, out var e) ? e : PpEntryEffect.ppEffectFade;
        }

        static void ReadTiming(OpenXmlElement timing, IShapeHost h)
        {
            if (timing == null) return;
            Shape ById(string id)
            {
                IEnumerable<Shape> all(IEnumerable<Shape> l) => l.SelectMany(x => new[] { x }.Concat(all(x.Children)));
                return all(h.Items).FirstOrDefault(x => x.Id.ToString() == id);
            }
            foreach (var ctn in timing.Descendants().Where(x => x.LocalName == "cTn"))
            {
                var type = At(ctn, "nodeType");
                if (type == "mainSeq") ReadSequence(ctn, h.Main, ById);
                else if (type == "interactiveSeq")
                {
                    var q = new Sequence(h) { Trigger = ById(At(K(ctn, "stCondLst", "cond", "tgtEl", "spTgt"), "spid")) };
                    ReadSequence(ctn, q, ById);
                    h.Interactive.Add(q);
                }
            }
        }

        static void ReadSequence(OpenXmlElement seq, Sequence q, Func<string, Shape> byId)
        {
            foreach (var e in K(seq, "childTnLst").Descendants().Where(x => x.LocalName == "cTn" && At(x, "presetClass") != null))
            {
                var tgt = e.Descendants().FirstOrDefault(x => x.LocalName == "spTgt");
                var shape = byId(At(tgt, "spid"));
                if (shape == null) continue;
                string cls = At(e, "presetClass"); int id = (int)(Num(At(e, "presetID")) ?? 0);
                var ef = new Effect(q, shape) { Exit = cls == "exit" ? MsoTriState.msoTrue : MsoTriState.msoFalse };
                // Only entrance and exit presets numbered up to 31 keep their effect. Emphasis,
                // motion-path and higher-numbered presets all become msoAnimEffectCustom, while
                // PowerPoint reports the preset's own effect.
                ef.EffectType = cls == "mediacall" ? (id == 2 ? MsoAnimEffect.msoAnimEffectMediaPause : id == 3 ? MsoAnimEffect.msoAnimEffectMediaStop : MsoAnimEffect.msoAnimEffectMediaPlay)
                    : (cls == "entr" || cls == "exit") && Enum.IsDefined(typeof(MsoAnimEffect), id) && id < 32 ? (MsoAnimEffect)id : MsoAnimEffect.msoAnimEffectCustom;
                var tm = ef.Timing;
                switch (At(e, "nodeType"))
                {
                    case "withEffect": tm.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious; break;
                    case "afterEffect": tm.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious; break;
                    default: tm.TriggerType = q.Trigger != null ? MsoAnimTriggerType.msoAnimTriggerOnShapeClick : MsoAnimTriggerType.msoAnimTriggerOnPageClick; break;
                }
                tm.TriggerShape = q.Trigger;
                tm.TriggerDelayTime = (Num(At(K(e, "stCondLst", "cond"), "delay")) ?? 0) / 1000;
                var durs = e.Descendants().Where(x => x.LocalName == "cTn").Select(x => Num(At(x, "dur"))).Where(x => x != null).ToList();
                tm.Duration = durs.Count > 0 ? durs.Max().Value / 1000 : 0.5f;
                if (At(e, "repeatCount") is string rc) tm.RepeatCount = rc == "indefinite" ? int.MaxValue : (int)((Num(rc) ?? 1000) / 1000);
                if (On(At(e, "autoRev"))) tm.AutoReverse = MsoTriState.msoTrue;
                if (Num(At(e, "accel")) > 0) tm.SmoothStart = MsoTriState.msoTrue;
                if (Num(At(e, "decel")) > 0) tm.SmoothEnd = MsoTriState.msoTrue;
                if (Num(At(tgt?.Descendants().FirstOrDefault(x => x.LocalName == "pRg"), "st")) is float para)
                {
                    // Only the start paragraph of a text target is kept, and the build level is
                    // always set to first level, whatever level the file animates by.
                    ef.Paragraph = (int)para + 1;
                    ef.EffectInformation.BuildByLevelEffect = MsoAnimateByLevel.msoAnimateTextByFirstLevel;
                }
                q.L.Add(ef);
            }
        }

        // ---------- a new presentation ----------
        internal static Presentation Blank()
        {
            var pr = new Presentation();
            AddBlankDesign(pr);
            return pr;
        }

        // The Office theme's colours and fonts, with a title, a title-and-content and a blank layout.
        static void AddBlankDesign(Presentation pr)
        {
            // PowerPoint's own new presentation carries more layouts, such as Section Header and
            // Two Content; this design offers only the three built here.
            var d = new Design(pr) { Name = "Office Theme" };
            var m = d.SlideMaster;
            string[] names = { "dk1", "lt1", "dk2", "lt2", "accent1", "accent2", "accent3", "accent4", "accent5", "accent6", "hlink", "folHlink" };
            string[] hex = { "000000", "FFFFFF", "44546A", "E7E6E6", "4472C4", "ED7D31", "A5A5A5", "FFC000", "5B9BD5", "70AD47", "0563C1", "954F72" };
            for (int i = 0; i < names.Length; i++) m.Scheme[names[i]] = Hex(hex[i]);
            DefaultStyles(m);
            Shape Ph(IShapeHost host, PpPlaceholderType t, uint idx, string name, float l, float tp, float w, float h, Level[] levels)
            {
                var s = new Shape(host, MsoShapeType.msoPlaceholder) { IsPlaceholder = true, PhType = t, PhIndex = idx, Name = name, Levels = levels }.WithText();
                s.Id = Shapes.NextId(host); s.Place(l, tp, w, h);
                s.Story.DefaultFmt = levels[0].F.Clone(); s.Story.Paras[0] = levels[0].P.Clone();
                if (t == PpPlaceholderType.ppPlaceholderTitle || t == PpPlaceholderType.ppPlaceholderCenterTitle) s.Anchor = MsoVerticalAnchor.msoAnchorMiddle;
                host.Items.Add(s);
                return s;
            }
            float W = pr.PageSetup.SlideWidth, H = pr.PageSetup.SlideHeight;
            Ph(m, PpPlaceholderType.ppPlaceholderTitle, 0, "Title Placeholder 1", W * 0.069f, H * 0.053f, W * 0.8625f, H * 0.193f, m.Title);
            Ph(m, PpPlaceholderType.ppPlaceholderBody, 1, "Text Placeholder 2", W * 0.069f, H * 0.266f, W * 0.8625f, H * 0.634f, m.Body);
            var title = new CustomLayout(m) { Name = "Title Slide", Type = PpSlideLayout.ppLayoutTitle };
            var centered = m.Title.Select(x => { var c = x.Clone(); c.P.Align = PpParagraphAlignment.ppAlignCenter; c.F.Size = 60; return c; }).ToArray();
            var sub = m.Body.Select(x => { var c = x.Clone(); c.P.Align = PpParagraphAlignment.ppAlignCenter; c.P.Bullet = false; c.F.Size = 24; return c; }).ToArray();
            Ph(title, PpPlaceholderType.ppPlaceholderCenterTitle, 0, "Title 1", W * 0.125f, H * 0.164f, W * 0.75f, H * 0.348f, centered);
            Ph(title, PpPlaceholderType.ppPlaceholderSubtitle, 1, "Subtitle 2", W * 0.125f, H * 0.525f, W * 0.75f, H * 0.241f, sub);
            var content = new CustomLayout(m) { Name = "Title and Content", Type = PpSlideLayout.ppLayoutObject };
            foreach (var s in m.Items) { var c = s.Clone(content); content.Items.Add(c); }
            content.Items[1].PhType = PpPlaceholderType.ppPlaceholderObject;
            m.Layouts.Add(title); m.Layouts.Add(content);
            m.Layouts.Add(new CustomLayout(m) { Name = "Blank", Type = PpSlideLayout.ppLayoutBlank });
            pr.DesignList.Add(d);
        }
    }
}
