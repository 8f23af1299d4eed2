// Stand-in for the camera (a video capture device) that 037's video narrator records from. There is no device:
// Stop writes an uncompressed AVI of blank 176x144 frames, 5 a second, as long as the recording ran (less pauses).
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Camera
{
    public class VideoCapture
    {
        const int Width = 176, Height = 144, Rate = 5, FrameSize = Width * Height * 3;
        readonly string fileName;
        readonly Stopwatch watch = new Stopwatch();

        public VideoCapture(string fileName) { this.fileName = fileName; }

        public void Start() { watch.Reset(); watch.Start(); }
        public void Pause() { watch.Stop(); }
        public void Resume() { watch.Start(); }

        public void Stop()
        {
            watch.Stop();
            int frames = Math.Max(1, (int)Math.Round(watch.Elapsed.TotalSeconds * Rate));
            int movi = 4 + frames * (8 + FrameSize);
            using (var w = new BinaryWriter(File.Create(fileName)))
            {
                Action<string> cc = s => w.Write(Encoding.ASCII.GetBytes(s));
                cc("RIFF"); w.Write(4 + 200 + 8 + movi + 8 + frames * 16); cc("AVI ");
                cc("LIST"); w.Write(192); cc("hdrl");
                cc("avih"); w.Write(56);
                foreach (int v in new[] { 1000000 / Rate, FrameSize * Rate, 0, 0x10, frames, 0, 1, FrameSize, Width, Height, 0, 0, 0, 0 }) w.Write(v);
                cc("LIST"); w.Write(116); cc("strl");
                cc("strh"); w.Write(56); cc("vids"); cc("DIB ");
                foreach (int v in new[] { 0, 0, 0, 1, Rate, 0, frames, FrameSize, -1, 0 }) w.Write(v);
                foreach (short v in new short[] { 0, 0, Width, Height }) w.Write(v);
                cc("strf"); w.Write(40);
                foreach (int v in new[] { 40, Width, Height }) w.Write(v);
                w.Write((short)1); w.Write((short)24);
                foreach (int v in new[] { 0, FrameSize, 0, 0, 0, 0 }) w.Write(v);
                cc("LIST"); w.Write(movi); cc("movi");
                byte[] blank = new byte[FrameSize];
                for (int i = 0; i < frames; i++) { cc("00db"); w.Write(FrameSize); w.Write(blank); }
                cc("idx1"); w.Write(frames * 16);
                for (int i = 0; i < frames; i++) { cc("00db"); w.Write(0x10); w.Write(4 + i * (8 + FrameSize)); w.Write(FrameSize); }
            }
        }
    }
}
