/*
 * Converts one media file into Conversion.OutputHtmlFolder, named outName plus .mp3 or .mp4, by
 * running ffmpeg and blocking until it exits. The -y option overwrites an existing output file.
 */
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace ZendaVik.WelteVo
{
    /// <summary>
    /// Converts a slide's sound or movie into the page's folder (outName.mp3 / outName.mp4) with Debian's ffmpeg.
    /// </summary>
    internal class MediaConverter
    {
        private readonly string _file;
        private readonly string _outName;
        private readonly int _height;
        private readonly int _width;

        public MediaConverter(string file, string outName)
        {
            _file = file;
            _outName = outName;
        }

        public MediaConverter(float height, float width, string file, string outName) : this(file, outName)
        {
            // the video encoder needs even sizes
            _height = (int)height / 2 * 2;
            _width = (int)width / 2 * 2;
        }

        public void AudioConversion()
        {
            // The -vn option drops any video stream, so only the sound goes into the .mp3.
            Ffmpeg("-vn", ".mp3");
        }

        public void VideoConversion()
        {
            // With no sizes, or with either size below 2 before rounding, no scale filter is
            // passed and the source size is kept.
            Ffmpeg(_width > 0 && _height > 0 ? string.Format(CultureInfo.InvariantCulture, "-vf scale={0}:{1}", _width, _height) : "", ".mp4");
        }

        private void Ffmpeg(string options, string extension)
        {
            string output = Path.Combine(Conversion.OutputHtmlFolder, _outName + extension);
            var startInfo = new ProcessStartInfo("ffmpeg", "-y -loglevel error -i \"" + _file + "\" " + options + " \"" + output + "\"")
                            {
                                UseShellExecute = false,
                                CreateNoWindow = true
                            };
            using (Process process = Process.Start(startInfo))
            {
                process.WaitForExit();
            }
        }
    }
}
