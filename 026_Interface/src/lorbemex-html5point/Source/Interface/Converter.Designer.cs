using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZendaVik.HTML5PointSDK;
using Microsoft.Office.Interop.PowerPoint;
using Timer = System.Windows.Forms.Timer;
using Application = System.Windows.Forms.Application;
using ZendaVik.HTML5Point.Interface.Properties;

namespace ZendaVik.HTML5Point.Interface
{
    /// <summary>
    /// Form for displaying progress message
    /// </summary>
    public partial class Converter : DevComponents.DotNetBar.Office2007Form
    {
        #region appkey
        private const string UserName = "YOUR_SDK_USER_NAME";
        private const string Key = "YOUR_SDK_LICENSE_KEY";
        #endregion 


        //Fields To count total slide and shapes
#region fields

        public int TotalSlideCount = 0;
        public int TotalShapeCount = 0;
        private int _totalSlides = 0;
        
        #endregion 
        //Creation of PresentationConverter Object
        readonly PresentationConverter _objPresentationConverter = new PresentationConverter();
        #region Property for checking trial version

        public bool DemoVersion = false;

        #endregion

        #region Property for output type

        public OutPutType OutputType;
        /// <summary>
        /// Output file name
        /// </summary>
        public string OutputFileName;
        #endregion
        /// <summary>
        /// Enumeration for Output Type
        /// </summary>
        public enum OutPutType
        {
            /// <summary>
            /// Computer
            /// </summary>
            Computer,
            /// <summary>
            /// Cd
            /// </summary>
            Cd,
            /// <summary>
            /// LMS
            /// </summary>
            Lms,
            /// <summary>
            /// Slideserve
            /// </summary>
            SlideServe,
            /// <summary>
            /// Ftp
            /// </summary>
            Ftp
        }
        #region variables
        /// <summary>
        /// To declare and Initialize presentation
        /// </summary>
        public string StrPresPath = "";

        public string StrSavPresPath = "";

        public string StrPresNameFrmTextBox = "";
        private bool _convertionStarted = false;
        #endregion 

        //Properties
        internal bool EmbedFont { get; set; }

        #region Timer

        private readonly Timer _timerStartConversion = new Timer();
        #endregion 

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Converter"/> class.
        /// </summary>
        public Converter()
        {
            InitializeComponent();
        }
        #endregion

        #region  BTnCancel
        
            private void BtnCancelClick(object sender, EventArgs e)
            {
                if (MessageBox.Show(GeneralConstants.MsgComfirmCancelling, "HTML5Point", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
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
        #endregion

       
        public HTML5PointSettings HfpSettings = new HTML5PointSettings();
        #region private method

        private void OnTimerEventStartConversion(object sender, EventArgs e)
        {
            _timerStartConversion.Enabled = false;
            _timerStartConversion.Stop();
            if (!_convertionStarted)
            {
                _convertionStarted = true;
                StartThreadConversion();
            }
        }
        private void StartConversionThread()
        {
            _timerStartConversion.Interval = 500;
            _timerStartConversion.Tick += OnTimerEventStartConversion;
            _timerStartConversion.Enabled = true;
        }
        private void StartThreadConversion()
        {
            try
            {
                ConvertPresentation();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "HTML5Point", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.Close();
            }
        }
        private void ConvertPresentation()
        {
            try
            {
                //Start the Conversion
                SetSettings();
                if (!DemoVersion)
                {
                    _objPresentationConverter.InitLibrary(UserName, Key);
                }


                _objPresentationConverter.OnConversionStart += objPresentationConverter_OnConversionStart;
                _objPresentationConverter.OnPresentationReadProgress += _objPresentationConverter_OnPresentationReadProgress;
                _objPresentationConverter.OnMediaProcessingStart += _objPresentationConverter_OnMediaProcessingStart;
                _objPresentationConverter.OnMediaProcessingEnd += _objPresentationConverter_OnMediaProcessingEnd;
                _objPresentationConverter.OnHtml5WriteProgress +=
                    _objPresentationConverter_OnHtml5WriteProgress;
                _objPresentationConverter.OnConversionEnd += _objPresentationConverter_OnConversionEnd;
                _objPresentationConverter.OpenPresentation(GetPresPath());

                _objPresentationConverter.Convert(OutputFileName);
                this.Close();
            }
            catch
            {
                DialogResult = DialogResult.Abort;
                MessageBox.Show(Resources.FormProgressBar_Timer1Tick_Conversion_failed_, Resources.FormProgressBar_GetPresPath_HTML5Point, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                Dispose();
            }
            _objPresentationConverter.ClosePresentation();
        }
        private void _objPresentationConverter_OnMediaProcessingEnd()
        {
            Medialabel.Visible = pMediaProgress.Visible = false;
        }

        private void _objPresentationConverter_OnMediaProcessingStart(string itemName)
        {
            Medialabel.Visible = pMediaProgress.Visible = true;
            Application.DoEvents();
        }

        private void objPresentationConverter_OnConversionStart(int slidesCount)
        {
            btnCancel.Enabled = true;
            _totalSlides = slidesCount;
        }

        private void _objPresentationConverter_OnHtml5WriteProgress(int slideIndex, int itemIndex,
                                                                           float writeProgress)
        {
            lblPresProgress.Text = Resources.FormProgressBar_objPresentationConverter_OnSlideConversionEnd_Converting_slide_ + slideIndex + Resources.FormProgressBar_objPresentationConverter_OnSlideConversionProgress__of_ + _totalSlides;
            PresenationProgress.Value = (int)writeProgress;
            Application.DoEvents();
        }

        private void _objPresentationConverter_OnPresentationReadProgress(int slideIndex, int itemIndex,
                                                                          float readProgress)
        {
            lblSlideProgress.Text = Resources.FormProgressBar_objPresentationConverter_OnSlideConversionProgress_Converting_shape_ + slideIndex + Resources.FormProgressBar_objPresentationConverter_OnSlideConversionProgress__of_ + _totalSlides;
            SlideProgress.Value = (int)readProgress;
            Application.DoEvents();
        }

        private void _objPresentationConverter_OnConversionEnd(ConversionStatus status)
        {
            if (status == ConversionStatus.Cancelled)
            {
                DialogResult = DialogResult.Cancel;

            }
            if (status == ConversionStatus.Completed)
            {
                DialogResult = DialogResult.OK;
            }
            if (status == ConversionStatus.Error)
            {
                DialogResult = DialogResult.Abort;
            }
            _timerStartConversion.Enabled = true;
        }
        #endregion
        /// <summary>
        /// Used to get presentation path
        /// </summary>
        /// <returns>presentation path</returns>
        public string GetPresPath() //Method Is Used To get the path of the currenlty open  presentation
        {
            Microsoft.Office.Interop.PowerPoint.Application ppApp = (Microsoft.Office.Interop.PowerPoint.Application)System.Runtime.InteropServices.Marshal.GetActiveObject("PowerPoint.Application");
            try
            {
                _Presentation activePresentation = ppApp.ActivePresentation;
                StrPresPath = activePresentation.FullName;
            }
            catch
            {
                MessageBox.Show(Resources.FormProgressBar_GetPresPath_, Resources.FormProgressBar_GetPresPath_HTML5Point, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "0";
            }

            return StrPresPath;
        }

        /// <summary>
        /// To Setting for Html5
        /// </summary>
        private void SetSettings()
        {
            _objPresentationConverter.Settings.AdvanceSlideOnMouseClick = HfpSettings.Output.AdvanceSlideOnMouseClick;
            Color color = Color.FromArgb(HfpSettings.General.BackColor.R, HfpSettings.General.BackColor.G, HfpSettings.General.BackColor.B);
            _objPresentationConverter.Settings.BackgroundColor = color.ToArgb();
            _objPresentationConverter.Settings.FitToWindow = HfpSettings.Output.FitToWindow;
            _objPresentationConverter.Settings.OutputWindowScale = HfpSettings.Output.Scale;

           
            if (OutputType == OutPutType.Lms)
            {
                _objPresentationConverter.Settings.ScormOutput = true;
                _objPresentationConverter.Settings.Scorm.CourseTitle = HfpSettings.LMSSupport.CourseTitle;
                _objPresentationConverter.Settings.Scorm.LessonTitle = HfpSettings.LMSSupport.LessonTitle;
                _objPresentationConverter.Settings.Scorm.Description = HfpSettings.LMSSupport.Description;
                _objPresentationConverter.Settings.Scorm.Keywords = HfpSettings.LMSSupport.Keywords;
                _objPresentationConverter.Settings.Scorm.MasteryScore = "60";
                switch (HfpSettings.LMSSupport.CourseType)
                {
                    case 0:
                        _objPresentationConverter.Settings.Scorm.LmsType = LmsType.ScormAutomatic;
                        break;
                    case 1:
                        _objPresentationConverter.Settings.Scorm.LmsType = LmsType.Aicc;
                        break;
                    case 2:
                        _objPresentationConverter.Settings.Scorm.LmsType = LmsType.Scorm2004;
                        break;
                    case 3:
                        _objPresentationConverter.Settings.Scorm.LmsType = LmsType.Scorm12;
                        break;
                    case 4:
                        _objPresentationConverter.Settings.Scorm.LmsType = LmsType.None;
                        break;
                    default:
                        break;
                }
            }

            _objPresentationConverter.Settings.EmbedFonts = HfpSettings.General.EmbedFont;
            _objPresentationConverter.Settings.ImageQuality = (ushort)HfpSettings.General.ImageQuality;
        }
        // Start The Conversion after loading Form
        private void ConverterLoad(object sender, EventArgs e)
        {
            SlideProgress.Minimum = 0;
            PresenationProgress.Minimum = 0;
            Text = "HTML5Point";

            _convertionStarted = false;
            StartConversionThread();
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.pMediaProgress = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.lblPresProgress = new System.Windows.Forms.Label();
            this.lblSlideProgress = new System.Windows.Forms.Label();
            this.Medialabel = new System.Windows.Forms.Label();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.PresenationProgress = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.SlideProgress = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pMediaProgress
            // 
            this.pMediaProgress.BackgroundStyle.Class = "";
            this.pMediaProgress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pMediaProgress.FocusCuesEnabled = false;
            this.pMediaProgress.Location = new System.Drawing.Point(110, 170);
            this.pMediaProgress.MarqueeAnimationSpeed = 50;
            this.pMediaProgress.Name = "pMediaProgress";
            this.pMediaProgress.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
            this.pMediaProgress.Size = new System.Drawing.Size(260, 12);
            this.pMediaProgress.TabIndex = 17;
            this.pMediaProgress.Visible = false;
            // 
            // lblPresProgress
            // 
            this.lblPresProgress.AutoSize = true;
            this.lblPresProgress.Location = new System.Drawing.Point(14, 123);
            this.lblPresProgress.Name = "lblPresProgress";
            this.lblPresProgress.Size = new System.Drawing.Size(82, 13);
            this.lblPresProgress.TabIndex = 16;
            this.lblPresProgress.Text = "Writing slide . . .";
            // 
            // lblSlideProgress
            // 
            this.lblSlideProgress.AutoSize = true;
            this.lblSlideProgress.Location = new System.Drawing.Point(14, 78);
            this.lblSlideProgress.Name = "lblSlideProgress";
            this.lblSlideProgress.Size = new System.Drawing.Size(89, 13);
            this.lblSlideProgress.TabIndex = 15;
            this.lblSlideProgress.Text = "Reading slide . . .";
            // 
            // Medialabel
            // 
            this.Medialabel.AutoSize = true;
            this.Medialabel.Location = new System.Drawing.Point(14, 169);
            this.Medialabel.Name = "Medialabel";
            this.Medialabel.Size = new System.Drawing.Size(90, 13);
            this.Medialabel.TabIndex = 14;
            this.Medialabel.Text = "Converting Media";
            this.Medialabel.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Enabled = false;
            this.btnCancel.Location = new System.Drawing.Point(390, 164);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // PresenationProgress
            // 
            this.PresenationProgress.BackgroundStyle.Class = "";
            this.PresenationProgress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PresenationProgress.FocusCuesEnabled = false;
            this.PresenationProgress.Location = new System.Drawing.Point(14, 141);
            this.PresenationProgress.Name = "PresenationProgress";
            this.PresenationProgress.Size = new System.Drawing.Size(451, 17);
            this.PresenationProgress.TabIndex = 12;
            this.PresenationProgress.Text = "progressBarX2";
            // 
            // SlideProgress
            // 
            this.SlideProgress.BackgroundStyle.Class = "";
            this.SlideProgress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SlideProgress.FocusCuesEnabled = false;
            this.SlideProgress.Location = new System.Drawing.Point(14, 96);
            this.SlideProgress.Name = "SlideProgress";
            this.SlideProgress.Size = new System.Drawing.Size(451, 17);
            this.SlideProgress.TabIndex = 11;
            this.SlideProgress.Text = "progressBarX1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ZendaVik.HTML5Point.Interface.Properties.Resources.head;
            this.pictureBox1.Location = new System.Drawing.Point(-3, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(484, 63);
            this.pictureBox1.TabIndex = 45;
            this.pictureBox1.TabStop = false;
            // 
            // Converter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.GhostWhite;
            this.ClientSize = new System.Drawing.Size(480, 203);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pMediaProgress);
            this.Controls.Add(this.lblPresProgress);
            this.Controls.Add(this.lblSlideProgress);
            this.Controls.Add(this.Medialabel);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.PresenationProgress);
            this.Controls.Add(this.SlideProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Converter";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "HTML5Point";
            this.Load += new System.EventHandler(this.ConverterLoad);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevComponents.DotNetBar.Controls.ProgressBarX pMediaProgress;
        private System.Windows.Forms.Label lblPresProgress;
        private System.Windows.Forms.Label lblSlideProgress;
        private System.Windows.Forms.Label Medialabel;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.Controls.ProgressBarX PresenationProgress;
        private DevComponents.DotNetBar.Controls.ProgressBarX SlideProgress;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
