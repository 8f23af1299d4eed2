// Stand-in for SWFScout (third-party SWF library): the SWF records the stand-in's FlashMovie writes,
// SWFFileInfo (reads a SWF header) and SWF2EXE (joins a stand-alone player and a movie into a projector).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Text;

namespace SWFScout
{
    // Little-endian bytes and bit fields, as SWF stores them.
    class W
    {
        readonly MemoryStream s = new MemoryStream();
        int acc, n;
        public void UB(int bits, long v) { for (int i = bits - 1; i >= 0; i--) { acc = acc << 1 | (int)(v >> i & 1); if (++n == 8) { s.WriteByte((byte)acc); acc = n = 0; } } }
        public void SB(int bits, params long[] vs) { foreach (long v in vs) UB(bits, v); }
        public void Align() { if (n > 0) UB(8 - n, 0); }
        public void U8(int v) { Align(); s.WriteByte((byte)v); }
        public void U16(int v) { U8(v); U8(v >> 8); }
        public void U32(long v) { U16((int)v); U16((int)(v >> 16)); }
        public void Bytes(byte[] b) { Align(); s.Write(b, 0, b.Length); }
        public void Str(string t) { Bytes(Encoding.UTF8.GetBytes(t ?? "")); U8(0); }
        public static int Bits(params long[] vs) { int b = 1; foreach (long v in vs) while (v >= 1L << (b - 1) || v < -(1L << (b - 1))) b++; return b; }
        public void Rect(int x0, int x1, int y0, int y1) { int k = Bits(x0, x1, y0, y1); UB(5, k); SB(k, x0, x1, y0, y1); Align(); }
        public void Matrix(double sx, double sy, double r0, double r1, int tx, int ty)
        {
            bool scale = sx != 1 || sy != 1, rotate = r0 != 0 || r1 != 0;
            UB(1, scale ? 1 : 0); if (scale) Fixed(sx, sy);
            UB(1, rotate ? 1 : 0); if (rotate) Fixed(r0, r1);
            int k = Bits(tx, ty); UB(5, k); SB(k, tx, ty); Align();
        }
        void Fixed(double a, double b) { long p = (long)Math.Round(a * 65536), q = (long)Math.Round(b * 65536); int k = Bits(p, q); UB(5, k); SB(k, p, q); }
        public void Tag(int code, byte[] body, bool longForm = false)
        {
            if (body.Length < 63 && !longForm) U16(code << 6 | body.Length); else { U16(code << 6 | 63); U32(body.Length); }
            Bytes(body);
        }
        public void Tag(int code, Action<W> body) { var b = new W(); body(b); Tag(code, b.Done()); }
        public byte[] Done() { Align(); return s.ToArray(); }

        public static byte[] Zlib(byte[] d)
        {
            var m = new MemoryStream(); m.WriteByte(0x78); m.WriteByte(0x9C);
            using (var z = new DeflateStream(m, CompressionMode.Compress, true)) z.Write(d, 0, d.Length);
            uint a = 1, b = 0;
            foreach (byte x in d) { a = (a + x) % 65521; b = (b + a) % 65521; }
            foreach (int sh in new[] { 24, 16, 8, 0 }) m.WriteByte((byte)((b << 16 | a) >> sh));
            return m.ToArray();
        }
    }

    class Timeline
    {
        readonly List<Action<W>> tags = new List<Action<W>>();
        public int Frames;
        public void Add(Action<W> tag) { tags.Add(tag); }
        public void Show() { Frames++; tags.Add(w => w.Tag(1, new byte[0])); }
        public void Write(W w) { foreach (var t in tags) t(w); }
    }

    abstract class Ch
    {
        public int Id;
        public abstract void Write(W w);
    }

    // A definition whose body is known when it is added (device font, sound).
    class Raw : Ch
    {
        public int Code, Size; public byte[] Body;
        public override void Write(W w) { w.Tag(Code, b => { b.U16(Id); b.Bytes(Body); }); }
    }

    class Shape : Ch
    {
        public readonly List<int[]> Pts = new List<int[]>();   // x, y, 1 where the pen moves
        public readonly List<byte[]> Lines = new List<byte[]>(); // width (UI16), RGBA
        public int Line; public byte[] Fill; public Img Image; public SWFFillImageMode Mode;

        public override void Write(W w)
        {
            int x0 = 0, x1 = 0, y0 = 0, y1 = 0, pad = Line > 0 ? (Lines[Line - 1][0] | Lines[Line - 1][1] << 8) / 2 : 0;
            long area = 0;
            for (int i = 0; i < Pts.Count; i++)
            {
                int[] p = Pts[i];
                if (i == 0) { x0 = x1 = p[0]; y0 = y1 = p[1]; }
                x0 = Math.Min(x0, p[0]); x1 = Math.Max(x1, p[0]); y0 = Math.Min(y0, p[1]); y1 = Math.Max(y1, p[1]);
                if (i > 0) area += (long)Pts[i - 1][0] * p[1] - (long)p[0] * Pts[i - 1][1];
            }
            var b = new W(); b.U16(Id); b.Rect(x0 - pad, x1 + pad, y0 - pad, y1 + pad);
            int fills = Fill != null || Image != null ? 1 : 0, lineBits = Lines.Count == 0 ? 0 : W.Bits(Lines.Count) - 1;
            b.U8(fills);
            if (Image != null)
            {
                bool fit = Mode == SWFFillImageMode.FImgStretch;
                b.U8(Mode == SWFFillImageMode.FImgTiled ? 0x40 : 0x41); b.U16(Image.Id);
                b.Matrix(fit ? (x1 - x0) / (double)Image.Bmp.Width : 20, fit ? (y1 - y0) / (double)Image.Bmp.Height : 20, 0, 0, x0, y0);
            }
            else if (Fill != null) { b.U8(0); b.Bytes(Fill); }
            b.U8(Lines.Count); foreach (byte[] l in Lines) b.Bytes(l);
            b.UB(4, fills); b.UB(4, lineBits);
            bool first = true; int cx = 0, cy = 0;
            foreach (int[] p in Pts)
            {
                if (p[2] == 1)
                {   // style change: the fill goes on the inner side (clockwise on screen: fill style 1)
                    bool fill = first && fills > 0, line = first && Line > 0;
                    b.UB(6, (line ? 8 : 0) | (fill && area >= 0 ? 4 : 0) | (fill && area < 0 ? 2 : 0) | 1);
                    int k = W.Bits(p[0], p[1]); b.UB(5, k); b.SB(k, p[0], p[1]);
                    if (fill) b.UB(1, 1);
                    if (line) b.UB(lineBits, Line);
                    first = false;
                }
                else { int dx = p[0] - cx, dy = p[1] - cy, k = Math.Max(2, W.Bits(dx, dy)); b.UB(2, 3); b.UB(4, k - 2); b.UB(1, 1); b.SB(k, dx, dy); }
                cx = p[0]; cy = p[1];
            }
            b.UB(6, 0);
            w.Tag(32, b.Done());
        }
    }

    class Img : Ch
    {
        public Bitmap Bmp; public byte[] Jpeg;
        public override void Write(W w)
        {
            var b = new W(); b.U16(Id);
            if (Jpeg != null) { b.Bytes(Jpeg); w.Tag(21, b.Done(), true); return; }
            int wd = Bmp.Width, ht = Bmp.Height;
            var d = Bmp.LockBits(new Rectangle(0, 0, wd, ht), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            var px = new byte[wd * ht * 4];
            for (int y = 0; y < ht; y++) Marshal.Copy(d.Scan0 + y * d.Stride, px, y * wd * 4, wd * 4);
            Bmp.UnlockBits(d);
            for (int i = 0; i < px.Length; i += 4)
            {   // BGRA to premultiplied ARGB
                byte bl = px[i], g = px[i + 1], r = px[i + 2], a = px[i + 3];
                px[i] = a; px[i + 1] = (byte)(r * a / 255); px[i + 2] = (byte)(g * a / 255); px[i + 3] = (byte)(bl * a / 255);
            }
            b.U8(5); b.U16(wd); b.U16(ht); b.Bytes(W.Zlib(px));
            w.Tag(36, b.Done(), true);
        }
    }

    class Text : Ch
    {
        public string Name, Content; public byte[] Color; public Raw Font;
        public int X0, Y0, X1, Y1, Align = -1;
        public bool WordWrap, MultiLine, ReadOnly, NoSelect, AutoSize, Html;
        public override void Write(W w)
        {
            var b = new W(); b.U16(Id); b.Rect(X0, X1, Y0, Y1);
            b.U8((Content != null ? 0x80 : 0) | (WordWrap ? 0x40 : 0) | (MultiLine ? 0x20 : 0) | (ReadOnly ? 8 : 0) | 4 | (Font != null ? 1 : 0));
            b.U8((AutoSize ? 0x40 : 0) | (Align >= 0 ? 0x20 : 0) | (NoSelect ? 0x10 : 0) | (Html ? 2 : 0));
            if (Font != null) { b.U16(Font.Id); b.U16(Font.Size * 20); }
            b.Bytes(Color);
            if (Align >= 0) { b.U8(Align); b.U16(0); b.U16(0); b.U16(0); b.U16(0); }
            b.Str(Name);
            if (Content != null) b.Str(Content);
            w.Tag(37, b.Done());
        }
    }

    class Sprite : Ch
    {
        public readonly Timeline Tl = new Timeline();
        public override void Write(W w) { w.Tag(39, b => { b.U16(Id); b.U16(Tl.Frames); Tl.Write(b); b.U16(0); }); }
    }

    class Button : Ch
    {
        public bool Menu; public readonly List<int[]> Recs = new List<int[]>(); // state flags, character id
        public override void Write(W w)
        {
            w.Tag(34, b =>
            {
                b.U16(Id); b.U8(Menu ? 1 : 0); b.U16(0);
                for (int i = 0; i < Recs.Count; i++) { b.U8(Recs[i][0]); b.U16(Recs[i][1]); b.U16(i + 1); b.Matrix(1, 1, 0, 0, 0, 0); b.UB(6, 0); b.Align(); }
                b.U8(0);
            });
        }
    }

    class Video : Ch
    {
        public int Codec, Width, Height, Next; public float Fps;
        public readonly List<byte[]> Frames = new List<byte[]>();
        public override void Write(W w) { w.Tag(60, b => { b.U16(Id); b.U16(Frames.Count); b.U16(Width); b.U16(Height); b.U8(0); b.U8(Codec); }); }
    }

    class Place
    {
        public int Id, Depth, X, Y; public float Angle; public string Name;
        public void Write(W w)
        {
            var b = new W(); b.U8((Name != null ? 0x20 : 0) | 4 | 2); b.U16(Depth); b.U16(Id);
            double r = Angle * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
            b.Matrix(c, c, s, -s, X, Y);
            if (Name != null) b.Str(Name);
            w.Tag(26, b.Done());
        }
    }

    // Reads an external movie's tags: where its records end, and the character ids they name.
    static class SwfReader
    {
        public static readonly int[] Definitions = { 2, 6, 7, 10, 11, 14, 20, 21, 22, 32, 33, 34, 35, 36, 37, 39, 46, 48, 60, 75, 83, 84, 90 };
        public static readonly int[] Controls = { 4, 5, 12, 15, 18, 19, 26, 28, 43, 45, 61, 70 };

        public static byte[] Inflate(byte[] swf)
        {
            if (swf[0] != 'C') return swf;
            var m = new MemoryStream(); m.Write(swf, 0, 8);
            using (var z = new DeflateStream(new MemoryStream(swf, 10, swf.Length - 10), CompressionMode.Decompress)) z.CopyTo(m);
            return m.ToArray();
        }

        public static IEnumerable<KeyValuePair<int, byte[]>> Tags(byte[] d, int p)
        {
            while (p + 2 <= d.Length)
            {
                int h = d[p] | d[p + 1] << 8, len = h & 63; p += 2;
                if (len == 63) { len = BitConverter.ToInt32(d, p); p += 4; }
                var b = new byte[len]; Array.Copy(d, p, b, 0, len); p += len;
                yield return new KeyValuePair<int, byte[]>(h >> 6, b);
                if (h >> 6 == 0) yield break;
            }
        }

        static int U(byte[] b, ref int bit, int n) { int v = 0; for (int i = 0; i < n; i++, bit++) v = v << 1 | b[bit >> 3] >> (7 - (bit & 7)) & 1; return v; }
        public static int RectEnd(byte[] b, int p) { int bit = p * 8, n = U(b, ref bit, 5); return (bit + 4 * n + 7) / 8; }
        static int MatrixEnd(byte[] b, int p)
        {
            int bit = p * 8;
            for (int k = 0; k < 2; k++) if (U(b, ref bit, 1) == 1) bit += 2 * U(b, ref bit, 5);
            bit += 2 * U(b, ref bit, 5);
            return (bit + 7) / 8;
        }
        static int CxformEnd(byte[] b, int p) { int bit = p * 8, add = U(b, ref bit, 1), mult = U(b, ref bit, 1); bit += (add + mult) * 4 * U(b, ref bit, 4); return (bit + 7) / 8; }

        // The character ids that a tag names (placements, fonts, bitmap fills, button states ...), renumbered in place.
        public static void Renumber(int code, byte[] b, Dictionary<int, int> ids)
        {
            Action<int> at = p => { if (p >= 0 && p + 2 <= b.Length && ids.TryGetValue(b[p] | b[p + 1] << 8, out int v)) { b[p] = (byte)v; b[p + 1] = (byte)(v >> 8); } };
            int q;
            switch (code)
            {
                case 4: case 5: case 15: case 61: at(0); break;
                case 26: if ((b[0] & 2) != 0) at(3); break;
                case 70: if ((b[0] & 2) != 0) at((b[1] & 0x18) != 0 ? Array.IndexOf(b, (byte)0, 4) + 1 : 4); break;
                case 37: q = RectEnd(b, 2); if ((b[q] & 1) != 0) at(q + 2); break;
                case 34:
                    for (q = 5; q < b.Length && b[q] != 0;)
                    {
                        int f = b[q]; at(q + 1); q = CxformEnd(b, MatrixEnd(b, q + 5));
                        if ((f & 0x10) != 0) break; // filters: the rest is not read
                        if ((f & 0x20) != 0) q++;
                    }
                    break;
                case 2: case 22: case 32: case 83:
                    q = RectEnd(b, 2); if (code == 83) q = RectEnd(b, q) + 1;
                    int n = b[q++]; if (n == 0xFF && code != 2) { n = b[q] | b[q + 1] << 8; q += 2; }
                    for (int i = 0; i < n; i++)
                    {
                        int t = b[q++];
                        if (t == 0) q += code >= 32 ? 4 : 3;
                        else if (t >= 0x40) { at(q); q = MatrixEnd(b, q + 2); }
                        else { q = MatrixEnd(b, q); q += 1 + (b[q] & 15) * (code >= 32 ? 5 : 4) + (t == 0x13 ? 2 : 0); }
                    }
                    break;
            }
        }
    }

    public class SWFFileInfo
    {
        public int Version, FramesCount, XMin, XMax, YMin, YMax; public float FPS; public SWFSystemCoord SystemCoord;
        public void LoadFile(string fileName)
        {
            byte[] d = File.ReadAllBytes(fileName), h = new byte[32];
            Version = d[3];
            Stream s = d[0] == 'C' ? (Stream)new DeflateStream(new MemoryStream(d, 10, d.Length - 10), CompressionMode.Decompress) : new MemoryStream(d, 8, d.Length - 8);
            for (int got = 0, r; got < h.Length && (r = s.Read(h, got, h.Length - got)) > 0; got += r) { }
            int nb = h[0] >> 3, pos = 5;
            Func<int> sb = () => { int v = 0; for (int i = 0; i < nb; i++, pos++) v = v << 1 | (h[pos >> 3] >> (7 - (pos & 7)) & 1); return v << (32 - nb) >> (32 - nb); };
            XMin = sb(); XMax = sb(); YMin = sb(); YMax = sb();
            int o = (pos + 7) / 8;
            FPS = (h[o] | h[o + 1] << 8) / 256f; FramesCount = h[o + 2] | h[o + 3] << 8;
            SystemCoord = SWFSystemCoord.ScTwip;
        }
    }
    public class SWFFileInfoClass : SWFFileInfo { }

    public class SWF2EXE
    {
        public string SAFlashPlayerFileName { get; set; }
        // A projector: the stand-alone player, the movie, then 0xFA123456 and the movie's length.
        public void ConvertSWF2EXE(string swfFileName, string exeFileName)
        {
            byte[] swf = File.ReadAllBytes(swfFileName);
            var w = new W(); w.Bytes(File.ReadAllBytes(SAFlashPlayerFileName)); w.Bytes(swf); w.U32(0xFA123456); w.U32(swf.Length);
            File.WriteAllBytes(exeFileName, w.Done());
        }
    }
}
