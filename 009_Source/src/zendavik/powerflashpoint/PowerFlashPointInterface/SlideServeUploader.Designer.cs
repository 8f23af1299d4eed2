namespace ZendaVik.PowerFlashPoint.PowerFlashPointInterface
{
    partial class SlideServeUploader
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlideServeUploader));
            this.pbUploadProgress = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.lbStatus = new DevComponents.DotNetBar.LabelX();
            this.pbOverallUploadProgress = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.lbFile = new DevComponents.DotNetBar.LabelX();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pbUploadProgress
            // 
            this.pbUploadProgress.BackgroundStyle.Class = "";
            this.pbUploadProgress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pbUploadProgress.FocusCuesEnabled = false;
            this.pbUploadProgress.Location = new System.Drawing.Point(13, 96);
            this.pbUploadProgress.Name = "pbUploadProgress";
            this.pbUploadProgress.Size = new System.Drawing.Size(467, 18);
            this.pbUploadProgress.TabIndex = 28;
            this.pbUploadProgress.TabStop = false;
            // 
            // lbStatus
            // 
            this.lbStatus.BackgroundStyle.Class = "";
            this.lbStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbStatus.Location = new System.Drawing.Point(13, 129);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(467, 18);
            this.lbStatus.TabIndex = 29;
            this.lbStatus.Text = "Uploading file ...";
            // 
            // pbOverallUploadProgress
            // 
            this.pbOverallUploadProgress.BackgroundStyle.Class = "";
            this.pbOverallUploadProgress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pbOverallUploadProgress.FocusCuesEnabled = false;
            this.pbOverallUploadProgress.Location = new System.Drawing.Point(13, 150);
            this.pbOverallUploadProgress.Name = "pbOverallUploadProgress";
            this.pbOverallUploadProgress.Size = new System.Drawing.Size(467, 18);
            this.pbOverallUploadProgress.TabIndex = 30;
            // 
            // lbFile
            // 
            this.lbFile.BackgroundStyle.Class = "";
            this.lbFile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbFile.Location = new System.Drawing.Point(14, 75);
            this.lbFile.Name = "lbFile";
            this.lbFile.Size = new System.Drawing.Size(467, 18);
            this.lbFile.TabIndex = 31;
            this.lbFile.Text = "Uploading file ...";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::ZendaVik.PowerFlashPoint.PowerFlashPointInterface.Properties.Resources.sub1;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(497, 63);
            this.pictureBox1.TabIndex = 32;
            this.pictureBox1.TabStop = false;
            // 
            // SlideServeUploader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.GhostWhite;
            this.ClientSize = new System.Drawing.Size(494, 183);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lbFile);
            this.Controls.Add(this.pbOverallUploadProgress);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.pbUploadProgress);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("MS Reference Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SlideServeUploader";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Uploading to SlideServe";
            this.Load += new System.EventHandler(this.SlideServeUploaderLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SlideServeUploaderFormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.Controls.ProgressBarX pbUploadProgress;
        private DevComponents.DotNetBar.LabelX lbStatus;
        private DevComponents.DotNetBar.Controls.ProgressBarX pbOverallUploadProgress;
        private DevComponents.DotNetBar.LabelX lbFile;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
