namespace ZendaVik.Html5Point.Interface
{
    partial class Html5PointInterface
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevComponents.DotNetBar.Rendering.SuperTabItemColorTable myComputerTabColorTable = new DevComponents.DotNetBar.Rendering.SuperTabItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabColorStates myComputerColorStates = new DevComponents.DotNetBar.Rendering.SuperTabColorStates();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable myComputerSelectedState = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable myComputerSelectedGradient = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable myComputerSelectedMouseOverState = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable myComputerSelectedMouseOverGradient = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemColorTable lmsTabColorTable = new DevComponents.DotNetBar.Rendering.SuperTabItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabColorStates lmsColorStates = new DevComponents.DotNetBar.Rendering.SuperTabColorStates();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable lmsSelectedState = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable lmsSelectedGradient = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable lmsSelectedMouseOverState = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable lmsSelectedMouseOverGradient = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemColorTable ftpTabColorTable = new DevComponents.DotNetBar.Rendering.SuperTabItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabColorStates ftpColorStates = new DevComponents.DotNetBar.Rendering.SuperTabColorStates();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable ftpSelectedState = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable ftpSelectedGradient = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable ftpSelectedMouseOverState = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable ftpSelectedMouseOverGradient = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable generalPanelColorTable = new DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable generalPanelItemColorTable = new DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Html5PointInterface));
            DevComponents.DotNetBar.Rendering.SuperTabItemColorTable generalTabColorTable = new DevComponents.DotNetBar.Rendering.SuperTabItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabColorStates generalColorStates = new DevComponents.DotNetBar.Rendering.SuperTabColorStates();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable generalMouseOverState = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable generalNormalState = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable generalSelectedState = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable generalSelectedMouseOverState = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable advancedPanelColorTable = new DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable advancedPanelItemColorTable = new DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemColorTable advancedTabColorTable = new DevComponents.DotNetBar.Rendering.SuperTabItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabColorStates advancedColorStates = new DevComponents.DotNetBar.Rendering.SuperTabColorStates();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable advancedMouseOverState = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable advancedNormalState = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable advancedSelectedState = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable advancedSelectedMouseOverState = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.SuperTabStripPublishType = new DevComponents.DotNetBar.SuperTabStrip();
            this.SuperTabItemMyComputer = new DevComponents.DotNetBar.SuperTabItem();
            this.SuperTabItemLMS = new DevComponents.DotNetBar.SuperTabItem();
            this.SuperTabItemFTP = new DevComponents.DotNetBar.SuperTabItem();
            this.PanelExFooter = new DevComponents.DotNetBar.PanelEx();
            this.CircularProgressFooter = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.LabelStatus = new System.Windows.Forms.Label();
            this.LabelXZendaVikInc = new DevComponents.DotNetBar.LabelX();
            this.ButtonXCancel = new DevComponents.DotNetBar.ButtonX();
            this.ButtonXPublish = new DevComponents.DotNetBar.ButtonX();
            this.LabelXCurrentTabDescription = new DevComponents.DotNetBar.LabelX();
            this.SuperTabControlGeneralAdvanced = new DevComponents.DotNetBar.SuperTabControl();
            this.SuperTabControlPanelGeneralSettings = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.ExpandablePanelFTPSettings = new DevComponents.DotNetBar.ExpandablePanel();
            this.TextBoxXFtpUserName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.TextBoxXFtpPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.TextBoxXFtpHostName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.TextBoxXFtpFolderName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.LabelXFtpHostName = new DevComponents.DotNetBar.LabelX();
            this.LabelXFtpFolderName = new DevComponents.DotNetBar.LabelX();
            this.LabelXFtpUsername = new DevComponents.DotNetBar.LabelX();
            this.LabelXFtpPassword = new DevComponents.DotNetBar.LabelX();
            this.ExpandablePanelLMSSettings = new DevComponents.DotNetBar.ExpandablePanel();
            this.LabelXLmsCourseIdentifier = new DevComponents.DotNetBar.LabelX();
            this.TextBoxXLmsCourseIdentifier = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.TextBoxXLmsCourseCreator = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.TextBoxXLmsLessonTitle = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.TextBoxXLmsKeyword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.TextBoxXLmsCourseDescription = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.TextBoxXLmsCourseTitle = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.LabelXLmsDescription = new DevComponents.DotNetBar.LabelX();
            this.LabelXLmsLessonTitle = new DevComponents.DotNetBar.LabelX();
            this.LabelXLmsKeyWord = new DevComponents.DotNetBar.LabelX();
            this.LabelXLmsCourseCreator = new DevComponents.DotNetBar.LabelX();
            this.LabelXLmsCourseType = new DevComponents.DotNetBar.LabelX();
            this.LabelXLmsCourseTitle = new DevComponents.DotNetBar.LabelX();
            this.ComboBoxExCourseType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.ComboItem1_Scorm_1_2 = new DevComponents.Editors.ComboItem();
            this.ComboItem2_Scorm_2004_Edition_2 = new DevComponents.Editors.ComboItem();
            this.ComboItem3_Scorm_2004_Edition_3 = new DevComponents.Editors.ComboItem();
            this.ComboItem4_Scorm_2004_Edition_4 = new DevComponents.Editors.ComboItem();
            this.GroupPanelOutputFolder = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.GroupPanelOutputPath = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.LabelXOutputLocation = new DevComponents.DotNetBar.LabelX();
            this.ButtonXBrowseOutputPath = new DevComponents.DotNetBar.ButtonX();
            this.TextBoxXOutputPath = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.TextBoxXOutputFileName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.LabelXFileName = new DevComponents.DotNetBar.LabelX();
            this.GroupPanelGeneralSettings = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.CheckBoxXLoopPresentation = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.CheckBoxXSlideNotes = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.CheckBoxXEnableEmbedFont = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.CheckBoxXSubsetEnableEmbedFont = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.LabelColor = new System.Windows.Forms.Label();
            this.ColorPickerButtonBG = new DevComponents.DotNetBar.ColorPickerButton();
            this.LabelXBackgroundColor = new DevComponents.DotNetBar.LabelX();
            this.GroupPanelPlayer = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.ComboBoxExPlayer = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.PictureBoxPlayerImage = new System.Windows.Forms.PictureBox();
            this.SuperTabItemGeneralSettings = new DevComponents.DotNetBar.SuperTabItem();
            this.SuperTabControlPanelAdvancedSettings = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.GroupPanelNavigationOptions = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.CheckBoxXSwipeGesture = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.CheckBoxXKeyboardArrowKeys = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.CheckBoxXResetSlide = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.CheckBoxXAdvanceOnMouseClick = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.GroupPanelMedia = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.CheckBoxXVideoToOgg = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.CheckBoxXVideoControls = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.GroupPanelOutputSettings = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.TextBoxXOutputWidth = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.TextBoxXOutputHeight = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.TextBoxXOutputScale = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.CheckBoxXFitToWindow = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.LabelXSize = new DevComponents.DotNetBar.LabelX();
            this.LabelXSizeX = new DevComponents.DotNetBar.LabelX();
            this.LabelXRatio = new DevComponents.DotNetBar.LabelX();
            this.LabelXRatioPercent = new DevComponents.DotNetBar.LabelX();
            this.LabelXSizePixels = new DevComponents.DotNetBar.LabelX();
            this.LabelXImageQuality = new DevComponents.DotNetBar.LabelX();
            this.LabelXQualityPercent = new DevComponents.DotNetBar.LabelX();
            this.LabelXShowPlayButton = new DevComponents.DotNetBar.LabelX();
            this.ComboBoxExShowPlayButton = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.TextBoxXImageQuality = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.CheckBoxXOpenLinksInNewTab = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuperTabItemAdvancedSettings = new DevComponents.DotNetBar.SuperTabItem();
            this.PictureBoxMainTitleBanner = new System.Windows.Forms.PictureBox();
            this.BackgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.SuperTabStripPublishType)).BeginInit();
            this.PanelExFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SuperTabControlGeneralAdvanced)).BeginInit();
            this.SuperTabControlGeneralAdvanced.SuspendLayout();
            this.SuperTabControlPanelGeneralSettings.SuspendLayout();
            this.ExpandablePanelFTPSettings.SuspendLayout();
            this.ExpandablePanelLMSSettings.SuspendLayout();
            this.GroupPanelOutputFolder.SuspendLayout();
            this.GroupPanelOutputPath.SuspendLayout();
            this.GroupPanelGeneralSettings.SuspendLayout();
            this.GroupPanelPlayer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxPlayerImage)).BeginInit();
            this.SuperTabControlPanelAdvancedSettings.SuspendLayout();
            this.GroupPanelNavigationOptions.SuspendLayout();
            this.GroupPanelMedia.SuspendLayout();
            this.GroupPanelOutputSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxMainTitleBanner)).BeginInit();
            this.SuspendLayout();
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2010Blue;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154))))));
            // 
            // SuperTabStripPublishType
            // 
            this.SuperTabStripPublishType.AutoSelectAttachedControl = false;
            this.SuperTabStripPublishType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SuperTabStripPublishType.ContainerControlProcessDialogKey = true;
            this.SuperTabStripPublishType.ControlBox.CloseBox.Name = "";
            this.SuperTabStripPublishType.ControlBox.MenuBox.Name = "";
            this.SuperTabStripPublishType.ControlBox.Name = "";
            this.SuperTabStripPublishType.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SuperTabStripPublishType.ControlBox.MenuBox,
            this.SuperTabStripPublishType.ControlBox.CloseBox});
            this.SuperTabStripPublishType.ControlBox.Visible = false;
            this.SuperTabStripPublishType.FixedTabSize = new System.Drawing.Size(210, 55);
            this.SuperTabStripPublishType.Location = new System.Drawing.Point(0, 86);
            this.SuperTabStripPublishType.Name = "SuperTabStripPublishType";
            this.SuperTabStripPublishType.ReorderTabsEnabled = false;
            this.SuperTabStripPublishType.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SuperTabStripPublishType.SelectedTabIndex = 2;
            this.SuperTabStripPublishType.ShowToolTips = false;
            this.SuperTabStripPublishType.Size = new System.Drawing.Size(212, 432);
            this.SuperTabStripPublishType.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.SuperTabStripPublishType.TabCloseButtonHot = null;
            this.SuperTabStripPublishType.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SuperTabStripPublishType.TabHorizontalSpacing = 25;
            this.SuperTabStripPublishType.TabIndex = 99;
            this.SuperTabStripPublishType.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;
            this.SuperTabStripPublishType.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SuperTabItemMyComputer,
            this.SuperTabItemLMS,
            this.SuperTabItemFTP});
            this.SuperTabStripPublishType.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.Office2013;
            this.SuperTabStripPublishType.TabVerticalSpacing = 0;
            this.SuperTabStripPublishType.Text = "superTabStrip1";
            // 
            // SuperTabItemMyComputer
            // 
            this.SuperTabItemMyComputer.GlobalItem = false;
            this.SuperTabItemMyComputer.Image = global::ZendaVik.Html5Point.Interface.Properties.Resources._01;
            this.SuperTabItemMyComputer.Name = "SuperTabItemMyComputer";
            myComputerSelectedGradient.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.GhostWhite,
        System.Drawing.Color.GhostWhite};
            myComputerSelectedState.Background = myComputerSelectedGradient;
            myComputerColorStates.Selected = myComputerSelectedState;
            myComputerSelectedMouseOverGradient.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.GhostWhite,
        System.Drawing.Color.GhostWhite};
            myComputerSelectedMouseOverState.Background = myComputerSelectedMouseOverGradient;
            myComputerColorStates.SelectedMouseOver = myComputerSelectedMouseOverState;
            myComputerTabColorTable.Default = myComputerColorStates;
            this.SuperTabItemMyComputer.TabColor = myComputerTabColorTable;
            this.SuperTabItemMyComputer.Text = "My Computer";
            this.SuperTabItemMyComputer.Click += new System.EventHandler(this.TabCtrlMyComputerClick);
            // 
            // SuperTabItemLMS
            // 
            this.SuperTabItemLMS.GlobalItem = false;
            this.SuperTabItemLMS.Image = global::ZendaVik.Html5Point.Interface.Properties.Resources._03;
            this.SuperTabItemLMS.Name = "SuperTabItemLMS";
            lmsSelectedGradient.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.GhostWhite,
        System.Drawing.Color.GhostWhite};
            lmsSelectedState.Background = lmsSelectedGradient;
            lmsColorStates.Selected = lmsSelectedState;
            lmsSelectedMouseOverGradient.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.GhostWhite,
        System.Drawing.Color.GhostWhite};
            lmsSelectedMouseOverState.Background = lmsSelectedMouseOverGradient;
            lmsColorStates.SelectedMouseOver = lmsSelectedMouseOverState;
            lmsTabColorTable.Default = lmsColorStates;
            this.SuperTabItemLMS.TabColor = lmsTabColorTable;
            this.SuperTabItemLMS.Text = "LMS";
            this.SuperTabItemLMS.Click += new System.EventHandler(this.TabCtrlLmsClick);
            // 
            // SuperTabItemFTP
            // 
            this.SuperTabItemFTP.GlobalItem = false;
            this.SuperTabItemFTP.Image = global::ZendaVik.Html5Point.Interface.Properties.Resources._05;
            this.SuperTabItemFTP.Name = "SuperTabItemFTP";
            ftpSelectedGradient.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.GhostWhite,
        System.Drawing.Color.GhostWhite};
            ftpSelectedState.Background = ftpSelectedGradient;
            ftpColorStates.Selected = ftpSelectedState;
            ftpSelectedMouseOverGradient.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.GhostWhite,
        System.Drawing.Color.GhostWhite};
            ftpSelectedMouseOverState.Background = ftpSelectedMouseOverGradient;
            ftpColorStates.SelectedMouseOver = ftpSelectedMouseOverState;
            ftpTabColorTable.Default = ftpColorStates;
            this.SuperTabItemFTP.TabColor = ftpTabColorTable;
            this.SuperTabItemFTP.Text = "FTP";
            this.SuperTabItemFTP.Click += new System.EventHandler(this.TabCtrlFtpClick);
            // 
            // PanelExFooter
            // 
            this.PanelExFooter.CanvasColor = System.Drawing.SystemColors.Control;
            this.PanelExFooter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.PanelExFooter.Controls.Add(this.CircularProgressFooter);
            this.PanelExFooter.Controls.Add(this.LabelStatus);
            this.PanelExFooter.Controls.Add(this.LabelXZendaVikInc);
            this.PanelExFooter.Controls.Add(this.ButtonXCancel);
            this.PanelExFooter.Controls.Add(this.ButtonXPublish);
            this.PanelExFooter.Location = new System.Drawing.Point(-9, 511);
            this.PanelExFooter.Name = "PanelExFooter";
            this.PanelExFooter.Size = new System.Drawing.Size(719, 48);
            this.PanelExFooter.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.PanelExFooter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PanelExFooter.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.PanelExFooter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.PanelExFooter.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PanelExFooter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PanelExFooter.Style.GradientAngle = 90;
            this.PanelExFooter.TabIndex = 99;
            // 
            // CircularProgressFooter
            // 
            this.CircularProgressFooter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CircularProgressFooter.FocusCuesEnabled = false;
            this.CircularProgressFooter.Location = new System.Drawing.Point(506, 13);
            this.CircularProgressFooter.Name = "CircularProgressFooter";
            this.CircularProgressFooter.Size = new System.Drawing.Size(26, 23);
            this.CircularProgressFooter.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.CircularProgressFooter.TabIndex = 99;
            this.CircularProgressFooter.TabStop = false;
            // 
            // LabelStatus
            // 
            this.LabelStatus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LabelStatus.Location = new System.Drawing.Point(161, 17);
            this.LabelStatus.Name = "LabelStatus";
            this.LabelStatus.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.LabelStatus.Size = new System.Drawing.Size(336, 20);
            this.LabelStatus.TabIndex = 99;
            // 
            // LabelXZendaVikInc
            // 
            this.LabelXZendaVikInc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelXZendaVikInc.ForeColor = System.Drawing.Color.Gray;
            this.LabelXZendaVikInc.Location = new System.Drawing.Point(16, 12);
            this.LabelXZendaVikInc.Name = "LabelXZendaVikInc";
            this.LabelXZendaVikInc.Size = new System.Drawing.Size(122, 27);
            this.LabelXZendaVikInc.TabIndex = 99;
            this.LabelXZendaVikInc.Text = "ZendaVik, Inc.";
            // 
            // ButtonXCancel
            // 
            this.ButtonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.ButtonXCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonXCancel.Location = new System.Drawing.Point(630, 8);
            this.ButtonXCancel.Name = "ButtonXCancel";
            this.ButtonXCancel.Size = new System.Drawing.Size(75, 32);
            this.ButtonXCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ButtonXCancel.TabIndex = 1;
            this.ButtonXCancel.Text = "Close";
            // 
            // ButtonXPublish
            // 
            this.ButtonXPublish.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonXPublish.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.ButtonXPublish.Location = new System.Drawing.Point(547, 8);
            this.ButtonXPublish.Name = "ButtonXPublish";
            this.ButtonXPublish.Size = new System.Drawing.Size(75, 32);
            this.ButtonXPublish.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ButtonXPublish.TabIndex = 99;
            this.ButtonXPublish.Text = "Publish";
            this.ButtonXPublish.Click += new System.EventHandler(this.BtnPublishClick);
            // 
            // LabelXCurrentTabDescription
            // 
            this.LabelXCurrentTabDescription.BackColor = System.Drawing.Color.Transparent;
            this.LabelXCurrentTabDescription.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.LabelXCurrentTabDescription.BackgroundStyle.BackColor = System.Drawing.Color.Transparent;
            this.LabelXCurrentTabDescription.BackgroundStyle.BackColor2 = System.Drawing.Color.Transparent;
            this.LabelXCurrentTabDescription.BackgroundStyle.BackColorGradientAngle = 10;
            this.LabelXCurrentTabDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelXCurrentTabDescription.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelXCurrentTabDescription.ForeColor = System.Drawing.Color.DarkBlue;
            this.LabelXCurrentTabDescription.Location = new System.Drawing.Point(219, 100);
            this.LabelXCurrentTabDescription.Name = "LabelXCurrentTabDescription";
            this.LabelXCurrentTabDescription.PaddingLeft = 10;
            this.LabelXCurrentTabDescription.Size = new System.Drawing.Size(374, 21);
            this.LabelXCurrentTabDescription.TabIndex = 1;
            this.LabelXCurrentTabDescription.Text = "Publish Presentation to My Computer";
            // 
            // SuperTabControlGeneralAdvanced
            // 
            this.SuperTabControlGeneralAdvanced.BackColor = System.Drawing.Color.Transparent;
            this.SuperTabControlGeneralAdvanced.ControlBox.CloseBox.Name = "";
            this.SuperTabControlGeneralAdvanced.ControlBox.MenuBox.Name = "";
            this.SuperTabControlGeneralAdvanced.ControlBox.Name = "";
            this.SuperTabControlGeneralAdvanced.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SuperTabControlGeneralAdvanced.ControlBox.MenuBox,
            this.SuperTabControlGeneralAdvanced.ControlBox.CloseBox});
            this.SuperTabControlGeneralAdvanced.ControlBox.Visible = false;
            this.SuperTabControlGeneralAdvanced.Controls.Add(this.SuperTabControlPanelAdvancedSettings);
            this.SuperTabControlGeneralAdvanced.Controls.Add(this.SuperTabControlPanelGeneralSettings);
            this.SuperTabControlGeneralAdvanced.Location = new System.Drawing.Point(222, 131);
            this.SuperTabControlGeneralAdvanced.Name = "SuperTabControlGeneralAdvanced";
            this.SuperTabControlGeneralAdvanced.ReorderTabsEnabled = false;
            this.SuperTabControlGeneralAdvanced.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.SuperTabControlGeneralAdvanced.SelectedTabIndex = 0;
            this.SuperTabControlGeneralAdvanced.Size = new System.Drawing.Size(472, 371);
            this.SuperTabControlGeneralAdvanced.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SuperTabControlGeneralAdvanced.TabIndex = 2;
            this.SuperTabControlGeneralAdvanced.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.SingleLineFit;
            this.SuperTabControlGeneralAdvanced.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SuperTabItemGeneralSettings,
            this.SuperTabItemAdvancedSettings});
            this.SuperTabControlGeneralAdvanced.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Document;
            this.SuperTabControlGeneralAdvanced.Text = "superTabControl";
            // 
            // SuperTabControlPanelGeneralSettings
            // 
            this.SuperTabControlPanelGeneralSettings.Controls.Add(this.ExpandablePanelFTPSettings);
            this.SuperTabControlPanelGeneralSettings.Controls.Add(this.ExpandablePanelLMSSettings);
            this.SuperTabControlPanelGeneralSettings.Controls.Add(this.GroupPanelOutputFolder);
            this.SuperTabControlPanelGeneralSettings.Controls.Add(this.GroupPanelGeneralSettings);
            this.SuperTabControlPanelGeneralSettings.Controls.Add(this.GroupPanelPlayer);
            this.SuperTabControlPanelGeneralSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SuperTabControlPanelGeneralSettings.Location = new System.Drawing.Point(0, 25);
            this.SuperTabControlPanelGeneralSettings.Name = "SuperTabControlPanelGeneralSettings";
            generalPanelItemColorTable.OuterBorder = System.Drawing.Color.LightGray;
            generalPanelColorTable.Default = generalPanelItemColorTable;
            this.SuperTabControlPanelGeneralSettings.PanelColor = generalPanelColorTable;
            this.SuperTabControlPanelGeneralSettings.Size = new System.Drawing.Size(472, 346);
            this.SuperTabControlPanelGeneralSettings.TabIndex = 99;
            this.SuperTabControlPanelGeneralSettings.TabItem = this.SuperTabItemGeneralSettings;
            // 
            // ExpandablePanelFTPSettings
            // 
            this.ExpandablePanelFTPSettings.AllowDrop = true;
            this.ExpandablePanelFTPSettings.CanvasColor = System.Drawing.SystemColors.Control;
            this.ExpandablePanelFTPSettings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ExpandablePanelFTPSettings.Controls.Add(this.TextBoxXFtpUserName);
            this.ExpandablePanelFTPSettings.Controls.Add(this.TextBoxXFtpPassword);
            this.ExpandablePanelFTPSettings.Controls.Add(this.TextBoxXFtpHostName);
            this.ExpandablePanelFTPSettings.Controls.Add(this.TextBoxXFtpFolderName);
            this.ExpandablePanelFTPSettings.Controls.Add(this.LabelXFtpHostName);
            this.ExpandablePanelFTPSettings.Controls.Add(this.LabelXFtpFolderName);
            this.ExpandablePanelFTPSettings.Controls.Add(this.LabelXFtpUsername);
            this.ExpandablePanelFTPSettings.Controls.Add(this.LabelXFtpPassword);
            this.ExpandablePanelFTPSettings.DialogResult = System.Windows.Forms.DialogResult.No;
            this.ExpandablePanelFTPSettings.ExpandOnTitleClick = true;
            this.ExpandablePanelFTPSettings.Location = new System.Drawing.Point(102, 87);
            this.ExpandablePanelFTPSettings.Name = "ExpandablePanelFTPSettings";
            this.ExpandablePanelFTPSettings.Size = new System.Drawing.Size(349, 179);
            this.ExpandablePanelFTPSettings.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ExpandablePanelFTPSettings.Style.BackColor1.Color = System.Drawing.Color.White;
            this.ExpandablePanelFTPSettings.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.ExpandablePanelFTPSettings.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.ExpandablePanelFTPSettings.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarCaptionText;
            this.ExpandablePanelFTPSettings.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.ExpandablePanelFTPSettings.Style.GradientAngle = 90;
            this.ExpandablePanelFTPSettings.TabIndex = 99;
            this.ExpandablePanelFTPSettings.TitleHeight = 30;
            this.ExpandablePanelFTPSettings.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.ExpandablePanelFTPSettings.TitleStyle.BackColor1.Color = System.Drawing.Color.White;
            this.ExpandablePanelFTPSettings.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.ExpandablePanelFTPSettings.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.ExpandablePanelFTPSettings.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ExpandablePanelFTPSettings.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.ExpandablePanelFTPSettings.TitleStyle.GradientAngle = 90;
            this.ExpandablePanelFTPSettings.TitleText = "Edit FTP Settings";
            this.ExpandablePanelFTPSettings.Visible = false;
            // 
            // TextBoxXFtpUserName
            // 
            this.TextBoxXFtpUserName.Border.Class = "TextBoxBorder";
            this.TextBoxXFtpUserName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxXFtpUserName.Location = new System.Drawing.Point(91, 111);
            this.TextBoxXFtpUserName.Name = "TextBoxXFtpUserName";
            this.TextBoxXFtpUserName.Size = new System.Drawing.Size(242, 20);
            this.TextBoxXFtpUserName.TabIndex = 99;
            this.TextBoxXFtpUserName.WatermarkText = "Enter username";
            // 
            // TextBoxXFtpPassword
            // 
            this.TextBoxXFtpPassword.Border.Class = "TextBoxBorder";
            this.TextBoxXFtpPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxXFtpPassword.Location = new System.Drawing.Point(91, 144);
            this.TextBoxXFtpPassword.Name = "TextBoxXFtpPassword";
            this.TextBoxXFtpPassword.PasswordChar = '*';
            this.TextBoxXFtpPassword.Size = new System.Drawing.Size(242, 20);
            this.TextBoxXFtpPassword.TabIndex = 99;
            this.TextBoxXFtpPassword.WatermarkText = "Enter password";
            // 
            // TextBoxXFtpHostName
            // 
            this.TextBoxXFtpHostName.Border.Class = "TextBoxBorder";
            this.TextBoxXFtpHostName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxXFtpHostName.Location = new System.Drawing.Point(91, 45);
            this.TextBoxXFtpHostName.Name = "TextBoxXFtpHostName";
            this.TextBoxXFtpHostName.Size = new System.Drawing.Size(242, 20);
            this.TextBoxXFtpHostName.TabIndex = 99;
            this.TextBoxXFtpHostName.WatermarkText = "www.<Your domain>.com";
            // 
            // TextBoxXFtpFolderName
            // 
            this.TextBoxXFtpFolderName.Border.Class = "TextBoxBorder";
            this.TextBoxXFtpFolderName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxXFtpFolderName.Location = new System.Drawing.Point(91, 77);
            this.TextBoxXFtpFolderName.Name = "TextBoxXFtpFolderName";
            this.TextBoxXFtpFolderName.Size = new System.Drawing.Size(242, 20);
            this.TextBoxXFtpFolderName.TabIndex = 99;
            this.TextBoxXFtpFolderName.WatermarkText = "Enter server folder name (optional)";
            // 
            // LabelXFtpHostName
            // 
            this.LabelXFtpHostName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelXFtpHostName.Location = new System.Drawing.Point(12, 44);
            this.LabelXFtpHostName.Name = "LabelXFtpHostName";
            this.LabelXFtpHostName.Size = new System.Drawing.Size(77, 20);
            this.LabelXFtpHostName.TabIndex = 99;
            this.LabelXFtpHostName.Text = "Host name:";
            // 
            // LabelXFtpFolderName
            // 
            this.LabelXFtpFolderName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelXFtpFolderName.Location = new System.Drawing.Point(12, 76);
            this.LabelXFtpFolderName.Name = "LabelXFtpFolderName";
            this.LabelXFtpFolderName.Size = new System.Drawing.Size(77, 20);
            this.LabelXFtpFolderName.TabIndex = 99;
            this.LabelXFtpFolderName.Text = "Folder name:";
            // 
            // LabelXFtpUsername
            // 
            this.LabelXFtpUsername.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelXFtpUsername.Location = new System.Drawing.Point(12, 110);
            this.LabelXFtpUsername.Name = "LabelXFtpUsername";
            this.LabelXFtpUsername.Size = new System.Drawing.Size(77, 20);
            this.LabelXFtpUsername.TabIndex = 99;
            this.LabelXFtpUsername.Text = "Username:";
            // 
            // LabelXFtpPassword
            // 
            this.LabelXFtpPassword.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelXFtpPassword.Location = new System.Drawing.Point(12, 143);
            this.LabelXFtpPassword.Name = "LabelXFtpPassword";
            this.LabelXFtpPassword.Size = new System.Drawing.Size(69, 20);
            this.LabelXFtpPassword.TabIndex = 99;
            this.LabelXFtpPassword.Text = "Password:";
            // 
            // ExpandablePanelLMSSettings
            // 
            this.ExpandablePanelLMSSettings.CanvasColor = System.Drawing.SystemColors.Control;
            this.ExpandablePanelLMSSettings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ExpandablePanelLMSSettings.Controls.Add(this.LabelXLmsCourseIdentifier);
            this.ExpandablePanelLMSSettings.Controls.Add(this.TextBoxXLmsCourseIdentifier);
            this.ExpandablePanelLMSSettings.Controls.Add(this.TextBoxXLmsKeyword);
            this.ExpandablePanelLMSSettings.Controls.Add(this.TextBoxXLmsLessonTitle);
            this.ExpandablePanelLMSSettings.Controls.Add(this.TextBoxXLmsCourseCreator);
            this.ExpandablePanelLMSSettings.Controls.Add(this.TextBoxXLmsCourseDescription);
            this.ExpandablePanelLMSSettings.Controls.Add(this.TextBoxXLmsCourseTitle);
            this.ExpandablePanelLMSSettings.Controls.Add(this.LabelXLmsDescription);
            this.ExpandablePanelLMSSettings.Controls.Add(this.LabelXLmsLessonTitle);
            this.ExpandablePanelLMSSettings.Controls.Add(this.LabelXLmsKeyWord);
            this.ExpandablePanelLMSSettings.Controls.Add(this.LabelXLmsCourseCreator);
            this.ExpandablePanelLMSSettings.Controls.Add(this.LabelXLmsCourseType);
            this.ExpandablePanelLMSSettings.Controls.Add(this.LabelXLmsCourseTitle);
            this.ExpandablePanelLMSSettings.Controls.Add(this.ComboBoxExCourseType);
            this.ExpandablePanelLMSSettings.DialogResult = System.Windows.Forms.DialogResult.No;
            this.ExpandablePanelLMSSettings.ExpandOnTitleClick = true;
            this.ExpandablePanelLMSSettings.Location = new System.Drawing.Point(102, 87);
            this.ExpandablePanelLMSSettings.Name = "ExpandablePanelLMSSettings";
            this.ExpandablePanelLMSSettings.Size = new System.Drawing.Size(349, 205);
            this.ExpandablePanelLMSSettings.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ExpandablePanelLMSSettings.Style.BackColor1.Color = System.Drawing.Color.White;
            this.ExpandablePanelLMSSettings.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.ExpandablePanelLMSSettings.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.ExpandablePanelLMSSettings.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarCaptionText;
            this.ExpandablePanelLMSSettings.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.ExpandablePanelLMSSettings.Style.GradientAngle = 90;
            this.ExpandablePanelLMSSettings.TabIndex = 99;
            this.ExpandablePanelLMSSettings.TitleHeight = 30;
            this.ExpandablePanelLMSSettings.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.ExpandablePanelLMSSettings.TitleStyle.BackColor1.Color = System.Drawing.Color.White;
            this.ExpandablePanelLMSSettings.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.ExpandablePanelLMSSettings.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.ExpandablePanelLMSSettings.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ExpandablePanelLMSSettings.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.ExpandablePanelLMSSettings.TitleStyle.GradientAngle = 90;
            this.ExpandablePanelLMSSettings.TitleText = "Edit LMS Settings";
            this.ExpandablePanelLMSSettings.Visible = false;
            // 
            // LabelXLmsCourseIdentifier
            // 
            this.LabelXLmsCourseIdentifier.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelXLmsCourseIdentifier.Location = new System.Drawing.Point(20, 94);
            this.LabelXLmsCourseIdentifier.Name = "LabelXLmsCourseIdentifier";
            this.LabelXLmsCourseIdentifier.Size = new System.Drawing.Size(92, 23);
            this.LabelXLmsCourseIdentifier.TabIndex = 99;
            this.LabelXLmsCourseIdentifier.Text = "Course identifier:";
            // 
            // TextBoxXLmsCourseIdentifier
            // 
            this.TextBoxXLmsCourseIdentifier.Border.Class = "TextBoxBorder";
            this.TextBoxXLmsCourseIdentifier.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxXLmsCourseIdentifier.Location = new System.Drawing.Point(112, 94);
            this.TextBoxXLmsCourseIdentifier.Name = "TextBoxXLmsCourseIdentifier";
            this.TextBoxXLmsCourseIdentifier.Size = new System.Drawing.Size(225, 20);
            this.TextBoxXLmsCourseIdentifier.TabIndex = 99;
            // 
            // TextBoxXLmsCourseCreator
            // 
            this.TextBoxXLmsCourseCreator.Border.Class = "TextBoxBorder";
            this.TextBoxXLmsCourseCreator.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxXLmsCourseCreator.Location = new System.Drawing.Point(112, 171);
            this.TextBoxXLmsCourseCreator.Name = "TextBoxXLmsCourseCreator";
            this.TextBoxXLmsCourseCreator.Size = new System.Drawing.Size(225, 20);
            this.TextBoxXLmsCourseCreator.TabIndex = 99;
            // 
            // TextBoxXLmsLessonTitle
            // 
            this.TextBoxXLmsLessonTitle.Border.Class = "TextBoxBorder";
            this.TextBoxXLmsLessonTitle.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxXLmsLessonTitle.Location = new System.Drawing.Point(112, 94);
            this.TextBoxXLmsLessonTitle.Name = "TextBoxXLmsLessonTitle";
            this.TextBoxXLmsLessonTitle.Size = new System.Drawing.Size(225, 20);
            this.TextBoxXLmsLessonTitle.TabIndex = 99;
            // 
            // TextBoxXLmsKeyword
            // 
            this.TextBoxXLmsKeyword.Border.Class = "TextBoxBorder";
            this.TextBoxXLmsKeyword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxXLmsKeyword.Location = new System.Drawing.Point(112, 171);
            this.TextBoxXLmsKeyword.Name = "TextBoxXLmsKeyword";
            this.TextBoxXLmsKeyword.Size = new System.Drawing.Size(224, 20);
            this.TextBoxXLmsKeyword.TabIndex = 99;
            // 
            // TextBoxXLmsCourseDescription
            // 
            this.TextBoxXLmsCourseDescription.Border.Class = "TextBoxBorder";
            this.TextBoxXLmsCourseDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxXLmsCourseDescription.Location = new System.Drawing.Point(112, 120);
            this.TextBoxXLmsCourseDescription.Multiline = true;
            this.TextBoxXLmsCourseDescription.Name = "TextBoxXLmsCourseDescription";
            this.TextBoxXLmsCourseDescription.Size = new System.Drawing.Size(225, 45);
            this.TextBoxXLmsCourseDescription.TabIndex = 99;
            // 
            // TextBoxXLmsCourseTitle
            // 
            this.TextBoxXLmsCourseTitle.Border.Class = "TextBoxBorder";
            this.TextBoxXLmsCourseTitle.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxXLmsCourseTitle.Location = new System.Drawing.Point(112, 67);
            this.TextBoxXLmsCourseTitle.Name = "TextBoxXLmsCourseTitle";
            this.TextBoxXLmsCourseTitle.Size = new System.Drawing.Size(225, 20);
            this.TextBoxXLmsCourseTitle.TabIndex = 99;
            // 
            // LabelXLmsDescription
            // 
            this.LabelXLmsDescription.BackColor = System.Drawing.Color.Transparent;
            this.LabelXLmsDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelXLmsDescription.Location = new System.Drawing.Point(20, 141);
            this.LabelXLmsDescription.Name = "LabelXLmsDescription";
            this.LabelXLmsDescription.Size = new System.Drawing.Size(76, 18);
            this.LabelXLmsDescription.TabIndex = 99;
            this.LabelXLmsDescription.Text = "Description:";
            // 
            // LabelXLmsLessonTitle
            // 
            this.LabelXLmsLessonTitle.BackColor = System.Drawing.Color.Transparent;
            this.LabelXLmsLessonTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelXLmsLessonTitle.Location = new System.Drawing.Point(20, 94);
            this.LabelXLmsLessonTitle.Name = "LabelXLmsLessonTitle";
            this.LabelXLmsLessonTitle.Size = new System.Drawing.Size(83, 23);
            this.LabelXLmsLessonTitle.TabIndex = 99;
            this.LabelXLmsLessonTitle.Text = "Lesson title:";
            // 
            // LabelXLmsKeyWord
            // 
            this.LabelXLmsKeyWord.BackColor = System.Drawing.Color.Transparent;
            this.LabelXLmsKeyWord.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelXLmsKeyWord.Location = new System.Drawing.Point(20, 169);
            this.LabelXLmsKeyWord.Name = "LabelXLmsKeyWord";
            this.LabelXLmsKeyWord.Size = new System.Drawing.Size(92, 22);
            this.LabelXLmsKeyWord.TabIndex = 99;
            this.LabelXLmsKeyWord.Text = "Keywords:";
            // 
            // LabelXLmsCourseCreator
            // 
            this.LabelXLmsCourseCreator.BackColor = System.Drawing.Color.Transparent;
            this.LabelXLmsCourseCreator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelXLmsCourseCreator.Location = new System.Drawing.Point(20, 171);
            this.LabelXLmsCourseCreator.Name = "LabelXLmsCourseCreator";
            this.LabelXLmsCourseCreator.Size = new System.Drawing.Size(92, 22);
            this.LabelXLmsCourseCreator.TabIndex = 99;
            this.LabelXLmsCourseCreator.Text = "Course creator:";
            // 
            // LabelXLmsCourseType
            // 
            this.LabelXLmsCourseType.BackColor = System.Drawing.Color.Transparent;
            this.LabelXLmsCourseType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelXLmsCourseType.Location = new System.Drawing.Point(20, 40);
            this.LabelXLmsCourseType.Name = "LabelXLmsCourseType";
            this.LabelXLmsCourseType.Size = new System.Drawing.Size(76, 18);
            this.LabelXLmsCourseType.TabIndex = 99;
            this.LabelXLmsCourseType.Text = "Course type:";
            // 
            // LabelXLmsCourseTitle
            // 
            this.LabelXLmsCourseTitle.BackColor = System.Drawing.Color.Transparent;
            this.LabelXLmsCourseTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelXLmsCourseTitle.Location = new System.Drawing.Point(20, 67);
            this.LabelXLmsCourseTitle.Name = "LabelXLmsCourseTitle";
            this.LabelXLmsCourseTitle.Size = new System.Drawing.Size(76, 18);
            this.LabelXLmsCourseTitle.TabIndex = 99;
            this.LabelXLmsCourseTitle.Text = "Course title:";
            // 
            // ComboBoxExCourseType
            // 
            this.ComboBoxExCourseType.DisplayMember = "Text";
            this.ComboBoxExCourseType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ComboBoxExCourseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxExCourseType.FormattingEnabled = true;
            this.ComboBoxExCourseType.ItemHeight = 15;
            this.ComboBoxExCourseType.Items.AddRange(new object[] {
            this.ComboItem1_Scorm_1_2,
            this.ComboItem2_Scorm_2004_Edition_2,
            this.ComboItem3_Scorm_2004_Edition_3,
            this.ComboItem4_Scorm_2004_Edition_4});
            this.ComboBoxExCourseType.Location = new System.Drawing.Point(112, 40);
            this.ComboBoxExCourseType.Name = "ComboBoxExCourseType";
            this.ComboBoxExCourseType.Size = new System.Drawing.Size(160, 21);
            this.ComboBoxExCourseType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ComboBoxExCourseType.TabIndex = 99;
            // 
            // ComboItem1_Scorm_1_2
            // 
            this.ComboItem1_Scorm_1_2.Text = "SCORM 1.2";
            // 
            // ComboItem2_Scorm_2004_Edition_2
            // 
            this.ComboItem2_Scorm_2004_Edition_2.Text = "SCORM 2004 [ 2nd Edition ]";
            // 
            // ComboItem3_Scorm_2004_Edition_3
            // 
            this.ComboItem3_Scorm_2004_Edition_3.Text = "SCORM 2004 [ 3rd Edition ]";
            // 
            // ComboItem4_Scorm_2004_Edition_4
            // 
            this.ComboItem4_Scorm_2004_Edition_4.Text = "SCORM 2004 [ 4th Edition ]";
            // 
            // GroupPanelOutputFolder
            // 
            this.GroupPanelOutputFolder.BackColor = System.Drawing.Color.Transparent;
            this.GroupPanelOutputFolder.CanvasColor = System.Drawing.Color.Transparent;
            this.GroupPanelOutputFolder.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.GroupPanelOutputFolder.Controls.Add(this.GroupPanelOutputPath);
            this.GroupPanelOutputFolder.Controls.Add(this.TextBoxXOutputFileName);
            this.GroupPanelOutputFolder.Controls.Add(this.LabelXFileName);
            this.GroupPanelOutputFolder.DrawTitleBox = false;
            this.GroupPanelOutputFolder.Location = new System.Drawing.Point(11, 3);
            this.GroupPanelOutputFolder.Name = "GroupPanelOutputFolder";
            this.GroupPanelOutputFolder.Size = new System.Drawing.Size(451, 123);
            this.GroupPanelOutputFolder.Style.BackColor = System.Drawing.Color.Transparent;
            this.GroupPanelOutputFolder.Style.BackColor2 = System.Drawing.Color.Transparent;
            this.GroupPanelOutputFolder.Style.BackColorGradientAngle = 90;
            this.GroupPanelOutputFolder.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelOutputFolder.Style.BorderBottomWidth = 1;
            this.GroupPanelOutputFolder.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.GroupPanelOutputFolder.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelOutputFolder.Style.BorderLeftWidth = 1;
            this.GroupPanelOutputFolder.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelOutputFolder.Style.BorderRightWidth = 1;
            this.GroupPanelOutputFolder.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelOutputFolder.Style.BorderTopWidth = 1;
            this.GroupPanelOutputFolder.Style.CornerDiameter = 4;
            this.GroupPanelOutputFolder.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.GroupPanelOutputFolder.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.GroupPanelOutputFolder.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.GroupPanelOutputFolder.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.GroupPanelOutputFolder.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.GroupPanelOutputFolder.TabIndex = 2;
            this.GroupPanelOutputFolder.Text = "Destination";
            // 
            // GroupPanelOutputPath
            // 
            this.GroupPanelOutputPath.CanvasColor = System.Drawing.SystemColors.Control;
            this.GroupPanelOutputPath.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.GroupPanelOutputPath.Controls.Add(this.LabelXOutputLocation);
            this.GroupPanelOutputPath.Controls.Add(this.ButtonXBrowseOutputPath);
            this.GroupPanelOutputPath.Controls.Add(this.TextBoxXOutputPath);
            this.GroupPanelOutputPath.Location = new System.Drawing.Point(9, 31);
            this.GroupPanelOutputPath.Name = "GroupPanelOutputPath";
            this.GroupPanelOutputPath.Size = new System.Drawing.Size(465, 29);
            this.GroupPanelOutputPath.Style.BackColor = System.Drawing.Color.Transparent;
            this.GroupPanelOutputPath.Style.BackColor2 = System.Drawing.Color.Transparent;
            this.GroupPanelOutputPath.Style.BackColorGradientAngle = 90;
            this.GroupPanelOutputPath.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelOutputPath.Style.BorderBottomWidth = 1;
            this.GroupPanelOutputPath.Style.BorderColor = System.Drawing.Color.Transparent;
            this.GroupPanelOutputPath.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelOutputPath.Style.BorderLeftWidth = 1;
            this.GroupPanelOutputPath.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelOutputPath.Style.BorderRightWidth = 1;
            this.GroupPanelOutputPath.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelOutputPath.Style.BorderTopWidth = 1;
            this.GroupPanelOutputPath.Style.CornerDiameter = 4;
            this.GroupPanelOutputPath.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.GroupPanelOutputPath.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.GroupPanelOutputPath.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.GroupPanelOutputPath.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.GroupPanelOutputPath.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.GroupPanelOutputPath.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.GroupPanelOutputPath.TabIndex = 99;
            // 
            // LabelXOutputLocation
            // 
            this.LabelXOutputLocation.BackColor = System.Drawing.Color.Transparent;
            this.LabelXOutputLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelXOutputLocation.Location = new System.Drawing.Point(2, 0);
            this.LabelXOutputLocation.Name = "LabelXOutputLocation";
            this.LabelXOutputLocation.Size = new System.Drawing.Size(68, 21);
            this.LabelXOutputLocation.TabIndex = 5;
            this.LabelXOutputLocation.Text = "Location:";
            // 
            // ButtonXBrowseOutputPath
            // 
            this.ButtonXBrowseOutputPath.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonXBrowseOutputPath.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.ButtonXBrowseOutputPath.Location = new System.Drawing.Point(404, 2);
            this.ButtonXBrowseOutputPath.Name = "ButtonXBrowseOutputPath";
            this.ButtonXBrowseOutputPath.Size = new System.Drawing.Size(21, 21);
            this.ButtonXBrowseOutputPath.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ButtonXBrowseOutputPath.TabIndex = 7;
            this.ButtonXBrowseOutputPath.Text = "...";
            this.ButtonXBrowseOutputPath.Click += new System.EventHandler(this.BtnBrowseOutputPathClick);
            // 
            // TextBoxXOutputPath
            // 
            this.TextBoxXOutputPath.Border.Class = "TextBoxBorder";
            this.TextBoxXOutputPath.Border.CornerDiameter = 2;
            this.TextBoxXOutputPath.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxXOutputPath.Location = new System.Drawing.Point(76, 2);
            this.TextBoxXOutputPath.Name = "TextBoxXOutputPath";
            this.TextBoxXOutputPath.Size = new System.Drawing.Size(322, 20);
            this.TextBoxXOutputPath.TabIndex = 6;
            // 
            // TextBoxXOutputFileName
            // 
            this.TextBoxXOutputFileName.Border.Class = "TextBoxBorder";
            this.TextBoxXOutputFileName.Border.CornerDiameter = 2;
            this.TextBoxXOutputFileName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxXOutputFileName.Location = new System.Drawing.Point(88, 6);
            this.TextBoxXOutputFileName.Name = "TextBoxXOutputFileName";
            this.TextBoxXOutputFileName.Size = new System.Drawing.Size(349, 20);
            this.TextBoxXOutputFileName.TabIndex = 4;
            // 
            // LabelXFileName
            // 
            this.LabelXFileName.BackColor = System.Drawing.Color.Transparent;
            this.LabelXFileName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelXFileName.Location = new System.Drawing.Point(14, 6);
            this.LabelXFileName.Name = "LabelXFileName";
            this.LabelXFileName.Size = new System.Drawing.Size(76, 18);
            this.LabelXFileName.TabIndex = 3;
            this.LabelXFileName.Text = "File name:";
            // 
            // GroupPanelGeneralSettings
            // 
            this.GroupPanelGeneralSettings.BackColor = System.Drawing.Color.Transparent;
            this.GroupPanelGeneralSettings.CanvasColor = System.Drawing.Color.Transparent;
            this.GroupPanelGeneralSettings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.GroupPanelGeneralSettings.Controls.Add(this.CheckBoxXLoopPresentation);
            this.GroupPanelGeneralSettings.Controls.Add(this.CheckBoxXSlideNotes);
            this.GroupPanelGeneralSettings.Controls.Add(this.CheckBoxXEnableEmbedFont);
            this.GroupPanelGeneralSettings.Controls.Add(this.CheckBoxXSubsetEnableEmbedFont);
            this.GroupPanelGeneralSettings.Controls.Add(this.LabelColor);
            this.GroupPanelGeneralSettings.Controls.Add(this.ColorPickerButtonBG);
            this.GroupPanelGeneralSettings.Controls.Add(this.LabelXBackgroundColor);
            this.GroupPanelGeneralSettings.DrawTitleBox = false;
            this.GroupPanelGeneralSettings.Location = new System.Drawing.Point(11, 129);
            this.GroupPanelGeneralSettings.Name = "GroupPanelGeneralSettings";
            this.GroupPanelGeneralSettings.Size = new System.Drawing.Size(187, 208);
            this.GroupPanelGeneralSettings.Style.BackColor = System.Drawing.Color.Transparent;
            this.GroupPanelGeneralSettings.Style.BackColor2 = System.Drawing.Color.Transparent;
            this.GroupPanelGeneralSettings.Style.BackColorGradientAngle = 90;
            this.GroupPanelGeneralSettings.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelGeneralSettings.Style.BorderBottomWidth = 1;
            this.GroupPanelGeneralSettings.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.GroupPanelGeneralSettings.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelGeneralSettings.Style.BorderLeftWidth = 1;
            this.GroupPanelGeneralSettings.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelGeneralSettings.Style.BorderRightWidth = 1;
            this.GroupPanelGeneralSettings.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelGeneralSettings.Style.BorderTopWidth = 1;
            this.GroupPanelGeneralSettings.Style.CornerDiameter = 4;
            this.GroupPanelGeneralSettings.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.GroupPanelGeneralSettings.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.GroupPanelGeneralSettings.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.GroupPanelGeneralSettings.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.GroupPanelGeneralSettings.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.GroupPanelGeneralSettings.TabIndex = 8;
            this.GroupPanelGeneralSettings.Text = "General Settings";
            // 
            // CheckBoxXLoopPresentation
            // 
            this.CheckBoxXLoopPresentation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxXLoopPresentation.Location = new System.Drawing.Point(9, 80);
            this.CheckBoxXLoopPresentation.Name = "CheckBoxXLoopPresentation";
            this.CheckBoxXLoopPresentation.Size = new System.Drawing.Size(159, 23);
            this.CheckBoxXLoopPresentation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.CheckBoxXLoopPresentation.TabIndex = 12;
            this.CheckBoxXLoopPresentation.Text = "Loop presentation";
            // 
            // CheckBoxXSlideNotes
            // 
            this.CheckBoxXSlideNotes.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxXSlideNotes.Location = new System.Drawing.Point(9, 55);
            this.CheckBoxXSlideNotes.Name = "CheckBoxXSlideNotes";
            this.CheckBoxXSlideNotes.Size = new System.Drawing.Size(159, 23);
            this.CheckBoxXSlideNotes.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.CheckBoxXSlideNotes.TabIndex = 11;
            this.CheckBoxXSlideNotes.Text = " Show slide notes";
            // 
            // CheckBoxXEnableEmbedFont
            // 
            this.CheckBoxXEnableEmbedFont.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxXEnableEmbedFont.Location = new System.Drawing.Point(9, 5);
            this.CheckBoxXEnableEmbedFont.Name = "CheckBoxXEnableEmbedFont";
            this.CheckBoxXEnableEmbedFont.Size = new System.Drawing.Size(159, 23);
            this.CheckBoxXEnableEmbedFont.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.CheckBoxXEnableEmbedFont.TabIndex = 9;
            this.CheckBoxXEnableEmbedFont.Text = " Embed font in presentation";
            this.CheckBoxXEnableEmbedFont.CheckedChanged += new System.EventHandler(this.cbxEnableEmbedFont_CheckedChanged);
            // 
            // CheckBoxXSubsetEnableEmbedFont
            // 
            this.CheckBoxXSubsetEnableEmbedFont.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxXSubsetEnableEmbedFont.Location = new System.Drawing.Point(9, 30);
            this.CheckBoxXSubsetEnableEmbedFont.Name = "CheckBoxXSubsetEnableEmbedFont";
            this.CheckBoxXSubsetEnableEmbedFont.Size = new System.Drawing.Size(159, 23);
            this.CheckBoxXSubsetEnableEmbedFont.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.CheckBoxXSubsetEnableEmbedFont.TabIndex = 10;
            this.CheckBoxXSubsetEnableEmbedFont.Text = " Subset font";
            // 
            // LabelColor
            // 
            this.LabelColor.BackColor = System.Drawing.Color.White;
            this.LabelColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.LabelColor.Location = new System.Drawing.Point(109, 128);
            this.LabelColor.Name = "LabelColor";
            this.LabelColor.Size = new System.Drawing.Size(47, 19);
            this.LabelColor.TabIndex = 99;
            this.LabelColor.Click += new System.EventHandler(this.LbColorClick);
            // 
            // ColorPickerButtonBG
            // 
            this.ColorPickerButtonBG.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ColorPickerButtonBG.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.ColorPickerButtonBG.FocusCuesEnabled = false;
            this.ColorPickerButtonBG.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.ColorPickerButtonBG.Image = ((System.Drawing.Image)(resources.GetObject("ColorPickerButtonBG.Image")));
            this.ColorPickerButtonBG.Location = new System.Drawing.Point(106, 125);
            this.ColorPickerButtonBG.Name = "ColorPickerButtonBG";
            this.ColorPickerButtonBG.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.ColorPickerButtonBG.Size = new System.Drawing.Size(62, 25);
            this.ColorPickerButtonBG.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ColorPickerButtonBG.TabIndex = 14;
            this.ColorPickerButtonBG.SelectedColorChanged += new System.EventHandler(this.BgColorPickerSelectedColorChanged);
            // 
            // LabelXBackgroundColor
            // 
            this.LabelXBackgroundColor.BackColor = System.Drawing.Color.Transparent;
            this.LabelXBackgroundColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelXBackgroundColor.Location = new System.Drawing.Point(12, 125);
            this.LabelXBackgroundColor.Name = "LabelXBackgroundColor";
            this.LabelXBackgroundColor.Size = new System.Drawing.Size(99, 22);
            this.LabelXBackgroundColor.TabIndex = 13;
            this.LabelXBackgroundColor.Text = "Background color:";
            // 
            // GroupPanelPlayer
            // 
            this.GroupPanelPlayer.BackColor = System.Drawing.Color.Transparent;
            this.GroupPanelPlayer.CanvasColor = System.Drawing.Color.Transparent;
            this.GroupPanelPlayer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.GroupPanelPlayer.Controls.Add(this.ComboBoxExPlayer);
            this.GroupPanelPlayer.Controls.Add(this.PictureBoxPlayerImage);
            this.GroupPanelPlayer.DrawTitleBox = false;
            this.GroupPanelPlayer.Location = new System.Drawing.Point(209, 129);
            this.GroupPanelPlayer.Name = "GroupPanelPlayer";
            this.GroupPanelPlayer.Size = new System.Drawing.Size(253, 208);
            this.GroupPanelPlayer.Style.BackColor = System.Drawing.Color.Transparent;
            this.GroupPanelPlayer.Style.BackColor2 = System.Drawing.Color.Transparent;
            this.GroupPanelPlayer.Style.BackColorGradientAngle = 90;
            this.GroupPanelPlayer.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelPlayer.Style.BorderBottomWidth = 1;
            this.GroupPanelPlayer.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.GroupPanelPlayer.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelPlayer.Style.BorderLeftWidth = 1;
            this.GroupPanelPlayer.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelPlayer.Style.BorderRightWidth = 1;
            this.GroupPanelPlayer.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelPlayer.Style.BorderTopWidth = 1;
            this.GroupPanelPlayer.Style.CornerDiameter = 4;
            this.GroupPanelPlayer.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.GroupPanelPlayer.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.GroupPanelPlayer.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.GroupPanelPlayer.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.GroupPanelPlayer.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.GroupPanelPlayer.TabIndex = 15;
            this.GroupPanelPlayer.Text = "Player";
            // 
            // ComboBoxExPlayer
            // 
            this.ComboBoxExPlayer.DisplayMember = "Text";
            this.ComboBoxExPlayer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ComboBoxExPlayer.DropDownHeight = 160;
            this.ComboBoxExPlayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxExPlayer.FocusCuesEnabled = false;
            this.ComboBoxExPlayer.FormattingEnabled = true;
            this.ComboBoxExPlayer.IntegralHeight = false;
            this.ComboBoxExPlayer.ItemHeight = 15;
            this.ComboBoxExPlayer.Location = new System.Drawing.Point(3, 3);
            this.ComboBoxExPlayer.Name = "ComboBoxExPlayer";
            this.ComboBoxExPlayer.Size = new System.Drawing.Size(237, 21);
            this.ComboBoxExPlayer.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ComboBoxExPlayer.TabIndex = 16;
            this.ComboBoxExPlayer.SelectedIndexChanged += new System.EventHandler(this.ComboBoxPlayerSelectedIndexChanged);
            // 
            // PictureBoxPlayerImage
            // 
            this.PictureBoxPlayerImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.PictureBoxPlayerImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PictureBoxPlayerImage.Location = new System.Drawing.Point(3, 30);
            this.PictureBoxPlayerImage.Name = "PictureBoxPlayerImage";
            this.PictureBoxPlayerImage.Size = new System.Drawing.Size(241, 155);
            this.PictureBoxPlayerImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PictureBoxPlayerImage.TabIndex = 99;
            this.PictureBoxPlayerImage.TabStop = false;
            // 
            // SuperTabItemGeneralSettings
            // 
            this.SuperTabItemGeneralSettings.AttachedControl = this.SuperTabControlPanelGeneralSettings;
            this.SuperTabItemGeneralSettings.GlobalItem = false;
            this.SuperTabItemGeneralSettings.Name = "SuperTabItemGeneralSettings";
            generalMouseOverState.OuterBorder = System.Drawing.Color.LightGray;
            generalColorStates.MouseOver = generalMouseOverState;
            generalNormalState.OuterBorder = System.Drawing.Color.LightGray;
            generalColorStates.Normal = generalNormalState;
            generalSelectedState.OuterBorder = System.Drawing.Color.LightGray;
            generalColorStates.Selected = generalSelectedState;
            generalSelectedMouseOverState.OuterBorder = System.Drawing.Color.LightGray;
            generalColorStates.SelectedMouseOver = generalSelectedMouseOverState;
            generalTabColorTable.Default = generalColorStates;
            this.SuperTabItemGeneralSettings.TabColor = generalTabColorTable;
            this.SuperTabItemGeneralSettings.TabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SuperTabItemGeneralSettings.Text = "General";
            // 
            // SuperTabControlPanelAdvancedSettings
            // 
            this.SuperTabControlPanelAdvancedSettings.Controls.Add(this.GroupPanelNavigationOptions);
            this.SuperTabControlPanelAdvancedSettings.Controls.Add(this.GroupPanelMedia);
            this.SuperTabControlPanelAdvancedSettings.Controls.Add(this.GroupPanelOutputSettings);
            this.SuperTabControlPanelAdvancedSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SuperTabControlPanelAdvancedSettings.Location = new System.Drawing.Point(0, 25);
            this.SuperTabControlPanelAdvancedSettings.Name = "SuperTabControlPanelAdvancedSettings";
            advancedPanelItemColorTable.OuterBorder = System.Drawing.Color.LightGray;
            advancedPanelColorTable.Default = advancedPanelItemColorTable;
            this.SuperTabControlPanelAdvancedSettings.PanelColor = advancedPanelColorTable;
            this.SuperTabControlPanelAdvancedSettings.Size = new System.Drawing.Size(472, 346);
            this.SuperTabControlPanelAdvancedSettings.TabIndex = 99;
            this.SuperTabControlPanelAdvancedSettings.TabItem = this.SuperTabItemAdvancedSettings;
            this.SuperTabControlPanelAdvancedSettings.Text = " ";
            this.SuperTabControlPanelAdvancedSettings.Visible = false;
            // 
            // GroupPanelNavigationOptions
            // 
            this.GroupPanelNavigationOptions.BackColor = System.Drawing.Color.Transparent;
            this.GroupPanelNavigationOptions.CanvasColor = System.Drawing.Color.Transparent;
            this.GroupPanelNavigationOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.GroupPanelNavigationOptions.Controls.Add(this.CheckBoxXSwipeGesture);
            this.GroupPanelNavigationOptions.Controls.Add(this.CheckBoxXKeyboardArrowKeys);
            this.GroupPanelNavigationOptions.Controls.Add(this.CheckBoxXResetSlide);
            this.GroupPanelNavigationOptions.Controls.Add(this.CheckBoxXAdvanceOnMouseClick);
            this.GroupPanelNavigationOptions.DrawTitleBox = false;
            this.GroupPanelNavigationOptions.Location = new System.Drawing.Point(11, 127);
            this.GroupPanelNavigationOptions.Name = "GroupPanelNavigationOptions";
            this.GroupPanelNavigationOptions.Size = new System.Drawing.Size(451, 122);
            this.GroupPanelNavigationOptions.Style.BackColor = System.Drawing.Color.Transparent;
            this.GroupPanelNavigationOptions.Style.BackColor2 = System.Drawing.Color.Transparent;
            this.GroupPanelNavigationOptions.Style.BackColorGradientAngle = 90;
            this.GroupPanelNavigationOptions.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelNavigationOptions.Style.BorderBottomWidth = 1;
            this.GroupPanelNavigationOptions.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.GroupPanelNavigationOptions.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelNavigationOptions.Style.BorderLeftWidth = 1;
            this.GroupPanelNavigationOptions.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelNavigationOptions.Style.BorderRightWidth = 1;
            this.GroupPanelNavigationOptions.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelNavigationOptions.Style.BorderTopWidth = 1;
            this.GroupPanelNavigationOptions.Style.CornerDiameter = 4;
            this.GroupPanelNavigationOptions.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.GroupPanelNavigationOptions.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.GroupPanelNavigationOptions.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.GroupPanelNavigationOptions.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.GroupPanelNavigationOptions.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.GroupPanelNavigationOptions.TabIndex = 32;
            this.GroupPanelNavigationOptions.Text = "Navigation Options";
            // 
            // CheckBoxXSwipeGesture
            // 
            this.CheckBoxXSwipeGesture.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxXSwipeGesture.Location = new System.Drawing.Point(15, 63);
            this.CheckBoxXSwipeGesture.Name = "CheckBoxXSwipeGesture";
            this.CheckBoxXSwipeGesture.Size = new System.Drawing.Size(198, 23);
            this.CheckBoxXSwipeGesture.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.CheckBoxXSwipeGesture.TabIndex = 35;
            this.CheckBoxXSwipeGesture.Text = "Advance with swipe gesture";
            // 
            // CheckBoxXKeyboardArrowKeys
            // 
            this.CheckBoxXKeyboardArrowKeys.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxXKeyboardArrowKeys.Location = new System.Drawing.Point(15, 36);
            this.CheckBoxXKeyboardArrowKeys.Name = "CheckBoxXKeyboardArrowKeys";
            this.CheckBoxXKeyboardArrowKeys.Size = new System.Drawing.Size(198, 23);
            this.CheckBoxXKeyboardArrowKeys.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.CheckBoxXKeyboardArrowKeys.TabIndex = 34;
            this.CheckBoxXKeyboardArrowKeys.Text = "Enable keyboard navigation";
            // 
            // CheckBoxXResetSlide
            // 
            this.CheckBoxXResetSlide.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxXResetSlide.Location = new System.Drawing.Point(215, 10);
            this.CheckBoxXResetSlide.Name = "CheckBoxXResetSlide";
            this.CheckBoxXResetSlide.Size = new System.Drawing.Size(130, 23);
            this.CheckBoxXResetSlide.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.CheckBoxXResetSlide.TabIndex = 28;
            this.CheckBoxXResetSlide.Text = "Reset Slide";
            // 
            // CheckBoxXAdvanceOnMouseClick
            // 
            this.CheckBoxXAdvanceOnMouseClick.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxXAdvanceOnMouseClick.Location = new System.Drawing.Point(15, 9);
            this.CheckBoxXAdvanceOnMouseClick.Name = "CheckBoxXAdvanceOnMouseClick";
            this.CheckBoxXAdvanceOnMouseClick.Size = new System.Drawing.Size(198, 23);
            this.CheckBoxXAdvanceOnMouseClick.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.CheckBoxXAdvanceOnMouseClick.TabIndex = 33;
            this.CheckBoxXAdvanceOnMouseClick.Text = "Advance with mouse click on slide";
            // 
            // GroupPanelMedia
            // 
            this.GroupPanelMedia.BackColor = System.Drawing.Color.Transparent;
            this.GroupPanelMedia.CanvasColor = System.Drawing.Color.Transparent;
            this.GroupPanelMedia.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.GroupPanelMedia.Controls.Add(this.CheckBoxXVideoToOgg);
            this.GroupPanelMedia.Controls.Add(this.CheckBoxXVideoControls);
            this.GroupPanelMedia.DrawTitleBox = false;
            this.GroupPanelMedia.Location = new System.Drawing.Point(11, 252);
            this.GroupPanelMedia.Name = "GroupPanelMedia";
            this.GroupPanelMedia.Size = new System.Drawing.Size(451, 70);
            this.GroupPanelMedia.Style.BackColor = System.Drawing.Color.Transparent;
            this.GroupPanelMedia.Style.BackColor2 = System.Drawing.Color.Transparent;
            this.GroupPanelMedia.Style.BackColorGradientAngle = 90;
            this.GroupPanelMedia.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelMedia.Style.BorderBottomWidth = 1;
            this.GroupPanelMedia.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.GroupPanelMedia.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelMedia.Style.BorderLeftWidth = 1;
            this.GroupPanelMedia.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelMedia.Style.BorderRightWidth = 1;
            this.GroupPanelMedia.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelMedia.Style.BorderTopWidth = 1;
            this.GroupPanelMedia.Style.CornerDiameter = 4;
            this.GroupPanelMedia.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.GroupPanelMedia.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.GroupPanelMedia.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.GroupPanelMedia.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.GroupPanelMedia.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.GroupPanelMedia.TabIndex = 36;
            this.GroupPanelMedia.Text = "Media";
            // 
            // CheckBoxXVideoToOgg
            // 
            this.CheckBoxXVideoToOgg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxXVideoToOgg.Location = new System.Drawing.Point(15, 10);
            this.CheckBoxXVideoToOgg.Name = "CheckBoxXVideoToOgg";
            this.CheckBoxXVideoToOgg.Size = new System.Drawing.Size(165, 23);
            this.CheckBoxXVideoToOgg.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.CheckBoxXVideoToOgg.TabIndex = 37;
            this.CheckBoxXVideoToOgg.Text = "Convert media to ogg format";
            // 
            // CheckBoxXVideoControls
            // 
            this.CheckBoxXVideoControls.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxXVideoControls.Location = new System.Drawing.Point(215, 10);
            this.CheckBoxXVideoControls.Name = "CheckBoxXVideoControls";
            this.CheckBoxXVideoControls.Size = new System.Drawing.Size(170, 23);
            this.CheckBoxXVideoControls.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.CheckBoxXVideoControls.TabIndex = 38;
            this.CheckBoxXVideoControls.Text = "Show video playback controls";
            // 
            // GroupPanelOutputSettings
            // 
            this.GroupPanelOutputSettings.BackColor = System.Drawing.Color.Transparent;
            this.GroupPanelOutputSettings.CanvasColor = System.Drawing.Color.Transparent;
            this.GroupPanelOutputSettings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.GroupPanelOutputSettings.Controls.Add(this.TextBoxXOutputWidth);
            this.GroupPanelOutputSettings.Controls.Add(this.TextBoxXOutputHeight);
            this.GroupPanelOutputSettings.Controls.Add(this.TextBoxXOutputScale);
            this.GroupPanelOutputSettings.Controls.Add(this.CheckBoxXFitToWindow);
            this.GroupPanelOutputSettings.Controls.Add(this.LabelXSize);
            this.GroupPanelOutputSettings.Controls.Add(this.LabelXSizeX);
            this.GroupPanelOutputSettings.Controls.Add(this.LabelXRatio);
            this.GroupPanelOutputSettings.Controls.Add(this.LabelXRatioPercent);
            this.GroupPanelOutputSettings.Controls.Add(this.LabelXSizePixels);
            this.GroupPanelOutputSettings.Controls.Add(this.LabelXImageQuality);
            this.GroupPanelOutputSettings.Controls.Add(this.LabelXQualityPercent);
            this.GroupPanelOutputSettings.Controls.Add(this.LabelXShowPlayButton);
            this.GroupPanelOutputSettings.Controls.Add(this.ComboBoxExShowPlayButton);
            this.GroupPanelOutputSettings.Controls.Add(this.TextBoxXImageQuality);
            this.GroupPanelOutputSettings.Controls.Add(this.CheckBoxXOpenLinksInNewTab);
            this.GroupPanelOutputSettings.DrawTitleBox = false;
            this.GroupPanelOutputSettings.Location = new System.Drawing.Point(11, 2);
            this.GroupPanelOutputSettings.Name = "GroupPanelOutputSettings";
            this.GroupPanelOutputSettings.Size = new System.Drawing.Size(451, 120);
            this.GroupPanelOutputSettings.Style.BackColor = System.Drawing.Color.Transparent;
            this.GroupPanelOutputSettings.Style.BackColor2 = System.Drawing.Color.Transparent;
            this.GroupPanelOutputSettings.Style.BackColorGradientAngle = 90;
            this.GroupPanelOutputSettings.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelOutputSettings.Style.BorderBottomWidth = 1;
            this.GroupPanelOutputSettings.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.GroupPanelOutputSettings.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelOutputSettings.Style.BorderLeftWidth = 1;
            this.GroupPanelOutputSettings.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelOutputSettings.Style.BorderRightWidth = 1;
            this.GroupPanelOutputSettings.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanelOutputSettings.Style.BorderTopWidth = 1;
            this.GroupPanelOutputSettings.Style.CornerDiameter = 4;
            this.GroupPanelOutputSettings.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.GroupPanelOutputSettings.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.GroupPanelOutputSettings.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.GroupPanelOutputSettings.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.GroupPanelOutputSettings.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.GroupPanelOutputSettings.TabIndex = 18;
            this.GroupPanelOutputSettings.Text = "Output Settings";
            // 
            // TextBoxXOutputWidth
            // 
            this.TextBoxXOutputWidth.Border.Class = "TextBoxBorder";
            this.TextBoxXOutputWidth.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxXOutputWidth.Location = new System.Drawing.Point(50, 7);
            this.TextBoxXOutputWidth.Name = "TextBoxXOutputWidth";
            this.TextBoxXOutputWidth.Size = new System.Drawing.Size(37, 20);
            this.TextBoxXOutputWidth.TabIndex = 20;
            this.TextBoxXOutputWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtOutputWidthKeyPress);
            this.TextBoxXOutputWidth.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TxtOutputWidthKeyUp);
            // 
            // TextBoxXOutputHeight
            // 
            this.TextBoxXOutputHeight.Border.Class = "TextBoxBorder";
            this.TextBoxXOutputHeight.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxXOutputHeight.Location = new System.Drawing.Point(112, 7);
            this.TextBoxXOutputHeight.Name = "TextBoxXOutputHeight";
            this.TextBoxXOutputHeight.Size = new System.Drawing.Size(37, 20);
            this.TextBoxXOutputHeight.TabIndex = 22;
            this.TextBoxXOutputHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtOutputHeightKeyPress);
            this.TextBoxXOutputHeight.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TxtOutputHeightKeyUp);
            // 
            // TextBoxXOutputScale
            // 
            this.TextBoxXOutputScale.Border.Class = "TextBoxBorder";
            this.TextBoxXOutputScale.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxXOutputScale.Location = new System.Drawing.Point(235, 7);
            this.TextBoxXOutputScale.Name = "TextBoxXOutputScale";
            this.TextBoxXOutputScale.Size = new System.Drawing.Size(31, 20);
            this.TextBoxXOutputScale.TabIndex = 25;
            this.TextBoxXOutputScale.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtOutputScaleKeyPress);
            this.TextBoxXOutputScale.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TxtOutputScaleKeyUp);
            // 
            // CheckBoxXFitToWindow
            // 
            this.CheckBoxXFitToWindow.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxXFitToWindow.Location = new System.Drawing.Point(300, 5);
            this.CheckBoxXFitToWindow.Name = "CheckBoxXFitToWindow";
            this.CheckBoxXFitToWindow.Size = new System.Drawing.Size(100, 23);
            this.CheckBoxXFitToWindow.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.CheckBoxXFitToWindow.TabIndex = 27;
            this.CheckBoxXFitToWindow.Text = "Fit to window";
            // 
            // LabelXSize
            // 
            this.LabelXSize.AutoSize = true;
            this.LabelXSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelXSize.Location = new System.Drawing.Point(19, 9);
            this.LabelXSize.Name = "LabelXSize";
            this.LabelXSize.Size = new System.Drawing.Size(27, 15);
            this.LabelXSize.TabIndex = 19;
            this.LabelXSize.Text = "Size:";
            // 
            // LabelXSizeX
            // 
            this.LabelXSizeX.AutoSize = true;
            this.LabelXSizeX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelXSizeX.Location = new System.Drawing.Point(97, 9);
            this.LabelXSizeX.Name = "LabelXSizeX";
            this.LabelXSizeX.Size = new System.Drawing.Size(10, 15);
            this.LabelXSizeX.TabIndex = 21;
            this.LabelXSizeX.Text = "X";
            // 
            // LabelXRatio
            // 
            this.LabelXRatio.AutoSize = true;
            this.LabelXRatio.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelXRatio.Location = new System.Drawing.Point(203, 9);
            this.LabelXRatio.Name = "LabelXRatio";
            this.LabelXRatio.Size = new System.Drawing.Size(31, 15);
            this.LabelXRatio.TabIndex = 24;
            this.LabelXRatio.Text = "Ratio:";
            // 
            // LabelXRatioPercent
            // 
            this.LabelXRatioPercent.AutoSize = true;
            this.LabelXRatioPercent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelXRatioPercent.Location = new System.Drawing.Point(270, 9);
            this.LabelXRatioPercent.Name = "LabelXRatioPercent";
            this.LabelXRatioPercent.Size = new System.Drawing.Size(12, 15);
            this.LabelXRatioPercent.TabIndex = 31;
            this.LabelXRatioPercent.Text = "%";
            // 
            // LabelXSizePixels
            // 
            this.LabelXSizePixels.AutoSize = true;
            this.LabelXSizePixels.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelXSizePixels.Location = new System.Drawing.Point(155, 9);
            this.LabelXSizePixels.Name = "LabelXSizePixels";
            this.LabelXSizePixels.Size = new System.Drawing.Size(32, 15);
            this.LabelXSizePixels.TabIndex = 23;
            this.LabelXSizePixels.Text = "Pixels";
            // 
            // LabelXImageQuality
            // 
            this.LabelXImageQuality.AutoSize = true;
            this.LabelXImageQuality.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelXImageQuality.Location = new System.Drawing.Point(19, 69);
            this.LabelXImageQuality.Name = "LabelXImageQuality";
            this.LabelXImageQuality.Size = new System.Drawing.Size(71, 15);
            this.LabelXImageQuality.TabIndex = 29;
            this.LabelXImageQuality.Text = "Image quality:";
            // 
            // LabelXQualityPercent
            // 
            this.LabelXQualityPercent.AutoSize = true;
            this.LabelXQualityPercent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelXQualityPercent.Location = new System.Drawing.Point(135, 69);
            this.LabelXQualityPercent.Name = "LabelXQualityPercent";
            this.LabelXQualityPercent.Size = new System.Drawing.Size(12, 15);
            this.LabelXQualityPercent.TabIndex = 99;
            this.LabelXQualityPercent.Text = "%";
            // 
            // LabelXShowPlayButton
            // 
            this.LabelXShowPlayButton.AutoSize = true;
            this.LabelXShowPlayButton.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelXShowPlayButton.Location = new System.Drawing.Point(158, 40);
            this.LabelXShowPlayButton.Name = "LabelXShowPlayButton";
            this.LabelXShowPlayButton.Size = new System.Drawing.Size(92, 15);
            this.LabelXShowPlayButton.TabIndex = 24;
            this.LabelXShowPlayButton.Text = "Show Play Button:";
            // 
            // ComboBoxExShowPlayButton
            // 
            this.ComboBoxExShowPlayButton.DisplayMember = "Text";
            this.ComboBoxExShowPlayButton.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ComboBoxExShowPlayButton.DropDownHeight = 160;
            this.ComboBoxExShowPlayButton.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxExShowPlayButton.FocusCuesEnabled = false;
            this.ComboBoxExShowPlayButton.FormattingEnabled = true;
            this.ComboBoxExShowPlayButton.IntegralHeight = false;
            this.ComboBoxExShowPlayButton.ItemHeight = 15;
            this.ComboBoxExShowPlayButton.Location = new System.Drawing.Point(250, 37);
            this.ComboBoxExShowPlayButton.Name = "ComboBoxExShowPlayButton";
            this.ComboBoxExShowPlayButton.Size = new System.Drawing.Size(137, 21);
            this.ComboBoxExShowPlayButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ComboBoxExShowPlayButton.TabIndex = 16;
            this.ComboBoxExShowPlayButton.SelectedIndexChanged += new System.EventHandler(this.ComboBoxShowPlayButtonSelectedIndexChanged);
            // 
            // TextBoxXImageQuality
            // 
            this.TextBoxXImageQuality.Border.Class = "TextBoxBorder";
            this.TextBoxXImageQuality.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxXImageQuality.Location = new System.Drawing.Point(95, 67);
            this.TextBoxXImageQuality.Name = "TextBoxXImageQuality";
            this.TextBoxXImageQuality.Size = new System.Drawing.Size(36, 20);
            this.TextBoxXImageQuality.TabIndex = 30;
            this.TextBoxXImageQuality.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtImageQualityKeyPress);
            // 
            // CheckBoxXOpenLinksInNewTab
            // 
            this.CheckBoxXOpenLinksInNewTab.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxXOpenLinksInNewTab.Location = new System.Drawing.Point(15, 35);
            this.CheckBoxXOpenLinksInNewTab.Name = "CheckBoxXOpenLinksInNewTab";
            this.CheckBoxXOpenLinksInNewTab.Size = new System.Drawing.Size(130, 23);
            this.CheckBoxXOpenLinksInNewTab.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.CheckBoxXOpenLinksInNewTab.TabIndex = 28;
            this.CheckBoxXOpenLinksInNewTab.Text = "Open links in new tab";
            // 
            // SuperTabItemAdvancedSettings
            // 
            this.SuperTabItemAdvancedSettings.AttachedControl = this.SuperTabControlPanelAdvancedSettings;
            this.SuperTabItemAdvancedSettings.CanCustomize = false;
            this.SuperTabItemAdvancedSettings.GlobalItem = false;
            this.SuperTabItemAdvancedSettings.Name = "SuperTabItemAdvancedSettings";
            advancedMouseOverState.OuterBorder = System.Drawing.Color.LightGray;
            advancedColorStates.MouseOver = advancedMouseOverState;
            advancedNormalState.OuterBorder = System.Drawing.Color.LightGray;
            advancedColorStates.Normal = advancedNormalState;
            advancedSelectedState.OuterBorder = System.Drawing.Color.LightGray;
            advancedColorStates.Selected = advancedSelectedState;
            advancedSelectedMouseOverState.OuterBorder = System.Drawing.Color.LightGray;
            advancedColorStates.SelectedMouseOver = advancedSelectedMouseOverState;
            advancedTabColorTable.Default = advancedColorStates;
            this.SuperTabItemAdvancedSettings.TabColor = advancedTabColorTable;
            this.SuperTabItemAdvancedSettings.Text = "Advanced";
            // 
            // PictureBoxMainTitleBanner
            // 
            this.PictureBoxMainTitleBanner.Image = global::ZendaVik.Html5Point.Interface.Properties.Resources.HTML5_banner;
            this.PictureBoxMainTitleBanner.Location = new System.Drawing.Point(0, 0);
            this.PictureBoxMainTitleBanner.Name = "PictureBoxMainTitleBanner";
            this.PictureBoxMainTitleBanner.Size = new System.Drawing.Size(708, 87);
            this.PictureBoxMainTitleBanner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PictureBoxMainTitleBanner.TabIndex = 99;
            this.PictureBoxMainTitleBanner.TabStop = false;
            // 
            // BackgroundWorker1
            // 
            this.BackgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1DoWork);
            // 
            // Html5PointInterface
            // 
            this.AcceptButton = this.ButtonXPublish;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.GhostWhite;
            this.CancelButton = this.ButtonXCancel;
            this.ClientSize = new System.Drawing.Size(702, 558);
            this.Controls.Add(this.PictureBoxMainTitleBanner);
            this.Controls.Add(this.SuperTabControlGeneralAdvanced);
            this.Controls.Add(this.LabelXCurrentTabDescription);
            this.Controls.Add(this.PanelExFooter);
            this.Controls.Add(this.SuperTabStripPublishType);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Html5PointInterface";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "HTML5Point";
            this.Load += new System.EventHandler(this.Html5PointInterface_Load);
            ((System.ComponentModel.ISupportInitialize)(this.SuperTabStripPublishType)).EndInit();
            this.PanelExFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SuperTabControlGeneralAdvanced)).EndInit();
            this.SuperTabControlGeneralAdvanced.ResumeLayout(false);
            this.SuperTabControlPanelGeneralSettings.ResumeLayout(false);
            this.ExpandablePanelFTPSettings.ResumeLayout(false);
            this.ExpandablePanelLMSSettings.ResumeLayout(false);
            this.GroupPanelOutputFolder.ResumeLayout(false);
            this.GroupPanelOutputPath.ResumeLayout(false);
            this.GroupPanelGeneralSettings.ResumeLayout(false);
            this.GroupPanelPlayer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxPlayerImage)).EndInit();
            this.SuperTabControlPanelAdvancedSettings.ResumeLayout(false);
            this.GroupPanelNavigationOptions.ResumeLayout(false);
            this.GroupPanelMedia.ResumeLayout(false);
            this.GroupPanelOutputSettings.ResumeLayout(false);
            this.GroupPanelOutputSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxMainTitleBanner)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.SuperTabStrip SuperTabStripPublishType;
        private DevComponents.DotNetBar.SuperTabItem SuperTabItemMyComputer;
        private DevComponents.DotNetBar.SuperTabItem SuperTabItemLMS;
        private DevComponents.DotNetBar.SuperTabItem SuperTabItemFTP;
        private DevComponents.DotNetBar.PanelEx PanelExFooter;
        private DevComponents.DotNetBar.LabelX LabelXZendaVikInc;
        private DevComponents.DotNetBar.ButtonX ButtonXCancel;
        private DevComponents.DotNetBar.ButtonX ButtonXPublish;
        private DevComponents.DotNetBar.LabelX LabelXCurrentTabDescription;
        private DevComponents.DotNetBar.SuperTabControl SuperTabControlGeneralAdvanced;
        private DevComponents.DotNetBar.SuperTabControlPanel SuperTabControlPanelGeneralSettings;
        private DevComponents.DotNetBar.SuperTabItem SuperTabItemGeneralSettings;
        private DevComponents.DotNetBar.Controls.GroupPanel GroupPanelGeneralSettings;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxXEnableEmbedFont;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxXSubsetEnableEmbedFont;
        private System.Windows.Forms.Label LabelColor;
        private DevComponents.DotNetBar.ColorPickerButton ColorPickerButtonBG;
        private DevComponents.DotNetBar.LabelX LabelXBackgroundColor;
        private DevComponents.DotNetBar.Controls.GroupPanel GroupPanelOutputFolder;
        private DevComponents.DotNetBar.Controls.GroupPanel GroupPanelOutputPath;
        private DevComponents.DotNetBar.LabelX LabelXOutputLocation;
        private DevComponents.DotNetBar.ButtonX ButtonXBrowseOutputPath;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxXOutputPath;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxXOutputFileName;
        private DevComponents.DotNetBar.LabelX LabelXFileName;
        private DevComponents.DotNetBar.SuperTabControlPanel SuperTabControlPanelAdvancedSettings;
        private DevComponents.DotNetBar.SuperTabItem SuperTabItemAdvancedSettings;
        private DevComponents.DotNetBar.Controls.GroupPanel GroupPanelPlayer;
        private System.Windows.Forms.PictureBox PictureBoxPlayerImage;
        private System.Windows.Forms.PictureBox PictureBoxMainTitleBanner;
        private System.Windows.Forms.Label LabelStatus;
        private DevComponents.DotNetBar.Controls.CircularProgress CircularProgressFooter;
        private System.ComponentModel.BackgroundWorker BackgroundWorker1;
        public DevComponents.DotNetBar.StyleManager styleManager1;
        private DevComponents.DotNetBar.LabelX LabelXSize;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxXFitToWindow;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxXOpenLinksInNewTab;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxXVideoToOgg;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxXVideoControls;
        private DevComponents.DotNetBar.LabelX LabelXImageQuality;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxXImageQuality;
        private DevComponents.DotNetBar.LabelX LabelXRatio;
        private DevComponents.DotNetBar.LabelX LabelXSizeX;
        private DevComponents.DotNetBar.LabelX LabelXRatioPercent;
        private DevComponents.DotNetBar.LabelX LabelXSizePixels;
        private DevComponents.DotNetBar.LabelX LabelXQualityPercent;
        private DevComponents.DotNetBar.Controls.GroupPanel GroupPanelOutputSettings;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxXOutputScale;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxXOutputHeight;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxXOutputWidth;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxXSlideNotes;
        private DevComponents.DotNetBar.ExpandablePanel ExpandablePanelFTPSettings;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxXFtpUserName;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxXFtpPassword;
        private DevComponents.DotNetBar.LabelX LabelXFtpPassword;
        private DevComponents.DotNetBar.LabelX LabelXFtpUsername;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxXFtpFolderName;
        private DevComponents.DotNetBar.LabelX LabelXFtpFolderName;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxXFtpHostName;
        private DevComponents.DotNetBar.LabelX LabelXFtpHostName;
        private DevComponents.DotNetBar.ExpandablePanel ExpandablePanelLMSSettings;
        private DevComponents.DotNetBar.LabelX LabelXLmsLessonTitle;
        private DevComponents.DotNetBar.LabelX LabelXLmsCourseIdentifier;
        private DevComponents.DotNetBar.LabelX LabelXLmsKeyWord;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxXLmsCourseCreator;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxXLmsLessonTitle;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxXLmsCourseIdentifier;
        private DevComponents.DotNetBar.LabelX LabelXLmsCourseCreator;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxXLmsKeyword;
        private DevComponents.DotNetBar.LabelX LabelXLmsCourseType;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxXLmsCourseDescription;
        private DevComponents.DotNetBar.LabelX LabelXLmsCourseTitle;
        private DevComponents.DotNetBar.LabelX LabelXLmsDescription;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxXLmsCourseTitle;
        private DevComponents.DotNetBar.Controls.ComboBoxEx ComboBoxExCourseType;
        private DevComponents.Editors.ComboItem ComboItem1_Scorm_1_2;
        private DevComponents.Editors.ComboItem ComboItem2_Scorm_2004_Edition_2;
        private DevComponents.Editors.ComboItem ComboItem3_Scorm_2004_Edition_3;
        private DevComponents.Editors.ComboItem ComboItem4_Scorm_2004_Edition_4;
        private DevComponents.DotNetBar.Controls.ComboBoxEx ComboBoxExPlayer;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxXLoopPresentation;
        private DevComponents.DotNetBar.Controls.GroupPanel GroupPanelNavigationOptions;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxXSwipeGesture;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxXKeyboardArrowKeys;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxXAdvanceOnMouseClick;
        private DevComponents.DotNetBar.Controls.GroupPanel GroupPanelMedia;
        private DevComponents.DotNetBar.Controls.ComboBoxEx ComboBoxExShowPlayButton;
        private DevComponents.DotNetBar.LabelX LabelXShowPlayButton;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxXResetSlide;
    }
}
