/*
 * Holds the settings, shared state and progress events of a converter that turns a PowerPoint
 * presentation into XML output. Callers set the per-project properties before a conversion runs.
 * The private fields hold the PowerPoint automation objects, readers and caches used during
 * conversion. Each OnOn method raises its matching event only when a handler is attached, and
 * writes a debug log entry first when debug logging is enabled. The font fields are static, so
 * every converter instance shares them, and constructing a new converter resets Fonts for all of
 * them.
 */
using pptsp = Microsoft.Office.Interop.PowerPoint.PpSlideLayout;
using sp = ZendaVik.TelneRex;
using System;
using System.Collections.Generic;
using shp = ZendaVik.TelneRex.Shape;
using ZendaVik.Utils;
using System.Reflection;
using Microsoft.Win32;
using Microsoft.Office.Interop.PowerPoint;
using System.Diagnostics;
using ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader;
using ZendaVik.TelneRex.Quiz;
using System.Web.UI;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml.Serialization;
using log4net;
using log4net.Config;
using AnimationConversion;
using SoundInfoManip2007 = ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip2007.SoundInfoManip2007;
namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    public partial class XmlConverter
    {
        /// <summary>
        /// The seed is the millisecond part of the current time, so it lies in 0 to 999, and two
        /// instances created in the same millisecond produce the same random sequence.
        /// </summary>
        private System.Random random = new System.Random(System.DateTime.Now.Millisecond);
        /// <summary>
        /// Image quality and output window scale are set to 100 here, overriding their field
        /// initializers of 0. Both slide range bounds start at -1 until a caller assigns them.
        /// Assigning the static Fonts clears any fonts set through another instance.
        /// </summary>
        public XmlConverter()
        {
            ImageQuality = 100;
            OutputWindowScale = 100;
            Fonts = null;
            SlideIndexStrat = -1;
            SlideIndexEnd = -1;
        }
        /// <summary>
        /// Static, so this value applies to every converter in the process rather than to one
        /// instance.
        /// </summary>
        public static bool UseFontFromPdf = true;
        public static sp.Fonts Fonts = null;
        /// <summary>
        /// Passed as the third argument to OnConversionStart handlers together with the fonts given
        /// to OnOnConversionStart. It may still be null when the event fires.
        /// </summary>
        public static List<KeyValuePair<string, string>> FontSubstitutions = null;

        private ConversionState conversionState = new ConversionState();

        /// <summary>
        /// The logger is named with the declaring type's full name, taken through reflection, so
        /// its entries carry this class's name.
        /// </summary>
        private readonly ZendaVik.Log.LogHelper logHelper = new ZendaVik.Log.LogHelper(MethodBase.GetCurrentMethod().DeclaringType.ToString());

        #region properties of converter: ones of them are user set, and other are cache data

        private ZendaVik.TelneRex.Presentation solvanexPresentation;
        private Microsoft.Office.Interop.PowerPoint.Presentation presentation;
        private bool isBusy;
        private Microsoft.Office.Interop.PowerPoint.Presentation activePresentation;
        private string sourceFilePath;
        private Microsoft.Office.Interop.PowerPoint.Application pptApplication;
        private float officeVersion;

        private ATL_PPTAutomation.SlideMgmt slideManager;
        private ATL_PPTAutomation.ISlideMgmt2 slideMgmt2;
        private ATL_PPTAutomation.IShapeMgmt4 shapeManager;
        private ATL_PPTAutomation.IShapeMgmt4 layoutShapeMgmt;
        private ATL_PPTXAutomation.IShapeMgmt4 pptxShapeManager;
        private ATL_PPTAutomation.Common1 commonAutomation;
        private ATL_PPTXAutomation.SlideMgmt pptxSlideManagement;

        private string outputFolder;
        private string tempFolder;
        private string fileName;
        private bool embedFontsSetting;
        public bool AllowAutoAdvance;
        public bool SvgSupport;
        private int convertedSlideCount;
        /// <summary>
        /// Volatile, so a write from another thread is seen by the thread that reads it without
        /// needing a lock.
        /// </summary>
        private volatile bool cancelRequested;
        private bool isInitialized;

        #region display settings

        float slideWidth;
        /// <summary>
        /// The setter is private, so only this class can change the width and callers can only read
        /// it.
        /// </summary>
        public float SlideWidth
        {
            get { return slideWidth; }
            private set { slideWidth = value; }
        }
        float slideHeight;
        /// <summary>
        /// Like SlideWidth, this can only be set from inside the class.
        /// </summary>
        public float SlideHeight
        {
            get { return slideHeight; }
            private set { slideHeight = value; }
        }




        public event OnConversionStartEventDelegate OnConversionStart;
        public event OnConversionEndEventDelegate OnConversionEnd;
        public event OnSlideConversionStartEventDelegate OnSlideConversionStart;
        public event OnSlideConversionProgressEventDelegate OnSlideConversionProgress;
        public event OnSlideConversionEndEventDelegate OnSlideConversionEnd;
        public event OnMediaConversionStartEventStatusDelegate OnMediaConversionStart;
        public event OnMediaConversionEndEventStatusDelegate OnMediaConversionEnd;

        /// <summary>
        /// Handler exceptions are caught and discarded here, unlike in the other raisers, so a
        /// failing start handler cannot stop the conversion. Because the event is multicast, a
        /// handler that throws still prevents the handlers after it from being called. The static
        /// FontSubstitutions list is passed along with the fonts argument.
        /// </summary>
        public void OnOnConversionStart(int totalNoOfSlides, ZendaVik.TelneRex.Fonts fonts)
        {
            if (OnConversionStart != null)
            {
                try
                {
                    // Checking IsDebugEnabled first avoids building the message string when debug
                    // logging is off.
                    if (logHelper.Logger.IsDebugEnabled)
                    {
                        logHelper.Logger.Debug("Calling OnConversionStart: " + totalNoOfSlides.ToString());
                    }
                    OnConversionStart(totalNoOfSlides, fonts, FontSubstitutions);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Any exception thrown by a handler reaches the caller of this method.
        /// </summary>
        public void OnOnSlideConversionStart(int slideIndex, int totalNoOfItems)
        {
            if (OnSlideConversionStart != null)
            {
                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("Calling onSlideConversionStart: " + totalNoOfItems.ToString() + " slideindex: " + slideIndex.ToString());
                }
                OnSlideConversionStart(slideIndex, totalNoOfItems);
            }
        }

        /// <summary>
        /// Passes the shape currently being converted along with its index and the slide's shape
        /// count, so a handler can compute progress within the slide.
        /// </summary>
        public void OnOnSlideConversionProgress(int slideIndex, ZendaVik.TelneRex.Shape shape, int shapeIndex, int shapesCount)
        {
            if (OnSlideConversionProgress != null)
            {
                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("Calling OnSlideConversionProgress: " + slideIndex.ToString() + " shapeIndex: " + shapeIndex.ToString());
                }
                OnSlideConversionProgress(slideIndex, shape, shapeIndex, shapesCount);
            }
        }

        /// <summary>
        /// The status object is handed to handlers unchanged, and handler exceptions reach the
        /// caller.
        /// </summary>
        public void OnOnConversionEnd(PptToPowerXmlConversionStatus status)
        {
            if (OnConversionEnd != null)
            {
                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("Calling OnConversionEnd");
                }
                OnConversionEnd(status);
            }
        }

        /// <summary>
        /// Passes the full name of the slide XML that was written, so a handler can locate that
        /// output.
        /// </summary>
        public void OnOnSlideConversionEnd(int slideIndex, string slideXmlFullName)
        {
            if (OnSlideConversionEnd != null)
            {
                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("Calling OnSlideConversionEnd: " + slideXmlFullName);
                }
                OnSlideConversionEnd(slideIndex, slideXmlFullName);
            }
        }


        #endregion

        #region per project properties

        string linkedFilesPath;
        public string LinkedFilesPath
        {
            get { return linkedFilesPath; }
            set { linkedFilesPath = value; }
        }
        string supportFolderPath;
        public string SupportFolderPath
        {
            get { return supportFolderPath; }
            set { supportFolderPath = value; }
        }
        bool keepVideoFormatting;
        public bool KeepVideoFormatting
        {
            get { return keepVideoFormatting; }
            set { keepVideoFormatting = value; }
        }

        bool includeHiddenSlide;
        public bool IncludeHiddenSlide
        {
            get { return includeHiddenSlide; }
            set { includeHiddenSlide = value; }
        }
        /// <summary>
        /// Starts at 0 because the constructor does not set it.
        /// </summary>
        int maximumSlidesToConvert;
        public int MaximumSlidesToConvert
        {
            get { return maximumSlidesToConvert; }
            set { maximumSlidesToConvert = value; }
        }
        int slideIndexStrat;
        public int SlideIndexStrat
        {
            get { return slideIndexStrat; }
            set { slideIndexStrat = value; }
        }
        int slideIndexEnd;
        public int SlideIndexEnd
        {
            get { return slideIndexEnd; }
            set { slideIndexEnd = value; }
        }
        bool keepOriginalImageDimension;
        public bool KeepOriginalImageDimension
        {
            get { return keepOriginalImageDimension; }
            set { keepOriginalImageDimension = value; }
        }
        /// <summary>
        /// The constructor replaces this 0 with 100, so a new converter reports 100 unless a caller
        /// changes it.
        /// </summary>
        int imageQuality = 0;
        public int ImageQuality
        {
            get { return imageQuality; }
            set { imageQuality = value; }
        }
        int videoQuality;
        public int VideoQuality
        {
            get { return videoQuality; }
            set { videoQuality = value; }
        }
        bool killNowForAnimatedChart;
        public bool KillNowForAnimatedChart
        {
            get { return killNowForAnimatedChart; }
            set { killNowForAnimatedChart = value; }
        }
        bool videoConversion;
        public bool VideoConversion
        {
            get { return videoConversion; }
            set { videoConversion = value; }
        }
        bool audioConversion;
        public bool AudioConversion
        {
            get { return audioConversion; }
            set { audioConversion = value; }
        }
        bool fitToWindow;
        public bool FitToWindow
        {
            get { return fitToWindow; }
            set { fitToWindow = value; }
        }
        /// <summary>
        /// As with imageQuality, the constructor changes this initial 0 to 100.
        /// </summary>
        int outputWindowScale = 0;
        public int OutputWindowScale
        {
            get { return outputWindowScale; }
            set { outputWindowScale = value; }
        }
        bool convertWithQuizSupport;
        public bool ConvertWithQuizSupport
        {
            get { return convertWithQuizSupport; }
            set { convertWithQuizSupport = value; }
        }

        bool createThumbnails;
        public bool CreateThumbnails
        {
            get { return createThumbnails; }
            set { createThumbnails = value; }
        }
        /// <summary>
        /// The thumbnail scale, width and height start at 0 because the constructor leaves them
        /// unset.
        /// </summary>
        float thumbnailsScale;
        public float ThumbnailsScale
        {
            get { return thumbnailsScale; }
            set { thumbnailsScale = value; }
        }
        int thumbnailsWidth;
        public int ThumbnailsWidth
        {
            get { return thumbnailsWidth; }
            set { thumbnailsWidth = value; }
        }
        int thumbnailsHeight;
        public int ThumbnailsHeight
        {
            get { return thumbnailsHeight; }
            set { thumbnailsHeight = value; }
        }
        ImageType thumbnailFormat;
        public ImageType ThumbnailFormat
        {
            get { return thumbnailFormat; }
            set { thumbnailFormat = value; }
        }

        private bool isRunning;
        private bool emfExportDisabled;

        /// <summary>
        /// Public and null until a caller assigns a list.
        /// </summary>
        public List<sp.SectionData> SectionData;
        private int currentSectionIndex;

        #endregion

        private ZendaVik.TelneRex.Quiz.QuizInfo quizInfo;

        #endregion

        #region conversion helpers

        /// <summary>
        /// Volatile so another thread reads the current flag without a lock. It is paired with
        /// WriteExceptionMsg, which is not volatile.
        /// </summary>
        public volatile bool WriteException = false;
        public string WriteExceptionMsg = "";

        private SoundInfoManip2007 soundInfoManip2007;
        private ZendaVik.Utils.SoundInfoManip.SoundInfoManip soundInfoManip;
        private TransitionXmlReader transitionReader;
        private CustomAnimationXMLReader.Presentation animationPresentation;
        private PresentationXmlReader xmlReader;

        /// <summary>
        /// Readonly fixes only the list reference: items can still be added and removed, and the
        /// same list is reused for the converter's whole lifetime.
        /// </summary>
        private readonly List<short> slideNumbers = new List<short>();
        private readonly List<string> exportedImageNames = new List<string>();

        private List<PresentationDesin> designCache = new List<PresentationDesin>();
        /// <summary>
        /// Constructed with a null argument when the converter is created, before any output folder
        /// or file name is known.
        /// </summary>
        XmlSourceReader outputWriter = new XmlSourceReader(null);

        /// <summary>
        /// These helpers are created once per converter instance and kept between conversions run
        /// on the same instance.
        /// </summary>
        ClipboardDialogWorker automationService = new ClipboardDialogWorker();
        MasterSlideCache layoutCache = new MasterSlideCache();
        PdfPresentation pdfDocument = new PdfPresentation();
        

        #endregion
    }
}
