// Stands in for the maker's native COM servers ATL_PPTAutomation / ATL_PPTXAutomation: their hold on the running PowerPoint
// (the PowerPoint stand-in) and the text facts (paragraphs, lines, words, characters, same-format groups) they answer from.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Office.Core;
using PP = Microsoft.Office.Interop.PowerPoint;

namespace ATL_PPTAutomation
{
    // The running PowerPoint and the presentation a server object is attached to.
    internal class Host
    {
        static PP.Application app;
        internal static PP.Application App { get { return app ?? (app = new PP.Application()); } }
        internal PP.Presentation Pres;

        internal void Attach(string path)
        {
            foreach (PP.Presentation p in App.Presentations)
                if (!string.IsNullOrEmpty(p.FullName) && string.Equals(Path.GetFullPath(p.FullName), Path.GetFullPath(path), StringComparison.OrdinalIgnoreCase)) { Pres = p; return; }
            Pres = App.Presentations.Open(path, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoFalse);
        }
        internal void AttachActive() { Pres = App.ActivePresentation; }
        internal PP.Presentation P { get { if (Pres == null) AttachActive(); return Pres; } }
        internal PP.Slide Slide(int index) { return P.Slides[index]; }

        // Colours are answered as PowerPoint's ColorFormat.RGB has them: 0x00BBGGRR.
        internal static int Rgb(int bgr) { return bgr; }
        internal static int Tri(MsoTriState s) { return s == MsoTriState.msoTrue || s == MsoTriState.msoCTrue ? -1 : 0; }
        internal static string Tag(PP.Tags tags, string name) { return tags[name] ?? ""; }
        internal static PP.Hyperlink Link(PP.ActionSettings a)
        {
            return a != null && a[PP.PpMouseActivation.ppMouseClick].Action == PP.PpActionType.ppActionHyperlink ? a[PP.PpMouseActivation.ppMouseClick].Hyperlink : null;
        }

        // Without text: a copy of the shape with its texts deleted is exported (and deleted again).
        internal static void Export(PP.Shape s, string path, int w, int h, bool withoutText = false)
        {
            PP.PpShapeFormat f = path.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase) ? PP.PpShapeFormat.ppShapeFormatJPG
                : path.EndsWith(".bmp", StringComparison.OrdinalIgnoreCase) ? PP.PpShapeFormat.ppShapeFormatBMP
                : path.EndsWith(".emf", StringComparison.OrdinalIgnoreCase) ? PP.PpShapeFormat.ppShapeFormatEMF : PP.PpShapeFormat.ppShapeFormatPNG;
            if (w <= 0 || h <= 0) { w = 0; h = 0; }
            if (!withoutText) { s.Export(path, f, w, h, PP.PpExportMode.ppScaleXY); return; }
            PP.Shape c = s.Duplicate()[1];
            try { DeleteTexts(c); c.Export(path, f, w, h, PP.PpExportMode.ppScaleXY); }
            finally { c.Delete(); }
        }

        static void DeleteTexts(PP.Shape s)
        {
            if (s.HasTextFrame == MsoTriState.msoTrue) s.TextFrame.DeleteText();
            if (s.Type == MsoShapeType.msoGroup) foreach (PP.Shape c in s.GroupItems) DeleteTexts(c);
        }
    }

    // Font and link of one character.
    internal class Fmt
    {
        internal string Name = "", Link = "";
        internal float Size, Baseline;
        internal int Bold, Italic, Underline, Color, Super, Sub, Shadow;
        internal bool Same(Fmt o) { return Name == o.Name && Size == o.Size && Bold == o.Bold && Italic == o.Italic && Underline == o.Underline && Color == o.Color && Link == o.Link && Super == o.Super && Sub == o.Sub && Shadow == o.Shadow; }
    }

    // One character on the slide, where the PowerPoint stand-in lays it out.
    internal class Ch
    {
        internal char C; internal Fmt F; internal float X, Y, W, H;
    }

    internal class Line
    {
        internal List<Ch> Chars = new List<Ch>();
        internal List<List<Ch>> Words = new List<List<Ch>>();
        internal List<List<Ch>> Groups = new List<List<Ch>>();
        internal float Top, Height;
        internal string Text { get { return new string(Chars.Select(c => c.C).ToArray()); } }
    }

    internal class Para
    {
        internal string Text = "";
        internal List<Line> Lines = new List<Line>();
        internal List<Ch> Chars = new List<Ch>();
        internal int Level, BulletType;
        internal string Bullet = "", BulletFont = "";
        internal float Left, Top, Width, Height;
    }

    // The text of a shape as the PowerPoint stand-in lays it out: paragraphs, lines, words, characters and groups of one format.
    internal class TextModel
    {
        internal List<Para> Paras = new List<Para>();
        internal List<Ch> Chars = new List<Ch>();
        internal List<Line> Lines { get { return Paras.SelectMany(p => p.Lines).ToList(); } }
        internal List<List<Ch>> Words { get { return Lines.SelectMany(l => l.Words).ToList(); } }

        internal TextModel(PP.Shape s)
        {
            if (s.HasTextFrame != MsoTriState.msoTrue) return;
            PP.TextRange all = s.TextFrame.TextRange;
            PP.Hyperlink h = Host.Link(all.ActionSettings);
            // The link is read once for the whole text and given to every character, whereas
            // PowerPoint lets each run of text carry its own hyperlink.
            string link = h == null ? "" : h.Address != "" ? h.Address : h.SubAddress;
            for (int p = 1, pc = all.Paragraphs(-1, -1).Count; p <= pc; p++)
            {
                PP.TextRange pr = all.Paragraphs(p, 1);
                var para = new Para { Text = pr.Text.TrimEnd('\r'), Level = pr.IndentLevel, Left = pr.BoundLeft, Top = pr.BoundTop, Width = pr.BoundWidth, Height = pr.BoundHeight };
                PP.BulletFormat b = pr.ParagraphFormat.Bullet;
                // Any visible bullet is reported as type 1 with the character U+2022, whatever
                // character or numbering PowerPoint's BulletFormat actually holds.
                if (b.Visible == MsoTriState.msoTrue) { para.BulletType = 1; para.Bullet = "\u2022"; para.BulletFont = b.Font.Name ?? ""; }
                for (int l = 1, lc = pr.Lines(-1, -1).Count; l <= lc; l++)
                {
                    PP.TextRange lr = pr.Lines(l, 1);
                    var line = new Line { Top = lr.BoundTop, Height = lr.BoundHeight };
                    for (int c = 1, cc = lr.Characters(-1, -1).Count; c <= cc; c++)
                    {
                        PP.TextRange cr = lr.Characters(c, 1);
                        char ch = cr.Text.Length > 0 ? cr.Text[0] : ' ';
                        if (ch == '\r' || ch == '\v') continue;
                        PP.Font f = cr.Font;
                        var fmt = new Fmt { Name = f.Name ?? "", Size = f.Size, Bold = Host.Tri(f.Bold), Italic = Host.Tri(f.Italic), Underline = Host.Tri(f.Underline),
                            Color = Host.Rgb(f.Color.RGB), Super = Host.Tri(f.Superscript), Sub = Host.Tri(f.Subscript), Shadow = Host.Tri(f.Shadow), Baseline = f.BaselineOffset, Link = link };
                        // Each character takes its line's top and height rather than its own,
                        // unlike PowerPoint, whose character range reports its own BoundTop and
                        // BoundHeight.
                        var x = new Ch { C = ch, F = fmt, X = cr.BoundLeft, Y = line.Top, W = cr.BoundWidth, H = line.Height };
                        line.Chars.Add(x); para.Chars.Add(x); Chars.Add(x);
                    }
                    Split(line);
                    para.Lines.Add(line);
                }
                Paras.Add(para);
            }
        }

        static void Split(Line l)
        {
            List<Ch> word = null, group = null;
            foreach (Ch c in l.Chars)
            {
                if (c.C == ' ') word = null; else { if (word == null) l.Words.Add(word = new List<Ch>()); word.Add(c); }
                if (group == null || !group[0].F.Same(c.F)) l.Groups.Add(group = new List<Ch>());
                group.Add(c);
            }
        }

        internal static string Text(IEnumerable<Ch> chars) { return new string(chars.Select(c => c.C).ToArray()); }
    }
}
