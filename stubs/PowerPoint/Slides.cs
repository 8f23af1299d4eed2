// Stands in for PowerPoint's interop assembly (Microsoft.Office.Interop.PowerPoint): slides, their
// transitions and notes, and the designs (masters and layouts) they follow.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface _Slide
    {
        void Export(string FileName, string FilterName, int ScaleWidth = 0, int ScaleHeight = 0);
    }

    public class Slide : _Slide, IShapeHost
    {
        internal Presentation P;
        internal readonly List<Shape> Items = new List<Shape>();
        internal Slide Notes;
        internal int? BackRgb;
        internal Sequence Main;
        internal readonly List<Sequence> Interactive = new List<Sequence>();
        List<Shape> IShapeHost.Items => Items;
        Presentation IShapeHost.Pres => P;
        Sequence IShapeHost.Main => Main;
        List<Sequence> IShapeHost.Interactive => Interactive;

        internal Slide(Presentation p) { P = p; Main = new Sequence(this); }

        public int SlideID { get; internal set; }
        public string Name { get; set; }
        public int SlideIndex { get { lock (Application.Calls) return P.SlideList.IndexOf(this) + 1; } }
        public int SlideNumber => SlideIndex + P.PageSetup.FirstSlideNumber - 1;
        public Shapes Shapes => new Shapes(this);
        public Tags Tags { get; internal set; } = new Tags();
        public CustomLayout CustomLayout { get; set; }
        public PpSlideLayout Layout { get => CustomLayout?.Type ?? PpSlideLayout.ppLayoutBlank; set => CustomLayout = Design.SlideMaster.LayoutFor(value); }
        public Design Design { get => CustomLayout?.Design ?? P.DesignList[0]; set => CustomLayout = value.SlideMaster.LayoutFor(Layout); }
        public Master Master => Design.SlideMaster;
        public SlideShowTransition SlideShowTransition { get; internal set; } = new SlideShowTransition();
        public TimeLine TimeLine => new TimeLine(this);
        /// <summary>
        /// FollowMasterBackground is read-only here and only reports whether the slide has its own
        /// colour, while in PowerPoint it can be set, and setting it to msoFalse lets the slide
        /// keep a background of its own.
        /// </summary>
        public MsoTriState FollowMasterBackground => BackRgb == null ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        public MsoTriState DisplayMasterShapes { get; set; } = MsoTriState.msoTrue;
        public ColorScheme ColorScheme => new ColorScheme(Master);
        /// <summary>
        /// Every slide of a design gets its master's single HeadersFooters object, so a change made
        /// through one slide shows on all of them, while in PowerPoint each slide has its own
        /// headers and footers.
        /// </summary>
        public HeadersFooters HeadersFooters => Master.HeadersFooters;
        public object Parent => P;
        public Application Application => new Application();

        // The background as a shape whose fill is the slide's colour.
        public ShapeRange Background
        {
            get
            {
                // A fresh shape with no parent is built on each read, so setting its fill leaves
                // the slide's colour unchanged, while in PowerPoint writing to Background.Fill
                // recolours the slide once it no longer follows the master background.
                var s = new Shape(null, MsoShapeType.msoAutoShape);
                s.Fill.Visible = MsoTriState.msoTrue;
                s.Fill.ForeColor.RGB = BackColor;
                return new ShapeRange(new List<Shape> { s });
            }
        }
        internal int BackColor => BackRgb ?? CustomLayout?.BackRgb ?? Master.BackRgb ?? 0xFFFFFF;

        public SlideRange NotesPage
        {
            get
            {
                if (Notes == null)
                {
                    // PowerPoint's notes page: the slide's picture (a title-type placeholder) and the notes body
                    Notes = new Slide(P) { Name = "Notes" };
                    var img = new Shape(Notes, MsoShapeType.msoPlaceholder) { Id = 2, Name = "Slide Image Placeholder 1", IsPlaceholder = true, PhType = PpPlaceholderType.ppPlaceholderTitle };
                    var body = new Shape(Notes, MsoShapeType.msoPlaceholder) { Id = 3, Name = "Notes Placeholder 2", IsPlaceholder = true, PhType = PpPlaceholderType.ppPlaceholderBody, PhIndex = 1 }.WithText();
                    img.Place(90, 54, 360, 270); body.Place(54, 342, 432, 324);
                    Notes.Items.Add(img); Notes.Items.Add(body);
                }
                return new SlideRange(new List<Slide> { Notes });
            }
        }
        internal string NotesText => Notes?.Items.FirstOrDefault(s => s.PhType == PpPlaceholderType.ppPlaceholderBody && s.Story != null)?.Story.Text ?? "";

        public Hyperlinks Hyperlinks
        {
            get
            {
                IEnumerable<Shape> all(IEnumerable<Shape> l) => l.SelectMany(s => new[] { s }.Concat(all(s.Children)));
                var l2 = all(Items).Where(s => s.Click != null && (s.Click.Address != "" || s.Click.SubAddress != "")).Select(s => s.Click).ToList();
                return new Hyperlinks(l2);
            }
        }

        public void Export(string FileName, string FilterName, int ScaleWidth = 0, int ScaleHeight = 0)
            => Render.ExportSlide(this, FileName, FilterName, ScaleWidth, ScaleHeight);

        public void Delete() { lock (Application.Calls) P.SlideList.Remove(this); P.Touch(); }
        public void Select() => Application.Select(this);
        public void Copy() => Application.Clipboard = new List<Slide> { Clone(P) };

        public void MoveTo(int toPos)
        {
            lock (Application.Calls)
            {
                if (toPos < 1 || toPos > P.SlideList.Count) throw new ArgumentException("Slide.MoveTo : Integer out of range.");
                P.SlideList.Remove(this); P.SlideList.Insert(toPos - 1, this); P.Touch();
            }
        }

        public SlideRange Duplicate()
        {
            lock (Application.Calls)
            {
                var c = Clone(P);
                P.SlideList.Insert(SlideIndex, c);
                P.Touch();
                return new SlideRange(new List<Slide> { c });
            }
        }

        // A deep copy for presentation p, with a new slide id, kept out of its list.
        internal Slide Clone(Presentation p)
        {
            var c = new Slide(p) { Name = Name, CustomLayout = p == P ? CustomLayout : p.DesignList[0].SlideMaster.LayoutFor(Layout), BackRgb = BackRgb, Tags = Tags.Clone(), DisplayMasterShapes = DisplayMasterShapes };
            c.SlideID = p.NextSlideId();
            c.SlideShowTransition = SlideShowTransition.Clone();
            var map = new Dictionary<Shape, Shape>();
            foreach (var s in Items) { var k = s.Clone(c); c.Items.Add(k); Pair(s, k, map); }
            c.Main = Main.Clone(c, map);
            c.Interactive.AddRange(Interactive.Select(q => q.Clone(c, map)));
            if (Notes != null) { c.Notes = new Slide(p) { Name = Notes.Name }; c.Notes.Items.AddRange(Notes.Items.Select(s => s.Clone(c.Notes))); }
            return c;
        }

        static void Pair(Shape a, Shape b, Dictionary<Shape, Shape> map)
        {
            map[a] = b;
            for (int i = 0; i < a.Children.Count; i++) Pair(a.Children[i], b.Children[i], map);
        }
    }

    public class Slides : IEnumerable
    {
        readonly Presentation p;
        internal Slides(Presentation p) { this.p = p; }
        List<Slide> L => p.SlideList;

        internal static Slide Find(List<Slide> l, object index)
        {
            // A missing name or an out-of-range index raises ArgumentException in this stub, while
            // PowerPoint's interop reports these errors as COMException.
            if (index is string name) return l.FirstOrDefault(s => s.Name == name) ?? throw new ArgumentException("Item " + name + " not found in the Slides collection.");
            int i = Convert.ToInt32(index);
            if (i < 1 || i > l.Count) throw new ArgumentException("Index into the Slides collection is out of bounds.");
            return l[i - 1];
        }

        public int Count => L.Count;
        public Slide this[object Index] { get { lock (Application.Calls) return Find(L, Index); } }
        public Slide _Index(int Index) => this[Index];
        public IEnumerator GetEnumerator() { lock (Application.Calls) return L.ToList().GetEnumerator(); }
        public object Parent => p;

        public Slide FindBySlideID(int SlideID) => L.FirstOrDefault(s => s.SlideID == SlideID) ?? throw new ArgumentException("Item " + SlideID + " not found in the Slides collection.");

        public SlideRange Range(object Index = null)
        {
            if (Index == null || Index == Type.Missing) return new SlideRange(L.ToList());
            if (Index is Array a) return new SlideRange(a.Cast<object>().Select(x => Find(L, x)).ToList());
            return new SlideRange(new List<Slide> { Find(L, Index) });
        }

        public Slide Add(int Index, PpSlideLayout Layout) => AddSlide(Index, p.DesignList[0].SlideMaster.LayoutFor(Layout));

        // A new slide takes its layout's placeholders, empty.
        public Slide AddSlide(int Index, CustomLayout pCustomLayout)
        {
            if (Index < 1 || Index > L.Count + 1) throw new ArgumentException("Slides.AddSlide : Index out of range.");
            var s = new Slide(p) { CustomLayout = pCustomLayout, SlideID = p.NextSlideId() };
            for (int n = L.Count + 1; s.Name == null; n++) if (L.All(x => x.Name != "Slide" + n)) s.Name = "Slide" + n;
            foreach (var ph in pCustomLayout.Items.Where(x => x.IsPlaceholder && x.PhType != PpPlaceholderType.ppPlaceholderDate
                && x.PhType != PpPlaceholderType.ppPlaceholderFooter && x.PhType != PpPlaceholderType.ppPlaceholderSlideNumber))
            {
                var c = ph.Clone(s);
                c.Id = Shapes.NextId(s);
                if (c.Story != null) c.Story.Replace(0, c.Story.Text.Length, "");
                s.Items.Add(c);
            }
            L.Insert(Index - 1, s);
            p.Touch();
            return s;
        }

        // Inserts slides SlideStart..SlideEnd of another file after slide Index; returns how many.
        public int InsertFromFile(string FileName, int Index, int SlideStart = 1, int SlideEnd = -1)
        {
            var src = Pptx.Read(FileName, true);
            if (SlideEnd == -1) SlideEnd = src.SlideList.Count;
            lock (Application.Calls)
            {
                var add = src.SlideList.Skip(SlideStart - 1).Take(SlideEnd - SlideStart + 1).Select(s => s.Clone(p)).ToList();
                L.InsertRange(Index, add);
                p.Touch();
                return add.Count;
            }
        }

        public SlideRange Paste(int Index = -1)
        {
            if (!(Application.Clipboard is List<Slide> l)) throw new System.Runtime.InteropServices.COMException("Slides.Paste : Invalid request.  Clipboard is empty or contains data which may not be pasted here.");
            var add = l.Select(s => s.Clone(p)).ToList();
            L.InsertRange(Index == -1 ? L.Count : Index - 1, add);
            p.Touch();
            return new SlideRange(add);
        }
    }

    public class SlideRange : IEnumerable
    {
        readonly List<Slide> l;
        internal SlideRange(List<Slide> l) { this.l = l; }
        Slide First => l[0];
        public int Count => l.Count;
        public Slide this[object Index] => Slides.Find(l, Index);
        public IEnumerator GetEnumerator() => l.GetEnumerator();
        public Shapes Shapes => First.Shapes;
        public string Name { get => First.Name; set => First.Name = value; }
        public int SlideID => First.SlideID;
        public int SlideIndex => First.SlideIndex;
        public Tags Tags => First.Tags;
        public SlideShowTransition SlideShowTransition => First.SlideShowTransition;
        public void Delete() { foreach (var s in l) s.Delete(); }
        public void Copy() => Application.Clipboard = l.Select(s => s.Clone(s.P)).ToList();
        public void MoveTo(int toPos) { for (int i = l.Count - 1; i >= 0; i--) l[i].MoveTo(toPos); }
        public SlideRange Duplicate() => new SlideRange(l.SelectMany(s => s.Duplicate().l).ToList());
    }

    public class SlideShowTransition
    {
        public MsoTriState Hidden { get; set; } = MsoTriState.msoFalse;
        public MsoTriState AdvanceOnClick { get; set; } = MsoTriState.msoTrue;
        public MsoTriState AdvanceOnTime { get; set; } = MsoTriState.msoFalse;
        public float AdvanceTime { get; set; }
        public PpEntryEffect EntryEffect { get; set; } = PpEntryEffect.ppEffectNone;
        public PpTransitionSpeed Speed { get; set; } = PpTransitionSpeed.ppTransitionSpeedFast;
        // Seconds; follows Speed unless set.
        float? duration;
        public float Duration
        {
            get => duration ?? (Speed == PpTransitionSpeed.ppTransitionSpeedSlow ? 1f : Speed == PpTransitionSpeed.ppTransitionSpeedMedium ? 0.75f : 0.5f);
            set => duration = value;
        }
        internal SlideShowTransition Clone() => (SlideShowTransition)MemberwiseClone();
    }

    public class Master : IShapeHost
    {
        internal Design D;
        internal readonly List<Shape> Items = new List<Shape>();
        internal readonly List<CustomLayout> Layouts = new List<CustomLayout>();
        internal int? BackRgb;
        internal readonly Dictionary<string, int> Scheme = new Dictionary<string, int>();
        internal readonly Dictionary<string, string> ClrMap = new Dictionary<string, string>();
        internal Level[] Title, Body, Other;
        internal string MajorFont = "Calibri Light", MinorFont = "Calibri";
        internal Sequence Main;
        internal readonly List<Sequence> Interactive = new List<Sequence>();
        List<Shape> IShapeHost.Items => Items;
        Presentation IShapeHost.Pres => D.P;
        Sequence IShapeHost.Main => Main;
        List<Sequence> IShapeHost.Interactive => Interactive;
        internal Master(Design d) { D = d; Main = new Sequence(this); }

        public string Name { get => D.Name; set => D.Name = value; }
        public Shapes Shapes => new Shapes(this);
        public CustomLayouts CustomLayouts => new CustomLayouts(this);
        public TimeLine TimeLine => new TimeLine(this);
        public HeadersFooters HeadersFooters { get; } = new HeadersFooters();
        public Design Design => D;
        public float Width => D.P.PageSetup.SlideWidth;
        public float Height => D.P.PageSetup.SlideHeight;

        // The first layout of that type, or a new one.
        internal CustomLayout LayoutFor(PpSlideLayout type)
        {
            var l = Layouts.FirstOrDefault(x => x.Type == type);
            if (l == null) { l = new CustomLayout(this) { Type = type, Name = type.ToString().Replace("ppLayout", "") }; Layouts.Add(l); }
            return l;
        }
    }

    public class CustomLayout : IShapeHost
    {
        internal readonly Master M;
        internal readonly List<Shape> Items = new List<Shape>();
        internal PpSlideLayout Type = PpSlideLayout.ppLayoutCustom;
        internal int? BackRgb;
        internal Sequence Main;
        internal readonly List<Sequence> Interactive = new List<Sequence>();
        List<Shape> IShapeHost.Items => Items;
        Presentation IShapeHost.Pres => M.D.P;
        Sequence IShapeHost.Main => Main;
        List<Sequence> IShapeHost.Interactive => Interactive;
        internal CustomLayout(Master m) { M = m; Main = new Sequence(this); }

        public string Name { get; set; }
        public int Index => M.Layouts.IndexOf(this) + 1;
        public MsoTriState DisplayMasterShapes { get; set; } = MsoTriState.msoTrue;
        public Shapes Shapes => new Shapes(this);
        public TimeLine TimeLine => new TimeLine(this);
        public Design Design => M.D;
        public void Delete()
        {
            if (M.D.P.SlideList.Any(s => s.CustomLayout == this)) throw new System.Runtime.InteropServices.COMException("CustomLayout.Delete : This layout is in use.");
            M.Layouts.Remove(this); M.D.P.Touch();
        }
    }

    public class CustomLayouts : IEnumerable
    {
        readonly Master m;
        internal CustomLayouts(Master m) { this.m = m; }
        public int Count => m.Layouts.Count;
        public CustomLayout this[int Index] => m.Layouts[Index - 1];
        public IEnumerator GetEnumerator() => m.Layouts.ToList().GetEnumerator();
        public CustomLayout Add(int Index)
        {
            var l = new CustomLayout(m) { Name = "Custom Layout" };
            m.Layouts.Insert(Index - 1, l);
            m.D.P.Touch();
            return l;
        }
    }

    public class Design
    {
        internal Presentation P;
        internal Design(Presentation p) { P = p; SlideMaster = new Master(this); }
        public string Name { get; set; }
        public Master SlideMaster { get; }
        public int Index => P.DesignList.IndexOf(this) + 1;
        public void Delete()
        {
            if (P.SlideList.Any(s => s.Design == this)) throw new System.Runtime.InteropServices.COMException("Design.Delete : This design is in use.");
            P.DesignList.Remove(this); P.Touch();
        }
    }

    public class Designs : IEnumerable
    {
        readonly Presentation p;
        internal Designs(Presentation p) { this.p = p; }
        public int Count => p.DesignList.Count;
        public Design this[object Index] => Index is string n ? p.DesignList.First(d => d.Name == n) : p.DesignList[Convert.ToInt32(Index) - 1];
        public IEnumerator GetEnumerator() => p.DesignList.ToList().GetEnumerator();

        // A new design with a blank master; its colours and fonts are the first design's.
        public Design Add(string designName, int Index = -1)
        {
            var d = new Design(p) { Name = designName };
            var from = p.DesignList[0].SlideMaster;
            foreach (var kv in from.Scheme) d.SlideMaster.Scheme[kv.Key] = kv.Value;
            d.SlideMaster.MajorFont = from.MajorFont; d.SlideMaster.MinorFont = from.MinorFont;
            d.SlideMaster.BackRgb = from.BackRgb;
            foreach (var kv in from.ClrMap) d.SlideMaster.ClrMap[kv.Key] = kv.Value;
            d.SlideMaster.Title = from.Title.Select(x => x.Clone()).ToArray();
            d.SlideMaster.Body = from.Body.Select(x => x.Clone()).ToArray();
            d.SlideMaster.Other = from.Other.Select(x => x.Clone()).ToArray();
            foreach (var s in from.Items) { var c = s.Clone(d.SlideMaster); d.SlideMaster.Items.Add(c); }
            p.DesignList.Insert(Index == -1 ? p.DesignList.Count : Index - 1, d);
            p.Touch();
            return d;
        }
    }

    public class ColorScheme
    {
        readonly Master m;
        internal ColorScheme(Master m) { this.m = m; }
        static readonly string[] Names = { null, "bg1", "tx1", "bg2", "tx2", "accent1", "accent2", "accent3", "accent4" };
        public RGBColor this[PpColorSchemeIndex SchemeColorIndex] => new RGBColor(m, Names[(int)SchemeColorIndex]);
    }

    public class RGBColor
    {
        readonly Master m; readonly string name;
        internal RGBColor(Master m, string name) { this.m = m; this.name = name; }
        public int RGB { get => Pptx.SchemeRgb(m, name); set => m.Scheme[Pptx.MapName(name)] = value; }
    }

    public class HeadersFooters
    {
        public HeaderFooter SlideNumber { get; } = new HeaderFooter();
        public HeaderFooter Footer { get; } = new HeaderFooter();
        public HeaderFooter DateAndTime { get; } = new HeaderFooter();
    }

    public class HeaderFooter
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoFalse;
        public string Text { get; set; } = "";
    }
}
