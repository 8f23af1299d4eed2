/*
 * Shared constants for the converter and player pipeline: settings XML node names, registry
 * locations, folder and file names used inside the install and temp folders, movie and thumbnail
 * sizes, preloader text, file extensions and file-dialog filters. PowerFlashPointGeneralClass
 * reads the InstallPathValueName value under PfpRegistryPath in HKEY_LOCAL_MACHINE and appends
 * TempFolderName to build the temp folder. Every member is const, so its value is copied into each
 * caller at compile time, and changing one means rebuilding every assembly that uses it.
 */
using System;

namespace ZendaVik.PowerFlashPointSdk.Common.PfpConstants
{
    public class GeneralConstants
    {
        public const string InterfaceSettingsFile = "settings.xml";
        /// <summary>
        /// XML names are case-sensitive, so these strings must match the settings file letter for
        /// letter.
        /// </summary>
        public const string NodeCurrentSettings = "Current";
        public const string NodeDefaultSettings = "Default";
        public const string NodeQuality = "Quality";
        public const string NodeVideo = "Video";
        public const string NodeAudio = "Audio";
        public const string NodeJpegQuality = "JpegQuality";
        public const string NodeFrameRate = "FrameRate";
        public const string NodeVersion = "Version";
        public const string NodeCompressed = "Compressed";
        public const string NodeBackColor = "BackColor";
        public const string NodeRed = "R";
        public const string NodeGreen = "G";
        public const string NodeBlue = "B";
        public const string NodeSettings = "Settings";
        public const string NodeName = "Name";

        public const string StaticCustomAnimation = "Static";
        public const string AppearCustomAnimation = "Appear";

        /// <summary>
        /// Given as right and bottom edges rather than width and height; with a 0,0 origin the two
        /// come out the same.
        /// </summary>
        public const int MainMovieRight = 720;
        public const int MainMovieBottom = 550;
        public const int JpegQualityMaximum = 30;

        /// <summary>
        /// Key paths relative to a registry hive, with escaped backslashes; GetInstallFolder opens
        /// PfpRegistryPath under HKEY_LOCAL_MACHINE and reads the InstallPathValueName value from
        /// that key.
        /// </summary>
        public const string PfpRegistryPath = "SOFTWARE\\ZendaVik\\PowerFlashPointSDK";
        public const string ConverterRegistryPath = "SOFTWARE\\ZendaVik\\PFConverter";
        public const string InstallPathValueName = "InstallFolder";
        public const string TempFolderName = "Temp";
        public const string OutputFolderName = "Output";
        public const string OutputPresentationXmlName = "Presentation.xml";
        public const string BlankShapeId = "BlnkShp99";
        public const string BlankSpriteId = "BlnkSprite99";
        public const string ThumbnailButtonstripInfoXmlName = "ThumbnailButtonStripInfo.xml";
        public const string SlideListButtonstripInfoXmlName = "SlideListButtonStripInfo.xml";
        public const string ThumbnailButtonstripFlashXmlName = "ThumbnailButtonStrip.xml";
        public const string SlideListButtonstripFlashXmlName = "SlideListButtonStrip.xml";
        public const string ThumbnailButtonstripSwfName = "ThumbnailButtonStrip.swf";
        public const string SlideListButtonstripSwfName = "SlideListButtonStrip.swf";
        public const string SlideListInfoXmlName = "SlideListInfo.xml";
        public const string SupportFolderName = "SupportFiles";
        public const string TemplatesFolderName = "Templates";
        /// <summary>
        /// Composed from TemplatesFolderName at compile time, giving the relative path
        /// Templates\Transitions.
        /// </summary>
        public const string TransitionTemplateFolderPath = TemplatesFolderName + "\\" + "Transitions";
        public const string CaptionSwfName = "Caption.swf";
        public const string PlayerFlashXmlFileName = "PlayerXML.xml";
        public const string PlayerTemplateName = "PlayerTemplate.swf";
        public const string TemplateForWithotPlayer = "WithoutPlayerTemplate.swf";
        public const string PresentationXmlName = "Pres.xml";
        public const string PresentationSwfName = "Pres.swf";
        public const string PresentationSwfForExeName = "PresforExe.swf";
        public const string TransInfoXmlFileName = "TransInfo.xml";
        public const string TransEffectsNameFileName = "transitionidtoeffectnames.txt";
        public const string SlideNotesXmlFileName = "SlideNotes.xml";
        public const string SlidesFolderName = "Slides";
        /// <summary>
        /// Built from TempFolderName, so renaming the temp folder also moves this one.
        /// </summary>
        public const string SlideTumbnailFolder = TempFolderName + "\\" + "Thumbnails";
        /// <summary>
        /// The thumbnail strip builds image names as "Slide" + index + ".jpg" with its own literal,
        /// so this prefix and that literal must stay the same.
        /// </summary>
        public const string SlideNamePrefix = "Slide";
        public const int SlideThumbWidth = 200;
        public const int SlideThumbHeight = 150;
        /// <summary>
        /// Spelled out as literals rather than built from OutputFolderName and TempFolderName, so
        /// they do not follow a change to those two names.
        /// </summary>
        public const string PresentationFolderForSingleSwfPerSlide = "Output\\SSWFPS";
        public const string PresentationXmlFolderForSingleSwfPerSlide = "Temp\\SSWFPS";

        public const int FlashPlayerWidth = 785;
        public const int FlashPlayerHeight = 540;

        /// <summary>
        /// %d stays as literal text in the generated script; AddPreloader writes the chosen string
        /// inside a double-quoted ActionScript literal, so it must not contain a double quote.
        /// </summary>
        public const string PlayerPreloaderFormatString = "Player %d loaded";
        public const string PresPreloaderFormatString = "Presentation %d loaded";

        public const string PreloaderSwfFileName = "preloader.swf";
        public const int PreloaderWidth = 216;
        public const int PreloaderHeight = 41;

        /// <summary>
        /// Equals TempFolderName + "\\" + PublishFolderName but is written as a literal, so the two
        /// must be kept in step by hand.
        /// </summary>
        public const string PublishFolderPath = "Temp\\Publish";
        public const string PublishFolderName = "Publish";
        public const string DelayTemplateForAutoAdvance = "DelayBetweenAutoAdvances.swf";
        public const string DelayTemplateForAutoAdvanceId = "ID_DelayBetweenAutoAdvances";
        public const string MotionEffectSupporterSwfFileName = "MotionEffectSupporter.swf";
        public const string SoundEffectSupporterSwfFileName = "SoundEffectSupporter.swf";
        public const string PlayerSkinFolderPath = "Templates\\PlayerSkin";
        public const string ThumbnailsFolderName = "Thumbnails";
        public const string PlayerSkinLiteName = "lite";
        public const string PresBgMovieName = "presbg.swf";
        public const string FontSwfFileName = "font.swf";

        public const string PubishedPresentationNameInTempPublish = "Modified.htm";
        public const string PresentationNameToBeCopiedToTempPublish = "Modified.ppt";
        public const string FolderNameThatContainsPublishRelatedFiles = "Modified_files";
        public const string SlideBackgroundImageFileName = "SlideBackgroundImag.jpg";
        public const string PptxNameToBeCopiedToTempPublish = "Modified.pptx";
        public const string FirstSlideThumbnailMovieName = "FirstSlideThumb.swf";
        public const string FirstSlideThumbnailXmlName = "FirstSlideThumb.xml";
        public const string FirstSlideThumbSpriteName = "FirstSlideThumb";
        /// <summary>
        /// Integer fill-type codes; the list skips 5, so they cannot be treated as a contiguous
        /// range.
        /// </summary>
        public const int SlideBackgroundFillTypeColor = 1;
        public const int SlideBackgroundFillTypePattern = 2;
        public const int SlideBackgroundFillTypeGradient = 3;
        public const int SlideBackgroundFillTypeTexture = 4;
        public const int SlideBackgroundFillTypePicture = 6;

        public const string OrginalPublishedFileName = "Original.htm";

        public const string ProductName = "PowerFlashPoint";
        public const string DemoVersion = "Demo Version";
        public const string PoweredLink = "Powered link";
        public const string DemoSwf = "caSupport.swf";
        public const string CustomAnimationsDatabaseFileName = "PPT_CustomAnimations.ini";
        public const string FolderNameThatContainsPublishedOriginalFiles = "Original_files";
        public const string DefaultPresentationName = "Presentation.ppt";
        public const string ReductionPercentageFileNameWithoutExtension = "pfp";
        public const string ReductionPercentagePpt = "pfp.ppt";
        public const string ReductionPercentageEmf = "pfp.emf";
        public const string PptToXmlFolderNameInTemp = "PPTtoXML";
        public const string FlashPlayerName = "SAFlashPlayer.exe";

        public const string AutoRunInfFile = "AutoRun.inf";
        public const string WindowsExplorer = "explorer.exe";
        public const string HelpFileName = "POWERFLASHPOINT-HELP.HLP";
        /// <summary>
        /// Extensions keep the leading dot, the same form Path.GetExtension returns, so they can be
        /// appended to a base name or compared directly; FilterSwf is a wildcard pattern of the
        /// kind Directory.GetFiles takes.
        /// </summary>
        public const string ExtensionJpg = ".jpg";
        public const string ExtensionXml = ".xml";
        public const string ExtensionSwf = ".swf";
        public const string ExtensionExe = ".exe";
        public const string ExtensionHtm = ".htm";
        public const string ExtensionPng = ".png";
        public const string FilterSwf = "*.swf";
        
        /// <summary>
        /// Each filter is a display text and a pattern joined by '|', the format the Windows Forms
        /// file dialogs expect in their Filter property.
        /// </summary>
        public const string FileDialogFilterExe = "Executable file(*.exe)|*.exe";
        public const string FileDialogFilterSwf = "Flash Movie(*.swf)|*.swf";
        public const string FileDialogFilterPpt = "Presentation file(*.ppt)|*.ppt";
        public const string LinkBuyNow = "Links\\BuyNow.url";
        public const string SlideServeThumbnailFileName = "SSThumb.jpg";

        //Constants for LMS Publish Option
        public const string ExtensionZip = ".zip";
        public const string FileDialogFilterScormCourse = "LMS Course(*.zip)|*.zip";
    }
}
