// Stands in for the maker's native COM server ATL_PPTAutomation: SlideMgmt (SlideMgmt1, SlideMgmt2), Common (Common1) and
// AllPurpose, working on the PowerPoint stand-in. Slide pictures are the stand-in's exports.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Office.Core;
using PP = Microsoft.Office.Interop.PowerPoint;

namespace ATL_PPTAutomation
{
    /// <summary>
    /// SlideMgmtClass answers queries about the slide numbered by CurrentSlide and exports slide
    /// pictures, adding the extension of the save call when ImgFileNameWithPath has none. SaveAsEMF
    /// writes a PNG here, and SaveAsEMFtoJPG writes a JPG without using its quality argument.
    /// SaveBackgroundToThePath hides the visible shapes while it exports and shows them again even
    /// if the export throws. CommonClass saves the presentation, clears shape texts and writes the
    /// intermediate and animation XML for the slides within SetSlideRange's bounds, where a start
    /// below 1 becomes 1 and an end below 1 leaves no upper bound. Published-HTML, toolbar and VBA
    /// add-in calls throw NotSupportedException, and AllPurposeClass reads a picture file's pixel
    /// size through System.Drawing.
    /// </summary>
    public class SlideMgmtClass : SlideMgmt, SlideMgmt1, SlideMgmt2
    {
        internal Host host = new Host();
        short slide = 1;
        PP.Slide S { get { return host.Slide(slide); } }
        PP.SlideShowTransition Tr { get { return S.SlideShowTransition; } }
        public string ShapeIDsArray { get { return string.Join(",", S.Shapes.Cast<PP.Shape>().Select(x => x.Id)); } }
        public string SlideNameFromPublishedXMLFile { get { throw new NotSupportedException("no published HTML slides here"); } }
        public string ImageInfoXMLStringForRetrievingTheShapeCoOrdinates { get { throw new NotSupportedException("no published HTML slides here"); } }

        public void StartAutomation() { PP.Application a = Host.App; }
        public void AttachPresentation(string path) { host.Attach(path); }
        public void DetachPresentation() { host.Pres = null; }
        public void AttachActivePresentation() { host.AttachActive(); }
        public short CurrentSlide { get { return slide; } set { slide = value; } }
        public int TotalSlidesCount { get { return host.P.Slides.Count; } }
        public int TotalShapesCount { get { return S.Shapes.Count; } }
        public float SlideWidth { get { return host.P.PageSetup.SlideWidth; } }
        public float SlideHeight { get { return host.P.PageSetup.SlideHeight; } }
        public int BackgroundColor { get { return Host.Rgb(S.Background.Fill.ForeColor.RGB); } }
        public int FollowMasterBackground { get { return Host.Tri(S.FollowMasterBackground); } }
        public int IsHidden { get { return Host.Tri(Tr.Hidden); } }
        public float AutomaticAdvanceTime { get { return Tr.AdvanceOnTime == MsoTriState.msoTrue ? Tr.AdvanceTime : -1f; } } // -1: no automatic timing
        public int AdvanceOnClick { get { return Host.Tri(Tr.AdvanceOnClick); } }
        public string SlideTransitionName { get { return Xml.Name(Tr.EntryEffect.ToString(), "ppEffect"); } }
        public float SlideTransEffefctSpeed { get { return (float)Tr.Speed; } }
        public string SlideTransEffectNameFilePath { get; set; }
        public string get_SlideTransEffectSoundNameFromIntermediateXML(string xml, string slideIndex) { return Xml.SlideAttr(xml, slideIndex, "sound"); }
        public string DesignName { get { return S.Design.Name; } }
        public string MasterName { get { return S.Master.Name; } }
        public int designIndex { get { return S.Design.Index; } }
        public int layoutIndex { get { return S.CustomLayout.Index; } }
        public int HyperlinkColor { get { return Host.Rgb(S.ColorScheme[PP.PpColorSchemeIndex.ppAccent2].RGB); } }
        int ISlideMgmt.this[int id] { get { return get_SlideIndexFromSlideID(id); } }
        public int DesignIndex { get { return designIndex; } }
        public int OmitBgGraphicsFromMaster { get { return S.DisplayMasterShapes == MsoTriState.msoTrue ? 0 : -1; } }
        // The slide's outline: the text of its title and body placeholders.
        public string SlideOutlineText
        {
            get
            {
                return string.Join("\r", S.Shapes.Cast<PP.Shape>().Where(Xml.InOutline).Select(s => s.TextFrame.TextRange.Text));
            }
        }
        public string SlideNotes
        {
            get
            {
                PP.Shape body = S.NotesPage.Shapes.Cast<PP.Shape>().FirstOrDefault(s => s.Type == MsoShapeType.msoPlaceholder && s.PlaceholderFormat.Type == PP.PpPlaceholderType.ppPlaceholderBody);
                return body == null || body.HasTextFrame != MsoTriState.msoTrue ? "" : body.TextFrame.TextRange.Text;
            }
        }
        public string PublishedPresentationFolderPath { get; set; }
        public string SlideTransEffectSoundNameFromPublishedHTML { get { return ""; } } // no published HTML slides here, so no sound
        public int get_SlideIndexFromSlideID(int id) { return host.P.Slides.FindBySlideID(id).SlideIndex; }
        public string get_TagValue(string name) { return Host.Tag(S.Tags, name); }

        public string ImgFileNameWithPath { get; set; }
        void Export(string ext, int w, int h) { string p = ImgFileNameWithPath; S.Export(Path.HasExtension(p) ? p : p + "." + ext, ext.ToUpperInvariant(), w, h); }
        public void SaveAsJPG(int w, int h) { Export("jpg", w, h); }
        public void SaveAsPNG(int w, int h) { Export("png", w, h); }
        public void SaveAsBMP(int w, int h) { Export("bmp", w, h); }
        public void SaveAsEMF(int w, int h) { Export("png", w, h); }
        public void SaveAsEMFtoJPG(int w, int h, int quality) { Export("jpg", w, h); }
        public void SaveBackgroundToThePath(string path, int h, int w)
        {
            var shown = S.Shapes.Cast<PP.Shape>().Where(s => s.Visible == MsoTriState.msoTrue).ToList();
            foreach (PP.Shape s in shown) s.Visible = MsoTriState.msoFalse;
            try { S.Export(path, Path.GetExtension(path).TrimStart('.').ToUpperInvariant(), w, h); }
            finally { foreach (PP.Shape s in shown) s.Visible = MsoTriState.msoTrue; }
        }
        public void HideAllShapesOnTheCurrentSlide() { foreach (PP.Shape s in S.Shapes) s.Visible = MsoTriState.msoFalse; }
        public void ShowAllShapesOnTheCurrentSlide() { foreach (PP.Shape s in S.Shapes) s.Visible = MsoTriState.msoTrue; }
        public void HideAllShapesOnTheCurrentSlideHavingCAEntrance()
        {
            PP.Sequence seq = S.TimeLine.MainSequence;
            for (int i = 1; i <= seq.Count; i++) if (seq[i].Exit != MsoTriState.msoTrue) seq[i].Shape.Visible = MsoTriState.msoFalse;
        }
        public void MakeAllShapeTextsToNull() { CommonClass.ClearTexts(S); }
        public void CreateXMLStrForGettingShapeCoOrdinatesFromSlideHTMFiles(string saveAs) { throw new NotSupportedException("no published HTML slides here"); }
    }

    public class SlideMgmt1Class : SlideMgmtClass { }
    public class SlideMgmt2Class : SlideMgmtClass { }

    public class CommonClass : Common, Common1
    {
        internal Host host = new Host();
        int first = 1, last = int.MaxValue;

        public void StartAutomation() { PP.Application a = Host.App; }
        public void AttachPresentation(string path) { host.Attach(path); }
        public void DetachPresentation() { host.Pres = null; }
        public void AttachActivePresentation() { host.AttachActive(); }
        public void Save() { host.P.Save(); }
        public void SaveAs(string path) { host.P.SaveAs(path); }
        public int get_SavePresentationAs(string path) { host.P.SaveAs(path); return 0; }
        public void SetSavedOn() { host.P.Saved = MsoTriState.msoTrue; }
        public void SetSavedOff() { host.P.Saved = MsoTriState.msoFalse; }
        public void SetSlideRange(int start, int end) { first = start < 1 ? 1 : start; last = end < 1 ? int.MaxValue : end; }
        public int PowerPointVersionNumber { get { return (int)float.Parse(Host.App.Version, System.Globalization.CultureInfo.InvariantCulture); } }
        public string PresentationNameWithFullPath { get { return host.P.FullName; } }
        public string PublishedPath { get; set; }

        internal static void ClearTexts(PP.Slide slide)
        {
            foreach (PP.Shape s in slide.Shapes) if (s.HasTextFrame == MsoTriState.msoTrue) s.TextFrame.TextRange.Text = "";
        }
        public void DeleteTextsOfAllShapesInAllSlides() { foreach (PP.Slide s in host.P.Slides) ClearTexts(s); }
        public void AddCustAnimIfNotThereAndDeleteShapeTextsFromAllSlides() { DeleteTextsOfAllShapesInAllSlides(); }

        // The intermediate XML (slides, masters, layouts, shapes, notes) and the custom-animation XML of the presentation.
        public void CreateIntermediateXMLForPPT2007(string pptxPath, string xmlPath)
        {
            if (host.Pres == null && !string.IsNullOrEmpty(pptxPath)) host.Attach(pptxPath);
            Xml.WriteIntermediate(host.P, xmlPath, first, last);
        }
        public void CreateMainSequenceInfoXMLFile(string effectDb, string path) { Xml.WriteAnimation(host.P, path, first, last); }
        public void CreateMainSequenceInfoXMLFileForPowerPoint2007(string effectDb, string path) { Xml.WriteAnimation(host.P, path, first, last); }
        public void CreateMainSequenceInfoXMLUsingIntermediateXML2007(string effectDb, string path, string intermediateXml) { Xml.WriteAnimation(host.P, path, first, last); }

        public void PublishPresentationToThePath(string path) { throw new NotSupportedException("publishing to HTML needs PowerPoint's HTML export"); }
        public void Remove_gfxdata_FromAllPublishedHTMSlides(string path)
        {
            foreach (string f in Directory.GetFiles(path, "*.htm", SearchOption.AllDirectories))
                File.WriteAllText(f, Regex.Replace(File.ReadAllText(f), "\\s*o:gfxdata=\"[^\"]*\"", ""));
        }
        public void CreatePresentationInfoXMLfile(string path) { throw new NotSupportedException(); }
        public void CreateToolBar(string caption) { throw new NotSupportedException(); }
        public void InsertButtonToTheToolbar(string bar, string caption, string action, int id) { throw new NotSupportedException(); }
        public void InsertIconButtonToTheToolbar(string bar, string bmp, string caption, string action, int id) { throw new NotSupportedException(); }
        public void RemoveToolBar(string caption) { throw new NotSupportedException(); }
        public void AddVBAaddin(string path) { throw new NotSupportedException(); }
        public void RemoveVBAAddin(string name) { throw new NotSupportedException(); }
        public void UnloadVBAAddin(string name) { throw new NotSupportedException(); }
    }

    public class Common1Class : CommonClass { }

    public class AllPurposeClass : AllPurpose
    {
        internal int PictureWidth, PictureHeight;
        public void CalculatePictureFileWidthAndHeight(string path)
        {
            using (var img = System.Drawing.Image.FromFile(path)) { PictureWidth = img.Width; PictureHeight = img.Height; }
        }
    }
}
