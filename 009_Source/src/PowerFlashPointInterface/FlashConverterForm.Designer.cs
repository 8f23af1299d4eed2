namespace ZendaVik.PowerFlashPoint.PowerFlashPointInterface
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Rendering;
    using System.Windows.Forms;

    public partial class FlashConverterForm : Office2007Form
    {
        /// <summary>
        /// Designer generated method, do not edit.  To make changes, use the designer
        /// and it will do the edit for you.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            SuperTabItemColorTable superTabItemColorTable1 = new SuperTabItemColorTable();
            SuperTabColorStates superTabColorStates1 = new SuperTabColorStates();
            SuperTabItemStateColorTable superTabItemStateColorTable1 = new SuperTabItemStateColorTable();
            SuperTabLinearGradientColorTable superTabLinearGradientColorTable1 = new SuperTabLinearGradientColorTable();
            SuperTabItemStateColorTable superTabItemStateColorTable2 = new SuperTabItemStateColorTable();
            SuperTabLinearGradientColorTable superTabLinearGradientColorTable2 = new SuperTabLinearGradientColorTable();
            SuperTabItemColorTable superTabItemColorTable2 = new SuperTabItemColorTable();
            SuperTabColorStates superTabColorStates2 = new SuperTabColorStates();
            SuperTabItemStateColorTable superTabItemStateColorTable3 = new SuperTabItemStateColorTable();
            SuperTabLinearGradientColorTable superTabLinearGradientColorTable3 = new SuperTabLinearGradientColorTable();
            SuperTabItemStateColorTable superTabItemStateColorTable4 = new SuperTabItemStateColorTable();
            SuperTabLinearGradientColorTable superTabLinearGradientColorTable4 = new SuperTabLinearGradientColorTable();
            SuperTabItemColorTable superTabItemColorTable3 = new SuperTabItemColorTable();
            SuperTabColorStates superTabColorStates3 = new SuperTabColorStates();
            SuperTabItemStateColorTable superTabItemStateColorTable5 = new SuperTabItemStateColorTable();
            SuperTabLinearGradientColorTable superTabLinearGradientColorTable5 = new SuperTabLinearGradientColorTable();
            SuperTabItemStateColorTable superTabItemStateColorTable6 = new SuperTabItemStateColorTable();
            SuperTabLinearGradientColorTable superTabLinearGradientColorTable6 = new SuperTabLinearGradientColorTable();
            SuperTabItemColorTable superTabItemColorTable4 = new SuperTabItemColorTable();
            SuperTabColorStates superTabColorStates4 = new SuperTabColorStates();
            SuperTabItemStateColorTable superTabItemStateColorTable7 = new SuperTabItemStateColorTable();
            SuperTabLinearGradientColorTable superTabLinearGradientColorTable7 = new SuperTabLinearGradientColorTable();
            SuperTabItemStateColorTable superTabItemStateColorTable8 = new SuperTabItemStateColorTable();
            SuperTabLinearGradientColorTable superTabLinearGradientColorTable8 = new SuperTabLinearGradientColorTable();
            SuperTabItemColorTable superTabItemColorTable5 = new SuperTabItemColorTable();
            SuperTabColorStates superTabColorStates5 = new SuperTabColorStates();
            SuperTabItemStateColorTable superTabItemStateColorTable9 = new SuperTabItemStateColorTable();
            SuperTabLinearGradientColorTable superTabLinearGradientColorTable9 = new SuperTabLinearGradientColorTable();
            SuperTabItemStateColorTable superTabItemStateColorTable10 = new SuperTabItemStateColorTable();
            SuperTabLinearGradientColorTable superTabLinearGradientColorTable10 = new SuperTabLinearGradientColorTable();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlashConverterForm));
            this.tabCtrlMainButtons = new DevComponents.DotNetBar.SuperTabStrip();
            this.tabCtrlMyComputer = new DevComponents.DotNetBar.SuperTabItem();
            this.tabCtrlCD = new DevComponents.DotNetBar.SuperTabItem();
            this.tabCtrlLMS = new DevComponents.DotNetBar.SuperTabItem();
            this.tabCtrlSlideServe = new DevComponents.DotNetBar.SuperTabItem();
            this.tabCtrlFTP = new DevComponents.DotNetBar.SuperTabItem();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnPublish = new DevComponents.DotNetBar.ButtonX();
            this.groupPanel8 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbrJpegQuality = new DevComponents.DotNetBar.Controls.Slider();
            this.lbColor = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxShowBackGroundButton = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bgColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.lbJpegQuality = new DevComponents.DotNetBar.LabelX();
            this.cbxSlideTransition = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxHiddenSlide = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel6 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.buttonX4 = new DevComponents.DotNetBar.ButtonX();
            this.pbxPlayerImage = new System.Windows.Forms.PictureBox();
            this.cmbPlayerType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.gbxOutputFolder = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gbxOutputPath = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.btnBrowseOutputPath = new DevComponents.DotNetBar.ButtonX();
            this.txtOutputPath = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtOutputFileName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX16 = new DevComponents.DotNetBar.LabelX();
            this.panelMyComputer = new System.Windows.Forms.Panel();
            this.cbxGenerateEXE_MC = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxGenerateHTML_MC = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxSingleSWF_MC = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.panelFTP = new System.Windows.Forms.Panel();
            this.cbxGenerateEXE_FTP = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxGenerateHTML_FTP = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxSingleSWF_FTP = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.panelLMS = new System.Windows.Forms.Panel();
            this.cbxGenerateEXE_LMS = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxGenerateHTML_LMS = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxSingleSWF_LMS = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.panelCD = new System.Windows.Forms.Panel();
            this.cbxGenerateEXE_CD = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxGenerateHTML_CD = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxSingleSWF_CD = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbxSlideServe = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.txtSlideServeTitle = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.txtSlideServeUserName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtSlideServePassWord = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX15 = new DevComponents.DotNetBar.LabelX();
            this.rbtnAsGuest = new System.Windows.Forms.RadioButton();
            this.rbtnAsMember = new System.Windows.Forms.RadioButton();
            this.lblSignUp = new System.Windows.Forms.LinkLabel();
            this.cbSlideServePublic = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cmbSlideServeCategory = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.txtSlideServeDescription = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.cbxViewThisPresentation = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.txtTags = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.labelX22 = new DevComponents.DotNetBar.LabelX();
            this.txtFtpPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.lbCurrentTabDescription = new DevComponents.DotNetBar.LabelX();
            this.expandLMSPanel = new DevComponents.DotNetBar.ExpandablePanel();
            this.timeDuration = new System.Windows.Forms.DateTimePicker();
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
            this.cbxLessonDuration = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cmbCourseType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.expandFTPSettings = new DevComponents.DotNetBar.ExpandablePanel();
            this.txtFtpUserName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.txtFtpFolderName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX31 = new DevComponents.DotNetBar.LabelX();
            this.txtFtpHostName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX32 = new DevComponents.DotNetBar.LabelX();
            this.lnkSlideserve = new System.Windows.Forms.LinkLabel();
            this.balloonTip1 = new DevComponents.DotNetBar.BalloonTip();
            this.pbxMainTitleBanner = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtrlMainButtons)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.groupPanel8.SuspendLayout();
            this.groupPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPlayerImage)).BeginInit();
            this.gbxOutputFolder.SuspendLayout();
            this.gbxOutputPath.SuspendLayout();
            this.panelMyComputer.SuspendLayout();
            this.panelFTP.SuspendLayout();
            this.panelLMS.SuspendLayout();
            this.panelCD.SuspendLayout();
            this.gbxSlideServe.SuspendLayout();
            this.expandLMSPanel.SuspendLayout();
            this.expandFTPSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxMainTitleBanner)).BeginInit();
            this.SuspendLayout();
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
            this.tabCtrlMainButtons.FixedTabSize = new System.Drawing.Size(210, 70);
            this.tabCtrlMainButtons.Location = new System.Drawing.Point(-1, 89);
            this.tabCtrlMainButtons.Name = "tabCtrlMainButtons";
            this.tabCtrlMainButtons.ReorderTabsEnabled = false;
            this.tabCtrlMainButtons.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabCtrlMainButtons.SelectedTabIndex = 0;
            this.tabCtrlMainButtons.ShowToolTips = false;
            this.tabCtrlMainButtons.Size = new System.Drawing.Size(212, 456);
            this.tabCtrlMainButtons.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tabCtrlMainButtons.TabCloseButtonHot = null;
            this.tabCtrlMainButtons.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabCtrlMainButtons.TabHorizontalSpacing = 25;
            this.tabCtrlMainButtons.TabIndex = 32;
            this.tabCtrlMainButtons.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;
            this.tabCtrlMainButtons.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabCtrlMyComputer,
            this.tabCtrlCD,
            this.tabCtrlLMS,
            this.tabCtrlSlideServe,
            this.tabCtrlFTP});
            this.tabCtrlMainButtons.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.WinMediaPlayer12;
            this.tabCtrlMainButtons.TabVerticalSpacing = 0;
            this.tabCtrlMainButtons.Text = "superTabStrip1";
            this.tabCtrlMainButtons.ItemClick += new System.EventHandler(this.TabCtrlMainButtonsItemClick1);
            // 
            // tabCtrlMyComputer
            // 
            this.tabCtrlMyComputer.GlobalItem = false;
            this.tabCtrlMyComputer.Image = global::ZendaVik.PowerFlashPoint.PowerFlashPointInterface.Properties.Resources._01;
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
            // tabCtrlCD
            // 
            this.tabCtrlCD.GlobalItem = false;
            this.tabCtrlCD.Image = global::ZendaVik.PowerFlashPoint.PowerFlashPointInterface.Properties.Resources._02;
            this.tabCtrlCD.Name = "tabCtrlCD";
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
            this.tabCtrlCD.TabColor = superTabItemColorTable2;
            this.tabCtrlCD.Text = "CD";
            this.tabCtrlCD.Click += new System.EventHandler(this.TabCtrlCdClick);
            // 
            // tabCtrlLMS
            // 
            this.tabCtrlLMS.GlobalItem = false;
            this.tabCtrlLMS.Image = global::ZendaVik.PowerFlashPoint.PowerFlashPointInterface.Properties.Resources._03;
            this.tabCtrlLMS.Name = "tabCtrlLMS";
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
            this.tabCtrlLMS.TabColor = superTabItemColorTable3;
            this.tabCtrlLMS.Text = "LMS";
            this.tabCtrlLMS.Click += new System.EventHandler(this.TabCtrlLmsClick);
            // 
            // tabCtrlSlideServe
            // 
            this.tabCtrlSlideServe.EnableImageAnimation = true;
            this.tabCtrlSlideServe.GlobalItem = false;
            this.tabCtrlSlideServe.Image = global::ZendaVik.PowerFlashPoint.PowerFlashPointInterface.Properties.Resources._04;
            this.tabCtrlSlideServe.Name = "tabCtrlSlideServe";
            superTabLinearGradientColorTable7.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.GhostWhite,
        System.Drawing.Color.GhostWhite};
            superTabItemStateColorTable7.Background = superTabLinearGradientColorTable7;
            superTabColorStates4.Selected = superTabItemStateColorTable7;
            superTabLinearGradientColorTable8.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.GhostWhite,
        System.Drawing.Color.GhostWhite};
            superTabItemStateColorTable8.Background = superTabLinearGradientColorTable8;
            superTabColorStates4.SelectedMouseOver = superTabItemStateColorTable8;
            superTabItemColorTable4.Default = superTabColorStates4;
            this.tabCtrlSlideServe.TabColor = superTabItemColorTable4;
            this.tabCtrlSlideServe.Text = "SlideServe";
            this.tabCtrlSlideServe.TextAlignment = DevComponents.DotNetBar.eItemAlignment.Near;
            this.tabCtrlSlideServe.Click += new System.EventHandler(this.TabCtrlSlideServeClick);
            // 
            // tabCtrlFTP
            // 
            this.tabCtrlFTP.GlobalItem = false;
            this.tabCtrlFTP.Image = global::ZendaVik.PowerFlashPoint.PowerFlashPointInterface.Properties.Resources._05;
            this.tabCtrlFTP.Name = "tabCtrlFTP";
            superTabLinearGradientColorTable9.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.GhostWhite,
        System.Drawing.Color.GhostWhite};
            superTabItemStateColorTable9.Background = superTabLinearGradientColorTable9;
            superTabColorStates5.Selected = superTabItemStateColorTable9;
            superTabLinearGradientColorTable10.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.GhostWhite,
        System.Drawing.Color.GhostWhite};
            superTabItemStateColorTable10.Background = superTabLinearGradientColorTable10;
            superTabColorStates5.SelectedMouseOver = superTabItemStateColorTable10;
            superTabItemColorTable5.Default = superTabColorStates5;
            this.tabCtrlFTP.TabColor = superTabItemColorTable5;
            this.tabCtrlFTP.Text = "FTP";
            this.tabCtrlFTP.Click += new System.EventHandler(this.TabCtrlFtpClick);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.labelX5);
            this.panelEx1.Controls.Add(this.btnCancel);
            this.panelEx1.Controls.Add(this.btnPublish);
            this.panelEx1.Location = new System.Drawing.Point(0, 544);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(820, 48);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 34;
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
            this.btnCancel.Location = new System.Drawing.Point(737, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 32);
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Close";
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // btnPublish
            // 
            this.btnPublish.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPublish.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnPublish.Location = new System.Drawing.Point(654, 8);
            this.btnPublish.Name = "btnPublish";
            this.btnPublish.Size = new System.Drawing.Size(75, 32);
            this.btnPublish.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnPublish.TabIndex = 6;
            this.btnPublish.Text = "Publish";
            this.btnPublish.Click += new System.EventHandler(this.BtnPublishClick);
            // 
            // groupPanel8
            // 
            this.groupPanel8.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel8.CanvasColor = System.Drawing.Color.Transparent;
            this.groupPanel8.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.groupPanel8.Controls.Add(this.tbrJpegQuality);
            this.groupPanel8.Controls.Add(this.lbColor);
            this.groupPanel8.Controls.Add(this.label1);
            this.groupPanel8.Controls.Add(this.cbxShowBackGroundButton);
            this.groupPanel8.Controls.Add(this.bgColorPicker);
            this.groupPanel8.Controls.Add(this.lbJpegQuality);
            this.groupPanel8.Controls.Add(this.cbxSlideTransition);
            this.groupPanel8.Controls.Add(this.cbxHiddenSlide);
            this.groupPanel8.Controls.Add(this.labelX4);
            this.groupPanel8.DrawTitleBox = false;
            this.groupPanel8.Location = new System.Drawing.Point(234, 276);
            this.groupPanel8.Name = "groupPanel8";
            this.groupPanel8.Size = new System.Drawing.Size(243, 260);
            this.groupPanel8.Style.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel8.Style.BackColor2 = System.Drawing.Color.Transparent;
            this.groupPanel8.Style.BackColorGradientAngle = 90;
            this.groupPanel8.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel8.Style.BorderBottomWidth = 1;
            this.groupPanel8.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.MenuUnusedSide;
            this.groupPanel8.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel8.Style.BorderLeftWidth = 1;
            this.groupPanel8.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel8.Style.BorderRightWidth = 1;
            this.groupPanel8.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel8.Style.BorderTopWidth = 1;
            this.groupPanel8.Style.Class = "";
            this.groupPanel8.Style.CornerDiameter = 4;
            this.groupPanel8.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel8.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel8.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel8.StyleMouseDown.Class = "";
            this.groupPanel8.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel8.StyleMouseOver.Class = "";
            this.groupPanel8.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel8.TabIndex = 4;
            this.groupPanel8.Text = "General Settings";
            // 
            // tbrJpegQuality
            // 
            this.tbrJpegQuality.BackgroundStyle.Class = "";
            this.tbrJpegQuality.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbrJpegQuality.LabelWidth = 80;
            this.tbrJpegQuality.Location = new System.Drawing.Point(9, 94);
            this.tbrJpegQuality.Minimum = 1;
            this.tbrJpegQuality.Name = "tbrJpegQuality";
            this.tbrJpegQuality.Size = new System.Drawing.Size(182, 23);
            this.tbrJpegQuality.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tbrJpegQuality.TabIndex = 6;
            this.tbrJpegQuality.Text = "JPEG quality:";
            this.tbrJpegQuality.Value = 75;
            this.tbrJpegQuality.ValueChanged += new System.EventHandler(this.TbrJpegQualityValueChanged);
            // 
            // lbColor
            // 
            this.lbColor.BackColor = System.Drawing.Color.White;
            this.lbColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbColor.Location = new System.Drawing.Point(125, 131);
            this.lbColor.Name = "lbColor";
            this.lbColor.Size = new System.Drawing.Size(71, 18);
            this.lbColor.TabIndex = 20;
            this.lbColor.Click += new System.EventHandler(this.LbColorClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(128, 127);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 15);
            this.label1.TabIndex = 19;
            // 
            // cbxShowBackGroundButton
            // 
            this.cbxShowBackGroundButton.AutoSize = true;
            this.cbxShowBackGroundButton.BackgroundStyle.Class = "";
            this.cbxShowBackGroundButton.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxShowBackGroundButton.Location = new System.Drawing.Point(9, 64);
            this.cbxShowBackGroundButton.Name = "cbxShowBackGroundButton";
            this.cbxShowBackGroundButton.Size = new System.Drawing.Size(184, 16);
            this.cbxShowBackGroundButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxShowBackGroundButton.TabIndex = 4;
            this.cbxShowBackGroundButton.Text = "Advance slide on mouse click";
            // 
            // bgColorPicker
            // 
            this.bgColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bgColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.bgColorPicker.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.bgColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("bgColorPicker.Image")));
            this.bgColorPicker.Location = new System.Drawing.Point(122, 127);
            this.bgColorPicker.Name = "bgColorPicker";
            this.bgColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.bgColorPicker.Size = new System.Drawing.Size(87, 25);
            this.bgColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bgColorPicker.TabIndex = 8;
            this.bgColorPicker.SelectedColorChanged += new System.EventHandler(this.bgColorPicker_SelectedColorChanged);
            // 
            // lbJpegQuality
            // 
            this.lbJpegQuality.BackgroundStyle.Class = "";
            this.lbJpegQuality.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbJpegQuality.Location = new System.Drawing.Point(200, 94);
            this.lbJpegQuality.Name = "lbJpegQuality";
            this.lbJpegQuality.Size = new System.Drawing.Size(34, 18);
            this.lbJpegQuality.TabIndex = 18;
            this.lbJpegQuality.Text = "75%";
            // 
            // cbxSlideTransition
            // 
            this.cbxSlideTransition.AutoSize = true;
            this.cbxSlideTransition.BackgroundStyle.Class = "";
            this.cbxSlideTransition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxSlideTransition.Location = new System.Drawing.Point(9, 42);
            this.cbxSlideTransition.Name = "cbxSlideTransition";
            this.cbxSlideTransition.Size = new System.Drawing.Size(148, 16);
            this.cbxSlideTransition.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxSlideTransition.TabIndex = 3;
            this.cbxSlideTransition.Text = "Include slide transition";
            // 
            // cbxHiddenSlide
            // 
            this.cbxHiddenSlide.AutoSize = true;
            this.cbxHiddenSlide.BackgroundStyle.Class = "";
            this.cbxHiddenSlide.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxHiddenSlide.Location = new System.Drawing.Point(9, 20);
            this.cbxHiddenSlide.Name = "cbxHiddenSlide";
            this.cbxHiddenSlide.Size = new System.Drawing.Size(139, 16);
            this.cbxHiddenSlide.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxHiddenSlide.TabIndex = 1;
            this.cbxHiddenSlide.Text = "Include hidden slides";
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.Class = "";
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(9, 127);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(117, 22);
            this.labelX4.TabIndex = 10;
            this.labelX4.Text = "Background color:";
            // 
            // groupPanel6
            // 
            this.groupPanel6.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel6.CanvasColor = System.Drawing.Color.Transparent;
            this.groupPanel6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.groupPanel6.Controls.Add(this.buttonX4);
            this.groupPanel6.Controls.Add(this.pbxPlayerImage);
            this.groupPanel6.Controls.Add(this.cmbPlayerType);
            this.groupPanel6.DrawTitleBox = false;
            this.groupPanel6.Location = new System.Drawing.Point(486, 276);
            this.groupPanel6.Name = "groupPanel6";
            this.groupPanel6.Size = new System.Drawing.Size(327, 260);
            this.groupPanel6.Style.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel6.Style.BackColor2 = System.Drawing.Color.Transparent;
            this.groupPanel6.Style.BackColorGradientAngle = 90;
            this.groupPanel6.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel6.Style.BorderBottomWidth = 1;
            this.groupPanel6.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.MenuUnusedSide;
            this.groupPanel6.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel6.Style.BorderLeftWidth = 1;
            this.groupPanel6.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel6.Style.BorderRightWidth = 1;
            this.groupPanel6.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel6.Style.BorderTopWidth = 1;
            this.groupPanel6.Style.Class = "";
            this.groupPanel6.Style.CornerDiameter = 4;
            this.groupPanel6.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel6.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel6.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel6.StyleMouseDown.Class = "";
            this.groupPanel6.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel6.StyleMouseOver.Class = "";
            this.groupPanel6.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel6.TabIndex = 5;
            this.groupPanel6.Text = "Player";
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
            this.pbxPlayerImage.Location = new System.Drawing.Point(6, 27);
            this.pbxPlayerImage.Name = "pbxPlayerImage";
            this.pbxPlayerImage.Size = new System.Drawing.Size(310, 207);
            this.pbxPlayerImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxPlayerImage.TabIndex = 14;
            this.pbxPlayerImage.TabStop = false;
            // 
            // cmbPlayerType
            // 
            this.cmbPlayerType.DisplayMember = "Text";
            this.cmbPlayerType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbPlayerType.DropDownHeight = 160;
            this.cmbPlayerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPlayerType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbPlayerType.FormattingEnabled = true;
            this.cmbPlayerType.IntegralHeight = false;
            this.cmbPlayerType.ItemHeight = 15;
            this.cmbPlayerType.Location = new System.Drawing.Point(6, 0);
            this.cmbPlayerType.Name = "cmbPlayerType";
            this.cmbPlayerType.Size = new System.Drawing.Size(310, 21);
            this.cmbPlayerType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbPlayerType.TabIndex = 1;
            this.cmbPlayerType.SelectedIndexChanged += new System.EventHandler(this.CmbPlayerTypeSelectedIndexChanged);
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2010Blue;
            // 
            // gbxOutputFolder
            // 
            this.gbxOutputFolder.BackColor = System.Drawing.Color.Transparent;
            this.gbxOutputFolder.CanvasColor = System.Drawing.Color.Transparent;
            this.gbxOutputFolder.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.gbxOutputFolder.Controls.Add(this.gbxOutputPath);
            this.gbxOutputFolder.Controls.Add(this.txtOutputFileName);
            this.gbxOutputFolder.Controls.Add(this.labelX16);
            this.gbxOutputFolder.Controls.Add(this.panelMyComputer);
            this.gbxOutputFolder.Controls.Add(this.panelFTP);
            this.gbxOutputFolder.Controls.Add(this.panelLMS);
            this.gbxOutputFolder.Controls.Add(this.panelCD);
            this.gbxOutputFolder.DrawTitleBox = false;
            this.gbxOutputFolder.Location = new System.Drawing.Point(234, 128);
            this.gbxOutputFolder.Name = "gbxOutputFolder";
            this.gbxOutputFolder.Size = new System.Drawing.Size(579, 148);
            this.gbxOutputFolder.Style.BackColor = System.Drawing.Color.Transparent;
            this.gbxOutputFolder.Style.BackColor2 = System.Drawing.Color.Transparent;
            this.gbxOutputFolder.Style.BackColorGradientAngle = 90;
            this.gbxOutputFolder.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxOutputFolder.Style.BorderBottomWidth = 1;
            this.gbxOutputFolder.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.MenuUnusedSide;
            this.gbxOutputFolder.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxOutputFolder.Style.BorderLeftWidth = 1;
            this.gbxOutputFolder.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxOutputFolder.Style.BorderRightWidth = 1;
            this.gbxOutputFolder.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxOutputFolder.Style.BorderTopWidth = 1;
            this.gbxOutputFolder.Style.Class = "";
            this.gbxOutputFolder.Style.CornerDiameter = 4;
            this.gbxOutputFolder.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbxOutputFolder.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbxOutputFolder.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbxOutputFolder.StyleMouseDown.Class = "";
            this.gbxOutputFolder.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbxOutputFolder.StyleMouseOver.Class = "";
            this.gbxOutputFolder.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbxOutputFolder.TabIndex = 1;
            // 
            // gbxOutputPath
            // 
            this.gbxOutputPath.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbxOutputPath.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbxOutputPath.Controls.Add(this.labelX1);
            this.gbxOutputPath.Controls.Add(this.btnBrowseOutputPath);
            this.gbxOutputPath.Controls.Add(this.txtOutputPath);
            this.gbxOutputPath.Location = new System.Drawing.Point(9, 28);
            this.gbxOutputPath.Name = "gbxOutputPath";
            this.gbxOutputPath.Size = new System.Drawing.Size(606, 29);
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
            this.gbxOutputPath.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbxOutputPath.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbxOutputPath.StyleMouseDown.Class = "";
            this.gbxOutputPath.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbxOutputPath.StyleMouseOver.Class = "";
            this.gbxOutputPath.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbxOutputPath.TabIndex = 4;
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(0, 3);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(76, 21);
            this.labelX1.TabIndex = 50;
            this.labelX1.Text = "Output path:";
            // 
            // btnBrowseOutputPath
            // 
            this.btnBrowseOutputPath.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBrowseOutputPath.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBrowseOutputPath.Location = new System.Drawing.Point(535, 2);
            this.btnBrowseOutputPath.Name = "btnBrowseOutputPath";
            this.btnBrowseOutputPath.Size = new System.Drawing.Size(21, 21);
            this.btnBrowseOutputPath.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnBrowseOutputPath.TabIndex = 5;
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
            this.txtOutputPath.Size = new System.Drawing.Size(454, 21);
            this.txtOutputPath.TabIndex = 4;
            // 
            // txtOutputFileName
            // 
            this.txtOutputFileName.Border.Class = "TextBoxBorder";
            this.txtOutputFileName.Border.CornerDiameter = 2;
            this.txtOutputFileName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtOutputFileName.Location = new System.Drawing.Point(88, 3);
            this.txtOutputFileName.Name = "txtOutputFileName";
            this.txtOutputFileName.Size = new System.Drawing.Size(480, 21);
            this.txtOutputFileName.TabIndex = 1;
            // 
            // labelX16
            // 
            this.labelX16.BackColor = System.Drawing.Color.Transparent;
            this.labelX16.BackgroundStyle.Class = "";
            this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX16.Location = new System.Drawing.Point(14, 5);
            this.labelX16.Name = "labelX16";
            this.labelX16.Size = new System.Drawing.Size(76, 18);
            this.labelX16.TabIndex = 52;
            this.labelX16.Text = "File name:";
            // 
            // panelMyComputer
            // 
            this.panelMyComputer.Controls.Add(this.cbxGenerateEXE_MC);
            this.panelMyComputer.Controls.Add(this.cbxGenerateHTML_MC);
            this.panelMyComputer.Controls.Add(this.cbxSingleSWF_MC);
            this.panelMyComputer.Location = new System.Drawing.Point(81, 56);
            this.panelMyComputer.Name = "panelMyComputer";
            this.panelMyComputer.Size = new System.Drawing.Size(152, 69);
            this.panelMyComputer.TabIndex = 53;
            this.panelMyComputer.Paint += new System.Windows.Forms.PaintEventHandler(this.PanelMyComputerPaint);
            // 
            // cbxGenerateEXE_MC
            // 
            this.cbxGenerateEXE_MC.AutoSize = true;
            this.cbxGenerateEXE_MC.BackgroundStyle.Class = "";
            this.cbxGenerateEXE_MC.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxGenerateEXE_MC.Location = new System.Drawing.Point(4, 24);
            this.cbxGenerateEXE_MC.Name = "cbxGenerateEXE_MC";
            this.cbxGenerateEXE_MC.Size = new System.Drawing.Size(99, 16);
            this.cbxGenerateEXE_MC.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxGenerateEXE_MC.TabIndex = 11;
            this.cbxGenerateEXE_MC.Text = "Generate EXE";
            this.cbxGenerateEXE_MC.CheckedChanged += new System.EventHandler(this.CbxGenerateExeMcCheckedChanged);
            // 
            // cbxGenerateHTML_MC
            // 
            this.cbxGenerateHTML_MC.AutoSize = true;
            this.cbxGenerateHTML_MC.BackgroundStyle.Class = "";
            this.cbxGenerateHTML_MC.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxGenerateHTML_MC.Location = new System.Drawing.Point(4, 4);
            this.cbxGenerateHTML_MC.Name = "cbxGenerateHTML_MC";
            this.cbxGenerateHTML_MC.Size = new System.Drawing.Size(108, 16);
            this.cbxGenerateHTML_MC.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxGenerateHTML_MC.TabIndex = 10;
            this.cbxGenerateHTML_MC.Text = "Generate HTML";
            this.cbxGenerateHTML_MC.CheckedChanged += new System.EventHandler(this.CbxGenerateHtmlMcCheckedChanged);
            // 
            // cbxSingleSWF_MC
            // 
            this.cbxSingleSWF_MC.AutoSize = true;
            this.cbxSingleSWF_MC.BackgroundStyle.Class = "";
            this.cbxSingleSWF_MC.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxSingleSWF_MC.Location = new System.Drawing.Point(4, 45);
            this.cbxSingleSWF_MC.Name = "cbxSingleSWF_MC";
            this.cbxSingleSWF_MC.Size = new System.Drawing.Size(136, 16);
            this.cbxSingleSWF_MC.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxSingleSWF_MC.TabIndex = 12;
            this.cbxSingleSWF_MC.Text = "Single SWF per slide";
            this.cbxSingleSWF_MC.CheckedChanged += new System.EventHandler(this.CbxSingleSwfMcCheckedChanged);
            // 
            // panelFTP
            // 
            this.panelFTP.Controls.Add(this.cbxGenerateEXE_FTP);
            this.panelFTP.Controls.Add(this.cbxGenerateHTML_FTP);
            this.panelFTP.Controls.Add(this.cbxSingleSWF_FTP);
            this.panelFTP.Location = new System.Drawing.Point(81, 56);
            this.panelFTP.Name = "panelFTP";
            this.panelFTP.Size = new System.Drawing.Size(152, 69);
            this.panelFTP.TabIndex = 57;
            this.panelFTP.Visible = false;
            // 
            // cbxGenerateEXE_FTP
            // 
            this.cbxGenerateEXE_FTP.AutoSize = true;
            this.cbxGenerateEXE_FTP.BackgroundStyle.Class = "";
            this.cbxGenerateEXE_FTP.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxGenerateEXE_FTP.Enabled = false;
            this.cbxGenerateEXE_FTP.Location = new System.Drawing.Point(4, 24);
            this.cbxGenerateEXE_FTP.Name = "cbxGenerateEXE_FTP";
            this.cbxGenerateEXE_FTP.Size = new System.Drawing.Size(99, 16);
            this.cbxGenerateEXE_FTP.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxGenerateEXE_FTP.TabIndex = 11;
            this.cbxGenerateEXE_FTP.Text = "Generate EXE";
            // 
            // cbxGenerateHTML_FTP
            // 
            this.cbxGenerateHTML_FTP.AutoSize = true;
            this.cbxGenerateHTML_FTP.BackgroundStyle.Class = "";
            this.cbxGenerateHTML_FTP.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxGenerateHTML_FTP.Location = new System.Drawing.Point(4, 4);
            this.cbxGenerateHTML_FTP.Name = "cbxGenerateHTML_FTP";
            this.cbxGenerateHTML_FTP.Size = new System.Drawing.Size(108, 16);
            this.cbxGenerateHTML_FTP.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxGenerateHTML_FTP.TabIndex = 10;
            this.cbxGenerateHTML_FTP.Text = "Generate HTML";
            this.cbxGenerateHTML_FTP.CheckedChanged += new System.EventHandler(this.CbxGenerateHtmlFtpCheckedChanged);
            // 
            // cbxSingleSWF_FTP
            // 
            this.cbxSingleSWF_FTP.AutoSize = true;
            this.cbxSingleSWF_FTP.BackgroundStyle.Class = "";
            this.cbxSingleSWF_FTP.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxSingleSWF_FTP.Location = new System.Drawing.Point(4, 45);
            this.cbxSingleSWF_FTP.Name = "cbxSingleSWF_FTP";
            this.cbxSingleSWF_FTP.Size = new System.Drawing.Size(136, 16);
            this.cbxSingleSWF_FTP.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxSingleSWF_FTP.TabIndex = 12;
            this.cbxSingleSWF_FTP.Text = "Single SWF per slide";
            this.cbxSingleSWF_FTP.CheckedChanged += new System.EventHandler(this.CbxSingleSwfFtpCheckedChanged);
            // 
            // panelLMS
            // 
            this.panelLMS.Controls.Add(this.cbxGenerateEXE_LMS);
            this.panelLMS.Controls.Add(this.cbxGenerateHTML_LMS);
            this.panelLMS.Controls.Add(this.cbxSingleSWF_LMS);
            this.panelLMS.Location = new System.Drawing.Point(81, 56);
            this.panelLMS.Name = "panelLMS";
            this.panelLMS.Size = new System.Drawing.Size(152, 69);
            this.panelLMS.TabIndex = 55;
            this.panelLMS.Visible = false;
            // 
            // cbxGenerateEXE_LMS
            // 
            this.cbxGenerateEXE_LMS.AutoSize = true;
            this.cbxGenerateEXE_LMS.BackgroundStyle.Class = "";
            this.cbxGenerateEXE_LMS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxGenerateEXE_LMS.Enabled = false;
            this.cbxGenerateEXE_LMS.Location = new System.Drawing.Point(4, 24);
            this.cbxGenerateEXE_LMS.Name = "cbxGenerateEXE_LMS";
            this.cbxGenerateEXE_LMS.Size = new System.Drawing.Size(99, 16);
            this.cbxGenerateEXE_LMS.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxGenerateEXE_LMS.TabIndex = 11;
            this.cbxGenerateEXE_LMS.Text = "Generate EXE";
            // 
            // cbxGenerateHTML_LMS
            // 
            this.cbxGenerateHTML_LMS.AutoSize = true;
            this.cbxGenerateHTML_LMS.BackgroundStyle.Class = "";
            this.cbxGenerateHTML_LMS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxGenerateHTML_LMS.Enabled = false;
            this.cbxGenerateHTML_LMS.Location = new System.Drawing.Point(4, 4);
            this.cbxGenerateHTML_LMS.Name = "cbxGenerateHTML_LMS";
            this.cbxGenerateHTML_LMS.Size = new System.Drawing.Size(108, 16);
            this.cbxGenerateHTML_LMS.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxGenerateHTML_LMS.TabIndex = 10;
            this.cbxGenerateHTML_LMS.Text = "Generate HTML";
            // 
            // cbxSingleSWF_LMS
            // 
            this.cbxSingleSWF_LMS.AutoSize = true;
            this.cbxSingleSWF_LMS.BackgroundStyle.Class = "";
            this.cbxSingleSWF_LMS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxSingleSWF_LMS.Enabled = false;
            this.cbxSingleSWF_LMS.Location = new System.Drawing.Point(4, 45);
            this.cbxSingleSWF_LMS.Name = "cbxSingleSWF_LMS";
            this.cbxSingleSWF_LMS.Size = new System.Drawing.Size(136, 16);
            this.cbxSingleSWF_LMS.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxSingleSWF_LMS.TabIndex = 12;
            this.cbxSingleSWF_LMS.Text = "Single SWF per slide";
            // 
            // panelCD
            // 
            this.panelCD.Controls.Add(this.cbxGenerateEXE_CD);
            this.panelCD.Controls.Add(this.cbxGenerateHTML_CD);
            this.panelCD.Controls.Add(this.cbxSingleSWF_CD);
            this.panelCD.Location = new System.Drawing.Point(81, 56);
            this.panelCD.Name = "panelCD";
            this.panelCD.Size = new System.Drawing.Size(152, 69);
            this.panelCD.TabIndex = 54;
            this.panelCD.Visible = false;
            // 
            // cbxGenerateEXE_CD
            // 
            this.cbxGenerateEXE_CD.AutoSize = true;
            this.cbxGenerateEXE_CD.BackgroundStyle.Class = "";
            this.cbxGenerateEXE_CD.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxGenerateEXE_CD.Checked = true;
            this.cbxGenerateEXE_CD.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxGenerateEXE_CD.CheckValue = "Y";
            this.cbxGenerateEXE_CD.Enabled = false;
            this.cbxGenerateEXE_CD.Location = new System.Drawing.Point(4, 24);
            this.cbxGenerateEXE_CD.Name = "cbxGenerateEXE_CD";
            this.cbxGenerateEXE_CD.Size = new System.Drawing.Size(99, 16);
            this.cbxGenerateEXE_CD.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxGenerateEXE_CD.TabIndex = 11;
            this.cbxGenerateEXE_CD.Text = "Generate EXE";
            // 
            // cbxGenerateHTML_CD
            // 
            this.cbxGenerateHTML_CD.AutoSize = true;
            this.cbxGenerateHTML_CD.BackgroundStyle.Class = "";
            this.cbxGenerateHTML_CD.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxGenerateHTML_CD.Enabled = false;
            this.cbxGenerateHTML_CD.Location = new System.Drawing.Point(4, 4);
            this.cbxGenerateHTML_CD.Name = "cbxGenerateHTML_CD";
            this.cbxGenerateHTML_CD.Size = new System.Drawing.Size(108, 16);
            this.cbxGenerateHTML_CD.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxGenerateHTML_CD.TabIndex = 10;
            this.cbxGenerateHTML_CD.Text = "Generate HTML";
            // 
            // cbxSingleSWF_CD
            // 
            this.cbxSingleSWF_CD.AutoSize = true;
            this.cbxSingleSWF_CD.BackgroundStyle.Class = "";
            this.cbxSingleSWF_CD.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxSingleSWF_CD.Enabled = false;
            this.cbxSingleSWF_CD.Location = new System.Drawing.Point(4, 45);
            this.cbxSingleSWF_CD.Name = "cbxSingleSWF_CD";
            this.cbxSingleSWF_CD.Size = new System.Drawing.Size(136, 16);
            this.cbxSingleSWF_CD.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxSingleSWF_CD.TabIndex = 12;
            this.cbxSingleSWF_CD.Text = "Single SWF per slide";
            // 
            // gbxSlideServe
            // 
            this.gbxSlideServe.BackColor = System.Drawing.Color.Transparent;
            this.gbxSlideServe.CanvasColor = System.Drawing.Color.Transparent;
            this.gbxSlideServe.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.gbxSlideServe.Controls.Add(this.txtSlideServeUserName);
            this.gbxSlideServe.Controls.Add(this.labelX11);
            this.gbxSlideServe.Controls.Add(this.txtSlideServeTitle);
            this.gbxSlideServe.Controls.Add(this.labelX6);
            this.gbxSlideServe.Controls.Add(this.labelX2);
            this.gbxSlideServe.Controls.Add(this.txtSlideServePassWord);
            this.gbxSlideServe.Controls.Add(this.labelX15);
            this.gbxSlideServe.Controls.Add(this.rbtnAsGuest);
            this.gbxSlideServe.Controls.Add(this.rbtnAsMember);
            this.gbxSlideServe.Controls.Add(this.lblSignUp);
            this.gbxSlideServe.Controls.Add(this.cbSlideServePublic);
            this.gbxSlideServe.Controls.Add(this.cmbSlideServeCategory);
            this.gbxSlideServe.Controls.Add(this.txtSlideServeDescription);
            this.gbxSlideServe.Controls.Add(this.cbxViewThisPresentation);
            this.gbxSlideServe.Controls.Add(this.labelX10);
            this.gbxSlideServe.Controls.Add(this.txtTags);
            this.gbxSlideServe.Controls.Add(this.labelX12);
            this.gbxSlideServe.Controls.Add(this.labelX13);
            this.gbxSlideServe.DrawTitleBox = false;
            this.gbxSlideServe.Location = new System.Drawing.Point(234, 128);
            this.gbxSlideServe.Name = "gbxSlideServe";
            this.gbxSlideServe.Size = new System.Drawing.Size(579, 148);
            this.gbxSlideServe.Style.BackColor = System.Drawing.Color.Transparent;
            this.gbxSlideServe.Style.BackColor2 = System.Drawing.Color.Transparent;
            this.gbxSlideServe.Style.BackColorGradientAngle = 90;
            this.gbxSlideServe.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxSlideServe.Style.BorderBottomWidth = 1;
            this.gbxSlideServe.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.MenuUnusedSide;
            this.gbxSlideServe.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxSlideServe.Style.BorderLeftWidth = 1;
            this.gbxSlideServe.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxSlideServe.Style.BorderRightWidth = 1;
            this.gbxSlideServe.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxSlideServe.Style.BorderTopWidth = 1;
            this.gbxSlideServe.Style.Class = "";
            this.gbxSlideServe.Style.CornerDiameter = 4;
            this.gbxSlideServe.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbxSlideServe.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbxSlideServe.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbxSlideServe.StyleMouseDown.Class = "";
            this.gbxSlideServe.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbxSlideServe.StyleMouseOver.Class = "";
            this.gbxSlideServe.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbxSlideServe.TabIndex = 2;
            this.gbxSlideServe.Text = "SlideServe Settings";
            this.gbxSlideServe.Visible = false;
            // 
            // txtSlideServeTitle
            // 
            this.txtSlideServeTitle.Border.Class = "TextBoxBorder";
            this.txtSlideServeTitle.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtSlideServeTitle.Location = new System.Drawing.Point(375, 0);
            this.txtSlideServeTitle.Name = "txtSlideServeTitle";
            this.txtSlideServeTitle.Size = new System.Drawing.Size(193, 21);
            this.txtSlideServeTitle.TabIndex = 69;
            // 
            // labelX6
            // 
            this.labelX6.BackgroundStyle.Class = "";
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(304, -2);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(72, 27);
            this.labelX6.TabIndex = 68;
            this.labelX6.Text = "Title:";
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.labelX2.Location = new System.Drawing.Point(271, 4);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(27, 130);
            this.labelX2.TabIndex = 67;
            this.labelX2.Text = "________________";
            this.labelX2.TextOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            // 
            // labelX11
            // 
            this.labelX11.BackgroundStyle.Class = "";
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.Location = new System.Drawing.Point(17, 32);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(65, 18);
            this.labelX11.TabIndex = 60;
            this.labelX11.Text = "Username:";
            // 
            // txtSlideServeUserName
            // 
            this.txtSlideServeUserName.Border.Class = "TextBoxBorder";
            this.txtSlideServeUserName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtSlideServeUserName.Location = new System.Drawing.Point(87, 32);
            this.txtSlideServeUserName.Name = "txtSlideServeUserName";
            this.txtSlideServeUserName.Size = new System.Drawing.Size(163, 21);
            this.txtSlideServeUserName.TabIndex = 3;
            // 
            // txtSlideServePassWord
            // 
            this.txtSlideServePassWord.Border.Class = "TextBoxBorder";
            this.txtSlideServePassWord.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtSlideServePassWord.Location = new System.Drawing.Point(87, 59);
            this.txtSlideServePassWord.Name = "txtSlideServePassWord";
            this.txtSlideServePassWord.PasswordChar = '*';
            this.txtSlideServePassWord.Size = new System.Drawing.Size(163, 21);
            this.txtSlideServePassWord.TabIndex = 4;
            // 
            // labelX15
            // 
            this.labelX15.BackgroundStyle.Class = "";
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX15.Location = new System.Drawing.Point(17, 59);
            this.labelX15.Name = "labelX15";
            this.labelX15.Size = new System.Drawing.Size(72, 18);
            this.labelX15.TabIndex = 62;
            this.labelX15.Text = "Password:";
            // 
            // rbtnAsGuest
            // 
            this.rbtnAsGuest.AutoSize = true;
            this.rbtnAsGuest.Checked = true;
            this.rbtnAsGuest.Location = new System.Drawing.Point(108, 7);
            this.rbtnAsGuest.Name = "rbtnAsGuest";
            this.rbtnAsGuest.Size = new System.Drawing.Size(76, 19);
            this.rbtnAsGuest.TabIndex = 2;
            this.rbtnAsGuest.TabStop = true;
            this.rbtnAsGuest.Text = "As Guest";
            this.rbtnAsGuest.UseVisualStyleBackColor = true;
            this.rbtnAsGuest.CheckedChanged += new System.EventHandler(this.RbtnAsGuestCheckedChanged);
            // 
            // rbtnAsMember
            // 
            this.rbtnAsMember.AutoSize = true;
            this.rbtnAsMember.Location = new System.Drawing.Point(13, 7);
            this.rbtnAsMember.Name = "rbtnAsMember";
            this.rbtnAsMember.Size = new System.Drawing.Size(89, 19);
            this.rbtnAsMember.TabIndex = 1;
            this.rbtnAsMember.Text = "As Member";
            this.rbtnAsMember.UseVisualStyleBackColor = true;
            this.rbtnAsMember.CheckedChanged += new System.EventHandler(this.RbtnAsMemberCheckedChanged);
            // 
            // lblSignUp
            // 
            this.lblSignUp.AutoSize = true;
            this.lblSignUp.Location = new System.Drawing.Point(196, 8);
            this.lblSignUp.Name = "lblSignUp";
            this.lblSignUp.Size = new System.Drawing.Size(51, 15);
            this.lblSignUp.TabIndex = 5;
            this.lblSignUp.TabStop = true;
            this.lblSignUp.Text = "Sign Up";
            this.lblSignUp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblSignUpLinkClicked);
            // 
            // cbSlideServePublic
            // 
            this.cbSlideServePublic.BackgroundStyle.Class = "";
            this.cbSlideServePublic.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbSlideServePublic.Checked = true;
            this.cbSlideServePublic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSlideServePublic.CheckValue = "Y";
            this.cbSlideServePublic.Location = new System.Drawing.Point(13, 84);
            this.cbSlideServePublic.Name = "cbSlideServePublic";
            this.cbSlideServePublic.Size = new System.Drawing.Size(227, 20);
            this.cbSlideServePublic.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbSlideServePublic.TabIndex = 10;
            this.cbSlideServePublic.Text = "Let all people view this presentation";
            // 
            // cmbSlideServeCategory
            // 
            this.cmbSlideServeCategory.DisplayMember = "Text";
            this.cmbSlideServeCategory.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSlideServeCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSlideServeCategory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbSlideServeCategory.FormattingEnabled = true;
            this.cmbSlideServeCategory.ItemHeight = 15;
            this.cmbSlideServeCategory.Location = new System.Drawing.Point(375, 27);
            this.cmbSlideServeCategory.Name = "cmbSlideServeCategory";
            this.cmbSlideServeCategory.Size = new System.Drawing.Size(192, 21);
            this.cmbSlideServeCategory.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbSlideServeCategory.TabIndex = 7;
            // 
            // txtSlideServeDescription
            // 
            this.txtSlideServeDescription.Border.Class = "TextBoxBorder";
            this.txtSlideServeDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtSlideServeDescription.Location = new System.Drawing.Point(375, 83);
            this.txtSlideServeDescription.Multiline = true;
            this.txtSlideServeDescription.Name = "txtSlideServeDescription";
            this.txtSlideServeDescription.Size = new System.Drawing.Size(193, 35);
            this.txtSlideServeDescription.TabIndex = 9;
            // 
            // cbxViewThisPresentation
            // 
            this.cbxViewThisPresentation.BackgroundStyle.Class = "";
            this.cbxViewThisPresentation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxViewThisPresentation.Location = new System.Drawing.Point(164, 276);
            this.cbxViewThisPresentation.Name = "cbxViewThisPresentation";
            this.cbxViewThisPresentation.Size = new System.Drawing.Size(259, 27);
            this.cbxViewThisPresentation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxViewThisPresentation.TabIndex = 32;
            this.cbxViewThisPresentation.Text = "Let all people view this presentation.";
            // 
            // labelX10
            // 
            this.labelX10.BackgroundStyle.Class = "";
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(304, 81);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(79, 27);
            this.labelX10.TabIndex = 8;
            this.labelX10.Text = "Description:";
            // 
            // txtTags
            // 
            this.txtTags.Border.Class = "TextBoxBorder";
            this.txtTags.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtTags.Location = new System.Drawing.Point(375, 55);
            this.txtTags.Name = "txtTags";
            this.txtTags.Size = new System.Drawing.Size(193, 21);
            this.txtTags.TabIndex = 8;
            // 
            // labelX12
            // 
            this.labelX12.BackgroundStyle.Class = "";
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Location = new System.Drawing.Point(304, 53);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(72, 27);
            this.labelX12.TabIndex = 4;
            this.labelX12.Text = "Tags:";
            // 
            // labelX13
            // 
            this.labelX13.BackgroundStyle.Class = "";
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.Location = new System.Drawing.Point(304, 27);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(87, 27);
            this.labelX13.TabIndex = 2;
            this.labelX13.Text = "Category:";
            // 
            // labelX22
            // 
            this.labelX22.BackgroundStyle.Class = "";
            this.labelX22.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX22.Location = new System.Drawing.Point(249, 240);
            this.labelX22.Name = "labelX22";
            this.labelX22.Size = new System.Drawing.Size(74, 13);
            this.labelX22.TabIndex = 13;
            this.labelX22.Text = "(HH:MM:SS)";
            this.labelX22.Visible = false;
            // 
            // txtFtpPassword
            // 
            this.txtFtpPassword.Border.Class = "TextBoxBorder";
            this.txtFtpPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtFtpPassword.Location = new System.Drawing.Point(98, 143);
            this.txtFtpPassword.Name = "txtFtpPassword";
            this.txtFtpPassword.PasswordChar = '*';
            this.txtFtpPassword.Size = new System.Drawing.Size(223, 21);
            this.txtFtpPassword.TabIndex = 4;
            this.txtFtpPassword.Visible = false;
            this.txtFtpPassword.WatermarkText = "Enter password";
            // 
            // labelX9
            // 
            this.labelX9.BackgroundStyle.Class = "";
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Location = new System.Drawing.Point(13, 138);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(69, 28);
            this.labelX9.TabIndex = 8;
            this.labelX9.Text = "Password:";
            this.labelX9.Visible = false;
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
            this.lbCurrentTabDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCurrentTabDescription.ForeColor = System.Drawing.Color.DarkBlue;
            this.lbCurrentTabDescription.Location = new System.Drawing.Point(225, 99);
            this.lbCurrentTabDescription.Name = "lbCurrentTabDescription";
            this.lbCurrentTabDescription.PaddingLeft = 10;
            this.lbCurrentTabDescription.Size = new System.Drawing.Size(374, 21);
            this.lbCurrentTabDescription.TabIndex = 55;
            this.lbCurrentTabDescription.Text = "Publish Presentation to My Computer";
            // 
            // expandLMSPanel
            // 
            this.expandLMSPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.expandLMSPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.expandLMSPanel.Controls.Add(this.timeDuration);
            this.expandLMSPanel.Controls.Add(this.lbLessonTitle);
            this.expandLMSPanel.Controls.Add(this.labelX7);
            this.expandLMSPanel.Controls.Add(this.lbKeyWord);
            this.expandLMSPanel.Controls.Add(this.txtCourseCreator);
            this.expandLMSPanel.Controls.Add(this.txtLessonTitle);
            this.expandLMSPanel.Controls.Add(this.txtCourseIdentifier);
            this.expandLMSPanel.Controls.Add(this.txtKeyword);
            this.expandLMSPanel.Controls.Add(this.lbCourseCreator);
            this.expandLMSPanel.Controls.Add(this.labelX17);
            this.expandLMSPanel.Controls.Add(this.labelX22);
            this.expandLMSPanel.Controls.Add(this.txtCourseDescription);
            this.expandLMSPanel.Controls.Add(this.labelX18);
            this.expandLMSPanel.Controls.Add(this.labelX20);
            this.expandLMSPanel.Controls.Add(this.txtCourseTitle);
            this.expandLMSPanel.Controls.Add(this.cbxLessonDuration);
            this.expandLMSPanel.Controls.Add(this.cmbCourseType);
            this.expandLMSPanel.DialogResult = System.Windows.Forms.DialogResult.No;
            this.expandLMSPanel.Expanded = false;
            this.expandLMSPanel.ExpandedBounds = new System.Drawing.Rectangle(471, 224, 334, 268);
            this.expandLMSPanel.ExpandOnTitleClick = true;
            this.expandLMSPanel.Location = new System.Drawing.Point(471, 224);
            this.expandLMSPanel.Name = "expandLMSPanel";
            this.expandLMSPanel.Size = new System.Drawing.Size(334, 30);
            this.expandLMSPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.expandLMSPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandLMSPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandLMSPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expandLMSPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandLMSPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandLMSPanel.Style.GradientAngle = 90;
            this.expandLMSPanel.TabIndex = 3;
            this.expandLMSPanel.TitleHeight = 30;
            this.expandLMSPanel.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.expandLMSPanel.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandLMSPanel.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandLMSPanel.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expandLMSPanel.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandLMSPanel.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.expandLMSPanel.TitleStyle.GradientAngle = 90;
            this.expandLMSPanel.TitleText = "LMS Settings";
            this.expandLMSPanel.Visible = false;
            // 
            // timeDuration
            // 
            this.timeDuration.CustomFormat = "H:m:s";
            this.timeDuration.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timeDuration.Location = new System.Drawing.Point(157, 235);
            this.timeDuration.Name = "timeDuration";
            this.timeDuration.ShowUpDown = true;
            this.timeDuration.Size = new System.Drawing.Size(83, 21);
            this.timeDuration.TabIndex = 7;
            this.timeDuration.Value = new System.DateTime(2012, 4, 4, 0, 0, 0, 0);
            // 
            // lbLessonTitle
            // 
            this.lbLessonTitle.BackColor = System.Drawing.Color.Transparent;
            this.lbLessonTitle.BackgroundStyle.Class = "";
            this.lbLessonTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbLessonTitle.Location = new System.Drawing.Point(15, 107);
            this.lbLessonTitle.Name = "lbLessonTitle";
            this.lbLessonTitle.Size = new System.Drawing.Size(101, 23);
            this.lbLessonTitle.TabIndex = 22;
            this.lbLessonTitle.Text = "Lesson title:";
            this.lbLessonTitle.Visible = false;
            // 
            // labelX7
            // 
            this.labelX7.BackgroundStyle.Class = "";
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(15, 107);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(101, 23);
            this.labelX7.TabIndex = 21;
            this.labelX7.Text = "Course identifier:";
            this.labelX7.Visible = false;
            // 
            // lbKeyWord
            // 
            this.lbKeyWord.BackColor = System.Drawing.Color.Transparent;
            this.lbKeyWord.BackgroundStyle.Class = "";
            this.lbKeyWord.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbKeyWord.Location = new System.Drawing.Point(15, 201);
            this.lbKeyWord.Name = "lbKeyWord";
            this.lbKeyWord.Size = new System.Drawing.Size(92, 22);
            this.lbKeyWord.TabIndex = 19;
            this.lbKeyWord.Text = "Keywords:";
            this.lbKeyWord.Visible = false;
            // 
            // txtCourseCreator
            // 
            this.txtCourseCreator.Border.Class = "TextBoxBorder";
            this.txtCourseCreator.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtCourseCreator.Location = new System.Drawing.Point(119, 201);
            this.txtCourseCreator.Name = "txtCourseCreator";
            this.txtCourseCreator.Size = new System.Drawing.Size(204, 21);
            this.txtCourseCreator.TabIndex = 5;
            this.txtCourseCreator.Visible = false;
            // 
            // txtLessonTitle
            // 
            this.txtLessonTitle.Border.Class = "TextBoxBorder";
            this.txtLessonTitle.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtLessonTitle.Location = new System.Drawing.Point(119, 110);
            this.txtLessonTitle.Name = "txtLessonTitle";
            this.txtLessonTitle.Size = new System.Drawing.Size(204, 21);
            this.txtLessonTitle.TabIndex = 3;
            this.txtLessonTitle.Visible = false;
            // 
            // txtCourseIdentifier
            // 
            this.txtCourseIdentifier.Border.Class = "TextBoxBorder";
            this.txtCourseIdentifier.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtCourseIdentifier.Location = new System.Drawing.Point(119, 110);
            this.txtCourseIdentifier.Name = "txtCourseIdentifier";
            this.txtCourseIdentifier.Size = new System.Drawing.Size(204, 21);
            this.txtCourseIdentifier.TabIndex = 3;
            this.txtCourseIdentifier.Visible = false;
            // 
            // lbCourseCreator
            // 
            this.lbCourseCreator.BackColor = System.Drawing.Color.Transparent;
            this.lbCourseCreator.BackgroundStyle.Class = "";
            this.lbCourseCreator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbCourseCreator.Location = new System.Drawing.Point(15, 201);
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
            this.txtKeyword.Location = new System.Drawing.Point(119, 201);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(204, 21);
            this.txtKeyword.TabIndex = 5;
            this.txtKeyword.Visible = false;
            // 
            // labelX17
            // 
            this.labelX17.BackColor = System.Drawing.Color.Transparent;
            this.labelX17.BackgroundStyle.Class = "";
            this.labelX17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX17.Location = new System.Drawing.Point(15, 48);
            this.labelX17.Name = "labelX17";
            this.labelX17.Size = new System.Drawing.Size(76, 18);
            this.labelX17.TabIndex = 3;
            this.labelX17.Text = "Course type:";
            this.labelX17.Visible = false;
            // 
            // txtCourseDescription
            // 
            this.txtCourseDescription.Border.Class = "TextBoxBorder";
            this.txtCourseDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtCourseDescription.Location = new System.Drawing.Point(119, 144);
            this.txtCourseDescription.Multiline = true;
            this.txtCourseDescription.Name = "txtCourseDescription";
            this.txtCourseDescription.Size = new System.Drawing.Size(204, 45);
            this.txtCourseDescription.TabIndex = 4;
            this.txtCourseDescription.Visible = false;
            // 
            // labelX18
            // 
            this.labelX18.BackColor = System.Drawing.Color.Transparent;
            this.labelX18.BackgroundStyle.Class = "";
            this.labelX18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX18.Location = new System.Drawing.Point(15, 78);
            this.labelX18.Name = "labelX18";
            this.labelX18.Size = new System.Drawing.Size(76, 18);
            this.labelX18.TabIndex = 0;
            this.labelX18.Text = "Course title:";
            this.labelX18.Visible = false;
            // 
            // labelX20
            // 
            this.labelX20.BackColor = System.Drawing.Color.Transparent;
            this.labelX20.BackgroundStyle.Class = "";
            this.labelX20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX20.Location = new System.Drawing.Point(15, 143);
            this.labelX20.Name = "labelX20";
            this.labelX20.Size = new System.Drawing.Size(76, 18);
            this.labelX20.TabIndex = 7;
            this.labelX20.Text = "Description:";
            this.labelX20.Visible = false;
            // 
            // txtCourseTitle
            // 
            this.txtCourseTitle.Border.Class = "TextBoxBorder";
            this.txtCourseTitle.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtCourseTitle.Location = new System.Drawing.Point(119, 78);
            this.txtCourseTitle.Name = "txtCourseTitle";
            this.txtCourseTitle.Size = new System.Drawing.Size(204, 21);
            this.txtCourseTitle.TabIndex = 2;
            this.txtCourseTitle.Visible = false;
            // 
            // cbxLessonDuration
            // 
            this.cbxLessonDuration.AutoSize = true;
            this.cbxLessonDuration.BackColor = System.Drawing.Color.Transparent;
            this.cbxLessonDuration.BackgroundStyle.Class = "";
            this.cbxLessonDuration.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxLessonDuration.Checked = true;
            this.cbxLessonDuration.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxLessonDuration.CheckValue = "Y";
            this.cbxLessonDuration.Location = new System.Drawing.Point(36, 238);
            this.cbxLessonDuration.Name = "cbxLessonDuration";
            this.cbxLessonDuration.Size = new System.Drawing.Size(110, 16);
            this.cbxLessonDuration.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxLessonDuration.TabIndex = 6;
            this.cbxLessonDuration.Text = "Lesson duration";
            this.cbxLessonDuration.Visible = false;
            this.cbxLessonDuration.CheckedChanged += new System.EventHandler(this.CbxLessonDurationCheckedChanged);
            // 
            // cmbCourseType
            // 
            this.cmbCourseType.DisplayMember = "Text";
            this.cmbCourseType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCourseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCourseType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbCourseType.FormattingEnabled = true;
            this.cmbCourseType.ItemHeight = 15;
            this.cmbCourseType.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3,
            this.comboItem4,
            this.comboItem5});
            this.cmbCourseType.Location = new System.Drawing.Point(119, 48);
            this.cmbCourseType.Name = "cmbCourseType";
            this.cmbCourseType.Size = new System.Drawing.Size(204, 21);
            this.cmbCourseType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbCourseType.TabIndex = 1;
            this.cmbCourseType.Visible = false;
            this.cmbCourseType.SelectedIndexChanged += new System.EventHandler(this.CmbCourseTypeSelectedIndexChanged);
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
            this.expandFTPSettings.ExpandedBounds = new System.Drawing.Rectangle(472, 224, 333, 179);
            this.expandFTPSettings.ExpandOnTitleClick = true;
            this.expandFTPSettings.Location = new System.Drawing.Point(472, 224);
            this.expandFTPSettings.Name = "expandFTPSettings";
            this.expandFTPSettings.Size = new System.Drawing.Size(333, 30);
            this.expandFTPSettings.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.expandFTPSettings.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandFTPSettings.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandFTPSettings.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expandFTPSettings.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandFTPSettings.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandFTPSettings.Style.GradientAngle = 90;
            this.expandFTPSettings.TabIndex = 6;
            this.expandFTPSettings.TitleHeight = 30;
            this.expandFTPSettings.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.expandFTPSettings.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandFTPSettings.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandFTPSettings.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expandFTPSettings.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandFTPSettings.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.expandFTPSettings.TitleStyle.GradientAngle = 90;
            this.expandFTPSettings.TitleText = "FTP Settings";
            this.expandFTPSettings.Visible = false;
            // 
            // txtFtpUserName
            // 
            this.txtFtpUserName.Border.Class = "TextBoxBorder";
            this.txtFtpUserName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtFtpUserName.Location = new System.Drawing.Point(98, 109);
            this.txtFtpUserName.Name = "txtFtpUserName";
            this.txtFtpUserName.Size = new System.Drawing.Size(223, 21);
            this.txtFtpUserName.TabIndex = 3;
            this.txtFtpUserName.Visible = false;
            this.txtFtpUserName.WatermarkText = "Enter username";
            // 
            // labelX14
            // 
            this.labelX14.BackgroundStyle.Class = "";
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX14.Location = new System.Drawing.Point(13, 104);
            this.labelX14.Name = "labelX14";
            this.labelX14.Size = new System.Drawing.Size(77, 27);
            this.labelX14.TabIndex = 10;
            this.labelX14.Text = "Username:";
            this.labelX14.Visible = false;
            // 
            // txtFtpFolderName
            // 
            this.txtFtpFolderName.Border.Class = "TextBoxBorder";
            this.txtFtpFolderName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtFtpFolderName.Location = new System.Drawing.Point(98, 75);
            this.txtFtpFolderName.Name = "txtFtpFolderName";
            this.txtFtpFolderName.Size = new System.Drawing.Size(223, 21);
            this.txtFtpFolderName.TabIndex = 2;
            this.txtFtpFolderName.Visible = false;
            this.txtFtpFolderName.WatermarkText = "Enter server folder name (optional)";
            // 
            // labelX31
            // 
            this.labelX31.BackgroundStyle.Class = "";
            this.labelX31.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX31.Location = new System.Drawing.Point(13, 70);
            this.labelX31.Name = "labelX31";
            this.labelX31.Size = new System.Drawing.Size(77, 27);
            this.labelX31.TabIndex = 8;
            this.labelX31.Text = "Folder name:";
            this.labelX31.Visible = false;
            // 
            // txtFtpHostName
            // 
            this.txtFtpHostName.Border.Class = "TextBoxBorder";
            this.txtFtpHostName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtFtpHostName.Location = new System.Drawing.Point(98, 41);
            this.txtFtpHostName.Name = "txtFtpHostName";
            this.txtFtpHostName.Size = new System.Drawing.Size(223, 21);
            this.txtFtpHostName.TabIndex = 1;
            this.txtFtpHostName.Visible = false;
            this.txtFtpHostName.WatermarkText = "www.<Your domain>.com";
            // 
            // labelX32
            // 
            this.labelX32.BackgroundStyle.Class = "";
            this.labelX32.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX32.Location = new System.Drawing.Point(13, 37);
            this.labelX32.Name = "labelX32";
            this.labelX32.Size = new System.Drawing.Size(77, 27);
            this.labelX32.TabIndex = 6;
            this.labelX32.Text = "Host name:";
            this.labelX32.Visible = false;
            // 
            // lnkSlideserve
            // 
            this.lnkSlideserve.AutoSize = true;
            this.lnkSlideserve.Location = new System.Drawing.Point(633, 105);
            this.lnkSlideserve.Name = "lnkSlideserve";
            this.lnkSlideserve.Size = new System.Drawing.Size(121, 15);
            this.lnkSlideserve.TabIndex = 56;
            this.lnkSlideserve.TabStop = true;
            this.lnkSlideserve.Text = "What is SlideServe?";
            this.lnkSlideserve.Visible = false;
            this.lnkSlideserve.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LnkSlideserveLinkClicked);
            this.lnkSlideserve.MouseHover += new System.EventHandler(this.LnkSlideserveMouseHover);
            // 
            // balloonTip1
            // 
            this.balloonTip1.AutoCloseTimeOut = 10;
            this.balloonTip1.DefaultBalloonWidth = 200;
            this.balloonTip1.ShowCloseButton = false;
            this.balloonTip1.Style = DevComponents.DotNetBar.eBallonStyle.Office2007Alert;
            // 
            // pbxMainTitleBanner
            // 
            this.pbxMainTitleBanner.BackgroundImage = global::ZendaVik.PowerFlashPoint.PowerFlashPointInterface.Properties.Resources.main1;
            this.pbxMainTitleBanner.Location = new System.Drawing.Point(-1, -2);
            this.pbxMainTitleBanner.Name = "pbxMainTitleBanner";
            this.pbxMainTitleBanner.Size = new System.Drawing.Size(821, 93);
            this.pbxMainTitleBanner.TabIndex = 57;
            this.pbxMainTitleBanner.TabStop = false;
            // 
            // FlashConverterForm
            // 
            this.AcceptButton = this.btnPublish;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.GhostWhite;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(820, 592);
            this.Controls.Add(this.pbxMainTitleBanner);
            this.Controls.Add(this.lnkSlideserve);
            this.Controls.Add(this.expandLMSPanel);
            this.Controls.Add(this.lbCurrentTabDescription);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.tabCtrlMainButtons);
            this.Controls.Add(this.expandFTPSettings);
            this.Controls.Add(this.groupPanel8);
            this.Controls.Add(this.groupPanel6);
            this.Controls.Add(this.gbxOutputFolder);
            this.Controls.Add(this.gbxSlideServe);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("MS Reference Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FlashConverterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PowerFlashPoint";
            this.Load += new System.EventHandler(this.FlashConverterFormLoad);
            this.Shown += new System.EventHandler(this.FlashConverterFormShown);
            ((System.ComponentModel.ISupportInitialize)(this.tabCtrlMainButtons)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.groupPanel8.ResumeLayout(false);
            this.groupPanel8.PerformLayout();
            this.groupPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxPlayerImage)).EndInit();
            this.gbxOutputFolder.ResumeLayout(false);
            this.gbxOutputPath.ResumeLayout(false);
            this.panelMyComputer.ResumeLayout(false);
            this.panelMyComputer.PerformLayout();
            this.panelFTP.ResumeLayout(false);
            this.panelFTP.PerformLayout();
            this.panelLMS.ResumeLayout(false);
            this.panelLMS.PerformLayout();
            this.panelCD.ResumeLayout(false);
            this.panelCD.PerformLayout();
            this.gbxSlideServe.ResumeLayout(false);
            this.gbxSlideServe.PerformLayout();
            this.expandLMSPanel.ResumeLayout(false);
            this.expandLMSPanel.PerformLayout();
            this.expandFTPSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxMainTitleBanner)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
