/*
 * Holds shared names and fixed text for building an HTML5 player output: folder and file names,
 * media and font extensions, helper executable names, and CSS rule strings. One template string is
 * produced once by a call when the class is first used. Two static properties carry the output
 * HTML file and player path, which start as null and keep whatever value was last assigned.
 */
using System.Xml.Serialization;
using System.Drawing.Imaging;
using System.Windows.Media.TextFormatting;
using System.Windows.Forms;
using System.Windows;
using ZendaVik.TelneRex;
using ZendaVik.Html5Creator;

namespace Crypto
{
    static class PlayerAssets
    {
        public const string PlayerFolder = "player";
        public const string PlayerPageFile = "player.html";
        public const string Html5PointFolder = "HTML5Point";
        public const string SupportFilesFolder = "SupportFiles";
        public const string SingleHtmlPerSlidePlayerName = "SingleHtmlPerSlidePlayer";
        public const string FontFolder = "solvanex_fnt";
        public const string HtmlExtension = ".html";
        public const string JsExtension = ".js";
        public const string CssExtension = ".css";
        public const string PngExtension = ".png";
        public const string JpgExtension = ".jpg";
        public const string GifExtension = ".gif";
        public const string Mp3Extension = ".mp3";
        public const string OggExtension = ".ogg";
        public const string Mp4Extension = ".mp4";
        public const string WoffExtension = ".woff";
        public const string TtfExtension = ".ttf";
        public const string OtfExtension = ".otf";
        public const string TtcExtension = ".ttc";
        public const string FfmpegExecutable = "ffmpeg.exe";
        public const string FfmpegName = "ffmpeg";
        public const string Sfnt2WoffExecutable = "sfnt2woff.exe";
        /// <summary>
        /// The two classes differ only in opacity: DC1 shows a full-size layer at 1 and DC0 hides
        /// the same box at 0.
        /// </summary>
        public const string SlideVisibilityCss = ".DC1{top: 0px;left: 0px;height: 100%;width: 100%;opacity: 1;}.DC0{top: 0px;left: 0px;height: 100%;width: 100%;opacity: 0;}";
        public const string PhAnchorCss = ".SolvanexPhAnchor{position:absolute;white-space:nowrap;border:none;outline:none;}";
        public const string PhAnchorImageCss = ".SolvanexPhAnchor img{border:none;outline:none;}";
        /// <summary>
        /// These rules position div, canvas and pre absolutely, and fix the pre transform origin at
        /// the top-left corner so scaling stays anchored there. Each img is stretched to fill its
        /// container.
        /// </summary>
        public const string BaseStyleCss = "::selection{background-color: transparent;}::-moz-selection{}canvas{position: absolute;}div{position: absolute;}pre{position: absolute;margin: 0px;-ms-transform-origin: 0 0;-webkit-transform-origin: 0 0;-moz-transform-origin: 0 0;-o-transform-origin: 0 0;}img{position: absolute;width: 100%;height: 100%;left: 0px;top: 0px;}";
        /// <summary>
        /// Runs once, at type initialization. If this call throws, the first use of any member of
        /// the class fails with TypeInitializationException.
        /// </summary>
        public static string EmbeddedTemplate = c0870adb4f98cd33433ff8ad3a01a2bc8.cda95b0791ca04ea287b8deed9941551b(1907);
        /// <summary>
        /// Shared by the whole process, with no validation in the setter.
        /// </summary>
        private static string outputHtmlFile;
        public static string OutputHtmlFile
        {
            get
            {
                return outputHtmlFile;
            }
            set
            {
                outputHtmlFile = value;
            }
        }
        /// <summary>
        /// Like the output file, this is null until assigned and is not checked when set.
        /// </summary>
        private static string outputHtmlPlayerPath;
        public static string OutputHtmlPlayerPath
        {
            get
            {
                return outputHtmlPlayerPath;
            }
            set
            {
                outputHtmlPlayerPath = value;
            }
        }
    }
}
