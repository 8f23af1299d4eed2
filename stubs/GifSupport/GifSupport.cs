// Stands in for the maker's native GifSupport library: an animated GIF becomes an SWF movie of the given size, rotation and
// frame rate, made by Debian's ffmpeg.
using System;
using System.Diagnostics;
using System.Globalization;

namespace GifSupport
{
    public static class myDLL
    {
        public static void GifToSwfConvertion(string gifPath, string swfPath, float width, float height, float rotation, float frameRate)
        {
            CultureInfo c = CultureInfo.InvariantCulture;
            string filter = "scale=" + Math.Max(2, (int)width / 2 * 2).ToString(c) + ":" + Math.Max(2, (int)height / 2 * 2).ToString(c);
            if (rotation != 0)
                filter += ",rotate=" + (rotation * Math.PI / 180).ToString(c);
            string args = "-y -i \"" + gifPath + "\" -vf " + filter + " -r " + frameRate.ToString(c) + " -c:v flv -f swf \"" + swfPath + "\"";
            using (Process p = Process.Start(new ProcessStartInfo("ffmpeg", args) { UseShellExecute = false, RedirectStandardError = true }))
            {
                p.StandardError.ReadToEnd();
                p.WaitForExit();
            }
        }
    }
}
