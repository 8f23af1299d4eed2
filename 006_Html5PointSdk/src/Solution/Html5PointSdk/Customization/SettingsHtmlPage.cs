using System;
using ZendaVik.PowerPointToNordaVanXmlConverter;
using ZendaVik.WelteVo;
using ZendaVik.TelneRex;
using ZendaVik.Utils;
using ZendaVik.Log;
using System.Runtime.InteropServices;
using ZendaVik.Html5PointSdk.Warnings;

namespace ZendaVik.Html5PointSdk
{
    /// <summary>
    /// Conversion settings
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("4D44F753-0056-4300-824D-9C345C6882CF")]
    [ComDefaultInterface(typeof(ISettings))]
    public class Settings : ISettings
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Settings()
        {
            Output = new OutputSettings();
            Player = new PlayerSettings();
            CreateDirectoryForOutput = false;
            FontSearchByWord = true;
            WordSearchForKnownFonts = false;
            FontSearchByChar = false;
            RemoveCorruptedImages = false;
        }

        /// <summary>
        /// Create subdirectory with presentation name in output folder? 
        /// If false, presentation will be created in output folder.
        /// </summary>
        public bool CreateDirectoryForOutput { get; set; }

        /// <summary>
        /// Conversion output settings.
        /// </summary>
        public IOutputSettings Output { get; set; }

        /// <summary>
        /// Thumbnail settings
        /// </summary>
        public IThumbnailSettings Thumbnail { get; set; }

        /// <summary>
        /// LMS settings
        /// </summary>
        public ILmsSettings Lms { get; set; }

        /// <summary>
        /// Player settings
        /// </summary>
        public IPlayerSettings Player { get; set; }

        /// <summary>
        /// Logo settings
        /// </summary>
        public ILogoSettings Logo { get; set; }

        /// <summary>
        /// Search fonts by word
        /// </summary>
        public bool FontSearchByWord { get; set; }

        /// <summary>
        /// Search fonts by char
        /// </summary>
        public bool FontSearchByChar { get; set; }

        /// <summary>
        /// Search words in text for fonts, mentioned in this parameter
        /// </summary>
        public bool WordSearchForKnownFonts { get; set; }

        /// <summary>
        /// Remove corrupted images (for example empty) during conversion
        /// </summary>
        public bool RemoveCorruptedImages { get; set; }
    }
}
