namespace ZendaVik.PowerFlashPoint.PowerFlashPointInterface
{
	partial class PptToFlashConverter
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
			if (disposing && (components != null)) {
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
		    var resources = new System.ComponentModel.ComponentResourceManager(typeof (PptToFlashConverter));
		    this.lbSlideItemConversionPro = new DevComponents.DotNetBar.LabelX();
		    this.lbSlideConversionPro = new DevComponents.DotNetBar.LabelX();
		    this.pbSlideItemProgress = new DevComponents.DotNetBar.Controls.ProgressBarX();
		    this.pbSlideProgress = new DevComponents.DotNetBar.Controls.ProgressBarX();
		    this.pictureBox2 = new System.Windows.Forms.PictureBox();
		    this.btnAbort = new DevComponents.DotNetBar.ButtonX();
		    ((System.ComponentModel.ISupportInitialize) (this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// lbSlideItemConversionPro
		    this.lbSlideItemConversionPro.BackColor = System.Drawing.Color.Transparent;
		    this.lbSlideItemConversionPro.BackgroundStyle.Class = "";
		    this.lbSlideItemConversionPro.BackgroundStyle.CornerType =
		        DevComponents.DotNetBar.eCornerType.Square;
			this.lbSlideItemConversionPro.Location = new System.Drawing.Point(14, 75);
			this.lbSlideItemConversionPro.Name = "lbSlideItemConversionPro";
			this.lbSlideItemConversionPro.Size = new System.Drawing.Size(467, 18);
			this.lbSlideItemConversionPro.TabIndex = 27;
			this.lbSlideItemConversionPro.Text = "Loading presentation document...";
			// lbSlideConversionPro
		    this.lbSlideConversionPro.BackColor = System.Drawing.Color.Transparent;
		    this.lbSlideConversionPro.BackgroundStyle.Class = "";
		    this.lbSlideConversionPro.BackgroundStyle.CornerType =
		        DevComponents.DotNetBar.eCornerType.Square;
			this.lbSlideConversionPro.Location = new System.Drawing.Point(13, 129);
			this.lbSlideConversionPro.Name = "lbSlideConversionPro";
			this.lbSlideConversionPro.Size = new System.Drawing.Size(467, 18);
			this.lbSlideConversionPro.TabIndex = 25;
			this.lbSlideConversionPro.Text = "Starting conversion...";
			// pbSlideItemProgress
		    this.pbSlideItemProgress.BackgroundStyle.Class = "";
		    this.pbSlideItemProgress.BackgroundStyle.CornerType =
		        DevComponents.DotNetBar.eCornerType.Square;
		    this.pbSlideItemProgress.FocusCuesEnabled = false;
			this.pbSlideItemProgress.Location = new System.Drawing.Point(13, 96);
			this.pbSlideItemProgress.Name = "pbSlideItemProgress";
			this.pbSlideItemProgress.Size = new System.Drawing.Size(467, 18);
		    this.pbSlideItemProgress.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pbSlideItemProgress.TabIndex = 24;
			this.pbSlideItemProgress.Text = "progressBarX2";
			// pbSlideProgress
		    this.pbSlideProgress.BackgroundStyle.Class = "";
		    this.pbSlideProgress.BackgroundStyle.CornerType =
		        DevComponents.DotNetBar.eCornerType.Square;
		    this.pbSlideProgress.FocusCuesEnabled = false;
			this.pbSlideProgress.Location = new System.Drawing.Point(13, 150);
			this.pbSlideProgress.Name = "pbSlideProgress";
			this.pbSlideProgress.Size = new System.Drawing.Size(467, 18);
			this.pbSlideProgress.TabIndex = 23;
			this.pbSlideProgress.Text = "progressBarX1";
			// pictureBox2
			this.pictureBox2.BackgroundImage = Properties.Resources.sub1;
			this.pictureBox2.Location = new System.Drawing.Point(0, 0);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(497, 63);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox2.TabIndex = 26;
			this.pictureBox2.TabStop = false;
			// btnAbort
			this.btnAbort.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		    this.btnAbort.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
		    this.btnAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnAbort.Location = new System.Drawing.Point(413, 173);
			this.btnAbort.Name = "btnAbort";
			this.btnAbort.Size = new System.Drawing.Size(69, 27);
			this.btnAbort.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.btnAbort.TabIndex = 28;
			this.btnAbort.Text = "Cancel";
			this.btnAbort.Click += new System.EventHandler(this.BtnAbortClick);
			// PptToFlashConverter
			this.BackColor = System.Drawing.Color.GhostWhite;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnAbort;
			this.ClientSize = new System.Drawing.Size(494, 211);
			this.Controls.Add(this.btnAbort);
			this.Controls.Add(this.lbSlideItemConversionPro);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.lbSlideConversionPro);
			this.Controls.Add(this.pbSlideItemProgress);
			this.Controls.Add(this.pbSlideProgress);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("MS Reference Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
				((System.Byte) (0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PptToFlashConverter";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PowerFlashPoint";
			this.Load += new System.EventHandler(this.ConvertProgressLoad);
			((System.ComponentModel.ISupportInitialize) (this.pictureBox2)).EndInit();
			this.ResumeLayout(false);
		}

		private DevComponents.DotNetBar.LabelX lbSlideItemConversionPro;
		private System.Windows.Forms.PictureBox pictureBox2;
		private DevComponents.DotNetBar.LabelX lbSlideConversionPro;
		private DevComponents.DotNetBar.Controls.ProgressBarX pbSlideItemProgress;
		private DevComponents.DotNetBar.Controls.ProgressBarX pbSlideProgress;
		private DevComponents.DotNetBar.ButtonX btnAbort;

	    #endregion
	}
}
