// Stands in for PowerPoint's interop assembly (Microsoft.Office.Interop.PowerPoint): shapes and their formats
// (Shapes, Shape, ShapeRange, GroupShapes, fills, lines, pictures, tags, hyperlinks and click actions).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    // What holds shapes: a slide, a master or a layout.
    internal interface IShapeHost
    {
        List<Shape> Items { get; }
        Presentation Pres { get; }
        Sequence Main { get; }
        List<Sequence> Interactive { get; }
    }

    public class Shape
    {
        internal IShapeHost Host;
        internal Shape GroupParent;
        internal List<Shape> Children = new List<Shape>();
        internal Story Story;
        internal bool IsTextBox;
        internal string Geometry; // the file's preset geometry name
        internal Level[] Levels; // default text by outline level
        internal PpPlaceholderType PhType; internal uint PhIndex; internal bool IsPlaceholder;
        internal byte[] Image; internal string ImageType;
        internal string MediaFile; internal bool MediaLinked, MediaMuted;
        internal int MediaStart; internal int? MediaEnd; internal float MediaVolume = 0.5f;
        internal Hyperlink Click;
        internal float? PictureHeight; internal float PictureOffsetX;
        internal float[] Margins = { 7.2f, 3.6f, 7.2f, 3.6f };
        internal bool WordWrap = true;
        internal MsoAutoSize AutoSize = MsoAutoSize.msoAutoSizeNone;
        internal MsoTextOrientation Orientation = MsoTextOrientation.msoTextOrientationHorizontal;
        internal MsoVerticalAnchor Anchor = MsoVerticalAnchor.msoAnchorTop;
        float left, top, width, height;

        internal Shape(IShapeHost host, MsoShapeType type) { Host = host; Type = type; Fill.Picture = type == MsoShapeType.msoPicture; }

        internal void Touch() => (Host ?? GroupParent?.Host)?.Pres?.Touch();
        internal Presentation Pres => (Host ?? GroupParent?.Host)?.Pres;
        internal Shape WithText() { Story = new Story { Owner = this }; return this; }

        public int Id { get; internal set; }
        public string Name { get; set; }
        public MsoShapeType Type { get; internal set; }
        public MsoAutoShapeType AutoShapeType { get; set; } = MsoAutoShapeType.msoShapeRectangle;
        public float Rotation { get; set; }
        public MsoTriState HorizontalFlip { get; internal set; } = MsoTriState.msoFalse;
        public MsoTriState VerticalFlip { get; internal set; } = MsoTriState.msoFalse;
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        public MsoTriState LockAspectRatio { get; set; } = MsoTriState.msoFalse;

        // A group moves and scales its members with it.
        public float Left { get => left; set { foreach (var c in Children) c.Left += value - left; left = value; Touch(); } }
        public float Top { get => top; set { foreach (var c in Children) c.Top += value - top; top = value; Touch(); } }
        public float Width
        {
            get => width;
            set { foreach (var c in Children) if (width > 0) { c.Left = left + (c.Left - left) * value / width; c.Width *= value / width; } width = value; Touch(); }
        }
        public float Height
        {
            get => height;
            set { foreach (var c in Children) if (height > 0) { c.Top = top + (c.Top - top) * value / height; c.Height *= value / height; } height = value; Touch(); }
        }
        internal void Place(float l, float t, float w, float h) { left = l; top = t; width = w; height = h; }

        public object Parent => (object)GroupParent ?? Host;
        public MsoTriState HasTextFrame => Story != null ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        public TextFrame TextFrame => Story != null ? new TextFrame(this) : throw new ArgumentException("This shape has no text frame.");
        public TextFrame2 TextFrame2 => new TextFrame2(TextFrame);
        public Tags Tags { get; internal set; } = new Tags();
        public FillFormat Fill { get; private set; } = new FillFormat();
        public LineFormat Line { get; private set; } = new LineFormat();
        public ShadowFormat Shadow { get; private set; } = new ShadowFormat();
        public ThreeDFormat ThreeD { get; private set; } = new ThreeDFormat();
        public GlowFormat Glow { get; private set; } = new GlowFormat();
        public ReflectionFormat Reflection { get; private set; } = new ReflectionSettings();
        public PictureFormat PictureFormat => new PictureFormat(this);
        public GroupShapes GroupItems => Type == MsoShapeType.msoGroup ? new GroupShapes(this) : throw new ArgumentException("This shape is not a group.");
        public ActionSettings ActionSettings => new Actions(this);
        public PlaceholderFormat PlaceholderFormat => IsPlaceholder ? new PlaceholderFormat(this) : throw new ArgumentException("This shape is not a placeholder.");
        public PpMediaType MediaType => Type != MsoShapeType.msoMedia ? PpMediaType.ppMediaTypeMixed
            : IsVideo(MediaFile) ? PpMediaType.ppMediaTypeMovie : PpMediaType.ppMediaTypeSound;
        public MediaFormat MediaFormat => Type == MsoShapeType.msoMedia ? new MediaFormat(this) : throw new ArgumentException("This shape is not media.");
        internal Chart ChartData;
        public MsoTriState HasChart => ChartData != null ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        public Chart Chart => ChartData ?? throw new ArgumentException("This shape has no chart.");

        static bool IsVideo(string f) => f != null && new[] { ".mp4", ".avi", ".wmv", ".mov", ".mpg", ".mpeg", ".m4v" }.Contains(Path.GetExtension(f).ToLower());

        List<Shape> Siblings => GroupParent?.Children ?? Host.Items;
        public int ZOrderPosition => Siblings.IndexOf(this) + 1;

        public void ZOrder(MsoZOrderCmd ZOrderCmd)
        {
            var l = Siblings; int i = l.IndexOf(this); l.RemoveAt(i);
            switch (ZOrderCmd)
            {
                case MsoZOrderCmd.msoBringToFront: case MsoZOrderCmd.msoBringInFrontOfText: l.Add(this); break;
                case MsoZOrderCmd.msoSendToBack: case MsoZOrderCmd.msoSendBehindText: l.Insert(0, this); break;
                case MsoZOrderCmd.msoBringForward: l.Insert(Math.Min(l.Count, i + 1), this); break;
                case MsoZOrderCmd.msoSendBackward: l.Insert(Math.Max(0, i - 1), this); break;
            }
            Touch();
        }

        public void Flip(MsoFlipCmd FlipCmd)
        {
            if (FlipCmd == MsoFlipCmd.msoFlipHorizontal) HorizontalFlip = HorizontalFlip == MsoTriState.msoFalse ? MsoTriState.msoTrue : MsoTriState.msoFalse;
            else VerticalFlip = VerticalFlip == MsoTriState.msoFalse ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        }

        public void IncrementLeft(float Increment) => Left += Increment;
        public void IncrementTop(float Increment) => Top += Increment;

        public void Delete()
        {
            lock (Application.Calls) Siblings.Remove(this);
            var h = Host ?? GroupParent?.Host;
            if (h != null) { h.Main.RemoveShape(this); foreach (var q in h.Interactive) q.RemoveShape(this); }
            Touch();
        }

        public ShapeRange Duplicate()
        {
            lock (Application.Calls)
            {
                var host = Host ?? GroupParent.Host;
                var c = Clone(host);
                c.Id = Shapes.NextId(host);
                c.Name = Name;
                Siblings.Add(c);
                if (GroupParent != null) c.GroupParent = GroupParent;
                Touch();
                return new ShapeRange(new List<Shape> { c });
            }
        }

        // A deep copy, kept out of any list.
        internal Shape Clone(IShapeHost host)
        {
            var c = (Shape)MemberwiseClone();
            c.Host = host; c.GroupParent = null;
            c.Margins = (float[])Margins.Clone();
            c.Tags = Tags.Clone(); c.Fill = Fill.Clone(); c.Line = Line.Clone();
            c.Shadow = new ShadowFormat(); c.ThreeD = new ThreeDFormat(); c.Glow = new GlowFormat(); c.Reflection = new ReflectionSettings();
            c.Click = Click?.Clone();
            c.ChartData = ChartData?.Clone();
            if (Story != null)
            {
                c.Story = new Story { Owner = c, DefaultFmt = Story.DefaultFmt.Clone() };
                c.Story.Runs.AddRange(Story.Runs.Select(r => new Run(r.Text, r.F.Clone())));
                c.Story.Paras.Clear(); c.Story.Paras.AddRange(Story.Paras.Select(p => p.Clone()));
            }
            c.Children = Children.Select(k => { var x = k.Clone(host); x.GroupParent = c; return x; }).ToList();
            return c;
        }

        public ShapeRange Ungroup()
        {
            if (Type != MsoShapeType.msoGroup) throw new ArgumentException("This shape is not a group.");
            var l = Siblings; int i = l.IndexOf(this);
            l.RemoveAt(i);
            foreach (var c in Children) { c.GroupParent = GroupParent; c.Host = Host; }
            l.InsertRange(i, Children);
            Touch();
            return new ShapeRange(Children.ToList());
        }

        public void Copy() => Application.Clipboard = new List<Shape> { Clone(null) };
        public void Select(MsoTriState Replace = MsoTriState.msoTrue) => Application.Select(this, Replace != MsoTriState.msoFalse);

        public void Export(string PathName, PpShapeFormat Filter, int ScaleWidth = 0, int ScaleHeight = 0, PpExportMode ExportMode = PpExportMode.ppRelativeToSlide)
            => Render.ExportShapes(new List<Shape> { this }, PathName, Filter, ScaleWidth, ScaleHeight, ExportMode);

        // Clears the set-up of new shapes: nothing is kept as a default here.
        public void SetShapesDefaultProperties() { }
    }

    public class Shapes : IEnumerable
    {
        internal readonly IShapeHost Host;
        internal Shapes(IShapeHost host) { Host = host; }

        internal static int NextId(IShapeHost host)
        {
            IEnumerable<Shape> all(IEnumerable<Shape> l) => l.SelectMany(s => new[] { s }.Concat(all(s.Children)));
            return all(host.Items).Select(s => s.Id).DefaultIfEmpty(1).Max() + 1;
        }

        internal static Shape Find(List<Shape> l, object index)
        {
            if (index is string name) return l.FirstOrDefault(s => s.Name == name) ?? throw new ArgumentException("Item " + name + " not found in the Shapes collection.");
            int i = Convert.ToInt32(index);
            if (i < 1 || i > l.Count) throw new ArgumentException("Index into the Shapes collection is out of bounds.");
            return l[i - 1];
        }

        internal static List<Shape> Pick(List<Shape> l, object index)
        {
            if (index == null || index == Type.Missing) return l.ToList();
            if (index is Array a) return a.Cast<object>().Select(x => Find(l, x)).ToList();
            return new List<Shape> { Find(l, index) };
        }

        public int Count => Host.Items.Count;
        public Shape this[object Index] { get { lock (Application.Calls) return Find(Host.Items, Index); } }
        public ShapeRange Range(object Index = null) => new ShapeRange(Pick(Host.Items, Index));
        public IEnumerator GetEnumerator() { lock (Application.Calls) return Host.Items.ToList().GetEnumerator(); }
        public object Parent => Host;

        Shape Add(Shape s, string kind, float left, float top, float width, float height)
        {
            s.Id = NextId(Host);
            s.Name = kind + " " + (s.Id - 1);
            s.Place(left, top, width, height);
            Host.Items.Add(s);
            s.Touch();
            return s;
        }

        public Shape AddShape(MsoAutoShapeType Type, float Left, float Top, float Width, float Height)
        {
            var s = new Shape(Host, MsoShapeType.msoAutoShape) { AutoShapeType = Type }.WithText();
            s.Story.DefaultFmt.Rgb = 0xFFFFFF;
            s.Anchor = MsoVerticalAnchor.msoAnchorMiddle;
            s.Fill.Visible = MsoTriState.msoTrue; s.Fill.ForeColor.RGB = 0xC47244; // blue
            s.Line.Visible = MsoTriState.msoTrue; s.Line.ForeColor.RGB = 0x8B532F;
            s.Story.Paras[0].Align = PpParagraphAlignment.ppAlignCenter;
            return Add(s, Type.ToString().Replace("msoShape", ""), Left, Top, Width, Height);
        }

        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
        {
            var s = new Shape(Host, MsoShapeType.msoTextBox) { IsTextBox = true, Orientation = Orientation }.WithText();
            return Add(s, "TextBox", Left, Top, Width, Height);
        }

        public Shape AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width = -1, float Height = -1)
        {
            var bytes = File.ReadAllBytes(FileName);
            var s = new Shape(Host, MsoShapeType.msoPicture) { Image = bytes, ImageType = Render.ContentType(FileName) };
            if (Width < 0 || Height < 0)
                using (var img = System.Drawing.Image.FromStream(new MemoryStream(bytes)))
                {
                    float w = img.Width * 72f / img.HorizontalResolution, h = img.Height * 72f / img.VerticalResolution;
                    if (Width < 0 && Height < 0) { Width = w; Height = h; }
                    else if (Width < 0) Width = Height * w / h;
                    else Height = Width * h / w;
                }
            s.LockAspectRatio = MsoTriState.msoTrue;
            return Add(s, "Picture", Left, Top, Width, Height);
        }

        public Shape AddMediaObject(string FileName, float Left, float Top, float Width = -1, float Height = -1)
        {
            var s = new Shape(Host, MsoShapeType.msoMedia) { MediaFile = FileName, MediaLinked = true };
            return Add(s, "Media", Left, Top, Width < 0 ? 32 : Width, Height < 0 ? 32 : Height);
        }

        public ShapeRange Paste()
        {
            if (!(Application.Clipboard is List<Shape> l)) throw new System.Runtime.InteropServices.COMException("Shapes.Paste : Invalid request.  Clipboard is empty or contains data which may not be pasted here.");
            lock (Application.Calls)
            {
                var added = l.Select(s => Add(s.Clone(Host), "", s.Left, s.Top, s.Width, s.Height)).ToList();
                for (int i = 0; i < l.Count; i++) added[i].Name = l[i].Name;
                return new ShapeRange(added);
            }
        }

        // Pastes what the clipboard holds; the data type and icon options do not change the shapes.
        public ShapeRange PasteSpecial(PpPasteDataType DataType = PpPasteDataType.ppPasteDefault, MsoTriState DisplayAsIcon = MsoTriState.msoFalse,
            string IconFileName = "", int IconIndex = 0, string IconLabel = "", MsoTriState Link = MsoTriState.msoFalse) => Paste();

        public Placeholders Placeholders => new Placeholders(Host.Items.Where(s => s.IsPlaceholder).ToList());
        public MsoTriState HasTitle => Title != null ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        public Shape Title => Host.Items.FirstOrDefault(s => s.IsPlaceholder && (s.PhType == PpPlaceholderType.ppPlaceholderTitle || s.PhType == PpPlaceholderType.ppPlaceholderCenterTitle));
    }

    public class Placeholders : IEnumerable
    {
        readonly List<Shape> l;
        internal Placeholders(List<Shape> l) { this.l = l; }
        public int Count => l.Count;
        public Shape this[int Index] => l[Index - 1];
        public Shape _Index(int Index) => this[Index];
        public IEnumerator GetEnumerator() => l.GetEnumerator();
    }

    public class PlaceholderFormat
    {
        readonly Shape s;
        internal PlaceholderFormat(Shape s) { this.s = s; }
        public PpPlaceholderType Type => s.PhType;
        public MsoShapeType ContainedType => s.Image != null ? MsoShapeType.msoPicture : MsoShapeType.msoAutoShape;
    }

    public class GroupShapes : IEnumerable
    {
        readonly Shape g;
        internal GroupShapes(Shape g) { this.g = g; }
        public int Count => g.Children.Count;
        public Shape this[object Index] => Shapes.Find(g.Children, Index);
        public ShapeRange Range(object Index = null) => new ShapeRange(Shapes.Pick(g.Children, Index));
        public IEnumerator GetEnumerator() => g.Children.ToList().GetEnumerator();
    }

    public class ShapeRange : IEnumerable
    {
        internal readonly List<Shape> L;
        internal ShapeRange(List<Shape> l) { L = l; }
        Shape First => L.Count > 0 ? L[0] : throw new ArgumentException("The shape range is empty.");
        public int Count => L.Count;
        public Shape this[object Index] => Shapes.Find(L, Index);
        public IEnumerator GetEnumerator() => L.GetEnumerator();

        public string Name { get => First.Name; set { foreach (var s in L) s.Name = value; } }
        public int Id => First.Id;
        public MsoShapeType Type => First.Type;
        public float Left { get => First.Left; set { foreach (var s in L) s.Left = value; } }
        public float Top { get => First.Top; set { foreach (var s in L) s.Top = value; } }
        public float Width { get => First.Width; set { foreach (var s in L) s.Width = value; } }
        public float Height { get => First.Height; set { foreach (var s in L) s.Height = value; } }
        public MsoTriState Visible { get => First.Visible; set { foreach (var s in L) s.Visible = value; } }
        public FillFormat Fill => First.Fill;
        public LineFormat Line => First.Line;
        public Tags Tags => First.Tags;
        public TextFrame TextFrame => First.TextFrame;
        public void IncrementLeft(float Increment) { foreach (var s in L) s.Left += Increment; }
        public void IncrementTop(float Increment) { foreach (var s in L) s.Top += Increment; }
        public void Delete() { foreach (var s in L.ToList()) s.Delete(); }
        public void Copy() => Application.Clipboard = L.Select(s => s.Clone(null)).ToList();
        public void Select(MsoTriState Replace = MsoTriState.msoTrue) { foreach (var s in L) s.Select(Replace); }
        public ShapeRange Duplicate() => new ShapeRange(L.SelectMany(s => s.Duplicate().L).ToList());

        public void Export(string PathName, PpShapeFormat Filter, int ScaleWidth = 0, int ScaleHeight = 0, PpExportMode ExportMode = PpExportMode.ppRelativeToSlide)
            => Render.ExportShapes(L, PathName, Filter, ScaleWidth, ScaleHeight, ExportMode);

        // Groups the shapes where the first of them stood.
        public Shape Group()
        {
            var f = First; var host = f.Host; var l = host.Items;
            var g = new Shape(host, MsoShapeType.msoGroup) { Id = Shapes.NextId(host) };
            g.Name = "Group " + (g.Id - 1);
            float x = L.Min(s => s.Left), y = L.Min(s => s.Top);
            g.Place(x, y, L.Max(s => s.Left + s.Width) - x, L.Max(s => s.Top + s.Height) - y);
            int at = L.Select(s => l.IndexOf(s)).Min();
            foreach (var s in L) { l.Remove(s); s.GroupParent = g; }
            g.Children = L.ToList();
            l.Insert(Math.Min(at, l.Count), g);
            g.Touch();
            return g;
        }
    }

    public class Tags : IEnumerable
    {
        internal readonly List<KeyValuePair<string, string>> L = new List<KeyValuePair<string, string>>();
        internal Tags Clone() { var t = new Tags(); t.L.AddRange(L); return t; }
        int Find(string name) => L.FindIndex(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase));

        // Names are kept in capitals, as PowerPoint does; a missing tag reads as "".
        public string this[string Name] { get { int i = Find(Name); return i < 0 ? "" : L[i].Value; } }
        public int Count => L.Count;
        public string Name(int Index) => L[Index - 1].Key;
        public string Value(int Index) => L[Index - 1].Value;

        public void Add(string Name, string Value)
        {
            int i = Find(Name);
            var p = new KeyValuePair<string, string>(Name.ToUpperInvariant(), Value);
            if (i < 0) L.Add(p); else L[i] = p;
        }

        public void Delete(string Name) { int i = Find(Name); if (i >= 0) L.RemoveAt(i); }
        public IEnumerator GetEnumerator() => L.Select(p => p.Key).GetEnumerator();
    }

    public class ColorFormat : Microsoft.Office.Core.ColorFormat
    {
        int value;
        readonly Func<int> get; readonly Action<int> set;
        public ColorFormat() { }
        internal ColorFormat(Func<int> get, Action<int> set) { this.get = get; this.set = set; }
        public int RGB
        {
            get => get != null ? get() : value;
            set { if (set != null) set(value); else this.value = value; Type = MsoColorType.msoColorTypeRGB; }
        }
        public MsoColorType Type { get; private set; } = MsoColorType.msoColorTypeRGB;
        public PpColorSchemeIndex SchemeColor { get; set; } = PpColorSchemeIndex.ppForeground;
        internal ColorFormat Copy() => new ColorFormat { value = RGB, Type = Type, SchemeColor = SchemeColor };
    }

    public class FillFormat
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoFalse;
        public ColorFormat ForeColor { get; private set; } = new ColorFormat();
        public ColorFormat BackColor { get; private set; } = new ColorFormat { RGB = 0xFFFFFF };
        public float Transparency { get; set; }
        internal bool Picture; // PowerPoint reports a picture's fill as solid, visible or not
        public MsoFillType Type => Visible == MsoTriState.msoFalse && !Picture ? MsoFillType.msoFillBackground : MsoFillType.msoFillSolid;
        public PictureEffects PictureEffects { get; private set; } = new PictureEffectList();
        public void Solid() => Visible = MsoTriState.msoTrue;
        internal FillFormat Clone() => new FillFormat { Picture = Picture, Visible = Visible, ForeColor = ForeColor.Copy(), BackColor = BackColor.Copy(), Transparency = Transparency };
    }

    public class LineFormat
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoFalse;
        public ColorFormat ForeColor { get; private set; } = new ColorFormat();
        public float Weight { get; set; } = 0.75f;
        public float Transparency { get; set; }
        internal LineFormat Clone() => new LineFormat { Visible = Visible, ForeColor = ForeColor.Copy(), Weight = Weight, Transparency = Transparency };
    }

    public class ShadowFormat
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoFalse;
        public float Blur { get; set; }
        public float Size { get; set; } = 100;
        public float OffsetX { get; set; }
        public float OffsetY { get; set; }
        public float Transparency { get; set; }
        public ColorFormat ForeColor { get; } = new ColorFormat();
    }

    public class ThreeDFormat
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoFalse;
        public float Depth { get; set; }
        public float ContourWidth { get; set; }
    }

    public class PictureFormat
    {
        readonly Shape s;
        internal PictureFormat(Shape s) { this.s = s; }
        public Crop Crop => new Cropping(s);

        // The picture inside its frame, in points: its height and its centre's offset from the frame's.
        class Cropping : Crop
        {
            readonly Shape s;
            internal Cropping(Shape s) { this.s = s; }
            public float PictureHeight { get => s.PictureHeight ?? s.Height; set { s.PictureHeight = value; s.Touch(); } }
            public float PictureOffsetX { get => s.PictureOffsetX; set { s.PictureOffsetX = value; s.Touch(); } }
        }
    }

    public class Hyperlink
    {
        public string Address { get; set; } = "";
        public string SubAddress { get; set; } = "";
        public string ScreenTip { get; set; } = "";
        internal PpActionType Action = PpActionType.ppActionNone;
        public void Delete() { Address = SubAddress = ""; Action = PpActionType.ppActionNone; }
        internal Hyperlink Clone() => new Hyperlink { Address = Address, SubAddress = SubAddress, ScreenTip = ScreenTip, Action = Action };
    }

    public class Hyperlinks : IEnumerable
    {
        readonly List<Hyperlink> l;
        internal Hyperlinks(List<Hyperlink> l) { this.l = l; }
        public int Count => l.Count;
        public Hyperlink this[int Index] => l[Index - 1];
        public IEnumerator GetEnumerator() => l.GetEnumerator();
    }

    // A shape's click action (the one the stand-in keeps) and its mouse-over action (always none).
    internal class Actions : ActionSettings
    {
        readonly Shape s;
        internal Actions(Shape s) { this.s = s; }
        public ActionSetting this[PpMouseActivation Index] => Index == PpMouseActivation.ppMouseClick ? new Setting(s) : new Setting(null);
        public int Count => 2;
        public IEnumerator GetEnumerator() { yield return this[PpMouseActivation.ppMouseClick]; yield return this[PpMouseActivation.ppMouseOver]; }

        class Setting : ActionSetting
        {
            readonly Shape s; readonly Hyperlink over = new Hyperlink();
            internal Setting(Shape s) { this.s = s; }
            public Hyperlink Hyperlink
            {
                get
                {
                    if (s == null) return over;
                    if (s.Click == null) s.Click = new Hyperlink();
                    return s.Click;
                }
            }
            public PpActionType Action
            {
                get
                {
                    var h = s?.Click;
                    if (h == null) return PpActionType.ppActionNone;
                    if (h.Action != PpActionType.ppActionNone) return h.Action;
                    return h.Address != "" || h.SubAddress != "" ? PpActionType.ppActionHyperlink : PpActionType.ppActionNone;
                }
                set { if (s != null) Hyperlink.Action = value; }
            }
        }
    }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    // A chart's axes as the file has them (gridlines, titles); the chart itself is not drawn.
    public class Chart
    {
        internal readonly List<ChartAxis> L = new List<ChartAxis>();
        public Axes Axes() => new AxisList(L);
        internal Chart Clone() { var c = new Chart(); c.L.AddRange(L.Select(x => x.Clone())); return c; }
    }

    internal class ChartAxis : Axis, AxisTitle
    {
        internal XlAxisType Type; internal XlAxisGroup Group = XlAxisGroup.xlPrimary; internal List<ChartAxis> Owner;
        public AxisTitle AxisTitle => this;
        public string Caption { get; set; } = "";
        public bool HasMajorGridlines { get; set; }
        public bool HasMinorGridlines { get; set; }
        public object Delete() { Owner?.Remove(this); return true; }
        internal ChartAxis Clone() => (ChartAxis)MemberwiseClone();
    }

    internal class AxisList : Axes
    {
        readonly List<ChartAxis> l;
        internal AxisList(List<ChartAxis> l) { this.l = l; foreach (var x in l) x.Owner = l; }
        public Axis Item(XlAxisType Type, XlAxisGroup AxisGroup = XlAxisGroup.xlPrimary) => l.FirstOrDefault(x => x.Type == Type && x.Group == AxisGroup) ?? throw new ArgumentException("The chart has no such axis.");
        public Axis _Default(XlAxisType Type, XlAxisGroup AxisGroup = XlAxisGroup.xlPrimary) => Item(Type, AxisGroup);
        public IEnumerator GetEnumerator() => l.ToList().GetEnumerator();
    }
}
