/*
 * Shows a progress dialog that converts a PowerPoint presentation with the SDK's PFPConverter. On
 * Load, the values in PfpSettings and OutputType are copied into the converter's settings. A
 * one-shot timer then runs the whole conversion on the UI thread. The input file is
 * PresentationPath or, if that file is missing, a copy saved from the running PowerPoint; either
 * way it is copied into a temp folder before it is opened, converted and closed. Converter events
 * update a slide bar and a shape bar using counters from SetSettings and the start events, and the
 * Cancel button or the end event sets DialogResult.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ZendaVik.PowerFlashPointSDK.LMSsupport;

namespace ZendaVik.PowerFlashPoint.PowerFlashPointInterface
{
    public partial class PptToFlashConverter : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// When true, the licence initialisation in ConvertPresentation is skipped.
        /// </summary>
        public bool DemoVersion;
        public OutPutType OutputType;
        /// <summary>
        /// Subfolder of the user's temp path that holds the working copy of the presentation; the
        /// constructor creates it.
        /// </summary>
        private readonly string _publishFolder = Path.Combine(Path.GetTempPath(), "PowerFlashPoint");
        public string OutputPath = String.Empty;
        public string PresentationPath = String.Empty;
        /// <summary>
        /// Callers must fill General, its SlideShowOption and BackColor, and Output (plus
        /// LmsSupport for Lms output) before the form loads, because SetSettings dereferences them
        /// without null checks.
        /// </summary>
        public PowerFlashPointSettings PfpSettings = new PowerFlashPointSettings();
        public bool IncludeThumbnail = true;
        public string OutputFileName = String.Empty;
        private readonly PowerFlashPointSDK.PFPConverter.PFPConverter _presConverter = new PowerFlashPointSDK.PFPConverter.PFPConverter();
        private bool _conversionCancelled;
        /// <summary>
        /// A WinForms timer, so its Tick and the conversion it starts run on the UI thread.
        /// </summary>
        private readonly Timer _timerStartConversion = new Timer();
        /// <summary>
        /// Denominator for the slide bar. It comes from the hidden-slide count in SetSettings, or
        /// from OnConversionStart if it is still zero.
        /// </summary>
        private int _slideTotalCount;
        /// <summary>
        /// Shape count of the slide being converted, set by OnSlideConversionStart; denominator for
        /// the shape bar.
        /// </summary>
        private int _shapeTotalCount;
        /// <summary>
        /// Last slide value seen, so repeated progress events for the same slide do not advance the
        /// bar.
        /// </summary>
        private int _slideOldIndex;
        /// <summary>
        /// Number of distinct slide values seen so far; this is the numerator of the slide bar.
        /// </summary>
        private int _convertedIndex;

        /// <summary>
        /// Only Cd and Lms change the converter settings in SetSettings; Computer, SlideServe and
        /// Ftp are treated alike here.
        /// </summary>
        public enum OutPutType
        {
            Computer,
            Cd,
            Lms,
            SlideServe,
            Ftp
        };

        #region InvokeDelegates
        /// <summary>
        /// Used with Invoke to marshal progress updates onto the UI thread.
        /// </summary>
        public delegate void ProgressBarInvoker(int value);
        public delegate void StatusLabelInvoker(string status);
        public delegate void StatusGroupBoxInvoker(string status);
        #endregion

        #region Form Initialization

        /// <summary>
        /// The temp folder must exist before CopyPresentationToTemporaryPath and
        /// GetPresentationPath write into it.
        /// </summary>
        public PptToFlashConverter()
        {
            if (!Directory.Exists(_publishFolder))
            {
                Directory.CreateDirectory(_publishFolder);
            }
            InitializeComponent();
        }

        #endregion

        #region Conversion

        /// <summary>
        /// Despite the name, no thread is started: settings are applied at once, and conversion
        /// waits for the timer's first tick.
        /// </summary>
        private void StartConversionThread()
        {
            if (_presConverter != null)
            {
                SetSettings();
            }
            // The 500 ms delay lets Load finish and the dialog appear before the blocking
            // conversion begins.
            _timerStartConversion.Interval = 500;
            _timerStartConversion.Tick += OnTimerEventStartConversion;
            _timerStartConversion.Enabled = true;
        }
        private void OnTimerEventStartConversion(object sender, EventArgs e)
        {
            // Disabling first makes the timer one-shot, so conversion runs only once.
            _timerStartConversion.Enabled = false;
            StartThreadConversion();
        }
        private void ConvertProgressLoad(object sender, EventArgs e)
        {
            Text = "PowerFlashPoint";
            StartConversionThread();
        }

        /// <summary>
        /// Any failure in conversion, including an empty path from GetPresentationPath, is shown to
        /// the user, after which the converter is cancelled and the dialog closes with Cancel.
        /// </summary>
        private void StartThreadConversion()
        {
            try
            {
                ConvertPresentation();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PowerFlashPoint", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                StopConvertion();
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }
        /// <summary>
        /// Order matters: handlers are attached before conversion so the start events fill the
        /// counters, and the file is copied before it is opened, so the converter never works on
        /// the user's file.
        /// </summary>
        private void ConvertPresentation()
        {
            _presConverter.OnConversionStart += presConverter_OnConversionStart;
            _presConverter.OnSlideConversionStart += presConverter_OnSlideConversionStart;
            _presConverter.OnConversionProgress += presConverter_OnConversionProgress;
            _presConverter.OnSlideConversionProgress += presConverter_OnSlideConversionProgress;
            _presConverter.OnConversionEnd += presConverter_OnConversionEnd;
            // Falls back to saving the presentation that PowerPoint currently has active.
            if (!File.Exists(PresentationPath))
            {
                PresentationPath = GetPresentationPath();
            }
            PresentationPath = CopyPresentationToTemporaryPath(PresentationPath);
            // In demo mode the library is used without initialisation.
            if (!DemoVersion)
            {
                _presConverter.InitLibrary("licence.holder@example.com", "LICENSE_KEY_PLACEHOLDER");
            }
            // Open, Convert and Close run synchronously, so the UI thread is busy until they
            // return or throw.
            _presConverter.OpenPresentation(PresentationPath);
            _presConverter.Convert(OutputFileName);
            _presConverter.ClosePresentation();
        }

        /// <summary>
        /// Clears attributes such as read-only on the source, then copies it over any earlier file
        /// named pres plus the source extension (for example pres.pptx), and clears the copy's
        /// attributes too.
        /// </summary>
        private string CopyPresentationToTemporaryPath(string sourcePath)
        {
            File.SetAttributes(sourcePath, FileAttributes.Normal);
            var presentationPath = Path.Combine(_publishFolder, "pres" + Path.GetExtension(sourcePath));
            File.Copy(sourcePath, presentationPath, true);
            File.SetAttributes(presentationPath, FileAttributes.Normal);
            return presentationPath;
        }

        /// <summary>
        /// Saves a copy of PowerPoint's active presentation into the temp folder without changing
        /// that presentation.
        /// </summary>
        private string GetPresentationPath()
        {
            try
            {
                var presApplication = AnimationConversion.ComServer.GetActivePowerPoint();
                string path;
                // Versions below 12 get the .ppt name, for example version 11.0 gives
                // Presentation.ppt, while 12 or above gives Presentation.pptx.
                if (Convert.ToDouble(presApplication.Version) < 12d)
                {
                    path = Path.Combine(_publishFolder, "Presentation.ppt");
                    presApplication.ActivePresentation.SaveCopyAs(
                        path,
                        Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsDefault,
                        Microsoft.Office.Core.MsoTriState.msoFalse);
                }
                else
                {
                    path = Path.Combine(_publishFolder, "Presentation.pptx");
                    presApplication.ActivePresentation.SaveCopyAs(
                        path,
                        Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsDefault,
                        Microsoft.Office.Core.MsoTriState.msoFalse);
                }
                return path;
            }
            catch (Exception)
            {
                // Any failure, such as PowerPoint not running, yields an empty path, and the later
                // file copy then throws into StartThreadConversion's handler.
                return "";
            }
        }

        /// <summary>
        /// Counts hidden slides in PowerPoint's active presentation, not in the file at
        /// PresentationPath, and stores that presentation's total slide count as a side effect.
        /// </summary>
        private int GetHiddenSlidesCount()
        {
            int slideDeletedCount = 0;
            var presApplication = AnimationConversion.ComServer.GetActivePowerPoint();
            var slides = presApplication.ActivePresentation.Slides;

            _slideTotalCount = slides.Count;
            // PowerPoint slide collections are 1-based, so the loop runs from 1 to Count
            // inclusive.
            for (int i = 1; i <= _slideTotalCount; i++)
            {
                if (slides[i].SlideShowTransition.Hidden == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    slideDeletedCount++;
                }
            }
            return slideDeletedCount;
        }

        /// <summary>
        /// Copies the user settings into the converter, forcing some values by output type, and
        /// pre-computes the slide total used by the progress bar.
        /// </summary>
        private void SetSettings()
        {
            _presConverter.Settings.Compressed = PfpSettings.General.Compressed;
            _presConverter.Settings.FrameRate = PfpSettings.General.FrameRate;
            // LMS output always uses SWF version 8, whatever version is configured.
            _presConverter.Settings.SwfVersion = OutputType != OutPutType.Lms ? PfpSettings.General.Version : 8;

            _presConverter.Settings.IncludeHiddenSlides = PfpSettings.General.SlideShowOption.IncludeHiddenSlides;
            _presConverter.Settings.IncludeSlideTransition = PfpSettings.General.SlideShowOption.IncludeTransition;

            _presConverter.Settings.JpegQuality = PfpSettings.General.JpegQuality;

            _presConverter.Settings.Output.GenerateEXE = PfpSettings.Output.GenerateExe;
            _presConverter.Settings.UseImageForComplexFonts = PfpSettings.Output.UnicodeStringAsImage;
            // CD output always produces an EXE and a CD package, overriding GenerateExe; other
            // types never create a CD package.
            if (OutputType == OutPutType.Cd)
            {
                _presConverter.Settings.Output.GenerateEXE = true;
                _presConverter.Settings.Output.CreatePackageForCD = true;
            }
            else
            {
                _presConverter.Settings.Output.CreatePackageForCD = false;
            }
            _presConverter.Settings.Output.CreateSingleSWFPerSlide = PfpSettings.Output.SingleSwFperSlide;
            _presConverter.Settings.Player.Skin = PfpSettings.Output.PlayerType;
            _presConverter.Settings.Player.IncludeThumbnail = true;
            _presConverter.Settings.Output.CreateThumbnail = false;

            _presConverter.Settings.ShowBackgroundButton = PfpSettings.Output.HideBgButton;
            // Builds an opaque colour from the stored bytes; for example R=255, G=0, B=0 packs to
            // 0xFFFF0000.
            Color selColor = Color.FromArgb(PfpSettings.General.BackColor.R, PfpSettings.General.BackColor.G, PfpSettings.General.BackColor.B);
            _presConverter.Settings.BackgroundColor = selColor.ToArgb();

            // The course type string is mapped only for LMS output.
            if (OutputType == OutPutType.Lms)
            {
                _presConverter.Settings.LMSCourseType = (PowerFlashPointSDK.PFPConverter.LMSCourseType)CourseType.FromString(PfpSettings.LmsSupport.CourseType);
            }


            // With hidden slides excluded, the total becomes visible slides only: 10 slides with 2
            // hidden gives 8. Otherwise the total stays 0 until OnConversionStart supplies it.
            if (!PfpSettings.General.SlideShowOption.IncludeHiddenSlides)
            {
                int slidesDeleted = GetHiddenSlidesCount();
                _slideTotalCount = _slideTotalCount - slidesDeleted;
            }
        }

        #endregion

        #region AbortConversion

        private void BtnAbortClick(object sender, EventArgs e)
        {
            AbortConversion();
        }

        /// <summary>
        /// Guarded by _conversionCancelled, so the converter is cancelled and unhooked at most
        /// once, even if both the abort button and an exception call this.
        /// </summary>
        private void StopConvertion()
        {
            if (!_conversionCancelled)
            {
                _presConverter.CancelConversion();
                // Only the progress handlers are detached; OnConversionEnd still fires and sets
                // the final DialogResult.
                _presConverter.OnConversionProgress -= presConverter_OnConversionProgress;
                _presConverter.OnSlideConversionProgress -= presConverter_OnSlideConversionProgress;
                _conversionCancelled = true;
            }
        }

        private bool _abortedConversion;
        /// <summary>
        /// Asks for confirmation; answering No leaves conversion running and changes nothing.
        /// </summary>
        private void AbortConversion()
        {
            if (MessageBox.Show("Do you want to cancel the conversion?", "PowerFlashPoint",MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
                DialogResult.Yes)
            {
                StopConvertion();
                _abortedConversion = true;
                // Also marks the run as aborted, so a later end event keeps Cancel instead of OK.
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                return;
            }
            // The Contains check appends the notice to the title only once across repeated clicks.
            if (!Text.Contains("Cancelling... please wait. "))
            {
                Text = Text + "Cancelling... please wait. ";
                Cursor.Current = Cursors.WaitCursor;
            }
        }
        #endregion

        #region FilerConversionEvent

        #region Full Presentation Conversion Event

        /// <summary>
        /// Keeps a total already computed from visible slides and uses the converter's count only
        /// when none was set.
        /// </summary>
        private void presConverter_OnConversionStart(int value)
        {
            if (_slideTotalCount == 0){
                _slideTotalCount = value;
            }
        }

        /// <summary>
        /// If the event is raised off the UI thread, each control update is marshalled through
        /// Invoke, which waits for the UI thread.
        /// </summary>
        private void presConverter_OnConversionProgress(string message, int value)
        {
            if (pbSlideProgress.InvokeRequired)
            {
                ProgressBarInvoker d = SetSlideConversionProgressBar;
                Invoke(d, new object[] { value });
            }
            else
            {
                SetSlideConversionProgressBar(value);
            }
            if (lbSlideConversionPro.InvokeRequired)
            {
                StatusLabelInvoker d = SetSlideConversionLabel;
                Invoke(d, new object[] { message });
            }
            else
            {
                SetSlideConversionLabel(message);
            }
        }

        /// <summary>
        /// The bar shows slides finished before the current one. With a total of 8, successive new
        /// values give 0, 12, 25, 37, 50, 62, 75, 87 by integer division.
        /// </summary>
        private void SetSlideConversionProgressBar(int value)
        {
            try
            {
                // Repeated events for the same slide value are ignored, so each slide advances the
                // bar once.
                if (_slideOldIndex != value)
                {
                    // If the total is still zero the division throws, and the empty catch leaves
                    // the bar unchanged.
                    int final = (_convertedIndex == 0) ? 0 : ((_convertedIndex * 100) / _slideTotalCount);
                    pbSlideProgress.Value = final;
                    _slideOldIndex = value;
                    _convertedIndex++;
                }
            }
            catch
            {
            }
        }

        private void SetSlideConversionLabel(string message)
        {
            lbSlideConversionPro.Text = message;
        }

        #endregion

        #region Specific Slide Conversion Event

        /// <summary>
        /// Same marshalling pattern as the slide-level handler, applied to the shape bar and label.
        /// </summary>
        private void presConverter_OnSlideConversionProgress(string message, int value)
        {
            if (pbSlideItemProgress.InvokeRequired)
            {
                ProgressBarInvoker d = SetSlideItemConversionProgressbarValue;
                Invoke(d, new object[] { value });
            }
            else
            {
                SetSlideItemConversionProgressbarValue(value);
            }
            if (lbSlideItemConversionPro.InvokeRequired)
            {
                StatusLabelInvoker d = SetSlideItemConversionProgressLabel;
                Invoke(d, new object[] { message });
            }
            else
            {
                SetSlideItemConversionProgressLabel(message);
            }
        }

        /// <summary>
        /// Shows shapes done as a percentage of the current slide's shapes; for example 3 of 12
        /// gives 25. A zero shape count makes the division throw, and the catch ignores it.
        /// </summary>
        private void SetSlideItemConversionProgressbarValue(int value)
        {
            try
            {
                int final = (value == 0) ? 0 : ((value * 100) / _shapeTotalCount);
                pbSlideItemProgress.Value = final;
            }
            catch
            {
            }
        }

        private void SetSlideItemConversionProgressLabel(string message)
        {
            lbSlideItemConversionPro.Text = message;
        }

        /// <summary>
        /// Fired per slide and resets the denominator for the shape bar.
        /// </summary>
        private void presConverter_OnSlideConversionStart(int value)
        {
            _shapeTotalCount = value;
        }

        /// <summary>
        /// Finishes with OK unless the user confirmed an abort.
        /// </summary>
        private void presConverter_OnConversionEnd()
        {
            DialogResult = !_abortedConversion
                        ? DialogResult.OK
                        : DialogResult.Cancel;
        }
        #endregion

        #endregion
    }
}
