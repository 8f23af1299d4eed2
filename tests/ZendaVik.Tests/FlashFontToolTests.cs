/*
 * Runs FlashFontTool's Main on a sample slide XML and parses the SWF it writes by hand. After the
 * signature, version and length checks, a compressed file is inflated so that everything after the
 * header is read from one uncompressed body. The body is then read in order: the stage rectangle
 * as packed bits, the frame rate and frame count, and then each tag record up to the end. Along
 * the way it collects the tag codes, the character ids that defining tags declare and the ids that
 * PlaceObject2 tags place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using Xunit;

namespace ZendaVik.Tests
{
    public class FlashFontToolTests
    {
        [Fact]
        public void FxmlSlideBecomesSwfWithItsShapesTextAndFrames()
        {
            string xml = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "slide.xml");
            string swf = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".swf");
            MethodInfo main = Assembly.Load("FlashFontTool").GetType("Utils.FlashConverter.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            main.Invoke(null, new object[] { new[] { xml, swf } });

            byte[] d = File.ReadAllBytes(swf);
            string signature = Encoding.ASCII.GetString(d, 0, 3);
            Assert.Contains(signature, new[] { "FWS", "CWS" });
            Assert.Equal(8, d[3]);
            byte[] body = d.Skip(8).ToArray();
            // In a CWS file everything after the 8-byte header is a zlib stream; skipping its
            // 2-byte header at offsets 8 and 9 leaves raw deflate data for DeflateStream.
            if (signature == "CWS")
                using (var z = new DeflateStream(new MemoryStream(d, 10, d.Length - 10), CompressionMode.Decompress))
                using (var m = new MemoryStream()) { z.CopyTo(m); body = m.ToArray(); }
            // The length field at offset 4 counts the whole uncompressed file, header included.
            Assert.Equal(BitConverter.ToInt32(d, 4), 8 + body.Length);

            int bit = 0;
            // Reads n bits, most significant first, and advances the shared bit position, so
            // successive calls walk through the packed RECT.
            Func<int, int> ub = n => { int v = 0; for (int i = 0; i < n; i++, bit++) v = (v << 1) | ((body[bit >> 3] >> (7 - (bit & 7))) & 1); return v; };
            int nbits = ub(5);
            // The four values are Xmin, Xmax, Ymin and Ymax in twips, evaluated in array order;
            // 14400 by 10800 twips is a 720 by 540 stage at 20 twips a unit.
            Assert.Equal(new[] { 0, 14400, 0, 10800 }, new[] { ub(nbits), ub(nbits), ub(nbits), ub(nbits) });
            // Rounds the bit position up to the next whole byte, where the RECT's padding ends.
            int p = (bit + 7) / 8;
            // The frame rate is 8.8 fixed point, so 12 * 256 means 12 frames a second.
            Assert.Equal(12 * 256, BitConverter.ToUInt16(body, p));
            int frames = BitConverter.ToUInt16(body, p + 2);
            Assert.Equal(2, frames);

            var codes = new List<int>();
            var defined = new List<int>();
            var placed = new List<int>();
            for (p += 4; p < body.Length;)
            {
                // Each tag header packs the code into the top 10 bits and the length into the low
                // 6; a length of 63 means a 32-bit length follows.
                int head = BitConverter.ToUInt16(body, p), code = head >> 6, len = head & 63;
                p += 2;
                if (len == 63) { len = BitConverter.ToInt32(body, p); p += 4; }
                codes.Add(code);
                // Tags with codes 32, 37 and 48 start with the id of the character they define.
                if (code == 32 || code == 37 || code == 48) defined.Add(BitConverter.ToUInt16(body, p));
                // For code 26 the id follows a flags byte and a 2-byte depth, hence offset 3.
                if (code == 26) placed.Add(BitConverter.ToUInt16(body, p + 3));
                p += len;
            }
            // Landing exactly on the body's end shows that every tag length was consistent; the
            // last tag must be the End tag, code 0.
            Assert.Equal(body.Length, p);
            Assert.Equal(0, codes.Last());
            Assert.Contains(9, codes);
            Assert.Equal(2, codes.Count(c => c == 32));
            Assert.Contains(37, codes);
            // There must be one ShowFrame tag, code 1, for each frame counted in the header.
            Assert.Equal(frames, codes.Count(c => c == 1));
            Assert.Equal(3, placed.Count);
            Assert.All(placed, id => Assert.Contains(id, defined));
            File.Delete(swf);
        }
    }
}
