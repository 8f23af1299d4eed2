// Stands in for PowerPoint's interop assembly (Microsoft.Office.Interop.PowerPoint): a shape's text
// (TextFrame, TextRange, Font, ParagraphFormat, BulletFormat). Text is a story of runs; paragraphs end with '\r'.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    /// <summary>
    /// Keeps a shape's text as a list of runs, each sharing one RunFmt, beside a list with one
    /// ParaFmt per paragraph. Story.Replace keeps the two lists in step by counting the '\r' marks
    /// it removes and adds. TextRange, Font and ParagraphFormat only hold a Story with a start and
    /// length, and a new one is made on each access, so each read sees the current text and each
    /// write goes through Story.Replace or Story.Format. Format splits runs at the range's ends and
    /// clones their formats, so a change stays inside the range, and every edit calls the owner
    /// shape's Touch. Ranges by paragraph, run, line, word or character come from spans clipped to
    /// the range, and Pick turns a one-based index into one of them. TextLayout lays the text out
    /// again on each call, from the owner shape's box.
    /// </summary>
    internal class RunFmt
    {
        public string Name = "Calibri", NameFarEast, NameComplexScript, NameOther;
        public float Size = 18, Alpha, OutlineAlpha = 1, BaselineOffset;
        public bool Bold, Italic, Underline, Shadow;
        public int Caps; // 0 none, 1 all caps, 2 small caps
        public int Rgb; // Office RGB: red in the low byte
        public MsoLanguageID Lang = MsoLanguageID.msoLanguageIDEnglishUS;
        public RunFmt Clone() => (RunFmt)MemberwiseClone();
    }

    internal class ParaFmt
    {
        public PpParagraphAlignment Align = PpParagraphAlignment.ppAlignLeft;
        public int Level = 1;
        public bool Bullet;
        public int BulletChar = 8226;
        public int? BulletColor; // null: the text's colour
        public float SpaceBefore, SpaceAfter, SpaceWithin = 1;
        public bool RuleBefore = true, RuleAfter = true, RuleWithin = true;
        public MsoTextDirection Direction = MsoTextDirection.msoTextDirectionLeftToRight;
        public ParaFmt Clone() => (ParaFmt)MemberwiseClone();
    }

    internal class Run
    {
        public string Text; public RunFmt F;
        public Run(string t, RunFmt f) { Text = t; F = f; }
    }

    // The text of one shape: runs, and one ParaFmt per paragraph.
    internal class Story
    {
        public readonly List<Run> Runs = new List<Run>();
        public readonly List<ParaFmt> Paras = new List<ParaFmt> { new ParaFmt() };
        public Shape Owner;
        public RunFmt DefaultFmt = new RunFmt();
        public string Text => string.Concat(Runs.Select(r => r.Text));

        public RunFmt FmtAt(int pos)
        {
            int p = 0;
            foreach (var r in Runs) { if (pos < p + r.Text.Length) return r.F; p += r.Text.Length; }
            return Runs.Count > 0 ? Runs[Runs.Count - 1].F : DefaultFmt;
        }

        // Splits runs so that pos falls on a run boundary; returns the index of the run starting there.
        int Split(int pos)
        {
            int p = 0;
            for (int i = 0; i < Runs.Count; i++)
            {
                var r = Runs[i];
                if (pos == p) return i;
                if (pos < p + r.Text.Length)
                {
                    Runs.Insert(i + 1, new Run(r.Text.Substring(pos - p), r.F.Clone()));
                    r.Text = r.Text.Substring(0, pos - p);
                    return i + 1;
                }
                p += r.Text.Length;
            }
            return Runs.Count;
        }

        public void Replace(int start, int length, string text)
        {
            string old = Text;
            text = text ?? "";
            text = text.Replace("\r\n", "\r").Replace('\n', '\r');
            var fmt = (start < old.Length || start == 0 ? FmtAt(start) : FmtAt(start - 1)).Clone();
            int para = old.Substring(0, start).Count(c => c == '\r');
            int removed = old.Substring(start, length).Count(c => c == '\r'), added = text.Count(c => c == '\r');
            int a = Split(start), b = Split(start + length);
            Runs.RemoveRange(a, b - a);
            if (text.Length > 0) Runs.Insert(a, new Run(text, fmt));
            Runs.RemoveAll(r => r.Text.Length == 0);
            Paras.RemoveRange(para + 1, removed);
            for (int i = 0; i < added; i++) Paras.Insert(para + 1, Paras[para].Clone());
            Owner?.Touch();
        }

        public void Format(int start, int length, Action<RunFmt> set)
        {
            if (length == 0 && Runs.Count == 0) { set(DefaultFmt); return; }
            int a = Split(start), b = Split(start + length);
            for (int i = a; i < b; i++) { Runs[i].F = Runs[i].F.Clone(); set(Runs[i].F); }
            Owner?.Touch();
        }

        // Spans (start, length) of paragraphs; a paragraph holds its closing '\r'.
        public List<int[]> ParagraphSpans()
        {
            var t = Text; var l = new List<int[]>(); int s = 0;
            for (int i = 0; i < t.Length; i++) if (t[i] == '\r') { l.Add(new[] { s, i + 1 - s }); s = i + 1; }
            l.Add(new[] { s, t.Length - s });
            return l;
        }

        public int ParagraphAt(int pos) => Text.Substring(0, Math.Min(pos, Text.Length)).Count(c => c == '\r');

        public List<int[]> RunSpans()
        {
            var l = new List<int[]>(); int p = 0;
            foreach (var r in Runs)
            {
                int s = p;
                for (int i = 0; i < r.Text.Length; i++)
                    if (r.Text[i] == '\r' || i == r.Text.Length - 1)
                    {
                        // a paragraph mark of its own belongs to the run before it
                        if (s == p + i && r.Text[i] == '\r' && l.Count > 0 && l[l.Count - 1][0] + l[l.Count - 1][1] == s) l[l.Count - 1][1]++;
                        else l.Add(new[] { s, p + i + 1 - s });
                        s = p + i + 1;
                    }
                p += r.Text.Length;
            }
            return l;
        }

        public List<int[]> WordSpans()
        {
            var t = Text; var l = new List<int[]>(); int i = 0;
            while (i < t.Length)
            {
                int s = i;
                if (t[i] == '\r' || t[i] == '\v') i++;
                else { while (i < t.Length && !char.IsWhiteSpace(t[i])) i++; while (i < t.Length && t[i] == ' ') i++; if (i == s) i++; }
                l.Add(new[] { s, i - s });
            }
            return l;
        }

        public List<TextLayout.Line> Lines() => TextLayout.Lay(this).Lines;
    }

    internal enum Unit { None, Paragraph, Run, Line, Word, Character }

    public class TextRange : IEnumerable
    {
        internal readonly Story S;
        readonly int start, length;
        readonly Unit unit;
        internal TextRange(Story s, int start, int length, Unit unit = Unit.None)
        {
            S = s; this.start = start; this.length = length; this.unit = unit;
        }

        List<int[]> Spans(Unit u)
        {
            List<int[]> all;
            switch (u)
            {
                case Unit.Paragraph: all = S.ParagraphSpans(); break;
                case Unit.Run: all = S.RunSpans(); break;
                case Unit.Line: all = S.Lines().Select(l => new[] { l.Start, l.Length }).ToList(); break;
                case Unit.Word: all = S.WordSpans(); break;
                case Unit.Character: all = Enumerable.Range(0, S.Text.Length).Select(i => new[] { i, 1 }).ToList(); break;
                default: return new List<int[]> { new[] { start, length } };
            }
            int end = start + length;
            return all.Where(a => a[1] > 0 && a[0] < end && a[0] + a[1] > start || length == 0 && a[0] == start)
                      .Select(a => { int s = Math.Max(a[0], start); return new[] { s, Math.Min(a[0] + a[1], end) - s }; }).ToList();
        }

        TextRange Pick(Unit u, int Start, int Length)
        {
            var l = Spans(u);
            if (Start == -1) return new TextRange(S, start, length, u);
            if (Length == -1) Length = 1;
            if (Start < 1 || Start > l.Count) return new TextRange(S, start + length, 0, u);
            var first = l[Start - 1]; var last = l[Math.Min(l.Count, Start + Length - 1) - 1];
            return new TextRange(S, first[0], last[0] + last[1] - first[0], u);
        }

        public TextRange Paragraphs(int Start = -1, int Length = -1) => Pick(Unit.Paragraph, Start, Length);
        public TextRange Runs(int Start = -1, int Length = -1) => Pick(Unit.Run, Start, Length);
        public TextRange Lines(int Start = -1, int Length = -1) => Pick(Unit.Line, Start, Length);
        public TextRange Words(int Start = -1, int Length = -1) => Pick(Unit.Word, Start, Length);
        public TextRange Characters(int Start = -1, int Length = -1) => Pick(Unit.Character, Start, Length);
        public TextRange Item(int Index) => unit == Unit.None ? this : Pick(unit, Index, 1);
        public int Count => unit == Unit.None ? 1 : Spans(unit).Count;
        public int Start => start + 1;
        public int Length => length;

        public string Text
        {
            get => S.Text.Substring(start, length);
            set => S.Replace(start, length, value);
        }

        public TextRange InsertAfter(string NewText = "")
        {
            S.Replace(start + length, 0, NewText);
            return new TextRange(S, start + length, (NewText ?? "").Replace("\r\n", "\r").Length);
        }

        public TextRange InsertBefore(string NewText = "")
        {
            S.Replace(start, 0, NewText);
            return new TextRange(S, start, (NewText ?? "").Replace("\r\n", "\r").Length);
        }

        public void Delete() => S.Replace(start, length, "");

        /// <summary>
        /// WholeWords is accepted but never read here, so a search for "the" also matches inside
        /// "other"; in PowerPoint, msoTrue limits matches to whole words.
        /// </summary>
        public TextRange Find(string FindWhat, int After = 0, MsoTriState MatchCase = MsoTriState.msoFalse, MsoTriState WholeWords = MsoTriState.msoFalse)
        {
            var cmp = MatchCase == MsoTriState.msoFalse ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            int i = Text.IndexOf(FindWhat, Math.Min(After, length), cmp);
            return i < 0 ? null : new TextRange(S, start + i, FindWhat.Length);
        }

        /// <summary>
        /// WholeWords is passed on to Find, which ignores it, so a match inside a longer word is
        /// replaced too.
        /// </summary>
        public TextRange Replace(string FindWhat, string ReplaceWhat, int After = 0, MsoTriState MatchCase = MsoTriState.msoFalse, MsoTriState WholeWords = MsoTriState.msoFalse)
        {
            var r = Find(FindWhat, After, MatchCase, WholeWords);
            if (r == null) return null;
            r.Text = ReplaceWhat;
            return new TextRange(S, r.start, ReplaceWhat.Length);
        }

        public void ChangeCase(PpChangeCase Type)
        {
            var t = Text;
            switch (Type)
            {
                case PpChangeCase.ppCaseUpper: t = t.ToUpper(); break;
                case PpChangeCase.ppCaseLower: t = t.ToLower(); break;
                case PpChangeCase.ppCaseTitle: t = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(t.ToLower()); break;
                case PpChangeCase.ppCaseSentence: t = t.Length > 0 ? char.ToUpper(t[0]) + t.Substring(1).ToLower() : t; break;
                case PpChangeCase.ppCaseToggle: t = new string(t.Select(c => char.IsUpper(c) ? char.ToLower(c) : char.ToUpper(c)).ToArray()); break;
            }
            // character by character, so that each keeps its format
            for (int i = 0; i < t.Length; i++)
                if (t[i] != S.Text[start + i]) { var f = S.FmtAt(start + i).Clone(); S.Replace(start + i, 1, t[i].ToString()); S.Format(start + i, 1, x => CopyFmt(f, x)); }
        }

        static void CopyFmt(RunFmt from, RunFmt to)
        {
            to.Name = from.Name; to.Size = from.Size; to.Bold = from.Bold; to.Italic = from.Italic; to.Underline = from.Underline;
            to.Rgb = from.Rgb; to.Caps = from.Caps; to.Alpha = from.Alpha; to.Shadow = from.Shadow; to.BaselineOffset = from.BaselineOffset;
        }

        public Font Font => new Font(S, start, length);
        public ParagraphFormat ParagraphFormat => new ParagraphFormat(S, start, length);

        public int IndentLevel
        {
            get => S.Paras[S.ParagraphAt(start)].Level;
            set { foreach (var p in ParaIndexes()) S.Paras[p].Level = value; }
        }

        internal IEnumerable<int> ParaIndexes()
        {
            int a = S.ParagraphAt(start), b = S.ParagraphAt(Math.Max(start, start + length - 1));
            return Enumerable.Range(a, b - a + 1);
        }

        public MsoLanguageID LanguageID
        {
            get => S.FmtAt(start).Lang;
            set => S.Format(start, length, f => f.Lang = value);
        }

        RectangleF Bounds => TextLayout.Lay(S).Bounds(start, length);
        public float BoundLeft => Bounds.Left;
        public float BoundTop => Bounds.Top;
        public float BoundWidth => Bounds.Width;
        public float BoundHeight => Bounds.Height;

        public ActionSettings ActionSettings => S.Owner?.ActionSettings;

        public IEnumerator GetEnumerator() { for (int i = 1; i <= Count; i++) yield return Item(i); }
    }

    public class Font
    {
        readonly Story s; readonly int start, length;
        internal Font(Story s, int start, int length) { this.s = s; this.start = start; this.length = length; }

        IEnumerable<RunFmt> Fmts()
        {
            if (length == 0) { yield return s.FmtAt(start); yield break; }
            int p = 0;
            foreach (var r in s.Runs) { if (p < start + length && p + r.Text.Length > start) yield return r.F; p += r.Text.Length; }
        }

        internal T Get<T>(Func<RunFmt, T> get) => get(Fmts().First());
        internal MsoTriState Get(Func<RunFmt, bool> get)
        {
            var v = Fmts().Select(get).Distinct().ToList();
            return v.Count > 1 ? MsoTriState.msoTriStateMixed : v[0] ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        }
        internal void Set(Action<RunFmt> set) => s.Format(start, length, set);
        static bool On(MsoTriState v) => v != MsoTriState.msoFalse;

        public string Name { get => Get(f => f.Name); set => Set(f => f.Name = value); }
        public string NameFarEast { get => Get(f => f.NameFarEast ?? f.Name); set => Set(f => f.NameFarEast = value); }
        public string NameComplexScript { get => Get(f => f.NameComplexScript ?? f.Name); set => Set(f => f.NameComplexScript = value); }
        public string NameOther { get => Get(f => f.NameOther ?? f.Name); set => Set(f => f.NameOther = value); }
        public float Size { get => Get(f => f.Size); set => Set(f => f.Size = value); }
        public MsoTriState Bold { get => Get(f => f.Bold); set => Set(f => f.Bold = On(value)); }
        public MsoTriState Italic { get => Get(f => f.Italic); set => Set(f => f.Italic = On(value)); }
        public MsoTriState Underline { get => Get(f => f.Underline); set => Set(f => f.Underline = On(value)); }
        public MsoTriState Shadow { get => Get(f => f.Shadow); set => Set(f => f.Shadow = On(value)); }
        public MsoTriState Subscript { get => Get(f => f.BaselineOffset < 0); set => Set(f => f.BaselineOffset = On(value) ? -0.25f : 0); }
        public MsoTriState Superscript { get => Get(f => f.BaselineOffset > 0); set => Set(f => f.BaselineOffset = On(value) ? 0.3f : 0); }
        public float BaselineOffset { get => Get(f => f.BaselineOffset); set => Set(f => f.BaselineOffset = value); }
        public ColorFormat Color => new ColorFormat(() => Get(f => f.Rgb), v => Set(f => f.Rgb = v));
    }

    public class ParagraphFormat
    {
        readonly Story s; readonly int start, length;
        internal ParagraphFormat(Story s, int start, int length) { this.s = s; this.start = start; this.length = length; }
        IEnumerable<ParaFmt> Paras() => new TextRange(s, start, length).ParaIndexes().Select(i => s.Paras[i]);
        internal T Get<T>(Func<ParaFmt, T> get) => get(Paras().First());
        internal void Set(Action<ParaFmt> set) { foreach (var p in Paras()) set(p); s.Owner?.Touch(); }
        static MsoTriState Tri(bool b) => b ? MsoTriState.msoTrue : MsoTriState.msoFalse;

        public PpParagraphAlignment Alignment { get => Get(p => p.Align); set => Set(p => p.Align = value); }
        public float SpaceBefore { get => Get(p => p.SpaceBefore); set => Set(p => p.SpaceBefore = value); }
        public float SpaceAfter { get => Get(p => p.SpaceAfter); set => Set(p => p.SpaceAfter = value); }
        public float SpaceWithin { get => Get(p => p.SpaceWithin); set => Set(p => p.SpaceWithin = value); }
        public MsoTriState LineRuleBefore { get => Tri(Get(p => p.RuleBefore)); set => Set(p => p.RuleBefore = value != MsoTriState.msoFalse); }
        public MsoTriState LineRuleAfter { get => Tri(Get(p => p.RuleAfter)); set => Set(p => p.RuleAfter = value != MsoTriState.msoFalse); }
        public MsoTriState LineRuleWithin { get => Tri(Get(p => p.RuleWithin)); set => Set(p => p.RuleWithin = value != MsoTriState.msoFalse); }
        public MsoTextDirection TextDirection { get => Get(p => p.Direction); set => Set(p => p.Direction = value); }
        public BulletFormat Bullet => new Bullets(this, new Font(s, start, length));

        class Bullets : BulletFormat
        {
            readonly ParagraphFormat p;
            internal Bullets(ParagraphFormat p, Font f) { this.p = p; Font = f; }
            public MsoTriState Visible { get => Tri(p.Get(x => x.Bullet)); set => p.Set(x => x.Bullet = value != MsoTriState.msoFalse); }
            public Font Font { get; }
        }
    }

    public class TextFrame
    {
        internal readonly Shape Shape;
        internal TextFrame(Shape shape) { Shape = shape; }
        public TextRange TextRange => new TextRange(Shape.Story, 0, Shape.Story.Text.Length);
        public MsoTriState HasText => Shape.Story.Text.Length > 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        public void DeleteText() => Shape.Story.Replace(0, Shape.Story.Text.Length, "");
        public PpAutoSize AutoSize
        {
            get => Shape.AutoSize == MsoAutoSize.msoAutoSizeShapeToFitText ? PpAutoSize.ppAutoSizeShapeToFitText : PpAutoSize.ppAutoSizeNone;
            set => Shape.AutoSize = value == PpAutoSize.ppAutoSizeShapeToFitText ? MsoAutoSize.msoAutoSizeShapeToFitText : MsoAutoSize.msoAutoSizeNone;
        }
        public MsoTriState WordWrap { get => Shape.WordWrap ? MsoTriState.msoTrue : MsoTriState.msoFalse; set => Shape.WordWrap = value != MsoTriState.msoFalse; }
        public MsoTextOrientation Orientation { get => Shape.Orientation; set => Shape.Orientation = value; }
        public MsoVerticalAnchor VerticalAnchor { get => Shape.Anchor; set => Shape.Anchor = value; }
        public float MarginLeft { get => Shape.Margins[0]; set => Shape.Margins[0] = value; }
        public float MarginTop { get => Shape.Margins[1]; set => Shape.Margins[1] = value; }
        public float MarginRight { get => Shape.Margins[2]; set => Shape.Margins[2] = value; }
        public float MarginBottom { get => Shape.Margins[3]; set => Shape.Margins[3] = value; }
    }

    public class TextFrame2
    {
        readonly TextFrame f;
        internal TextFrame2(TextFrame f) { this.f = f; }
        public TextRange2 TextRange => new TextRange2Impl(f.TextRange);
        public MsoTriState HasText => f.HasText;
        public MsoAutoSize AutoSize { get => f.Shape.AutoSize; set => f.Shape.AutoSize = value; }
        public MsoTriState WordWrap { get => f.WordWrap; set => f.WordWrap = value; }
        public MsoTextOrientation Orientation { get => f.Orientation; set => f.Orientation = value; }
        public void DeleteText() => f.DeleteText();
    }

    // Lays a story out in its shape's box (points, slide coordinates): lines broken at words.
    internal class TextLayout
    {
        internal class Line { public int Start, Length, Para; public float X, Y, Width, Height, Ascent; }
        public readonly List<Line> Lines = new List<Line>();
        readonly Story s;
        static readonly Graphics G = Graphics.FromImage(new Bitmap(1, 1));
        static TextLayout() { G.PageUnit = GraphicsUnit.Point; }

        internal static System.Drawing.Font GdiFont(RunFmt f, float scale = 1)
        {
            var style = (f.Bold ? FontStyle.Bold : 0) | (f.Italic ? FontStyle.Italic : 0) | (f.Underline ? FontStyle.Underline : 0);
            float size = Math.Max(1, f.Size * scale * (f.BaselineOffset != 0 ? 0.7f : 1));
            try { return new System.Drawing.Font(f.Name ?? "Calibri", size, style, GraphicsUnit.Point); }
            catch { return new System.Drawing.Font(FontFamily.GenericSansSerif, size, style, GraphicsUnit.Point); }
        }

        internal static string Shown(string t, RunFmt f) => f.Caps != 0 ? t.ToUpper() : t;

        internal static float Measure(string t, RunFmt f)
        {
            t = Shown(t.Replace('\r', ' ').Replace('\v', ' '), f);
            if (t.Length == 0) return 0;
            using (var font = GdiFont(f))
            lock (G) return G.MeasureString(t, font, PointF.Empty, StringFormat.GenericTypographic).Width;
        }

        // Width of text[a, b) of the story, run by run.
        float Width(int a, int b)
        {
            float w = 0; int p = 0;
            foreach (var r in s.Runs)
            {
                int x = Math.Max(a, p), y = Math.Min(b, p + r.Text.Length);
                if (x < y) w += Measure(r.Text.Substring(x - p, y - x), r.F);
                p += r.Text.Length;
            }
            return w;
        }

        float MaxSize(int a, int b)
        {
            float m = 0; int p = 0;
            foreach (var r in s.Runs)
            {
                if (p < Math.Max(b, a + 1) && p + r.Text.Length > a) m = Math.Max(m, r.F.Size);
                p += r.Text.Length;
            }
            return m > 0 ? m : s.FmtAt(a).Size;
        }

        TextLayout(Story s) { this.s = s; }

        internal static TextLayout Lay(Story s)
        {
            var l = new TextLayout(s);
            var sh = s.Owner;
            float left = sh?.Left ?? 0, top = sh?.Top ?? 0, width = sh?.Width ?? 720;
            float m0 = sh?.Margins[0] ?? 7.2f, m1 = sh?.Margins[1] ?? 3.6f, m2 = sh?.Margins[2] ?? 7.2f;
            float avail = Math.Max(1, width - m0 - m2);
            bool wrap = sh == null || sh.WordWrap;
            string t = s.Text;
            float y = top + m1;
            var paras = s.ParagraphSpans();
            for (int pi = 0; pi < paras.Count; pi++)
            {
                var pf = s.Paras[Math.Min(pi, s.Paras.Count - 1)];
                int a = paras[pi][0], end = a + paras[pi][1];
                float indent = (pf.Level - 1) * 27 + (pf.Bullet ? 18 : 0);
                y += pf.SpaceBefore;
                int lineStart = a;
                do
                {
                    int brk = -1, i = lineStart;
                    while (i < end)
                    {
                        if (t[i] == '\v') { brk = i + 1; break; }
                        int w = i;
                        while (w < end && t[w] != ' ' && t[w] != '\r' && t[w] != '\v') w++;
                        while (w < end && (t[w] == ' ' || t[w] == '\r')) w++;
                        if (wrap && i > lineStart && l.Width(lineStart, TrimEnd(t, lineStart, w)) > avail - indent) { brk = i; break; }
                        i = w;
                    }
                    if (brk < 0) brk = end;
                    float size = l.MaxSize(lineStart, brk);
                    float h = size * 1.2f * (pf.RuleWithin ? pf.SpaceWithin : 1);
                    float lw = l.Width(lineStart, TrimEnd(t, lineStart, brk));
                    float x = left + m0 + indent;
                    if (pf.Align == PpParagraphAlignment.ppAlignCenter) x += (avail - indent - lw) / 2;
                    else if (pf.Align == PpParagraphAlignment.ppAlignRight) x += avail - indent - lw;
                    l.Lines.Add(new Line { Start = lineStart, Length = brk - lineStart, Para = pi, X = x, Y = y, Width = lw, Height = h, Ascent = size });
                    y += h;
                    lineStart = brk;
                } while (lineStart < end);
                y += pf.SpaceAfter;
            }
            if (sh != null && sh.Anchor != MsoVerticalAnchor.msoAnchorTop)
            {
                float used = y - top - m1, room = sh.Height - m1 - (sh.Margins[3]);
                float dy = sh.Anchor == MsoVerticalAnchor.msoAnchorBottom ? room - used : (room - used) / 2;
                foreach (var ln in l.Lines) ln.Y += dy;
            }
            return l;
        }

        static int TrimEnd(string t, int a, int b) { while (b > a && (t[b - 1] == ' ' || t[b - 1] == '\r' || t[b - 1] == '\v')) b--; return b; }

        internal RectangleF Bounds(int start, int length)
        {
            RectangleF r = RectangleF.Empty; bool any = false;
            foreach (var ln in Lines)
            {
                int a = Math.Max(start, ln.Start), b = Math.Min(start + length, ln.Start + ln.Length);
                if (b < a || (b == a && length > 0)) continue;
                float x = ln.X + Width(ln.Start, a), w = Width(a, TrimEnd(s.Text, a, b));
                var box = new RectangleF(x, ln.Y, w, ln.Height);
                r = any ? RectangleF.Union(r, box) : box; any = true;
            }
            return r;
        }
    }
}
