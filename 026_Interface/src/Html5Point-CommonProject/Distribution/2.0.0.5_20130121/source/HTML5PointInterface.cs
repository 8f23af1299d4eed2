/*
 * Collects publishing options for the presentation open in PowerPoint, seeds them from a per-user
 * Settings.xml and writes them back just before publishing. The constructor builds the controls,
 * rescales a few of them for the screen DPI, then loads settings, players and a preview of the
 * current slide. That preview step also fills the slide size and title fields that the size, scale
 * and file-name logic reads later. The publish-type tab index (0 computer, 1 LMS, 2 FTP) decides
 * which panels show, the Publish button's caption and the output type stored in _outPutType.
 * Publish validates, corrects and saves the settings, then either resolves the output path and
 * sets DialogResult OK, or in upload mode first checks the FTP login on a background worker. The
 * public StartPublishing and ShowPowerPointToHtml5ConverterForm run the converter with the shared
 * _hfpSettings, _outPutType and _outPutFileName and handle the outcome for each output type.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Net;
using System.Net.Mail;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices.ComTypes;
using System.Diagnostics;
using System.Security.Permissions;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Globalization;
using ZendaVik.Html5Point.Interface.Settings;
using ZendaVik.Html5Point.Interface.PlayersXmlHandler;
using ZendaVik.Utils.ProductActivator;
using ZendaVik.Html5Point.Interface.Properties;

namespace ZendaVik.Html5Point.Interface
{
    public partial class Html5PointInterface : Office2007Form
    {

        #region Private members

        // UserDefined path
        public string InstallFolder;

        // Holds all the player details
        Players _players;
        // Flag tells the current version is demo or professional
        private bool _demoVersion;

        // Presentation slide width and height
        private float _slideWidth, _slideHeight;

        // Temporary working folder path
        private string _tempFolderPath = string.Empty;

        // Installation path
        private string _productFolder;

        // Setting.xml file path
        private string _settingsXmlPath = string.Empty;

        // Presentaion name
        private string _presentationTitle = string.Empty;

        // Output file choosed by user
        private string _outPutFileName;

        // Publication type
        private OutPutType _outPutType;

        // Instance all settings in single class object.
        private Html5PointSettings _hfpSettings;

        // FTP upload form
        private UploaderForm _ftpUploadForm = null;

        // Running PowerPoint application
        public static PowerPoint.Application PowerPointApp;

        #endregion
        /// <summary>
        /// Constructor 
        /// </summary>
        public Html5PointInterface()
        {
            // Controls must exist before the DPI scaling and FormOnLoad touch them, so the
            // designer setup runs first.
            InitializeComponent();
            // The form's Graphics gives the actual screen DPI; dividing by 96 gives the factor
            // relative to the designer's 96 DPI layout, e.g. 144 DPI gives 1.5.
            using (Graphics graph = this.CreateGraphics())
            {
                FixControlScaleIssues(this.Controls, graph.DpiX / 96, graph.DpiY / 96);
            }
            // Loading happens in the constructor rather than in the Load event, so settings,
            // player list and slide preview are ready before the form is shown; it may also call
            // Close if Settings.xml can't be found or copied.
            FormOnLoad();
        }

        /// <summary>
        /// Fix the scale issue occured while using differenct resolution setting
        /// </summary>
        /// <param name="controls"></param>
        /// <param name="scaleX"></param>
        /// <param name="scaleY"></param>
        private void FixControlScaleIssues(Control.ControlCollection controls, float scaleX, float scaleY)
        {
            // Walks the tree depth-first. A control that has children is only recursed into and
            // never scaled itself; only leaf controls whose exact runtime type matches (GetType
            // equality, so subclasses are skipped) are adjusted.
            foreach (Control childControl in controls)
            {
                if (childControl.Controls.Count > 0)
                    FixControlScaleIssues(childControl.Controls, scaleX, scaleY);
                else if (childControl.GetType() == typeof(ComboBoxEx))
                {
                    ComboBox comboBox = ((ComboBoxEx)childControl);
                    // Owner-drawn item height is scaled vertically and truncated: 15 at factor 1.5
                    // becomes 22.
                    comboBox.ItemHeight = (int)(comboBox.ItemHeight * scaleY);
                }
                else if (childControl.GetType() == typeof(SuperTabStrip))
                {
                    SuperTabStrip tabStrip = (SuperTabStrip)childControl;
                    // The fixed tab size is scaled on both axes: 210 x 55 at 1.5 becomes 315 x 82
                    // after truncation.
                    tabStrip.FixedTabSize = new Size((int)(tabStrip.FixedTabSize.Width * scaleX), (int)(tabStrip.FixedTabSize.Height * scaleY));
                }
                else if (childControl.GetType() == typeof(TextBoxX))
                {
                    // Only the height of TextBoxX leaves changes here; width and location are not
                    // touched.
                    childControl.Height = (int)(childControl.Height * scaleY);
                }
            }
        }

        /// <summary>
        /// Form on load
        /// </summary>
        private void FormOnLoad()
        {
            // Working folder under the user's temp path; the slide preview is written here and the
            // FTP staging folder is created beneath it.
            _tempFolderPath = Path.Combine(Path.GetTempPath(), "HTML5Point\\");

            // Check Trial setting
            string productPath = Path.Combine(Html5PointHandler.GetInstallPath(), "HTML5Point", "SupportFiles");
            // _demoVersion is the negation of the activation check and is passed on to the
            // converter.
            _demoVersion = !ProductActivator.CheckIsActivated(productPath, ProductName, "1008");

            // Creating html5pointsettings object
            _hfpSettings = new Html5PointSettings();

            // Getting installed folder path
            _productFolder = Path.Combine(Html5PointHandler.GetInstallPath(), "HTML5Point");

            // Kept in the static PowerPointApp; the slide preview, slide size and presentation
            // name are all read through it.
            PowerPointApp = AnimationConversion.ComServer.GetActivePowerPoint();

            // Settings live per user under the roaming application-data folder, in
            // HTML5Point\Settings.xml.
            _settingsXmlPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "HTML5Point");
            _settingsXmlPath = Path.Combine(_settingsXmlPath, "Settings.xml");

            // CopySettingsXml is tried only when the file is missing, because || short-circuits;
            // either way the same path is then opened.
            if ((File.Exists(_settingsXmlPath)) || (Common.CopySettingsXml()))
            {
                InitDialogSettings(_settingsXmlPath);
            }
            else
            {
                // Without a settings file the controls can't be populated, so it warns and closes.
                MessageBox.Show("The file 'Settings.xml' not found.", "HTML5Point", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
            }
        }

        /// <summary>
        /// Initialize method to load all the settings from the xml file.
        /// </summary>
        /// <param name="settingsXmlPath">xml file path</param>
        private void InitDialogSettings(string settingsXmlPath)
        {
            // Settings must be loaded before the controls are filled, since
            // UpdateDialogControlValues reads every value from _hfpSettings.
            _hfpSettings.Open(settingsXmlPath);
            UpdateDialogControlValues();
        }

        /// <summary>
        /// Update all the dialog values with new values
        /// </summary>
        private void UpdateDialogControlValues()
        {
            //Reads the player config from Players.xml file
            string playerDir = Path.Combine(Common.GetProductInstallPath(), "HTML5Point");
            playerDir = Path.Combine(playerDir, "Players");
            // Player definitions come from Players\Players.xml under the product install path.
            string xmlfilePlayer = Path.Combine(playerDir, "Players.xml");

            _players = Players.Open(xmlfilePlayer);

            // A player is listed only if a folder with its name exists under the path Players
            // reports, so XML entries without installed files are not offered.
            foreach (Player player in _players)
            {
                if (Directory.Exists(Path.Combine(_players.Path, player.Name)))
                {
                    ComboBoxExPlayer.Items.Add(player.Name);
                }
            }

            // With no stored player path the first listed player is picked. Setting SelectedIndex
            // fires ComboBoxPlayerSelectedIndexChanged, which stores a path and loads the preview;
            // the next line then replaces that stored path with the Classic player folder.
            if (_hfpSettings.PlayerSettings.Path == null)
            {
                ComboBoxExPlayer.SelectedIndex = 0;
                _hfpSettings.PlayerSettings.Path = Path.Combine(playerDir, Constants.PlayerName.Classic.ToString());
            }
            else
            {
                // The stored path's last segment is the player name. A match fires the
                // SelectedIndexChanged handler, which already loads the preview once; no match
                // leaves SelectedItem null and skips the preview below.
                string player = Path.GetFileName(_hfpSettings.PlayerSettings.Path);
                ComboBoxExPlayer.SelectedItem = player;
            }

            // The preview also fills _slideWidth, _slideHeight and _presentationTitle, which the
            // scale fields and the output file name below depend on, so it has to run before them.
            if (ComboBoxExPlayer.SelectedItem != null)
            {
                LoadPlayerImage(ComboBoxExPlayer.SelectedItem.ToString());
            }

            //Reads the PlayOptions
            foreach (string playoption in Constants.ShowPlayButtonToggles)
            {
                ComboBoxExShowPlayButton.Items.Add(playoption);
            }

            // The combo index is the stored value plus one, so a stored -1 selects the first
            // entry; setting it fires ComboBoxShowPlayButtonSelectedIndexChanged, which writes
            // index minus one, the same value, back.
            ComboBoxExShowPlayButton.SelectedIndex = _hfpSettings.OutputSettings.ShowPlayButton + 1;

            this.Text = _hfpSettings.GeneralSettings.DialogTitle;
            SethfpDialogIcon();

            TextBoxXOutputPath.Text = _hfpSettings.GeneralSettings.OutputFolder;
            // A blank stored folder falls back to Documents\HTML5Point, created if needed.
            if (TextBoxXOutputPath.Text.Trim() == "")
                SetDefaultOutputPath();

            CheckBoxXEnableEmbedFont.Checked = _hfpSettings.GeneralSettings.EmbedFont;
            CheckBoxXSubsetEnableEmbedFont.Checked = _hfpSettings.GeneralSettings.SubsetEmbedFont;
            // The subset box starts enabled only when embedding is on;
            // cbxEnableEmbedFont_CheckedChanged keeps the two in step afterwards.
            CheckBoxXSubsetEnableEmbedFont.Enabled = _hfpSettings.GeneralSettings.EmbedFont;


            CheckBoxXVideoToOgg.Checked = _hfpSettings.OutputSettings.VideoSettings.ConvertToOgg;
            CheckBoxXVideoControls.Checked = _hfpSettings.OutputSettings.VideoSettings.ShowControls;
            CheckBoxXOpenLinksInNewTab.Checked = _hfpSettings.OutputSettings.OpenLinksInNewTab;

            TextBoxXImageQuality.Text = _hfpSettings.GeneralSettings.ImageQuality.ToString();
            CheckBoxXLoopPresentation.Checked = _hfpSettings.GeneralSettings.LoopPresentation;
            // A stored scale of 0 is shown as 100 percent; any other value is shown as is,
            // formatted with the invariant culture.
            TextBoxXOutputScale.Text = _hfpSettings.OutputSettings.Scale.ToString(CultureInfo.InvariantCulture) == "0" ? "100" : _hfpSettings.OutputSettings.Scale.ToString(CultureInfo.InvariantCulture);
            // Fills the width and height boxes from this scale and the slide size read during the
            // preview.
            ChangeSCaleDimension();
            CheckBoxXFitToWindow.Checked = _hfpSettings.OutputSettings.FitToWindow;

            // Only RGB is stored; FromArgb with three components gives a fully opaque color.
            ColorPickerButtonBG.SelectedColor = Color.FromArgb(_hfpSettings.GeneralSettings.BackColorSettings.R, _hfpSettings.GeneralSettings.BackColorSettings.G, _hfpSettings.GeneralSettings.BackColorSettings.B);

            //FTP Settings
            TextBoxXFtpHostName.Text = _hfpSettings.FtpSettings.HostName;
            // Host, folder and user name are restored; the password box is not filled here, and
            // UpdateAndSaveSettings does not store a password either.
            TextBoxXFtpFolderName.Text = _hfpSettings.FtpSettings.FolderName;
            TextBoxXFtpUserName.Text = _hfpSettings.FtpSettings.UserName;

            // Advanced
            TextBoxXOutputFileName.Text = Path.GetFileNameWithoutExtension(_presentationTitle);
            ComboBoxExCourseType.SelectedIndex = _hfpSettings.LmsSettings.CourseType;
            // The file name above is the presentation name captured during the preview without its
            // extension, e.g. Deck.pptx gives Deck, and it is empty if no preview was taken;
            // course and lesson titles start as that same name.
            TextBoxXLmsCourseTitle.Text = TextBoxXOutputFileName.Text;
            TextBoxXLmsLessonTitle.Text = TextBoxXOutputFileName.Text;
            TextBoxXLmsCourseDescription.Text = _hfpSettings.LmsSettings.Description;
            TextBoxXLmsCourseCreator.Text = _hfpSettings.LmsSettings.CourseCreator;

            CheckBoxXSlideNotes.Checked = _hfpSettings.PlayerSettings.ShowNotes;

            CheckBoxXAdvanceOnMouseClick.Checked = _hfpSettings.OutputSettings.AdvanceSlideOnMouseClick;
            CheckBoxXKeyboardArrowKeys.Checked = _hfpSettings.OutputSettings.AdvanceSlideOnKeyboardArrowKeys;
            CheckBoxXSwipeGesture.Checked = _hfpSettings.OutputSettings.AdvanceSlideOnSwipe;
            CheckBoxXResetSlide.Checked = _hfpSettings.OutputSettings.ResetSlide;
        }

        /// <summary>
        /// Setting the icon of the dialog.
        /// </summary>
        private void SethfpDialogIcon()
        {
            // The icon is optional; when the file is absent the form keeps its default icon.
            string dialogIconPath = Path.Combine(_productFolder, @"Icon\HTML5PointIcon.ico");
            if (File.Exists(dialogIconPath))
            {
                Icon icon = new Icon(dialogIconPath);
                this.Icon = icon;
            }
        }

        /// <summary>
        /// Setting the default output path for the presentation.
        /// </summary>
        private void SetDefaultOutputPath()
        {
            // Personal maps to the user's Documents folder.
            string defaultOutputPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"HTML5Point");
            if (!Directory.Exists(defaultOutputPath))
            {
                Directory.CreateDirectory(defaultOutputPath);
            }
            TextBoxXOutputPath.Text = defaultOutputPath;
        }

        /// <summary>
        /// Update and save all the settings in the xml file.
        /// </summary>
        private void UpdateAndSaveSettings()
        {
            //Read Dialog values
            _hfpSettings.GeneralSettings.EmbedFont = CheckBoxXEnableEmbedFont.Checked;
            _hfpSettings.GeneralSettings.SubsetEmbedFont = CheckBoxXSubsetEnableEmbedFont.Checked;
            _hfpSettings.OutputSettings.VideoSettings.ConvertToOgg = CheckBoxXVideoToOgg.Checked;
            _hfpSettings.OutputSettings.VideoSettings.ShowControls = CheckBoxXVideoControls.Checked;
            _hfpSettings.OutputSettings.OpenLinksInNewTab = CheckBoxXOpenLinksInNewTab.Checked;

            int quality = 0;
            // Unparsable quality text leaves the previous setting; AutoCorrectControlValues has
            // already replaced the text with a number in 5..1000 by the time BtnPublishClick calls
            // this.
            if (Int32.TryParse(TextBoxXImageQuality.Text, out quality))
                _hfpSettings.GeneralSettings.ImageQuality = quality;

            _hfpSettings.GeneralSettings.LoopPresentation = CheckBoxXLoopPresentation.Checked;

            _hfpSettings.GeneralSettings.BackColorSettings.R = ColorPickerButtonBG.SelectedColor.R;
            _hfpSettings.GeneralSettings.BackColorSettings.G = ColorPickerButtonBG.SelectedColor.G;
            _hfpSettings.GeneralSettings.BackColorSettings.B = ColorPickerButtonBG.SelectedColor.B;
            // By this point ValidateControlValues has already removed every '%' and '.' from the
            // path text.
            _hfpSettings.GeneralSettings.OutputFolder = TextBoxXOutputPath.Text;
            _hfpSettings.OutputSettings.FitToWindow = CheckBoxXFitToWindow.Checked;
            // int.Parse throws on non-integer text; the scale, width and height key handlers
            // disable Publish whenever the scale text fails to parse.
            _hfpSettings.OutputSettings.Scale = int.Parse(TextBoxXOutputScale.Text);

            //FTP Settings
            _hfpSettings.FtpSettings.HostName = TextBoxXFtpHostName.Text;
            _hfpSettings.FtpSettings.FolderName = TextBoxXFtpFolderName.Text;
            _hfpSettings.FtpSettings.UserName = TextBoxXFtpUserName.Text;

            // Advanced
            _hfpSettings.LmsSettings.CourseType = ComboBoxExCourseType.SelectedIndex;
            _hfpSettings.LmsSettings.CourseTitle = TextBoxXLmsCourseTitle.Text;
            _hfpSettings.LmsSettings.LessonTitle = TextBoxXLmsLessonTitle.Text;
            _hfpSettings.LmsSettings.Description = TextBoxXLmsCourseDescription.Text;
            _hfpSettings.LmsSettings.CourseCreator = TextBoxXLmsCourseCreator.Text;
            _hfpSettings.LmsSettings.Keywords = TextBoxXLmsKeyword.Text;

            _hfpSettings.PlayerSettings.ShowNotes = CheckBoxXSlideNotes.Checked;

            _hfpSettings.OutputSettings.AdvanceSlideOnMouseClick = CheckBoxXAdvanceOnMouseClick.Checked;
            _hfpSettings.OutputSettings.AdvanceSlideOnKeyboardArrowKeys = CheckBoxXKeyboardArrowKeys.Checked;
            _hfpSettings.OutputSettings.AdvanceSlideOnSwipe = CheckBoxXSwipeGesture.Checked;

            // Saving happens on every publish attempt that passes validation, before any
            // conversion or upload starts.
            _hfpSettings.OutputSettings.ResetSlide = CheckBoxXResetSlide.Checked;

            // Save Settings.xml
            _hfpSettings.Save(_settingsXmlPath);
        }

        /// <summary>
        /// Start publishing
        /// </summary>
        public void StartPublishing()
        {
            // The Publish button's caption doubles as the mode flag: ShowCtrlsInInterface sets it
            // to CONST_UPLOAD only on the FTP tab.
            if (ButtonXPublish.Text == Resources.CONST_UPLOAD)
            {
                ConvertAndUpload();
            }
            else
            {
                // Output is the chosen folder plus the file name with an .htm extension.
                string absoluteOutputFileName = Path.Combine(TextBoxXOutputPath.Text, TextBoxXOutputFileName.Text + ".htm");
                try
                {
                    // Errors from the converter step are shown in a message box instead of
                    // propagating.
                    ShowPowerPointToHtml5ConverterForm(absoluteOutputFileName);
                }
                catch (Exception ex) { MessageBox.Show(ex.Message); }
                return;
            }
        }

        /// <summary>
        /// Convert Presentation And Upload to Ftp
        /// </summary>
        private void ConvertAndUpload()
        {
            string _outputFilePath = "";
            // The output type is read from the selected tab again here rather than from
            // _outPutType.
            OutPutType outputPath = GetOutputType(SuperTabStripPublishType.SelectedTabIndex);
            switch (outputPath)
            {
                case OutPutType.SlideServe:
                    // SlideServe output goes straight into the temp working folder.
                    _outputFilePath = _tempFolderPath;
                    break;
                case OutPutType.Ftp:
                    string uploadTempFolder = Path.Combine(_tempFolderPath, "TempUploadFiles");
                    // The staging folder is emptied and recreated so the upload contains only this
                    // run's files.
                    if (Directory.Exists(uploadTempFolder))
                    {
                        DeleteRecursiveFolder(uploadTempFolder);
                    }
                    Directory.CreateDirectory(uploadTempFolder);
                    // _ftpUploadForm is created in CheckLoginAndConvert, so that must have run
                    // first; the uploader then takes its files from this folder.
                    _ftpUploadForm.SourcePath = uploadTempFolder;
                    _outputFilePath = Path.Combine(uploadTempFolder, TextBoxXOutputFileName.Text);
                    break;
            }

            // Resolves and possibly confirms the final path; an empty result makes
            // ShowPowerPointToHtml5ConverterForm do nothing.
            _outPutFileName = GetOutputFileName(_outputFilePath);
            ShowPowerPointToHtml5ConverterForm(_outputFilePath);
        }

        private void DeleteRecursiveFolder(string pFolderPath)
        {
            // Children are removed depth-first so each folder is already empty when the
            // non-recursive Directory.Delete call reaches it.
            foreach (string directory in Directory.GetDirectories(pFolderPath))
            {
                DeleteRecursiveFolder(directory);
            }
            foreach (string file in Directory.GetFiles(pFolderPath))
            {
                // Resetting attributes to Normal clears read-only flags, which would otherwise
                // make File.Delete fail.
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }
            Directory.Delete(pFolderPath);
        }

        /// <summary>
        /// Starts the PowerPoint to Html5 Converter form
        /// </summary>
        /// <param name="sOutPutPath">Output File Path</param>
        public void ShowPowerPointToHtml5ConverterForm(string sOutPutPath)
        {
            // An empty _outPutFileName means the user declined to overwrite in GetOutputFileName,
            // so nothing is converted.
            if (_outPutFileName != "")
            {
                // The converter gets the shared settings object, the demo flag and the resolved
                // output name; OutPutType is cast to the converter's own enum by numeric value.
                Converter converter = new Converter() { HfpSettings = _hfpSettings, DemoVersion = _demoVersion, OutputFileName = _outPutFileName, OutputType = (Converter.OutPutType)_outPutType };

                // Runs modally; only OK and Cancel are acted on, and any other result falls
                // through without a message.
                switch (converter.ShowDialog())
                {
                    case System.Windows.Forms.DialogResult.OK:
                        switch (_outPutType)
                        {
                            // CD and SlideServe output need no follow-up here.
                            case OutPutType.Cd:
                            case OutPutType.SlideServe:
                                break;
                            case OutPutType.Computer:
                                // The preview opens from the folder saved in the settings and the
                                // output name without extension.
                                Preview _formPreview = new Preview(_hfpSettings.GeneralSettings.OutputFolder, Path.GetFileNameWithoutExtension(_outPutFileName));
                                _formPreview.ShowDialog();
                                break;
                            case OutPutType.Lms:
                                // For LMS, _outPutFileName is reused to hold the output's parent
                                // directory, which is opened in the shell after the success
                                // message.
                                _outPutFileName = Path.GetDirectoryName(_outPutFileName);
                                MessageBox.Show(GeneralConstants.MsgConversionSuccess, "HTML5Point", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                if (_outPutFileName != null)
                                {
                                    Html5PointHandler.OpenWithShell(_outPutFileName);

                                }
                                break;
                            case OutPutType.Ftp:
                                // None counts as no outcome and shows nothing; OK reports success
                                // and any other result reports a cancelled upload.
                                DialogResult uploadResult = _ftpUploadForm.ShowDialog();
                                if (uploadResult == System.Windows.Forms.DialogResult.None)
                                    break;

                                if (uploadResult == System.Windows.Forms.DialogResult.OK)
                                    MessageBox.Show(this, "Uploading has been completed successfully.", "HTML5Point", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                else
                                    MessageBox.Show(GeneralConstants.MsgUploadingCanceled);
                                break;
                        }
                        break;
                    case System.Windows.Forms.DialogResult.Cancel:
                        {
                            MessageBox.Show(GeneralConstants.MsgConversionCancelled, "HTML5Point", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // On cancel, partial output (the .html file and the folder with the
                            // same base name) is removed for every type except LMS, and deletion
                            // errors are ignored.
                            if (OutPutType.Lms != _outPutType)
                            {
                                try
                                {
                                    File.Delete(_outPutFileName + ".html");
                                    Directory.Delete(_outPutFileName, true);
                                }
                                catch { }
                            }
                            break;
                        }
                }
            }

        }

        /// <summary>
        /// Starts the Html5 Point Exe. 
        /// </summary>
        private DialogResult ShowExeConversionDialog()
        {
            DialogResult eHtmlConversion = DialogResult.Cancel;
            // The converter executable is looked up under HTML5Point\SupportFiles in the SDK
            // install path.
            string HtmlExeFilepath = Path.Combine(Common.GetSdkInstallPath(), "HTML5Point\\SupportFiles\\HTML5Point.exe");

            Process process = new Process();
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.FileName = HtmlExeFilepath;
            // All inputs travel as one pipe-separated argument string that starts with a pipe,
            // e.g. |C:\...\Settings.xml|C:\Out\Deck|False|Computer.
            process.StartInfo.Arguments = "|" + _settingsXmlPath + "|" + _outPutFileName + "|" + _demoVersion.ToString(CultureInfo.InvariantCulture) + "|" + _outPutType.ToString();
            process.Start();
            // Waits first for the process to become idle for input, then for it to exit, blocking
            // the calling thread for the whole conversion.
            process.WaitForInputIdle();
            process.WaitForExit();

            // Exit code 1 means success; every other code, including 0, maps to Cancel.
            if (process.ExitCode == 1)
                eHtmlConversion = DialogResult.OK;

            return eHtmlConversion;
        }

        /// <summary>
        /// Show/Hide Dialog controls while switch tabs
        /// </summary>
        private void ShowCtrlsInInterface()
        {
            // Index 0 is My Computer, 1 is LMS and 2 is FTP, matching GetOutputType; any other
            // index changes nothing.
            switch (SuperTabStripPublishType.SelectedTabIndex)
            {
                case 0: //MY COMPUTER
                    LabelXCurrentTabDescription.Text = "Publish Presentation to My Computer";

                    GroupPanelOutputFolder.Visible = true;
                    GroupPanelOutputPath.Enabled = true;
                    ExpandablePanelFTPSettings.Visible = false;
                    // The FTP and LMS panels sit at the same spot on the General tab, so each case
                    // shows at most one of them.
                    ExpandablePanelLMSSettings.Visible = false;
                    ButtonXPublish.Text = Resources.CONST_Publish;
                    ButtonXPublish.Enabled = true;
                    CheckBoxXLoopPresentation.Visible = true;
                    break;

                case 1: //LMS
                    LabelXCurrentTabDescription.Text = "Publish Presentation to LMS";

                    GroupPanelOutputFolder.Visible = true;
                    GroupPanelOutputPath.Enabled = true;
                    ExpandablePanelFTPSettings.Visible = false;
                    ExpandablePanelLMSSettings.Visible = true;
                    ButtonXPublish.Text = Resources.CONST_Publish;
                    ButtonXPublish.Enabled = true;
                    // The loop option is hidden for LMS output.
                    CheckBoxXLoopPresentation.Visible = false;
                    break;
                case 2: //FTP
                    LabelXCurrentTabDescription.Text = "Publish Presentation to FTP folder";

                    GroupPanelOutputFolder.Visible = true;
                    // FTP output is staged in a temp folder, so the local path group is disabled;
                    // its path box then reports Enabled false, which makes ValidateControlValues
                    // skip the existence check.
                    GroupPanelOutputPath.Enabled = false;

                    ExpandablePanelFTPSettings.Visible = true;
                    ExpandablePanelLMSSettings.Visible = false;
                    // This caption switches StartPublishing and BtnPublishClick into upload mode.
                    ButtonXPublish.Text = Resources.CONST_UPLOAD;
                    ButtonXPublish.Enabled = true;
                    CheckBoxXLoopPresentation.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Event fires when current tab changed to MyComputer 
        /// </summary>
        private void TabCtrlMyComputerClick(object sender, EventArgs e)
        {
            // All three tab handlers defer to ShowCtrlsInInterface, which reads the strip's
            // SelectedTabIndex rather than the sender.
            ShowCtrlsInInterface();
        }

        /// <summary>
        /// Event fires when current tab changed to LMS
        /// </summary>
        private void TabCtrlLmsClick(object sender, EventArgs e)
        {
            ShowCtrlsInInterface();
        }

        /// <summary>
        /// Event fires when current tab changed to FTP
        /// </summary>
        private void TabCtrlFtpClick(object sender, EventArgs e)
        {
            ShowCtrlsInInterface();
        }

        /// <summary>
        /// Event fires when Publish button clicked
        /// </summary>
        private void BtnPublishClick(object sender, EventArgs e)
        {
            // _outPutType is set here, before validation, and GetOutputFileName and the converter
            // read it later.
            _outPutType = GetOutputType(SuperTabStripPublishType.SelectedTabIndex);

            // On failed validation nothing is saved and the Publish button stays enabled.
            if (!ValidateControlValues())
                return;

            // Quality is clamped before saving so the stored value is in range.
            AutoCorrectControlValues();
            UpdateAndSaveSettings();

            if (ButtonXPublish.Text != Resources.CONST_UPLOAD)
            {
                string absoluteOutputFileName = Path.Combine(TextBoxXOutputPath.Text, TextBoxXOutputFileName.Text);
                // For local and LMS output the path is the folder plus the bare file name;
                // GetOutputFileName may ask to replace an existing folder and returns an empty
                // string if the user declines.
                _outPutFileName = GetOutputFileName(absoluteOutputFileName);
                if (_outPutFileName == "")
                    return;
                // When the form was shown with ShowDialog, setting DialogResult closes it with OK.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                // Upload mode checks the FTP login and remote name conflicts on the worker thread;
                // BackgroundWorker1DoWork sets DialogResult only if that check passes.
                BackgroundWorker1.RunWorkerAsync();
            }
            // Disabled to block a second click; in upload mode CheckLoginAndConvert enables it
            // again when its checks finish.
            this.ButtonXPublish.Enabled = false;
        }

        private void AutoCorrectControlValues()
        {
            int generalSettingsImageQuality = 0;
            // Text that fails to parse leaves 0, which the clamp below turns into 5.
            int.TryParse(TextBoxXImageQuality.Text, out generalSettingsImageQuality);

            // Clamps to 5..1000: for example 3 becomes 5, 1500 becomes 1000 and 80 stays 80.
            TextBoxXImageQuality.Text = generalSettingsImageQuality <= 1000 ?
                                            generalSettingsImageQuality > 4 ?
                                                generalSettingsImageQuality.ToString()
                                                : "5"
                                        : "1000";
        }

        /// <summary>
        /// Check FTP Connection While uploading
        /// </summary>
        /// <returns></returns>
        private bool CheckLoginAndConvert()
        {
            try
            {
                // Only FTP output needs a server check; every other type reaches the final return
                // true.
                if (GetOutputType(SuperTabStripPublishType.SelectedTabIndex) == OutPutType.Ftp)
                {
                    // A new uploader is built from the current field values on each call, with the
                    // output file name doubling as the remote folder name; ConvertAndUpload and
                    // the FTP follow-up after conversion reuse this instance.
                    _ftpUploadForm = new UploaderForm() { ServerUsername = TextBoxXFtpUserName.Text, ServerPassword = TextBoxXFtpPassword.Text, ServerHostAddress = TextBoxXFtpHostName.Text, ServerHostFolder = TextBoxXFtpFolderName.Text, ServerOutputFolder = TextBoxXOutputFileName.Text };
                    try
                    {
                        // Local copies of the progress control and status label are captured for
                        // the lambdas, which Invoke runs on the UI thread because this method is
                        // called from the BackgroundWorker's DoWork.
                        CircularProgress pro = CircularProgressFooter;
                        Label status = LabelStatus;

                        // Before going to upload, 
                        // check for valid login 
                        this.Invoke(new MethodInvoker(() =>
                        {
                            pro.IsRunning = true;
                            status.Text = GeneralConstants.MsgConnectingFtp;
                        }));
                        Application.DoEvents();

                        bool bContinue = true;

                        // A failed login stops here; the remote existence checks run only after a
                        // successful login.
                        if (!_ftpUploadForm.Login())
                        {
                            MessageBox.Show("Login Failed.", "HTML5Point", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            bContinue = false;
                        }
                        else
                        {
                            this.Invoke(new MethodInvoker(() =>
                            {
                                pro.IsRunning = true;
                                status.Text = GeneralConstants.MsgCheckingFilesOnServer;
                            }));
                            Application.DoEvents();

                            // check for file exist 
                            if (_ftpUploadForm.CheckFileExistInServer(TextBoxXOutputFileName.Text + ".html"))
                            {
                                Application.DoEvents();
                                // Looks for '<name>.html' on the server; answering No, which is
                                // the default button, stops the publish.
                                if (DialogResult.No == MessageBox.Show("The remote folder already contain a file named '" + TextBoxXOutputFileName.Text + ".html' . \n\n Would you like to replace the existing file? ",
                                    "HTML5Point", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2))
                                {
                                    bContinue = false;
                                }
                            }

                            // check for folder exist
                            if (_ftpUploadForm.CheckFolderExistInServer(TextBoxXOutputFileName.Text) && bContinue)
                            {
                                // The folder query in the condition runs even after a refusal
                                // above, but this prompt appears only while bContinue is still
                                // true.
                                if (DialogResult.No == MessageBox.Show("The remote folder already contains a folder name '" + TextBoxXOutputFileName.Text + "' . \n\n If the files in the existing folder have the same name as files in the folder you are uploading, they will be replaced. \n Do you want to continue? ",
                                    "HTML5Point", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2))
                                {
                                    bContinue = false;
                                }
                            }
                        }
                        // Whatever the outcome, the spinner stops, the status clears and Publish
                        // is enabled again.
                        this.Invoke(new MethodInvoker(() =>
                        {
                            pro.IsRunning = false;
                            status.Text = "";
                            ButtonXPublish.Enabled = true;
                        }));
                        Application.DoEvents();
                        return bContinue;
                    }
                    catch (WebException ex)
                    {
                        // Network errors during the checks are reported and treated as a refusal
                        // to continue.
                        this.LabelStatus.Text = "";
                        this.CircularProgressFooter.IsRunning = false;
                        MessageBox.Show(ex.Message, "HTML5Point", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }
            catch (WebException)
            {
                // A WebException that escapes the inner block is rethrown; any other exception
                // makes the check quietly return false.
                throw;
            }
            catch { return false; }
            return true;
        }

        /// <summary>
        /// Event fires on key press
        /// </summary>
        private void txtImageQualityKeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys reach the quality box.
            PressNumericKeys(ref e);
        }

        /// <summary>
        /// Event fires when check box value changed
        /// </summary>
        private void cbxEnableEmbedFont_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling does not clear the subset box, and UpdateAndSaveSettings still saves its
            // Checked value.
            CheckBoxXSubsetEnableEmbedFont.Enabled = CheckBoxXEnableEmbedFont.Checked;
        }

        /// <summary>
        /// Validate control values before going for publish
        /// </summary>
        private bool ValidateControlValues()
        {
            // The name is required only while its box is visible.
            if (TextBoxXOutputFileName.Text.Trim() == "" && TextBoxXOutputFileName.Visible)
            {
                MessageBox.Show("Please enter the output file name.", "HTML5Point", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxXOutputFileName.Focus();

                return false;
            }

            // Every non-word character becomes an underscore, e.g. 'My Deck.v2' becomes
            // 'My_Deck_v2'.
            TextBoxXOutputFileName.Text = Regex.Replace(TextBoxXOutputFileName.Text, @"\W", "_",
                                                             RegexOptions.IgnoreCase);

            // Existence is checked only when the path box is visible and enabled.
            if (TextBoxXOutputPath.Visible && TextBoxXOutputPath.Enabled && !Directory.Exists(TextBoxXOutputPath.Text))
            {
                MessageBox.Show("Please enter a valid output path.", "HTML5Point", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxXOutputPath.Focus();

                return false;
            }
            // After the check, every '%' and '.' is removed from the path text, e.g. C:\Out.v2
            // becomes C:\Outv2.
            TextBoxXOutputPath.Text = Regex.Replace(TextBoxXOutputPath.Text, "[%.]", string.Empty);

            // LMS output needs a course title; the settings panel is expanded so the focused box
            // can be seen.
            if (GetOutputType(SuperTabStripPublishType.SelectedTabIndex) == OutPutType.Lms)
            {
                if (TextBoxXLmsCourseTitle.Text.Trim() == "")
                {
                    MessageBox.Show("Please complete the LMS settings.", "HTML5Point", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ExpandablePanelLMSSettings.Expanded = true;
                    TextBoxXLmsCourseTitle.Focus();

                    return false;
                }
            }
            else if (GetOutputType(SuperTabStripPublishType.SelectedTabIndex) == OutPutType.Ftp)
            {
                // FTP needs host, user name and password; the folder name is optional.
                if (TextBoxXFtpHostName.Text.Trim() == "" || TextBoxXFtpUserName.Text.Trim() == "" || TextBoxXFtpPassword.Text.Trim() == "")
                {
                    MessageBox.Show("Please complete the FTP details.", "HTML5Point", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ExpandablePanelFTPSettings.Expanded = true;
                    TextBoxXFtpHostName.Focus();

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Get the publication type
        /// </summary>
        /// <param name="index">Selected publish tab index</param>
        /// <returns> Returns the publication type </returns>	
        private OutPutType GetOutputType(int index)
        {
            // Maps tab index to output type: 0 Computer, 1 Lms, 2 Ftp, anything else Computer; Cd
            // and SlideServe are never returned here.
            OutPutType ePage;
            switch (index)
            {
                case 0: ePage = OutPutType.Computer;
                    break;
                case 1: ePage = OutPutType.Lms;
                    break;
                case 2: ePage = OutPutType.Ftp;
                    break;
                default: ePage = OutPutType.Computer;
                    break;
            }
            return ePage;
        }

        /// <summary>
        /// Getting output filename
        /// </summary>
        /// <param name="outputPath">output file name</param>
        /// <returns></returns>
        private string GetOutputFileName(string outputPath)
        {
            string outPutFileName = String.Empty;

            // For C:\Out\Deck, outputFileName is Deck, parentDirectory is C:\Out and
            // parentDirectoryName is Deck, with any extension removed.
            string outputFileName = Path.GetFileName(outputPath);
            string parentDirectory = Path.GetDirectoryName(outputPath);
            string parentDirectoryName = Path.GetFileNameWithoutExtension(outputPath);

            switch (_outPutType)
            {
                case OutPutType.Cd:

                    // CD output is built in temp\CD, which is deleted and recreated on each call,
                    // with the file name appended; a folder named after the output's base name is
                    // also created next to the requested path.
                    outPutFileName = Path.Combine(_tempFolderPath, "CD");
                    if (Directory.Exists(outPutFileName))
                        Directory.Delete(outPutFileName, true);

                    Directory.CreateDirectory(outPutFileName);
                    if (outputFileName != null) outPutFileName = Path.Combine(outPutFileName, outputFileName);

                    if (parentDirectory != null && parentDirectoryName != null)
                        Directory.CreateDirectory(Path.Combine(parentDirectory, parentDirectoryName));
                    break;
                case OutPutType.Lms:
                    // LMS and every other type rebuild the path from its directory and file name,
                    // e.g. C:\Out and Deck give C:\Out\Deck; if either part is null the result
                    // stays empty.
                    if (parentDirectory != null && outputFileName != null)
                        outPutFileName = Path.Combine(parentDirectory, outputFileName);
                    break;
                default:
                    if (parentDirectory != null && outputFileName != null)
                        outPutFileName = Path.Combine(parentDirectory, outputFileName);
                    break;
            }

            // An existing directory at the resolved path triggers a confirmation; No returns an
            // empty string, which callers treat as abort.
            if (Directory.Exists(outPutFileName))
            {
                string sMessage = "Selected location is not empty:\n" + outPutFileName + "\n\nPublishing to this location may result in replacing of any existing files.\nDo you wish to continue?";
                if (DialogResult.No == MessageBox.Show(sMessage, "HTML5Point", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                {
                    return "";
                }
                else
                {
                    // On Yes the old folder is removed recursively; if that fails the user is
                    // told, but the path is still returned and publishing goes on.
                    try { Directory.Delete(outPutFileName, true); }
                    catch
                    {
                        MessageBox.Show(GeneralConstants.MsgDeletionofPreviousConvertedFilesFailed, "HTML5Point", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            return outPutFileName;
        }

        /// <summary>
        /// Event fires when Browse button is clicked from options panel.
        /// </summary>
        void BtnBrowseOutputPathClick(object sender, EventArgs e)
        {
            // The chosen folder replaces the path text only on OK.
            FolderBrowserDialog fbrowserDiag = new FolderBrowserDialog();
            if (fbrowserDiag.ShowDialog() == DialogResult.OK)
            {
                TextBoxXOutputPath.Text = fbrowserDiag.SelectedPath;
            }
        }

        /// <summary>
        /// Event fires when thread is running
        /// </summary>
        private void BackgroundWorker1DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; after a passing check it sets DialogResult OK, as the
            // local publish path does.
            if (!CheckLoginAndConvert())
                return;

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Occur when ShowPlayButton toggle is changed from options panel.
        /// </summary>
        private void ComboBoxShowPlayButtonSelectedIndexChanged(object sender, EventArgs e)
        {
            // Inverse of the load mapping: index 0 stores -1, index 1 stores 0, and so on.
            int index = ComboBoxExShowPlayButton.SelectedIndex;
            _hfpSettings.OutputSettings.ShowPlayButton = (index) - 1;
        }

        /// <summary>
        /// Occur when Player is changed from options panel.
        /// </summary>
        private void ComboBoxPlayerSelectedIndexChanged(object sender, EventArgs e)
        {
            // The player folder is the install folder plus Players\<name>, stored at once so the
            // next publish saves it.
            string nameOfPlayer = ComboBoxExPlayer.SelectedItem.ToString();
            string playerDirectory = Path.Combine(_productFolder, @"Players");
            playerDirectory = Path.Combine(playerDirectory, nameOfPlayer);
            _hfpSettings.PlayerSettings.Path = playerDirectory;

            LoadPlayerImage(nameOfPlayer);
        }

        /// <summary>
        /// Load Player Image
        /// </summary>
        private void LoadPlayerImage(string nameOfPlayer)
        {
            // Exporting the current slide also refreshes _slideWidth, _slideHeight and
            // _presentationTitle; if the export fails the path is empty and the sizes from before
            // are passed on.
            string presentationBgImage = GetCurrentSlideImageFromPresentation();
            SizeF slideSize = new SizeF(_slideWidth, _slideHeight);

            PlayerHandler playerHandler = new PlayerHandler();
            Image image = playerHandler.LoadPlayerImage(nameOfPlayer, _players, presentationBgImage, slideSize);

            // The returned image replaces whatever preview was shown.
            PictureBoxPlayerImage.Image = image;
        }

        /// <summary>
        /// Getting current slide from presentation.
        /// </summary>
        /// <returns>SlideImage</returns>
        private string GetCurrentSlideImageFromPresentation()
        {
            // The temp folder may not exist yet on first use.
            if (!Directory.Exists(_tempFolderPath))
                Directory.CreateDirectory(_tempFolderPath);

            // The same bgSlide.jpg is overwritten on every call.
            string bgSlideImage = Path.Combine(_tempFolderPath, "bgSlide.jpg");
            try
            {
                int slideNo;
                try
                {
                    // Uses the slide selected in the active window; if reading the selection
                    // throws, slide 1 is used.
                    slideNo = PowerPointApp.ActiveWindow.Selection.SlideRange.SlideIndex;
                }
                catch (Exception) { slideNo = 1; }

                // Sizes come from the slide master in points and are reused as pixel dimensions
                // for the export, so a 720 x 540 slide exports at 720 x 540 pixels.
                _slideHeight = PowerPointApp.ActivePresentation.SlideMaster.Height;
                _slideWidth = PowerPointApp.ActivePresentation.SlideMaster.Width;
                PowerPointApp.ActivePresentation.Slides[slideNo].Export(bgSlideImage, ".jpg", (int)_slideWidth, (int)_slideHeight);
                _presentationTitle = PowerPointApp.ActivePresentation.Name;

            }
            catch (Exception) { return ""; }
            // Any failure in the block above, for example when no presentation is open, returns an
            // empty path instead.
            return bgSlideImage;
        }

        
        private void BgColorPickerSelectedColorChanged(object sender, EventArgs e)
        {
            // The label is a color swatch that mirrors the picker's choice.
            LabelColor.BackColor = ColorPickerButtonBG.SelectedColor;
        }

        private void LbColorClick(object sender, EventArgs e)
        {
            // Clicking the swatch opens the picker's popup just below the button, using the
            // button's top-left corner in screen coordinates.
            Point p = ColorPickerButtonBG.PointToScreen(Point.Empty);
            ColorPickerButtonBG.Popup(p.X, p.Y + ColorPickerButtonBG.Height);
        }

        /// <summary>
        /// Fires when scale value changed
        /// </summary>
        private void ChangeSCaleDimension()
        {
            int scale;
            // A non-numeric scale leaves the size boxes unchanged.
            if (!int.TryParse(TextBoxXOutputScale.Text, out scale))
                return;
            // Size is the slide size times the scale percent, truncated: a 720 x 540 slide at 50
            // gives 360 x 270.
            int g = (int)(scale * _slideWidth / 100f);
            int h = (int)(scale * _slideHeight / 100f);
            TextBoxXOutputWidth.Text = g.ToString(CultureInfo.InvariantCulture);
            TextBoxXOutputHeight.Text = h.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Validates the numeric value
        /// </summary>
        private void PressNumericKeys(ref KeyPressEventArgs e)
        {
            // If the key which is pressed is not a control character and not a digit then don't show it in the textbox. 
            // I.e. if it is not a digit, don't handle it.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                // Marking the key handled keeps it out of the text box; digits and control keys
                // such as Backspace pass through.
                e.Handled = true; // mark as handled
            }

            // Also raises the form's own KeyPress event with the same arguments.
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Key press on ouput width field
        /// </summary>
        void TxtOutputWidthKeyPress(object sender, KeyPressEventArgs e)
        {
            // The width, height and scale boxes share the same digit-only filter.
            PressNumericKeys(ref e);
        }

        /// <summary>
        /// Key press on ouput height field
        /// </summary>
        void TxtOutputHeightKeyPress(object sender, KeyPressEventArgs e)
        {
            PressNumericKeys(ref e);
        }

        /// <summary>
        /// Key press on ouput scale field
        /// </summary>
        void TxtOutputScaleKeyPress(object sender, KeyPressEventArgs e)
        {
            PressNumericKeys(ref e);
        }

        /// <summary>
        /// Fires when key release on output width field
        /// </summary>
        void TxtOutputWidthKeyUp(object sender, KeyEventArgs e)
        {
            int width;
            if (!int.TryParse(TextBoxXOutputWidth.Text, out width))
            {
                // Unparsable width text, such as an emptied box, disables Publish and leaves the
                // other boxes as they are.
                ButtonXPublish.Enabled = false;
                return;
            }
            float outputWidth = 0;
            // The ratio of requested to slide width drives the other two fields: a 720 x 540 slide
            // with width 1000 gives ratio 1.3889, height round(750.0) = 750 and a scale truncated
            // to 138.
            outputWidth = (width / _slideWidth);
            double outputHeight = Math.Round((outputWidth * _slideHeight));
            TextBoxXOutputHeight.Text = outputHeight.ToString(CultureInfo.InvariantCulture);
            int scale = (int)(outputWidth * 100);
            TextBoxXOutputScale.Text = scale.ToString(CultureInfo.InvariantCulture);
            CheckAndDisablePublishButton();
        }

        /// <summary>
        /// Fires when key release on output height field
        /// </summary>
        void TxtOutputHeightKeyUp(object sender, KeyEventArgs e)
        {
            int height;
            if (!int.TryParse(TextBoxXOutputHeight.Text, out height))
            {
                ButtonXPublish.Enabled = false;
                return;
            }
            float outputHeight = 0;
            // Mirror of the width case: a 720 x 540 slide with height 405 gives ratio 0.75, width
            // 540 and scale 75.
            outputHeight = (height / _slideHeight);
            double outputWidth = Math.Round((outputHeight * _slideWidth));
            TextBoxXOutputWidth.Text = outputWidth.ToString(CultureInfo.InvariantCulture);
            int scale = (int)(outputHeight * 100);
            TextBoxXOutputScale.Text = scale.ToString(CultureInfo.InvariantCulture);
            CheckAndDisablePublishButton();
        }

        /// <summary>
        /// Fires when key release on output scale field
        /// </summary>
        void TxtOutputScaleKeyUp(object sender, KeyEventArgs e)
        {
            // Works out width and height again from the new scale, then rechecks the limits.
            ChangeSCaleDimension();
            CheckAndDisablePublishButton();
        }

        /// <summary>
        /// Disabling publish button if given values are not valid
        /// </summary>
        private void CheckAndDisablePublishButton()
        {
            int width;
            int height;
            int scale;
            // The non-short-circuit & runs all three TryParse calls, so width, height and scale
            // are always assigned before the comparisons below.
            bool parsed = int.TryParse(TextBoxXOutputWidth.Text, out width)
                          & int.TryParse(TextBoxXOutputHeight.Text, out height)
                          & int.TryParse(TextBoxXOutputScale.Text, out scale);

            // Publish stays enabled only when all three parse, width and height are at most 4032
            // and scale is at least 1; for example, scale 0 disables it.
            if (!parsed || width > 4032 || height > 4032 || scale < 1)
            {
                ButtonXPublish.Enabled = false;
            }
            else
            {
                ButtonXPublish.Enabled = true;
            }
        }

        /// <summary>
        /// Empty: all loading happens in the constructor through FormOnLoad.
        /// </summary>
        private void Html5PointInterface_Load(object sender, EventArgs e)
        {
        }

        #region Nested Data Type

        /// <summary>
        /// Available Publication Types
        /// </summary>
        public enum OutPutType
        {
            /// <summary>
            /// The converter receives this value cast by number to its own enum, so member order
            /// matters: Computer 0, Cd 1, Lms 2, SlideServe 3, Ftp 4.
            /// </summary>
            Computer,
            Cd,
            Lms,
            SlideServe,
            Ftp
        }

        #endregion

        
    }
}
