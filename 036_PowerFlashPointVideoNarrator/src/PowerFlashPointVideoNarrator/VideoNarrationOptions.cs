/*
 * Shows a modal dialog where the user places and sizes a narrator avatar over a snapshot of one
 * PowerPoint slide. On Load, slide iCurrentSlideIndex of the active presentation is exported as a
 * JPEG to the temp folder, and the background picture box is shrunk and centred to match the
 * slide's aspect ratio. The avatar is placed from sVideoNarrationPosDetails or from defaults.
 * Dragging or moving the slider moves or resizes the avatar and clamps it inside the background.
 * OK writes the placement back to sVideoNarrationPosDetails; closing releases the snapshot and
 * deletes its file.
 */
using System;
using System.Drawing;
using DevComponents.DotNetBar;
using Microsoft.Office.Interop.PowerPoint;
using System.Windows.Forms;

namespace PFPVideoNarrator
{
    /// <summary>
    /// Narration options UI.
    /// </summary>
    public class VideoNarrationOptions : Office2007Form
    {
        /// <summary>
        /// Format is "|left|top|width|height|ratio", with left and top relative to the background
        /// box; the leading pipe leaves index 0 empty, so Load reads indices 1 to 4.
        /// </summary>
        public string sVideoNarrationPosDetails = string.Empty;
        public int iCurrentSlideIndex = 1;
        /// <summary>
        /// Cursor offset inside the avatar at mouse-down, so MouseMove keeps the grabbed point
        /// under the cursor.
        /// </summary>
        int x;
        int y;
        /// <summary>
        /// Preview size, equal to the panel's 400x256; GetSavedJpegImageFromPowerpointSlide
        /// rewrites one of these two values to fit the slide's aspect ratio.
        /// </summary>
        int iDisplayWidth = 400;
        int iDisplayHeight = 256;
        /// <summary>
        /// Slide units per preview pixel; it is appended as the last field on OK, so multiplying
        /// the pixel values by it gives slide units.
        /// </summary>
        float fConstantRatioVal = 0;
        string sImageVal = string.Empty;
        /// <summary>
        /// Kept so FormClosed can dispose it; an Image from Image.FromFile keeps its file locked
        /// until disposed.
        /// </summary>
        Image TempImg;

        private Microsoft.Office.Interop.PowerPoint.Application theObjApp;
        private _Presentation thePresentation;
        private Slides theSlides;
        private _Slide theSlide;
        private PageSetup thePageSetup;
        System.ComponentModel.IContainer components;
        private Panel panelVideoOpt;
        private PictureBox pictureBoxBackGround;
        private PictureBox pictureBoxAvatar;
        private DevComponents.DotNetBar.Controls.Slider sliderAvatarSize;
        private Button buttonOK;
        private Button buttonCancel;
        private LabelX labelX1;
        private GroupBox groupBox1;

        public VideoNarrationOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Create a pic of current slide and save it in path.
        /// </summary>
        /// <returns>Path of pic.</returns>
        string GetSavedJpegImageFromPowerpointSlide()
        {
            string sPath = string.Empty;
            sPath = System.IO.Path.GetTempPath();
            sPath = System.IO.Path.Combine(sPath, "SlideImage.jpg");

            theObjApp = AnimationConversion.ComServer.GetActivePowerPoint();
            thePresentation = theObjApp.ActivePresentation;
            theSlides = (Slides)thePresentation.Slides;
            thePageSetup = thePresentation.PageSetup;
            float oldWidth = thePageSetup.SlideWidth;
            float oldHeight = thePageSetup.SlideHeight;
            // Example: a 720x540 slide has ratio 0.75, and 400x256 gives 0.64, so the else branch
            // runs: ratio = 540/256 ≈ 2.11 and width = 720/2.11 ≈ 341. A 960x540 slide (0.5625)
            // takes the first branch: ratio = 960/400 = 2.4 and height = 225.
            float oldRatio = oldHeight / oldWidth;

            float currentRatio = (float)iDisplayHeight / (float)iDisplayWidth;
            if (currentRatio > oldRatio)
            {
                fConstantRatioVal = oldWidth / iDisplayWidth;
                iDisplayHeight = System.Convert.ToInt32(oldHeight / fConstantRatioVal);
            }
            else
            {
                fConstantRatioVal = oldHeight / iDisplayHeight;
                iDisplayWidth = System.Convert.ToInt32(oldWidth / fConstantRatioVal);
            }
            // Centring must come before Height and Width are changed, because it uses the box's
            // old size; for height 225, Top moves down (256-225)/2 = 15.
            pictureBoxBackGround.Top = pictureBoxBackGround.Top + (pictureBoxBackGround.Height - iDisplayHeight) / 2;
            pictureBoxBackGround.Left = pictureBoxBackGround.Left + (pictureBoxBackGround.Width - iDisplayWidth) / 2;
            pictureBoxBackGround.Height = iDisplayHeight;
            pictureBoxBackGround.Width = iDisplayWidth;

            // _Index takes a 1-based slide number.
            theSlide = (_Slide)theSlides._Index(iCurrentSlideIndex);
            // Version is parsed with the invariant culture. Up to 12 the slide is exported at
            // exact size; later versions get 2 extra pixels each way, which CenterImage mode then
            // centres and crops.
            if (float.Parse(theObjApp.Version, System.Globalization.CultureInfo.InvariantCulture) <= 12)
            {
                theSlide.Export(sPath, "jpg", iDisplayWidth, iDisplayHeight);
            }
            else
            {
                theSlide.Export(sPath, "jpg", iDisplayWidth + 2, iDisplayHeight + 2);
            }
            return sPath;
        }
        
        private void VideoNarrationOptions_Load(object sender, EventArgs e)
        {
            sImageVal = GetSavedJpegImageFromPowerpointSlide();
            TempImg = Image.FromFile(sImageVal);
            pictureBoxBackGround.Image = TempImg;
            pictureBoxBackGround.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBoxAvatar.SizeMode = PictureBoxSizeMode.StretchImage;
            // An empty string means no saved placement, so the else branch uses defaults.
            if (sVideoNarrationPosDetails != string.Empty)
            {
                string[] ValueArr = null;
                ValueArr = sVideoNarrationPosDetails.Split('|');
                ValueArr = System.Text.RegularExpressions.Regex.Split(sVideoNarrationPosDetails, System.Text.RegularExpressions.Regex.Escape("|"));
                // Stored offsets are relative to the background, so its current Left and Top are
                // added back.
                pictureBoxAvatar.Left = pictureBoxBackGround.Left + int.Parse(ValueArr.GetValue(1).ToString());
                pictureBoxAvatar.Top = pictureBoxBackGround.Top + int.Parse(ValueArr.GetValue(2).ToString());
                pictureBoxAvatar.Width = int.Parse(ValueArr.GetValue(3).ToString());
                pictureBoxAvatar.Height = int.Parse(ValueArr.GetValue(4).ToString());
                // Inverts the slider's width formula: a width of 120 gives (120-40)/8 = 10.
                sliderAvatarSize.Value = (pictureBoxAvatar.Width - 40) / 8;
            }
            else
            {
                // 120x90 is the size for slider value 10, set 2 px in from the left and 5 px above
                // the bottom.
                pictureBoxAvatar.Width = 120;
                pictureBoxAvatar.Height = 90;
                pictureBoxAvatar.Left = pictureBoxBackGround.Left + 2;
                pictureBoxAvatar.Top = pictureBoxBackGround.Bottom - 95;
                sliderAvatarSize.Value = (pictureBoxAvatar.Width - 40) / 8;
            }
        }

        private void pictureBoxAvatar_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                x = e.X;
                y = e.Y;
            }
        }

        private void pictureBoxAvatar_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Each move shifts the avatar by how far the cursor has drifted from the grab
                // point recorded at mouse-down.
                pictureBoxAvatar.Left = pictureBoxAvatar.Left + e.X - x;
                pictureBoxAvatar.Top = pictureBoxAvatar.Top + e.Y - y;
            }
        }

        /// <summary>
        /// Clamping happens only on release, so the avatar can leave the slide area while being
        /// dragged. The right and bottom checks run last, so they win if the avatar is larger than
        /// the background.
        /// </summary>
        private void pictureBoxAvatar_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (pictureBoxAvatar.Left < pictureBoxBackGround.Left)
                {
                    pictureBoxAvatar.Left = pictureBoxBackGround.Left;
                }
                if (pictureBoxAvatar.Top < pictureBoxBackGround.Top)
                {
                    pictureBoxAvatar.Top = pictureBoxBackGround.Top;
                }
                if (pictureBoxAvatar.Right > pictureBoxBackGround.Right)
                {
                    pictureBoxAvatar.Left = pictureBoxBackGround.Right - pictureBoxAvatar.Width;
                }
                if (pictureBoxAvatar.Bottom > pictureBoxBackGround.Bottom)
                {
                    pictureBoxAvatar.Top = pictureBoxBackGround.Bottom - pictureBoxAvatar.Height;
                }
            }
        }

        private void sliderAvatarSize_ValueChanged(object sender, EventArgs e)
        {
            // Both sizes grow with the slider value in a 4:3 ratio: 0 gives 40x30, 10 gives
            // 120x90, and the maximum 20 gives 200x150.
            int iAvatarWidth = 40 + sliderAvatarSize.Value * 8;
            int iAvatarHeight = 30 + sliderAvatarSize.Value * 6;
            int iAvatarHeightTemp = pictureBoxAvatar.Height;
            int iAvatarWidthTemp = pictureBoxAvatar.Width;
            pictureBoxAvatar.Size = new Size(iAvatarWidth, iAvatarHeight);
            // Keeps the avatar's centre in place: going from 10 to 12, the width goes from 120 to
            // 136, so Left moves back 8; the height goes from 90 to 102, so Top moves up 6.
            pictureBoxAvatar.Left = pictureBoxAvatar.Left - (pictureBoxAvatar.Width - iAvatarWidthTemp) / 2;
            pictureBoxAvatar.Top = pictureBoxAvatar.Top - (pictureBoxAvatar.Height - iAvatarHeightTemp) / 2;
            if (pictureBoxAvatar.Left < pictureBoxBackGround.Left)
            {
                pictureBoxAvatar.Left = pictureBoxBackGround.Left;
            }
            if (pictureBoxAvatar.Top < pictureBoxBackGround.Top)
            {
                pictureBoxAvatar.Top = pictureBoxBackGround.Top;
            }
            if (pictureBoxAvatar.Right > pictureBoxBackGround.Right)
            {
                pictureBoxAvatar.Left = pictureBoxBackGround.Right - pictureBoxAvatar.Width;
            }
            if (pictureBoxAvatar.Bottom > pictureBoxBackGround.Bottom)
            {
                pictureBoxAvatar.Top = pictureBoxBackGround.Bottom - pictureBoxAvatar.Height;
            }
        }
        
        // Stroing narration pic pos info.
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Both boxes sit in panelVideoOpt, so subtracting gives the avatar's offset within the
            // slide preview.
            double iTopRelative = (float)pictureBoxAvatar.Top - (float)pictureBoxBackGround.Top;
            double iLeftRelative = (float)pictureBoxAvatar.Left - (float)pictureBoxBackGround.Left;
            sVideoNarrationPosDetails = "|" + iLeftRelative.ToString() + "|" + iTopRelative.ToString() + "|" + pictureBoxAvatar.Width.ToString() + "|" + pictureBoxAvatar.Height.ToString() + "|" + fConstantRatioVal.ToString();
            // On a modal form, setting DialogResult closes it, so no Close call is needed here.
            DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// The image must be disposed before File.Delete, because the file stays locked while the
        /// Image exists.
        /// </summary>
        private void VideoNarrationOptions_FormClosed(object sender, FormClosedEventArgs e)
        {
            pictureBoxBackGround.Invalidate();
            pictureBoxBackGround.Dispose();
            TempImg.Dispose();
            System.IO.File.Delete(sImageVal);
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The avatar is added to the panel before the background, so it is drawn on top; both
        /// share the panel's coordinates, which the clamping code depends on.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelVideoOpt = new System.Windows.Forms.Panel();
            this.pictureBoxAvatar = new System.Windows.Forms.PictureBox();
            this.pictureBoxBackGround = new System.Windows.Forms.PictureBox();
            this.sliderAvatarSize = new DevComponents.DotNetBar.Controls.Slider();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panelVideoOpt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAvatar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackGround)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelVideoOpt
            // 
            this.panelVideoOpt.BackColor = System.Drawing.Color.Black;
            this.panelVideoOpt.Controls.Add(this.pictureBoxAvatar);
            this.panelVideoOpt.Controls.Add(this.pictureBoxBackGround);
            this.panelVideoOpt.Location = new System.Drawing.Point(5, 6);
            this.panelVideoOpt.Name = "panelVideoOpt";
            this.panelVideoOpt.Size = new System.Drawing.Size(400, 256);
            this.panelVideoOpt.TabIndex = 0;
            // 
            // pictureBoxAvatar
            // 
            this.pictureBoxAvatar.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.pictureBoxAvatar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxAvatar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxAvatar.Image = global::PFPVideoNarrator.Properties.Resources.avatar;
            this.pictureBoxAvatar.Location = new System.Drawing.Point(2, 164);
            this.pictureBoxAvatar.Name = "pictureBoxAvatar";
            this.pictureBoxAvatar.Size = new System.Drawing.Size(120, 90);
            this.pictureBoxAvatar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxAvatar.TabIndex = 1;
            this.pictureBoxAvatar.TabStop = false;
            this.pictureBoxAvatar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxAvatar_MouseDown);
            this.pictureBoxAvatar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxAvatar_MouseMove);
            this.pictureBoxAvatar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxAvatar_MouseUp);
            // 
            // pictureBoxBackGround
            // 
            this.pictureBoxBackGround.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxBackGround.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxBackGround.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxBackGround.Name = "pictureBoxBackGround";
            this.pictureBoxBackGround.Size = new System.Drawing.Size(400, 256);
            this.pictureBoxBackGround.TabIndex = 0;
            this.pictureBoxBackGround.TabStop = false;
            // 
            // sliderAvatarSize
            // 
            this.sliderAvatarSize.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.sliderAvatarSize.BackgroundStyle.Class = "";
            this.sliderAvatarSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sliderAvatarSize.FocusCuesEnabled = false;
            this.sliderAvatarSize.LabelWidth = 75;
            this.sliderAvatarSize.Location = new System.Drawing.Point(6, 291);
            this.sliderAvatarSize.Maximum = 20;
            this.sliderAvatarSize.Name = "sliderAvatarSize";
            this.sliderAvatarSize.Size = new System.Drawing.Size(222, 23);
            this.sliderAvatarSize.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.sliderAvatarSize.TabIndex = 1;
            this.sliderAvatarSize.Text = "Narrator Size:";
            this.sliderAvatarSize.Value = 10;
            this.sliderAvatarSize.ValueChanged += new System.EventHandler(this.sliderAvatarSize_ValueChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(249, 291);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(330, 291);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(3, 7);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(321, 17);
            this.labelX1.TabIndex = 3;
            this.labelX1.Text = "Set Narrator position: Click and drag the narrator icon above.";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.labelX1);
            this.groupBox1.Location = new System.Drawing.Point(5, 260);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(400, 25);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // VideoNarrationOptions
            // 
            this.BackgroundImage = global::PFPVideoNarrator.Properties.Resources.BackGround;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(410, 317);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.sliderAvatarSize);
            this.Controls.Add(this.panelVideoOpt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VideoNarrationOptions";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Narrator Position";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.VideoNarrationOptions_FormClosed);
            this.Load += new System.EventHandler(this.VideoNarrationOptions_Load);
            this.panelVideoOpt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAvatar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackGround)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
