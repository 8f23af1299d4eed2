/*
 * Runs one PowerPoint-to-HTML5 conversion through the SDK's PresentationConverter and turns its
 * outcome into an integer result code. ConvertPresentation attaches the four event handlers,
 * copies the deserialized Settings onto the converter, and runs either the fast path or the
 * open/convert/close path. It then waits on a ManualResetEvent that OnConversionEnd sets, and only
 * after that detaches the handlers. The handlers record progress in volatile fields, which
 * CreateConversionLog formats into one status line per event, while WriteLog echoes text to the
 * console and an optional log file. Result codes are 0 for success, 1 for failure and 2 when the
 * SDK reports no slides in the requested range.
 */
using System;
using System.Threading;
using ZendaVik.Html5PointSdk;
using System.IO;


namespace Converter
{
    internal class Convert
    {
        #region Attributes

        /// <summary>
        /// Set by OnConversionEnd. ConvertPresentation blocks on it for at most five seconds so the
        /// end event can arrive before the handlers are detached. It is created unsignalled and
        /// nothing here resets it, so each instance supports a single wait.
        /// </summary>
        ManualResetEvent wait = new ManualResetEvent(false);

        /// <summary>
        /// Progress snapshot written by the event handlers and read by CreateConversionLog. The
        /// fields are volatile so those reads see the latest value written from whichever thread
        /// raises the events.
        /// </summary>
        private volatile float _totalSlides;
        private volatile float _readProgress;
        private volatile float _readSlide;
        private volatile float _readShape;

        private volatile float _writeProgress;
        private volatile float _writeSlide;
        private volatile float _writeShape;

        private volatile bool _conversionEnd = false;
        /// <summary>
        /// Starts as Failed, so the result stays 1 unless OnConversionEnd reports another status. A
        /// conversion whose end event never fires therefore counts as failed.
        /// </summary>
        private volatile ConversionStatus _conversionStatus = ConversionStatus.Failed;
        /// <summary>
        /// Holds either the exception caught in ConvertPresentation or one built from
        /// LastErrorDescription. Its message is embedded in the error field of the status line.
        /// </summary>
        private volatile Exception _lastError = null;

        /// <summary>
        /// An empty path means no file output: WriteLog and BriefLog both return early when their
        /// path is empty.
        /// </summary>
        private string _logPath = "";
        private string _statusLogPath = "";

        #endregion

        #region Methods

        /// <summary>
        /// Converts PowerPoint presentaion to HTML with given settings.
        /// </summary>
        /// <param name="inputPath">Path of PowerPoint input file.</param>
        internal int ConvertPresentation(string inputPath, string outputPath, string logPath, string statusLog, Settings.Settings settings, bool dofastConversion, bool disableMultiThread, string warningsPath, int slideStartIndex, int slideEndIndex, string slideRanges, bool killIfDeactivated)
        {
            // The path is accepted only when it is non-empty and its parent directory already
            // exists; otherwise the previous value (initially empty) is kept and logging stays
            // console-only. GetFullPath resolves a bare name such as log.txt against the current
            // directory, so that name passes whenever that directory exists.
            _logPath = (!string.IsNullOrEmpty(logPath) && System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(logPath)))) ? logPath : _logPath;

            _statusLogPath = (!string.IsNullOrEmpty(statusLog) && System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(statusLog)))) ? statusLog : _statusLogPath;

            PresentationConverter presentationConverter = new PresentationConverter();

            // Handlers are attached before any conversion call so that no start, progress or end
            // event raised during the conversion is missed.
            InitalizePresentationConverter(ref presentationConverter);
            // Apply conversion settings from XML
            UpdateConversionSettings(ref presentationConverter, settings);

            var retVal = 0;
            var lastError = "";
            // A range is applied only when both indices are positive, so the command line's
            // default of -1 leaves the SDK's own range settings untouched. SlideRanges is set only
            // inside this branch, which means -slideranges has no effect unless both indices are
            // also given.
            if (slideStartIndex > 0 && slideEndIndex > 0)
            {
                presentationConverter.SlideIndexStart = slideStartIndex;
                presentationConverter.SlideIndexEnd = slideEndIndex;

                if (slideRanges != "")
                {
                    presentationConverter.SlideRanges = slideRanges;
                }
            }

            try
            {

                // With killIfDeactivated set, an inactive license is raised as an exception so it
                // follows the catch path and yields result 1.
                if (killIfDeactivated && !presentationConverter.IsActivated)
                {
                    throw new Exception("The HTML5Point SDK license is not activated");
                }
                string filePth = inputPath;
                string outFilePth = outputPath;
                // FastConvert takes input and output in one call. The other path opens, converts
                // and closes explicitly, and its second argument enables multithreading unless it
                // was disabled on the command line.
                if (dofastConversion)
                    presentationConverter.FastConvert(filePth, outFilePth, false);
                else
                {
                    presentationConverter.OpenPresentation(filePth);
                    // Start converting PowerPoint presentation to HTML5
                    presentationConverter.Convert(outFilePth, !disableMultiThread);
                    presentationConverter.ClosePresentation();
                }
            }
            catch (Exception ex)
            {
                // Result 2 is reserved for the SDK's empty-range message, matched by exact text;
                // any other exception gives 1. The state fields are set here the way
                // OnConversionEnd would set them, so the last status line reads failed and carries
                // this message.
                retVal = 1;
                lastError = ex.Message;
                if (lastError == "There are no slides to convert in the specified range.")
                {
                    retVal = 2;
                }
                _lastError = ex;
                _conversionStatus = ConversionStatus.Failed;
                _conversionEnd = true;
                WriteLog("Conversion End");
                WriteLog("Conversion status " + _conversionStatus.ToString());
                BriefLog();
            }
            // If converiosn status failed, write error log
            if (_conversionStatus == ConversionStatus.Failed)
            {
                retVal = 1;
                if (lastError == "There are no slides to convert in the specified range.")
                {
                    retVal = 2;
                }
                // When no exception was caught, the SDK's LastErrorDescription supplies the
                // message that is logged below.
                if (_lastError == null)
                {
                    _lastError = new Exception(presentationConverter.LastErrorDescription);
                }
                WriteLog("Conversion error: " + _lastError.Message);
                
            }

            // Warnings are saved after both success and failure whenever a path was given.
            if (!string.IsNullOrEmpty(warningsPath))
            {
                presentationConverter.SaveWarningsXml(warningsPath);
            }

            // Waits up to 5000 ms for OnConversionEnd to set the event, then continues regardless.
            // On the exception path, where the end event may not fire, this adds up to five
            // seconds before the handlers are detached.
            wait.WaitOne(5000);
            ReleasePresentationConverter(ref presentationConverter);
            return retVal;
        }
    
        /// <summary>
        /// Wires the four SDK events to this instance's handlers. ReleasePresentationConverter
        /// removes the same four.
        /// </summary>
        private void InitalizePresentationConverter(ref PresentationConverter _presentationConverter)
        {
            // Start conversion...
            _presentationConverter.OnConversionStart += new PresentationConverter.OnConversionStartEventDelegate(OnConversionStart);
            // On reading of input presentation file progress...
            _presentationConverter.OnPresentationReadProgress += new PresentationConverter.OnPresentationReadProgressEventDelegate(OnPresentationReadProgress);
            // On writing HTML5 files progress...
            _presentationConverter.OnHtml5WriteProgress += new PresentationConverter.OnHtml5WriteProgressEventDelegate(OnHtml5WriteProgress);
            // On conversion end with status value.
            _presentationConverter.OnConversionEnd += new PresentationConverter.OnConversionEndEventDelegate(OnConversionEnd);
        }

        /// <summary>
        /// Copies values from the XML-deserialized settings onto the converter's live ISettings and
        /// IOutputSettings objects. Output flags are copied unconditionally, while LMS, thumbnail
        /// and logo objects are created only when their section exists and its enable flag is true.
        /// This runs before ConvertPresentation's try block, so a logo offset that int.Parse
        /// rejects throws out of ConvertPresentation.
        /// </summary>
        private void UpdateConversionSettings(ref PresentationConverter _presentationConverter, Settings.Settings settingsFormXml)
        {
            // Apply conversion settings from XML
            ISettings _settings = _presentationConverter.Settings;

            _settings.CreateDirectoryForOutput = settingsFormXml.createDirectoryForOutput;

            // Set font search by WORD API or by character iterator.
            _settings.FontSearchByWord = settingsFormXml.fontSByWord;
            _settings.FontSearchByChar = settingsFormXml.fontSByChar;

            // Optimize font search by WORD. Read only font info for known fonts from WORD.
            _settings.WordSearchForKnownFonts = settingsFormXml.wordSearchForKnownFont;

            // Sets Output settings via XML
            IOutputSettings _outputSettings = _settings.Output;

            _outputSettings.AdvanceOnMouseClick = settingsFormXml.outputSettings.AdvanceOnMouseClick;
            _outputSettings.EnableKeyBoardNavigation = settingsFormXml.outputSettings.EnableKeyBoardNavigation;
            _outputSettings.EnableSwipeNavigation = settingsFormXml.outputSettings.EnableSwipeNavigation;
            _outputSettings.LoopPresentation = settingsFormXml.outputSettings.LoopPresentation;
            _outputSettings.BackgroundColor = settingsFormXml.outputSettings.BackgroundColor;
            _outputSettings.EmbedFonts = settingsFormXml.outputSettings.EmbedFonts;
            _outputSettings.FontFileType = settingsFormXml.outputSettings.FontFileType;
            _outputSettings.FitToWindow = settingsFormXml.outputSettings.FitToWindow;
            _outputSettings.IncludeHiddenSlides = settingsFormXml.outputSettings.IncludeHiddenSlides;
            _outputSettings.IncludeSlideNotes = settingsFormXml.outputSettings.IncludeSlideNotes;
            _outputSettings.DisableEmfExporting = settingsFormXml.outputSettings.DisableEmfExporting;
            _outputSettings.ShowCenterPlayButton = settingsFormXml.outputSettings.ShowCenterPlayButton;
            _outputSettings.SaveMasterAsImage = settingsFormXml.outputSettings.SaveMasterAsImage;
            _outputSettings.ConvertVideoToOgg = settingsFormXml.outputSettings.ConvertVideoToOgg;
            _outputSettings.WindowScale = settingsFormXml.outputSettings.WindowScale;
            _outputSettings.SingleHtmlPerSlide = settingsFormXml.outputSettings.SingleHtmlPerSlide;
            _outputSettings.KeepOriginalImageDimension = settingsFormXml.outputSettings.KeepOriginalImageDimension;
            _outputSettings.ImageQuality = settingsFormXml.outputSettings.ImageQuality;
            _outputSettings.CreateSlideOutline = settingsFormXml.outputSettings.CreateSlideOutline;
            _outputSettings.AvoidCommonFiles = settingsFormXml.outputSettings.AvoidCommonFiles;
            _outputSettings.AvoidSlideLoadCheck = settingsFormXml.outputSettings.AvoidSlideLoadCheck;
            _outputSettings.SubsetFontFiles = settingsFormXml.outputSettings.SubsetFontFiles;
            _outputSettings.CustomGotoSlideApiCall = settingsFormXml.outputSettings.CustomGotoSlideApiCall;
            _outputSettings.VideoQuality = settingsFormXml.outputSettings.VideoQuality;
            _outputSettings.VideoConversion = settingsFormXml.outputSettings.VideoConversion;
            _outputSettings.AudioConversion = settingsFormXml.outputSettings.AudioConversion;
            _outputSettings.OpenLinksInNewTab = settingsFormXml.outputSettings.OpenLinksInNewTab;
            _outputSettings.AllowAutoAdvance = settingsFormXml.outputSettings.AllowAutoAdvance;
            _outputSettings.ReEncodeMp4 = settingsFormXml.outputSettings.ReEncodeMp4;
            _outputSettings.CreateNotesXml = settingsFormXml.outputSettings.CreateNotesXml;
            _outputSettings.ShowVideoPlaybackControls = settingsFormXml.outputSettings.ShowVideoPlaybackControls;
            _outputSettings.CustomVideoPlaybackControls = settingsFormXml.outputSettings.CustomVideoPlaybackControls;
            _outputSettings.SaveSlideDataToJs = settingsFormXml.outputSettings.SaveSlideDataToJs;
            _outputSettings.CreateSeparateJsPerSlide = settingsFormXml.outputSettings.CreateSeparateJsPerSlide;
            _outputSettings.CreateSeparateCssPerSlide = settingsFormXml.outputSettings.CreateSeparateCssPerSlide;
            _outputSettings.SaveSlideStyleDataToCss = settingsFormXml.outputSettings.SaveSlideStyleDataToCss;
            _outputSettings.CreateSeparateDirectoryPerSlide = settingsFormXml.outputSettings.CreateSeparateDirectoryPerSlide;
            _outputSettings.DataDirectoryPath = settingsFormXml.outputSettings.DataDirectoryPath;
            _outputSettings.OutputFileExtension = settingsFormXml.outputSettings.OutputFileExtension;
            _outputSettings.AnimationCanvasScale = settingsFormXml.outputSettings.AnimationCanvasScale;
            _outputSettings.ResetSlide = settingsFormXml.outputSettings.ResetSlide;
            _outputSettings.KillNowForAnimatedChart = settingsFormXml.outputSettings.KillNowForAnimatedChart;
            _outputSettings.KeepVideoFormatting = settingsFormXml.outputSettings.KeepVideoFormatting;
            _outputSettings.ImageFormat = settingsFormXml.outputSettings.ImageFormat;
            _outputSettings.FreeFormGroupingThreshold = settingsFormXml.outputSettings.FreeFormGroupingThreshold;
            _outputSettings.MaxImageFileSize = settingsFormXml.outputSettings.MaxImageFileSize;
            _outputSettings.MaxImageFileSizeTolerance = settingsFormXml.outputSettings.MaxImageFileSizeTolerance;
            _outputSettings.ApplyGoogleSlidesCorrection = settingsFormXml.outputSettings.applyGoogleSlidesCorrection;
            _outputSettings.CopyGoogleSlides = settingsFormXml.outputSettings.copyGoogleSlides;

            // A missing lms section, or CreateLms set to false, leaves the converter's Lms setting
            // as the converter already had it.
            if (settingsFormXml.lmsSettings != null)
            {
                if (settingsFormXml.lmsSettings.CreateLms == true)
                {
                    _settings.Lms = new LmsSettings();

                    var _lmsSettings = _settings.Lms;
                    _lmsSettings.CourseTitle = settingsFormXml.lmsSettings.CourseTitle;
                    _lmsSettings.Description = settingsFormXml.lmsSettings.Description;
                    _lmsSettings.Keywords = settingsFormXml.lmsSettings.Keywords;
                    _lmsSettings.LessonTitle = settingsFormXml.lmsSettings.LessonTitle;
                    _lmsSettings.LmsType = settingsFormXml.lmsSettings.LmsType;
                }
            }

            if (settingsFormXml.thumbnailSettings != null)
            {
                if (settingsFormXml.thumbnailSettings.CreateThumbnail == true)
                {
                    _settings.Thumbnail = new ThumbnailSettings();

                    var _thumbnailSettings = _settings.Thumbnail;
                    _thumbnailSettings.Format = settingsFormXml.thumbnailSettings.Format;
                    _thumbnailSettings.Scale = settingsFormXml.thumbnailSettings.Scale;
                    _thumbnailSettings.Width = settingsFormXml.thumbnailSettings.Width;
                    _thumbnailSettings.Height = settingsFormXml.thumbnailSettings.Height;
                }
            }

            if (settingsFormXml.logoSettings != null)
            {
                if (settingsFormXml.logoSettings.SetLogo == true)
                {
                    _settings.Logo = new LogoSettings();

                    var _logoSettings = _settings.Logo;
                    _logoSettings.ImagePath = settingsFormXml.logoSettings.ImagePath;
                    _logoSettings.Hyperlink = settingsFormXml.logoSettings.Hyperlink;
                    // Each logo edge is optional: an empty string becomes null, while "12" becomes
                    // 12.
                    _logoSettings.Left = (string.IsNullOrEmpty(settingsFormXml.logoSettings.Left)) ? (int?)null : int.Parse(settingsFormXml.logoSettings.Left);
                    _logoSettings.Top = (string.IsNullOrEmpty(settingsFormXml.logoSettings.Top)) ? (int?)null : int.Parse(settingsFormXml.logoSettings.Top);
                    _logoSettings.Right = (string.IsNullOrEmpty(settingsFormXml.logoSettings.Right)) ? (int?)null : int.Parse(settingsFormXml.logoSettings.Right);
                    _logoSettings.Bottom = (string.IsNullOrEmpty(settingsFormXml.logoSettings.Bottom)) ? (int?)null : int.Parse(settingsFormXml.logoSettings.Bottom);
                    _logoSettings.Width = settingsFormXml.logoSettings.Width;
                    _logoSettings.Height = settingsFormXml.logoSettings.Height;
                }
            }

            // Custom Player
            if (settingsFormXml.playerSettings != null)
            {
                // With no player path, the Player setting is cleared. Otherwise only Path is
                // written into the Player object the converter already holds, so its other values
                // stay as they were.
                if (String.IsNullOrEmpty(settingsFormXml.playerSettings.Path))
                {
                    _settings.Player = null;
                }
                else
                {
                    _settings.Player.Path = settingsFormXml.playerSettings.Path;
                }
            }
            else
            {
                // A settings object without a player section also clears Player. Program fills in
                // the default path before this call when no XML is given.
                _settings.Player = null;
            }
        }

        /// <summary>
        /// Release all objects and handlers that has been created during session.
        /// </summary>
        private void ReleasePresentationConverter(ref PresentationConverter _presentationConverter)
        {
            // Removing freshly built delegates works because delegate equality compares target and
            // method, so each one matches the handler added in InitalizePresentationConverter.
            _presentationConverter.OnConversionStart -= new PresentationConverter.OnConversionStartEventDelegate(OnConversionStart);
            _presentationConverter.OnPresentationReadProgress -= new PresentationConverter.OnPresentationReadProgressEventDelegate(OnPresentationReadProgress);
            _presentationConverter.OnHtml5WriteProgress -= new PresentationConverter.OnHtml5WriteProgressEventDelegate(OnHtml5WriteProgress);
            _presentationConverter.OnConversionEnd -= new PresentationConverter.OnConversionEndEventDelegate(OnConversionEnd);
        }

        /// <summary>
        /// This sub raises when input PowerPoint file is about to convert.
        /// </summary>
        private void OnConversionStart(int slidesCount)
        {
            // Records the slide count that appears as totalSlides in every later status line, then
            // writes a first status line that reads inprogress.
            _totalSlides = slidesCount;
            WriteLog("Conversion Start");
            BriefLog();
        }

        /// <summary>
        /// This sub raises when program reads input PowerPoint file. This events raises
        /// for each slide and each shape on the slide.
        /// </summary>
        private void OnPresentationReadProgress(int slideIndex, int itemIndex, float readProgress)
        {
            // Each call overwrites the read snapshot and appends one log line and one status line,
            // so the status file grows by one line per reported item.
            _readSlide = slideIndex;
            _readShape = itemIndex;
            _readProgress = readProgress;

            WriteLog("Reading Slide " + slideIndex + " Item " + itemIndex + " Progress " + readProgress);
            BriefLog();
        }

        /// <summary>
        /// This method raises when program starts writing HTML5 files.
        /// For each slide and each shape on the slide, this event raises.
        /// </summary>
        private void OnHtml5WriteProgress(int slideIndex, int itemIndex, float writeProgress)
        {
            // Follows the same pattern as the read handler, but for the writing phase. The read
            // fields keep their last values, so status lines written during this phase show both
            // phases.
            _writeSlide = slideIndex;
            _writeShape = itemIndex;
            _writeProgress = writeProgress;

            WriteLog("Writing Slide " + slideIndex + " Item " + itemIndex + " Progress " + writeProgress);

            BriefLog();
        }

        /// <summary>
        /// This method raises when conversion is ended with status of conversion.
        /// </summary>
        private void OnConversionEnd(int tmpStatus)
        {
            // The SDK passes the status as an int, which is cast directly onto ConversionStatus
            // values.
            ConversionStatus status = (ConversionStatus)tmpStatus;

            // Status and end flag are set before BriefLog so that the final status line reports
            // the outcome rather than inprogress.
            _conversionStatus = status;
            _conversionEnd = true;

            WriteLog("Conversion End");
            BriefLog();

            // Failed, Cancelled and Success each log their status name; any other value logs
            // nothing more.
            switch (status)
            {
                case ConversionStatus.Failed:
                case ConversionStatus.Cancelled:
                    WriteLog("Conversion status " + _conversionStatus.ToString());
                    break;

                case ConversionStatus.Success:
                    WriteLog("Conversion status " + _conversionStatus.ToString());
                    break;
            }

            // Releases ConvertPresentation from its five-second wait.
            wait.Set();
        }

        #endregion

        #region Logging

        /// <summary>
        /// Static, so file appends from every Convert instance and every event thread are
        /// serialized on one lock.
        /// </summary>
        static object locker = new object();
        private void WriteLog(string logText)
        {

            Console.WriteLine(logText);
            if (_logPath == "")
                return;
            lock (locker) {
                // Each call opens the file, appends one line and closes it again. FileShare.Read
                // lets other processes read the log while it grows, and the text is written as
                // UTF-16 via Encoding.Unicode.
                using (FileStream fileStream = new FileStream(_logPath, FileMode.Append, FileAccess.Write, FileShare.Read)) {
                    using (StreamWriter streamWriter = new StreamWriter(fileStream, System.Text.Encoding.Unicode)) {
                        streamWriter.WriteLine(logText.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Writes one snapshot of the current state to the status log, and is skipped when no
        /// status log path was accepted.
        /// </summary>
        private void BriefLog()
        {
            if (_statusLogPath == "")
                return;
            string logText = CreateConversionLog();
            lock (locker) {
                using (FileStream fileStream = new FileStream(_statusLogPath, FileMode.Append, FileAccess.Write, FileShare.Read)) {
                    using (StreamWriter streamWriter = new StreamWriter(fileStream, System.Text.Encoding.Unicode)) {
                        streamWriter.WriteLine(logText);
                    }
                }
            }
        }

        private string CreateConversionLog()
        {
            // Produces a line such as {status:"inprogress",error:"",totalSlides: 10,writeProgress:
            // 0,...}. Keys are unquoted, and the floats are formatted with the current culture, so
            // 2.5 can print as 2,5.
            var log = "{" + CreateStatusLog() + ",totalSlides: " + _totalSlides + ",writeProgress: " + _writeProgress + ",writeSlide: " + _writeSlide + ",writeShape: " + _writeShape + ",readProgress: " + _readProgress + ",readSlide: " + _readSlide + ",readShape: " + _readShape + "}";
            return log;
        }

        private string CreateStatusLog()
        {
            // The end flag is checked first, so status stays inprogress until OnConversionEnd or
            // the catch block in ConvertPresentation sets it. After that, failed carries the
            // stored error message, while cancelled and success report an empty error.
            if (_conversionEnd == false)
            {
                return "status:\"inprogress\",error:" + ((_lastError == null) ? "\"\"" : "\"" + _lastError.Message + "\"");
            }
            else if (_conversionStatus == ConversionStatus.Failed)
            {
                return "status:\"failed\",error:" + ((_lastError == null) ? "\"\"" : "\"" + _lastError.Message + "\"");
            }
            else if (_conversionStatus == ConversionStatus.Cancelled)
            {
                return "status:\"cancelled\",error:\"\"";
            }
            return "status:\"success\",error:\"\"";
        }

        #endregion

        #region Statics

        /// <summary>
        /// Builds a throwaway converter only to read its default player path. Program uses this
        /// when no XML settings are supplied or when they fail to load.
        /// </summary>
        internal static string GetDefaultPlayerPath()
        {
            var presentationConverter = new PresentationConverter();
            return presentationConverter.Settings.Player.Path;
        }

        #endregion
    }
}
