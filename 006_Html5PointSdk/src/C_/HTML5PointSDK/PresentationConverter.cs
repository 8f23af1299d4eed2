using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ZendaVik.TelneRex;
using ZendaVik.HTML5PointConverter;
using ZendaVik.Log;
using ZendaVik.PowerPointToNordaVanXmlConverter;
using ZendaVik.WelteVo;
using Activation;

namespace ZendaVik.Html5PointSdk
{
    /// <summary>
    /// HTML5Point converter class.
    /// This class will have methods to manage the lifecycle of converting Presentations
    /// to HTML5 / LMS content.
    /// </summary>
    [Guid("E723167E-2244-4c9d-9681-F2E2108E49D3")]
    [ProgId("ZendaVik.HTML5Point.PresentationConverter")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IHtml5PointEvents))]
    [ComDefaultInterface(typeof(IPresentationConverter))]
    [ComVisible(true)]
    public class PresentationConverter : IPresentationConverter
    {
        #region Private Fields

        /// <summary>
        /// Temporary file name, where the input powerpoint file is copied. 
        /// </summary>
        private String _tempPptFullNameWithPath;

        /// <summary>
        /// Output Html5 file name
        /// </summary>
        private String _outputFileNameWithPath;

        /// <summary>
        /// Scorm output file name
        /// </summary>
        private String _scormOutputFilePath;

        /// <summary>
        /// To handle log information
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Member variables need not be disposed here")]
        private readonly LogHelper _logHelper;

        /// <summary>
        /// PowerPoint to Html5 powerXml converter object.
        /// </summary>
        private readonly XmlConverter _xmlConverter;

        /// <summary>
        /// PowerXml to HTML5 converter object.
        /// </summary>
        private readonly Html5Converter _html5Converter;

        /// <summary>
        /// Temporary folder path,
        /// output html5 + scorm content and other temporary content
        /// will be written in this folder.
        /// </summary>
        private string _tempFolderPath;

        /// <summary>
        /// Folder path where powerpoint presentation data converted into
        /// powerxml in each slide.xml file
        /// </summary>
        private string _tempPowerXmlFolderPath;

        /// <summary>
        /// slide Xml queue lock object 
        /// </summary>
        private static object _slideListQueueLock;

        /// <summary>
        /// Slide xml file list queue.
        /// </summary>
        private static Queue<string> _xmlSlidesList;

        /// <summary>
        /// conversion cancelled flag.
        /// </summary>
        private volatile bool _bCancelled;

        /// <summary>
        /// Total sldies to convert.
        /// </summary>
        private int _totalSliedsToBeconverted;

        /// <summary>
        /// Conversion status to report to the user.
        /// Success, Failed, Cancelled
        /// </summary>
        private ConversionStatus _conversionStatus;

        /// <summary>
        /// Whether the libary is initialized by 
        /// suppling valid registration info.
        /// </summary>
        private bool _bInitialized;

        /// <summary>
        /// Flag to store the presentation conversion status
        /// </summary>
        private volatile bool _bConversionCompleated;

        /// <summary>
        /// Background worker to convert powerxml to Html5
        /// </summary>
        private readonly BackgroundWorker _html5ConverterBgWorker;

        /// <summary>
        /// Product name handed to the XmlConverter (its registry key under SOFTWARE).
        /// </summary>
        private const string ProductName = @"ZendaVik\HTML5PointSDK";

        /// <summary>
        /// Warnings of the conversion.
        /// </summary>
        private readonly ZendaVik.Html5PointSdk.Warnings.Warnings _warnings = new ZendaVik.Html5PointSdk.Warnings.Warnings();
        #endregion

        #region Public Properties
        
        /// <summary>
        /// Believed to simplify the external APIs.
        /// Holds all other settings.
        /// User can control all the conversion process by just modifying
        /// this object.
        /// </summary>
        public ISettings Settings { get; set; }

        /// <summary>
        /// The LMS type, input / output LMS type
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "LmsType", Justification = "LmsType is required because we need to support external usages")]
        public LmsType LmsType { get; set; }
        #endregion

        #region Event Declarations

        /// <summary>
        /// Occurs when conversion just started 
        /// </summary>
        public event OnConversionStartEventDelegate OnConversionStart;

        /// <summary>
        /// Occurs when powerpoint data read from any sldie item.
        /// slideIndex
        /// itemIndex
        /// percentageRead 
        /// </summary>
        public event OnPresentationReadProgressEventDelegate OnPresentationReadProgress;

        /// <summary>
        /// Occurs when html5 data write done for any slide item.
        /// slideIndex
        /// itemIndex, 
        /// percentageWrote
        /// </summary>
        public event OnHtml5WriteProgressEventDelegate OnHtml5WriteProgress;

        /// <summary>
        /// Occurs when media processing start
        /// itemName
        /// </summary>
        public event OnMediaProcessingStartEventDelegate OnMediaProcessingStart;

        /// <summary>
        /// Occurs when media processing end 
        /// </summary>
        public event OnMediaProcessingEndEventDelegate OnMediaProcessingEnd;

        /// <summary>
        /// Occurs when the conversion completed
        /// </summary>
        public event OnConversionEndEventDelegate OnConversionEnd;

        #endregion Event Declarations

        #region Constructor and Destructor
        /// <summary>
        /// Initializes a new instance of the PresentationConverter class.
        /// </summary>
        public PresentationConverter()
        {
            Type t = MethodBase.GetCurrentMethod().DeclaringType;
            string className = t == null ? "ZendaVik.HTML5PointSDK.PresentationConverter" : t.ToString();

            _logHelper = new LogHelper(className);
            LogHelper.InitializeLogger(Common.GetLogFolderPath(), Common.GetConLogConfigFilenameWithPath());

            _xmlConverter = new XmlConverter();

            // only limited internal slides can be tested and internal quota is set by MaxSlidesToBeConverted.
            _xmlConverter.MaximumSlidesToConvert = Constants.MaxSlidesToBeConverted;
            _xmlConverter.OnConversionStart += OnXmlConverterConversionStart;
            _xmlConverter.OnConversionEnd += OnXmlConverterConversionEnd;
            _xmlConverter.OnSlideConversionStart += OnXmlConverterSlideConversionStart;
            _xmlConverter.OnSlideConversionEnd += OnXmlConverterSlideConversionEnd;
            _xmlConverter.OnSlideConversionProgress += OnXmlConverterSlideConversionProgress;


            String installFolderPath = Common.GetInstallFolderPath();
            _html5Converter = new Html5Converter(installFolderPath);
            _html5Converter.OnSlideXmlConversionEnd += OnHtml5SlideXmlConversionEnd;
            _html5Converter.OnSlideXmlConversionProgress += OnHtml5SlideXmlConversionProgress;
            _html5Converter.OnMediaConversionStart += OnHtml5MediaConversionStart;
            _html5Converter.OnMediaConversionEnd += OnHtml5MediaConversionEnd;
            _html5Converter.OnConversionCompletion += OnHtml5ConversionCompletion;

            _html5ConverterBgWorker = new BackgroundWorker
                                          {
                                              WorkerReportsProgress = true
                                          };

            _html5ConverterBgWorker.DoWork += Html5ConverterBgWorkerDoWork;
            _html5ConverterBgWorker.ProgressChanged += Html5ConverterBgWorkerProgressChanged;

            // Initialize default values.
            Settings = new Settings();

            _slideListQueueLock = new object();
            _xmlSlidesList = new Queue<string>();
        }

        #endregion Constructor and Destructor

        #region Xml Converter Event Handlers
        /// <summary>
        /// Private event handler for XmlConverter events
        /// </summary>
        /// <param name="totalNoOfSlides">No of slides to be converted</param>
        /// <param name="fonts">Instance of Fonts</param>
        private void OnXmlConverterConversionStart(int totalNoOfSlides, Fonts fonts, List<KeyValuePair<string, string>> fontSubstitutions)
        {
            _logHelper.Logger.Info("XmlConverter conversion start");
            if (_logHelper.Logger.IsDebugEnabled)
            {
                _logHelper.Logger.Debug("XmlConverter conversion start, Total number of slides: " + totalNoOfSlides);
            }

            if (!_bInitialized)
            {
                if (totalNoOfSlides > Constants.MaxSlidesToBeConverted)
                {
                    totalNoOfSlides = Constants.MaxSlidesToBeConverted;
                }
            }

            _totalSliedsToBeconverted = totalNoOfSlides;

            // Provide Scorm settings to Html5 converter
            if (Settings.Lms != null)
            {
                _html5Converter.Settings.CourseTitle = Settings.Lms.CourseTitle;
                _html5Converter.Settings.LessonTitle = Settings.Lms.LessonTitle;
                _html5Converter.Settings.Description = Settings.Lms.Description;
                _html5Converter.Settings.Keywords = Settings.Lms.Keywords;
                _html5Converter.Settings.MasteryScore = Settings.Lms.MasteryScore;
                _html5Converter.Settings.ScormType = (ScormType)Enum.Parse(typeof(ScormType), Settings.Lms.LmsType.ToString());
            }

            // Provide output settings to Html5 converter
            _html5Converter.Settings.ScormOutput = Settings.Lms != null;
            _html5Converter.Settings.EmbedFont = Settings.Output.EmbedFonts;
            _html5Converter.Settings.FitToWindow = Settings.Output.FitToWindow;
            _html5Converter.Settings.OutputWindowScale = (float)Settings.Output.WindowScale;
            _html5Converter.Settings.AdvanceSlideOnMouseClick = Settings.Output.AdvanceOnMouseClick;
            _html5Converter.Settings.BackgroundColor = Settings.Output.BackgroundColor;
            _html5Converter.Settings.ImageQuality = Settings.Output.ImageQuality;

            if (Settings.Lms != null)
            {
                _scormOutputFilePath = Path.Combine(_tempFolderPath, Path.GetFileName(_outputFileNameWithPath));
                _html5Converter.InitializeConversion(_scormOutputFilePath, _totalSliedsToBeconverted, fonts);
                _html5ConverterBgWorker.RunWorkerAsync();
            }
            else
            {
                _html5Converter.InitializeConversion(_outputFileNameWithPath, _totalSliedsToBeconverted, fonts);
                _html5ConverterBgWorker.RunWorkerAsync();
            }

            if (OnConversionStart != null)
                OnConversionStart(_totalSliedsToBeconverted);

            if (_logHelper.Logger.IsDebugEnabled)
                _logHelper.Logger.Debug("End ");
        }

        /// <summary>
        /// Private event handler for XmlConverter events
        /// </summary>
        /// <param name="slideIndex">Slide index of the current slide</param>
        /// <param name="totalNoOfItems">Total nuber of items in current slide</param>
        private void OnXmlConverterSlideConversionStart(int slideIndex, int totalNoOfItems)
        {
            _logHelper.Logger.Info("XmlConverter OnSlideConversionStart");
            if (_logHelper.Logger.IsDebugEnabled)
            {
                _logHelper.Logger.Debug("SlideIndex: " + slideIndex + " Total number of items :" + totalNoOfItems);
            }

            if (_logHelper.Logger.IsDebugEnabled)
                _logHelper.Logger.Debug("End ");
        }

        /// <summary>
        /// Private event handler for XmlConverter events
        /// </summary>
        /// <param name="slideIndex">Slide index of the current slide</param>
        /// <param name="shape">Shape whose data is converted</param>
        /// <param name="shapeIndex">Current shape index</param>
        /// <param name="shapesCount">Total number of shapes in the presentation</param>
        private void OnXmlConverterSlideConversionProgress(int slideIndex, Shape shape, int shapeIndex, int shapesCount)
        {
            _logHelper.Logger.Info("XmlConverter OnSlideConversionProgress");
            if (_logHelper.Logger.IsDebugEnabled)
            {
                _logHelper.Logger.Debug("XmlConverter OnSlideConversionProgress,  item index: " + shapeIndex + " ,slide index :" + slideIndex);
            }

            // Notify front end - start
            if (OnPresentationReadProgress != null)
            {
                float percentagePerSlide = 100.0f / _totalSliedsToBeconverted;
                float percentageReadProgress = (percentagePerSlide * ((slideIndex - 1) + ((float)shapeIndex / shapesCount)));

                OnPresentationReadProgress(slideIndex, shapeIndex, percentageReadProgress);
            }
            // Notify front end - end

            if (_logHelper.Logger.IsDebugEnabled)
                _logHelper.Logger.Info("End");
        }

        /// <summary>
        /// Private event handler for XmlConverter events
        /// </summary>
        /// <param name="slideIndex">Slide index of the current slide</param>
        /// <param name="slideXMLFullname">Full file name of current slide after conversion</param>
        private void OnXmlConverterSlideConversionEnd(int slideIndex, string slideXMLFullname)
        {
            _logHelper.Logger.Info("XmlConverter OnSlideConversionEnd");
            if (_logHelper.Logger.IsDebugEnabled)
            {
                _logHelper.Logger.Debug("XmlConverter OnSlideConversionEnd ,slideXMl Full Name " + slideXMLFullname);
            }

            lock (_slideListQueueLock)
            {
                _xmlSlidesList.Enqueue(slideXMLFullname);
            }
            
            if (_logHelper.Logger.IsDebugEnabled)
                _logHelper.Logger.Info("End");
        }

        /// <summary>
        /// Private event handler for XmlConverter events
        /// </summary>
        /// <param name="status">Conversion status of the conversion. Success, Failed, Cancelled</param>
        private void OnXmlConverterConversionEnd(PptToPowerXmlConversionStatus status)
        {
            _logHelper.Logger.Info("OnXmlConverter Conversion End");
            if (_logHelper.Logger.IsDebugEnabled)
            {
                _logHelper.Logger.Debug("OnXmlConverter Conversion End, status: " + status);
            }

            if (_logHelper.Logger.IsDebugEnabled)
                _logHelper.Logger.Info("End");
        }
        #endregion

        #region Html5 Converter Event Handlers

        /// <summary>
        /// Private event handler for Html5Converter events
        /// </summary>
        /// <param name="slideIndex">Slie index of the slid being converted.</param>
        /// <param name="shapeIndex">Current shape index</param>
        /// <param name="totalShapeCount">Total number of shape in the given slide</param>
        private void OnHtml5SlideXmlConversionProgress(int slideIndex, int shapeIndex, int totalShapeCount)
        {
            _logHelper.Logger.Info("Html5 slide xml conversion progress");
            if (_logHelper.Logger.IsDebugEnabled)
            {
                _logHelper.Logger.Debug("Html5 slide xml conversion progress");
            }

            if (OnHtml5WriteProgress != null)
            {
                float percentagePerSlide = 100.0f / _totalSliedsToBeconverted;
                float percentageWrote = (percentagePerSlide * ((slideIndex - 1) + ((float)shapeIndex / totalShapeCount)));

                var eventArgs = new Html5EventArgs
                {
                    // fire Html5 write progress.
                    EventType = Html5EventArgs.Html5EventType.SlideXmlConversionProgress,
                    SlideIndex = slideIndex,
                    ShapeIndex = shapeIndex,
                    WriteProgress = percentageWrote
                };

                _html5ConverterBgWorker.ReportProgress((Int32)percentageWrote, eventArgs);
            }

            if (_logHelper.Logger.IsDebugEnabled)
                _logHelper.Logger.Info("End");
        }

        /// <summary>
        /// Private event handler for Html5Converter events
        /// </summary>
        /// <param name="mediaName">Media name to be processed.</param>
        private void OnHtml5MediaConversionStart(string mediaName)
        {
            _logHelper.Logger.Info("Html5 Media Conversion Start");
            if (_logHelper.Logger.IsDebugEnabled)
            {
                _logHelper.Logger.Debug("Html5 Media Conversion Start");
            }

            if (OnMediaProcessingStart != null)
            {
                var eventArgs = new Html5EventArgs
                {
                    // fire Media process details
                    EventType = Html5EventArgs.Html5EventType.MediaConversionStart,
                    MediaName = mediaName
                };

                _html5ConverterBgWorker.ReportProgress(0, eventArgs);
            }

            if (_logHelper.Logger.IsDebugEnabled)
                _logHelper.Logger.Info("End");
        }

        /// <summary>
        /// Private event handler for Html5Converter events
        /// </summary>
        private void OnHtml5MediaConversionEnd()
        {
            _logHelper.Logger.Info("Html5 Media Conversion End");
            if (_logHelper.Logger.IsDebugEnabled)
            {
                _logHelper.Logger.Debug("Html5 Media Conversion End");
            }

            if (OnMediaProcessingEnd != null)
            {
                var eventArgs = new Html5EventArgs
                {
                    // fire media process details
                    EventType = Html5EventArgs.Html5EventType.MediaConversionEnd
                };

                _html5ConverterBgWorker.ReportProgress(0, eventArgs);
            }

            if (_logHelper.Logger.IsDebugEnabled)
                _logHelper.Logger.Info("End");
        }

        /// <summary>
        /// Private event handler for Html5Converter events
        /// </summary>
        private void OnHtml5SlideXmlConversionEnd()
        {
            _logHelper.Logger.Info("Html5Converter OnSlideConversionEnd");
            if (_logHelper.Logger.IsDebugEnabled)
            {
                _logHelper.Logger.Debug("Html5Converter OnSlideConversionEnd");
            }
        }

        /// <summary>
        /// Private event handler for Html5Converter events
        /// </summary>
        /// <param name="status">Conversion status op the conversion. -Success-0, Failed-1, Cancelled-2</param>
        void OnHtml5ConversionCompletion(Html5Converter.ConversionStatus status)
        {
            if (Settings.Lms != null && status == Html5Converter.ConversionStatus.Success)
            {
                _scormOutputFilePath = _scormOutputFilePath.Replace(".html", ".zip");
                _outputFileNameWithPath = _outputFileNameWithPath.Replace(".html", ".zip");
                File.Copy(_scormOutputFilePath, _outputFileNameWithPath, true);
            }
            _logHelper.Logger.Info("Html5Converter OnPresentationConversionEnd");
            if (_logHelper.Logger.IsDebugEnabled)
            {
                _logHelper.Logger.Debug("Html5Converter OnPresentationConversionEnd, status: " + status);
            }

            // cleanup temporary files
            if (_logHelper.Logger.IsDebugEnabled == false)
            {
                DeleteFolder(_tempFolderPath);
            }

            _conversionStatus = ConversionStatus.Success;

            if (OnConversionEnd != null)
            {
                switch (status)
                {
                    case Html5Converter.ConversionStatus.Success:
                        _conversionStatus = ConversionStatus.Success;
                        break;
                    case Html5Converter.ConversionStatus.Failed:
                        _conversionStatus = ConversionStatus.Failed;
                        break;
                    case Html5Converter.ConversionStatus.Cancelled:
                        _conversionStatus = ConversionStatus.Cancelled;
                        break;
                }

                var eventArgs = new Html5EventArgs
                {
                    // Fire html5 write progress.
                    EventType = Html5EventArgs.Html5EventType.ConversionCompletion,
                    ConversionStatus = _conversionStatus
                };

                _html5ConverterBgWorker.ReportProgress(0, eventArgs);
            }

            if (_logHelper.Logger.IsDebugEnabled)
                _logHelper.Logger.Info("End");
        }

        #endregion

        #region Html5PointSdkInterface : IHtml5PointSdkInterface

        ///<summary>
        /// convert to HTML5 library initialization. 
        /// This function should be called first before any other calls to 
        /// convert powerpoint to HTML5, even for evaluation period conversion also.
        /// Input Parameters:
        /// userName : user name string 
        /// registrationKey : Registration key
        ///</summary>
        public void InitLibrary(string userName, string registrationKey)
        {

            // Salt used to validate the user name and registration key provided.
            string userSalt = "REGISTRATION_SALT_PLACEHOLDER";

            // validate the length of username and password
            if ((null == userName) || (5 > userName.Length) || (null == registrationKey) || (32 > registrationKey.Length))
            {
                if (_logHelper.Logger.IsDebugEnabled)
                {
                    _logHelper.Logger.Debug("COMException : InitLibrary  : " + ExceptionMessages.InvalidRegistration);
                }
                throw new COMException(ExceptionMessages.InvalidRegistration);
            }

            if (registrationKey.Length > 32)
            {
                // This might be custom registration information.
                string registrationData = registrationKey.Substring(32, registrationKey.Length - 32);
                if (registrationData.StartsWith("{data=custom"))
                {
                    registrationKey = registrationKey.Remove(32);
                }
                else
                {
                    if (_logHelper.Logger.IsDebugEnabled)
                    {
                        _logHelper.Logger.Debug("COMException : InitLibrary  : " + ExceptionMessages.InvalidRegistration);
                    }
                    throw new COMException(ExceptionMessages.InvalidRegistration);
                }
            }

            // Find the sum of the ascii values of the characters in the username
            Int32 sum = 0;
            char[] arrayOfCharacters = userName.ToCharArray();
            foreach (char characterInUserName in arrayOfCharacters)
            {
                sum += characterInUserName;
            }
            while (userSalt.Length < 200)
            {
                userSalt = userSalt + userSalt;
            }

            while (sum > 9999)
            {
                sum = (sum / 10) + (sum % 10);
            }

            //part of the salt is extracted using the above sum
            string strPartialSalt = userSalt.Substring((sum / 100), (sum % 100));

            //extracted salt is concatenated with username and then MD5 has is computed
            if (GetHash((userName + strPartialSalt)).ToUpper() != registrationKey)
            {
                if (_logHelper.Logger.IsDebugEnabled)
                {
                    _logHelper.Logger.Debug("COMException : InitLibrary  : " + ExceptionMessages.InvalidRegistration);
                }
                throw new COMException(ExceptionMessages.InvalidRegistration);
            }

            _bInitialized = true;
        }

        /// <summary>
        /// Initialize the opening of new presentation for conversion.
        /// Input Parameters:
        /// filePath : full path name of the input power point file.
        /// </summary>
        public void OpenPresentation(string filePath)
        {
            _logHelper.Logger.Info("Open presentation");
            if (_logHelper.Logger.IsDebugEnabled)
            {
                _logHelper.Logger.Debug("Open pres: " + filePath);
            }

            // validate
            if (File.Exists(filePath) == false)
            {
                if (_logHelper.Logger.IsDebugEnabled)
                {
                    _logHelper.Logger.Debug("COMException : Presentation  file not found : " + filePath);
                }
                string strException = string.Format(ExceptionMessages.FileNotFound, filePath);
                throw new COMException(strException);
            }

            // Get a unique temp folder name.
            Guid uniqueGuid = Guid.NewGuid();

            // Create the temporary folder.
            _tempFolderPath = Path.Combine(Path.GetTempPath(), Constants.FolderHtml5Point);
            _tempFolderPath = Path.Combine(_tempFolderPath, uniqueGuid.ToString());
            Directory.CreateDirectory(_tempFolderPath);
            _tempPowerXmlFolderPath = Path.Combine(_tempFolderPath, Constants.FolderPptToPowerXml);
            Directory.CreateDirectory(_tempPowerXmlFolderPath);

            // Copy input ppt file into temp folder and open it
            String orgFileName = Path.GetFileName(filePath);
            if (string.IsNullOrEmpty(orgFileName))
            {
                if (_logHelper.Logger.IsDebugEnabled)
                {
                    _logHelper.Logger.Debug(" COMException : Null or empty file name");
                }
                String nullFileNameError = string.Format(ExceptionMessages.NullOrEmptyFileName, filePath);
                throw new COMException(nullFileNameError);
            }

            _tempPptFullNameWithPath = orgFileName = Path.Combine(_tempFolderPath, orgFileName);

            try
            {
                File.Copy(filePath, orgFileName);

                String inExtn = Path.GetExtension(orgFileName);

                // Conversion from ppt to pptx is performed for the files with the below conditions.
                // 1. Extension is only .ppt. (.pps, .pot file conversion not supported)
                // 2. Installed office and power point version is > 11.0 (office 2007 onwards.)
                if ((null != inExtn) && (PowerPointHandler.PowerPointVersion > 11.0f) && (inExtn.ToLower() == Constants.FileExtensionPpt))
                {
                    _tempPptFullNameWithPath = Path.ChangeExtension(orgFileName, Constants.FileExtensionPptx);
                    PowerPointHandler.ConvertToPptx(orgFileName, _tempPptFullNameWithPath);
                }

                FileInfo fileInfo = new FileInfo(_tempPptFullNameWithPath);
                if (fileInfo.IsReadOnly)
                {
                    fileInfo.IsReadOnly = false;
                    if (_logHelper.Logger.IsDebugEnabled)
                    {
                        _logHelper.Logger.Debug("Changed File :" + _tempPptFullNameWithPath + " read only attribute");
                    }
                }

                _xmlConverter.OpenPresentation(_tempPptFullNameWithPath);
            }
            catch (Exception ex)
            {
                if (_logHelper.Logger.IsDebugEnabled)
                {
                    _logHelper.Logger.Debug("COMException : Open pres " + ex.Message);
                }
                throw new COMException(ex.Message, ex);
            }
            if (_logHelper.Logger.IsDebugEnabled)
                _logHelper.Logger.Debug("Open presentation End");
        }

        /// <summary>
        /// Initiate the conversion.
        /// Input Parameters:
        /// outputFileNameWithPath : full name of the output file where Html5 converted 
        ///                          data to be written.
        ///                          in powerpoint evaluation mode only 1st slide is converted.
        ///                          in evaluation mode highest level of quality is used.
        /// </summary>
        public void Convert(string outputFileNameWithPath)
        {
            _logHelper.Logger.Info("Start conversion ");
            if (_logHelper.Logger.IsDebugEnabled)
            {
                _logHelper.Logger.Debug("Start conversion , Output file full path: " + outputFileNameWithPath);
            }
            try
            {
                if (Settings.Output.EmbedFonts)
                {
                    _xmlConverter.SavePresentationWithEmbedFont();
                }

                // Init the conversion.
                // This should be called before calling "Convert".
                _xmlConverter.InitConversion(ProductName);

                _bConversionCompleated = _bCancelled = false;

                // if initialized by valid user we wont apply any limits to the conversions
                _bInitialized = _bInitialized || IsActivated;
                if (_bInitialized)
                {
                    // -1 is max, no limit for slides to be converted.
                    _xmlConverter.MaximumSlidesToConvert = -1;
                }


                else
                {
                    // the trial's mark on the slides
                    string trialImage = Path.Combine(_tempFolderPath, ConverterConstants.TrialImageName);
                    LogoFileWriter.SaveLogo(trialImage);
                    using (var mark = System.Drawing.Image.FromFile(trialImage))
                        _xmlConverter.SetTrialMarkProps(trialImage, 0, 0, mark.Width, mark.Height);
                }

                _xmlConverter.FitToWindow = Settings.Output.FitToWindow;
                _xmlConverter.OutputWindowScale = Settings.Output.WindowScale;

                _outputFileNameWithPath = outputFileNameWithPath;
                // Add .Html Extension if not exist
                if (Constants.FileExtensionHtml != Path.GetExtension(_outputFileNameWithPath))
                {
                    _outputFileNameWithPath = _outputFileNameWithPath + Constants.FileExtensionHtml;
                }

                // Set support folder
                String installFolderPath = Common.GetInstallFolderPath();
                _xmlConverter.SupportFolderPath = Path.Combine(Path.Combine(installFolderPath, Constants.FolderHtml5Point), Constants.FolderSupportFiles);

                // convert power point data into power xml
                String orgFileNameWithoutExt = Path.GetFileNameWithoutExtension(_tempPptFullNameWithPath);
                orgFileNameWithoutExt = orgFileNameWithoutExt + Constants.FileExtensionXml;
                orgFileNameWithoutExt = Path.Combine(_tempPowerXmlFolderPath, orgFileNameWithoutExt);
                _xmlConverter.Convert(orgFileNameWithoutExt, Settings.Output.EmbedFonts);

                WaitUntilConversionGetCompleated();

                if (_conversionStatus == ConversionStatus.Failed)
                {
                    _xmlConverter.CancelConversion();
                    _html5Converter.CancelConversion();
                    throw new Exception(_html5Converter.LastError);
                }
            }
            catch (Exception ex)
            {
                if (_logHelper.Logger.IsDebugEnabled)
                {
                    _logHelper.Logger.Debug("COMException: Conversion failed:" + ex.Message);
                }
                else
                {
                    DeleteFolder(_tempFolderPath);
                }
                LastErrorDescription = ex.Message;
                throw new COMException(ex.Message, ex);
            }
            if (_logHelper.Logger.IsDebugEnabled)
                _logHelper.Logger.Debug("Start Conversion End");
        }

        /// <summary>
        /// To cancel the conversion process.
        /// </summary>
        public void CancelConversion()
        {
            _logHelper.Logger.Info("Conversion Canceled");
            if (_logHelper.Logger.IsDebugEnabled)
            {
                _logHelper.Logger.Debug("Conversion Canceled");
            }
            try
            {
                _bCancelled = true;
                // Cancel conversion (at powerpoint presentation read stage)
                _xmlConverter.CancelConversion();

                // Cancel conversion (at html5 presentation write stage)
                _html5Converter.CancelConversion();
            }
            catch (Exception ex)
            {
                if (_logHelper.Logger.IsDebugEnabled)
                {
                    _logHelper.Logger.Debug("COMException: Cancel Conversion :" + ex.Message);
                }
            }
        }

        /// <summary>
        /// To close the presentation.
        /// </summary>
        public void ClosePresentation()
        {
            _logHelper.Logger.Info("Presentation Closed");
            if (_logHelper.Logger.IsDebugEnabled)
            {
                _logHelper.Logger.Debug("Presentation Closed");
            }
            try
            {
                _xmlConverter.ClosePresentation();
            }
            catch (Exception ex)
            {
                if (_logHelper.Logger.IsDebugEnabled)
                {
                    _logHelper.Logger.Debug("COMException: Close Presentation: " + ex.Message);
                }
            }
        }
        /// <summary>
        /// Converts with or without the background writer thread (it is always used here).
        /// </summary>
        public void Convert(string outputFilename, bool allowMutithread)
        {
            Convert(outputFilename);
        }

        /// <summary>
        /// Opens, converts and closes a presentation.
        /// </summary>
        public void FastConvert(string sourceFilename, string outputFilename, bool runForWeb = false)
        {
            OpenPresentation(sourceFilename);
            try
            {
                Convert(outputFilename);
            }
            finally
            {
                ClosePresentation();
            }
        }

        public string LastErrorDescription { get; private set; }

        public string Version
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public bool IsActivated
        {
            get { return ProductActivationHelper.IsProductActivated(); }
        }

        public void ActivateLicense(string userName, string emailAdress, string licenseKey)
        {
            ProductActivationHelper.ActivateProduct(userName, emailAdress, licenseKey, false);
        }

        public void DeactivateLicense(string licenseKey)
        {
            ProductActivationHelper.DeactivateProduct(licenseKey, false);
        }

        public string GetLicenseInfo()
        {
            var licenseInfo = ProductActivationHelper.GetLicenseInfo();
            return licenseInfo == null ? string.Empty : licenseInfo.ToXmlStringData();
        }

        /// <summary>
        /// Writes the conversion's warnings as XML to filePath and returns them.
        /// </summary>
        public string SaveWarningsXml(string filePath)
        {
            return _warnings.Save(filePath);
        }

        public float SlideWidth
        {
            get { return _xmlConverter.SlideWidth; }
        }

        public float SlideHeight
        {
            get { return _xmlConverter.SlideHeight; }
        }

        public int SlideIndexStart
        {
            get { return _xmlConverter.SlideIndexStrat; }
            set { _xmlConverter.SlideIndexStrat = value; }
        }

        public int SlideIndexEnd
        {
            get { return _xmlConverter.SlideIndexEnd; }
            set { _xmlConverter.SlideIndexEnd = value; }
        }

        public string SlideRanges { get; set; }

        #endregion Html5PointSdkInterface

        #region Private Method

        /// <summary>
        /// To wait until conversion will get complete, either completed, Cancelled, failed.
        /// Time is not bothered.
        /// </summary>
        private void WaitUntilConversionGetCompleated()
        {
            while (_bConversionCompleated == false && _bCancelled == false)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Html5ConverterBgWorkerDoWork this function runs in background worker thread.
        /// </summary>
        /// <param name="sender">underlying session o the sender</param>
        /// <param name="e">do work event argument</param>
        private void Html5ConverterBgWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            int total = _totalSliedsToBeconverted;
            int totalConverted = 0;
            while (totalConverted < total && _bCancelled == false)
            {
                string xmlFileName = null;
                lock (_slideListQueueLock)
                {
                    if (_xmlSlidesList.Count > 0)
                    {
                        xmlFileName = _xmlSlidesList.Dequeue();
                    }
                }

                if (null != xmlFileName && File.Exists(xmlFileName))
                {
                    _html5Converter.ConvertSlide(xmlFileName);
                    totalConverted++;

                    Thread.Sleep(100);
                }
                else
                {
                    Thread.Sleep(200);
                }
            }
        }

        /// <summary>
        /// Report progress change to front end. (UI Thread).
        /// </summary>
        /// <param name="sender">underlying session o fvsender</param>
        /// <param name="e">Progress change arguments</param>
        private void Html5ConverterBgWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Html5EventArgs args = (Html5EventArgs)e.UserState;

            switch (args.EventType)
            {
                case Html5EventArgs.Html5EventType.SlideXmlConversionProgress:
                    OnHtml5WriteProgress(args.SlideIndex, args.ShapeIndex, args.WriteProgress);
                    break;

                case Html5EventArgs.Html5EventType.MediaConversionStart:
                    OnMediaProcessingStart(args.MediaName);

                    break;

                case Html5EventArgs.Html5EventType.MediaConversionEnd:
                    OnMediaProcessingEnd();

                    break;

                case Html5EventArgs.Html5EventType.ConversionCompletion:
                    OnConversionEnd((int)args.ConversionStatus);
                    _bConversionCompleated = true;
                    break;
            }
        }

        /// <summary>
        /// To Delete all files in a given folder path.
        /// </summary>
        /// <param name="path">Folder path</param>
        private void DeleteFolder(string path)
        {
            _logHelper.Logger.Info("DeleteFolder");
            if (_logHelper.Logger.IsDebugEnabled)
            {
                _logHelper.Logger.Debug("DeleteFolder path:" + path);
            }

            try
            {
                if (Directory.Exists(path) == false)
                {
                    return;
                }
                Thread.Sleep(1000); // Give some sleep, to avoid file access exception
                Directory.Delete(path, true);
            }
            catch (Exception ex)
            {
                if (_logHelper.Logger.IsDebugEnabled)
                {
                    _logHelper.Logger.Debug("COMException: DeleteFolder: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// To get the hash value for a given key
        /// </summary>
        /// <param name="input">Text to be hashed</param>
        /// <returns>Hash as lower case hex string</returns>
        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        private string GetHash(string input)
        {
            MD5 md5 = MD5.Create();

            byte[] hash = md5.ComputeHash(System.Text.Encoding.Default.GetBytes(input));

            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("x2"));
            }

            return sb.ToString();
        }
        #endregion

        #region Delegates

        /// <summary>
        /// Delegate for the conversion end event.
        /// </summary>
        /// <param name="status">Conversion status</param>
        public delegate void OnConversionEndEventDelegate(int status);

        /// <summary>
        /// Delegate for the conversion start event.
        /// </summary>
        /// <param name="slidesCount">Number of slides to be converted</param>
        public delegate void OnConversionStartEventDelegate(int slidesCount);

        /// <summary>
        /// Delegate for the html5 write progress event.
        /// </summary>
        /// <param name="slideIndex">Slide index</param>
        /// <param name="itemIndex">Item index</param>
        /// <param name="writeProgress">Write progress in percent</param>
        public delegate void OnHtml5WriteProgressEventDelegate(int slideIndex, int itemIndex, float writeProgress);

        /// <summary>
        /// Delegate for the media processing end event.
        /// </summary>
        public delegate void OnMediaProcessingEndEventDelegate();

        /// <summary>
        /// Delegate for the media processing start event.
        /// </summary>
        /// <param name="itemName">Media item name</param>
        public delegate void OnMediaProcessingStartEventDelegate(string itemName);

        /// <summary>
        /// Delegate for the presentation read progress event.
        /// </summary>
        /// <param name="slideIndex">Slide index</param>
        /// <param name="itemIndex">Item index</param>
        /// <param name="readProgress">Read progress in percent</param>
        public delegate void OnPresentationReadProgressEventDelegate(int slideIndex, int itemIndex, float readProgress);

        #endregion Delegates
    }
}
