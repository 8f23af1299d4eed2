// Stands in for PowerPoint's interop assembly (Microsoft.Office.Interop.PowerPoint): writes what a presentation
// holds to a .pptx (Save, SaveAs, SaveCopyAs) with DocumentFormat.OpenXml: designs with their masters, layouts and
// themes, slides with their shapes, text, pictures, tags, links, notes, transitions and animation.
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
    internal static partial class Pptx
    {
        internal static void Write(Presentation pr, string file)
        {
            file = Path.GetFullPath(file);
            string tmp = file + ".tmp";
            using (var doc = PresentationDocument.Create(tmp, PresentationDocumentType.Presentation))
            {
                var pp = doc.AddPresentationPart();
                var layoutParts = new Dictionary<CustomLayout, SlideLayoutPart>();
                var masters = new List<XElement>();
                uint next = 2147483648u;
                ThemePart firstTheme = null;
                foreach (var d in pr.DesignList)
                {
                    var m = d.SlideMaster;
                    var mp = pp.AddNewPart<SlideMasterPart>();
                    var tp = mp.AddNewPart<ThemePart>();
                    tp.Theme = new D.Theme(Theme(d).ToString(SaveOptions.DisableFormatting));
                    if (firstTheme == null) pp.AddPart(firstTheme = tp);
                    var ids = new List<XElement>();
                    uint masterId = next++;
                    foreach (var l in m.Layouts.Count > 0 ? m.Layouts : new List<CustomLayout> { m.LayoutFor(PpSlideLayout.ppLayoutBlank) })
                    {
                        var lp = mp.AddNewPart<SlideLayoutPart>();
                        lp.AddPart(mp);
                        lp.SlideLayout = new P.SlideLayout(new XElement(p + "sldLayout", Ns(), new XAttribute("type", Layouts[(int)l.Type] ?? "cust"), new XAttribute("preserve", "1"),
                            l.DisplayMasterShapes == MsoTriState.msoFalse ? new XAttribute("showMasterSp", "0") : null,
                            Common(l.Name, l.BackRgb, l.Items, lp, null, null), new XElement(p + "clrMapOvr", new XElement(a + "masterClrMapping")),
                            Timing(l)).ToString(SaveOptions.DisableFormatting));
                        ids.Add(new XElement(p + "sldLayoutId", new XAttribute("id", next++), new XAttribute(r + "id", mp.GetIdOfPart(lp))));
                        layoutParts[l] = lp;
                    }
                    mp.SlideMaster = new P.SlideMaster(new XElement(p + "sldMaster", Ns(), Common(null, m.BackRgb ?? 0xFFFFFF, m.Items, mp, null, null),
                        ClrMap(m), new XElement(p + "sldLayoutIdLst", ids), Timing(m),
                        new XElement(p + "txStyles", Styles("titleStyle", m.Title), Styles("bodyStyle", m.Body), Styles("otherStyle", m.Other))).ToString(SaveOptions.DisableFormatting));
                    masters.Add(new XElement(p + "sldMasterId", new XAttribute("id", masterId), new XAttribute(r + "id", pp.GetIdOfPart(mp))));
                }
                var slideParts = pr.SlideList.ToDictionary(s => s, s => pp.AddNewPart<SlidePart>());
                NotesMasterPart nm = null;
                foreach (var s in pr.SlideList)
                {
                    var sp = slideParts[s];
                    sp.AddPart(layoutParts.TryGetValue(s.CustomLayout, out var lp) ? lp : layoutParts.Values.First());
                    var sld = new XElement(p + "sld", Ns(),
                        s.SlideShowTransition.Hidden == MsoTriState.msoTrue ? new XAttribute("show", "0") : null,
                        s.DisplayMasterShapes == MsoTriState.msoFalse ? new XAttribute("showMasterSp", "0") : null,
                        Common(s.Name, s.BackRgb, s.Items, sp, slideParts, s.Tags),
                        new XElement(p + "clrMapOvr", new XElement(a + "masterClrMapping")), Transition(s.SlideShowTransition), Timing(s));
                    sp.Slide = new P.Slide(sld.ToString(SaveOptions.DisableFormatting));
                    if (s.NotesText != "")
                    {
                        if (nm == null)
                        {
                            nm = pp.AddNewPart<NotesMasterPart>();
                            nm.AddPart(firstTheme);
                            nm.NotesMaster = new P.NotesMaster(new XElement(p + "notesMaster", Ns(), Common(null, null, new List<Shape>(), nm, null, null), ClrMap(pr.DesignList[0].SlideMaster)).ToString(SaveOptions.DisableFormatting));
                        }
                        var np = sp.AddNewPart<NotesSlidePart>();
                        np.AddPart(nm); np.AddPart(sp);
                        np.NotesSlide = new P.NotesSlide(new XElement(p + "notes", Ns(), Common(null, null, s.Notes.Items, np, null, null),
                            new XElement(p + "clrMapOvr", new XElement(a + "masterClrMapping"))).ToString(SaveOptions.DisableFormatting));
                    }
                }
                var presTags = TagsRef(pp, pr.Tags);
                pp.Presentation = new P.Presentation(new XElement(p + "presentation", Ns(),
                    pr.PageSetup.FirstSlideNumber != 1 ? new XAttribute("firstSlideNum", pr.PageSetup.FirstSlideNumber) : null,
                    new XElement(p + "sldMasterIdLst", masters),
                    nm == null ? null : new XElement(p + "notesMasterIdLst", new XElement(p + "notesMasterId", new XAttribute(r + "id", pp.GetIdOfPart(nm)))),
                    pr.SlideList.Count == 0 ? null : new XElement(p + "sldIdLst", pr.SlideList.Select(s => new XElement(p + "sldId", new XAttribute("id", s.SlideID), new XAttribute(r + "id", pp.GetIdOfPart(slideParts[s]))))),
                    new XElement(p + "sldSz", new XAttribute("cx", E(pr.PageSetup.SlideWidth)), new XAttribute("cy", E(pr.PageSetup.SlideHeight))),
                    new XElement(p + "notesSz", new XAttribute("cx", 6858000), new XAttribute("cy", 9144000)),
                    presTags == null ? null : new XElement(p + "custDataLst", presTags)).ToString(SaveOptions.DisableFormatting));
            }
            File.Copy(tmp, file, true);
            File.Delete(tmp);
        }

        static object[] Ns() => new object[] { new XAttribute(XNamespace.Xmlns + "a", a.NamespaceName), new XAttribute(XNamespace.Xmlns + "p", p.NamespaceName), new XAttribute(XNamespace.Xmlns + "r", r.NamespaceName) };
        static long E(float points) => (long)Math.Round(points * Emu);
        static XElement Solid(int rgb, float transparency = 0) => new XElement(a + "solidFill", new XElement(a + "srgbClr", new XAttribute("val", Hex(rgb)),
            transparency > 0 ? new XElement(a + "alpha", new XAttribute("val", (int)Math.Round((1 - transparency) * 100000))) : null));

        static XElement ClrMap(Master m)
        {
            string[] keys = { "bg1", "tx1", "bg2", "tx2", "accent1", "accent2", "accent3", "accent4", "accent5", "accent6", "hlink", "folHlink" };
            return new XElement(p + "clrMap", keys.Select(k => new XAttribute(k, m.ClrMap.TryGetValue(k, out var v) ? v : MapName(k))));
        }

        static XElement Styles(string name, Level[] l) => new XElement(p + name, l.Select((x, i) => { var e = PPr(x.P, "lvl" + (i + 1) + "pPr"); e.Add(RPr("defRPr", x.F)); return e; }));

        static XElement Theme(Design d)
        {
            var m = d.SlideMaster;
            string[] names = { "dk1", "lt1", "dk2", "lt2", "accent1", "accent2", "accent3", "accent4", "accent5", "accent6", "hlink", "folHlink" };
            XElement Font(string kind, string face) => new XElement(a + kind, new XElement(a + "latin", new XAttribute("typeface", face)), new XElement(a + "ea", new XAttribute("typeface", "")), new XElement(a + "cs", new XAttribute("typeface", "")));
            XElement Ph() => new XElement(a + "solidFill", new XElement(a + "schemeClr", new XAttribute("val", "phClr")));
            // The theme keeps only the colour and Latin font schemes. Every fill, line and
            // background style is a placeholder solid fill, and every effect style is empty,
            // whereas PowerPoint writes the design's full format scheme.
            return new XElement(a + "theme", new XAttribute(XNamespace.Xmlns + "a", a.NamespaceName), new XAttribute("name", d.Name ?? "Office Theme"),
                new XElement(a + "themeElements",
                    new XElement(a + "clrScheme", new XAttribute("name", d.Name ?? "Office"), names.Select(n => new XElement(a + n, new XElement(a + "srgbClr", new XAttribute("val", Hex(SchemeRgb(m, n))))))),
                    new XElement(a + "fontScheme", new XAttribute("name", d.Name ?? "Office"), Font("majorFont", m.MajorFont), Font("minorFont", m.MinorFont)),
                    new XElement(a + "fmtScheme", new XAttribute("name", d.Name ?? "Office"),
                        new XElement(a + "fillStyleLst", Ph(), Ph(), Ph()),
                        new XElement(a + "lnStyleLst", new[] { 6350, 12700, 19050 }.Select(w => new XElement(a + "ln", new XAttribute("w", w), Ph()))),
                        new XElement(a + "effectStyleLst", Enumerable.Range(0, 3).Select(i => new XElement(a + "effectStyle", new XElement(a + "effectLst")))),
                        new XElement(a + "bgFillStyleLst", Ph(), Ph(), Ph()))));
        }

        // cSld: background, shape tree and tags.
        static XElement Common(string name, int? back, List<Shape> items, OpenXmlPart part, Dictionary<Slide, SlidePart> slides, Tags tags)
        {
            return new XElement(p + "cSld", name != null ? new XAttribute("name", name) : null,
                back == null ? null : new XElement(p + "bg", new XElement(p + "bgPr", Solid(back.Value), new XElement(a + "effectLst"))),
                new XElement(p + "spTree",
                    new XElement(p + "nvGrpSpPr", new XElement(p + "cNvPr", new XAttribute("id", 1), new XAttribute("name", "")), new XElement(p + "cNvGrpSpPr"), new XElement(p + "nvPr")),
                    new XElement(p + "grpSpPr"),
                    items.Select(s => ShapeXml(s, part, slides))),
                tags == null ? null : TagsRef(part, tags) is XElement t ? new XElement(p + "custDataLst", t) : null);
        }

        static XElement TagsRef(OpenXmlPart part, Tags tags)
        {
            if (tags.Count == 0) return null;
            var tp = part.AddNewPart<UserDefinedTagsPart>();
            tp.TagList = new P.TagList(new XElement(p + "tagLst", Ns(), tags.L.Select(x => new XElement(p + "tag", new XAttribute("name", x.Key), new XAttribute("val", x.Value ?? "")))).ToString(SaveOptions.DisableFormatting));
            return new XElement(p + "tags", new XAttribute(r + "id", part.GetIdOfPart(tp)));
        }

        static XElement Xfrm(Shape s, bool group = false)
        {
            var off = new XElement(a + "off", new XAttribute("x", E(s.Left)), new XAttribute("y", E(s.Top)));
            var ext = new XElement(a + "ext", new XAttribute("cx", E(s.Width)), new XAttribute("cy", E(s.Height)));
            return new XElement(a + "xfrm", s.Rotation != 0 ? new XAttribute("rot", (long)Math.Round(s.Rotation * 60000)) : null,
                s.HorizontalFlip == MsoTriState.msoTrue ? new XAttribute("flipH", "1") : null, s.VerticalFlip == MsoTriState.msoTrue ? new XAttribute("flipV", "1") : null,
                off, ext, group ? new XElement(a + "chOff", off.Attributes()) : null, group ? new XElement(a + "chExt", ext.Attributes()) : null);
        }

        static XElement ShapeXml(Shape s, OpenXmlPart part, Dictionary<Slide, SlidePart> slides)
        {
            var hlink = LinkXml(s.Click, part, slides);
            var cNvPr = new XElement(p + "cNvPr", new XAttribute("id", s.Id), new XAttribute("name", s.Name ?? ""),
                s.Visible == MsoTriState.msoFalse ? new XAttribute("hidden", "1") : null, hlink);
            var tags = TagsRef(part, s.Tags);
            XElement media = null;
            // Only a linked media file gets a media reference here, while PowerPoint also embeds
            // media files in the package; an embedded clip with no picture is written as a plain
            // shape.
            if (s.Type == MsoShapeType.msoMedia && s.MediaLinked && Uri.TryCreate(s.MediaFile, UriKind.RelativeOrAbsolute, out var mu))
            {
                bool video = s.MediaType == PpMediaType.ppMediaTypeMovie;
                var rel = part.AddExternalRelationship("http://schemas.openxmlformats.org/officeDocument/2006/relationships/" + (video ? "video" : "audio"), mu);
                media = new XElement(a + (video ? "videoFile" : "audioFile"), new XAttribute(r + "link", rel.Id));
            }
            var nvPr = new XElement(p + "nvPr",
                s.IsPlaceholder ? new XElement(p + "ph", new XAttribute("type", part is NotesSlidePart && s.PhType == PpPlaceholderType.ppPlaceholderTitle ? "sldImg" : Placeholders[(int)s.PhType]), s.PhIndex != 0 ? new XAttribute("idx", s.PhIndex) : null) : null,
                media, tags == null ? null : new XElement(p + "custDataLst", tags));
            var fill = s.Fill.Visible == MsoTriState.msoFalse ? new XElement(a + "noFill") : Solid(s.Fill.ForeColor.RGB, s.Fill.Transparency);
            var ln = new XElement(a + "ln", new XAttribute("w", E(s.Line.Weight)), s.Line.Visible == MsoTriState.msoFalse ? new XElement(a + "noFill") : Solid(s.Line.ForeColor.RGB, s.Line.Transparency));
            // The adjustment list is always written empty, so a shape takes its preset's default
            // proportions. PowerPoint writes each shape's own adjustment values.
            var geometry = new XElement(a + "prstGeom", new XAttribute("prst", s.Geometry ?? Geometries.FirstOrDefault(x => x.Value == s.AutoShapeType).Key ?? "rect"), new XElement(a + "avLst"));
            switch (s.Type)
            {
                case MsoShapeType.msoGroup:
                    return new XElement(p + "grpSp", new XElement(p + "nvGrpSpPr", cNvPr, new XElement(p + "cNvGrpSpPr"), nvPr),
                        new XElement(p + "grpSpPr", Xfrm(s, true)), s.Children.Select(c => ShapeXml(c, part, slides)));
                case MsoShapeType.msoLine:
                    return new XElement(p + "cxnSp", new XElement(p + "nvCxnSpPr", cNvPr, new XElement(p + "cNvCxnSpPr"), nvPr),
                        new XElement(p + "spPr", Xfrm(s), new XElement(a + "prstGeom", new XAttribute("prst", "line"), new XElement(a + "avLst")), ln));
            }
            if (s.Image != null || media != null) // media, as PowerPoint writes it: a picture (read back as media)
            {
                var ip = s.Image == null ? null : part is SlidePart sp ? sp.AddImagePart(s.ImageType ?? "image/png") : part is SlideLayoutPart lp ? lp.AddImagePart(s.ImageType ?? "image/png")
                    : part is SlideMasterPart mp ? mp.AddImagePart(s.ImageType ?? "image/png") : ((NotesSlidePart)part).AddImagePart(s.ImageType ?? "image/png");
                if (ip != null) using (var ms = new MemoryStream(s.Image)) ip.FeedData(ms);
                return new XElement(p + "pic", new XElement(p + "nvPicPr", cNvPr, new XElement(p + "cNvPicPr", new XElement(a + "picLocks", new XAttribute("noChangeAspect", "1"))), nvPr),
                    new XElement(p + "blipFill", ip == null ? null : new XElement(a + "blip", new XAttribute(r + "embed", part.GetIdOfPart(ip))), new XElement(a + "stretch", new XElement(a + "fillRect"))),
                    new XElement(p + "spPr", Xfrm(s), geometry, s.Fill.Visible == MsoTriState.msoFalse ? null : fill, s.Line.Visible == MsoTriState.msoFalse ? null : ln));
            }
            return new XElement(p + "sp", new XElement(p + "nvSpPr", cNvPr, new XElement(p + "cNvSpPr", s.IsTextBox ? new XAttribute("txBox", "1") : null), nvPr),
                new XElement(p + "spPr", Xfrm(s), geometry, fill, ln), TextXml(s, part, slides));
        }

        static XElement LinkXml(Hyperlink h, OpenXmlPart part, Dictionary<Slide, SlidePart> slides)
        {
            if (h == null) return null;
            if (h.Action != PpActionType.ppActionNone && h.Action != PpActionType.ppActionHyperlink)
            {
                var jump = Jumps.FirstOrDefault(x => x.Value == h.Action).Key;
                return jump == null ? null : new XElement(a + "hlinkClick", new XAttribute(r + "id", ""), new XAttribute("action", "ppaction://hlinkshowjump?jump=" + jump));
            }
            if (h.Address == "" && h.SubAddress != "" && slides != null)
            {
                var target = int.TryParse(h.SubAddress.Split(',')[0], out var id) ? slides.Keys.FirstOrDefault(s => s.SlideID == id) : null;
                if (target == null) return null;
                return new XElement(a + "hlinkClick", new XAttribute(r + "id", part.CreateRelationshipToPart(slides[target])), new XAttribute("action", "ppaction://hlinksldjump"));
            }
            if (h.Address == "") return null;
            var u = h.Address + (h.SubAddress != "" ? "#" + h.SubAddress : "");
            var rel = part.AddHyperlinkRelationship(new Uri(u, UriKind.RelativeOrAbsolute), true);
            return new XElement(a + "hlinkClick", new XAttribute(r + "id", rel.Id), h.ScreenTip != "" ? new XAttribute("tooltip", h.ScreenTip) : null);
        }

        static XElement PPr(ParaFmt f, string name = "pPr") => new XElement(a + name,
            name == "pPr" && f.Level > 1 ? new XAttribute("lvl", f.Level - 1) : null,
            new XAttribute("algn", f.Align == PpParagraphAlignment.ppAlignCenter ? "ctr" : f.Align == PpParagraphAlignment.ppAlignRight ? "r" : f.Align == PpParagraphAlignment.ppAlignJustify ? "just" : f.Align == PpParagraphAlignment.ppAlignDistribute ? "dist" : "l"),
            f.Direction == MsoTextDirection.msoTextDirectionRightToLeft ? new XAttribute("rtl", "1") : null,
            f.SpaceWithin != 1 ? new XElement(a + "lnSpc", new XElement(a + "spcPct", new XAttribute("val", (int)Math.Round(f.SpaceWithin * 100000)))) : null,
            f.SpaceBefore != 0 ? new XElement(a + "spcBef", new XElement(a + "spcPts", new XAttribute("val", (int)Math.Round(f.SpaceBefore * 100)))) : null,
            f.SpaceAfter != 0 ? new XElement(a + "spcAft", new XElement(a + "spcPts", new XAttribute("val", (int)Math.Round(f.SpaceAfter * 100)))) : null,
            f.Bullet ? new XElement(a + "buChar", new XAttribute("char", char.ConvertFromUtf32(f.BulletChar))) : new XElement(a + "buNone"));

        static XElement RPr(string name, RunFmt f) => new XElement(a + name,
            new XAttribute("lang", new CultureInfo((int)f.Lang).Name), new XAttribute("sz", (int)Math.Round(f.Size * 100)),
            new XAttribute("b", f.Bold ? 1 : 0), new XAttribute("i", f.Italic ? 1 : 0), f.Underline ? new XAttribute("u", "sng") : null,
            f.Caps != 0 ? new XAttribute("cap", f.Caps == 1 ? "all" : "small") : null,
            f.BaselineOffset != 0 ? new XAttribute("baseline", (int)Math.Round(f.BaselineOffset * 100000)) : null,
            Solid(f.Rgb, f.Alpha), new XElement(a + "latin", new XAttribute("typeface", f.Name ?? "Calibri")),
            f.NameFarEast != null ? new XElement(a + "ea", new XAttribute("typeface", f.NameFarEast)) : null,
            f.NameComplexScript != null ? new XElement(a + "cs", new XAttribute("typeface", f.NameComplexScript)) : null);

        static XElement TextXml(Shape s, OpenXmlPart part, Dictionary<Slide, SlidePart> slides)
        {
            var st = s.Story;
            if (st == null) return null;
            string[] ins = { "lIns", "tIns", "rIns", "bIns" };
            var bodyPr = new XElement(a + "bodyPr", new XAttribute("wrap", s.WordWrap ? "square" : "none"),
                ins.Select((n, i) => new XAttribute(n, E(s.Margins[i]))),
                new XAttribute("anchor", s.Anchor == MsoVerticalAnchor.msoAnchorMiddle ? "ctr" : s.Anchor == MsoVerticalAnchor.msoAnchorBottom ? "b" : "t"),
                s.Orientation == MsoTextOrientation.msoTextOrientationDownward ? new XAttribute("vert", "vert") : s.Orientation == MsoTextOrientation.msoTextOrientationUpward ? new XAttribute("vert", "vert270")
                : s.Orientation == MsoTextOrientation.msoTextOrientationVerticalFarEast ? new XAttribute("vert", "eaVert") : null,
                s.AutoSize == MsoAutoSize.msoAutoSizeShapeToFitText ? new XElement(a + "spAutoFit") : s.AutoSize == MsoAutoSize.msoAutoSizeTextToFitShape ? new XElement(a + "normAutofit") : null);
            var paras = new List<XElement>();
            var spans = st.ParagraphSpans();
            for (int i = 0; i < spans.Count; i++)
            {
                var runs = new List<XElement>();
                int pos = 0;
                foreach (var run in st.Runs)
                {
                    int x = Math.Max(spans[i][0], pos), y = Math.Min(spans[i][0] + spans[i][1], pos + run.Text.Length);
                    if (x < y)
                        foreach (var (piece, k) in run.Text.Substring(x - pos, y - x).Replace("\r", "").Split('\v').Select((t, k) => (t, k)))
                        {
                            if (k > 0) runs.Add(new XElement(a + "br", RPr("rPr", run.F)));
                            if (piece != "") runs.Add(new XElement(a + "r", RPr("rPr", run.F), new XElement(a + "t", piece)));
                        }
                    pos += run.Text.Length;
                }
                var endFmt = st.FmtAt(Math.Max(0, spans[i][0] + spans[i][1] - 1));
                paras.Add(new XElement(a + "p", PPr(st.Paras[Math.Min(i, st.Paras.Count - 1)]), runs, RPr("endParaRPr", spans[i][1] == 0 && st.Text.Length == 0 ? st.DefaultFmt : endFmt)));
            }
            return new XElement(p + "txBody", bodyPr, new XElement(a + "lstStyle"), paras);
        }

        static XElement Transition(SlideShowTransition t)
        {
            // An entry effect with no matching name in Transitions is written as a fade, where
            // PowerPoint writes the slide's actual transition effect.
            var kind = t.EntryEffect == PpEntryEffect.ppEffectNone ? null : Transitions.FirstOrDefault(x => x.Value == t.EntryEffect).Key ?? "fade";
            if (kind == null && t.AdvanceOnTime == MsoTriState.msoFalse && t.AdvanceOnClick != MsoTriState.msoFalse) return null;
            XElement effect = null;
            if (kind != null)
            {
                effect = new XElement(p + kind);
                // Every wipe, push and cover is written moving left, and every split horizontal
                // and outward, whatever direction the entry effect names. PowerPoint keeps the
                // direction of the chosen effect.
                if (kind == "wipe" || kind == "push" || kind == "cover") effect.Add(new XAttribute("dir", "l"));
                if (kind == "split") effect.Add(new XAttribute("orient", "horz"), new XAttribute("dir", "out"));
            }
            return new XElement(p + "transition",
                new XAttribute("spd", t.Speed == PpTransitionSpeed.ppTransitionSpeedSlow ? "slow" : t.Speed == PpTransitionSpeed.ppTransitionSpeedMedium ? "med" : "fast"),
                t.AdvanceOnClick == MsoTriState.msoFalse ? new XAttribute("advClick", "0") : null,
                t.AdvanceOnTime != MsoTriState.msoFalse ? new XAttribute("advTm", (int)Math.Round(t.AdvanceTime * 1000)) : null, effect);
        }

        // p:timing for the main and interactive sequences: each effect shows (or hides) its shape, fading over its duration.
        static XElement Timing(IShapeHost h)
        {
            if (h.Main.Count == 0 && h.Interactive.All(q => q.Count == 0)) return null;
            XAttribute Id() => new XAttribute("id", 0); // numbered at the end
            XElement Cond(object delay, params object[] rest) => new XElement(p + "cond", new XAttribute("delay", delay), rest);
            XElement Tgt(Shape s, Effect e) => new XElement(p + "tgtEl", new XElement(p + "spTgt", new XAttribute("spid", s.Id),
                e != null && e.Paragraph > 0 ? new XElement(p + "txEl", new XElement(p + "pRg", new XAttribute("st", e.Paragraph - 1), new XAttribute("end", e.Paragraph - 1))) : null));
            XElement EffectXml(Effect e)
            {
                // Each non-media effect is written as a visibility switch plus, unless it is
                // Appear, a fade over its duration. The preset ID and class are kept, but
                // PowerPoint writes the effect's own motion, scale or wipe behaviours, so other
                // effects play back here only as fades.
                bool media = e.EffectType == MsoAnimEffect.msoAnimEffectMediaPlay || e.EffectType == MsoAnimEffect.msoAnimEffectMediaPause || e.EffectType == MsoAnimEffect.msoAnimEffectMediaStop;
                string cls = media ? "mediacall" : e.Exit == MsoTriState.msoTrue ? "exit" : "entr";
                int preset = media ? (int)e.EffectType - 82 : (int)e.EffectType;
                var t = e.Timing;
                string node = t.TriggerType == MsoAnimTriggerType.msoAnimTriggerWithPrevious ? "withEffect" : t.TriggerType == MsoAnimTriggerType.msoAnimTriggerAfterPrevious ? "afterEffect" : "clickEffect";
                int dur = Math.Max(1, (int)Math.Round(t.Duration * 1000));
                var kids = new List<XElement>();
                if (media)
                    kids.Add(new XElement(p + "cmd", new XAttribute("type", "call"), new XAttribute("cmd", preset == 1 ? "playFrom(0.0)" : preset == 2 ? "togglePause" : "stop"),
                        new XElement(p + "cBhvr", new XElement(p + "cTn", Id(), new XAttribute("dur", dur), new XAttribute("fill", "hold")), Tgt(e.Shape, null))));
                else
                {
                    kids.Add(new XElement(p + "set", new XElement(p + "cBhvr",
                        new XElement(p + "cTn", Id(), new XAttribute("dur", 1), new XAttribute("fill", "hold"), new XElement(p + "stCondLst", Cond(cls == "exit" ? dur - 1 : 0))),
                        Tgt(e.Shape, e), new XElement(p + "attrNameLst", new XElement(p + "attrName", "style.visibility"))),
                        new XElement(p + "to", new XElement(p + "strVal", new XAttribute("val", cls == "exit" ? "hidden" : "visible")))));
                    if (e.EffectType != MsoAnimEffect.msoAnimEffectAppear)
                        kids.Add(new XElement(p + "animEffect", new XAttribute("transition", cls == "exit" ? "out" : "in"), new XAttribute("filter", "fade"),
                            new XElement(p + "cBhvr", new XElement(p + "cTn", Id(), new XAttribute("dur", dur)), Tgt(e.Shape, e))));
                }
                return new XElement(p + "par", new XElement(p + "cTn", Id(), new XAttribute("presetID", preset), new XAttribute("presetClass", cls), new XAttribute("presetSubtype", 0),
                    t.RepeatCount > 1 ? new XAttribute("repeatCount", t.RepeatCount == int.MaxValue ? "indefinite" : (t.RepeatCount * 1000).ToString()) : null,
                    t.AutoReverse == MsoTriState.msoTrue ? new XAttribute("autoRev", "1") : null,
                    new XAttribute("fill", "hold"), new XAttribute("nodeType", node),
                    new XElement(p + "stCondLst", Cond((int)Math.Round(t.TriggerDelayTime * 1000))), new XElement(p + "childTnLst", kids)));
            }
            XElement Par(object delay, XElement kids) => new XElement(p + "par", new XElement(p + "cTn", Id(), new XAttribute("fill", "hold"), new XElement(p + "stCondLst", Cond(delay)), kids));
            // click groups (a click starts one) of after-groups (one starts when the one before ends) of effects
            List<XElement> Clicks(Sequence q)
            {
                var clicks = new List<XElement>();
                XElement afters = null, effects = null;
                float offset = 0, groupEnd = 0;
                foreach (var e in q.L)
                {
                    var tt = e.Timing.TriggerType;
                    if (afters == null || tt == MsoAnimTriggerType.msoAnimTriggerOnPageClick || tt == MsoAnimTriggerType.msoAnimTriggerOnShapeClick)
                    {
                        afters = new XElement(p + "childTnLst");
                        clicks.Add(Par("indefinite", afters));
                        effects = null; offset = 0; groupEnd = 0;
                    }
                    if (effects == null || tt == MsoAnimTriggerType.msoAnimTriggerAfterPrevious)
                    {
                        offset += groupEnd; groupEnd = 0;
                        effects = new XElement(p + "childTnLst");
                        afters.Add(Par((int)Math.Round(offset * 1000), effects));
                    }
                    effects.Add(EffectXml(e));
                    groupEnd = Math.Max(groupEnd, e.Timing.TriggerDelayTime + e.Timing.Duration);
                }
                return clicks;
            }
            var root = new XElement(p + "childTnLst");
            if (h.Main.Count > 0)
            {
                var cTn = new XElement(p + "cTn", new XAttribute("id", 0), new XAttribute("dur", "indefinite"), new XAttribute("nodeType", "mainSeq"));
                cTn.Add(new XElement(p + "childTnLst", Clicks(h.Main)));
                root.Add(new XElement(p + "seq", new XAttribute("concurrent", "1"), new XAttribute("nextAc", "seek"), cTn,
                    new XElement(p + "prevCondLst", Cond(0, new XAttribute("evt", "onPrev"), new XElement(p + "tgtEl", new XElement(p + "sldTgt")))),
                    new XElement(p + "nextCondLst", Cond(0, new XAttribute("evt", "onNext"), new XElement(p + "tgtEl", new XElement(p + "sldTgt"))))));
            }
            foreach (var q in h.Interactive.Where(x => x.Count > 0 && x.Trigger != null))
            {
                var trig = Cond(0, new XAttribute("evt", "onClick"), Tgt(q.Trigger, null));
                var cTn = new XElement(p + "cTn", new XAttribute("id", 0), new XAttribute("restart", "whenNotActive"), new XAttribute("fill", "hold"), new XAttribute("evtFilter", "cancelBubble"),
                    new XAttribute("nodeType", "interactiveSeq"), new XElement(p + "stCondLst", trig), new XElement(p + "childTnLst", Clicks(q)));
                root.Add(new XElement(p + "seq", new XAttribute("concurrent", "1"), new XAttribute("nextAc", "seek"), cTn,
                    new XElement(p + "nextCondLst", new XElement(trig))));
            }
            var timing = new XElement(p + "timing", new XElement(p + "tnLst", new XElement(p + "par",
                new XElement(p + "cTn", new XAttribute("id", 0), new XAttribute("dur", "indefinite"), new XAttribute("restart", "never"), new XAttribute("nodeType", "tmRoot"), root))));
            int n = 1;
            foreach (var c in timing.Descendants(p + "cTn")) c.SetAttributeValue("id", n++);
            return timing;
        }
    }
}
