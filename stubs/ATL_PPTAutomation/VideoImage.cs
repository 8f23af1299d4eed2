// Stands in for the maker's native COM servers ATL_VideoProcessor (video to SWF, handed on to Debian's ffmpeg) and IMAGELIBLib
// (picture format conversion, through System.Drawing).
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ATL_VideoProcessor
{
    public class ConversionClass
    {
        public string SourcePath { get; set; }
        public string TargetPath { get; set; }
        public string ConverterEnginePath { get; set; }
        public int VideoQuality { get; set; }
        public string VideoSize { get; set; }

        // Paths come quoted by the callers. Quality 0 leaves ffmpeg's default compression; higher quality, a lower quantizer.
        public void ConvertToSWF()
        {
            string engine = File.Exists(ConverterEnginePath ?? "") ? ConverterEnginePath : "ffmpeg";
            string args = "-y -i " + SourcePath + (VideoQuality > 0 ? " -q:v " + Math.Max(1, 31 - VideoQuality * 30 / 100) : "")
                + (string.IsNullOrEmpty(VideoSize) ? "" : " -s " + VideoSize) + " -f swf -ar 44100 " + TargetPath;
            using (Process p = Process.Start(new ProcessStartInfo(engine, args) { UseShellExecute = false, RedirectStandardError = true }))
            {
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new InvalidOperationException("ffmpeg failed: " + err);
            }
        }
    }
}

namespace IMAGELIBLib
{
    public interface Iimage
    {
        void Load(string path, int format);
        void Save(string path, int format);
    }

    public class image : Iimage
    {
        Image picture;
        public void Load(string path, int format) { using (var f = Image.FromFile(path)) picture = new Bitmap(f); }
        // Format 3 is PNG; otherwise the file's extension decides.
        public void Save(string path, int format)
        {
            string ext = Path.GetExtension(path).ToLowerInvariant();
            picture.Save(path, format == 3 || ext == ".png" ? ImageFormat.Png : ext == ".bmp" ? ImageFormat.Bmp : ext == ".gif" ? ImageFormat.Gif : ImageFormat.Jpeg);
        }
    }
}
