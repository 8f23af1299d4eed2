// Stands in for PowerPoint's interop assembly: the Microsoft.Office.Core types (the 2007 text model
// TextRange2/Font2, fills and glows) that the project calls, beside its own copies in 016.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PP = Microsoft.Office.Interop.PowerPoint;

namespace Microsoft.Office.Core
{
    public interface _IMsoDispObj { }

    // TextRange2 over the same story as PowerPoint's TextRange.
    internal class TextRange2Impl : TextRange2
    {
        internal readonly PP.TextRange R;
        internal TextRange2Impl(PP.TextRange r) { R = r; }
        static TextRange2 W(PP.TextRange r) => new TextRange2Impl(r);
        public string Text { get => R.Text; set => R.Text = value; }
        public TextRange2 Item(object Index) => W(R.Item(Convert.ToInt32(Index)));
        [System.Runtime.CompilerServices.IndexerName("Paragraphs")]
        public TextRange2 this[int Start = -1, int Length = -1] => W(R.Paragraphs(Start, Length));
        public TextRange2 get_Characters(int Start = -1, int Length = -1) => W(R.Characters(Start, Length));
        public TextRange2 get_Lines(int Start = -1, int Length = -1) => W(R.Lines(Start, Length));
        public TextRange2 get_Runs(int Start = -1, int Length = -1) => W(R.Runs(Start, Length));
        public int Count => R.Count;
        public ParagraphFormat2 ParagraphFormat => new ParagraphFormat2Impl(R.ParagraphFormat);
        public Font2 Font => new Font2(R.Font);
        public int Length => R.Length;
        public void ChangeCase(MsoTextChangeCase Type) => R.ChangeCase((PP.PpChangeCase)Type);
        public MsoLanguageID LanguageID { get => R.LanguageID; set => R.LanguageID = value; }
        public IEnumerator GetEnumerator() { for (int i = 1; i <= Count; i++) yield return Item(i); }
    }

    internal class ParagraphFormat2Impl : ParagraphFormat2
    {
        readonly PP.ParagraphFormat p;
        internal ParagraphFormat2Impl(PP.ParagraphFormat p) { this.p = p; }
        public BulletFormat2 Bullet => new BulletFormat2Impl(p);
        public MsoTextDirection TextDirection { get => p.TextDirection; set => p.TextDirection = value; }
    }

    internal class BulletFormat2Impl : BulletFormat2
    {
        readonly PP.ParagraphFormat p;
        internal BulletFormat2Impl(PP.ParagraphFormat p) { this.p = p; }
        public int Character { get => p.Get(x => x.BulletChar); set => p.Set(x => x.BulletChar = value); }
        public Font2 Font => new Font2(p.Bullet.Font);
        public MsoTriState UseTextColor { get => p.Get(x => x.BulletColor == null) ? MsoTriState.msoTrue : MsoTriState.msoFalse; set => p.Set(x => x.BulletColor = value == MsoTriState.msoFalse ? 0 : (int?)null); }
    }

    public class Font2
    {
        readonly PP.Font f;
        internal Font2(PP.Font f) { this.f = f; }
        public string Name { get => f.Name; set => f.Name = value; }
        public string NameFarEast { get => f.NameFarEast; set => f.NameFarEast = value; }
        public string NameComplexScript { get => f.NameComplexScript; set => f.NameComplexScript = value; }
        public string NameOther { get => f.NameOther; set => f.NameOther = value; }
        public float Size { get => f.Size; set => f.Size = value; }
        public MsoTriState Bold { get => f.Bold; set => f.Bold = value; }
        public MsoTriState Italic { get => f.Italic; set => f.Italic = value; }
        public MsoTriState Allcaps { get => f.Get(r => r.Caps == 1); set => f.Set(r => r.Caps = value == MsoTriState.msoFalse ? 0 : 1); }
        public MsoTriState Smallcaps { get => f.Get(r => r.Caps == 2); set => f.Set(r => r.Caps = value == MsoTriState.msoFalse ? 0 : 2); }
        public FillFormat2 Fill => new FillFormat2(f);
        public LineFormat2 Line => new LineFormat2(f);
    }

    // The text's fill: its colour and transparency.
    public class FillFormat2
    {
        readonly PP.Font f;
        internal FillFormat2(PP.Font f) { this.f = f; }
        public PP.ColorFormat ForeColor => f.Color;
        public float Transparency { get => f.Get(r => r.Alpha) ; set => f.Set(r => r.Alpha = value); }
        /// <summary>
        /// Visibility is held as transparency here. Visible msoFalse sets Transparency to 1, and
        /// msoTrue sets it to 0. A fill at 0.4 that is hidden and shown again therefore reads 0. In
        /// Office, Visible and Transparency are separate properties.
        /// </summary>
        public MsoTriState Visible { get => f.Get(r => r.Alpha < 1); set => f.Set(r => r.Alpha = value == MsoTriState.msoFalse ? 1 : 0); }
    }

    // The text's outline.
    public class LineFormat2
    {
        readonly PP.Font f;
        internal LineFormat2(PP.Font f) { this.f = f; }
        public float Transparency { get => f.Get(r => r.OutlineAlpha); set => f.Set(r => r.OutlineAlpha = value); }
        /// <summary>
        /// As with the fill, hiding the outline sets its transparency to 1, and showing it sets the
        /// transparency to 0, discarding any earlier value.
        /// </summary>
        public MsoTriState Visible { get => f.Get(r => r.OutlineAlpha < 1); set => f.Set(r => r.OutlineAlpha = value == MsoTriState.msoFalse ? 1 : 0); }
    }

    public class GlowFormat
    {
        public float Radius { get; set; }
        public float Transparency { get; set; }
        public PP.ColorFormat Color { get; } = new PP.ColorFormat();
    }

    internal class AddInList : COMAddIns
    {
        readonly List<COMAddIn> items = new List<COMAddIn>();
        /// <summary>
        /// The list starts empty and nothing in this class adds to it. A ProgId that matches no
        /// add-in gives null here, where Office raises a COMException. Update does nothing, whereas
        /// Office rereads the registered add-ins.
        /// </summary>
        public COMAddIn Item(ref object Index) => Index is string s ? items.Find(a => a.ProgId == s) : items[Convert.ToInt32(Index) - 1];
        public int Count => items.Count;
        public void Update() { }
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    // A picture's effects (artistic filters) and their parameters: kept, not rendered.
    internal class PictureEffectList : PictureEffects
    {
        readonly List<PictureEffect> items = new List<PictureEffect>();
        public PictureEffect this[int Index] => items[Index - 1];
        public int Count => items.Count;
        public IEnumerator GetEnumerator() => items.GetEnumerator();
        public PictureEffect Insert(MsoPictureEffectType EffectType, int Position = -1)
        {
            var e = new Effect(EffectType);
            items.Insert(Position < 1 || Position > items.Count ? items.Count : Position - 1, e);
            return e;
        }

        class Effect : PictureEffect
        {
            internal Effect(MsoPictureEffectType type)
            {
                Type = type;
                // Only brightness/contrast and sharpen/soften get parameters here, each starting
                // at 0.0. Every other effect type gets none, so looking up a parameter by name
                // throws. Office gives each effect type its own parameter set.
                var names = type == MsoPictureEffectType.msoEffectBrightnessContrast ? new[] { "Brightness", "Contrast" }
                    : type == MsoPictureEffectType.msoEffectSharpenSoften ? new[] { "Amount" } : new string[0];
                EffectParameters = new Parameters(names.Select(n => (EffectParameter)new Parameter { Name = n, Value = 0.0 }).ToList());
            }
            public MsoPictureEffectType Type { get; }
            public EffectParameters EffectParameters { get; }
        }

        class Parameters : EffectParameters
        {
            readonly List<EffectParameter> l;
            internal Parameters(List<EffectParameter> l) { this.l = l; }
            public EffectParameter this[object Index] => Index is string n ? l.First(p => p.Name == n) : l[Convert.ToInt32(Index) - 1];
            public IEnumerator GetEnumerator() => l.GetEnumerator();
        }

        class Parameter : EffectParameter
        {
            public string Name { get; set; }
            public object Value { get; set; }
        }
    }

    internal class ReflectionSettings : ReflectionFormat
    {
        public MsoReflectionType Type { get; set; } = MsoReflectionType.msoReflectionTypeNone;
        public float Transparency { get; set; }
        public float Size { get; set; }
    }
}
