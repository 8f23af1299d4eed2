/*
 * Gathers into one COM-visible object the options that shape the HTML output: navigation, fonts,
 * images, per-slide file layout, video and audio, notes and paths. The constructor sets most
 * defaults through the property setters. It writes the two image size limits straight to their
 * fields, and it never assigns KeepOriginalImageDimension, which therefore starts false. Almost
 * every property is a plain field wrapper that keeps any value. The exceptions are
 * MaxImageFileSize and MaxImageFileSizeTolerance, which clamp their input, and ConvertVideoToMp4,
 * which only this class can set.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ZendaVik.Html5PointSdk
{
    /// <summary>
    /// OutputSettings contains all the options for controlling the appearance and behaviour of the output Html
    /// </summary>
    [ComDefaultInterface(typeof(IOutputSettings))]
    [Guid("2348688F-BB5A-4cee-950C-81447661157B")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class OutputSettings : IOutputSettings
    {
        /// <summary>
        /// These are backing fields, one per property, and each property below reads and writes
        /// only its own field.
        /// </summary>
        private bool _advanceOnMouseClick;
        private bool _enableSwipeNavigation;
        private bool _enableKeyBoardNavigation;
        private bool _loopPresentation;
        private long _backgroundColor;
        private bool _embedFonts;
        private FontFileType _fontFileType;
        private bool _fitToWindow;
        private bool _includeHiddenSlides;
        private int _maximumSlidesToConvert;
        private int _imageQuality;
        private bool _keepOriginalImageDimension;
        private ImageFormat _imageFormat;
        private bool _singleHtmlPerSlide;
        private bool _saveSlideDataToHtml;
        private bool _saveSlideDataToJs;
        private bool _createSeparateHtmlPerSlide;
        private bool _createSeparateJsPerSlide;
        private bool _createSeparateCssPerSlide;
        private bool _saveSlideStyleDataToCss;
        private bool _createSeparateDirectoryPerSlide;
        private int _windowScale;
        private int _videoQuality;
        private bool _videoConversion;
        private bool _audioConversion;
        private bool _includeSlideNotes;
        private bool _convertVideoToOgg;
        private bool _convertVideoToMp4;
        private string _customGotoSlideApiCall;
        private bool _avoidSlideLoadCheck;
        private bool _createSlideOutline;
        private bool _avoidCommonFiles;
        private bool _subsetFontFiles;
        private bool _saveMasterAsImage;
        private bool _disableEmfExporting;
        private Flags _showCenterPlayButton;
        private bool _openLinksInNewTab;
        private bool _showVideoPlaybackControls;
        private bool _allowAutoAdvance;
        private bool _reEncodeMp4;
        private bool _createNotesXml;
        private string _dataDirectoryPath;
        private string _outputFileExtension;
        private float _animationCanvasScale;
        private bool _resetSlide;
        private bool _killNowForAnimatedChart;
        private bool _keepVideoFormatting;
        private int _freeFormGroupingThreshold;
        private long _maxImageFileSize;
        private long _maxImageFileSizeTolerance;
        private bool _customVideoPlaybackControls;
        private bool _applyGoogleSlidesCorrection;
        private bool _copyGoogleSlides;

        /// <summary>
        /// Defaults are assigned through the setters. A setter that gains logic later would
        /// therefore also apply to these starting values, except for the two fields written
        /// directly near the end.
        /// </summary>
        public OutputSettings()
        {
            // The three navigation switches start true and looping starts false. They are separate
            // flags, and no setter checks one against another.
            AdvanceOnMouseClick = true;
            EnableSwipeNavigation = true;
            EnableKeyBoardNavigation = true;
            LoopPresentation = false;
            ConvertVideoToOgg = false;
            ConvertVideoToMp4 = true;
            // CustomGotoSlideApiCall and DataDirectoryPath start as empty strings while
            // OutputFileExtension starts as null, so readers see empty for the first two and null
            // for the third.
            CustomGotoSlideApiCall = @"";
            AvoidSlideLoadCheck = false;
            CreateSlideOutline = false;
            SaveMasterAsImage = false;
            AvoidCommonFiles = false;
            SubsetFontFiles = true;
            DisableEmfExporting = true;
            // ShowCenterPlayButton takes a Flags value rather than a bool and starts at
            // Flags.False.
            ShowCenterPlayButton = Flags.False;
            BackgroundColor = 0;
            EmbedFonts = true;
            FontFileType = FontFileType.Woff;
            FitToWindow = true;
            IncludeHiddenSlides = true;
            // The slide count cap starts at -1, and its setter stores any int unchanged, negative
            // values included.
            MaximumSlidesToConvert = -1;
            ImageQuality = 150;
            ImageFormat = ImageFormat.Mixed;
            SingleHtmlPerSlide = false;
            SaveSlideDataToHtml = false;
            SaveSlideDataToJs = true;
            SaveSlideStyleDataToCss = true;
            CreateSeparateJsPerSlide = false;
            CreateSeparateCssPerSlide = false;
            CreateSeparateHtmlPerSlide = false;
            CreateSeparateDirectoryPerSlide = false;
            IncludeSlideNotes = true;
            CreateNotesXml = false;
            WindowScale = 100;
            VideoQuality = 70;
            VideoConversion = true;
            AudioConversion = true;
            ShowVideoPlaybackControls = true;
            CustomVideoPlaybackControls = false;
            OpenLinksInNewTab = true;
            AllowAutoAdvance = true;
            ReEncodeMp4 = false;
            DataDirectoryPath = "";
            OutputFileExtension = null;
            AnimationCanvasScale = 1.0f;
            ResetSlide = false;
            KillNowForAnimatedChart = false;
            KeepVideoFormatting = false;
            FreeFormGroupingThreshold = 40;
            // These two limits bypass their setters, but the stored values match what the setters
            // would keep: 0 stays 0, and 50 * 1024 = 51200 is above the tolerance setter's 1024
            // floor.
            _maxImageFileSize = 0;
            _maxImageFileSizeTolerance = 50 * 1024;

            ApplyGoogleSlidesCorrection = false;
            CopyGoogleSlides = false;
        }

        public bool AdvanceOnMouseClick
        {
            get { return _advanceOnMouseClick; }
            set { _advanceOnMouseClick = value; }
        }

        public bool EnableSwipeNavigation
        {
            get { return _enableSwipeNavigation; }
            set { _enableSwipeNavigation = value; }
        }

        public bool EnableKeyBoardNavigation
        {
            get { return _enableKeyBoardNavigation; }
            set { _enableKeyBoardNavigation = value; }
        }

        public bool LoopPresentation
        {
            get { return _loopPresentation; }
            set { _loopPresentation = value; }
        }

        public long BackgroundColor
        {
            get { return _backgroundColor; }
            set { _backgroundColor = value; }
        }

        public bool EmbedFonts
        {
            get { return _embedFonts; }
            set { _embedFonts = value; }
        }

        public FontFileType FontFileType
        {
            get { return _fontFileType; }
            set { _fontFileType = value; }
        }

        public bool FitToWindow
        {
            get { return _fitToWindow; }
            set { _fitToWindow = value; }
        }

        public bool IncludeHiddenSlides
        {
            get { return _includeHiddenSlides; }
            set { _includeHiddenSlides = value; }
        }

        public int MaximumSlidesToConvert
        {
            get { return _maximumSlidesToConvert; }
            set { _maximumSlidesToConvert = value; }
        }

        /// <summary>
        /// EditorBrowsableState.Never hides ImageQuality from IntelliSense listings in referencing
        /// assemblies. The property stays public and settable, and it starts at 150.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int ImageQuality
        {
            get { return _imageQuality; }
            set { _imageQuality = value; }
        }

        public bool KeepOriginalImageDimension
        {
            get { return _keepOriginalImageDimension; }
            set { _keepOriginalImageDimension = value; }
        }

        public ImageFormat ImageFormat
        {
            get { return _imageFormat; }
            set { _imageFormat = value; }
        }

        /// <summary>
        /// The per-slide layout switches here and in the properties that follow are independent
        /// fields. No setter checks them against each other, so any combination is stored as given.
        /// </summary>
        public bool SingleHtmlPerSlide
        {
            get { return _singleHtmlPerSlide; }
            set { _singleHtmlPerSlide = value; }
        }

        public bool SaveSlideDataToHtml
        {
            get { return _saveSlideDataToHtml; }
            set { _saveSlideDataToHtml = value; }
        }

        public bool SaveSlideDataToJs
        {
            get { return _saveSlideDataToJs; }
            set { _saveSlideDataToJs = value; }
        }

        public bool CreateSeparateHtmlPerSlide
        {
            get { return _createSeparateHtmlPerSlide; }
            set { _createSeparateHtmlPerSlide = value; }
        }

        public bool CreateSeparateJsPerSlide
        {
            get { return _createSeparateJsPerSlide; }
            set { _createSeparateJsPerSlide = value; }
        }

        public bool CreateSeparateCssPerSlide
        {
            get { return _createSeparateCssPerSlide; }
            set { _createSeparateCssPerSlide = value; }
        }

        public bool SaveSlideStyleDataToCss
        {
            get { return _saveSlideStyleDataToCss; }
            set { _saveSlideStyleDataToCss = value; }
        }

        public bool CreateSeparateDirectoryPerSlide
        {
            get { return _createSeparateDirectoryPerSlide; }
            set { _createSeparateDirectoryPerSlide = value; }
        }

        /// <summary>
        /// WindowScale and VideoQuality are stored without range checks, starting at 100 and 70.
        /// </summary>
        public int WindowScale
        {
            get { return _windowScale; }
            set { _windowScale = value; }
        }

        public int VideoQuality
        {
            get { return _videoQuality; }
            set { _videoQuality = value; }
        }

        public bool VideoConversion
        {
            get { return _videoConversion; }
            set { _videoConversion = value; }
        }

        public bool AudioConversion
        {
            get { return _audioConversion; }
            set { _audioConversion = value; }
        }

        public bool IncludeSlideNotes
        {
            get { return _includeSlideNotes; }
            set { _includeSlideNotes = value; }
        }

        public bool ConvertVideoToOgg
        {
            get { return _convertVideoToOgg; }
            set { _convertVideoToOgg = value; }
        }

        /// <summary>
        /// The setter is private, and inside this class only the constructor assigns it. It
        /// therefore reads true on every instance.
        /// </summary>
        public bool ConvertVideoToMp4
        {
            get { return _convertVideoToMp4; }
            private set { _convertVideoToMp4 = value; }
        }

        public string CustomGotoSlideApiCall
        {
            get { return _customGotoSlideApiCall; }
            set { _customGotoSlideApiCall = value; }
        }

        public bool AvoidSlideLoadCheck
        {
            get { return _avoidSlideLoadCheck; }
            set { _avoidSlideLoadCheck = value; }
        }

        public bool CreateSlideOutline
        {
            get { return _createSlideOutline; }
            set { _createSlideOutline = value; }
        }

        public bool AvoidCommonFiles
        {
            get { return _avoidCommonFiles; }
            set { _avoidCommonFiles = value; }
        }

        public bool SubsetFontFiles
        {
            get { return _subsetFontFiles; }
            set { _subsetFontFiles = value; }
        }

        public bool SaveMasterAsImage
        {
            get { return _saveMasterAsImage; }
            set { _saveMasterAsImage = value; }
        }

        public bool DisableEmfExporting
        {
            get { return _disableEmfExporting; }
            set { _disableEmfExporting = value; }
        }

        public Flags ShowCenterPlayButton
        {
            get { return _showCenterPlayButton; }
            set { _showCenterPlayButton = value; }
        }

        public bool OpenLinksInNewTab
        {
            get { return _openLinksInNewTab; }
            set { _openLinksInNewTab = value; }
        }

        public bool ShowVideoPlaybackControls
        {
            get { return _showVideoPlaybackControls; }
            set { _showVideoPlaybackControls = value; }
        }

        public bool AllowAutoAdvance
        {
            get { return _allowAutoAdvance; }
            set { _allowAutoAdvance = value; }
        }

        public bool ReEncodeMp4
        {
            get { return _reEncodeMp4; }
            set { _reEncodeMp4 = value; }
        }

        public bool CreateNotesXml
        {
            get { return _createNotesXml; }
            set { _createNotesXml = value; }
        }

        public string DataDirectoryPath
        {
            get { return _dataDirectoryPath; }
            set { _dataDirectoryPath = value; }
        }

        /// <summary>
        /// Starts as null, and the setter stores null or any string unchanged.
        /// </summary>
        public string OutputFileExtension
        {
            get { return _outputFileExtension; }
            set { _outputFileExtension = value; }
        }

        /// <summary>
        /// Starts at 1.0f, and any float is kept, including zero or negative values.
        /// </summary>
        public float AnimationCanvasScale
        {
            get { return _animationCanvasScale; }
            set { _animationCanvasScale = value; }
        }

        public bool ResetSlide
        {
            get { return _resetSlide; }
            set { _resetSlide = value; }
        }

        public bool KillNowForAnimatedChart
        {
            get { return _killNowForAnimatedChart; }
            set { _killNowForAnimatedChart = value; }
        }

        public bool KeepVideoFormatting
        {
            get { return _keepVideoFormatting; }
            set { _keepVideoFormatting = value; }
        }

        public int FreeFormGroupingThreshold
        {
            get { return _freeFormGroupingThreshold; }
            set { _freeFormGroupingThreshold = value; }
        }

        /// <summary>
        /// Clamps any non-zero input up to a floor of 50 * 1024 * 10 = 512000. For example, 100000
        /// stores 512000 and 600000 stores 600000. A negative value such as -5 also becomes 512000,
        /// because only exactly 0 skips the floor.
        /// </summary>
        public long MaxImageFileSize
        {
            get { return _maxImageFileSize; }
            set
            {
                if (value == 0)//No limit
                    _maxImageFileSize = 0;
                else if (value < 50 * 1024 * 10)
                    _maxImageFileSize = 50 * 1024 * 10;
                else
                    _maxImageFileSize = value;
            }
        }

        /// <summary>
        /// Values at or below 1024, including 0 and negatives, are raised to 1024. For example, 500
        /// stores 1024 and 2048 stores 2048.
        /// </summary>
        public long MaxImageFileSizeTolerance
        {
            get { return _maxImageFileSizeTolerance; }
            set
            {
                if (value <= 1024)
                    _maxImageFileSizeTolerance = 1024;
                else
                    _maxImageFileSizeTolerance = value;
            }
        }

        public bool CustomVideoPlaybackControls
        {
            get { return _customVideoPlaybackControls; }
            set { _customVideoPlaybackControls = value; }
        }

        /// <summary>
        /// ApplyGoogleSlidesCorrection and CopyGoogleSlides are separate booleans, both false by
        /// default, and neither setter touches the other.
        /// </summary>
        public bool ApplyGoogleSlidesCorrection
        {
            get { return _applyGoogleSlidesCorrection; }
            set { _applyGoogleSlidesCorrection = value; }
        }

        public bool CopyGoogleSlides
        {
            get { return _copyGoogleSlides; }
            set { _copyGoogleSlides = value; }
        }
    }
}
