// Stands in for PowerPoint's interop assembly (Microsoft.Office.Interop.PowerPoint): the running
// application (one instance shared by every `new Application()`), its presentations and windows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    /// <summary>
    /// Imitates PowerPoint's application, presentations collection, presentations, print settings,
    /// windows, views and selection, with one shared static state that every Application object
    /// reads: the open presentations, the active one, a clipboard and the current selection.
    /// Opening or adding a presentation reads or builds it, puts it in the open list and makes it
    /// active. Closing the active presentation makes the last one still open active. Saving writes
    /// a .pptx or a folder of slide pictures, and PDF export renders the chosen slides as pictures.
    /// </summary>
    public class Application
    {
        // PowerPoint runs once: all Application objects share this state.
        internal static readonly List<Presentation> Open = new List<Presentation>();
        internal static Presentation Active;
        internal static object Clipboard;
        internal static Selection Chosen;
        static readonly COMAddIns addIns = new AddInList();
        // PowerPoint (a COM STA server) takes its callers' calls one at a time: the members that read or change the slide and shape lists take this lock.
        internal static readonly object Calls = new object();

        /// <summary>
        /// Fixed here, where real PowerPoint reports the version that is installed.
        /// </summary>
        public string Version => "16.0";
        public string Name => "Microsoft PowerPoint";
        /// <summary>
        /// Setting Visible only stores the value here, while real PowerPoint shows or hides its
        /// window.
        /// </summary>
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        public Presentations Presentations => new PresentationList();
        public COMAddIns COMAddIns => addIns;
        public Presentation ActivePresentation => Active ?? throw new COMException("Application.ActivePresentation : Invalid request.  There is no active presentation.");
        public DocumentWindow ActiveWindow => Active != null && Active.WithWindow ? new DocumentWindow(Active)
            : throw new COMException("Application.ActiveWindow : Invalid request.  There is no currently active document window.");
        public DocumentWindows Windows => new DocumentWindows(Open.Where(p => p.WithWindow).ToList());
        public SlideShowWindows SlideShowWindows => new SlideShowWindows();
        /// <summary>
        /// Does nothing here, where real PowerPoint brings its window to the front.
        /// </summary>
        public void Activate() { }

        public void Quit()
        {
            foreach (var p in Open.ToList()) p.Close();
            Clipboard = null;
        }

        internal static void Select(object o, bool replace = true)
        {
            if (Chosen == null || replace || Chosen.Items.Count > 0 && Chosen.Items[0].GetType() != o.GetType()) Chosen = new Selection();
            if (!Chosen.Items.Contains(o)) Chosen.Items.Add(o);
        }
    }

    public class ApplicationClass : Application { }

    public partial interface Presentations
    {
        Presentation Open(string FileName, MsoTriState ReadOnly = MsoTriState.msoFalse, MsoTriState Untitled = MsoTriState.msoFalse, MsoTriState WithWindow = MsoTriState.msoTrue);
        Presentation Add(MsoTriState WithWindow = MsoTriState.msoTrue);
        Presentation this[object Index] { get; }
    }

    public interface Collection : IEnumerable
    {
        int Count { get; }
    }

    internal class PresentationList : Presentations
    {
        public int Count => Application.Open.Count;
        public IEnumerator GetEnumerator() => Application.Open.ToList().GetEnumerator();
        public Presentation this[object Index]
        {
            get
            {
                if (Index is string n)
                    return Application.Open.FirstOrDefault(p => string.Equals(p.Name, n, StringComparison.OrdinalIgnoreCase) || string.Equals(p.FullName, n, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(Path.GetFileNameWithoutExtension(p.Name), n, StringComparison.OrdinalIgnoreCase))
                        ?? throw new COMException("Presentations.Item : Item " + n + " not found in the Presentations collection.");
                int i = Convert.ToInt32(Index);
                if (i < 1 || i > Count) throw new COMException("Presentations.Item : Integer out of range.");
                return Application.Open[i - 1];
            }
        }

        public Presentation Open(string FileName, MsoTriState ReadOnly = MsoTriState.msoFalse, MsoTriState Untitled = MsoTriState.msoFalse, MsoTriState WithWindow = MsoTriState.msoTrue)
        {
            if (!File.Exists(FileName)) throw new COMException("PowerPoint could not open the file.", unchecked((int)0x80004005));
            Presentation p;
            try { p = Pptx.Read(FileName, ReadOnly != MsoTriState.msoFalse); }
            catch (Exception e) when (!(e is COMException)) { throw new COMException("PowerPoint can't read " + FileName + " (the stand-in reads .pptx files): " + e.Message, unchecked((int)0x80004005)); }
            if (Untitled != MsoTriState.msoFalse) p.SetName(null);
            return Register(p, WithWindow);
        }

        /// <summary>
        /// OpenAndRepair is ignored here, while real PowerPoint tries to repair the file when it is
        /// msoTrue.
        /// </summary>
        public Presentation Open2007(string FileName, MsoTriState ReadOnly = MsoTriState.msoFalse, MsoTriState Untitled = MsoTriState.msoFalse,
            MsoTriState WithWindow = MsoTriState.msoTrue, MsoTriState OpenAndRepair = MsoTriState.msoFalse) => Open(FileName, ReadOnly, Untitled, WithWindow);

        public Presentation Add(MsoTriState WithWindow = MsoTriState.msoTrue)
        {
            var p = Pptx.Blank();
            p.SetName(null);
            return Register(p, WithWindow);
        }

        static Presentation Register(Presentation p, MsoTriState withWindow)
        {
            p.WithWindow = withWindow != MsoTriState.msoFalse;
            lock (Application.Open) { Application.Open.Add(p); Application.Active = p; }
            return p;
        }
    }

    public partial interface _Presentation
    {
        string Name { get; }
        string FullName { get; }
        string Path { get; }
        MsoTriState Saved { get; set; }
        Slides Slides { get; }
        PageSetup PageSetup { get; }
        void SaveCopyAs(string FileName, PpSaveAsFileType FileFormat = PpSaveAsFileType.ppSaveAsDefault, MsoTriState EmbedTrueTypeFonts = MsoTriState.msoTriStateMixed);
        void ExportAsFixedFormat(string Path, PpFixedFormatType FixedFormatType, PpFixedFormatIntent Intent = PpFixedFormatIntent.ppFixedFormatIntentScreen,
            MsoTriState FrameSlides = MsoTriState.msoFalse, PpPrintHandoutOrder HandoutOrder = PpPrintHandoutOrder.ppPrintHandoutVerticalFirst,
            PpPrintOutputType OutputType = PpPrintOutputType.ppPrintOutputSlides, MsoTriState PrintHiddenSlides = MsoTriState.msoFalse, PrintRange PrintRange = null,
            PpPrintRangeType RangeType = PpPrintRangeType.ppPrintAll, string SlideShowName = "", bool IncludeDocProperties = false, bool KeepIRMSettings = true,
            bool DocStructureTags = true, bool BitmapMissingFonts = true, bool UseISO19005_1 = false, object ExternalExporter = null);
    }

    public class Presentation : _Presentation
    {
        internal readonly List<Slide> SlideList = new List<Slide>();
        internal List<Design> DesignList = new List<Design>();
        internal bool WithWindow, readOnly;
        internal int MaxSlideId = 255;
        string fullName;
        static int untitled;

        internal Presentation() { DefaultShape = new Shape(null, MsoShapeType.msoAutoShape); DefaultShape.Fill.Visible = MsoTriState.msoTrue; DefaultShape.Fill.ForeColor.RGB = 0xC47244; DefaultShape.Line.Visible = MsoTriState.msoTrue; DefaultShape.Line.ForeColor.RGB = 0x8B532F; }

        internal void SetName(string path) => fullName = path ?? "Presentation" + ++untitled;
        internal void Touch() => Saved = MsoTriState.msoFalse;
        internal int NextSlideId() => ++MaxSlideId;

        public string FullName => fullName;
        public string Name => System.IO.Path.GetFileName(fullName);
        public string Path => System.IO.Path.IsPathRooted(fullName) ? System.IO.Path.GetDirectoryName(fullName) : "";
        public MsoTriState ReadOnly => readOnly ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        public MsoTriState Saved { get; set; } = MsoTriState.msoTrue;
        public string Password { get; set; } = ""; // the stand-in opens no password-protected files
        public Application Application => new Application();
        public Slides Slides => new Slides(this);
        public PageSetup PageSetup { get; } = new PageSetup();
        public Tags Tags { get; internal set; } = new Tags();
        public Designs Designs => new Designs(this);
        public Master SlideMaster => DesignList[0].SlideMaster;
        public Shape DefaultShape { get; }
        public SlideShowSettings SlideShowSettings { get; } = new SlideShowSettings();
        public PrintOptions PrintOptions { get; } = new PrintOptions();
        public DocumentWindows Windows => new DocumentWindows(WithWindow && Application.Open.Contains(this) ? new List<Presentation> { this } : new List<Presentation>());
        /// <summary>
        /// Always msoFalse here, where real PowerPoint gives msoTrue for a presentation that has a
        /// title master.
        /// </summary>
        public MsoTriState HasTitleMaster => MsoTriState.msoFalse;

        public void Save()
        {
            if (readOnly || !System.IO.Path.IsPathRooted(fullName)) throw new COMException("Presentation.Save : The presentation is read-only or has no file.");
            Pptx.Write(this, fullName);
            Saved = MsoTriState.msoTrue;
        }

        /// <summary>
        /// EmbedTrueTypeFonts is ignored here, where real PowerPoint embeds the fonts when asked.
        /// </summary>
        public void SaveAs(string FileName, PpSaveAsFileType FileFormat = PpSaveAsFileType.ppSaveAsDefault, MsoTriState EmbedTrueTypeFonts = MsoTriState.msoTriStateMixed)
        {
            if (Write(FileName, FileFormat)) { fullName = System.IO.Path.GetFullPath(FileName); readOnly = false; Saved = MsoTriState.msoTrue; }
        }

        public void SaveCopyAs(string FileName, PpSaveAsFileType FileFormat = PpSaveAsFileType.ppSaveAsDefault, MsoTriState EmbedTrueTypeFonts = MsoTriState.msoTriStateMixed)
            => Write(FileName, FileFormat);

        // Writes a .pptx, or the slides as pictures (a folder of SlideN files) for the picture formats; true for a presentation file.
        bool Write(string file, PpSaveAsFileType format)
        {
            string ext = null;
            switch (format)
            {
                case PpSaveAsFileType.ppSaveAsPNG: ext = "png"; break;
                case PpSaveAsFileType.ppSaveAsJPG: ext = "jpg"; break;
                case PpSaveAsFileType.ppSaveAsBMP: ext = "bmp"; break;
                case PpSaveAsFileType.ppSaveAsGIF: ext = "gif"; break;
                case PpSaveAsFileType.ppSaveAsPDF: ExportAsFixedFormat(file, PpFixedFormatType.ppFixedFormatTypePDF); return false;
                case PpSaveAsFileType.ppSaveAsDefault: case PpSaveAsFileType.ppSaveAsPresentation: case PpSaveAsFileType.ppSaveAsOpenXMLPresentation:
                case PpSaveAsFileType.ppSaveAsOpenXMLShow: case PpSaveAsFileType.ppSaveAsOpenXMLTemplate: case PpSaveAsFileType.ppSaveAsHTML: break;
                default: throw new COMException("Presentation.SaveAs : The stand-in writes only .pptx and pictures, not " + format + ".");
            }
            if (ext == null)
            {
                if (System.IO.Path.GetExtension(file) == "") file += ".pptx";
                Pptx.Write(this, file);
                return true;
            }
            string dir = System.IO.Path.ChangeExtension(file, null);
            Directory.CreateDirectory(dir);
            foreach (var s in SlideList) s.Export(System.IO.Path.Combine(dir, "Slide" + s.SlideIndex + "." + ext), ext);
            return false;
        }

        // A PDF of the slides (all, or the print range) as pictures, one page each.
        public void ExportAsFixedFormat(string Path, PpFixedFormatType FixedFormatType, PpFixedFormatIntent Intent = PpFixedFormatIntent.ppFixedFormatIntentScreen,
            MsoTriState FrameSlides = MsoTriState.msoFalse, PpPrintHandoutOrder HandoutOrder = PpPrintHandoutOrder.ppPrintHandoutVerticalFirst,
            PpPrintOutputType OutputType = PpPrintOutputType.ppPrintOutputSlides, MsoTriState PrintHiddenSlides = MsoTriState.msoFalse, PrintRange PrintRange = null,
            PpPrintRangeType RangeType = PpPrintRangeType.ppPrintAll, string SlideShowName = "", bool IncludeDocProperties = false, bool KeepIRMSettings = true,
            bool DocStructureTags = true, bool BitmapMissingFonts = true, bool UseISO19005_1 = false, object ExternalExporter = null)
        {
            // Intent, FrameSlides, HandoutOrder, OutputType, SlideShowName and the flags after it
            // are ignored here, and every range type but a slide range prints all slides, while
            // real PowerPoint honours them.
            if (FixedFormatType != PpFixedFormatType.ppFixedFormatTypePDF) throw new COMException("Presentation.ExportAsFixedFormat : the stand-in writes PDF only.");
            var slides = SlideList.Where(s => PrintHiddenSlides != MsoTriState.msoFalse || s.SlideShowTransition.Hidden == MsoTriState.msoFalse);
            if (RangeType == PpPrintRangeType.ppPrintSlideRange && PrintRange != null)
                slides = slides.Where(s => s.SlideNumber >= PrintRange.Start && s.SlideNumber <= PrintRange.End);
            Render.Pdf(slides.ToList(), Path, PageSetup.SlideWidth, PageSetup.SlideHeight);
        }

        // Takes the template's designs; each slide keeps its layout type.
        public void ApplyTemplate(string FileName)
        {
            var t = Pptx.Read(FileName, true);
            foreach (var d in t.DesignList) d.P = this;
            DesignList = t.DesignList;
            foreach (var s in SlideList) s.CustomLayout = DesignList[0].SlideMaster.LayoutFor(s.Layout);
            Touch();
        }

        // The stand-in makes no video: the task fails at once.
        public void CreateVideo(string FileName, bool UseTimingsAndNarrations = true, int DefaultSlideDuration = 5, int VertResolution = 720, int FramesPerSecond = 30, int Quality = 85)
            => CreateVideoStatus = PpMediaTaskStatus.ppMediaTaskStatusFailed;
        public PpMediaTaskStatus CreateVideoStatus { get; private set; } = PpMediaTaskStatus.ppMediaTaskStatusNone;

        public void Close()
        {
            lock (Application.Open)
            {
                Application.Open.Remove(this);
                if (Application.Active == this) Application.Active = Application.Open.LastOrDefault();
            }
        }

        public DocumentWindow NewWindow() { WithWindow = true; Application.Active = this; return new DocumentWindow(this); }
    }

    // Sizes in points.
    public class PageSetup
    {
        public float SlideWidth { get; set; } = 960;
        public float SlideHeight { get; set; } = 540;
        public int FirstSlideNumber { get; set; } = 1;
    }

    public class SlideShowSettings
    {
        public PpSlideShowAdvanceMode AdvanceMode { get; set; } = PpSlideShowAdvanceMode.ppSlideShowUseSlideTimings;
        public MsoTriState LoopUntilStopped { get; set; } = MsoTriState.msoFalse;
        public int StartingSlide { get; set; } = 1;
        public int EndingSlide { get; set; }
    }

    public class PrintOptions
    {
        public PrintRanges Ranges { get; } = new PrintRanges();
    }

    public class PrintRanges : IEnumerable
    {
        readonly List<PrintRange> l = new List<PrintRange>();
        public int Count => l.Count;
        public PrintRange this[int Index] => l[Index - 1];
        public PrintRange Add(int Start, int End) { var r = new PrintRange { Start = Start, End = End }; l.Add(r); return r; }
        public void ClearAll() => l.Clear();
        public IEnumerator GetEnumerator() => l.GetEnumerator();
    }

    public class PrintRange
    {
        public int Start { get; internal set; }
        public int End { get; internal set; }
    }

    public class DocumentWindow
    {
        readonly Presentation p;
        internal DocumentWindow(Presentation p) { this.p = p; }
        public Presentation Presentation => p;
        public Selection Selection => Application.Chosen != null && Application.Chosen.Of(p) ? Application.Chosen : new Selection { Items = { p.SlideList.FirstOrDefault() } };
        public View View => new View(p);
        public void Activate() => Application.Active = p;
    }

    public class DocumentWindows : IEnumerable
    {
        readonly List<Presentation> l;
        internal DocumentWindows(List<Presentation> l) { this.l = l; }
        public int Count => l.Count;
        public DocumentWindow this[int Index] => new DocumentWindow(l[Index - 1]);
        public IEnumerator GetEnumerator() => l.Select(p => new DocumentWindow(p)).GetEnumerator();
    }

    // The slide shown in the window: the selected one, else the first.
    public class View
    {
        readonly Presentation p;
        internal View(Presentation p) { this.p = p; }
        public Slide Slide => new DocumentWindow(p).Selection.SlideRange[1];
        public void GotoSlide(int Index) => Application.Select(p.SlideList[Index - 1]);
    }

    // What was last selected: slides or shapes (a slide is chosen for the shapes too).
    public class Selection
    {
        internal readonly List<object> Items = new List<object>();
        internal bool Of(Presentation p) => Items.Count > 0 && (Items[0] as Slide ?? (Items[0] as Shape)?.Host as Slide)?.P == p;
        public PpSelectionType Type => Items.Count == 0 || Items[0] == null ? PpSelectionType.ppSelectionNone : Items[0] is Shape ? PpSelectionType.ppSelectionShapes : PpSelectionType.ppSelectionSlides;
        public SlideRange SlideRange
        {
            get
            {
                var l = Items.Select(o => o as Slide ?? (o as Shape)?.Host as Slide).Where(s => s != null).Distinct().ToList();
                if (l.Count == 0) throw new COMException("Selection.SlideRange : Invalid request.  Nothing appropriate is currently selected.");
                return new SlideRange(l);
            }
        }
        public ShapeRange ShapeRange => Items.OfType<Shape>().Any() ? new ShapeRange(Items.OfType<Shape>().ToList())
            : throw new COMException("Selection.ShapeRange : Invalid request.  Nothing appropriate is currently selected.");
    }

    // No slide show runs in the stand-in.
    public class SlideShowWindows : IEnumerable
    {
        public int Count => 0;
        public IEnumerator GetEnumerator() { yield break; }
    }
}
