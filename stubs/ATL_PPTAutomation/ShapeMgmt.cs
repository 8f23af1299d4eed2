// Stands in for the maker's native COM server ATL_PPTAutomation: ShapeMgmt (and ShapeMgmt1, ShapeMgmt2), answering from the
// PowerPoint stand-in's shapes; glyph positions are the stand-in's plain text layout.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using PP = Microsoft.Office.Interop.PowerPoint;

namespace ATL_PPTAutomation
{
    public class ShapeMgmtClass : ShapeMgmt, ShapeMgmt1, ShapeMgmt2
    {
        internal Host host = new Host();
        short slide = 1, shape = 1, group, para = 1, line = 1, word = 1, chr = 1;
        bool inGroup;
        int design, layout;
        PP.Shape cachedShape; TextModel cachedText;
        Fmt font = new Fmt();
        Para bullet;
        List<List<Ch>> groups = new List<List<Ch>>();
        float imgLeft, imgTop, imgWidth, imgHeight;

        // The shape the cursor is on: slide (or master / layout after SetCurrentMaster), shape, group item.
        internal PP.Shapes Shapes
        {
            get
            {
                if (design > 0) { PP.Master m = host.P.Designs[design].SlideMaster; return layout > 0 ? m.CustomLayouts[layout].Shapes : m.Shapes; }
                return host.Slide(slide).Shapes;
            }
        }
        internal PP.Shape S { get { PP.Shape s = Shapes[shape]; return inGroup && group > 0 ? s.GroupItems[group] : s; } }
        internal TextModel T { get { PP.Shape s = S; if (s != cachedShape) { cachedShape = s; cachedText = new TextModel(s); } return cachedText; } }
        Para Pa(int p) { return p >= 1 && p <= T.Paras.Count ? T.Paras[p - 1] : new Para(); }
        Line Li(int p, int l) { Para pa = Pa(p); return l >= 1 && l <= pa.Lines.Count ? pa.Lines[l - 1] : new Line(); }
        List<Ch> Wo(int p, int l, int w) { Line li = Li(p, l); return w >= 1 && w <= li.Words.Count ? li.Words[w - 1] : new List<Ch>(); }
        static T2 At<T2>(IList<T2> list, int i) where T2 : class, new() { return i >= 1 && i <= list.Count ? list[i - 1] : new T2(); }
        Ch Pw(int c) { return At(Wo(para, line, word), c); }
        List<Ch> G(int g) { return At(groups, g); }
        static void Bounds(float l, float t, float w, float h, out float x1, out float y1, out float x2, out float y2, out float x3, out float y3, out float x4, out float y4)
        { x1 = l; y1 = t; x2 = l + w; y2 = t; x3 = l + w; y3 = t + h; x4 = l; y4 = t + h; }
        static float L(List<Ch> g) { return g.Count > 0 ? g[0].X : 0f; }
        static float Tp(List<Ch> g) { return g.Count > 0 ? g[0].Y : 0f; }
        static float Wd(List<Ch> g) { return g.Sum(c => c.W); }
        static float Ht(List<Ch> g) { return g.Count > 0 ? g.Max(c => c.H) : 0f; }

        public void StartAutomation() { PP.Application a = Host.App; }
        public void AttachPresentation(string path) { host.Attach(path); }
        public void DetachPresentation() { host.Pres = null; cachedShape = null; }
        public void AttachActivePresentation() { host.AttachActive(); }
        public void SetCurrentMaster(int designIndex, int layoutIndex) { design = designIndex; layout = layoutIndex; cachedShape = null; }

        public short CurrentSlide { get { return slide; } set { slide = value; design = 0; cachedShape = null; } }
        public short CurrentShape { get { return shape; } set { shape = value; group = 0; cachedShape = null; } }
        public short CurrentGroupShape { get { return group; } set { group = value; } }
        public short CurrentParagraph { get { return para; } set { para = value; } }
        public short CurrentLine { get { return line; } set { line = value; } }
        public short CurrentWord { get { return word; } set { word = value; } }
        public short CurrentCharacter { get { return chr; } set { chr = value; } }
        public int CurrentIndex { get; set; }
        public void StartGroupShapesOperation() { inGroup = true; group = 1; }
        public void StopGroupShapeOperation() { inGroup = false; group = 0; }
        public int GroupedItems { get { return Shapes[shape].Type == MsoShapeType.msoGroup ? Shapes[shape].GroupItems.Count : 0; } }
        public int TotalShapesCount { get { return inGroup ? GroupedItems : Shapes.Count; } }

        // Shape facts.
        public int ID { get { return S.Id; } }
        public string ShapeName { get { return S.Name; } set { S.Name = value; } }
        public string ShapeType { get { return ((int)S.Type).ToString(); } }
        public int IsAutoShape { get { return S.Type == MsoShapeType.msoAutoShape ? -1 : 0; } }
        public int AutoShapeType { get { return (int)S.AutoShapeType; } }
        public string PlaceHolderType { get { return S.Type == MsoShapeType.msoPlaceholder ? ((int)S.PlaceholderFormat.Type).ToString() : ""; } }
        public int PlaceHolderContainedType { get { return S.Type == MsoShapeType.msoPlaceholder ? (int)S.PlaceholderFormat.ContainedType : 0; } }
        public float Left { get { return S.Left; } }
        public float Top { get { return S.Top; } }
        public float Width { get { return S.Width; } }
        public float Height { get { return S.Height; } }
        public float RotationAngle { get { return S.Rotation; } }
        public int Visible { get { return Host.Tri(S.Visible); } }
        public string ShapeCoOrdinates { get { return string.Join(",", Left, Top, Width, Height); } }
        public string ShapeCoOrdinatesFromStyleTag { get { return ShapeCoOrdinates; } }
        public float LeftFromPublishedSlideHTM { get { return Left; } }
        public float TopFromPublishedSlideHTM { get { return Top; } }
        public float WidthFromPublishedSlideHTM { get { return Width; } }
        public float HeightFromPublishedSlideHTM { get { return Height; } }
        public string get_TagValue(string name) { return Host.Tag(S.Tags, name); }
        public string alternativeText { get { return ""; } }
        public int FillType { get { return (int)S.Fill.Type; } }
        public int FillVisible { get { return Host.Tri(S.Fill.Visible); } }
        public int BackColor { get { return Host.Rgb(S.Fill.BackColor.RGB); } }
        public int ForeColor { get { return Host.Rgb(S.Fill.ForeColor.RGB); } }
        public int SchemeColor { get { return ForeColor; } }
        public float Transparency { get { return S.Fill.Transparency; } }
        public float TransparencyPercentage { get { return S.Fill.Transparency * 100f; } }
        public int LineVisible { get { return Host.Tri(S.Line.Visible); } }
        public int BorderColor { get { return Host.Rgb(S.Line.ForeColor.RGB); } }
        public int BorderLineType { get { throw new NotSupportedException(); } }
        public int BorderLineStyle { get { throw new NotSupportedException(); } }
        public float BorderLineSize { get { return S.Line.Weight; } }
        public string ShapeHyperLink { get { PP.Hyperlink h = Host.Link(S.ActionSettings); return h == null ? "" : h.Address; } }
        public string ShapeHyperLinkSubAddress { get { PP.Hyperlink h = Host.Link(S.ActionSettings); return h == null ? "" : h.SubAddress; } }
        public int MediaType { get { return S.Type == MsoShapeType.msoMedia ? (int)S.MediaType : 0; } }
        public string VideoFilePath { get { return MediaType != 0 ? filePath_linkedMedia : ""; } }
        public string filePath_linkedMedia { get { return ""; } }
        public string ProgID { get { return ""; } }
        public string FlashMoviePath { get { return ProgID.StartsWith("ShockwaveFlash") ? get_TagValue("Movie") : ""; } }
        public short EmbeddedFlashMovie { get { return (short)(FlashMoviePath.Length > 0 ? -1 : 0); } }
        public string get_LastFlashSettings(string name) { return get_TagValue(name); }
        public int AdditionalTextRotation { get; set; }
        public short TextFrameOrientation { get { return (short)(S.HasTextFrame == MsoTriState.msoTrue ? (int)S.TextFrame.Orientation : 1); } }
        public short IsWordWrapText { get { return (short)(S.HasTextFrame == MsoTriState.msoTrue ? Host.Tri(S.TextFrame.WordWrap) : 0); } }
        public int GetWordwrapStatus() { return IsWordWrapText; }

        // Custom animation of the shape: the main-sequence effects on its slide.
        PP.Effect Effect { get { PP.Sequence seq = host.Slide(slide).TimeLine.MainSequence; for (int i = 1; i <= seq.Count; i++) if (seq[i].Shape.Id == S.Id) return seq[i]; return null; } }
        public int IsCustomAnimationApplied { get { return Effect != null ? -1 : 0; } }
        public string EffectID { get { PP.Effect e = Effect; return e == null ? "" : ((int)e.EffectType).ToString(); } }
        public string CustomAnimationName { get { PP.Effect e = Effect; return e == null ? "" : Xml.EffectName(e); } }
        public int IsEntranceEffect { get { PP.Effect e = Effect; return e != null && e.Exit != MsoTriState.msoTrue ? -1 : 0; } }
        public int IsTheCustomAnimationTypeExit { get { PP.Effect e = Effect; return e != null && e.Exit == MsoTriState.msoTrue ? -1 : 0; } }
        public int IsTheTextAttachedToTheShapeCustomAnimated { get { PP.Effect e = Effect; return e != null && e.Paragraph > 0 ? -1 : 0; } }
        public string CustomAnimationEffectsDatabasePath { get; set; }

        // Images: exported by the PowerPoint stand-in; the rectangle on the slide is the shape's.
        public string PathWithNameWhereTheShapeImageIsToBeSaved { get; set; }
        public string PublishPath { private get; set; }
        public string ImgTagStrings { get; set; }
        public string ShapeIDsArray { get; set; }
        public string ImageNameFromPublishedHTML { get { return System.IO.Path.GetFileName(PathWithNameWhereTheShapeImageIsToBeSaved ?? ""); } }
        public string PublishedSlideHTMContentsOfOriginalPresentation { get { return ""; } }
        public string get_ShapeIDFromPublishedHTMLForPowerPoint2007(int iShapeIndex_in) { return Shapes[iShapeIndex_in].Id.ToString(); }
        public void SaveShapeAsPNG(int w, int h) { Host.Export(S, Img(".png"), w, h); }
        public void SaveShapeAsJPG(int w, int h) { Host.Export(S, Img(".jpg"), w, h); }
        public void SaveShapeImageAsBMP(int w, int h) { Host.Export(S, Img(".bmp"), w, h); }
        public void SaveShapeAsEMF(int w, int h) { Host.Export(S, PathWithNameWhereTheShapeImageIsToBeSaved + ".EMF", w, h); }
        public void CopyShape() { S.Copy(); }
        string Img(string ext) { string p = PathWithNameWhereTheShapeImageIsToBeSaved; return System.IO.Path.HasExtension(p) ? p : p + ext; }
        public void CalculateRectOnSlideForShapeIMG(int bWithoutText)
        {
            PP.Shape s = S; double a = s.Rotation * Math.PI / 180, c = Math.Abs(Math.Cos(a)), n = Math.Abs(Math.Sin(a));
            imgWidth = (float)(s.Width * c + s.Height * n); imgHeight = (float)(s.Width * n + s.Height * c);
            imgLeft = s.Left + (s.Width - imgWidth) / 2; imgTop = s.Top + (s.Height - imgHeight) / 2;
        }
        public void SaveShapeAsPNGAndCalcThePNGRectOnSlide(int w, int h, int bWithoutText) { CalculateRectOnSlideForShapeIMG(bWithoutText); Host.Export(S, Img(".png"), w, h, bWithoutText != 0); }
        public float LeftAsIMG { get { return imgLeft; } }
        public float TopAsIMG { get { return imgTop; } }
        public float WidthAsIMG { get { return imgWidth; } }
        public float HeightAsIMG { get { return imgHeight; } }
        public string get_ImagePathNameFromInterMediateXML(string xml, string slideIndex, string shapeID) { return Xml.ShapeAttr(xml, slideIndex, shapeID, "image"); }
        public int get_ShapeEquationStatusFromInterMediateXML(string xml, string slideIndex, string shapeID) { return Xml.ShapeAttr(xml, slideIndex, shapeID, "equation") == "true" ? 1 : 0; }

        // Text.
        public int HasText { get { return S.HasTextFrame == MsoTriState.msoTrue ? Host.Tri(S.TextFrame.HasText) : 0; } }
        public string TextAssociatedWithShape { get { return string.Join("\r", T.Paras.Select(p => p.Text)); } }
        public short ParagraphsCount { get { return (short)T.Paras.Count; } }
        public string this[int p] { get { return Pa(p).Text; } }
        public short LinesCount { get { return (short)T.Lines.Count; } }
        public short WordsCount { get { return (short)T.Words.Count; } }
        public short CharactersCount { get { return (short)T.Chars.Count; } }
        public short get_LinesCountInTheParagraph(int p) { para = (short)p; return (short)Pa(p).Lines.Count; }
        public short get_WordsCountInTheLine(int l) { return (short)Li(para, l).Words.Count; }
        public short get_WordsCountInTheParagraph(int p) { return (short)Pa(p).Lines.Sum(l => l.Words.Count); }
        public short get_CharactersCountInTheParagraph(int p) { return (short)Pa(p).Chars.Count; }
        public short get_CharactersCountInTheLine(int l) { return (short)At(T.Lines, l).Chars.Count; }
        public short get_CharactersCountInTheWord(int w) { return (short)(w >= 1 && w <= T.Words.Count ? T.Words[w - 1].Count : 0); }
        public int get_CharactersCountOnParaLineWord(int p, int l, int w) { para = (short)p; line = (short)l; word = (short)w; return Wo(p, l, w).Count; }
        public string get_LineText(int l) { return At(T.Lines, l).Text; }
        public string get_LineTextInTheParagraph(int p, int l) { return Li(p, l).Text; }
        public string get_WordText(int w) { return w >= 1 && w <= T.Words.Count ? TextModel.Text(T.Words[w - 1]) : ""; }
        public string get_CharacterTextOnParaLineWord(int p, int l, int w, int c) { Ch ch = At(Wo(p, l, w), c); return ch.F == null ? "" : ch.C.ToString(); }
        public string get_CharacterText(int i) { Ch ch = At(T.Chars, i); return ch.F == null ? "" : ch.C.ToString(); }
        public int DoAllTheParagraphsHavingSameFont { get { return T.Chars.Select(c => c.F.Name + c.F.Size).Distinct().Count() <= 1 ? -1 : 0; } }
        public int DoAllTheParagraphsHavingSameFontColor { get { return T.Chars.Select(c => c.F.Color).Distinct().Count() <= 1 ? -1 : 0; } }

        // Positions (points on the slide).
        public float get_LeftParagraphCoOrdinate(int p) { return Pa(p).Left; }
        public float get_TopParagraphCoOrdinates(int p) { return Pa(p).Top; }
        public float get_ParagraphHeight(int p) { return Pa(p).Height; }
        public float get_ParagraphWidth(int p) { return Pa(p).Width; }
        public float get_ParagraphRotatedLeft(int p) { return Pa(p).Left; }
        public float get_ParagraphRotatedTop(int p) { return Pa(p).Top; }
        public void GetParagraphRotatedBounds(int p, out float x1, out float y1, out float x2, out float y2, out float x3, out float y3, out float x4, out float y4)
        { Para pa = Pa(p); Bounds(pa.Left, pa.Top, pa.Width, pa.Height, out x1, out y1, out x2, out y2, out x3, out y3, out x4, out y4); }
        public void GetParagraphRotatedBounds(int p, out float left, out float top, out float width, out float height, out float angle,
            out float left90, out float top90, out float width90, out float height90, out float angle90)
        {
            Para pa = Pa(p); left = pa.Left; top = pa.Top; width = height90 = pa.Width; height = width90 = pa.Height; angle = RotationAngle; angle90 = angle + 90;
            left90 = left + (width - height) / 2; top90 = top + (height - width) / 2;
        }
        public void GetFirstLetterPositionInParagraph(int p, out float left, out float top) { Ch c = At(Pa(p).Chars, 1); left = c.X; top = c.Y; }
        public void GetFirstLetteBoundInParagraph(int p, out float x1, out float y1, out float x2, out float y2, out float x3, out float y3, out float x4, out float y4)
        { Ch c = At(Pa(p).Chars, 1); Bounds(c.X, c.Y, c.W, c.H, out x1, out y1, out x2, out y2, out x3, out y3, out x4, out y4); }
        public float get_CoordinateCharacterLeft(int i) { return At(T.Chars, i).X; }
        public float get_CoordinateCharacterTop(int i) { return At(T.Chars, i).Y; }
        public float get_CharacterWidth(int i) { return At(T.Chars, i).W; }
        public float get_CharacterHeight(int i) { return At(T.Chars, i).H; }
        public float get_CharacterRotatedLeft(int i) { return At(T.Chars, i).X; }
        public float get_CharacterRotatedTop(int i) { return At(T.Chars, i).Y; }
        public void GetCharacterRotatedBounds(int i, out float x1, out float y1, out float x2, out float y2, out float x3, out float y3, out float x4, out float y4)
        { Ch c = At(T.Chars, i); Bounds(c.X, c.Y, c.W, c.H, out x1, out y1, out x2, out y2, out x3, out y3, out x4, out y4); }
        public float get_CharacterLeftOnParaLineWord(int c) { return Pw(c).X; }
        public float get_CharacterTopOnParaLineWord(int c) { return Pw(c).Y; }
        public float get_CharacterWidthOnParaLineWord(int c) { return Pw(c).W; }
        public float get_CharacterHeightOnParaLineWord(int c) { return Pw(c).H; }
        public void GetCharacterRotatedBoundsOnParaLineWord(int c, out float x1, out float y1, out float x2, out float y2, out float x3, out float y3, out float x4, out float y4)
        { Ch ch = Pw(c); Bounds(ch.X, ch.Y, ch.W, ch.H, out x1, out y1, out x2, out y2, out x3, out y3, out x4, out y4); }

        // Font of one character (RetrieveFontInfo... then the CharacterFont... properties).
        public void RetrieveFontInfoForTheCharacter(int i) { font = At(T.Chars, i).F ?? new Fmt(); }
        public void RetrieveFontInfoForTheCharacterOnParaLineWord(int c) { font = Pw(c).F ?? new Fmt(); }
        public string get_CharacterHyperLink(int i) { return (At(T.Chars, i).F ?? new Fmt()).Link; }
        public string get_CharHyperLinkOnParaLineWord(int c) { return (Pw(c).F ?? new Fmt()).Link; }
        public string CharacterFontName { get { return font.Name; } }
        public int CharacterFontColor { get { return font.Color; } }
        public float CharacterFontSize { get { return font.Size; } }
        public int CharacterFontBoldStatus { get { return font.Bold; } }
        public int CharacterFontItalicStatus { get { return font.Italic; } }
        public int CharacterFontUnderlineStatus { get { return font.Underline; } }
        public int CharacterFontSubScriptStatus { get { return font.Sub; } }
        public int CharacterFontSuperScriptStatus { get { return font.Super; } set { font.Super = value; } }
        public float CharacterFontBaselineOffset { get { return font.Baseline; } }
        public int CharacterFontStrikethroughStatus { get { return 0; } }
        public int CharacterFontDoubleStrikethroughStatus { get { return 0; } }
        public int CharacterFontSpacing { get { return 0; } }
        public int CharacterFontHighlight { get { throw new NotSupportedException(); } }
        public int CharacterRtlStatus { get { throw new NotSupportedException(); } }
        public int get_CharacterFontShadowStatusOnParaLineWord(int c) { return (Pw(c).F ?? new Fmt()).Shadow; }
        public void GetCharacterFontShadowDetailsOnParaLineWord2007(int c, out float transparency, out int size, out int blur, out float offsetX, out float offsetY, out int color)
        { Shadow(Pw(c).F, out transparency, out size, out blur, out offsetX, out offsetY, out color); }
        // A text shadow takes the shape's shadow format.
        internal void Shadow(Fmt f, out float transparency, out int size, out int blur, out float offsetX, out float offsetY, out int color)
        {
            PP.ShadowFormat sh = S.Shadow; bool on = f != null && f.Shadow != 0;
            transparency = on ? sh.Transparency : 0; size = on ? (int)sh.Size : 0; blur = on ? (int)sh.Blur : 0;
            offsetX = on ? sh.OffsetX : 0; offsetY = on ? sh.OffsetY : 0; color = on ? Host.Rgb(sh.ForeColor.RGB) : 0;
        }
        public string FirstCharacterFontNameOnParaLine { get { return (At(Li(para, line).Chars, 1).F ?? new Fmt()).Name; } }
        public float FirstCharacterFontSizeOnParaLine { get { return (At(Li(para, line).Chars, 1).F ?? new Fmt()).Size; } }

        // Groups of characters of one format in a line (get_CountOfGroups... picks the line).
        public int get_CountOfGroupsHavingSameFormatsInTheLine(int p, int l) { groups = Li(p, l).Groups; bullet = l == 1 ? Pa(p) : null; return groups.Count; }
        public int GroupsCount { get { return groups.Count; } }
        public string get_GroupStringHavingSameFormatInTheLine(int g) { return (g == 1 && bullet != null ? bullet.Bullet : "") + TextModel.Text(G(g)); }
        Fmt GF(int g) { return G(g).Count > 0 ? G(g)[0].F : new Fmt(); }
        public string get_GroupFontNameHavingSameFormatInTheLine(int g) { return GF(g).Name; }
        public float get_GroupFontSizeHavingSameFormatInTheLine(int g) { return GF(g).Size; }
        public int get_GroupFontColorHavingSameFormatInTheLine(int g) { return GF(g).Color; }
        public int get_GroupFontBoldStatusHavingSameFormatInTheLine(int g) { return GF(g).Bold; }
        public int get_GroupFontItalicStatusHavingSameFormatInTheLine(int g) { return GF(g).Italic; }
        public int get_GroupFontUnderlineStatusHavingSameFormatInTheLine(int g) { return GF(g).Underline; }
        public int get_GroupFontSuperScriptStatusHavingSameFormatInTheLine(int g) { return GF(g).Super; }
        public int get_GroupFontSubScriptStatusHavingSameFormatInTheLine(int g) { return GF(g).Sub; }
        public float get_GroupFontBaselineOffsetHavingSameFormatInTheLine(int g) { return GF(g).Baseline; }
        public string get_GroupHyperLinkHavingSameFormatInTheLine(int g) { return GF(g).Link; }
        public int get_GroupFontStrikethroughStatusHavingSameFormatInTheLine(int g) { return 0; }
        public int get_GroupFontDoubleStrikethroughStatusHavingSameFormatInTheLine(int g) { return 0; }
        public int get_GroupFontSpacingHavingSameFormatInTheLine(int g) { return 0; }
        public int get_GroupFontShadowStatusHavingSameFormatInTheLine(int g) { return GF(g).Shadow; }
        public int GetGroupFontRtlStatusHavingSameFormatIntheLine(int g) { throw new NotSupportedException(); }
        public int GetGroupFontHighlightHavingSameFormatIntheLine(int g) { throw new NotSupportedException(); }
        public void GetGroupFontShadowDetailsHavingSameFormatInTheLine2007(int g, out float transparency, out int size, out int blur, out float offsetX, out float offsetY, out int color)
        { Shadow(GF(g), out transparency, out size, out blur, out offsetX, out offsetY, out color); }
        public float get_GroupCoOrdinateLeftHavingSameFormatInTheLine(int g) { return L(G(g)); }
        public float get_GroupCoOrdinateTopHavingSameFormatInTheLine(int g) { return Tp(G(g)); }
        public float get_GroupCoOrdinateTopValHavingSameFormatInTheLine(int g) { return Tp(G(g)); }
        public float get_GroupWidthHavingSameFormat(int g) { return Wd(G(g)); }
        public float get_GroupHeightHavingSameFormat(int g) { return Ht(G(g)); }
        public void GetGroupRotatedBoundsHavingSameFormatInTheLine(int g, out float x1, out float y1, out float x2, out float y2, out float x3, out float y3, out float x4, out float y4)
        { Bounds(L(G(g)), Tp(G(g)), Wd(G(g)), Ht(G(g)), out x1, out y1, out x2, out y2, out x3, out y3, out x4, out y4); }
        public int get_IsTheGroupStringHavingSameFormatInTheLineBulleted(int g) { return g == 1 && bullet != null && bullet.BulletType != 0 ? -1 : 0; }

        // Bullets (GetBulletInfo / RetrieveBulletInfo pick the paragraph).
        public void GetBulletInfo(int p) { bullet = Pa(p); }
        public void RetrieveBulletInfo(int p) { bullet = Pa(p); }
        Para B { get { return bullet ?? new Para(); } }
        Fmt BF { get { return B.Chars.Count > 0 ? B.Chars[0].F : new Fmt(); } }
        public int BulletType { get { return B.BulletType; } }
        public int IsTextTypeBullet { get { return B.BulletType != 0 ? -1 : 0; } }
        public string BulletText { get { return B.Bullet; } }
        public string BulletFontName { get { return B.BulletFont.Length > 0 ? B.BulletFont : BF.Name; } }
        public float BulletFontSize { get { return BF.Size; } }
        public int BulletColor { get { return BF.Color; } }
        public int BulletBoldOn { get { return BF.Bold; } }
        public int BulletItalicOn { get { return BF.Italic; } }
        public int BulletUnderlineOn { get { return BF.Underline; } }
        public int BulletLeft { get { return (int)(B.Chars.Count > 0 ? B.Chars[0].X - BF.Size * 0.5f : B.Left); } }
        public int BulletTop { get { return (int)B.Top; } }
        public int get_ParagraphBulletType(int p) { return Pa(p).BulletType; }
        public string get_ParagraphBulletString(int p) { return Pa(p).Bullet; }
    }

    public class ShapeMgmt1Class : ShapeMgmtClass { }
    public class ShapeMgmt2Class : ShapeMgmtClass { }
}
