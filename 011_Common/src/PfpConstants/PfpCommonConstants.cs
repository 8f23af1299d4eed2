/*
 * Holds constants shared across the SDK: XML element names for a settings file and its LMS
 * section, fixed sizes and limits, a registry key path with a value name, folder and file names
 * given relative to a base folder, audio mode strings and LMS course type labels. Every member is
 * a const, so the compiler copies each value into the code that uses it, and other assemblies see
 * a changed value only after they are rebuilt.
 */
using System;

namespace ZendaVik.PowerFlashPointSdk.Common.PfpConstants
{
    public class InterfaceConstants
    {  
        // Settings Nodes
        public const string InterfaceSettingsFile = "settings.xml";
        public const string NodeCurrentSettings = "Current";
        public const string NodeDefaultSettings = "Default";
        public const string NodeVideo = "Video";
        public const string NodeAudio = "Audio";
        public const string NodeJpegQuality = "JpegQuality";
        public const string NodeFrameRate = "FrameRate";
        public const string NodeVersion = "Version";
        public const string NodeCompressed = "Compressed";
        public const string NodeBackColor = "BackColor";
        /// <summary>
        /// These single-letter element names hold the red, green and blue parts of a color, and
        /// readers must match the letters exactly.
        /// </summary>
        public const string NodeRed = "R";
        public const string NodeGreen = "G";
        public const string NodeBlue = "B";
        public const string NodeName = "Name";
        public const string NodeGeneral = "General";
        public const string NodeSlideShowOption = "SlideShowOption";
        public const string NodeIncludeHiddenSlides = "IncludeHiddenSlides";
        public const string NodeShowPoweredLink = "ShowPoweredLink";
        public const string NodeIncludeTransition = "IncludeTransition";
        public const string NodeBitRate = "BitRate";
        /// <summary>
        /// The value keeps its spelling as it stands. Changing it would stop files written with
        /// this element name from being read.
        /// </summary>
        public const string NodeSterioMode = "SterioMode";
        public const string NodePlayer = "Player";
        public const string NodePrompt = "Prompt";
        public const string NodeOutput = "Output";
        public const string NodeCustomAnimBehavior = "CustomAnimBehavior";
        public const string NodeAdditionalFeatures = "AdditionalFeatures";
        public const string NodeSingleSWFperSlide = "SingleSWFperSlide";
        public const string NodeUnicodeStringAsImage = "UnicodeStringAsImage";
        public const string NodeHideBgButton = "HideBgButton";
        public const string NodePackageForCD = "PackageForCD";
	    public const string NodePromptForHTML = "PromptForHTML";
        public const string NodeOther = "Other";
        public const string NodePresentationType = "PresentationType";
        public const string NodeCreateHTML = "CreateHTML";
        public const string NodeShowNavigationBtn = "ShowNavigationButton";        
        public const string NodeSkin = "Skin";
        public const string NodeRegistration = "Registration";
        public const string NodeRegistrade = "Registrade";
        public const string  NodeFreeVerLicenseLink = "FreeVerLicenseLink";
        public const string NodeFullVerLicenseLink = "FullVerLicenseLink";
        public const string NodeSlideServe="SlideServe";
        public const string NodeShowUploadQueryDlg="ShowUploadQueryDlg";  
        // Constants
        public const int MainMovieRight = 720;
        public const int MainMovieBottom = 550;        
        public const int JpegQualityMaximum = 30;
        //Registry constants		
        public const string PFPRegistryPath = "SOFTWARE\\ZendaVik\\PowerFlashPoint";
        public const string InstallPathValueName = "InstallFolder";
        public const string TempFolderName = "Temp";
        public const string OutputFolderName = "Output";
        /// <summary>
        /// These relative paths repeat Temp and Output as literals instead of building on
        /// TempFolderName and OutputFolderName, so renaming a folder means changing both places.
        /// </summary>
        public const string TempSlidesFolder = @"Temp\Slides";
        public const string OutputSlidesFolder = @"Output\Slides";
        public const string SlideTumbnailFolder = @"Temp\Thumbnails";
        public const string OutputPresentationXmlName = "Presentation.xml";
        public const string BlankShapeID = "BlnkShp99";
        public const string BlankSpriteID = "BlnkSprite99";
        public const string AudioSterioMode = "sterio";
        public const string AudioMonoMode = "mono";
        /// <summary>
        /// This value is a string, unlike the int JpegQualityMaximum, so it must be parsed before
        /// any numeric comparison with that limit.
        /// </summary>
        public const string DefaultJpegQuality = "100";
        public const string CustomAnimationsXMLFileName = @"Temp\CustomAnimationsXML.xml";
        public const string ImageLibraryComponentName = "ImageLib.image";
        /// <summary>
        /// The string value is what gets used, not the constant's name, so keep its exact spelling.
        /// </summary>
        public const string FxnSetJpegQualityForAllSlides = "SetJepgQualityForAllFiles";
        public const string DemoThumbNailImageFile=@"SupportFiles\demoThumbs.JPG";
        /// <summary>
        /// The value starts with a space and a dash, so it can be appended straight onto a name.
        /// </summary>
        public const string TrialVersionExtension=" - Trial version";


        //*******************The Following Constans are used in LMS Setttings Form********//

        public const string NodeLMSSupport = "LMSSupport";
        public const string NodeLastPres = "LastPres";
        public const string NodeCourseType = "CourseType";
        public const string NodeCourseTitle = "CourseTitle";
        public const string NodeLessonTitle = "LessonTitle";
        public const string NodeDescription = "Description";
        public const string NodeKeywords = "Keywords";
        public const string NodeTimeAllowed = "TimeAllowed";
        public const string NodeCourseID = "CourseID";
        public const string NodeCourseCreator = "CourseCreator";

        /// <summary>
        /// These are full labels, including spaces and bracketed edition text, so any exact string
        /// match must reproduce them character for character.
        /// </summary>
        public const string LMSCourseTypeScorm1_2 = "SCORM 1.2";
        public const string LMSCourseTypeScorm2004_2 = "SCORM 2004 [ 2nd Edition ]";
        public const string LMSCourseTypeScorm2004_3 = "SCORM 2004 [ 3rd Edition ]";
        public const string LMSCourseTypeScorm2004_4 = "SCORM 2004 [ 4th Edition ]";
        public const string LMSCourseTypeAICC_API = "AICC [ API Binding]";
    }
}
