/*
 * Gathers conversion options into one COM-visible object reached through ISettings, with defaults
 * set in the field initializers. Most properties store values as given, but FrameRate and
 * JpegQuality reject out-of-range values with a COMException and keep the old value. Two enum
 * properties translate between public enums and internal ones, folding unmatched values to a
 * default. The nested Player and Output objects are created with each instance and exposed
 * read-only, so callers change them in place. GetBackColor turns the stored integer color into
 * channel strings or a Color.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using ZendaVik.PowerFlashPointSDK.LMSsupport;
using ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter;
namespace ZendaVik.PowerFlashPointSDK.PFPConverter {
    [ClassInterface(ClassInterfaceType.None), Guid("85147CC4-E896-3454-BCE4-012499563556"), ComDefaultInterface(typeof(ISettings)), ComVisible(true)]
    public class Settings : ISettings
    {
        // Fields
        internal enumCustomAnimationBehavior m_CustomAnimationBehavior;
        /// <summary>
        /// Packed as 0xRRGGBB; GetBackColor reads only the three low bytes, so any top byte is
        /// ignored.
        /// </summary>
        private int m_BackgroundColor = 0xffffff;
        private bool m_Compressed = true;
        private bool m_ConvertWithQuizSupport;
        private int m_FrameRate = 30;
        internal CourseType.Type m_LMSCourseType;
        private bool m_IncludeHiddenSlides = true;
        private bool m_IncludeSlideTransition = true;
        private int m_JpegQuality = 100;
        /// <summary>
        /// Created once per instance; Output returns this same object and has no setter, so changes
        /// are made on the returned object.
        /// </summary>
        private OutputSettings m_OutputSettings = new OutputSettings();
        private PlayerSettings m_PlayerSetting = new PlayerSettings();
        private bool m_ShowBackgroundButton = true;
        private int m_SwfVersion = 7;
        private bool m_UseImageForComplexFonts;

        // Properties
        public CustomAnimationBehavior CustomAnimationBehavior
        {
            get
            {
                // Only Static maps across; every other internal value reads as Normal.
                switch (m_CustomAnimationBehavior)
                {
                    case enumCustomAnimationBehavior.Static:
                        return CustomAnimationBehavior.Static;
                    default:
                        return CustomAnimationBehavior.Normal;
                }
            }
            set
            {
                // Any public value other than Static, including an undefined integer cast to the
                // enum, is stored as Normal rather than rejected.
                switch (value)
                {
                    case CustomAnimationBehavior.Static:
                        m_CustomAnimationBehavior = enumCustomAnimationBehavior.Static;
                        return;
                    default:
                        m_CustomAnimationBehavior = enumCustomAnimationBehavior.Normal;
                        return;
                }
            }
        }

        public int BackgroundColor
        {
            get { return m_BackgroundColor; }
            set { m_BackgroundColor = value; }
        }

        public bool Compressed
        {
            get { return m_Compressed; }
            set { m_Compressed = value; }
        }

        public bool ConvertWithQuizSupport
        {
            get { return m_ConvertWithQuizSupport; }
            set { m_ConvertWithQuizSupport = value; }
        }

        public int FrameRate
        {
            get { return m_FrameRate; }
            set
            {
                // The check runs before assignment, so a rejected value such as 0 or 61 leaves the
                // previous rate (default 30) in place.
                if (value < 1 || value > 60)
                {
                    throw new COMException(PFPExceptionMessages.InvalidFrameRate);
                }
                m_FrameRate = value;
            }
        }

        public bool IncludeHiddenSlides
        {
            get { return m_IncludeHiddenSlides; }
            set { m_IncludeHiddenSlides = value; }
        }

        public bool IncludeSlideTransition
        {
            get { return m_IncludeSlideTransition; }
            set { m_IncludeSlideTransition = value; }
        }

        public int JpegQuality
        {
            get { return m_JpegQuality; }
            set
            {
                // Accepts 1 to 100 inclusive; 0 or 101 throws and the stored quality (default 100)
                // stays unchanged.
                if (value < 1 || value > 100)
                {
                    throw new COMException(PFPExceptionMessages.InvalidJPEGQlty);
                }
                m_JpegQuality = value;
            }
        }

        public LMSCourseType LMSCourseType
        {
            get
            {
                // Each known internal course type maps to the public value of the same name;
                // anything unmatched reads as None.
                switch (m_LMSCourseType)
                {
                    case CourseType.Type.Aicc_API:
                        return LMSCourseType.Aicc_API;
                    case CourseType.Type.None:
                        return LMSCourseType.None;
                    case CourseType.Type.Scorm1_2:
                        return LMSCourseType.Scorm1_2;
                    case CourseType.Type.Scorm2004_2:
                        return LMSCourseType.Scorm2004_2;
                    case CourseType.Type.Scorm2004_3:
                        return LMSCourseType.Scorm2004_3;
                    case CourseType.Type.Scorm2004_4:
                        return LMSCourseType.Scorm2004_4;
                    default:
                        return LMSCourseType.None;
                }
            }
            set
            {
                // Unmatched public values, such as an out-of-range integer cast to the enum,
                // become None instead of throwing.
                switch (value)
                {
                    case LMSCourseType.Aicc_API:
                        m_LMSCourseType = CourseType.Type.Aicc_API;
                        return;
                    case LMSCourseType.None:
                        m_LMSCourseType = CourseType.Type.None;
                        return;
                    case LMSCourseType.Scorm1_2:
                        m_LMSCourseType = CourseType.Type.Scorm1_2;
                        return;
                    case LMSCourseType.Scorm2004_2:
                        m_LMSCourseType = CourseType.Type.Scorm2004_2;
                        return;
                    case LMSCourseType.Scorm2004_3:
                        m_LMSCourseType = CourseType.Type.Scorm2004_3;
                        return;
                    case LMSCourseType.Scorm2004_4:
                        m_LMSCourseType = CourseType.Type.Scorm2004_4;
                        return;
                    default:
                        m_LMSCourseType = CourseType.Type.None;
                        return;
                }
            }
        }

        public bool ShowBackgroundButton
        {
            get { return m_ShowBackgroundButton; }
            set { m_ShowBackgroundButton = value; }
        }

        public int SwfVersion
        {
            get { return m_SwfVersion; }
            // Unlike FrameRate and JpegQuality, no range check is done here.
            set { m_SwfVersion = value; }
        }

        public PlayerSettings Player
        {
            get { return m_PlayerSetting; }
        }

        public OutputSettings Output
        {
            get { return m_OutputSettings; }
        }

        public bool UseImageForComplexFonts
        {
            get { return m_UseImageForComplexFonts; }
            set { m_UseImageForComplexFonts = value; }
        }

        // Methods
        internal void GetBackColor(ref string red, ref string green, ref string blue, ref string name)
        {
            // FromArgb(int) splits the packed value by byte. For 0x336699 it gives R=51, G=102,
            // B=153, and each is written out as a decimal string.
            Color color = Color.FromArgb(m_BackgroundColor);
            red = color.R.ToString();
            green = color.G.ToString();
            blue = color.B.ToString();
            name = color.Name;
        }

        internal Color GetBackColor()
        {
            // These starting values are overwritten by the call below; they exist because ref
            // arguments must be assigned first.
            string red = "0";
            string green = "0";
            string blue = "0";
            string name = "0";
            GetBackColor(ref red, ref green, ref blue, ref name);
            // Parses the decimal strings back. The three-argument FromArgb always gives a fully
            // opaque color, so the default 0xffffff yields opaque white whatever the stored top
            // byte was.
            return Color.FromArgb(int.Parse(red), int.Parse(green), int.Parse(blue));
        }
    }
}
