/*
 * Dialog for publishing the running PowerPoint presentation to a local folder, an LMS package or
 * an FTP server. On load it attaches to the running PowerPoint instance and reads Settings.xml
 * from the roaming application-data folder into _hfpSettings. It also exports the current slide to
 * a temp JPEG, which sets the slide dimensions later used for size and scale math, and fills the
 * controls. Publish validates the inputs, writes the settings back and resolves the output base
 * path. For the upload mode it logs in on a background worker; otherwise it closes with OK.
 * StartPublishing then runs the conversion, either in-process or as an external process, and
 * handles the result for each output type using the shared _outPutType and _outPutFileName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ZendaVik.HTML5Point.Interface.Properties;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Win32;
using Application = Microsoft.Office.Interop.PowerPoint.Application;

namespace ZendaVik.HTML5Point.Interface
{
    public class Html5PointInterface : Office2007Form
    {
        /// <summary>
        /// The cast to Converter.OutPutType maps by underlying integer, so reordering these members
        /// changes what the converter receives. GetOutputType only ever yields Computer, Lms or
        /// Ftp.
        /// </summary>
        public enum OutPutType
        {
            Computer,
            Cd,
            Lms,
            SlideServe,
            Ftp,
        }

        #region Variables

        /// <summary>
        /// Set from the selected tab at the start of BtnPublishClick; GetOutputFileName and
        /// ShowPowerPointToHtml5ConverterForm branch on it.
        /// </summary>
        private OutPutType _outPutType;
        /// <summary>
        /// Output base path without extension, produced by GetOutputFileName. An empty string means
        /// the user declined to overwrite, and conversion is skipped.
        /// </summary>
        private String _outPutFileName;
        /// <summary>
        /// Slide height and width in points, read from the slide master during the slide export.
        /// They stay 0 until an export succeeds, and every size and scale calculation divides or
        /// multiplies by them.
        /// </summary>
        private float _mISlideHeight;
        private float _mISlideWidth;

        /// <summary>
        /// While true, ShowDialog first shows the trial dialog, and the flag is passed on to both
        /// the in-process converter and the external converter process.
        /// </summary>
        public readonly bool DemoVersion = true;

        /// <summary>
        /// Temp root ending in a separator. It holds bgSlide.jpg, the CD staging folder and the
        /// TempUploadFiles staging folder.
        /// </summary>
        private readonly string _mSTempFolderPath = string.Empty;
        /// <summary>
        /// Built on load; also passed as the first argument to the external converter process.
        /// </summary>
        private String _mSSettingsXmlPath = string.Empty;
        /// <summary>
        /// Presentation name captured after a successful slide export; its name without extension
        /// seeds the file name, course title and lesson title.
        /// </summary>
        private String _mSPresentationTitle = string.Empty;
        /// <summary>
        /// Deserialized from Settings.xml on load and serialized back on every publish click that
        /// passes validation.
        /// </summary>
        private HTML5PointSettings _hfpSettings;
        /// <summary>
        /// Created only by CheckLoginAndConvert in FTP mode, so ConvertAndUpload and the FTP branch
        /// of ShowPowerPointToHtml5ConverterForm need that login step to have run first.
        /// </summary>
        private Uploader _ftpUploadFrm;

        public String InstallFolder;
        #endregion

        /// <summary>
        /// Static, so every instance of the dialog shares the PowerPoint application attached on
        /// load.
        /// </summary>
        public static Application PowerPointApp;

        #region Constructor

        public Html5PointInterface()
        {
            InitializeComponent();
            // The trailing separator makes the temp root a folder path.
            _mSTempFolderPath = Path.Combine(Path.GetTempPath(), "HTML5Point\\");
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Declared with new rather than override, so a call made through a Form reference skips
        /// the trial check. Ignore is returned when the trial dialog is not accepted.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            if (DemoVersion && ShowTrialDialog() != DialogResult.OK)
                return DialogResult.Ignore;

            return base.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Event Handlers

        #region Form Load Event

        /// <summary>
        /// Marshal.GetActiveObject looks up a running PowerPoint instance in the running object
        /// table; the export and slide-size code depends on it. A missing Settings.xml closes the
        /// dialog right after the warning, before any control is filled.
        /// </summary>
        private void Html5InterfaceLoad(object sender, EventArgs e)
        {
            PowerPointApp = (Application)Marshal.GetActiveObject("PowerPoint.Application");
            _mSSettingsXmlPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "HTML5Point");
            _mSSettingsXmlPath = Path.Combine(_mSSettingsXmlPath, "Settings.xml");
            if (File.Exists(_mSSettingsXmlPath))
            {
                InitDialogSettings(_mSSettingsXmlPath);
            }
            else
            {
                MessageBox.Show("The file 'Settings.xml' not found.", "HTML5Point", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                Close();
            }
        }
        #endregion

        #region Tab Control Events

        /// <summary>
        /// Maps the left tab index to the panels shown; the indexes match GetOutputType. The FTP
        /// tab disables the output path group and relabels the publish button with the upload text,
        /// and BtnPublishClick and StartPublishing use that caption as their mode switch.
        /// </summary>
        private void ShowCtrlsInInterface()
        {
            switch (tabCtrlMainButtons.SelectedTabIndex)
            {
                case 0:
                    lbCurrentTabDescription.Text = "Publish Presentation to My Computer";
                    gbxOutputFolder.Visible = true;
                    expandFTPSettings.Visible = false;
                    expandLMSPanel.Visible = false;
                    gbxOutputPath.Enabled = true;
                    btnPublish.Text = Resources.CONST_Publish;
                    btnPublish.Enabled = true;
                    break;
                case 1:
                    lbCurrentTabDescription.Text = "Publish Presentation to LMS";
                    expandLMSPanel.Visible = true;
                    gbxOutputFolder.Visible = true;
                    expandFTPSettings.Visible = false;
                    gbxOutputPath.Enabled = true;
                    btnPublish.Text = Resources.CONST_Publish;
                    btnPublish.Enabled = true;
                    break;
                case 2:
                    lbCurrentTabDescription.Text = "Publish Presentation to FTP folder";
                    expandFTPSettings.Visible = true;
                    gbxOutputFolder.Visible = true;
                    expandLMSPanel.Visible = false;
                    gbxOutputPath.Enabled = false;
                    btnPublish.Text = Resources.CONST_UPLOAD;
                    btnPublish.Enabled = true;
                    break;
            }
        }

        private void TabCtrlMainButtonsItemClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// All three tab clicks route to the same layout refresh.
        /// </summary>
        private void TabCtrlMyComputerClick(object sender, EventArgs e)
        {
            ShowCtrlsInInterface();
        }

        private void TabCtrlLmsClick(object sender, EventArgs e)
        {
            ShowCtrlsInInterface();
        }

        private void TabCtrlFtpClick(object sender, EventArgs e)
        {
            ShowCtrlsInInterface();
        }
        #endregion

        #region Button Events

        /// <summary>
        /// The output type is read first because validation and GetOutputFileName depend on it.
        /// Settings are saved only after validation passes, but before the overwrite prompt, so
        /// declining still persists them. An early return leaves the button enabled; otherwise it
        /// is disabled until the dialog closes.
        /// </summary>
        private void BtnPublishClick(object sender, EventArgs e)
        {
            _outPutType = GetOutputType(tabCtrlMainButtons.SelectedTabIndex);
            if (!ValidateControlValues())
                return;
            UpdateAndSaveSettings();

            if (btnPublish.Text != Resources.CONST_UPLOAD)
            {
                _outPutFileName = GetOutputFileName(Path.Combine(txtOutputPath.Text, txtOutputFileName.Text));
                if (_outPutFileName == "") return;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                // The FTP login runs on the worker's DoWork; on success the handler sets
                // DialogResult to OK and closes the dialog.
                backgroundWorker1.RunWorkerAsync();
            }
            btnPublish.Enabled = false;
        }
        #endregion

        #region Other Events
        private void BgColorPickerSelectedColorChanged(object sender, EventArgs e)
        {
            // Keeps the clickable colour swatch in step with the picker's selection.
            lbColor.BackColor = bgColorPicker.SelectedColor;
        }

        private void LbColorClick(object sender, EventArgs e)
        {
            // Opens the picker popup directly below the picker button, in screen coordinates.
            var location = bgColorPicker.PointToScreen(Point.Empty);
            this.bgColorPicker.Popup(location.X, location.Y + bgColorPicker.Height);
        }

        private void BtnBrowseOutputPathClick(object sender, EventArgs e)
        {
            var browseFolder = new FolderBrowserDialog();
            // Only an OK result replaces the path; cancelling keeps the current text.
            if (browseFolder.ShowDialog() == DialogResult.OK)
            {
                txtOutputPath.Text = browseFolder.SelectedPath;
            }
        }
        #endregion

        #region Background Worker Methods

        /// <summary>
        /// For non-FTP modes CheckLoginAndConvert returns true at once, so the dialog closes with
        /// OK as well.
        /// </summary>
        private void BackgroundWorker1DoWork(object sender, DoWorkEventArgs e)
        {
            if (!CheckLoginAndConvert()) return;
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        #region Media Quality
        private void TbrImageQualityValueChanged(object sender, EventArgs e)
        {
            // For example, a slider value of 75 shows as "75" followed by
            // GeneralConstants.PercentSymbol.
            lbJpegQuality.Text = tbrImageQuality.Value.ToString(CultureInfo.InvariantCulture) + GeneralConstants.PercentSymbol;
        }
        #endregion

        #region General Settings

        /// <summary>
        /// Derives pixel size from the scale percentage. For example, a 720 by 540 slide at scale
        /// 50 gives (int)(50*720/100) = 360 and 270. int.Parse throws on an empty or non-numeric
        /// scale, so the key-up handler checks with TryParse before calling this.
        /// </summary>
        private void ChangeSCaleDimension()
        {
            int w = (int)((int.Parse(txtOutputScale.Text) * this._mISlideWidth) / 100.0f);
            int h = (int)((int.Parse(txtOutputScale.Text) * this._mISlideHeight) / 100.0f);
            txtOutputWidth.Text = w.ToString(CultureInfo.InvariantCulture);
            txtOutputHeight.Text = h.ToString(CultureInfo.InvariantCulture);

        }

        /// <summary>
        /// Lets digits and control keys such as Backspace through and marks every other character
        /// handled, so it is not inserted. Pasted text is not filtered, which is why the key-up
        /// handlers re-parse with TryParse.
        /// </summary>
        private void PressNumericKeys(ref KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        private void TxtOutputWidthKeyPress(object sender, KeyPressEventArgs e)
        {
            PressNumericKeys(ref e);
        }


        private void TxtOutputHeightKeyPress(object sender, KeyPressEventArgs e)
        {
            PressNumericKeys(ref e);
        }

        private void TxtOutputScaleKeyPress(object sender, KeyPressEventArgs e)
        {
            PressNumericKeys(ref e);
        }

        /// <summary>
        /// Keeps the aspect ratio locked to the slide. With a 720 by 540 slide, typing width 360
        /// gives a = 0.5, height Math.Round(270) = 270 and scale (int)50 = 50. Text that does not
        /// parse disables publishing until it does.
        /// </summary>
        private void TxtOutputWidthKeyUp(object sender, KeyEventArgs e)
        {
            int width;
            if (!int.TryParse(txtOutputWidth.Text, out width))
            {
                btnPublish.Enabled = false;
                return;
            }
            float a = (width / this._mISlideWidth);
            var h = (double)Math.Round(a * this._mISlideHeight);
            txtOutputHeight.Text = h.ToString(CultureInfo.InvariantCulture);
            var w = (int)(a * 100.0f);
            txtOutputScale.Text = w.ToString(CultureInfo.InvariantCulture);
            CheckAndDisablePublishButton();
        }

        /// <summary>
        /// Mirror of the width handler. With a 720 by 540 slide, height 405 gives a = 0.75, width
        /// 540 and scale 75.
        /// </summary>
        private void TxtOutputHeightKeyUp(object sender, KeyEventArgs e)
        {
            int height;
            if (!int.TryParse(txtOutputHeight.Text, out height))
            {
                btnPublish.Enabled = false;
                return;
            }
            float a = (height / this._mISlideHeight);
            var w = (double)Math.Round(a * this._mISlideWidth);
            txtOutputWidth.Text = w.ToString(CultureInfo.InvariantCulture);
            var h = (int)(a * 100.0f);
            txtOutputScale.Text = h.ToString(CultureInfo.InvariantCulture);
            CheckAndDisablePublishButton();
        }

        /// <summary>
        /// The scale is recomputed into width and height only after it parses as an integer.
        /// </summary>
        private void TxtOutputScaleKeyUp(object sender, KeyEventArgs e)
        {
            int scale;
            if (!int.TryParse(txtOutputScale.Text, out scale))
            {
                btnPublish.Enabled = false;
                return;
            }
            ChangeSCaleDimension();
            CheckAndDisablePublishButton();
        }

        /// <summary>
        /// All three boxes parse here because the edited one was just checked and the other two
        /// were just written as whole numbers. Publishing is blocked when width or height exceeds
        /// 4032 or the scale is below 1; for example, scale 600 on a 720-wide slide gives 4320 and
        /// disables the button.
        /// </summary>
        private void CheckAndDisablePublishButton()
        {
            var oWidth = int.Parse(txtOutputWidth.Text);
            var oHeight = int.Parse(txtOutputHeight.Text);
            var oScale = int.Parse(txtOutputScale.Text);

            if (oWidth > 4032 || oHeight > 4032 || oScale < 1)
            {
                btnPublish.Enabled = false;
            }
            else
            {
                btnPublish.Enabled = true;
            }
        }
        #endregion

        #endregion

        #region Methods

        #region General Settings

        private static DialogResult ShowTrialDialog()
        {
            // Shown modally; its result decides whether the main dialog opens.
            var hfpTrial = new FormDemoWarning();
            return hfpTrial.ShowDialog();
        }

        private void InitDialogSettings(String settingsXmlPath)
        {
            // The fresh instance only supplies the type for deserialization and is then replaced
            // by the loaded object.
            _hfpSettings = new HTML5PointSettings();
            _hfpSettings = (HTML5PointSettings)XmlHandler.DeSerializeAndLoadFromXml(settingsXmlPath, _hfpSettings.GetType());
            UpdateDialogControlValues();
        }

        private void UpdateDialogControlValues()
        {
            // Must run first: the slide export inside it sets the slide dimensions and
            // presentation title that the scale and file-name lines below depend on.
            LoadPlayer();
            Text = _hfpSettings.General.DialogTitle;
            SethfpDialogIcon();
            txtOutputPath.Text = _hfpSettings.General.OutputFolder;
            // An empty saved folder falls back to the Documents\HTML5Point folder, which is
            // created on demand.
            if (txtOutputPath.Text.Trim() == "")
                SetDefaultOutputPath();

            cbxEnableEmbedFont.Checked = _hfpSettings.General.EmbedFont;
            tbrImageQuality.Value = _hfpSettings.General.ImageQuality;
            // A saved scale of 0 is treated as unset and shown as 100.
            txtOutputScale.Text = _hfpSettings.Output.Scale.ToString(CultureInfo.InvariantCulture) == "0" ? "100" : _hfpSettings.Output.Scale.ToString(CultureInfo.InvariantCulture);
            ChangeSCaleDimension();
            cbFitToWindow.Checked = _hfpSettings.Output.FitToWindow;
            // Only red, green and blue are copied, so the picker colour is always fully opaque.
            bgColorPicker.SelectedColor = Color.FromArgb(_hfpSettings.General.BackColor.R, _hfpSettings.General.BackColor.G, _hfpSettings.General.BackColor.B);

            txtFtpHostName.Text = _hfpSettings.FTPSettings.HostName;
            txtFtpFolderName.Text = _hfpSettings.FTPSettings.FolderName;
            txtFtpUserName.Text = _hfpSettings.FTPSettings.UserName;
            // The file name comes from the presentation name, not from settings, and the course
            // and lesson titles copy it. Their saved values are therefore overwritten on each
            // load.
            txtOutputFileName.Text = Path.GetFileNameWithoutExtension(_mSPresentationTitle);
            cmbCourseType.SelectedIndex = _hfpSettings.LMSSupport.CourseType;
            txtCourseTitle.Text = txtOutputFileName.Text;
            txtLessonTitle.Text = txtOutputFileName.Text;
            txtCourseDescription.Text = _hfpSettings.LMSSupport.Description;
            txtCourseCreator.Text = _hfpSettings.LMSSupport.CourseCreator;
        }

        /// <summary>
        /// Copies the controls back into _hfpSettings and writes the XML. The FTP password is not
        /// copied, so it is never written to the settings file. int.Parse relies on the scale
        /// having passed the numeric key filtering.
        /// </summary>
        private void UpdateAndSaveSettings()
        {
            _hfpSettings.General.ImageQuality = tbrImageQuality.Value;
            _hfpSettings.General.EmbedFont = cbxEnableEmbedFont.Checked;
            _hfpSettings.General.BackColor.R = bgColorPicker.SelectedColor.R;
            _hfpSettings.General.BackColor.G = bgColorPicker.SelectedColor.G;
            _hfpSettings.General.BackColor.B = bgColorPicker.SelectedColor.B;

            _hfpSettings.General.OutputFolder = txtOutputPath.Text;
            _hfpSettings.Output.FitToWindow = cbFitToWindow.Checked;
            _hfpSettings.Output.Scale = int.Parse(txtOutputScale.Text);

            _hfpSettings.FTPSettings.HostName = txtFtpHostName.Text;
            _hfpSettings.FTPSettings.FolderName = txtFtpFolderName.Text;
            _hfpSettings.FTPSettings.UserName = txtFtpUserName.Text;

            _hfpSettings.LMSSupport.CourseType = cmbCourseType.SelectedIndex;
            _hfpSettings.LMSSupport.CourseTitle = txtCourseTitle.Text;
            _hfpSettings.LMSSupport.LessonTitle = txtLessonTitle.Text;
            _hfpSettings.LMSSupport.Description = txtCourseDescription.Text;
            _hfpSettings.LMSSupport.CourseCreator = txtCourseCreator.Text;
            XmlHandler.SerializeAndSaveAsXml(_mSSettingsXmlPath, _hfpSettings.GetType(), _hfpSettings);
        }
        /// <summary>
        /// Builds the preview from the player background image in the install folder and the
        /// exported current slide, fitted into a 450 by 320 area.
        /// </summary>
        private void LoadPlayer()
        {
            string currentSlideImage = GetCurrentSlideImageFromPresentation();
            String sBgImagePath = Path.Combine(GetInstallFolderPath(), GeneralConstants.PlayerImage);
            MergeImages(sBgImagePath, currentSlideImage, 0, 0, 450, 320);
        }

        /// <summary>
        /// The slide is drawn onto Resources.bgImage first and the player frame over it, so the
        /// frame covers the slide edges. bgHeight takes the frame's width and bgWidth its height,
        /// so ccHeight = 420 × height ÷ width; for example, a 900 by 640 frame gives about 298.7.
        /// </summary>
        private void MergeImages(String imageBack, String imageFore, int overLeft, int overTop, int overWidth, int overHeight)
        {

            Image backImage = LoadImageFromFile(imageBack);
            float bgHeight = backImage.Width;
            float bgWidth = backImage.Height;
            float ccHeight = (420 / (bgHeight / bgWidth));

            Image overImage = LoadImageFromFile(imageFore);

            var img = Resources.bgImage;
            var g = Graphics.FromImage(img);
            // Shrinks the requested box to the slide's aspect ratio and centres it horizontally
            // before drawing.
            AlignSlideImageInPlayer(ref overLeft, ref overWidth, ref overHeight);
            g.DrawImage(overImage, overLeft, overTop, overWidth, overHeight);
            g.DrawImage(backImage, 0, 0, 450, ccHeight);
            g.Save();
            pbxPlayerImage.BackgroundImage = img;
            // The graphics object and both source images are disposed after drawing; the composed
            // image stays as the picture box background.
            g.Dispose();
            backImage.Dispose();
            overImage.Dispose();
        }

        /// <summary>
        /// Uses the smaller scale factor so the slide fits inside the box. For a 720 by 540 slide
        /// in 450 by 320: the width factor is 0.625 and the height factor about 0.593, giving 426
        /// by 320 with left offset (450-426)/2 = 12. The top is not adjusted.
        /// </summary>
        private void AlignSlideImageInPlayer(ref int overLeft, ref int overWidth, ref int overHeight)
        {
            var widthFactor = overWidth / this._mISlideWidth;
            var heightFactor = overHeight / this._mISlideHeight;

            var factor = heightFactor < widthFactor ? heightFactor : widthFactor;
            var initialOverwidth = overWidth;
            overWidth = (int)(this._mISlideWidth * factor);
            overHeight = (int)(this._mISlideHeight * factor);
            overLeft = overLeft + ((initialOverwidth - overWidth) / 2);
        }

        /// <summary>
        /// Reads the whole file into memory and builds the image from a MemoryStream. The file is
        /// closed when the using block ends, so it can be overwritten later, as bgSlide.jpg is on
        /// the next export. The memory stream is left open because the image reads from it for its
        /// lifetime.
        /// </summary>
        public static Image LoadImageFromFile(string fileName)
        {
            Image image;
            using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                var bitmapData = new byte[fs.Length];
                fs.Read(bitmapData, 0, bitmapData.Length);
                fs.Close();
                image = Image.FromStream(new MemoryStream(bitmapData));
            }
            GC.Collect();
            return image;
        }

        /// <summary>
        /// Exports the selected slide as a JPEG into the temp folder. When no slide range is
        /// selected, the selection call throws and slide 1 is used. Any other failure returns an
        /// empty string and leaves the slide dimensions and title unchanged.
        /// </summary>
        private String GetCurrentSlideImageFromPresentation()
        {
            if (!Directory.Exists(_mSTempFolderPath))
                Directory.CreateDirectory(_mSTempFolderPath);

            var bgImagePath = Path.Combine(_mSTempFolderPath, "bgSlide.jpg");

            try
            {
                int currSlideIndex; // Selected slide
                try
                {
                    currSlideIndex = PowerPointApp.ActiveWindow.Selection.SlideRange.SlideIndex;
                }
                catch (Exception)
                {
                    currSlideIndex = 1;
                }

                _mISlideHeight = PowerPointApp.ActivePresentation.SlideMaster.Height;
                _mISlideWidth = PowerPointApp.ActivePresentation.SlideMaster.Width;

                // The master's point dimensions are passed as the pixel width and height of the
                // exported image.
                PowerPointApp.ActivePresentation.Slides[currSlideIndex].Export(bgImagePath, ".jpg", (int)_mISlideWidth, (int)_mISlideHeight);

                _mSPresentationTitle = PowerPointApp.ActivePresentation.Name;
            }
            catch (Exception)
            {
                return "";
            }
            return bgImagePath;
        }

        private void SethfpDialogIcon()
        {
            // The icon is applied only if it exists under the install folder; otherwise the form
            // keeps its default icon.
            var dialogIconPath = Path.Combine(GetInstallFolderPath(), "Icon\\HTML5PointIcon.ico");
            if (File.Exists(dialogIconPath))
            {
                var icon = new Icon(dialogIconPath);
                Icon = icon;
            }
        }

        /// <summary>
        /// A 4-byte IntPtr means a 32-bit process, which reads the normal SOFTWARE key; a 64-bit
        /// process reads the Wow6432Node view instead. This returns null when the key or its
        /// InstallFolder value is missing; otherwise it appends the HTML5Point subfolder, so C:\X
        /// becomes C:\X\HTML5Point.
        /// </summary>
        private static String GetInstallFolderPath()
        {
            String installFolder = null;
            if (IntPtr.Size == 4)
            {
                var key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\ZendaVik\\HTML5Point");
                if (key != null)
                    installFolder = (string)key.GetValue("InstallFolder");
            }
            else
            {
                var key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\ZendaVik\\HTML5Point");
                if (key != null)
                    installFolder = (string)key.GetValue("InstallFolder");
            }
            if (installFolder != null)
                return Path.Combine(installFolder, "HTML5Point");
            return null;
        }

        private void SetDefaultOutputPath()
        {
            // Uses the user's Documents folder and creates the subfolder so the path always exists
            // afterwards.
            var defaultFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "HTML5Point");
            if (!Directory.Exists(defaultFolderPath))
            {
                Directory.CreateDirectory(defaultFolderPath);
            }
            txtOutputPath.Text = defaultFolderPath;

        }

        #endregion

        #region Output Methods

        #region Publish Methods


        /// <summary>
        /// Branches on the publish button caption set by ShowCtrlsInInterface. The non-upload
        /// branch relies on _outPutFileName already resolved by BtnPublishClick, because the
        /// converter form reads that field.
        /// </summary>
        public void StartPublishing()
        {
            if (btnPublish.Text == Resources.CONST_UPLOAD)
            {
                ConvertAndUpload();
            }
            else
            {
                var path = Path.Combine(txtOutputPath.Text, txtOutputFileName.Text + ".swf");
                ShowPowerPointToHtml5ConverterForm(path);
            }
        }

        /// <summary>
        /// The FTP branch wipes and recreates the TempUploadFiles staging folder and points the
        /// uploader at a subpath named after the output file. Since the folder was just emptied,
        /// GetOutputFileName finds no existing .html there and never prompts.
        /// </summary>
        private void ConvertAndUpload()
        {
            var fileToBePublished = "";
            if (GetOutputType(tabCtrlMainButtons.SelectedTabIndex) == OutPutType.SlideServe)
            {
                fileToBePublished = GetTempPublishFolder();
            }
            else if (GetOutputType(tabCtrlMainButtons.SelectedTabIndex) == OutPutType.Ftp)
            {
                var uploadPath = Path.Combine(_mSTempFolderPath, "TempUploadFiles");
                if (Directory.Exists(uploadPath))
                {
                    DeleteRecursiveFolder(uploadPath);
                }
                Directory.CreateDirectory(uploadPath);
                _ftpUploadFrm.SourcePath = Path.Combine(uploadPath, txtOutputFileName.Text);
                fileToBePublished = _ftpUploadFrm.SourcePath;

            }
            _outPutFileName = GetOutputFileName(fileToBePublished);
            ShowPowerPointToHtml5ConverterForm(fileToBePublished);

        }

        /// <summary>
        /// Depth first: subfolders are emptied before their parent. Attributes are reset to Normal
        /// so read-only files can be deleted, and the non-recursive Directory.Delete then works
        /// because the folder is already empty.
        /// </summary>
        private void DeleteRecursiveFolder(string pFolderPath)
        {
            foreach (var d in Directory.GetDirectories(pFolderPath))
            {
                DeleteRecursiveFolder(d);
            }

            var files = Directory.GetFiles(pFolderPath);
            foreach (var file in files)
            {
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }
            Directory.Delete(pFolderPath);
        }

        public String GetTempPublishFolder()
        {
            return _mSTempFolderPath;
        }

        #endregion

        #region Convert and Upload

        /// <summary>
        /// Returns at once when the output path is empty, meaning overwrite was declined. On OK:
        /// Computer shows a preview, Lms opens the output's parent folder, and Ftp runs the upload
        /// dialog. On Cancel, non-LMS output has its .html file and base folder removed, with
        /// errors ignored.
        /// </summary>
        public void ShowPowerPointToHtml5ConverterForm(String sOutPutPath)
        {
            if (_outPutFileName == "") return;
            DialogResult result;
            // An OS major version of 6 or higher runs the converter as a separate process; lower
            // versions use the in-process Converter dialog.
            if (Is64BitOperatingSystem())
            {
                result = ShowExeConversionDialog();
            }
            else
            {
                var powerPointToHtml5Converter = new Converter
                {
                    HfpSettings = _hfpSettings,
                    DemoVersion = DemoVersion,
                    OutputFileName = _outPutFileName,
                    OutputType = (Converter.OutPutType)_outPutType
                };
                result = powerPointToHtml5Converter.ShowDialog();
            }
            if (DialogResult.OK == result)
            {
                if (OutPutType.Computer == _outPutType)
                {
                    // The preview is given the saved output folder and the bare output name.
                    var preview = new Preview(_hfpSettings.General.OutputFolder, Path.GetFileNameWithoutExtension(_outPutFileName));
                    preview.ShowDialog();
                }
                else if (OutPutType.Lms == _outPutType)
                {
                    // The LMS result is shown by opening the parent folder of the output base
                    // path.
                    _outPutFileName = Path.GetDirectoryName(_outPutFileName);
                    MessageBox.Show(GeneralConstants.MsgConversionSuccess, "HTML5Point", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (_outPutFileName != null)
                    {
                        // With only a folder path as FileName and the default shell execution, the
                        // folder opens in the shell's file browser.
                        var folderPath = new Process();
                        folderPath.StartInfo.FileName = _outPutFileName;
                        folderPath.Start();
                    }
                }
                else if (OutPutType.Ftp == _outPutType)
                {
                    // None ends silently with no message; OK and every other result each show
                    // their own message.
                    DialogResult uploadResult = _ftpUploadFrm.ShowDialog();
                    if (uploadResult == DialogResult.OK)
                    {
                        MessageBox.Show(this, "Uploading has been completed successfully.", "HTML5Point", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (uploadResult == DialogResult.None)
                    {
                        return;
                    }
                    else
                    {
                        MessageBox.Show(GeneralConstants.MsgUploadingCanceled);
                    }
                }
            }
            else if (DialogResult.Cancel == result)
            {
                MessageBox.Show(GeneralConstants.MsgConversionCancelled, "HTML5Point", MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (OutPutType.Lms != _outPutType)
                {
                    try
                    {
                        // The .html file is deleted before the folder; both calls share one try
                        // block, so a failure on the file also skips the folder.
                        File.Delete(_outPutFileName + ".html");
                        Directory.Delete(_outPutFileName, true);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Starts the converter executable and blocks until it exits. Arguments are pipe-separated
        /// with a leading pipe, for example "|&lt;settings path&gt;|&lt;output
        /// base&gt;|True|Computer", and the enum is written by name. Exit code 1 maps to OK; any
        /// other code maps to Cancel.
        /// </summary>
        private DialogResult ShowExeConversionDialog()
        {
            var result = DialogResult.Cancel;
            var converterPath = Path.Combine(Common.GetSdkInstallPath(), "HTML5Point\\SupportFiles\\HTML5Point.exe");
            var exeConverter = new Process
            {
                StartInfo =
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    FileName = converterPath,
                    Arguments = "|" + _mSSettingsXmlPath + "|" + _outPutFileName + "|" + DemoVersion.ToString(CultureInfo.InvariantCulture) + "|" + _outPutType
                }
            };
            exeConverter.Start();
            exeConverter.WaitForInputIdle();
            exeConverter.WaitForExit();
            if (exeConverter.ExitCode == 1)
            {
                result = DialogResult.OK;
            }
            return result;
        }

        /// <summary>
        /// Only the major version is checked: 6.1 gives true and 5.1 gives false.
        /// </summary>
        private bool Is64BitOperatingSystem()
        {
            var osIs64 = Environment.OSVersion.Version.Major >= 6;
            return osIs64;
        }
        #endregion

        #endregion

        #region Login

        /// <summary>
        /// Non-FTP modes return true at once. For FTP it builds the uploader from the text boxes
        /// and logs in, passing the status label and progress spinner by reference. A result of 0
        /// resets the spinner and status, re-enables publishing and returns false. A WebException
        /// during login is shown to the user and also returns false.
        /// </summary>
        private bool CheckLoginAndConvert()
        {
            try
            {
                if (GetOutputType(tabCtrlMainButtons.SelectedTabIndex) == OutPutType.Ftp)
                {
                    _ftpUploadFrm = new Uploader
                    {
                        ServerUsername = txtFtpUserName.Text,
                        ServerPassword = txtFtpPassword.Text,
                        ServerHostAddress = txtFtpHostName.Text,
                        ServerHostFolder = txtFtpFolderName.Text,
                        ServerOutputFolder = txtOutputFileName.Text
                    };
                    try
                    {
                        if (_ftpUploadFrm.Login(ref lbStatus, ref circularProgress1) == 0)
                        {
                            circularProgress1.IsRunning = false;
                            lbStatus.Text = "";
                            btnPublish.Enabled = true;
                            return false;
                        }
                        btnPublish.Enabled = true;
                    }
                    catch (WebException wex)
                    {
                        lbStatus.Text = "";
                        circularProgress1.IsRunning = false;
                        MessageBox.Show(wex.Message, "HTML5Point", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }
            catch (WebException)
            {
                // A WebException raised outside the inner login block propagates to the caller;
                // every other exception turns into false.
                throw;
            }
            catch
            {
                return false;
            }
            return true;
        }

        #endregion

        #region Validation Methods
        /// <summary>
        /// Checks run in order and stop at the first failure, focusing the offending field.
        /// Non-word characters in the file name become underscores, so "My Deck-2" becomes
        /// "My_Deck_2" and the name never carries a dot or extension. The path check is skipped on
        /// the FTP tab because its group is disabled, which makes the child text box report Enabled
        /// as false.
        /// </summary>
        private bool ValidateControlValues()
        {
            if (txtOutputFileName.Text.Trim() == "" && txtOutputFileName.Visible)
            {
                MessageBox.Show("Please enter the output file name.", "HTML5Point", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtOutputFileName.Focus();
                return false;
            }

            txtOutputFileName.Text = Regex.Replace(txtOutputFileName.Text, @"\W", "_");

            if (txtOutputPath.Visible && txtOutputPath.Enabled && !Directory.Exists(txtOutputPath.Text))
            {
                MessageBox.Show("Please enter a valid output path.", "HTML5Point", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtOutputPath.Focus();
                return false;
            }

            // Percent signs and dots are removed from the path after the existence check.
            txtOutputPath.Text = Regex.Replace(txtOutputPath.Text, @"[%.]", string.Empty);

            if (GetOutputType(tabCtrlMainButtons.SelectedTabIndex) == OutPutType.Lms)
            {
                if (txtCourseTitle.Text.Trim() == "")
                {
                    MessageBox.Show("Please complete the LMS settings.", "HTML5Point", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    expandLMSPanel.Expanded = true;
                    txtCourseTitle.Focus();
                    return false;
                }
            }
            else if (GetOutputType(tabCtrlMainButtons.SelectedTabIndex) == OutPutType.Ftp)
            {
                // The FTP folder name is optional; host, user name and password must be non-blank.
                if (txtFtpHostName.Text.Trim() == "" || txtFtpUserName.Text.Trim() == "" || txtFtpPassword.Text.Trim() == "")
                {
                    MessageBox.Show("Please complete the FTP details.", "HTML5Point", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    expandFTPSettings.Expanded = true;
                    txtFtpHostName.Focus();
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region Common Methods

        /// <summary>
        /// Index 0 is My Computer, 1 is LMS and 2 is FTP; any other index falls back to Computer.
        /// </summary>
        private OutPutType GetOutputType(int index)
        {
            OutPutType o;
            switch (index)
            {
                case 0:
                    o = OutPutType.Computer;
                    break;
                case 1:
                    o = OutPutType.Lms;
                    break;
                case 2:
                    o = OutPutType.Ftp;
                    break;
                default:
                    o = OutPutType.Computer;
                    break;
            }
            return o;
        }

        /// <summary>
        /// Returns the output base path and checks for a marker file from an earlier run: base plus
        /// ".zip" for LMS, base plus ".html" by default. In the CD case the marker is an exe inside
        /// a folder beside the base, and the base moves into a freshly recreated temp CD folder.
        /// For example, "C:\Out\Deck" in the default case gives base C:\Out\Deck and marker
        /// C:\Out\Deck.html. Only an existing marker file triggers the prompt; an existing folder
        /// alone does not.
        /// </summary>
        private String GetOutputFileName(String outputPath)
        {

            var sOutputFolder = string.Empty;
            var sOutputFolderToBeDeleted = string.Empty;
            var fileDirectory = Path.GetDirectoryName(outputPath);
            var folderName = Path.GetFileNameWithoutExtension(outputPath);
            var fileName = Path.GetFileName(outputPath);

            #region Output Folder
            if (_outPutType == OutPutType.Lms)
            {
                if (fileDirectory != null && fileName != null)
                    sOutputFolder = Path.Combine(fileDirectory, fileName);
                sOutputFolderToBeDeleted = sOutputFolder + ".zip";
            }
            else if (_outPutType == OutPutType.Cd)
            {
                sOutputFolder = Path.Combine(_mSTempFolderPath, "CD");
                if (Directory.Exists(sOutputFolder))
                    Directory.Delete(sOutputFolder, true);
                Directory.CreateDirectory(sOutputFolder);

                if (fileName != null)
                    sOutputFolder = Path.Combine(sOutputFolder, fileName);
                if (fileDirectory != null && folderName != null)
                    sOutputFolderToBeDeleted = Path.Combine(fileDirectory, folderName);
                Directory.CreateDirectory(sOutputFolderToBeDeleted);
                sOutputFolderToBeDeleted = Path.Combine(sOutputFolderToBeDeleted, Path.GetFileNameWithoutExtension(outputPath) + ".exe");
            }
            else
            {
                if (fileDirectory != null && fileName != null)
                    sOutputFolder = Path.Combine(fileDirectory, fileName);
                sOutputFolderToBeDeleted = sOutputFolder + ".html";
            }

            if (File.Exists(sOutputFolderToBeDeleted))
            {
                if (DialogResult.No == MessageBox.Show("Selected location is not empty:\n" + Path.GetDirectoryName(sOutputFolderToBeDeleted) + "\n\nPublishing to this location may result in replacing of any existing files.\nDo you wish to continue?", "HTML5Point", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                    return "";
                try
                {
                    // Both the old output folder and its marker are removed. A deletion failure is
                    // reported, but the path is still returned and publishing continues.
                    Directory.Delete(sOutputFolder, true);
                    File.Delete(sOutputFolderToBeDeleted);
                }
                catch
                {
                    MessageBox.Show(GeneralConstants.MsgDeletionofPreviousConvertedFilesFailed, "HTML5Point", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            #endregion
            return sOutputFolder;
        }


        #endregion


        #endregion

        #region Designer

        /// <summary>
        /// Holds designer components such as styleManager1 so Dispose can release them together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.SuperTabStrip tabCtrlMainButtons;
        private DevComponents.DotNetBar.SuperTabItem tabCtrlMyComputer;
        private DevComponents.DotNetBar.SuperTabItem tabCtrlLMS;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnPublish;
        private DevComponents.DotNetBar.LabelX lbCurrentTabDescription;
        private DevComponents.DotNetBar.SuperTabItem tabCtrlFTP;
        private DevComponents.DotNetBar.SuperTabControl superTabControl1;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private DevComponents.DotNetBar.SuperTabItem General;
        private DevComponents.DotNetBar.ExpandablePanel expandLMSPanel;
        private DevComponents.DotNetBar.LabelX lbLessonTitle;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX lbKeyWord;
        private DevComponents.DotNetBar.Controls.TextBoxX txtCourseCreator;
        private DevComponents.DotNetBar.Controls.TextBoxX txtLessonTitle;
        private DevComponents.DotNetBar.Controls.TextBoxX txtCourseIdentifier;
        private DevComponents.DotNetBar.LabelX lbCourseCreator;
        private DevComponents.DotNetBar.Controls.TextBoxX txtKeyword;
        private DevComponents.DotNetBar.LabelX labelX17;
        private DevComponents.DotNetBar.Controls.TextBoxX txtCourseDescription;
        private DevComponents.DotNetBar.LabelX labelX18;
        private DevComponents.DotNetBar.LabelX labelX20;
        private DevComponents.DotNetBar.Controls.TextBoxX txtCourseTitle;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbCourseType;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem5;
        private DevComponents.DotNetBar.ExpandablePanel expandFTPSettings;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX labelX14;
        private DevComponents.DotNetBar.Controls.TextBoxX txtFtpHostName;
        private DevComponents.DotNetBar.LabelX labelX32;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel8;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxEnableEmbedFont;
        private System.Windows.Forms.Label lbColor;
        private System.Windows.Forms.Label label1;
        private DevComponents.DotNetBar.ColorPickerButton bgColorPicker;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.Controls.GroupPanel gbxOutputFolder;
        private DevComponents.DotNetBar.Controls.GroupPanel gbxOutputPath;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.ButtonX btnBrowseOutputPath;
        private DevComponents.DotNetBar.Controls.TextBoxX txtOutputPath;
        private DevComponents.DotNetBar.Controls.TextBoxX txtOutputFileName;
        private DevComponents.DotNetBar.LabelX labelX16;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        /// <summary>
        /// The designer sets a minimum of 10 and an initial value of 75, which the label text
        /// mirrors.
        /// </summary>
        private DevComponents.DotNetBar.Controls.Slider tbrImageQuality;
        private DevComponents.DotNetBar.LabelX lbJpegQuality;
        private DevComponents.DotNetBar.SuperTabItem Advanced;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel6;
        private DevComponents.DotNetBar.ButtonX buttonX4;
        private System.Windows.Forms.PictureBox pbxPlayerImage;
        private System.Windows.Forms.PictureBox pbxMainTitleBanner;
        private System.Windows.Forms.Label lbStatus;
        private DevComponents.DotNetBar.Controls.CircularProgress circularProgress1;
        /// <summary>
        /// Its only wiring is DoWork; no completion or progress handler is attached.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private DevComponents.DotNetBar.Controls.TextBoxX txtFtpUserName;
        private DevComponents.DotNetBar.Controls.TextBoxX txtFtpPassword;
        private DevComponents.DotNetBar.Controls.TextBoxX txtFtpFolderName;
        private DevComponents.DotNetBar.LabelX labelX31;
        private DevComponents.DotNetBar.LabelX labelX2;
        public DevComponents.DotNetBar.StyleManager styleManager1;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbFitToWindow;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.Controls.TextBoxX txtOutputScale;
        private DevComponents.DotNetBar.Controls.TextBoxX txtOutputHeight;
        private DevComponents.DotNetBar.Controls.TextBoxX txtOutputWidth;

        /// <summary>
        /// Builds the layout and wires the events used above. Publish is the AcceptButton, so Enter
        /// triggers BtnPublishClick. Close is the CancelButton with a Cancel result, so Escape
        /// closes the dialog with Cancel. The LMS and FTP panels start hidden, matching tab index
        /// 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevComponents.DotNetBar.Rendering.SuperTabItemColorTable superTabItemColorTable1 = new DevComponents.DotNetBar.Rendering.SuperTabItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabColorStates superTabColorStates1 = new DevComponents.DotNetBar.Rendering.SuperTabColorStates();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable1 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable1 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable2 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable2 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemColorTable superTabItemColorTable2 = new DevComponents.DotNetBar.Rendering.SuperTabItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabColorStates superTabColorStates2 = new DevComponents.DotNetBar.Rendering.SuperTabColorStates();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable3 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable3 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable4 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable4 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemColorTable superTabItemColorTable3 = new DevComponents.DotNetBar.Rendering.SuperTabItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabColorStates superTabColorStates3 = new DevComponents.DotNetBar.Rendering.SuperTabColorStates();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable5 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable5 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable6 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable6 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable superTabPanelColorTable1 = new DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable superTabPanelItemColorTable1 = new DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemColorTable superTabItemColorTable4 = new DevComponents.DotNetBar.Rendering.SuperTabItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabColorStates superTabColorStates4 = new DevComponents.DotNetBar.Rendering.SuperTabColorStates();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable7 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable8 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable9 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable10 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable superTabPanelColorTable2 = new DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable superTabPanelItemColorTable2 = new DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Html5PointInterface));
            DevComponents.DotNetBar.Rendering.SuperTabItemColorTable superTabItemColorTable5 = new DevComponents.DotNetBar.Rendering.SuperTabItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabColorStates superTabColorStates5 = new DevComponents.DotNetBar.Rendering.SuperTabColorStates();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable11 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable12 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable13 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable14 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.tabCtrlMainButtons = new DevComponents.DotNetBar.SuperTabStrip();
            this.tabCtrlMyComputer = new DevComponents.DotNetBar.SuperTabItem();
            this.tabCtrlLMS = new DevComponents.DotNetBar.SuperTabItem();
            this.tabCtrlFTP = new DevComponents.DotNetBar.SuperTabItem();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.lbStatus = new System.Windows.Forms.Label();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnPublish = new DevComponents.DotNetBar.ButtonX();
            this.lbCurrentTabDescription = new DevComponents.DotNetBar.LabelX();
            this.superTabControl1 = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.txtOutputScale = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtOutputHeight = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtOutputWidth = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.cbFitToWindow = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.tbrImageQuality = new DevComponents.DotNetBar.Controls.Slider();
            this.lbJpegQuality = new DevComponents.DotNetBar.LabelX();
            this.Advanced = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.expandFTPSettings = new DevComponents.DotNetBar.ExpandablePanel();
            this.txtFtpUserName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtFtpPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.txtFtpFolderName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX31 = new DevComponents.DotNetBar.LabelX();
            this.txtFtpHostName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX32 = new DevComponents.DotNetBar.LabelX();
            this.expandLMSPanel = new DevComponents.DotNetBar.ExpandablePanel();
            this.lbLessonTitle = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.lbKeyWord = new DevComponents.DotNetBar.LabelX();
            this.txtCourseCreator = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtLessonTitle = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtCourseIdentifier = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lbCourseCreator = new DevComponents.DotNetBar.LabelX();
            this.txtKeyword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX17 = new DevComponents.DotNetBar.LabelX();
            this.txtCourseDescription = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX18 = new DevComponents.DotNetBar.LabelX();
            this.labelX20 = new DevComponents.DotNetBar.LabelX();
            this.txtCourseTitle = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.cmbCourseType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.groupPanel6 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.buttonX4 = new DevComponents.DotNetBar.ButtonX();
            this.pbxPlayerImage = new System.Windows.Forms.PictureBox();
            this.groupPanel8 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbxEnableEmbedFont = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lbColor = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.bgColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.gbxOutputFolder = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gbxOutputPath = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.btnBrowseOutputPath = new DevComponents.DotNetBar.ButtonX();
            this.txtOutputPath = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtOutputFileName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX16 = new DevComponents.DotNetBar.LabelX();
            this.General = new DevComponents.DotNetBar.SuperTabItem();
            this.pbxMainTitleBanner = new System.Windows.Forms.PictureBox();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtrlMainButtons)).BeginInit();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).BeginInit();
            this.superTabControl1.SuspendLayout();
            this.superTabControlPanel2.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.superTabControlPanel1.SuspendLayout();
            this.expandFTPSettings.SuspendLayout();
            this.expandLMSPanel.SuspendLayout();
            this.groupPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPlayerImage)).BeginInit();
            this.groupPanel8.SuspendLayout();
            this.gbxOutputFolder.SuspendLayout();
            this.gbxOutputPath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxMainTitleBanner)).BeginInit();
            this.SuspendLayout();
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = (DevComponents.DotNetBar.eStyle)5;
            // 
            // tabCtrlMainButtons
            // 
            this.tabCtrlMainButtons.AutoSelectAttachedControl = false;
            this.tabCtrlMainButtons.BackgroundStyle.Class = "";
            this.tabCtrlMainButtons.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tabCtrlMainButtons.ContainerControlProcessDialogKey = true;
            this.tabCtrlMainButtons.ControlBox.CloseBox.Name = "";
            this.tabCtrlMainButtons.ControlBox.MenuBox.Name = "";
            this.tabCtrlMainButtons.ControlBox.Name = "";
            this.tabCtrlMainButtons.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabCtrlMainButtons.ControlBox.MenuBox,
            this.tabCtrlMainButtons.ControlBox.CloseBox});
            this.tabCtrlMainButtons.ControlBox.Visible = false;
            this.tabCtrlMainButtons.FixedTabSize = new System.Drawing.Size(210, 65);
            this.tabCtrlMainButtons.Location = new System.Drawing.Point(0, 86);
            this.tabCtrlMainButtons.Name = "tabCtrlMainButtons";
            this.tabCtrlMainButtons.ReorderTabsEnabled = false;
            this.tabCtrlMainButtons.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabCtrlMainButtons.SelectedTabIndex = 0;
            this.tabCtrlMainButtons.ShowToolTips = false;
            this.tabCtrlMainButtons.Size = new System.Drawing.Size(212, 404);
            this.tabCtrlMainButtons.TabAlignment = (DevComponents.DotNetBar.eTabStripAlignment)0;
            this.tabCtrlMainButtons.TabCloseButtonHot = null;
            this.tabCtrlMainButtons.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabCtrlMainButtons.TabHorizontalSpacing = 25;
            this.tabCtrlMainButtons.TabIndex = 59;
            this.tabCtrlMainButtons.TabLayoutType = (DevComponents.DotNetBar.eSuperTabLayoutType)2;
            this.tabCtrlMainButtons.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabCtrlMyComputer,
            this.tabCtrlLMS,
            this.tabCtrlFTP});
            this.tabCtrlMainButtons.TabStyle = (DevComponents.DotNetBar.eSuperTabStyle)5;
            this.tabCtrlMainButtons.TabVerticalSpacing = 0;
            this.tabCtrlMainButtons.Text = "superTabStrip1";
            this.tabCtrlMainButtons.ItemClick += new System.EventHandler(this.TabCtrlMainButtonsItemClick);
            // 
            // tabCtrlMyComputer
            // 
            this.tabCtrlMyComputer.GlobalItem = false;
            this.tabCtrlMyComputer.Image = Resources._01;
            this.tabCtrlMyComputer.Name = "tabCtrlMyComputer";
            superTabLinearGradientColorTable1.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.GhostWhite,
            System.Drawing.Color.GhostWhite};
            superTabItemStateColorTable1.Background = superTabLinearGradientColorTable1;
            superTabColorStates1.Selected = superTabItemStateColorTable1;
            superTabLinearGradientColorTable2.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.GhostWhite,
            System.Drawing.Color.GhostWhite};
            superTabItemStateColorTable2.Background = superTabLinearGradientColorTable2;
            superTabColorStates1.SelectedMouseOver = superTabItemStateColorTable2;
            superTabItemColorTable1.Default = superTabColorStates1;
            this.tabCtrlMyComputer.TabColor = superTabItemColorTable1;
            this.tabCtrlMyComputer.Text = "My Computer";
            this.tabCtrlMyComputer.Click += new System.EventHandler(this.TabCtrlMyComputerClick);
            // 
            // tabCtrlLMS
            // 
            this.tabCtrlLMS.GlobalItem = false;
            this.tabCtrlLMS.Image = Resources._03;
            this.tabCtrlLMS.Name = "tabCtrlLMS";
            superTabLinearGradientColorTable3.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.GhostWhite,
            System.Drawing.Color.GhostWhite};
            superTabItemStateColorTable3.Background = superTabLinearGradientColorTable3;
            superTabColorStates2.Selected = superTabItemStateColorTable3;
            superTabLinearGradientColorTable4.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.GhostWhite,
            System.Drawing.Color.GhostWhite};
            superTabItemStateColorTable4.Background = superTabLinearGradientColorTable4;
            superTabColorStates2.SelectedMouseOver = superTabItemStateColorTable4;
            superTabItemColorTable2.Default = superTabColorStates2;
            this.tabCtrlLMS.TabColor = superTabItemColorTable2;
            this.tabCtrlLMS.Text = "LMS";
            this.tabCtrlLMS.Click += new System.EventHandler(this.TabCtrlLmsClick);
            // 
            // tabCtrlFTP
            // 
            this.tabCtrlFTP.GlobalItem = false;
            this.tabCtrlFTP.Image = Resources._05;
            this.tabCtrlFTP.Name = "tabCtrlFTP";
            superTabLinearGradientColorTable5.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.GhostWhite,
            System.Drawing.Color.GhostWhite};
            superTabItemStateColorTable5.Background = superTabLinearGradientColorTable5;
            superTabColorStates3.Selected = superTabItemStateColorTable5;
            superTabLinearGradientColorTable6.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.GhostWhite,
            System.Drawing.Color.GhostWhite};
            superTabItemStateColorTable6.Background = superTabLinearGradientColorTable6;
            superTabColorStates3.SelectedMouseOver = superTabItemStateColorTable6;
            superTabItemColorTable3.Default = superTabColorStates3;
            this.tabCtrlFTP.TabColor = superTabItemColorTable3;
            this.tabCtrlFTP.Text = "FTP";
            this.tabCtrlFTP.Click += new System.EventHandler(this.TabCtrlFtpClick);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.circularProgress1);
            this.panelEx1.Controls.Add(this.lbStatus);
            this.panelEx1.Controls.Add(this.labelX5);
            this.panelEx1.Controls.Add(this.btnCancel);
            this.panelEx1.Controls.Add(this.btnPublish);
            this.panelEx1.Location = new System.Drawing.Point(0, 486);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(706, 48);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)51;
            this.panelEx1.Style.BackColor2.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)52;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)53;
            this.panelEx1.Style.ForeColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)54;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 60;
            // 
            // circularProgress1
            // 
            this.circularProgress1.BackgroundStyle.Class = "";
            this.circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.circularProgress1.FocusCuesEnabled = false;
            this.circularProgress1.Location = new System.Drawing.Point(506, 13);
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.Size = new System.Drawing.Size(26, 23);
            this.circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.circularProgress1.TabIndex = 14;
            this.circularProgress1.TabStop = false;
            // 
            // lbStatus
            // 
            this.lbStatus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbStatus.Location = new System.Drawing.Point(161, 17);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbStatus.Size = new System.Drawing.Size(336, 20);
            this.lbStatus.TabIndex = 13;
            // 
            // labelX5
            // 
            this.labelX5.BackgroundStyle.Class = "";
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.ForeColor = System.Drawing.Color.Gray;
            this.labelX5.Location = new System.Drawing.Point(16, 12);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(122, 27);
            this.labelX5.TabIndex = 12;
            this.labelX5.Text = "ZendaVik, Inc.";
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(620, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 32);
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Close";
            // 
            // btnPublish
            // 
            this.btnPublish.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPublish.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnPublish.Location = new System.Drawing.Point(537, 8);
            this.btnPublish.Name = "btnPublish";
            this.btnPublish.Size = new System.Drawing.Size(75, 32);
            this.btnPublish.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnPublish.TabIndex = 0;
            this.btnPublish.Text = "Publish";
            this.btnPublish.Click += new System.EventHandler(this.BtnPublishClick);
            // 
            // lbCurrentTabDescription
            // 
            this.lbCurrentTabDescription.BackColor = System.Drawing.Color.Transparent;
            this.lbCurrentTabDescription.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lbCurrentTabDescription.BackgroundStyle.BackColor = System.Drawing.Color.Transparent;
            this.lbCurrentTabDescription.BackgroundStyle.BackColor2 = System.Drawing.Color.Transparent;
            this.lbCurrentTabDescription.BackgroundStyle.BackColorGradientAngle = 10;
            this.lbCurrentTabDescription.BackgroundStyle.Class = "";
            this.lbCurrentTabDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbCurrentTabDescription.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCurrentTabDescription.ForeColor = System.Drawing.Color.DarkBlue;
            this.lbCurrentTabDescription.Location = new System.Drawing.Point(211, 100);
            this.lbCurrentTabDescription.Name = "lbCurrentTabDescription";
            this.lbCurrentTabDescription.PaddingLeft = 10;
            this.lbCurrentTabDescription.Size = new System.Drawing.Size(374, 21);
            this.lbCurrentTabDescription.TabIndex = 0;
            this.lbCurrentTabDescription.Text = "Publish Presentation to My Computer";
            // 
            // superTabControl1
            // 
            this.superTabControl1.BackColor = System.Drawing.Color.Transparent;
            this.superTabControl1.ControlBox.CloseBox.Name = "";
            this.superTabControl1.ControlBox.MenuBox.Name = "";
            this.superTabControl1.ControlBox.Name = "";
            this.superTabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControl1.ControlBox.MenuBox,
            this.superTabControl1.ControlBox.CloseBox});
            this.superTabControl1.ControlBox.Visible = false;
            this.superTabControl1.Controls.Add(this.superTabControlPanel2);
            this.superTabControl1.Controls.Add(this.superTabControlPanel1);
            this.superTabControl1.Location = new System.Drawing.Point(222, 131);
            this.superTabControl1.Name = "superTabControl1";
            this.superTabControl1.ReorderTabsEnabled = false;
            this.superTabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.superTabControl1.SelectedTabIndex = 0;
            this.superTabControl1.Size = new System.Drawing.Size(472, 346);
            this.superTabControl1.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.superTabControl1.TabIndex = 0;
            this.superTabControl1.TabLayoutType = (DevComponents.DotNetBar.eSuperTabLayoutType)1;
            this.superTabControl1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.General,
            this.Advanced});
            this.superTabControl1.TabStyle = (DevComponents.DotNetBar.eSuperTabStyle)3;
            this.superTabControl1.Text = "superTabControl1";
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.groupPanel2);
            this.superTabControlPanel2.Controls.Add(this.groupPanel1);
            this.superTabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel2.Location = new System.Drawing.Point(0, 26);
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            superTabPanelItemColorTable1.OuterBorder = System.Drawing.Color.LightGray;
            superTabPanelColorTable1.Default = superTabPanelItemColorTable1;
            this.superTabControlPanel2.PanelColor = superTabPanelColorTable1;
            this.superTabControlPanel2.Size = new System.Drawing.Size(472, 320);
            this.superTabControlPanel2.TabIndex = 0;
            this.superTabControlPanel2.TabItem = this.Advanced;
            this.superTabControlPanel2.Text = " ";
            // 
            // groupPanel2
            // 
            this.groupPanel2.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel2.CanvasColor = System.Drawing.Color.Transparent;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.txtOutputScale);
            this.groupPanel2.Controls.Add(this.txtOutputHeight);
            this.groupPanel2.Controls.Add(this.txtOutputWidth);
            this.groupPanel2.Controls.Add(this.cbFitToWindow);
            this.groupPanel2.Controls.Add(this.labelX3);
            this.groupPanel2.Controls.Add(this.labelX6);
            this.groupPanel2.Controls.Add(this.labelX8);
            this.groupPanel2.Controls.Add(this.labelX11);
            this.groupPanel2.Controls.Add(this.labelX10);
            this.groupPanel2.DrawTitleBox = false;
            this.groupPanel2.Location = new System.Drawing.Point(11, 83);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(451, 100);
            this.groupPanel2.Style.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel2.Style.BackColor2 = System.Drawing.Color.Transparent;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)49;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.Class = "";
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)54;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel2.StyleMouseDown.Class = "";
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.StyleMouseOver.Class = "";
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.TabIndex = 1;
            this.groupPanel2.Text = "Output Settings";
            // 
            // txtOutputScale
            // 
            this.txtOutputScale.Border.Class = "TextBoxBorder";
            this.txtOutputScale.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtOutputScale.Location = new System.Drawing.Point(235, 37);
            this.txtOutputScale.Name = "txtOutputScale";
            this.txtOutputScale.Size = new System.Drawing.Size(31, 20);
            this.txtOutputScale.TabIndex = 12;
            this.txtOutputScale.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtOutputScaleKeyPress);
            this.txtOutputScale.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TxtOutputScaleKeyUp);
            // 
            // txtOutputHeight
            // 
            this.txtOutputHeight.Border.Class = "TextBoxBorder";
            this.txtOutputHeight.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtOutputHeight.Location = new System.Drawing.Point(112, 38);
            this.txtOutputHeight.Name = "txtOutputHeight";
            this.txtOutputHeight.Size = new System.Drawing.Size(37, 20);
            this.txtOutputHeight.TabIndex = 11;
            this.txtOutputHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtOutputHeightKeyPress);
            this.txtOutputHeight.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TxtOutputHeightKeyUp);
            // 
            // txtOutputWidth
            // 
            this.txtOutputWidth.Border.Class = "TextBoxBorder";
            this.txtOutputWidth.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtOutputWidth.Location = new System.Drawing.Point(50, 38);
            this.txtOutputWidth.Name = "txtOutputWidth";
            this.txtOutputWidth.Size = new System.Drawing.Size(37, 20);
            this.txtOutputWidth.TabIndex = 10;
            this.txtOutputWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtOutputWidthKeyPress);
            this.txtOutputWidth.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TxtOutputWidthKeyUp);
            // 
            // cbFitToWindow
            // 
            this.cbFitToWindow.BackgroundStyle.Class = "";
            this.cbFitToWindow.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbFitToWindow.Location = new System.Drawing.Point(15, 7);
            this.cbFitToWindow.Name = "cbFitToWindow";
            this.cbFitToWindow.Size = new System.Drawing.Size(100, 23);
            this.cbFitToWindow.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbFitToWindow.TabIndex = 0;
            this.cbFitToWindow.Text = "Fit to window";
            // 
            // labelX3
            // 
            this.labelX3.AutoSize = true;
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(19, 40);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(27, 15);
            this.labelX3.TabIndex = 3;
            this.labelX3.Text = "Size:";
            // 
            // labelX6
            // 
            this.labelX6.AutoSize = true;
            this.labelX6.BackgroundStyle.Class = "";
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(97, 40);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(10, 15);
            this.labelX6.TabIndex = 5;
            this.labelX6.Text = "X";
            // 
            // labelX8
            // 
            this.labelX8.AutoSize = true;
            this.labelX8.BackgroundStyle.Class = "";
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(203, 40);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(31, 15);
            this.labelX8.TabIndex = 7;
            this.labelX8.Text = "Ratio:";
            // 
            // labelX11
            // 
            this.labelX11.AutoSize = true;
            this.labelX11.BackgroundStyle.Class = "";
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.Location = new System.Drawing.Point(270, 40);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(12, 15);
            this.labelX11.TabIndex = 9;
            this.labelX11.Text = "%";
            // 
            // labelX10
            // 
            this.labelX10.AutoSize = true;
            this.labelX10.BackgroundStyle.Class = "";
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(155, 40);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(32, 15);
            this.labelX10.TabIndex = 8;
            this.labelX10.Text = "Pixels";
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel1.CanvasColor = System.Drawing.Color.Transparent;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.tbrImageQuality);
            this.groupPanel1.Controls.Add(this.lbJpegQuality);
            this.groupPanel1.DrawTitleBox = false;
            this.groupPanel1.Location = new System.Drawing.Point(11, 2);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(451, 79);
            this.groupPanel1.Style.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel1.Style.BackColor2 = System.Drawing.Color.Transparent;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)49;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.Class = "";
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)54;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.Class = "";
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.Class = "";
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 0;
            this.groupPanel1.Text = "Media Quality";
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(15, 12);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 23);
            this.labelX2.TabIndex = 24;
            this.labelX2.Text = "Image quality:";
            // 
            // tbrImageQuality
            // 
            this.tbrImageQuality.BackgroundStyle.Class = "";
            this.tbrImageQuality.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbrImageQuality.FocusCuesEnabled = false;
            this.tbrImageQuality.LabelPosition = (DevComponents.DotNetBar.eSliderLabelPosition)2;
            this.tbrImageQuality.LabelWidth = 80;
            this.tbrImageQuality.Location = new System.Drawing.Point(121, -4);
            this.tbrImageQuality.Minimum = 10;
            this.tbrImageQuality.Name = "tbrImageQuality";
            this.tbrImageQuality.Size = new System.Drawing.Size(281, 40);
            this.tbrImageQuality.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tbrImageQuality.TabIndex = 0;
            this.tbrImageQuality.TabStop = false;
            this.tbrImageQuality.TrackMarker = false;
            this.tbrImageQuality.Value = 75;
            this.tbrImageQuality.ValueChanged += new System.EventHandler(this.TbrImageQualityValueChanged);
            // 
            // lbJpegQuality
            // 
            this.lbJpegQuality.BackgroundStyle.Class = "";
            this.lbJpegQuality.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbJpegQuality.Location = new System.Drawing.Point(408, 12);
            this.lbJpegQuality.Name = "lbJpegQuality";
            this.lbJpegQuality.Size = new System.Drawing.Size(34, 21);
            this.lbJpegQuality.TabIndex = 20;
            this.lbJpegQuality.Text = "75%";
            // 
            // Advanced
            // 
            this.Advanced.AttachedControl = this.superTabControlPanel2;
            this.Advanced.CanCustomize = false;
            this.Advanced.GlobalItem = false;
            this.Advanced.Name = "Advanced";
            superTabItemStateColorTable7.OuterBorder = System.Drawing.Color.LightGray;
            superTabColorStates4.MouseOver = superTabItemStateColorTable7;
            superTabItemStateColorTable8.OuterBorder = System.Drawing.Color.LightGray;
            superTabColorStates4.Normal = superTabItemStateColorTable8;
            superTabItemStateColorTable9.OuterBorder = System.Drawing.Color.LightGray;
            superTabColorStates4.Selected = superTabItemStateColorTable9;
            superTabItemStateColorTable10.OuterBorder = System.Drawing.Color.LightGray;
            superTabColorStates4.SelectedMouseOver = superTabItemStateColorTable10;
            superTabItemColorTable4.Default = superTabColorStates4;
            this.Advanced.TabColor = superTabItemColorTable4;
            this.Advanced.Text = "Advanced";
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.Controls.Add(this.expandFTPSettings);
            this.superTabControlPanel1.Controls.Add(this.expandLMSPanel);
            this.superTabControlPanel1.Controls.Add(this.groupPanel6);
            this.superTabControlPanel1.Controls.Add(this.groupPanel8);
            this.superTabControlPanel1.Controls.Add(this.gbxOutputFolder);
            this.superTabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel1.Location = new System.Drawing.Point(0, 25);
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            superTabPanelItemColorTable2.OuterBorder = System.Drawing.Color.LightGray;
            superTabPanelColorTable2.Default = superTabPanelItemColorTable2;
            this.superTabControlPanel1.PanelColor = superTabPanelColorTable2;
            this.superTabControlPanel1.Size = new System.Drawing.Size(472, 321);
            this.superTabControlPanel1.TabIndex = 1;
            this.superTabControlPanel1.TabItem = this.General;
            // 
            // expandFTPSettings
            // 
            this.expandFTPSettings.CanvasColor = System.Drawing.SystemColors.Control;
            this.expandFTPSettings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.expandFTPSettings.Controls.Add(this.txtFtpUserName);
            this.expandFTPSettings.Controls.Add(this.txtFtpPassword);
            this.expandFTPSettings.Controls.Add(this.labelX9);
            this.expandFTPSettings.Controls.Add(this.labelX14);
            this.expandFTPSettings.Controls.Add(this.txtFtpFolderName);
            this.expandFTPSettings.Controls.Add(this.labelX31);
            this.expandFTPSettings.Controls.Add(this.txtFtpHostName);
            this.expandFTPSettings.Controls.Add(this.labelX32);
            this.expandFTPSettings.DialogResult = System.Windows.Forms.DialogResult.No;
            this.expandFTPSettings.Expanded = false;
            this.expandFTPSettings.ExpandedBounds = new System.Drawing.Rectangle(102, 87, 349, 179);
            this.expandFTPSettings.ExpandOnTitleClick = true;
            this.expandFTPSettings.Location = new System.Drawing.Point(102, 87);
            this.expandFTPSettings.Name = "expandFTPSettings";
            this.expandFTPSettings.Size = new System.Drawing.Size(349, 30);
            this.expandFTPSettings.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.expandFTPSettings.Style.BackColor1.Color = System.Drawing.Color.White;
            this.expandFTPSettings.Style.BackColor2.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)52;
            this.expandFTPSettings.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expandFTPSettings.Style.BorderColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)8;
            this.expandFTPSettings.Style.ForeColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)40;
            this.expandFTPSettings.Style.GradientAngle = 90;
            this.expandFTPSettings.TabIndex = 3;
            this.expandFTPSettings.TitleHeight = 30;
            this.expandFTPSettings.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.expandFTPSettings.TitleStyle.BackColor1.Color = System.Drawing.Color.White;
            this.expandFTPSettings.TitleStyle.BackColor2.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)52;
            this.expandFTPSettings.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expandFTPSettings.TitleStyle.BorderColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)53;
            this.expandFTPSettings.TitleStyle.ForeColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)54;
            this.expandFTPSettings.TitleStyle.GradientAngle = 90;
            this.expandFTPSettings.TitleText = "Edit FTP Settings";
            this.expandFTPSettings.Visible = false;
            // 
            // txtFtpUserName
            // 
            this.txtFtpUserName.Border.Class = "TextBoxBorder";
            this.txtFtpUserName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtFtpUserName.Location = new System.Drawing.Point(91, 111);
            this.txtFtpUserName.Name = "txtFtpUserName";
            this.txtFtpUserName.Size = new System.Drawing.Size(242, 20);
            this.txtFtpUserName.TabIndex = 2;
            this.txtFtpUserName.WatermarkText = "Enter username";
            // 
            // txtFtpPassword
            // 
            this.txtFtpPassword.Border.Class = "TextBoxBorder";
            this.txtFtpPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtFtpPassword.Location = new System.Drawing.Point(91, 144);
            this.txtFtpPassword.Name = "txtFtpPassword";
            this.txtFtpPassword.PasswordChar = '*';
            this.txtFtpPassword.Size = new System.Drawing.Size(242, 20);
            this.txtFtpPassword.TabIndex = 3;
            this.txtFtpPassword.WatermarkText = "Enter password";
            // 
            // labelX9
            // 
            this.labelX9.BackgroundStyle.Class = "";
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Location = new System.Drawing.Point(12, 143);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(69, 20);
            this.labelX9.TabIndex = 8;
            this.labelX9.Text = "Password:";
            // 
            // labelX14
            // 
            this.labelX14.BackgroundStyle.Class = "";
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX14.Location = new System.Drawing.Point(12, 110);
            this.labelX14.Name = "labelX14";
            this.labelX14.Size = new System.Drawing.Size(77, 20);
            this.labelX14.TabIndex = 10;
            this.labelX14.Text = "Username:";
            // 
            // txtFtpFolderName
            // 
            this.txtFtpFolderName.Border.Class = "TextBoxBorder";
            this.txtFtpFolderName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtFtpFolderName.Location = new System.Drawing.Point(91, 77);
            this.txtFtpFolderName.Name = "txtFtpFolderName";
            this.txtFtpFolderName.Size = new System.Drawing.Size(242, 20);
            this.txtFtpFolderName.TabIndex = 1;
            this.txtFtpFolderName.WatermarkText = "Enter server folder name (optional)";
            // 
            // labelX31
            // 
            this.labelX31.BackgroundStyle.Class = "";
            this.labelX31.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX31.Location = new System.Drawing.Point(12, 76);
            this.labelX31.Name = "labelX31";
            this.labelX31.Size = new System.Drawing.Size(77, 20);
            this.labelX31.TabIndex = 8;
            this.labelX31.Text = "Folder name:";
            // 
            // txtFtpHostName
            // 
            this.txtFtpHostName.Border.Class = "TextBoxBorder";
            this.txtFtpHostName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtFtpHostName.Location = new System.Drawing.Point(91, 45);
            this.txtFtpHostName.Name = "txtFtpHostName";
            this.txtFtpHostName.Size = new System.Drawing.Size(242, 20);
            this.txtFtpHostName.TabIndex = 0;
            this.txtFtpHostName.WatermarkText = "www.<Your domain>.com";
            // 
            // labelX32
            // 
            this.labelX32.BackgroundStyle.Class = "";
            this.labelX32.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX32.Location = new System.Drawing.Point(12, 44);
            this.labelX32.Name = "labelX32";
            this.labelX32.Size = new System.Drawing.Size(77, 20);
            this.labelX32.TabIndex = 6;
            this.labelX32.Text = "Host name:";
            // 
            // expandLMSPanel
            // 
            this.expandLMSPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.expandLMSPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.expandLMSPanel.Controls.Add(this.lbLessonTitle);
            this.expandLMSPanel.Controls.Add(this.labelX7);
            this.expandLMSPanel.Controls.Add(this.lbKeyWord);
            this.expandLMSPanel.Controls.Add(this.txtCourseCreator);
            this.expandLMSPanel.Controls.Add(this.txtLessonTitle);
            this.expandLMSPanel.Controls.Add(this.txtCourseIdentifier);
            this.expandLMSPanel.Controls.Add(this.lbCourseCreator);
            this.expandLMSPanel.Controls.Add(this.txtKeyword);
            this.expandLMSPanel.Controls.Add(this.labelX17);
            this.expandLMSPanel.Controls.Add(this.txtCourseDescription);
            this.expandLMSPanel.Controls.Add(this.labelX18);
            this.expandLMSPanel.Controls.Add(this.labelX20);
            this.expandLMSPanel.Controls.Add(this.txtCourseTitle);
            this.expandLMSPanel.Controls.Add(this.cmbCourseType);
            this.expandLMSPanel.DialogResult = System.Windows.Forms.DialogResult.No;
            this.expandLMSPanel.Expanded = false;
            this.expandLMSPanel.ExpandedBounds = new System.Drawing.Rectangle(102, 87, 349, 205);
            this.expandLMSPanel.ExpandOnTitleClick = true;
            this.expandLMSPanel.Location = new System.Drawing.Point(102, 87);
            this.expandLMSPanel.Name = "expandLMSPanel";
            this.expandLMSPanel.Size = new System.Drawing.Size(349, 30);
            this.expandLMSPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.expandLMSPanel.Style.BackColor1.Color = System.Drawing.Color.White;
            this.expandLMSPanel.Style.BackColor2.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)52;
            this.expandLMSPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expandLMSPanel.Style.BorderColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)8;
            this.expandLMSPanel.Style.ForeColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)40;
            this.expandLMSPanel.Style.GradientAngle = 90;
            this.expandLMSPanel.TabIndex = 3;
            this.expandLMSPanel.TitleHeight = 30;
            this.expandLMSPanel.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.expandLMSPanel.TitleStyle.BackColor1.Color = System.Drawing.Color.White;
            this.expandLMSPanel.TitleStyle.BackColor2.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)52;
            this.expandLMSPanel.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expandLMSPanel.TitleStyle.BorderColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)53;
            this.expandLMSPanel.TitleStyle.ForeColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)54;
            this.expandLMSPanel.TitleStyle.GradientAngle = 90;
            this.expandLMSPanel.TitleText = "Edit LMS Settings";
            this.expandLMSPanel.Visible = false;
            // 
            // lbLessonTitle
            // 
            this.lbLessonTitle.BackColor = System.Drawing.Color.Transparent;
            this.lbLessonTitle.BackgroundStyle.Class = "";
            this.lbLessonTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbLessonTitle.Location = new System.Drawing.Point(20, 94);
            this.lbLessonTitle.Name = "lbLessonTitle";
            this.lbLessonTitle.Size = new System.Drawing.Size(83, 23);
            this.lbLessonTitle.TabIndex = 22;
            this.lbLessonTitle.Text = "Lesson title:";
            // 
            // labelX7
            // 
            this.labelX7.BackgroundStyle.Class = "";
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(20, 94);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(92, 23);
            this.labelX7.TabIndex = 21;
            this.labelX7.Text = "Course identifier:";
            // 
            // lbKeyWord
            // 
            this.lbKeyWord.BackColor = System.Drawing.Color.Transparent;
            this.lbKeyWord.BackgroundStyle.Class = "";
            this.lbKeyWord.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbKeyWord.Location = new System.Drawing.Point(20, 169);
            this.lbKeyWord.Name = "lbKeyWord";
            this.lbKeyWord.Size = new System.Drawing.Size(92, 22);
            this.lbKeyWord.TabIndex = 19;
            this.lbKeyWord.Text = "Keywords:";
            // 
            // txtCourseCreator
            // 
            this.txtCourseCreator.Border.Class = "TextBoxBorder";
            this.txtCourseCreator.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtCourseCreator.Location = new System.Drawing.Point(112, 171);
            this.txtCourseCreator.Name = "txtCourseCreator";
            this.txtCourseCreator.Size = new System.Drawing.Size(225, 20);
            this.txtCourseCreator.TabIndex = 5;
            // 
            // txtLessonTitle
            // 
            this.txtLessonTitle.Border.Class = "TextBoxBorder";
            this.txtLessonTitle.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtLessonTitle.Location = new System.Drawing.Point(112, 94);
            this.txtLessonTitle.Name = "txtLessonTitle";
            this.txtLessonTitle.Size = new System.Drawing.Size(225, 20);
            this.txtLessonTitle.TabIndex = 3;
            // 
            // txtCourseIdentifier
            // 
            this.txtCourseIdentifier.Border.Class = "TextBoxBorder";
            this.txtCourseIdentifier.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtCourseIdentifier.Location = new System.Drawing.Point(112, 94);
            this.txtCourseIdentifier.Name = "txtCourseIdentifier";
            this.txtCourseIdentifier.Size = new System.Drawing.Size(225, 20);
            this.txtCourseIdentifier.TabIndex = 3;
            this.txtCourseIdentifier.Visible = false;
            // 
            // lbCourseCreator
            // 
            this.lbCourseCreator.BackColor = System.Drawing.Color.Transparent;
            this.lbCourseCreator.BackgroundStyle.Class = "";
            this.lbCourseCreator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbCourseCreator.Location = new System.Drawing.Point(20, 171);
            this.lbCourseCreator.Name = "lbCourseCreator";
            this.lbCourseCreator.Size = new System.Drawing.Size(92, 22);
            this.lbCourseCreator.TabIndex = 14;
            this.lbCourseCreator.Text = "Course creator:";
            this.lbCourseCreator.Visible = false;
            // 
            // txtKeyword
            // 
            this.txtKeyword.Border.Class = "TextBoxBorder";
            this.txtKeyword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtKeyword.Location = new System.Drawing.Point(112, 171);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(224, 20);
            this.txtKeyword.TabIndex = 5;
            this.txtKeyword.Visible = false;
            // 
            // labelX17
            // 
            this.labelX17.BackColor = System.Drawing.Color.Transparent;
            this.labelX17.BackgroundStyle.Class = "";
            this.labelX17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX17.Location = new System.Drawing.Point(20, 40);
            this.labelX17.Name = "labelX17";
            this.labelX17.Size = new System.Drawing.Size(76, 18);
            this.labelX17.TabIndex = 3;
            this.labelX17.Text = "Course type:";
            // 
            // txtCourseDescription
            // 
            this.txtCourseDescription.Border.Class = "TextBoxBorder";
            this.txtCourseDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtCourseDescription.Location = new System.Drawing.Point(112, 120);
            this.txtCourseDescription.Multiline = true;
            this.txtCourseDescription.Name = "txtCourseDescription";
            this.txtCourseDescription.Size = new System.Drawing.Size(225, 45);
            this.txtCourseDescription.TabIndex = 4;
            // 
            // labelX18
            // 
            this.labelX18.BackColor = System.Drawing.Color.Transparent;
            this.labelX18.BackgroundStyle.Class = "";
            this.labelX18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX18.Location = new System.Drawing.Point(20, 67);
            this.labelX18.Name = "labelX18";
            this.labelX18.Size = new System.Drawing.Size(76, 18);
            this.labelX18.TabIndex = 0;
            this.labelX18.Text = "Course title:";
            // 
            // labelX20
            // 
            this.labelX20.BackColor = System.Drawing.Color.Transparent;
            this.labelX20.BackgroundStyle.Class = "";
            this.labelX20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX20.Location = new System.Drawing.Point(20, 141);
            this.labelX20.Name = "labelX20";
            this.labelX20.Size = new System.Drawing.Size(76, 18);
            this.labelX20.TabIndex = 7;
            this.labelX20.Text = "Description:";
            // 
            // txtCourseTitle
            // 
            this.txtCourseTitle.Border.Class = "TextBoxBorder";
            this.txtCourseTitle.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtCourseTitle.Location = new System.Drawing.Point(112, 67);
            this.txtCourseTitle.Name = "txtCourseTitle";
            this.txtCourseTitle.Size = new System.Drawing.Size(225, 20);
            this.txtCourseTitle.TabIndex = 2;
            // 
            // cmbCourseType
            // 
            this.cmbCourseType.DisplayMember = "Text";
            this.cmbCourseType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCourseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCourseType.FormattingEnabled = true;
            this.cmbCourseType.ItemHeight = 15;
            this.cmbCourseType.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3,
            this.comboItem4,
            this.comboItem5});
            this.cmbCourseType.Location = new System.Drawing.Point(112, 40);
            this.cmbCourseType.Name = "cmbCourseType";
            this.cmbCourseType.Size = new System.Drawing.Size(160, 21);
            this.cmbCourseType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbCourseType.TabIndex = 1;
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "SCORM 1.2";
            // 
            // comboItem2
            // 
            this.comboItem2.Text = "SCORM 2004 [ 2nd Edition ]";
            // 
            // comboItem3
            // 
            this.comboItem3.Text = "SCORM 2004 [ 3rd Edition ]";
            // 
            // comboItem4
            // 
            this.comboItem4.Text = "SCORM 2004 [ 4th Edition ]";
            // 
            // comboItem5
            // 
            this.comboItem5.Text = "AICC [ API Binding]";
            // 
            // groupPanel6
            // 
            this.groupPanel6.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel6.CanvasColor = System.Drawing.Color.Transparent;
            this.groupPanel6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel6.Controls.Add(this.buttonX4);
            this.groupPanel6.Controls.Add(this.pbxPlayerImage);
            this.groupPanel6.DrawTitleBox = false;
            this.groupPanel6.Location = new System.Drawing.Point(209, 129);
            this.groupPanel6.Name = "groupPanel6";
            this.groupPanel6.Size = new System.Drawing.Size(253, 181);
            this.groupPanel6.Style.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel6.Style.BackColor2 = System.Drawing.Color.Transparent;
            this.groupPanel6.Style.BackColorGradientAngle = 90;
            this.groupPanel6.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel6.Style.BorderBottomWidth = 1;
            this.groupPanel6.Style.BorderColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)49;
            this.groupPanel6.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel6.Style.BorderLeftWidth = 1;
            this.groupPanel6.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel6.Style.BorderRightWidth = 1;
            this.groupPanel6.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel6.Style.BorderTopWidth = 1;
            this.groupPanel6.Style.Class = "";
            this.groupPanel6.Style.CornerDiameter = 4;
            this.groupPanel6.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel6.Style.TextColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)54;
            this.groupPanel6.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel6.StyleMouseDown.Class = "";
            this.groupPanel6.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel6.StyleMouseOver.Class = "";
            this.groupPanel6.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel6.TabIndex = 63;
            this.groupPanel6.Text = "Preview";
            // 
            // buttonX4
            // 
            this.buttonX4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX4.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX4.Location = new System.Drawing.Point(588, 14);
            this.buttonX4.Name = "buttonX4";
            this.buttonX4.Size = new System.Drawing.Size(37, 27);
            this.buttonX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX4.TabIndex = 2;
            this.buttonX4.Text = "...";
            // 
            // pbxPlayerImage
            // 
            this.pbxPlayerImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbxPlayerImage.Location = new System.Drawing.Point(3, 1);
            this.pbxPlayerImage.Name = "pbxPlayerImage";
            this.pbxPlayerImage.Size = new System.Drawing.Size(241, 155);
            this.pbxPlayerImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxPlayerImage.TabIndex = 14;
            this.pbxPlayerImage.TabStop = false;
            // 
            // groupPanel8
            // 
            this.groupPanel8.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel8.CanvasColor = System.Drawing.Color.Transparent;
            this.groupPanel8.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel8.Controls.Add(this.cbxEnableEmbedFont);
            this.groupPanel8.Controls.Add(this.lbColor);
            this.groupPanel8.Controls.Add(this.label1);
            this.groupPanel8.Controls.Add(this.bgColorPicker);
            this.groupPanel8.Controls.Add(this.labelX4);
            this.groupPanel8.DrawTitleBox = false;
            this.groupPanel8.Location = new System.Drawing.Point(11, 129);
            this.groupPanel8.Name = "groupPanel8";
            this.groupPanel8.Size = new System.Drawing.Size(187, 182);
            this.groupPanel8.Style.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel8.Style.BackColor2 = System.Drawing.Color.Transparent;
            this.groupPanel8.Style.BackColorGradientAngle = 90;
            this.groupPanel8.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel8.Style.BorderBottomWidth = 1;
            this.groupPanel8.Style.BorderColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)49;
            this.groupPanel8.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel8.Style.BorderLeftWidth = 1;
            this.groupPanel8.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel8.Style.BorderRightWidth = 1;
            this.groupPanel8.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel8.Style.BorderTopWidth = 1;
            this.groupPanel8.Style.Class = "";
            this.groupPanel8.Style.CornerDiameter = 4;
            this.groupPanel8.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel8.Style.TextColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)54;
            this.groupPanel8.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel8.StyleMouseDown.Class = "";
            this.groupPanel8.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel8.StyleMouseOver.Class = "";
            this.groupPanel8.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel8.TabIndex = 1;
            this.groupPanel8.Text = "General Settings";
            // 
            // cbxEnableEmbedFont
            // 
            this.cbxEnableEmbedFont.BackgroundStyle.Class = "";
            this.cbxEnableEmbedFont.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxEnableEmbedFont.Location = new System.Drawing.Point(9, 5);
            this.cbxEnableEmbedFont.Name = "cbxEnableEmbedFont";
            this.cbxEnableEmbedFont.Size = new System.Drawing.Size(159, 23);
            this.cbxEnableEmbedFont.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxEnableEmbedFont.TabIndex = 0;
            this.cbxEnableEmbedFont.Text = " Embed font in presentation.";
            // 
            // lbColor
            // 
            this.lbColor.BackColor = System.Drawing.Color.White;
            this.lbColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbColor.Location = new System.Drawing.Point(109, 37);
            this.lbColor.Name = "lbColor";
            this.lbColor.Size = new System.Drawing.Size(47, 19);
            this.lbColor.TabIndex = 20;
            this.lbColor.Click += new System.EventHandler(this.LbColorClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(128, 127);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 19;
            // 
            // bgColorPicker
            // 
            this.bgColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bgColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.bgColorPicker.FocusCuesEnabled = false;
            this.bgColorPicker.HotTrackingStyle = (DevComponents.DotNetBar.eHotTrackingStyle)2;
            this.bgColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("bgColorPicker.Image")));
            this.bgColorPicker.Location = new System.Drawing.Point(106, 34);
            this.bgColorPicker.Name = "bgColorPicker";
            this.bgColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.bgColorPicker.Size = new System.Drawing.Size(62, 25);
            this.bgColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bgColorPicker.TabIndex = 2;
            this.bgColorPicker.SelectedColorChanged += new System.EventHandler(this.BgColorPickerSelectedColorChanged);
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.Class = "";
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(12, 34);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(99, 22);
            this.labelX4.TabIndex = 10;
            this.labelX4.Text = "Background color:";
            // 
            // gbxOutputFolder
            // 
            this.gbxOutputFolder.BackColor = System.Drawing.Color.Transparent;
            this.gbxOutputFolder.CanvasColor = System.Drawing.Color.Transparent;
            this.gbxOutputFolder.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbxOutputFolder.Controls.Add(this.gbxOutputPath);
            this.gbxOutputFolder.Controls.Add(this.txtOutputFileName);
            this.gbxOutputFolder.Controls.Add(this.labelX16);
            this.gbxOutputFolder.DrawTitleBox = false;
            this.gbxOutputFolder.Location = new System.Drawing.Point(11, 3);
            this.gbxOutputFolder.Name = "gbxOutputFolder";
            this.gbxOutputFolder.Size = new System.Drawing.Size(451, 123);
            this.gbxOutputFolder.Style.BackColor = System.Drawing.Color.Transparent;
            this.gbxOutputFolder.Style.BackColor2 = System.Drawing.Color.Transparent;
            this.gbxOutputFolder.Style.BackColorGradientAngle = 90;
            this.gbxOutputFolder.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxOutputFolder.Style.BorderBottomWidth = 1;
            this.gbxOutputFolder.Style.BorderColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)49;
            this.gbxOutputFolder.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxOutputFolder.Style.BorderLeftWidth = 1;
            this.gbxOutputFolder.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxOutputFolder.Style.BorderRightWidth = 1;
            this.gbxOutputFolder.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxOutputFolder.Style.BorderTopWidth = 1;
            this.gbxOutputFolder.Style.Class = "";
            this.gbxOutputFolder.Style.CornerDiameter = 4;
            this.gbxOutputFolder.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbxOutputFolder.Style.TextColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)54;
            this.gbxOutputFolder.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbxOutputFolder.StyleMouseDown.Class = "";
            this.gbxOutputFolder.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbxOutputFolder.StyleMouseOver.Class = "";
            this.gbxOutputFolder.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbxOutputFolder.TabIndex = 0;
            this.gbxOutputFolder.Text = "Destination";
            // 
            // gbxOutputPath
            // 
            this.gbxOutputPath.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbxOutputPath.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)4;
            this.gbxOutputPath.Controls.Add(this.labelX1);
            this.gbxOutputPath.Controls.Add(this.btnBrowseOutputPath);
            this.gbxOutputPath.Controls.Add(this.txtOutputPath);
            this.gbxOutputPath.Location = new System.Drawing.Point(9, 31);
            this.gbxOutputPath.Name = "gbxOutputPath";
            this.gbxOutputPath.Size = new System.Drawing.Size(465, 29);
            this.gbxOutputPath.Style.BackColor = System.Drawing.Color.Transparent;
            this.gbxOutputPath.Style.BackColor2 = System.Drawing.Color.Transparent;
            this.gbxOutputPath.Style.BackColorGradientAngle = 90;
            this.gbxOutputPath.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxOutputPath.Style.BorderBottomWidth = 1;
            this.gbxOutputPath.Style.BorderColor = System.Drawing.Color.Transparent;
            this.gbxOutputPath.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxOutputPath.Style.BorderLeftWidth = 1;
            this.gbxOutputPath.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxOutputPath.Style.BorderRightWidth = 1;
            this.gbxOutputPath.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxOutputPath.Style.BorderTopWidth = 1;
            this.gbxOutputPath.Style.Class = "";
            this.gbxOutputPath.Style.CornerDiameter = 4;
            this.gbxOutputPath.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbxOutputPath.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbxOutputPath.Style.TextColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)54;
            this.gbxOutputPath.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbxOutputPath.StyleMouseDown.Class = "";
            this.gbxOutputPath.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbxOutputPath.StyleMouseOver.Class = "";
            this.gbxOutputPath.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbxOutputPath.TabIndex = 1;
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(2, 0);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(68, 21);
            this.labelX1.TabIndex = 50;
            this.labelX1.Text = "Location:";
            // 
            // btnBrowseOutputPath
            // 
            this.btnBrowseOutputPath.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBrowseOutputPath.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBrowseOutputPath.Location = new System.Drawing.Point(404, 2);
            this.btnBrowseOutputPath.Name = "btnBrowseOutputPath";
            this.btnBrowseOutputPath.Size = new System.Drawing.Size(21, 21);
            this.btnBrowseOutputPath.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnBrowseOutputPath.TabIndex = 2;
            this.btnBrowseOutputPath.Text = "...";
            this.btnBrowseOutputPath.Click += new System.EventHandler(this.BtnBrowseOutputPathClick);
            // 
            // txtOutputPath
            // 
            this.txtOutputPath.Border.Class = "TextBoxBorder";
            this.txtOutputPath.Border.CornerDiameter = 2;
            this.txtOutputPath.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtOutputPath.Location = new System.Drawing.Point(76, 2);
            this.txtOutputPath.Name = "txtOutputPath";
            this.txtOutputPath.Size = new System.Drawing.Size(322, 20);
            this.txtOutputPath.TabIndex = 0;
            // 
            // txtOutputFileName
            // 
            this.txtOutputFileName.Border.Class = "TextBoxBorder";
            this.txtOutputFileName.Border.CornerDiameter = 2;
            this.txtOutputFileName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtOutputFileName.Location = new System.Drawing.Point(88, 6);
            this.txtOutputFileName.Name = "txtOutputFileName";
            this.txtOutputFileName.Size = new System.Drawing.Size(349, 20);
            this.txtOutputFileName.TabIndex = 0;
            // 
            // labelX16
            // 
            this.labelX16.BackColor = System.Drawing.Color.Transparent;
            this.labelX16.BackgroundStyle.Class = "";
            this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX16.Location = new System.Drawing.Point(14, 6);
            this.labelX16.Name = "labelX16";
            this.labelX16.Size = new System.Drawing.Size(76, 18);
            this.labelX16.TabIndex = 52;
            this.labelX16.Text = "File name:";
            // 
            // General
            // 
            this.General.AttachedControl = this.superTabControlPanel1;
            this.General.GlobalItem = false;
            this.General.Name = "General";
            superTabItemStateColorTable11.OuterBorder = System.Drawing.Color.LightGray;
            superTabColorStates5.MouseOver = superTabItemStateColorTable11;
            superTabItemStateColorTable12.OuterBorder = System.Drawing.Color.LightGray;
            superTabColorStates5.Normal = superTabItemStateColorTable12;
            superTabItemStateColorTable13.OuterBorder = System.Drawing.Color.LightGray;
            superTabColorStates5.Selected = superTabItemStateColorTable13;
            superTabItemStateColorTable14.OuterBorder = System.Drawing.Color.LightGray;
            superTabColorStates5.SelectedMouseOver = superTabItemStateColorTable14;
            superTabItemColorTable5.Default = superTabColorStates5;
            this.General.TabColor = superTabItemColorTable5;
            this.General.TabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.General.Text = "General";
            // 
            // pbxMainTitleBanner
            // 
            this.pbxMainTitleBanner.Image = Resources.HTML5_banner;
            this.pbxMainTitleBanner.Location = new System.Drawing.Point(0, 0);
            this.pbxMainTitleBanner.Name = "pbxMainTitleBanner";
            this.pbxMainTitleBanner.Size = new System.Drawing.Size(708, 87);
            this.pbxMainTitleBanner.TabIndex = 63;
            this.pbxMainTitleBanner.TabStop = false;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1DoWork);
            // 
            // Html5PointInterface
            // 
            this.AcceptButton = this.btnPublish;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.GhostWhite;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(702, 534);
            this.Controls.Add(this.pbxMainTitleBanner);
            this.Controls.Add(this.superTabControl1);
            this.Controls.Add(this.lbCurrentTabDescription);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.tabCtrlMainButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Html5PointInterface";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "HTML5Point";
            this.Load += new System.EventHandler(this.Html5InterfaceLoad);
            ((System.ComponentModel.ISupportInitialize)(this.tabCtrlMainButtons)).EndInit();
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).EndInit();
            this.superTabControl1.ResumeLayout(false);
            this.superTabControlPanel2.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.groupPanel1.ResumeLayout(false);
            this.superTabControlPanel1.ResumeLayout(false);
            this.expandFTPSettings.ResumeLayout(false);
            this.expandLMSPanel.ResumeLayout(false);
            this.groupPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxPlayerImage)).EndInit();
            this.groupPanel8.ResumeLayout(false);
            this.groupPanel8.PerformLayout();
            this.gbxOutputFolder.ResumeLayout(false);
            this.gbxOutputPath.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxMainTitleBanner)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
