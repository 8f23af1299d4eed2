/*
 * Converts the presentation open in the running PowerPoint to HTML5 output through the
 * Html5PointSdk converter, while this window shows progress. Load arms a one-shot 500 ms timer
 * whose tick starts the conversion once. ConvertPresentation copies HfpSettings into the SDK
 * settings, hooks the SDK events, opens the file chosen by GetPresPath and calls Convert with
 * OutputFileName. The event handlers update the labels and progress bars and pump messages, and
 * the end event maps the SDK status to DialogResult. A temporary copy saved for a presentation
 * with no file on disk is deleted afterwards.
 */
using System;
using System.Timers;
using System.Threading;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using System.Drawing;
using System.IO;
using Microsoft.Win32;
using Application = System.Windows.Forms.Application;

namespace ZendaVik.Html5Point.Interface
{
    public partial class Converter : DevComponents.DotNetBar.Office2007Form
    {

        /// <summary>
        /// Of these values, only Lms is tested in this class: it decides whether SetLmsSettings
        /// adds SCORM packaging settings.
        /// </summary>
        public enum OutPutType
        {
            Computer = 0,
            Cd = 1,
            Lms=2,
            SlideServe = 3,
            Ftp = 4
        }
        public int TotalSlideCount = 0;
        public int TotalShapeCount = 0;
        private readonly Html5PointSdk.PresentationConverter _objPresentationConverter = new Html5PointSdk.PresentationConverter();
        /// <summary>
        /// Read only by SetSettings and SetLmsSettings, so callers must fill it before the form
        /// loads.
        /// </summary>
        public Settings.Html5PointSettings HfpSettings = new Settings.Html5PointSettings();
        public string StrPresPath = "";
        public string StrSavPresPath = "";
        public string StrPresNameFrmTextBox = "";
        private const string UserName = "sdk-user@example.com";
        private const string Key = "YOUR_LICENSE_KEY";
        /// <summary>
        /// Slide count reported by OnConversionStart; it is the "of N" part of both progress
        /// labels.
        /// </summary>
        private int _totalSlides;
        /// <summary>
        /// One-shot delay timer that moves the start of the conversion out of the Load handler.
        /// </summary>
        private readonly System.Windows.Forms.Timer _timerStartConversion = new System.Windows.Forms.Timer();

        internal bool EmbedFont { get; set; }
        public bool DemoVersion;
        public OutPutType OutputType;
        public string OutputFileName;
        /// <summary>
        /// Guards against a second conversion if the timer ticks again after it has been
        /// re-enabled.
        /// </summary>
        private bool _convertionStarted;

        public Converter()
        {
            InitializeComponent();
        }

        private void ConverterLoad(object sender, EventArgs e)
        {

            // Both bars are cast from the SDK's float percentages, so the lower bound is pinned at
            // 0 before any progress arrives.
            SlideProgress.Minimum = 0;
            PresenationProgress.Minimum = 0;

            Text = @"HTML5Point";
            _convertionStarted = false;
            // Only arms the timer; the conversion itself begins on the first tick, after Load has
            // returned to the message loop.
            StartConversionThread();

   
        }

        private void StartConversionThread()
        {
            _timerStartConversion.Interval = 500;
            _timerStartConversion.Tick += OnTimerEventStartConversion;
            _timerStartConversion.Enabled = true;
        }

        private void OnTimerEventStartConversion(Object sender, EventArgs e)
        {
            // Disabled first so the timer fires only once per arming, however long the conversion
            // keeps this tick handler busy.
            _timerStartConversion.Enabled = false;
            _timerStartConversion.Stop();
            if (!_convertionStarted)
            {
                _convertionStarted = true;
                // The flag is set before the call, so a tick that arrives while conversion is
                // still running starts nothing.
                StartThreadConversion();
            }
        }

        private void StartThreadConversion()
        {
            // Catches only what escapes ConvertPresentation. That method handles its own failures,
            // so this mainly covers errors from its final ClosePresentation call.
            try
            {
                ConvertPresentation();
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, @"HTML5Point", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
            }
        }

        private void ConvertPresentation()
        {
            try
            {
                    // Settings are pushed into the SDK before InitLibrary and OpenPresentation,
                    // and the event handlers are attached before Convert, so every progress event
                    // reaches this form.
                    SetSettings();
                    if (!DemoVersion)
                    {
                        _objPresentationConverter.InitLibrary(UserName, Key);
                    }
                    _objPresentationConverter.OnConversionStart += objPresentationConverter_OnConversionStart;
                    _objPresentationConverter.OnPresentationReadProgress += _objPresentationConverter_OnPresentationReadProgress;
                    _objPresentationConverter.OnMediaProcessingStart += _objPresentationConverter_OnMediaProcessingStart;
                    _objPresentationConverter.OnMediaProcessingEnd += _objPresentationConverter_OnMediaProcessingEnd;
                    _objPresentationConverter.OnHtml5WriteProgress += _objPresentationConverter_OnHtml5WriteProgress;
                    _objPresentationConverter.OnConversionEnd += _objPresentationConverter_OnConversionEnd;

                    // paths[0] is the presentation's own FullName and paths[1] is the file
                    // actually opened; they differ only when a temporary copy had to be saved.
                    string[] paths = GetPresPath();
                    _objPresentationConverter.OpenPresentation(paths[1]);
                    SynchronizationContext context = SynchronizationContext.Current;
                    // For the duration of Convert, anything the SDK posts through the current
                    // SynchronizationContext is marshalled to this form by FormContext. The
                    // finally block restores the previous context even if Convert throws.
                    SynchronizationContext.SetSynchronizationContext(new FormContext(this));
                    try { _objPresentationConverter.Convert(OutputFileName); }
                    finally { SynchronizationContext.SetSynchronizationContext(context); }
                    // Deletes only the temporary copy, never the user's own file. A failed delete
                    // is ignored so it cannot turn a finished conversion into an error.
                    if (paths[1] != paths[0])
                    {
                        try
                        {
                            File.Delete(paths[1]);
                        }
                        catch
                        {
                        }
                    }
                Close();
            }
            catch
            {
                // Any failure in settings, licensing, opening or converting ends here. The dialog
                // result becomes Abort, an error message is shown and the form is closed.
                DialogResult = DialogResult.Abort;
                MessageBox.Show(Properties.Resources.FormProgressBar_Timer1Tick_Conversion_failed_, Properties.Resources.FormProgressBar_GetPresPath_HTML5Point, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                Dispose();
            }
            _objPresentationConverter.ClosePresentation();
        }

        private void _objPresentationConverter_OnMediaProcessingEnd()
        {
            // Hides the marquee bar and its label that OnMediaProcessingStart showed.
            Medialabel.Visible = pMediaProgress.Visible = false;
        }

        private void _objPresentationConverter_OnMediaProcessingStart(string itemName)
        {
            Medialabel.Visible = pMediaProgress.Visible = true;

            // Pumps pending messages so the newly shown label and marquee actually paint while
            // media work continues.
            Application.DoEvents();

        }

        private void objPresentationConverter_OnConversionStart(int slidesCount)
        {
            // Cancel stays disabled until the SDK reports that conversion has begun, so
            // CancelConversion is never called before there is something to cancel.
            btnCancel.Enabled = true;
            _totalSlides = slidesCount;
        }

        private void _objPresentationConverter_OnHtml5WriteProgress(int slideIndex, int itemIndex, float writeProgress)
        {

            lblPresProgress.Text = Properties.Resources.FormProgressBar_objPresentationConverter_OnSlideConversionEnd_Converting_slide_ + slideIndex + Properties.Resources.FormProgressBar_objPresentationConverter_OnSlideConversionProgress__of_ +
                                   _totalSlides;
            // The float is truncated, not rounded: a writeProgress of 42.9 shows as 42.
            PresenationProgress.Value = (int)writeProgress;
            Application.DoEvents();
        }

        /// <summary>
        /// Drives the upper bar and label during reading, while OnHtml5WriteProgress drives the
        /// lower pair during writing. Both show slideIndex against _totalSlides, for example "… 3 …
        /// 12".
        /// </summary>
        private void _objPresentationConverter_OnPresentationReadProgress(int slideIndex, int itemIndex, float readProgress)
        {

            lblSlideProgress.Text = Properties.Resources.FormProgressBar_objPresentationConverter_OnSlideConversionProgress_Converting_shape_ + slideIndex + Properties.Resources.FormProgressBar_objPresentationConverter_OnSlideConversionProgress__of_ +
                                    _totalSlides;
            SlideProgress.Value = (int)readProgress;
            Application.DoEvents();
        }


        private void _objPresentationConverter_OnConversionEnd(int status)
        {
            //Conversion status
            //see Html5PointSdk.ConversionStatus for a description of the status values.
            var conversionStatus = (Html5PointSdk.ConversionStatus)status;
            // Status values outside these three leave DialogResult unchanged.
            switch (conversionStatus)
            {
                case Html5PointSdk.ConversionStatus.Cancelled:
                    DialogResult = DialogResult.Cancel;
                    break;
                case Html5PointSdk.ConversionStatus.Failed:
                    DialogResult = DialogResult.Abort;
                    break;
                case Html5PointSdk.ConversionStatus.Success:
                    DialogResult = DialogResult.OK;
                    break;
            }
            _timerStartConversion.Enabled = true;
        }

        /// <summary>
        /// Returns { original path, path to open }. When FullName does not name an existing file,
        /// the presentation is saved as a copy under %TEMP%\HTML5Point with the same file name, and
        /// that copy becomes the second entry. On any exception an error box is shown and whatever
        /// was assigned so far is returned, possibly nulls.
        /// </summary>
        public string[] GetPresPath()
        {
            string localFolder = Path.Combine(Path.GetTempPath(), "HTML5Point");
            string strPresPath = null;
            string savPresPath = null;

            var ppslide = AnimationConversion.ComServer.GetActivePowerPoint();
            try
            {
                strPresPath = savPresPath = ppslide.ActivePresentation.FullName;
                if (!File.Exists(strPresPath))
                {
                    savPresPath = Path.Combine(localFolder, Path.GetFileName(savPresPath));
                    ppslide.ActivePresentation.SaveCopyAs(savPresPath, PpSaveAsFileType.ppSaveAsDefault, Microsoft.Office.Core.MsoTriState.msoTriStateMixed);
                }
            }
            catch
            {
                MessageBox.Show(Properties.Resources.FormProgressBar_GetPresPath_, Properties.Resources.FormProgressBar_GetPresPath_HTML5Point, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return new[] { strPresPath, savPresPath };
            }
            return new[] { strPresPath, savPresPath };
        }

        private void SetSettings()
        {
            Html5PointSdk.IOutputSettings setting = _objPresentationConverter.Settings.Output;
            Html5PointSdk.IPlayerSettings pSetting = _objPresentationConverter.Settings.Player;


            // FromArgb with three arguments gives alpha 255. For example, R=255, G=0, B=0 becomes
            // 0xFFFF0000, which ToArgb returns as the int -65536.
            Color c = Color.FromArgb(
                HfpSettings.GeneralSettings.BackColorSettings.R,        // R
                HfpSettings.GeneralSettings.BackColorSettings.G,        // G
                HfpSettings.GeneralSettings.BackColorSettings.B);       // B

            setting.BackgroundColor = c.ToArgb();
            setting.FitToWindow = HfpSettings.OutputSettings.FitToWindow;
            setting.EmbedFonts = HfpSettings.GeneralSettings.EmbedFont;
            setting.SubsetFontFiles = HfpSettings.GeneralSettings.SubsetEmbedFont;
            setting.ConvertVideoToOgg = HfpSettings.OutputSettings.VideoSettings.ConvertToOgg;
            setting.ImageQuality = HfpSettings.GeneralSettings.ImageQuality;
            setting.OpenLinksInNewTab = HfpSettings.OutputSettings.OpenLinksInNewTab;
            setting.ShowVideoPlaybackControls = HfpSettings.OutputSettings.VideoSettings.ShowControls;
            setting.LoopPresentation = HfpSettings.GeneralSettings.LoopPresentation;
            setting.WindowScale = HfpSettings.OutputSettings.Scale;
            setting.IncludeSlideNotes = HfpSettings.PlayerSettings.ShowNotes;
            setting.AdvanceOnMouseClick = HfpSettings.OutputSettings.AdvanceSlideOnMouseClick;
            setting.EnableKeyBoardNavigation = HfpSettings.OutputSettings.AdvanceSlideOnKeyboardArrowKeys;
            setting.EnableSwipeNavigation = HfpSettings.OutputSettings.AdvanceSlideOnSwipe;
            setting.ResetSlide = HfpSettings.OutputSettings.ResetSlide;

            _objPresentationConverter.Settings.CreateDirectoryForOutput = true;
            pSetting.Path = HfpSettings.PlayerSettings.Path;

            // Maps the stored tri-state int to the SDK flag; any value other than 1, 0 or -1
            // leaves the SDK's existing setting in place.
            switch (HfpSettings.OutputSettings.ShowPlayButton)
            {
                case 1:
                    setting.ShowCenterPlayButton = Html5PointSdk.Flags.True;
                    break;
                case 0:
                    setting.ShowCenterPlayButton = Html5PointSdk.Flags.False;
                    break;
                case -1:
                    setting.ShowCenterPlayButton = Html5PointSdk.Flags.Mixed;
                    break;
            }
            // LMS settings are attached only for LMS output; other output types keep whatever Lms
            // value the SDK already holds.
            if (OutputType != OutPutType.Lms)
                return;

            SetLmsSettings();
        }

        private void SetLmsSettings()
        {
            // The mastery score is fixed at "60"; only the descriptive fields come from the user's
            // settings.
            var lmsSetting = new Html5PointSdk.LmsSettings
            {
                MasteryScore = "60",
                Keywords = HfpSettings.LmsSettings.Keywords,
                CourseTitle = HfpSettings.LmsSettings.CourseTitle,
                LessonTitle = HfpSettings.LmsSettings.LessonTitle,
                Description = HfpSettings.LmsSettings.Description
            };

            // CourseType indexes the SCORM version, 0 through 3. Any other value leaves LmsType as
            // LmsSettings initialises it.
            switch (HfpSettings.LmsSettings.CourseType)
            {
                case 0:
                    lmsSetting.LmsType = Html5PointSdk.LmsType.Scorm1Point2;
                    break;
                case 1:
                    lmsSetting.LmsType = Html5PointSdk.LmsType.Scorm2NdEdition2004;
                    break;
                case 2:
                    lmsSetting.LmsType = Html5PointSdk.LmsType.Scorm3RdEdition2004;
                    break;
                case 3:
                    lmsSetting.LmsType = Html5PointSdk.LmsType.Scorm4ThEdition2004;
                    break;
            }

            _objPresentationConverter.Settings.Lms = lmsSetting;
        }

        // Mono's WindowsFormsSynchronizationContext posts to a control of the first window thread: the SDK's progress comes to this window.
        private class FormContext : SynchronizationContext
        {
            private readonly Control _form;
            public FormContext(Control form) { _form = form; }
            /// <summary>
            /// BeginInvoke queues the callback on this form's UI thread and returns without
            /// waiting, which gives Post its asynchronous meaning.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) { _form.BeginInvoke(d, new[] { state }); }
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            // Declining leaves the conversion running. Confirming asks the SDK to cancel and marks
            // the result Cancel before OnConversionEnd reports its own status.
            if (MessageBox.Show(GeneralConstants.MsgComfirmCancelling, @"HTML5Point", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
            {
                _objPresentationConverter.CancelConversion();
                DialogResult = DialogResult.Cancel;
                Application.DoEvents();
            }
            else
            {
                Application.DoEvents();
            }
        }

    }
}
