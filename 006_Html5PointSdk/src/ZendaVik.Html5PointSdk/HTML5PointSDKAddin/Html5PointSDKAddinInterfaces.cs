/*
 * Declares the COM-visible contract of a presentation converter. IPresentationConverter opens
 * files, converts them, reports errors and handles licensing, and its Settings property returns an
 * ISettings object. ISettings in turn groups the player, LMS, logo, output and thumbnail setting
 * objects. Every interface is IDispatch-only, so late-bound clients such as scripts find members
 * only by DispId; changing a number breaks those clients even if the member name stays the same.
 * The enumerations define the integer values that the settings accept for image, thumbnail and LMS
 * choices.
 */
using System;
using ZendaVik.Utils;
using ZendaVik.WelteVo;
using System.Runtime.InteropServices;

namespace ZendaVik.Html5PointSdk
{
    /// <summary>
    /// DispIds run from 1601 to 1654 but are not in declaration order. For example, BackgroundColor
    /// (1602) follows LoopPresentation (1614), and 1644 appears after 1647. Because IDispatch
    /// callers bind only by number, reordering these lines is harmless, but renumbering any of them
    /// is not.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [GuidAttribute("5A3ECDE0-204F-4c19-BB14-596CA438028A")]
    public interface IOutputSettings
    {
        [DispId(1601)]
        bool AdvanceOnMouseClick { get; set; }
        [DispId(1612)]
        bool EnableSwipeNavigation { get; set; }
        [DispId(1613)]
        bool EnableKeyBoardNavigation { get; set; }
        [DispId(1614)]
        bool LoopPresentation { get; set; }
        /// <summary>
        /// BackgroundColor is a 64-bit integer rather than a colour type, so callers pass the
        /// colour as a number.
        /// </summary>
        [DispId(1602)]
        Int64 BackgroundColor { get; set; }
        [DispId(1603)]
        bool EmbedFonts { get; set; }
        [DispId(1615)]
        FontFileType FontFileType { get; set; }
        [DispId(1604)]
        bool FitToWindow { get; set; }
        [DispId(1605)]
        bool IncludeHiddenSlides { get; set; }
        [DispId(1617)]
        int MaximumSlidesToConvert { get; set; }
        [DispId(1618)]
        bool ConvertVideoToOgg { get; set; }
        /// <summary>
        /// ConvertVideoToMp4 has only a getter, unlike its neighbour ConvertVideoToOgg, so clients
        /// cannot set it through this interface.
        /// </summary>
        [DispId(1619)]
        bool ConvertVideoToMp4 { get; }
        [DispId(1620)]
        String CustomGotoSlideApiCall { get; set; }
        [DispId(1621)]
        bool AvoidSlideLoadCheck { get; set; }
        [DispId(1622)]
        bool SaveMasterAsImage { get; set; }
        [DispId(1623)]
        bool CreateSlideOutline { get; set; }
        [DispId(1624)]
        bool AvoidCommonFiles { get; set; }
        [DispId(1625)]
        bool SubsetFontFiles { get; set; }
        [DispId(1606)]
        int ImageQuality { get; set; }
        [DispId(1616)]
        bool KeepOriginalImageDimension { get; set; }
        [DispId(1607)]
        ImageFormat ImageFormat { get; set; }
        [DispId(1609)]
        bool SingleHtmlPerSlide { get; set; }
        [DispId(1610)]
        int WindowScale { get; set; }
        [DispId(1611)]
        bool IncludeSlideNotes { get; set; }
        [DispId(1626)]
        bool DisableEmfExporting { get; set; }
        /// <summary>
        /// ShowCenterPlayButton is typed Flags rather than bool, so it accepts more than two
        /// values.
        /// </summary>
        [DispId(1627)]
        Flags ShowCenterPlayButton { get; set; }
        [DispId(1628)]
        int VideoQuality { get; set; }
        [DispId(1629)]
        bool VideoConversion { get; set; }
        [DispId(1630)]
        bool AudioConversion { get; set; }
        [DispId(1631)]
        bool OpenLinksInNewTab { get; set; }
        [DispId(1632)]
        bool ShowVideoPlaybackControls { get; set; }
        [DispId(1633)]
        bool AllowAutoAdvance { get; set; }
        [DispId(1634)]
        bool ReEncodeMp4 { get; set; }
        [DispId(1635)]
        bool CreateNotesXml { get; set; }
        [DispId(1636)]
        bool SaveSlideDataToHtml { get; set; }
        [DispId(1637)]
        bool SaveSlideDataToJs { get; set; }
        [DispId(1638)]
        bool CreateSeparateHtmlPerSlide { get; set; }
        [DispId(1639)]
        bool CreateSeparateJsPerSlide { get; set; }
        [DispId(1640)]
        bool CreateSeparateCssPerSlide { get; set; }
        [DispId(1641)]
        bool SaveSlideStyleDataToCss { get; set; }
        [DispId(1642)]
        bool CreateSeparateDirectoryPerSlide { get; set; }
        [DispId(1643)]
        String DataDirectoryPath { get; set; }
        [DispId(1645)]
        String OutputFileExtension { get; set; }
        [DispId(1646)]
        float AnimationCanvasScale { get; set; }
        [DispId(1647)]
        bool ResetSlide { get; set; }
        [DispId(1644)]
        bool KillNowForAnimatedChart { get; set; }
        [DispId(1648)]
        bool KeepVideoFormatting { get; set; }
        [DispId(1649)]
        int FreeFormGroupingThreshold { get; set; }
        /// <summary>
        /// Both size properties are long, so values above int's range of about 2.1 billion fit.
        /// </summary>
        [DispId(1650)]
        long MaxImageFileSize { get; set; }
        [DispId(1651)]
        long MaxImageFileSizeTolerance { get; set; }
        [DispId(1652)]
        bool CustomVideoPlaybackControls { get; set; }
        [DispId(1653)]
        bool ApplyGoogleSlidesCorrection { get; set; }
        [DispId(1654)]
        bool CopyGoogleSlides { get; set; }
    }
    
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [GuidAttribute("BF488779-B660-4acb-8318-DDD232249F7A")]
    public interface IPresentationConverter
    {
        [DispId(2001)]
        void OpenPresentation(String filePath);

        /// <summary>
        /// The two Convert overloads share a name but have different DispIds (2002 without the
        /// thread flag, 2000 with it). A client calling by DispId therefore chooses the overload
        /// explicitly.
        /// </summary>
        [DispId(2002)]
        void Convert(String outputFilename);
        
        [DispId(2000)]
        void Convert(String outputFilename, bool allowMutithread);
        [DispId(2003)]
        void CancelConversion();
        [DispId(2004)]
        void ClosePresentation();
        [DispId(2005)]
        void InitLibrary(String userName, String licenseKey);
        /// <summary>
        /// Settings has only a getter, but the objects it returns expose setters, so configuration
        /// is changed through the returned ISettings rather than by replacing it.
        /// </summary>
        [DispId(2006)]
        ISettings Settings { get; }
        [DispId(2007)]
        String LastErrorDescription { get; }
        [DispId(2008)]
        String Version { get; }
        [DispId(2009)]
        void ActivateLicense(String userName, String emailAdress, String licenseKey);
        [DispId(2010)]
        void DeactivateLicense(String licenseKey);
        [DispId(2011)]
        String GetLicenseInfo();
        [DispId(2012)]
        bool IsActivated { get; }
        /// <summary>
        /// FastConvert takes both the source and the output path in a single call. runForWeb
        /// defaults to false.
        /// </summary>
        [DispId(2013)]
        void FastConvert(String sourceFilename, String outputFilename, bool runForWeb=false);
        /// <summary>
        /// SaveWarningsXml takes a file path and also returns a string.
        /// </summary>
        [DispId(2015)]
        string SaveWarningsXml(string filePath);
        [DispId(2016)]
        float SlideWidth { get; }
        [DispId(2017)]
        float SlideHeight { get; }
        /// <summary>
        /// SlideIndexStart, SlideIndexEnd and SlideRanges are all read/write ints or strings. No
        /// range check is declared at this level.
        /// </summary>
        [DispId(2018)]
        int SlideIndexStart { get; set; }
        [DispId(2019)]
        int SlideIndexEnd { get; set; }
        [DispId(2020)]
        String SlideRanges { get; set; }
    }

    /// <summary>
    /// The defined values are 1, 2, 5 and 6; 0, 3 and 4 have no name. default(ImageFormat) is
    /// therefore 0, which matches no member.
    /// </summary>
    [ComVisible(true)]
    public enum ImageFormat
    {
        Png = 1,
        Jpeg = 2,
        Mixed = 5,
        SvgMixed = 6,
    }

    /// <summary>
    /// Each property of ISettings except the four booleans holds a further settings interface that
    /// can be read or replaced as a whole.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("17DFB8D2-82CF-4ef1-8B58-37A667BE0100")]
    public interface ISettings
    {
        [DispId(1202)]
        IPlayerSettings Player { get; set; }

        [DispId(1207)]
        ILmsSettings Lms { get; set; }

        [DispId(1213)]
        bool CreateDirectoryForOutput { get; set; }

        [DispId(1215)]
        ILogoSettings Logo { get; set; }

        [DispId(1220)]
        IOutputSettings Output { get; set; }

        [DispId(1221)]
        IThumbnailSettings Thumbnail { get; set; }

        [DispId(1222)]
        bool FontSearchByWord { get; set; }

        [DispId(1223)]
        bool FontSearchByChar { get; set; }

        [DispId(1224)]
        bool WordSearchForKnownFonts { get; set; }

        [DispId(1225)]
        bool RemoveCorruptedImages { get; set; }
    }

    /// <summary>
    /// Format (1802) is declared before Scale (1801). Only the DispId numbers matter to callers.
    /// </summary>
    [ComVisible(true)]
    [GuidAttribute("61160360-1A01-4b6c-9168-B966954DD51D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IThumbnailSettings
    {
        [DispId(1802)]
        ThumbnailImageFormat Format { get; set; }

        [DispId(1801)]
        int Scale { get; set; }

        [DispId(1803)]
        int Width { get; set; }

        [DispId(1804)]
        int Height { get; set; }
    }

    /// <summary>
    /// Numbering starts at 1, so default(ThumbnailImageFormat) is 0, which names no member. Values
    /// 4 and 5 ask for two formats at once.
    /// </summary>
    [ComVisible(true)]
    public enum ThumbnailImageFormat
    {
        Png = 1,
        Jpg = 2,
        WebP = 3,
        BothWebPAndPng = 4,
        BothWebPAndJpg = 5,
    }

    /// <summary>
    /// Numbering starts at 0, so an unset LmsType field equals Scorm1Point2.
    /// </summary>
    [ComVisible(true)]
    public enum LmsType
    {
        Scorm1Point2 = 0,
        Scorm2NdEdition2004 = 1,
        Scorm3RdEdition2004 = 2,
        Scorm4ThEdition2004 = 3,
    }

    /// <summary>
    /// The player settings expose a single Path string.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [GuidAttribute("02360E8F-9578-471b-A68B-BFB757C3FBE2")]
    public interface IPlayerSettings
    {
        [DispId(1102)]
        String Path { get; set; }
    }
}
