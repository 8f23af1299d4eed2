namespace PfpSdkActivator
{
    partial class ActivationForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.Controls.ReflectionImage pictureHeader;
        private DevComponents.DotNetBar.LabelX labelActivationGuide;
        private DevComponents.DotNetBar.LabelX labelName;
        private DevComponents.DotNetBar.LabelX labelEmail;
        private DevComponents.DotNetBar.LabelX labelSerial;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxName;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxEmail;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxlicenseKey;
        private System.Windows.Forms.Button buttonActivate;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonPurchaseActivationKey;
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
            this.pictureHeader = new DevComponents.DotNetBar.Controls.ReflectionImage();
            this.labelActivationGuide = new DevComponents.DotNetBar.LabelX();
            this.labelName = new DevComponents.DotNetBar.LabelX();
            this.labelEmail = new DevComponents.DotNetBar.LabelX();
            this.labelSerial = new DevComponents.DotNetBar.LabelX();
            this.textBoxName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxEmail = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxlicenseKey = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonActivate = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonPurchaseActivationKey = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pictureHeader
            // 
            this.pictureHeader.BackColor = System.Drawing.Color.Transparent;
            this.pictureHeader.BackgroundStyle.Class = "";
            this.pictureHeader.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pictureHeader.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pictureHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureHeader.Image = global::PfpSdkActivator.Properties.Resources.head;
            this.pictureHeader.Location = new System.Drawing.Point(0, 0);
            this.pictureHeader.Name = "pictureHeader";
            this.pictureHeader.ReflectionEnabled = false;
            this.pictureHeader.Size = new System.Drawing.Size(484, 66);
            this.pictureHeader.TabIndex = 0;
            this.pictureHeader.TabStop = false;
            // 
            // labelActivationGuide
            // 
            this.labelActivationGuide.BackColor = System.Drawing.Color.Transparent;
            this.labelActivationGuide.BackgroundStyle.Class = "";
            this.labelActivationGuide.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelActivationGuide.Location = new System.Drawing.Point(14, 72);
            this.labelActivationGuide.Name = "labelActivationGuide";
            this.labelActivationGuide.Size = new System.Drawing.Size(458, 23);
            this.labelActivationGuide.TabIndex = 1;
            this.labelActivationGuide.Text = "Please fill in the following information before proceeding with the activation.";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.BackColor = System.Drawing.Color.Transparent;
            this.labelName.BackgroundStyle.Class = "";
            this.labelName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelName.Location = new System.Drawing.Point(14, 106);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(42, 15);
            this.labelName.TabIndex = 2;
            this.labelName.Text = "&Name:";
            // 
            // labelEmail
            // 
            this.labelEmail.AutoSize = true;
            this.labelEmail.BackColor = System.Drawing.Color.Transparent;
            this.labelEmail.BackgroundStyle.Class = "";
            this.labelEmail.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelEmail.Location = new System.Drawing.Point(14, 132);
            this.labelEmail.Name = "labelEmail";
            this.labelEmail.Size = new System.Drawing.Size(41, 15);
            this.labelEmail.TabIndex = 4;
            this.labelEmail.Text = "&Email:";
            // 
            // labelSerial
            // 
            this.labelSerial.AutoSize = true;
            this.labelSerial.BackColor = System.Drawing.Color.Transparent;
            this.labelSerial.BackgroundStyle.Class = "";
            this.labelSerial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSerial.Location = new System.Drawing.Point(14, 158);
            this.labelSerial.Name = "labelSerial";
            this.labelSerial.Size = new System.Drawing.Size(73, 15);
            this.labelSerial.TabIndex = 6;
            this.labelSerial.Text = "&License Key:";
            // 
            // textBoxName
            // 
            this.textBoxName.Border.Class = "TextBoxBorder";
            this.textBoxName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxName.Location = new System.Drawing.Point(82, 103);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(390, 20);
            this.textBoxName.TabIndex = 3;
            // 
            // textBoxEmail
            // 
            this.textBoxEmail.Border.Class = "TextBoxBorder";
            this.textBoxEmail.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxEmail.Location = new System.Drawing.Point(82, 129);
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxEmail.Size = new System.Drawing.Size(390, 20);
            this.textBoxEmail.TabIndex = 5;
            // 
            // textBoxlicenseKey
            // 
            this.textBoxlicenseKey.Border.Class = "TextBoxBorder";
            this.textBoxlicenseKey.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxlicenseKey.Location = new System.Drawing.Point(82, 155);
            this.textBoxlicenseKey.Name = "textBoxlicenseKey";
            this.textBoxlicenseKey.Size = new System.Drawing.Size(390, 20);
            this.textBoxlicenseKey.TabIndex = 7;
            // 
            // buttonActivate
            // 
            this.buttonActivate.Location = new System.Drawing.Point(316, 191);
            this.buttonActivate.Name = "buttonActivate";
            this.buttonActivate.Size = new System.Drawing.Size(75, 23);
            this.buttonActivate.TabIndex = 8;
            this.buttonActivate.Text = "&Activate";
            this.buttonActivate.UseVisualStyleBackColor = true;
            this.buttonActivate.Click += new System.EventHandler(this.ButtonActivateClick);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(397, 191);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancelClick);
            // 
            // buttonPurchaseActivationKey
            // 
            this.buttonPurchaseActivationKey.Location = new System.Drawing.Point(14, 191);
            this.buttonPurchaseActivationKey.Name = "buttonPurchaseActivationKey";
            this.buttonPurchaseActivationKey.Size = new System.Drawing.Size(143, 23);
            this.buttonPurchaseActivationKey.TabIndex = 9;
            this.buttonPurchaseActivationKey.Text = "&Purchase a license";
            this.buttonPurchaseActivationKey.UseVisualStyleBackColor = true;
            this.buttonPurchaseActivationKey.Click += new System.EventHandler(this.ButtonPurchaseActivationKeyClick);
            // 
            // ActivationForm
            // 
            this.AcceptButton = this.buttonActivate;
            this.BackgroundImage = global::PfpSdkActivator.Properties.Resources.BackGround;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(484, 223);
            this.Controls.Add(this.buttonPurchaseActivationKey);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonActivate);
            this.Controls.Add(this.textBoxlicenseKey);
            this.Controls.Add(this.textBoxEmail);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelSerial);
            this.Controls.Add(this.labelEmail);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelActivationGuide);
            this.Controls.Add(this.pictureHeader);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActivationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Activation";
            this.Shown += new System.EventHandler(this.ActivationFormShown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
