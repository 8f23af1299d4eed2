/*
 * Holds the options for exporting a presentation as an HTML5 web page and for optionally packaging
 * it for an LMS, as plain settable properties whose defaults the constructor fills in.
 */
namespace ZendaVik.WelteVo
{
    public class Html5ConverterSettings
    {
        #region Properties
        
        // setting for output HTML5 file for web presentaion
        #region HTML5 
        
        // HTML5 settings page settings
        public bool SwipeSupport{ get; set; }
        public bool ShowDesktopNavigationButton{ get; set; }    
        public bool ShowTouchScreenNavigationButton{ get; set; }
        public bool KeyBoardNavigationSupport{ get; set; }
        public bool AdvanceSlideOnMouseClick { get; set; }
        public bool EmbedFont { get; set; }
        public bool FitToWindow { get; set; }
        public float OutputWindowScale { get; set; }
        public int ImageQuality { get; set; }
        /// <summary>
        /// Kept as a string rather than a flag or enum, with "None" as its default value.
        /// </summary>
        public string OptimizePng { get; set; }
        public long BackgroundColor{get;set;}
        public bool ShowNotes{ get; set; }
        #endregion

        // setting for LMS
        #region LMS
        public bool ScormOutput{ get; set; }
        public bool ConvertAsQuiz{ get; set; }

        // Cousrse info settings
        public string CourseTitle { get; set; }
        public string LessonTitle { get; set; }
        public string Description{ get; set; }
        public string Keywords{ get; set; }

        // quiz Settings
        public string MasteryScore{ get; set; }
        public string MaxTimeAllowed{ get; set; }

        // general settings
        public ScormType ScormType{ get; set; }
        #endregion


        #endregion

        #region Default Value On Creation Of The Object

        /// <summary>
        /// Defaults turn on every navigation aid (swipe, both button sets, keyboard, mouse-click
        /// advance) and fit-to-window at scale 1.0 with image quality 100, and leave fonts
        /// unembedded, notes hidden and SCORM and quiz output off. The course, lesson and quiz
        /// strings are not assigned here, so they stay null, and ScormType keeps its enum's default
        /// value.
        /// </summary>
        public Html5ConverterSettings()
        {
            SwipeSupport = true;
            ShowDesktopNavigationButton = true;
            ShowTouchScreenNavigationButton = true;
            KeyBoardNavigationSupport = true;
            AdvanceSlideOnMouseClick=true;
            EmbedFont = false;
            FitToWindow = true;
            OutputWindowScale= 1.0f;
            ImageQuality = 100;
            OptimizePng = "None";
            BackgroundColor = 0;
            ShowNotes = false;

            ScormOutput = false;
            ConvertAsQuiz = false;

        } 
        #endregion
    }
}
