/*
 * Runs the publish dialog that converts the active PowerPoint presentation to SWF output for the
 * local machine, a CD package, an LMS, SlideServe or an FTP server. On load the form attaches to
 * the running PowerPoint instance, reads Settings.xml from the user's application-data folder and
 * copies its values into the controls. Selecting a tab changes which panels are visible and sets
 * the main button's caption to publish or upload. StartPublishing and BtnPublishClick later
 * compare that caption to choose their path. For FTP, the login in CheckLoginAndConvert creates
 * the uploader object that ConvertAndUpload reads, so the login must run first. The SlideServe
 * category list is fetched on a worker thread and handed back to the UI thread through Invoke.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using Microsoft.Office.Interop.PowerPoint;
using ZendaVik.PowerFlashPoint.PowerFlashPointInterface.Properties;
using FtpUploadFrm = ZendaVik.Html5Point.Interface.UploaderForm;

#endregion

namespace ZendaVik.PowerFlashPoint.PowerFlashPointInterface
{
    public partial class FlashConverterForm : Office2007Form
    {
        #region --Public Properties--

        public bool DemoVersion = true;
        public string InstallFolder = String.Empty;
        /// <summary>
        /// Static, so every instance of the form shares one reference. Load sets it to the running
        /// PowerPoint instance, and the finalizer releases it when it is a COM object.
        /// </summary>
        public static Microsoft.Office.Interop.PowerPoint.Application PowerPointApp;
        public _Presentation Pres;
        /// <summary>
        /// UpdateCategory fills this with the second '*'-separated field of each category entry. It
        /// adds each one right after adding that entry's name to the category combo box, and the
        /// fetch only runs while the combo is empty, so index N here pairs with combo item N.
        /// </summary>
        public System.Collections.Generic.List<string> CategoryTypes = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Full path of the active presentation, read from PowerPoint during load.
        /// </summary>
        public string PresentationPath = String.Empty;
        #endregion

        #region --Private & Protected Properties--
        private PowerFlashPointSettings _pfpSettings;
        private SlideServeUploader _slideServeUploaderFrm;
        private FtpUploadFrm _ftpUploadFrm;
        private PlayersPlayer _pfpPlayer;      
        private Array _arrPlayers;
        /// <summary>
        /// Used with its extension stripped to prefill the SlideServe title, the output file name
        /// and the course and lesson titles.
        /// </summary>
        private string _mSPresentationTitle = String.Empty;
        /// <summary>
        /// Set once in the constructor to the PowerFlashPoint subfolder of the user's temp folder,
        /// ending with a directory separator.
        /// </summary>
        private readonly string _mSTempFolderPath = String.Empty;      
        /// <summary>
        /// Built during load as the ApplicationData folder plus PowerFlashPoint\Settings.xml.
        /// </summary>
        private string _mSSettingsXmlPath = String.Empty;
        private float _mISlideHeight;
        private float _mISlideWidth;
        /// <summary>
        /// Result of GetOutputFileName. BtnPublishClick treats an empty string as a cancel and
        /// leaves the dialog open.
        /// </summary>
        private string _outPutFileName;
        /// <summary>
        /// Captured from the selected tab at the moment Publish/Upload is clicked.
        /// </summary>
        private OutPutType _outPutType;
        private string _publishFolder;

        private System.ComponentModel.IContainer components;
        private SuperTabStrip tabCtrlMainButtons;
        private SuperTabItem tabCtrlMyComputer;
        private SuperTabItem tabCtrlCD;
        private SuperTabItem tabCtrlLMS;
        private SuperTabItem tabCtrlSlideServe;
        private SuperTabItem tabCtrlFTP;
        private PanelEx panelEx1;
        private LabelX labelX5;
        private ButtonX btnCancel;
        private ButtonX btnPublish;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel8;
        private ColorPickerButton bgColorPicker;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxSlideTransition;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxHiddenSlide;
        private LabelX labelX4;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel6;
        private ButtonX buttonX4;
        private System.Windows.Forms.PictureBox pbxPlayerImage;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbPlayerType;      
        private StyleManager styleManager1;             
        private DevComponents.DotNetBar.Controls.GroupPanel gbxOutputFolder;
        private DevComponents.DotNetBar.Controls.GroupPanel gbxSlideServe;
        private LabelX labelX22;
        private DevComponents.DotNetBar.Controls.TextBoxX txtFtpPassword;
        private LabelX labelX9;
        private DevComponents.DotNetBar.Controls.TextBoxX txtOutputFileName;
        private LabelX labelX16;
        private LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX txtOutputPath;
        private LabelX lbCurrentTabDescription;
        private ExpandablePanel expandLMSPanel;
        private LabelX labelX17;
        private DevComponents.DotNetBar.Controls.TextBoxX txtCourseDescription;
        private LabelX labelX18;
        private LabelX labelX20;
        private DevComponents.DotNetBar.Controls.TextBoxX txtCourseTitle;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxLessonDuration;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbCourseType;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem5;
        private LabelX labelX13;
        private LabelX labelX12;
        private DevComponents.DotNetBar.Controls.TextBoxX txtTags;
        private LabelX labelX10;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxViewThisPresentation;
        private DevComponents.DotNetBar.Controls.TextBoxX txtSlideServeDescription;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbSlideServeCategory;
        private ExpandablePanel expandFTPSettings;
        private DevComponents.DotNetBar.Controls.TextBoxX txtFtpUserName;
        private LabelX labelX14;
        private DevComponents.DotNetBar.Controls.TextBoxX txtFtpFolderName;
        private LabelX labelX31;
        private DevComponents.DotNetBar.Controls.TextBoxX txtFtpHostName;
        private LabelX labelX32;
        private DevComponents.DotNetBar.Controls.GroupPanel gbxOutputPath;
        private LabelX lbCourseCreator;
        private DevComponents.DotNetBar.Controls.TextBoxX txtKeyword;
        private DevComponents.DotNetBar.Controls.TextBoxX txtCourseIdentifier;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbSlideServePublic;
        private LabelX labelX11;
        private DevComponents.DotNetBar.Controls.TextBoxX txtSlideServeUserName;
        private DevComponents.DotNetBar.Controls.TextBoxX txtSlideServePassWord;
        private LabelX labelX15;
        private System.Windows.Forms.RadioButton rbtnAsGuest;
        private System.Windows.Forms.RadioButton rbtnAsMember;
        private System.Windows.Forms.LinkLabel lblSignUp;
        private LabelX labelX2;
        private ButtonX btnBrowseOutputPath;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxShowBackGroundButton;
        private LabelX lbJpegQuality;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbColor;
        private DevComponents.DotNetBar.Controls.TextBoxX txtSlideServeTitle;
        private LabelX labelX6;
        private DevComponents.DotNetBar.Controls.TextBoxX txtLessonTitle;
        private LabelX lbKeyWord;
        private DevComponents.DotNetBar.Controls.TextBoxX txtCourseCreator;
        private LabelX labelX7;
        private System.Windows.Forms.LinkLabel lnkSlideserve;
        private LabelX lbLessonTitle;
        private BalloonTip balloonTip1;
        private System.Windows.Forms.DateTimePicker timeDuration;
        private DevComponents.DotNetBar.Controls.Slider tbrJpegQuality;
        private System.Windows.Forms.PictureBox pbxMainTitleBanner;
        private System.Windows.Forms.Panel panelMyComputer;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxGenerateEXE_MC;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxGenerateHTML_MC;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxSingleSWF_MC;
        private System.Windows.Forms.Panel panelCD;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxGenerateEXE_CD;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxGenerateEXE_LMS;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxGenerateHTML_CD;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxGenerateHTML_LMS;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxSingleSWF_CD;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxSingleSWF_LMS;
        private System.Windows.Forms.Panel panelLMS;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxSingleSWF_FTP;
        private System.Windows.Forms.Panel panelFTP;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxGenerateEXE_FTP;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxGenerateHTML_FTP;
        #endregion

        #region --Constructor(s)--
        public FlashConverterForm()
        {
            InitializeComponent();
            // Example: a temp folder of C:\Temp gives C:\Temp\PowerFlashPoint\ with a trailing
            // separator. The FTP staging folder is built under this path.
            _mSTempFolderPath = Path.Combine(Path.GetTempPath(), "PowerFlashPoint") + Path.DirectorySeparatorChar; 
        }

        /// <summary>
        /// Releases the COM reference to PowerPoint when the garbage collector finalizes this form.
        /// Because the field is static, this acts on the reference shared with any other instance.
        /// </summary>
        ~FlashConverterForm()
        {
            if (PowerPointApp != null && Marshal.IsComObject(PowerPointApp))
            {
                Marshal.ReleaseComObject(PowerPointApp);
            }
        }
        #endregion

        #region --Form Events--
        /// <summary>
        /// Any exception raised while attaching to PowerPoint, reading the active presentation or
        /// loading settings is caught here. The form then shows a warning and closes instead of
        /// opening half-initialized.
        /// </summary>
        private void FlashConverterFormLoad(object sender, EventArgs e)
        {
            try
            {
                PowerPointApp = AnimationConversion.ComServer.GetActivePowerPoint();
                _mSSettingsXmlPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PowerFlashPoint");
                _mSSettingsXmlPath = Path.Combine(_mSSettingsXmlPath, "Settings.xml");

                // Needs an open presentation in PowerPoint. If reading it throws, the catch below
                // closes the form.
                PresentationPath = PowerPointApp.ActivePresentation.FullName;

                if (File.Exists(_mSSettingsXmlPath))
                {
                    // Temp folders are cleared and controls filled only when the settings file
                    // exists. Without it, the form warns and closes.
                    ClearTempFolders();
                    InitDialogSettings(_mSSettingsXmlPath);
                }
                else
                {
                    MessageBox.Show("The file 'Settings.xml' not found.", "PowerFlashPoint", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Close();
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message + " Please close PowerPoint application and retry.", "PowerFlashPoint", 
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
            }
        }
        #endregion

        #region --FlashConverter Methods --
        public void StartPublishing()
        {
            if (btnPublish.Text == Resources.CONST_UPLOAD)
            {
                ConvertAndUpload();
                return;
            }

            var publishFolder = Path.Combine(txtOutputPath.Text, txtOutputFileName.Text + ".swf");
            ShowPowerPointToFlashConverterForm(publishFolder);
        }

        /// <summary>
        /// Chooses a staging location for upload targets and passes it to the converter. Output
        /// types other than SlideServe and FTP leave the folder empty. The FTP branch dereferences
        /// _ftpUploadFrm, which only CheckLoginAndConvert creates, so a successful FTP login must
        /// come first.
        /// </summary>
        private void ConvertAndUpload()
        {
            var outputFolder = "";
            if(GetOutputType(tabCtrlMainButtons.SelectedTabIndex) == OutPutType.SlideServe)
            {
                outputFolder = GetTempPublishFolder();
            }
            else if(GetOutputType(tabCtrlMainButtons.SelectedTabIndex) == OutPutType.Ftp)
            {
                string tempPublishFolder = Path.Combine(_mSTempFolderPath, "TempUploadFiles");
                if (Directory.Exists(tempPublishFolder))
                {
                    // Deleting and recreating the folder empties it, so files from an earlier
                    // upload are not sent again.
                    DeleteRecursiveFolder(tempPublishFolder);
                }
                Directory.CreateDirectory(tempPublishFolder);

                // The uploader gets the path without extension, and the converter gets the same
                // path plus .swf. With output name Deck, both point at
                // ...\PowerFlashPoint\TempUploadFiles\Deck, and the converter's path ends in
                // Deck.swf.
                _ftpUploadFrm.SourcePath = Path.Combine(tempPublishFolder, txtOutputFileName.Text);
                outputFolder = _ftpUploadFrm.SourcePath + ".swf";
            }

            _outPutFileName = GetOutputFileName(outputFolder);
            ShowPowerPointToFlashConverterForm(outputFolder);
        }
        #endregion

        #region --Form Control Events--
        /// <summary>
        /// Order matters here. The output type is captured, the inputs are validated, and settings
        /// are saved before any login is attempted. The dialog closes with OK only if the file name
        /// check (publish) or the server login (upload) succeeds; otherwise it stays open.
        /// </summary>
        private void BtnPublishClick(object sender, EventArgs e)
        {           
            _outPutType = GetOutputType(tabCtrlMainButtons.SelectedTabIndex);
            if (!ValidateControlValues())
                return;

            UpdateAndSaveSettings();
            if (btnPublish.Text != Resources.CONST_UPLOAD)
            {
                var publishFolder = Path.Combine(txtOutputPath.Text, txtOutputFileName.Text + ".swf");
                _outPutFileName = GetOutputFileName(publishFolder);
                // An empty name from GetOutputFileName aborts without closing, so the user can
                // change the inputs and retry.
                if (_outPutFileName == "")
                    return;
            }
            else
            {
                if (!CheckLoginAndConvert())
                    return;
            }            
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Only performs the server login for the selected upload tab; ConvertAndUpload is reached
        /// separately through StartPublishing. Returns true without any network call for tabs that
        /// are neither SlideServe nor FTP. For FTP, a WebException is shown and gives false. For
        /// SlideServe, a WebException escapes the outer catch to the caller. Any other exception
        /// yields false with no message.
        /// </summary>
        private bool CheckLoginAndConvert()
        {
            //----------------SLIDESERVE UPLOAD---------------
            try
            {
                if (GetOutputType(tabCtrlMainButtons.SelectedTabIndex) == OutPutType.SlideServe)
                {
                    // The uploader is kept in a field and configured with the service address from
                    // settings and the typed member credentials.
                    _slideServeUploaderFrm = new SlideServeUploader { ServiceAddress = _pfpSettings.SlideServeSettings.ServiceAddress, GuestLogin = false, LoginUserName = txtSlideServeUserName.Text, LoginPassword = txtSlideServePassWord.Text };
                    var notificationFrm = new NotificationFrm {Status = "Connecting to server. Please wait..."};
                    notificationFrm.Show();
                    // Places the notice at half of this form's Bottom and Right coordinates,
                    // roughly toward the form's lower-right area on screen.
                    notificationFrm.Top = (Bottom / 2);
                    notificationFrm.Left = (Right / 2);

                    // Whether the login is a guest login is decided by the radio button passed in
                    // here.
                    if (!_slideServeUploaderFrm.Login(rbtnAsGuest.Checked))
                    {
                        MessageBox.Show("Login Failed.", "PowerFlashPoint", MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation);
                        notificationFrm.Close();
                        return false;
                    }
                    notificationFrm.Close();
                }
                    //---------------------- FTP UPLOAD ---------------------
                else if (GetOutputType(tabCtrlMainButtons.SelectedTabIndex) == OutPutType.Ftp)
                {
                    // Stored in a field because ConvertAndUpload later sets SourcePath on this
                    // same object.
                    _ftpUploadFrm = new FtpUploadFrm
                    {
                        ServerUsername = txtFtpUserName.Text,
                        ServerPassword = txtFtpPassword.Text,
                        ServerHostAddress = txtFtpHostName.Text,
                        ServerHostFolder = txtFtpFolderName.Text,
                        SingleSwfPerSlide = cbxSingleSWF_MC.Checked
                    };
                    var notificationFrm = new NotificationFrm { Status = "Connecting to server. Please wait..." };
                    notificationFrm.Show();
                    notificationFrm.Top = (Bottom / 2);
                    notificationFrm.Left = (Right / 2);

                    try
                    {
                        if (!_ftpUploadFrm.Login())
                        {
                            MessageBox.Show("Login Failed.", "PowerFlashPoint", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            notificationFrm.Close();
                            return false;
                        }
                        notificationFrm.Close();                    
                    }
                    catch (WebException webEx)
                    {
                        notificationFrm.Close();
                        MessageBox.Show(webEx.Message, "PowerFlashPoint", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
            }
            catch (WebException)
            {
                throw;
            }
            catch (Exception)
            {             
                return false;
            }
            return true;
        }
        /// <summary>
        /// Each of the five tab click handlers only redraws the layout for the newly selected tab.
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

        private void TabCtrlCdClick(object sender, EventArgs e)
        {
            ShowCtrlsInInterface();
        }

        private void TabCtrlSlideServeClick(object sender, EventArgs e)
        {
            ShowCtrlsInInterface();
        }

        /// <summary>
        /// Hides the four per-target option panels. SlideServe has no panel, so on that tab all
        /// four stay hidden.
        /// </summary>
        private void HideOutPutSettingsGpBox()
        {
            panelCD.Visible = false;
            panelFTP.Visible = false;
            panelLMS.Visible = false;
            panelMyComputer.Visible = false;
        }

        /// <summary>
        /// Maps tab index to layout: 0 My Computer, 1 CD, 2 LMS, 3 SlideServe, 4 FTP. Tabs 0–2 get
        /// the publish caption and tabs 3–4 the upload caption, and the publish paths branch on
        /// that caption. An index outside 0–4 hides the four panels and changes nothing else.
        /// </summary>
        private void ShowCtrlsInInterface()
        {
            HideOutPutSettingsGpBox();
            switch (tabCtrlMainButtons.SelectedTabIndex)
            {
                case 0:
                    panelMyComputer.Visible = true;
                    lbCurrentTabDescription.Text = "Publish Presentation to My Computer";
                    gbxOutputFolder.Visible = true;
                    gbxSlideServe.Visible = false;
                    expandFTPSettings.Visible = false;
                    expandLMSPanel.Visible = false;
                    gbxOutputPath.Enabled = true;
                    cmbPlayerType.Enabled = true;
                    pbxPlayerImage.Enabled = true;
                    btnPublish.Text = Resources.CONST_PUBLISH;
                    btnPublish.Enabled = true;
                    lnkSlideserve.Visible = false;
                    break;
                case 1:
                    panelCD.Visible = true;
                    lbCurrentTabDescription.Text = "Publish Presentation to CD Package";
                    gbxOutputFolder.Visible = true;                    
                    expandLMSPanel.Visible = false;
                    gbxSlideServe.Visible = false;
                    expandFTPSettings.Visible = false;
                    gbxOutputPath.Enabled = true;
                    btnPublish.Text = Resources.CONST_PUBLISH;
                    cmbPlayerType.Enabled = true;
                    pbxPlayerImage.Enabled = true;
                    btnPublish.Enabled = true;
                    lnkSlideserve.Visible = false;
                    break;
                case 2:
                    panelLMS.Visible = true;
                    lbCurrentTabDescription.Text = "Publish Presentation to LMS";
                    expandLMSPanel.Visible = true;
                    gbxOutputFolder.Visible = true;
                    gbxSlideServe.Visible = false;
                    expandFTPSettings.Visible = false;
                    gbxOutputPath.Enabled = true;
                    btnPublish.Text = Resources.CONST_PUBLISH;
                    btnPublish.Enabled = true;
                    // LMS output does not offer a player choice, so the player combo and its
                    // preview are disabled.
                    cmbPlayerType.Enabled = false;
                    pbxPlayerImage.Enabled = false;
                    lnkSlideserve.Visible = false;
                    break;
                case 3:
                    lnkSlideserve.Visible = true;
                    lbCurrentTabDescription.Text = "Publish Presentation to SlideServe Online";
                    expandLMSPanel.Visible = false;
                    gbxOutputFolder.Visible = false;
                    expandFTPSettings.Visible = false;
                    gbxOutputPath.Enabled = false;
                    btnPublish.Text = Resources.CONST_UPLOAD;
                    // Upload stays disabled until a category list is available. Either the
                    // saved-category branch below or the background fetch enables it.
                    btnPublish.Enabled = false;
                    cmbPlayerType.Enabled = false;
                    pbxPlayerImage.Enabled = false;

                    cmbSlideServeCategory.Enabled = false;
                    gbxSlideServe.Visible = true;
                    if (cmbSlideServeCategory.Items.Count > 0)
                    {
                        // With no saved category, "0" is stored and the first item is selected. In
                        // this branch the button and combo stay disabled.
                        if (_pfpSettings.SlideServeSettings.Category == null || _pfpSettings.SlideServeSettings.Category == "")
                        {
                            _pfpSettings.SlideServeSettings.Category = "0";
                            cmbSlideServeCategory.SelectedIndex = 0;
                        }
                        else
                        {
                            // The saved category is an item index kept as a string, so "2" selects
                            // the third entry. A non-numeric value makes int.Parse throw, and an
                            // index past the end makes the setter throw.
                            cmbSlideServeCategory.SelectedIndex =int.Parse(_pfpSettings.SlideServeSettings.Category);
                            btnPublish.Enabled = true;
                            cmbSlideServeCategory.Enabled = true;
                        }
                    }
                    else
                    {
                        // Runs only while the combo has no items, so the list is fetched at most
                        // once per successful load.
                        UpdateCategoryListFromSlideserver();
                    }
                    break;

                case 4:
                    panelFTP.Visible = true;
                    lbCurrentTabDescription.Text = "Publish Presentation to FTP folder";
                    expandFTPSettings.Visible = true;
                    gbxOutputFolder.Visible = true;
                    gbxSlideServe.Visible = false;
                    expandLMSPanel.Visible = false;
                    gbxOutputPath.Enabled = false;
                    btnPublish.Text = Resources.CONST_UPLOAD;                    
                    btnPublish.Enabled = true;
                    cmbPlayerType.Enabled = true;
                    pbxPlayerImage.Enabled = true;
                    lnkSlideserve.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Starts a new foreground thread on each call, so the process stays alive until the fetch
        /// finishes.
        /// </summary>
        private void UpdateCategoryListFromSlideserver()
        {
            var thrd = new Thread(UpdateCategory);
            thrd.Start();
        }

        /// <summary>
        /// Expects a comma-separated list of name*type entries and skips blank entries. Example:
        /// "Business*1, Education*2" adds Business and Education to the combo and "1" and "2" to
        /// CategoryTypes. An entry without '*' throws on GetValue(1) after its name is added, which
        /// sends control to the catch.
        /// </summary>
        private void UpdateCategory()
        {
            var notificationFrm = new NotificationFrm { Status = "Loading SlideServe category list. Please wait..." };
            notificationFrm.Show();
            notificationFrm.Top = (Bottom / 2);
            notificationFrm.Left = (Right / 2);

            try
            {
                    // The service address from settings is used as a prefix, so it must end where
                    // the script name can be appended directly.
                    var myReq = (HttpWebRequest)WebRequest.Create(_pfpSettings.SlideServeSettings.ServiceAddress + "PFPGetCategories.php");
                    var myResp = (HttpWebResponse)myReq.GetResponse();
                    var ss = myResp.GetResponseStream();
                    if (ss != null)
                    {
                        var sr = new StreamReader(ss);
                        var responseString = sr.ReadToEnd();
                        Array idArray = responseString.Split(',');
                        for (var i = 0; i < idArray.Length; i++)
                        {
                            var readCategory = idArray.GetValue(i).ToString().Trim();
                            if (readCategory != "")
                            {
                                // On the worker thread InvokeRequired is true, and Invoke runs the
                                // combo update synchronously on the UI thread before the loop
                                // continues.
                                if (cmbSlideServeCategory.InvokeRequired)
                                {
                                    var updateCategory =
                                        new UpdateCategoryInvoker(UpdateCategoryListCombo);
                                    // GetValue returns object, so this array is object[], which
                                    // matches Invoke's argument list.
                                    Invoke(updateCategory, new[] {readCategory.Split('*').GetValue(0)});
                                }
                                else
                                {
                                    UpdateCategoryListCombo(readCategory.Split('*').GetValue(0).ToString());
                                }

                                // Reads the same entry's second field. The name was already added
                                // above, which keeps the two lists aligned.
                                var strType = readCategory.Split('*').GetValue(1).ToString();
                                CategoryTypes.Add(strType);
                            }
                        }
                    }
                    myResp.Close();
                if (cmbSlideServeCategory.InvokeRequired)
                {
                    var enableSlideServeControl = new EnableSlideServeCtrls(EnableSlideServeControls);
                    // Selects the first category and enables upload once all entries have been
                    // added.
                    Invoke(enableSlideServeControl, new object[] {0});
                }
                else
                {
                    EnableSlideServeControls(0);  
                }
                notificationFrm.Close();
            }
            catch (Exception)
            {
                notificationFrm.Close();
              cmbSlideServeCategory.Enabled = false;
                btnPublish.Enabled = false;
            }                    
        }

        /// <summary>
        /// Reached through Invoke from the worker thread, so the Items collection is only touched
        /// on the UI thread.
        /// </summary>
        private void UpdateCategoryListCombo(string value)
        {
            cmbSlideServeCategory.Items.Add(value);
        }

        /// <summary>
        /// Selects the item at the given index, which must already exist, then enables the category
        /// choice and upload.
        /// </summary>
        private void EnableSlideServeControls(int value)
        {
            cmbSlideServeCategory.SelectedIndex = value;
            btnPublish.Enabled = true;
            cmbSlideServeCategory.Enabled = true;           
        }
        #endregion

        #region --Initialization of Setting Interface from Settings.xml--
        /// <summary>
        /// The fresh instance only supplies the type for deserialization and is replaced by the
        /// object loaded from the file. The controls are then filled from it.
        /// </summary>
        private void InitDialogSettings(string settingsXmlPath)
        {
            _pfpSettings = new PowerFlashPointSettings();
            _pfpSettings = (PowerFlashPointSettings) XmlHandler.DeSerializeAndLoadFromXml(settingsXmlPath, _pfpSettings.GetType());
            UpdateDialogControlValues();
        }

        /// <summary>
        /// Copies the loaded settings into the controls in a fixed order. If UpdateOutputPlayers
        /// returns false, the method stops early: general, output and colour options are set, but
        /// the player, SlideServe, FTP and LMS fields keep their designer defaults.
        /// </summary>
        private void UpdateDialogControlValues()
        {
            Text = _pfpSettings.General.DialogTitle;
            SetPfpDialogIcon();            

            txtOutputPath.Text = _pfpSettings.General.OutputFolder;
            // A blank path, or one equal to the CONST_SPACE resource, falls back to the default
            // output path.
            if (txtOutputPath.Text == Resources.CONST_SPACE || txtOutputPath.Text == "")
                SetDefaultOutputPath();
            cbxGenerateEXE_MC.Checked = _pfpSettings.Output.GenerateExe;
            cbxGenerateHTML_MC.Checked = _pfpSettings.Output.GenerateHtml;
            cbxSingleSWF_MC.Checked = _pfpSettings.Output.SingleSwFperSlide;           

            cbxHiddenSlide.Checked = _pfpSettings.General.SlideShowOption.IncludeHiddenSlides;
            cbxSlideTransition.Checked = _pfpSettings.General.SlideShowOption.IncludeTransition;
            cbxShowBackGroundButton.Checked = _pfpSettings.Output.HideBgButton;
            tbrJpegQuality.Value = _pfpSettings.General.JpegQuality;
            // Only red, green and blue are copied, so the picker always shows an opaque colour.
            bgColorPicker.SelectedColor = Color.FromArgb(_pfpSettings.General.BackColor.R,
                                                         _pfpSettings.General.BackColor.G,
                                                         _pfpSettings.General.BackColor.B);

            if (!UpdateOutputPlayers())
                return;

            // "button" picks index 1, and the Text assignment then leaves "button" in the box. Any
            // other stored player is shown by its file name without extension, so Players\Dark.swf
            // shows Dark. A null value shows None.
            if (_pfpSettings.Output.PlayerType=="button")
                cmbPlayerType.SelectedIndex = 1;
            cmbPlayerType.Text = _pfpSettings.Output.PlayerType != null
                                     ? Path.GetFileNameWithoutExtension(_pfpSettings.Output.PlayerType)
                                     : "None";

            // Member login enables the credential boxes; guest login disables them.
            rbtnAsMember.Checked = _pfpSettings.SlideServeSettings.AsMember;
            if (rbtnAsMember.Checked)
            {
                txtSlideServeUserName.Enabled = true;
                txtSlideServePassWord.Enabled = true;
            }else
            {
                txtSlideServeUserName.Enabled = false;
                txtSlideServePassWord.Enabled = false;
            }

            // Only the user names are restored here; the SlideServe and FTP password boxes are
            // left as the designer created them.
            txtSlideServeUserName.Text = _pfpSettings.SlideServeSettings.UserName;
            cbSlideServePublic.Checked = _pfpSettings.SlideServeSettings.ViewPublic;

            txtSlideServeTitle.Text = Path.GetFileNameWithoutExtension(_mSPresentationTitle);
            txtTags.Text = _pfpSettings.SlideServeSettings.Tags;
            txtSlideServeDescription.Text = _pfpSettings.SlideServeSettings.Description;

            txtFtpHostName.Text = _pfpSettings.FtpSettings.HostName;
            txtFtpFolderName.Text = _pfpSettings.FtpSettings.FolderName;
            txtFtpUserName.Text = _pfpSettings.FtpSettings.UserName;

            // The output file name, course title and lesson title all start as the presentation
            // title without its extension.
            txtOutputFileName.Text = Path.GetFileNameWithoutExtension(_mSPresentationTitle);
            cmbCourseType.Text = _pfpSettings.LmsSupport.CourseType;
            txtCourseTitle.Text = txtOutputFileName.Text;
            txtLessonTitle.Text = txtOutputFileName.Text;
            txtCourseDescription.Text = _pfpSettings.LmsSupport.Description;
            txtCourseCreator.Text = _pfpSettings.LmsSupport.CourseCreator;
            cbxLessonDuration.Checked = _pfpSettings.LmsSupport.LessonDuration;
            timeDuration.Text = _pfpSettings.LmsSupport.TimeAllowed;            
        }
        #endregion
    }
}
