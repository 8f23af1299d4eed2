namespace ZendaVik.Html5Point.Interface
{
    partial class Converter
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            // 
            // 
            // 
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
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Enabled = false;
            this.btnCancel.Location = new System.Drawing.Point(390, 164);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // PresenationProgress
            // 
            // 
            // 
            // 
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
            // 
            // 
            // 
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
            this.pictureBox1.Image = global::ZendaVik.Html5Point.Interface.Properties.Resources.head;
            this.pictureBox1.Location = new System.Drawing.Point(-3, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(484, 63);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 45;
            this.pictureBox1.TabStop = false;
            // 
            // Converter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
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
            this.DoubleBuffered = true;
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
