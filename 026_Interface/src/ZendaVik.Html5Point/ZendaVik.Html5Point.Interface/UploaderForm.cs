/*
 * Shows a modal progress dialog while a local folder is uploaded to an FTP server on a background
 * thread. The caller fills the public connection fields and calls Login before showing the form.
 * Login creates the FtpServer and subscribes to its static upload events, and the Load handler
 * then starts the upload thread. Each event handler checks InvokeRequired and marshals through
 * Invoke with the private delegate types to update the labels and the two progress bars. When the
 * folder upload ends, DialogResult is set and the handlers are removed. Abort sets a flag that
 * turns later status text into a cancelling message and asks the server to cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using System.Globalization;
using DevComponents.DotNetBar;
using ZendaVik.Utils;
using ZendaVik.Utils.Uploader;
using System.Drawing;
using DevComponents.DotNetBar.Controls;

namespace ZendaVik.Html5Point.Interface
{
    /// <summary>
    /// Summary description for UploaderForm.
    /// </summary>
    public class UploaderForm : Office2007Form 
    {
        /// <summary>
        /// Background thread that runs UploadToFtpFolder; it is created and started each time the
        /// form loads.
        /// </summary>
        Thread _threadUploader;
        public string SourcePath = string.Empty;
        public string DestinationPath = string.Empty;
        public string ServerHostAddress = string.Empty;
        public string ServerHostFolder = string.Empty;
        public string ServerUsername = string.Empty;
        public string ServerPassword = string.Empty;
        public string ServerOutputFolder = string.Empty;
        public bool SingleSwfPerSlide;
        /// <summary>
        /// Created by Login and null until then.
        /// </summary>
        private FtpServer _ftpServer;
        /// <summary>
        /// Set by the Abort button and read by the upload event handlers to switch their text to
        /// "Cancelling...".
        /// </summary>
        private bool _btnAbortClicked;

        /// <summary>
        /// Each of these delegate types wraps one UI setter so that Invoke can run it on the UI
        /// thread.
        /// </summary>
        private delegate void StatusFileLabelInvoker(string status);
        private delegate void PercentageLabelInvoker(string status);
        private delegate void OverallStatusLabelInvoker(string status);
        private delegate void OverFileProgressProgressBarInvoker(int value);
        private delegate void OverAllProgressProgressBarInvoker(int value);

        DevComponents.DotNetBar.LabelX lbFile;
        private ProgressBarX pbOverallUploadProgress;
        DevComponents.DotNetBar.LabelX lbStatus;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX lbPercentage;
        private ProgressBarX pbFileUploadProgress;
        private DevComponents.DotNetBar.ButtonX BtnAbort;

        public UploaderForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Runs when the form loads. Login must already have been called, because the thread uses
        /// _ftpServer.
        /// </summary>
        private void UploaderLoad(object sender, EventArgs e)
        {
            try
            {
                _btnAbortClicked = false;
                _threadUploader = new Thread(UploadToFtpFolder)
                                      {
                                          Name = "HFPUploaderer"
                                      };
                // The apartment state has to be set before Start; it cannot be changed once the
                // thread is running.
                _threadUploader.SetApartmentState(ApartmentState.STA);
                _threadUploader.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(GeneralConstants.MsgErrorInUploading + ex.Message, @"HTML5Point", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        
        /// <summary>
        /// Only WebException is caught here, and its message box is shown from the upload thread.
        /// </summary>
        private void UploadToFtpFolder()
        {
              try
              {
                    _ftpServer.UploadFolderToServer(SourcePath, ServerHostFolder );
              }
                  catch (WebException ex)
                  {
                      MessageBox.Show(ex.Message, @"HTML5Point", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  }
        }

        /// <summary>
        /// Each call creates a new FtpServer and adds another subscription to the static events, so
        /// calling it twice runs each handler twice. Any login exception returns false and leaves
        /// the handlers subscribed.
        /// </summary>
        public bool Login()
        {
            _ftpServer = new FtpServer(ServerHostAddress, ServerUsername, ServerPassword);
            FtpServer.OnUploadFolderEnd += FtpServer_OnUploadFolderEnd;
            FtpServer.OnUploadFolderProgressStatus += FtpServer_OnUploadFolderProgressStatus;
            FtpServer.OnUploadFileLoad += FtpServer_OnUploadFileLoad;
            FtpServer.OnUploadProgress += FtpServer_OnUploadProgress;

            try
            {
                _ftpServer.Login();
            }
            catch
            {
                return false;
            }

            return true;
        }

        void FtpServer_OnUploadProgress(string fileName, long lTotalBytes, long lCurrentUploadedBytes)
        {
            // Gives the percentage done for the current file; 512000 of 2048000 bytes gives 25. A
            // zero total throws DivideByZeroException because the arithmetic uses long.
            int p = (int)((lCurrentUploadedBytes * 100) / lTotalBytes);
            // Sizes are thousands of bytes using integer division, so 1999 bytes shows as 1Kb.
            var m = _btnAbortClicked ? "Cancelling..." : "Uploading file  '" + fileName + "'  " + (lCurrentUploadedBytes / 1000) + "Kb  of  " + (lTotalBytes / 1000) + "Kb";

            if (lbFile.InvokeRequired)
                Invoke(new StatusFileLabelInvoker(SetFileStatusLabel), m);
            else
                SetFileStatusLabel(m);

            if (pbFileUploadProgress.InvokeRequired)
                Invoke(new OverFileProgressProgressBarInvoker(SetFileProgressBar), p);
            else
                SetFileProgressBar(p);
        }

        /// <summary>
        /// The name is appended to ServerHostFolder with a slash. Returns true when Login has not
        /// created _ftpServer, and false when the server check throws.
        /// </summary>
        public bool CheckFolderExistInServer(string hostFolderName)
        {
            var cloudFolder = ServerHostFolder + "/" + hostFolderName;
            var bResult = false;

            if (_ftpServer != null)
            {
                try
                {
                    bResult = _ftpServer.IsDirectoryExistInFtp(cloudFolder);
                }
                catch
                {
                    bResult = false;
                }

            }
            else
                return true;
            return bResult;
        }

        /// <summary>
        /// Follows the same rules as CheckFolderExistInServer, but checks for a file.
        /// </summary>
        public bool CheckFileExistInServer(string hostFileName)
        {
            var cloudFile = ServerHostFolder + "/" + hostFileName;
            var bResult = false;

            if (_ftpServer != null)
            {
                try
                {
                    bResult = _ftpServer.IsFileExistInFtp(cloudFile);
                }
                catch
                {
                    bResult = false;
                }

            }
            else
                return true;
            return bResult;
        }

        void SetOverallStatusProgressBar(int val)
        {
            pbOverallUploadProgress.Value = val;
        }
        void SetOverallStatusLabel(string message)
        {
            lbStatus.Text = message;
        }
        void SetFileStatusLabel(string message)
        {
            lbFile.Text = message;
        }
        void SetFileProgressBar(int val)
        {
            pbFileUploadProgress.Value = val;
        }
        void SetPercentageLabel(string status)
        {
            lbPercentage.Text = status;
        }

        void FtpServer_OnUploadFileLoad(string fileName)
        {
            var status = _btnAbortClicked ? "Cancelling..." : "Loading file : " + fileName;
            if (lbFile.InvokeRequired)
                Invoke(new StatusFileLabelInvoker(SetFileStatusLabel), status);
            else
                SetFileStatusLabel(status);

            if (pbFileUploadProgress.InvokeRequired)
                Invoke(new OverFileProgressProgressBarInvoker(SetFileProgressBar), 0);
            else
                SetFileProgressBar(0);
        }

        void FtpServer_OnUploadFolderProgressStatus(int filesUploaded, int totalFiles)
        {

            // Each file counts as an equal share of 100; for 3 of 7 files, 14.2857 × 3 = 42.857,
            // which is truncated to 42 at the cast below.
            var chunk = 100.0f / totalFiles;
            var sTime = filesUploaded + " of " + totalFiles + " files uploaded successfully";


            if (lbStatus.InvokeRequired)
                Invoke(new OverallStatusLabelInvoker(SetOverallStatusLabel), sTime);
            else
                SetOverallStatusLabel(sTime);

            // The same truncated value feeds both the percentage label and the overall progress
            // bar.
            var percentage = (int)(chunk * filesUploaded);

            if (lbPercentage.InvokeRequired)
                Invoke(new PercentageLabelInvoker(SetPercentageLabel), percentage.ToString(CultureInfo.InvariantCulture) + "%");
            else
                SetPercentageLabel(percentage.ToString(CultureInfo.InvariantCulture) + "%");

            if (pbOverallUploadProgress.InvokeRequired)
                Invoke(new OverAllProgressProgressBarInvoker(SetOverallStatusProgressBar), percentage);
            else
                SetOverallStatusProgressBar(percentage);
        }

        /// <summary>
        /// Setting DialogResult closes a modally shown form. Removing the handlers detaches this
        /// form from the static events, so it stops receiving updates and is no longer referenced
        /// by them.
        /// </summary>
        void FtpServer_OnUploadFolderEnd(bool bUploadSuccess)
        {
            if (bUploadSuccess)
                DialogResult = DialogResult.OK;
            else
                DialogResult = DialogResult.Cancel;

            FtpServer.OnUploadFolderEnd -= FtpServer_OnUploadFolderEnd;
            FtpServer.OnUploadFolderProgressStatus -= FtpServer_OnUploadFolderProgressStatus;
            FtpServer.OnUploadFileLoad -= FtpServer_OnUploadFileLoad;
            FtpServer.OnUploadProgress -= FtpServer_OnUploadProgress;
        }

        /// <summary>
        /// Runs on the UI thread, so the inner Invoke runs at once and lbFile.InvokeRequired is
        /// false there. Disabling the button keeps a second click from calling CancelUpload again.
        /// </summary>
        private void BtnAbortClick(object sender, EventArgs e)
        {
            _btnAbortClicked = true;
            Invoke((MethodInvoker)delegate
            {
                Text = @"Cancelling uploading. Please wait...";
                if (lbFile.InvokeRequired)
                    Invoke(new StatusFileLabelInvoker(SetFileStatusLabel), "Cancelling..");
                else
                    SetFileStatusLabel("Cancelling...");
                BtnAbort.Enabled = false;
            });
            // The dialog stays open after this call; in this code, only the upload-end handler
            // sets DialogResult.
            _ftpServer.CancelUpload();
        }

        protected override  void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the dialog's controls and layout. ControlBox is false, so the window has no close
        /// button and is closed through DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbFile = new DevComponents.DotNetBar.LabelX();
            this.pbOverallUploadProgress = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.lbStatus = new DevComponents.DotNetBar.LabelX();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbPercentage = new DevComponents.DotNetBar.LabelX();
            this.pbFileUploadProgress = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.BtnAbort = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lbFile
            // 
            // 
            // 
            // 
            this.lbFile.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbFile.Location = new System.Drawing.Point(12, 80);
            this.lbFile.Name = "lbFile";
            this.lbFile.Size = new System.Drawing.Size(459, 18);
            this.lbFile.TabIndex = 40;
            // 
            // pbOverallUploadProgress
            // 
            // 
            // 
            // 
            this.pbOverallUploadProgress.BackgroundStyle.CornerType = eCornerType.Square;
            this.pbOverallUploadProgress.FocusCuesEnabled = false;
            this.pbOverallUploadProgress.Location = new System.Drawing.Point(12, 151);
            this.pbOverallUploadProgress.Name = "pbOverallUploadProgress";
            this.pbOverallUploadProgress.Size = new System.Drawing.Size(459, 18);
            this.pbOverallUploadProgress.TabIndex = 39;
            // 
            // lbStatus
            // 
            // 
            // 
            // 
            this.lbStatus.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbStatus.Location = new System.Drawing.Point(12, 129);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(280, 18);
            this.lbStatus.TabIndex = 38;
            this.lbStatus.Text = "Loading file ...";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ZendaVik.Html5Point.Interface.Properties.Resources.head;
            this.pictureBox1.Location = new System.Drawing.Point(1, -2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(484, 66);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 44;
            this.pictureBox1.TabStop = false;
            // 
            // lbPercentage
            // 
            // 
            // 
            // 
            this.lbPercentage.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbPercentage.Location = new System.Drawing.Point(446, 129);
            this.lbPercentage.Name = "lbPercentage";
            this.lbPercentage.Size = new System.Drawing.Size(36, 18);
            this.lbPercentage.TabIndex = 45;
            this.lbPercentage.Text = "0%";
            // 
            // pbFileUploadProgress
            // 
            // 
            // 
            // 
            this.pbFileUploadProgress.BackgroundStyle.CornerType = eCornerType.Square;
            this.pbFileUploadProgress.FocusCuesEnabled = false;
            this.pbFileUploadProgress.Location = new System.Drawing.Point(12, 102);
            this.pbFileUploadProgress.Name = "pbFileUploadProgress";
            this.pbFileUploadProgress.Size = new System.Drawing.Size(459, 18);
            this.pbFileUploadProgress.TabIndex = 46;
            // 
            // BtnAbort
            // 
            this.BtnAbort.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnAbort.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BtnAbort.Location = new System.Drawing.Point(396, 177);
            this.BtnAbort.Name = "BtnAbort";
            this.BtnAbort.Size = new System.Drawing.Size(75, 23);
            this.BtnAbort.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.BtnAbort.TabIndex = 47;
            this.BtnAbort.Text = "Abort";
            this.BtnAbort.Click += new System.EventHandler(this.BtnAbortClick);
            // 
            // UploaderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.GhostWhite;
            this.ClientSize = new System.Drawing.Size(471, 197);
            this.ControlBox = false;
            this.Controls.Add(this.BtnAbort);
            this.Controls.Add(this.pbFileUploadProgress);
            this.Controls.Add(this.lbPercentage);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lbFile);
            this.Controls.Add(this.pbOverallUploadProgress);
            this.Controls.Add(this.lbStatus);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UploaderForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HTML5Point";
            this.Load += new System.EventHandler(this.UploaderLoad);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
