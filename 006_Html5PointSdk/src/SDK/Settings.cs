/*
 * Defines the conversion options exposed to COM clients: an LMS target enum, a SCORM metadata
 * interface and class, and a Settings class that holds output options plus one owned ScormSettings
 * instance. Both classes use ClassInterfaceType.None with a default interface, so COM sees only
 * the members declared on IScormSettings and ISettings. JpegQuality is the only property with
 * validation.
 */
using System.Runtime.InteropServices;

namespace ZendaVik.HTML5PointSDK
{
    public enum LmsType
    {
        None,
        Scorm1Point2,
        Scorm2NdEdition2004,
        Scorm3RdEdition2004,
        Scorm4ThEdition2004,
        AiccApiBinding
    }

    [Guid("8CE31EDE-CC0F-4bb9-A643-E90411963448")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IScormSettings
    {
        [DispId(1101)]
        string CourseTitle { get; set; }

        [DispId(1102)]
        string LessonTitle { get; set; }

        [DispId(1103)]
        string Description { get; set; }

        [DispId(1104)]
        string Keywords { get; set; }

        /// <summary>
        /// MasteryScore is carried as text; nothing here parses or checks it.
        /// </summary>
        [DispId(1105)]
        string MasteryScore { get; set; }

        [DispId(1106)]
        LmsType LmsType { get; set; }
    }

    [Guid("A748365B-880A-44ce-B9E4-55BD489A0320")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IScormSettings))]
    [ComVisible(true)]
    public class ScormSettings : IScormSettings
    {
        public string CourseTitle { get; set; }
        public string LessonTitle { get; set; }
        public string Description { get; set; }
        public string Keywords { get; set; }
        public string MasteryScore { get; set; }
        /// <summary>
        /// MaxTimeAllowed is not declared on IScormSettings, so with ClassInterfaceType.None it is
        /// reachable from .NET code but not through the COM default interface.
        /// </summary>
        public string MaxTimeAllowed { get; set; }
        public LmsType LmsType { get; set; }
    }

    [Guid("17DFB8D2-82CF-4ef1-8B58-37A667BE0100")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface ISettings
    {
        [DispId(1201)]
        ushort JpegQuality { get; set; }

        [DispId(1202)]
        string Player { get; set; }

        [DispId(1203)]
        bool SingleFileHtml { get; set; }

        [DispId(1204)]
        bool EmbedFonts { get; set; }

        [DispId(1205)]
        long BackgroundColor { get; set; }

        [DispId(1206)]
        bool AdvanceSlideOnMouseClick { get; set; }

        /// <summary>
        /// Get-only: clients change the returned ScormSettings in place rather than replacing it.
        /// </summary>
        [DispId(1207)]
        ScormSettings Scorm { get; }

        [DispId(1208)]
        string OptimizePng { get; set; }

        [DispId(1209)]
        int ImageQuality { get; set; }

        [DispId(1210)]
        bool ScormOutput { get; set; }

        [DispId(1211)]
        bool FitToWindow { get; set; }

        [DispId(1212)]
        int OutputWindowScale { get; set; }
    }

    [Guid("4D44F753-0056-4300-824D-9C345C6882CF")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(ISettings))]
    public class Settings : ISettings
    {
        #region members

        private ushort _jpegQuality;
        public bool SingleFileHtml { get; set; }
        public string Player { get; set; }
        public bool EmbedFonts { get; set; }
        public bool ScormOutput { get; set; }
        public long BackgroundColor { get; set; }
        public bool FitToWindow { get; set; }
        public int OutputWindowScale { get; set; }
        public bool AdvanceSlideOnMouseClick { get; set; }
        public string OptimizePng { get; set; }
        public int ImageQuality { get; set; }

        /// <summary>
        /// Created once with the Settings object and never reassigned, so every read of Scorm
        /// returns this same instance.
        /// </summary>
        private readonly ScormSettings _mScormSetting = new ScormSettings();

        #endregion

        public Settings()
        {
            // Defaults to the top of the accepted 1 to 100 range.
            _jpegQuality = 100;
        }

        public ushort JpegQuality
        {
            get { return _jpegQuality; }
            set
            {
                // Values outside 1 to 100 are silently ignored: setting 0 or 150 keeps the
                // previous value, which is still 100 on a new Settings.
                if (1 <= value && value <= 100)
                {
                    _jpegQuality = value;
                }
            }
        }

        public ScormSettings Scorm { get { return _mScormSetting; } }
    }
}
