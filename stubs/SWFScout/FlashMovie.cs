// Stand-in for SWFScout (third-party SWF library, a COM server) and its image add-on, written from 004 FlashLib's calls.
// FlashMovie writes a real SWF from the calls: header, background, shapes, bitmaps, device-font texts, sprites,
// buttons, sounds (WAV, MP3), FLV video, placements and frames; an external SWF comes in as a sprite. It compiles no
// ActionScript and embeds no fonts: those calls (scripts, events, preloader, font characters) are accepted and left out of the file.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;

namespace SWFScout
{
    /// <summary>
    /// Builds a SWF file in memory from a sequence of calls. Each Add gives a definition the next
    /// one-based character id and returns its zero-based index in the list; later calls take that
    /// index. The most recently added shape, text, sprite, button, video and placement stay
    /// current, so SHAPE_, TEXT_, SPRITE_, BUTTON_, VIDEO_ and PLACE_ calls act on them.
    /// Main-timeline writes and ShowFrame calls are queued until EndMovie. EndMovie writes bitmaps
    /// before the other definitions, then exports and the frames. It adds the header: the frame
    /// rectangle, the frame rate as 8.8 fixed point and the frame count. Zlib compression is
    /// applied when Compressed is set. It must run before SaveToFile, which writes the bytes it
    /// produced.
    /// </summary>
    public enum SWFSystemCoord { ScTwip, scTwips = ScTwip }
    public enum SWFObjectType { SWFShape, SWFSprite, SWFText, SWFButton, SWFVideo }
    public enum SWFCharsType { CharsAll, CharsEnglish, CharsLowerCase, CharsNumbers, CharsPunctiation, CharsUpperCase }
    public enum SWFTextAlign { JustLeft, JustRight, JustCenter, JustFull }
    public enum SWFButtonState { SwfButStateUp = 1, SwfButStateOver = 2, SwfButStateDown = 4, SwfButStateHitTest = 8 }
    public enum SWFExtIncludeMode { Sprite, NoFrameRoot, Resource, Root }
    public enum SWFPreloaderType { PreloaderBox }
    public enum SWFFillImageMode { FImgTiled, FImgClip, FImgStretch }

    public class FlashMovie
    {
        int x0, y0, x1, y1, maxDepth, hdcX, hdcY; byte version; float fps; string label;
        byte[] background, data;
        readonly List<Ch> chars = new List<Ch>();
        readonly List<KeyValuePair<int, string>> exports = new List<KeyValuePair<int, string>>();
        readonly List<Video> playing = new List<Video>();
        readonly Timeline main = new Timeline();
        Sprite sprite; Place place; Shape shape; Text text; Img image; Button button; Video video; Bitmap hdc;

        public bool Compressed { get; set; }
        public bool HDC_HighQuality { get; set; }
        public bool HDC_HighQuality_UseBuffer { get; set; }
        public bool HDC_AutoEmbeddedFonts { get; set; }
        public string ASCompilerLog { get; private set; } = "";
        public float FramesPerSecond { get { return fps; } set { fps = value; } }
        public int CurrentObjectID => chars.Count == 0 ? 0 : chars[chars.Count - 1].Id;
        public int CurrentMaxDepth => maxDepth + 1;
        public string FrameLabel { get { return label; } set { label = value; main.Add(w => w.Tag(43, b => b.Str(value))); } }

        public void InitLibrary(string userName, string regCode) { }

        public void BeginMovie(int xMin, int yMin, int xMax, int yMax, SWFSystemCoord systemCoord, float framesPerSecond, byte swfVersion)
        {
            x0 = xMin; y0 = yMin; x1 = xMax; y1 = yMax; fps = framesPerSecond; version = swfVersion;
        }

        public void SetBackgroundColor(byte red, byte green, byte blue) { background = new[] { red, green, blue }; }

        public void EndMovie()
        {
            var w = new W();
            if (version >= 8) w.Tag(69, new byte[4]);
            if (background != null) w.Tag(9, background);
            foreach (Ch c in chars.OrderBy(c => c is Img ? 0 : 1)) c.Write(w); // bitmaps before the shapes that fill with them
            foreach (var e in exports) w.Tag(56, b => { b.U16(1); b.U16(e.Key); b.Str(e.Value); });
            main.Write(w); w.Tag(0, new byte[0]);
            var h = new W(); h.Rect(x0, x1, y0, y1); h.U16((int)(fps * 256)); h.U16(main.Frames); h.Bytes(w.Done());
            byte[] body = h.Done();
            var f = new W(); f.Bytes(Encoding.ASCII.GetBytes(Compressed ? "CWS" : "FWS")); f.U8(version); f.U32(body.Length + 8);
            f.Bytes(Compressed ? W.Zlib(body) : body);
            data = f.Done();
        }

        public void SaveToFile(string fileName) { File.WriteAllBytes(fileName, data); }

        int Add(Ch c) { c.Id = chars.Count + 1; chars.Add(c); return chars.Count - 1; }
        T Get<T>(int index) where T : Ch => index >= 0 && index < chars.Count ? chars[index] as T : null;

        // Shapes
        public int AddShape() => Add(shape = new Shape());
        public void SHAPE_MoveTo(int x, int y) { shape.Pts.Add(new[] { x, y, 1 }); }
        public void SHAPE_LineTo(int x, int y) { if (shape.Pts.Count == 0) SHAPE_MoveTo(0, 0); shape.Pts.Add(new[] { x, y, 0 }); }
        public void SHAPE_Rectangle(int xMin, int yMin, int xMax, int yMax)
        {
            SHAPE_MoveTo(xMin, yMin); SHAPE_LineTo(xMax, yMin); SHAPE_LineTo(xMax, yMax); SHAPE_LineTo(xMin, yMax); SHAPE_LineTo(xMin, yMin);
        }
        public void SHAPE_SetSolidColor(byte red, byte green, byte blue, bool hasAlpha, byte alpha) { shape.Fill = new[] { red, green, blue, hasAlpha ? alpha : (byte)255 }; }
        public void SHAPE_SetImageFill(int imageIndex, SWFFillImageMode fillMode) { shape.Image = Get<Img>(imageIndex); shape.Mode = fillMode; }
        public int SHAPE_AddLineStyle(byte red, byte green, byte blue, bool hasAlpha, byte alpha, int width)
        {
            shape.Lines.Add(new[] { (byte)width, (byte)(width >> 8), red, green, blue, hasAlpha ? alpha : (byte)255 });
            return shape.Lines.Count;
        }
        public int SHAPE_LineStyleNum { get { return shape.Line; } set { shape.Line = value; } }

        // Images
        internal int AddImage(Bitmap bmp, byte[] jpeg) => Add(image = new Img { Bmp = bmp, Jpeg = jpeg });
        public int AddImageFromFilename(string fileName)
        {
            byte[] d = File.ReadAllBytes(fileName);
            return AddImage(new Bitmap(new MemoryStream(d)), d[0] == 0xFF && d[1] == 0xD8 ? d : null);
        }
        public void IMAGE_ConvertToJPEG(byte quality)
        {
            var p = new EncoderParameters(1); p.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);
            var m = new MemoryStream();
            image.Bmp.Save(m, ImageCodecInfo.GetImageEncoders().First(e => e.MimeType == "image/jpeg"), p);
            image.Jpeg = m.ToArray();
        }
        public void PlayMetaFileToHDC(string fileName, int x, int y, float scaleX, float scaleY)
        {
            using (var mf = new Metafile(fileName))
            {
                hdc = new Bitmap(Math.Max(1, (int)(mf.Width * scaleX / 100)), Math.Max(1, (int)(mf.Height * scaleY / 100)));
                using (var g = Graphics.FromImage(hdc))
                {
                    if (HDC_HighQuality) g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.DrawImage(mf, 0, 0, hdc.Width, hdc.Height);
                }
            }
            hdcX = x; hdcY = y;
        }
        public void PlaceFromHDC(int depth)
        {
            int img = AddImage(hdc, null);
            AddShape();
            SHAPE_Rectangle(hdcX, hdcY, hdcX + hdc.Width * 20, hdcY + hdc.Height * 20);
            SHAPE_SetImageFill(img, SWFFillImageMode.FImgClip);
            Put(main, chars.Count - 1, depth);
        }

        // Texts: device fonts (name and style, no glyphs) and edit texts
        public int AddFont(string name, int size, bool bold, bool italic, bool antialias, bool embedded, byte charset)
        {
            var b = new W(); byte[] n = Encoding.UTF8.GetBytes(name ?? "");
            b.U8(4 | (italic ? 2 : 0) | (bold ? 1 : 0)); b.U8(1); b.U8(n.Length); b.Bytes(n); b.U16(0); b.U16(2);
            return Add(new Raw { Code = 48, Body = b.Done(), Size = size });
        }
        public void FONT_AddChars(SWFCharsType charsType) { }
        public void FONT_AddChars2(string chars, bool unicode) { }
        Text NewText(string name, string content, byte r, byte g, byte b, byte a, int font, int xMin, int yMin, int xMax, int yMax)
        {
            text = new Text { Name = name, Content = content, Color = new[] { r, g, b, a }, Font = Get<Raw>(font), X0 = xMin, Y0 = yMin, X1 = xMax, Y1 = yMax };
            Add(text);
            return text;
        }
        public int AddText(string content, byte red, byte green, byte blue, byte alpha, int fontIndex, int xMin, int yMin, int xMax, int yMax)
        {
            var t = NewText(null, content, red, green, blue, alpha, fontIndex, xMin, yMin, xMax, yMax);
            t.ReadOnly = t.NoSelect = t.MultiLine = t.WordWrap = true;
            return chars.Count - 1;
        }
        public int AddText2(string content, byte red, byte green, byte blue, byte alpha, int fontIndex, int x, int y, SWFTextAlign align)
        {
            int h = (Get<Raw>(fontIndex)?.Size ?? 12) * 24;
            var t = NewText(null, content, red, green, blue, alpha, fontIndex, x, y, x, y + h);
            t.ReadOnly = t.NoSelect = t.AutoSize = true; t.Align = (int)align;
            return chars.Count - 1;
        }
        public int AddTextEdit(string name, string content, byte red, byte green, byte blue, byte alpha, int fontIndex, int xMin, int yMin, int xMax, int yMax)
        {
            NewText(name, content, red, green, blue, alpha, fontIndex, xMin, yMin, xMax, yMax);
            return chars.Count - 1;
        }
        public bool TEXT_MultiLine { get { return text.MultiLine; } set { text.MultiLine = value; } }
        public bool TEXT_WordWrap { get { return text.WordWrap; } set { text.WordWrap = value; } }
        public bool TEXT_ReadOnly { get { return text.ReadOnly; } set { text.ReadOnly = value; } }
        public bool TEXT_NoSelect { get { return text.NoSelect; } set { text.NoSelect = value; } }
        public bool TEXT_AutoSize { get { return text.AutoSize; } set { text.AutoSize = value; } }
        public bool TEXT_IsHTML { get { return text.Html; } set { text.Html = value; } }

        // Sprites, buttons, external movies
        public int AddSprite() => Add(sprite = new Sprite());
        public int AddExternalSWF(string fileName, SWFExtIncludeMode includeMode, bool flag)
        {   // a sprite of the movie: its definitions join this movie's (character ids renumbered), its control tags make the sprite's frames
            byte[] d = SwfReader.Inflate(File.ReadAllBytes(fileName));
            var ids = new Dictionary<int, int>(); var s = new Sprite(); bool open = false;
            foreach (var t in SwfReader.Tags(d, SwfReader.RectEnd(d, 8) + 4))
            {
                int code = t.Key; byte[] b = t.Value;
                if (SwfReader.Definitions.Contains(code))
                {
                    ids[b[0] | b[1] << 8] = chars.Count + 1;
                    if (code == 39)
                    {   // a sprite's own control tags
                        var w = new W(); w.Bytes(b.Take(4).ToArray());
                        foreach (var n in SwfReader.Tags(b, 4)) { SwfReader.Renumber(n.Key, n.Value, ids); w.Tag(n.Key, n.Value); }
                        b = w.Done();
                    }
                    else SwfReader.Renumber(code, b, ids);
                    Add(new Raw { Code = code, Body = b.Skip(2).ToArray() });
                }
                else if (code == 56)
                    for (int p = 2, n = b[0] | b[1] << 8, id; n > 0; n--, p = Array.IndexOf(b, (byte)0, p + 2) + 1)
                        exports.Add(new KeyValuePair<int, string>(ids.TryGetValue(id = b[p] | b[p + 1] << 8, out int v) ? v : id, Encoding.UTF8.GetString(b, p + 2, Array.IndexOf(b, (byte)0, p + 2) - p - 2)));
                else if (code == 1) { s.Tl.Show(); open = false; }
                else if (SwfReader.Controls.Contains(code)) { SwfReader.Renumber(code, b, ids); s.Tl.Add(w => w.Tag(code, b)); open = true; }
            }
            if (open) s.Tl.Show(); // the frame that the movie's end closes
            return Add(s);
        }
        public void ExportAssets(string name, int objectID) { exports.Add(new KeyValuePair<int, string>(objectID, name)); }
        public int AddButton(bool menu, bool track) => Add(button = new Button { Menu = menu });
        public void BUTTON_AddShape(int shapeIndex, SWFButtonState state) { button.Recs.Add(new[] { (int)state, chars[shapeIndex].Id }); }
        public void BUTTON_AddSprite(int spriteIndex, SWFButtonState state) { BUTTON_AddShape(spriteIndex, state); }

        // ActionScript is not compiled: scripts and events are left out of the file.
        public void AddScript() { }
        public void SPRITE_AddScript() { }
        public void SCRIPT_Compile(string script) { LeaveOut(); }
        public void PLACE_CompileEvent(string script) { LeaveOut(); }
        public void BUTTON_CompileEvent(string script) { LeaveOut(); }
        void LeaveOut() { ASCompilerLog = "ActionScript is not compiled by the SWFScout stand-in: left out."; }
        public void AddPreloader(SWFPreloaderType type, byte r1, byte g1, byte b1, byte a1, byte r2, byte g2, byte b2, byte a2, string loadString, int imageIndex) { }

        // Display list and frames
        void Put(Timeline tl, int index, int depth)
        {
            place = new Place { Id = chars[index].Id, Depth = depth };
            tl.Add(place.Write);
            if (tl == main) maxDepth = Math.Max(maxDepth, depth);
        }
        public void PlaceObject(SWFObjectType objectType, int objectIndex, int depth) { Put(main, objectIndex, depth); }
        public void SPRITE_PlaceObject(SWFObjectType objectType, int objectIndex, int depth) { Put(sprite.Tl, objectIndex, depth); }
        public void PlaceVideo(int videoIndex, int depth) { Put(main, videoIndex, depth); playing.Add(Get<Video>(videoIndex)); }
        public string PLACE_Name { get { return place.Name; } set { place.Name = value; } }
        public void PLACE_SetTranslate(int x, int y) { place.X = x; place.Y = y; }
        public void PLACE_SetRotate(float angle) { place.Angle = angle; }
        public void RemoveObject(int depth) { main.Add(w => w.Tag(28, b => b.U16(depth))); }
        public void SPRITE_RemoveObject(int depth) { sprite.Tl.Add(w => w.Tag(28, b => b.U16(depth))); }
        public void SPRITE_ShowFrame(int count) { for (int i = 0; i < count; i++) sprite.Tl.Show(); }
        public void ShowFrame(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                foreach (Video v in playing.Where(v => v.Next < v.Frames.Count))
                {
                    int n = v.Next++; byte[] d = v.Frames[n];
                    main.Add(w => w.Tag(61, b => { b.U16(v.Id); b.U16(n); b.Bytes(d); }));
                }
                main.Show();
            }
        }

        // Sounds: WAV (PCM) and MP3
        public int AddSoundFromFileName(string fileName)
        {
            byte[] d = File.ReadAllBytes(fileName); var b = new W();
            Func<int, int> rate = hz => hz >= 44100 ? 3 : hz >= 22050 ? 2 : hz >= 11025 ? 1 : 0;
            if (Encoding.ASCII.GetString(d, 0, 4) == "RIFF")
            {
                int ch = 1, hz = 0, bits = 16;
                for (int i = 12; i + 8 <= d.Length; i += 8 + BitConverter.ToInt32(d, i + 4) + (d[i + 4] & 1))
                {
                    string id = Encoding.ASCII.GetString(d, i, 4); int len = Math.Min(BitConverter.ToInt32(d, i + 4), d.Length - i - 8);
                    if (id == "fmt " && BitConverter.ToInt16(d, i + 8) != 1) throw new NotSupportedException("Only PCM WAV: " + fileName);
                    if (id == "fmt ") { ch = BitConverter.ToInt16(d, i + 10); hz = BitConverter.ToInt32(d, i + 12); bits = BitConverter.ToInt16(d, i + 22); }
                    if (id != "data") continue;
                    b.UB(4, 3); b.UB(2, rate(hz)); b.UB(1, bits == 16 ? 1 : 0); b.UB(1, ch - 1); b.U32(len / (ch * bits / 8));
                    b.Bytes(d.Skip(i + 8).Take(len).ToArray());
                    return Add(new Raw { Code = 14, Body = b.Done() });
                }
                throw new NotSupportedException("No sound data: " + fileName);
            }
            int p = Encoding.ASCII.GetString(d, 0, 3) == "ID3" ? 10 + (d[6] << 21 | d[7] << 14 | d[8] << 7 | d[9]) : 0, start = p, frames = 0, perFrame = 0;
            int[] kbps1 = { 0, 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320 }, kbps2 = { 0, 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160 };
            while (p + 4 <= d.Length && d[p] == 0xFF && (d[p + 1] & 0xE0) == 0xE0)
            {   // MPEG audio layer III frames
                int ver = d[p + 1] >> 3 & 3, srate = d[p + 2] >> 2 & 3, k = d[p + 2] >> 4;
                if (srate == 3 || k == 0 || k == 15) break;
                int hz = new[] { 44100, 48000, 32000 }[srate] >> (ver == 3 ? 0 : ver == 2 ? 1 : 2);
                if (frames++ == 0) { b.UB(4, 2); b.UB(2, rate(hz)); b.UB(1, 1); b.UB(1, d[p + 3] >> 6 == 3 ? 0 : 1); perFrame = ver == 3 ? 1152 : 576; }
                p += (ver == 3 ? 144000 * kbps1[k] : 72000 * kbps2[k]) / hz + (d[p + 2] >> 1 & 1);
            }
            if (frames == 0) throw new NotSupportedException("Not a WAV or MP3 file: " + fileName);
            b.U32(frames * perFrame); b.U16(0);
            b.Bytes(d.Skip(start).Take(Math.Min(p, d.Length) - start).ToArray());
            return Add(new Raw { Code = 14, Body = b.Done() });
        }
        public void StartSound2(int soundIndex, bool autoLoop, int loopCount, bool syncNoMultiple, bool syncStop)
        {
            int id = chars[soundIndex].Id;
            main.Add(w => w.Tag(15, b => { b.U16(id); b.U8((syncStop ? 0x20 : 0) | (syncNoMultiple ? 0x10 : 0) | 4); b.U16(autoLoop ? 0xFFFF : loopCount); }));
        }
        public void LoadBackgroundsoundFromFileName(string fileName) { StartSound2(AddSoundFromFileName(fileName), false, 1, true, false); }

        // Video: the video frames of an FLV file, shown one a frame once placed
        public int AddVideoFromFileName(string fileName)
        {
            byte[] d = File.ReadAllBytes(fileName); var v = new Video(); int last = 0;
            for (int p = (d[5] << 24 | d[6] << 16 | d[7] << 8 | d[8]) + 4; p + 11 <= d.Length; p += 15 + (d[p + 1] << 16 | d[p + 2] << 8 | d[p + 3]))
            {
                int size = d[p + 1] << 16 | d[p + 2] << 8 | d[p + 3];
                if (d[p] != 9 || p + 11 + size > d.Length) continue;
                v.Codec = d[p + 11] & 15; int skip = v.Codec == 4 || v.Codec == 5 ? 2 : 1;
                v.Frames.Add(d.Skip(p + 11 + skip).Take(size - skip).ToArray());
                last = d[p + 7] << 24 | d[p + 4] << 16 | d[p + 5] << 8 | d[p + 6];
            }
            v.Width = (int)Meta(d, "width"); v.Height = (int)Meta(d, "height"); v.Fps = (float)Meta(d, "framerate");
            if (v.Width == 0) { v.Width = (x1 - x0) / 20; v.Height = (y1 - y0) / 20; }
            if (v.Fps == 0 && last > 0) v.Fps = v.Frames.Count * 1000f / last;
            return Add(video = v);
        }
        static double Meta(byte[] d, string key)
        {   // a number of the FLV's onMetaData (AMF0: name, 0, big-endian double)
            byte[] k = Encoding.ASCII.GetBytes(key);
            for (int i = 0; i + k.Length + 9 <= d.Length && i < 4096; i++)
                if (d.Skip(i).Take(k.Length).SequenceEqual(k) && d[i + k.Length] == 0)
                    return BitConverter.ToDouble(d.Skip(i + k.Length + 1).Take(8).Reverse().ToArray(), 0);
            return 0;
        }
        public int VIDEO_FrameCount => video.Frames.Count;
        public float VIDEO_FramesPerSecond => video.Fps;
    }

    public class FlashMovieClass : FlashMovie { }
}

namespace SWFScoutImgAddon
{
    public class ImageLoader
    {
        SWFScout.FlashMovie movie;
        public void ConnectToSWFLibrary(SWFScout.FlashMovie flashMovie) { movie = flashMovie; }
        public int AddImageFromFileNameEx(string fileName) => movie.AddImage(new Bitmap(fileName), null);
        public void DisconnectFromSWFLibrary() { movie = null; }
    }
    public class ImageLoaderClass : ImageLoader { }
}
