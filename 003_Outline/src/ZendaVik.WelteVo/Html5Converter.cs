/*
 * Runs one presentation through a Conversion object. InitializeConversion resets the shared static
 * state, builds the Conversion, forwards its progress and media events and writes the player
 * outline, and the caller then passes each slide XML file to ConvertSlide. A negative result ends
 * the run as Cancelled. A result of 1 marks the last slide: it adds the doctype, packages for an
 * LMS when ScormOutput is set, and ends the run as Success. An exception ends the run as Failed
 * with its message in LastError.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ZendaVik.TelneRex;
using ZendaVik.WelteVo;

namespace ZendaVik.HTML5PointConverter
{
    /// <summary>
    /// Turns the slide XML files of one presentation, one by one, into one HTML5 page and its folder.
    /// </summary>
    public class Html5Converter
    {
        public enum ConversionStatus { Success, Failed, Cancelled }

        public class BackPath
        {
            public string CheckString;
            public int FilePath;
        }

        private Conversion _conversion;
        private bool _completed;

        /// <summary>
        /// InstallFolderPath is static, so every converter in the process sees the path given to
        /// the last one constructed.
        /// </summary>
        public Html5Converter(string installFolderPath)
        {
            InstallFolderPath = installFolderPath;
            Settings = new Html5ConverterSettings();
        }

        public static string InstallFolderPath { get; private set; }
        public static float PresentationHeight { get; set; }
        public static float PresentationWidth { get; set; }
        public static bool CancelConversionFlag { get; private set; }
        public static List<BackPath> BackgroundFilePath { get; private set; }

        public Html5ConverterSettings Settings { get; private set; }
        public string LastError { get; private set; }

        public event Action OnSlideXmlConversionEnd;
        public event OnSlideXmlConversionProgressEventStatusDelegate OnSlideXmlConversionProgress;
        public event OnMediaConversionStartEventStatusDelegate OnMediaConversionStart;
        public event OnMediaConversionEndEventStatusDelegate OnMediaConversionEnd;
        public event Action<ConversionStatus> OnConversionCompletion;

        /// <summary>Starts a presentation: writes the page's outline to outFile and its folder beside it.</summary>
        public void InitializeConversion(string outFile, int slidesCount, Fonts fonts)
        {
            // The output file path is kept in a static field, and the packaging step in
            // ConvertSlide reads it back.
            Html5ConverterConstants.OutputHtmlFile = outFile;
            CancelConversionFlag = false;
            BackgroundFilePath = new List<BackPath>();
            LastError = null;
            _completed = false;
            _conversion = new Conversion { Settings = Settings, SlidesCount = slidesCount };
            _conversion.ObjPresentation.Fonts = fonts;
            // The forwarding lambdas read this converter's events at each call, so handlers added
            // after initialization still receive progress.
            _conversion.OnSlideXmlConversionProgress += (slide, shape, count) => { if (OnSlideXmlConversionProgress != null) OnSlideXmlConversionProgress(slide, shape, count); };
            _conversion.OnMediaConversionStart += file => { if (OnMediaConversionStart != null) OnMediaConversionStart(file); };
            _conversion.OnMediaConversionEnd += () => { if (OnMediaConversionEnd != null) OnMediaConversionEnd(); };
            _conversion.CreatePlayerOutline();
        }

        /// <summary>Adds one slide XML file to the page; after the last slide the page is finished.</summary>
        public void ConvertSlide(string slideXmlPath)
        {
            // If InitializeConversion has not been called, _conversion is null; the exception is
            // caught here and the run ends as Failed.
            try
            {
                int result = _conversion.ConvertSlide(slideXmlPath);
                // This is raised after every slide, including the last and a cancelled one, before
                // the result is checked.
                if (OnSlideXmlConversionEnd != null) OnSlideXmlConversionEnd();
                // Any other non-negative result means more slides are expected, and nothing is
                // reported.
                if (result < 0)
                {
                    Complete(ConversionStatus.Cancelled);
                }
                else if (result == 1)
                {
                    _conversion.AddDoctypeToOutput();
                    if (Settings.ScormOutput)
                        new ScormHandler(Settings).PackageForLms(Html5ConverterConstants.OutputHtmlFile,
                                                                 Path.GetDirectoryName(Html5ConverterConstants.OutputHtmlFile));
                    Complete(ConversionStatus.Success);
                }
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                Complete(ConversionStatus.Failed);
            }
        }

        /// <summary>
        /// This only raises the static flag; nothing here stops the current slide, and
        /// InitializeConversion clears the flag.
        /// </summary>
        public void CancelConversion()
        {
            CancelConversionFlag = true;
        }

        /// <summary>
        /// The first status wins, and the guard is reset only by InitializeConversion. After
        /// Success, a later failing call to ConvertSlide still sets LastError but raises no second
        /// completion.
        /// </summary>
        private void Complete(ConversionStatus status)
        {
            if (_completed) return;
            _completed = true;
            if (OnConversionCompletion != null) OnConversionCompletion(status);
        }
    }
}

namespace ZendaVik.WelteVo
{
    public delegate void OnMediaConversionStartEventStatusDelegate(string mediaFilePath);

    public delegate void OnMediaConversionEndEventStatusDelegate();

    public delegate void OnSlideXmlConversionProgressEventStatusDelegate(int slideIndex, int shapeIndex, int shapesCount);

    /// <summary>The LMS package types (the members of the SDK's LmsType, in its order).</summary>
    public enum ScormType
    {
        /// <summary>
        /// The members keep the default values 0 to 5, with None as 0.
        /// </summary>
        None,
        Scorm1Point2,
        Scorm2NdEdition2004,
        Scorm3RdEdition2004,
        Scorm4ThEdition2004,
        AiccApiBinding
    }

    internal static class Html5ConverterConstants
    {
        public static string OutputHtmlFile;

        // Beside the install folder's root, as the SDK lays it out.
        public static string SupportFilePath = Path.Combine("HTML5Point", "SupportFiles");

        public const string ScormScriptName = "SCOFunctions.js";
        public const string ScormScriptApiWrapperName = "APIWrapper.js";

        // One script serves every LMS type: it finds the API wrapper's functions that the LMS package brings.
        public static string ScriptPath2 { get { return Path.Combine(SupportFilePath, ScormScriptName); } }
        /// <summary>
        /// Both return the same path as ScriptPath2, for example
        /// HTML5Point/SupportFiles/SCOFunctions.js with the platform's separator.
        /// </summary>
        public static string ScriptPath2004 { get { return ScriptPath2; } }
        public static string ScriptPathAicc { get { return ScriptPath2; } }
    }
}
