/*
 * Holds the add-in's settings as five groups of public fields that XmlHandler writes and reads as
 * one XML document. Save serialises the whole object to the given path. Open deserialises a fresh
 * copy and puts each of its groups into this instance, so references to the old group objects held
 * elsewhere stop seeing the current values.
 */
using ZendaVik.Html5Point.Common;

namespace ZendaVik.Html5Point.Interface.Settings
{
    /// <summary>
    /// The add-in's settings (Settings.xml): what the settings window shows and the conversion window hands to the SDK.
    /// </summary>
    public class Html5PointSettings
    {
        /// <summary>
        /// Each group starts as a new instance, so a settings object that was never opened has no
        /// null groups.
        /// </summary>
        public GeneralSettings GeneralSettings = new GeneralSettings();
        public OutputSettings OutputSettings = new OutputSettings();
        public PlayerSettings PlayerSettings = new PlayerSettings();
        public LmsSettings LmsSettings = new LmsSettings();
        public FtpSettings FtpSettings = new FtpSettings();

        public void Open(string path)
        {
            var settings = (Html5PointSettings)XmlHandler.DeSerializeAndLoadFromXml(path, typeof(Html5PointSettings));
            // The group objects themselves are swapped in rather than their fields copied.
            GeneralSettings = settings.GeneralSettings;
            OutputSettings = settings.OutputSettings;
            PlayerSettings = settings.PlayerSettings;
            LmsSettings = settings.LmsSettings;
            FtpSettings = settings.FtpSettings;
        }

        public void Save(string path)
        {
            XmlHandler.SerializeAndSave(path, typeof(Html5PointSettings), this);
        }
    }

    public class GeneralSettings
    {
        public string DialogTitle;
        public string OutputFolder;
        public bool EmbedFont;
        public bool SubsetEmbedFont;
        public int ImageQuality;
        public bool LoopPresentation;
        /// <summary>
        /// Created up front like the top-level groups, so GeneralSettings.BackColorSettings is
        /// never null on a new object.
        /// </summary>
        public BackColorSettings BackColorSettings = new BackColorSettings();
    }

    public class BackColorSettings
    {
        /// <summary>
        /// Stored as one plain int per channel, so the XML holds three numbers rather than a Color.
        /// </summary>
        public int R;
        public int G;
        public int B;
    }

    public class OutputSettings
    {
        public bool FitToWindow;
        public int Scale;
        public int ShowPlayButton;
        public bool OpenLinksInNewTab;
        public bool AdvanceSlideOnMouseClick;
        public bool AdvanceSlideOnKeyboardArrowKeys;
        public bool AdvanceSlideOnSwipe;
        public bool ResetSlide;
        public VideoSettings VideoSettings = new VideoSettings();
    }

    public class VideoSettings
    {
        public bool ConvertToOgg;
        public bool ShowControls;
    }

    public class PlayerSettings
    {
        public string Path;
        public bool ShowNotes;
    }

    public class LmsSettings
    {
        public int CourseType;
        public string CourseTitle;
        public string LessonTitle;
        public string Description;
        public string Keywords;
        public string CourseCreator;
    }

    public class FtpSettings
    {
        public string HostName;
        public string FolderName;
        public string UserName;
    }
}
