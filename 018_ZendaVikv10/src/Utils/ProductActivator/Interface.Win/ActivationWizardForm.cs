/*
 * Shows a modal dialog where the user either activates the product or continues the trial, and
 * reports the choice through DialogResult. Each constructor builds the controls and creates a
 * logger. The caller sets TrialExpired before calling CustomizeInterface, which reads it to enable
 * or disable the trial option and to pick the second label's text. Next maps the selected option
 * to Yes (activate) or OK (trial), and Cancel returns Cancel. ProductId and ActivatonPath are only
 * stored here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AssemblyMetadata;
using ZendaVik.Log;

namespace ZendaVik.Utils.ProductActivator.Interface
{
    /// <summary>
    /// Wizard for activating the product, or choosing the trial option.
    /// </summary>
    public class ActivationWizardForm : DevComponents.DotNetBar.Office2007Form
    {

        private LogHelper log;

        private readonly string productName;

        private IContainer components = null;
        private DevComponents.DotNetBar.Controls.ReflectionImage reflectionImageHeader;
        private DevComponents.DotNetBar.LabelX labelMessageHeader;
        private DevComponents.DotNetBar.LabelX labelInformation;
        private DevComponents.DotNetBar.LabelX labelInformation2;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxSelectTrial;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxContinueActivated;
        private Button buttonNext;
        private Button buttonCancel;

        public ActivationWizardForm()
        {
            InitializeComponent();
            init();
        }

        public ActivationWizardForm(string szProductName)
        {
            InitializeComponent();
            init();
            // This is set after InitializeComponent and init. The parameterless constructor leaves
            // it null, so the title in CustomizeInterface would then begin with just a space.
            this.productName = szProductName;

        }


        private string strProductId = null;

        private string strActivatonPath = null;



        public string ProductId
        {
            get
            {
                return this.strProductId;
            }
            set
            {
                this.strProductId = value;
            }
        }

        public string ActivatonPath
        {
            get
            {
                return this.strActivatonPath;
            }
            set
            {
                this.strActivatonPath = value;
            }
        }

        private bool _TrialExpired = false;

        /// <summary>
        /// Determines if the wizard is opened for the first time, or after the trial for this software has expired
        /// </summary>
        public bool TrialExpired
        {
            get { return _TrialExpired; }
            set { _TrialExpired = value; }
        }


        private void init()
        {
            this.log = new LogHelper(StringTable.c_szLogname);
        }


        /// <summary>
        /// Customize the text, bitmap, product name, message-header
        /// </summary>
        /// <param name="szHeaderBitmap"></param>
        /// <param name="trialWarningMessage"></param>
        public void CustomizeInterface(string szHeaderBitmap, string trialWarningMessage)
        {
            // The title is rebuilt on every call, replacing the designer default.
            this.Text = productName + " " + Resources.Application_Activation;
            // The header image is replaced only when a path is given and the file exists.
            // Otherwise the image embedded at design time stays.
            if (szHeaderBitmap != null)
            {
                if (System.IO.File.Exists(szHeaderBitmap) == true)
                {
                    // The foreground image is cleared so that only the stretched background bitmap
                    // shows.
                    this.reflectionImageHeader.Image = null;
                    this.reflectionImageHeader.BackgroundImage = Image.FromFile(szHeaderBitmap);
                    this.reflectionImageHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                }
            }
            labelMessageHeader.Text = String.Format(Resources.Thank_You_For_Choosing, productName);

            // TrialExpired is read only here, so it must be set before this call. A later change
            // does not update the controls.
            checkBoxSelectTrial.Enabled = !TrialExpired;
            // Once the trial has expired, the caller's warning message is ignored and the expiry
            // text is shown instead.
            labelInformation2.Text = (TrialExpired) ? String.Format(Resources.Your_Trial_For_Expired, productName) : trialWarningMessage;
        }

       

      

        private void ActivationWizardForm_Shown(object sender, EventArgs e)
        {
            this.log.Logger.Info(Resources.Staring);
            // The guard skips the debug call when debug logging is off.
            if (this.log.Logger.IsDebugEnabled)
            {
                this.log.Logger.Debug("Starting Wizard");
            }
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            // Activation wins if it is selected. The trial gives OK. If neither option is checked,
            // the result falls back to Yes, so activation is the default outcome.
            if (this.checkBoxContinueActivated.Checked)
            {
                this.DialogResult = DialogResult.Yes;
            }
            else if (this.checkBoxSelectTrial.Checked)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Yes;
            }
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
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
        /// Both CheckBoxX controls use the RadioButton style, so they act as one exclusive choice,
        /// with Activate checked initially. Next and Cancel close the form with a result.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ActivationWizardForm));
            this.reflectionImageHeader = new DevComponents.DotNetBar.Controls.ReflectionImage();
            this.labelMessageHeader = new DevComponents.DotNetBar.LabelX();
            this.labelInformation = new DevComponents.DotNetBar.LabelX();
            this.labelInformation2 = new DevComponents.DotNetBar.LabelX();
            this.checkBoxSelectTrial = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxContinueActivated = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.buttonNext = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // reflectionImageHeader
            // 
            this.reflectionImageHeader.BackColor = Color.Transparent;
            this.reflectionImageHeader.BackgroundStyle.Class = "";
            this.reflectionImageHeader.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.reflectionImageHeader.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.reflectionImageHeader.Dock = DockStyle.Top;
            this.reflectionImageHeader.Image = (Image)resources.GetObject("reflectionImageHeader.Image");
            this.reflectionImageHeader.Location = new Point(0, 0);
            this.reflectionImageHeader.Name = "reflectionImageHeader";
            this.reflectionImageHeader.ReflectionEnabled = false;
            this.reflectionImageHeader.Size = new Size(475, 66);
            this.reflectionImageHeader.TabIndex = 0;
            this.reflectionImageHeader.TabStop = false;
            // 
            // labelMessageHeader
            // 
            this.labelMessageHeader.BackColor = Color.Transparent;
            this.labelMessageHeader.BackgroundStyle.Class = "";
            this.labelMessageHeader.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelMessageHeader.Location = new Point(14, 83);
            this.labelMessageHeader.Name = "labelMessageHeader";
            this.labelMessageHeader.Size = new Size(458, 23);
            this.labelMessageHeader.TabIndex = 1;
            this.labelMessageHeader.Text = "Thank you for choosing this product.";
            // 
            // labelInformation
            // 
            this.labelInformation.BackColor = Color.Transparent;
            this.labelInformation.BackgroundStyle.Class = "";
            this.labelInformation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelInformation.Location = new Point(52, 134);
            this.labelInformation.Name = "labelInformation";
            this.labelInformation.Size = new Size(418, 19);
            this.labelInformation.TabIndex = 3;
            this.labelInformation.Text = "Activate the product with your license key.";
            this.labelInformation.TextLineAlignment = StringAlignment.Near;
            // 
            // labelInformation2
            // 
            this.labelInformation2.BackColor = Color.Transparent;
            this.labelInformation2.BackgroundStyle.Class = "";
            this.labelInformation2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelInformation2.Location = new Point(52, 181);
            this.labelInformation2.Name = "labelInformation2";
            this.labelInformation2.Size = new Size(418, 43);
            this.labelInformation2.TabIndex = 5;
            this.labelInformation2.Text = "Use the product on trial.";
            this.labelInformation2.TextLineAlignment = StringAlignment.Near;
            this.labelInformation2.WordWrap = true;
            // 
            // checkBoxSelectTrial
            // 
            this.checkBoxSelectTrial.BackColor = Color.Transparent;
            this.checkBoxSelectTrial.BackgroundStyle.Class = "";
            this.checkBoxSelectTrial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxSelectTrial.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxSelectTrial.FocusCuesEnabled = false;
            this.checkBoxSelectTrial.Location = new Point(32, 159);
            this.checkBoxSelectTrial.Name = "checkBoxSelectTrial";
            this.checkBoxSelectTrial.Size = new Size(337, 23);
            this.checkBoxSelectTrial.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxSelectTrial.TabIndex = 4;
            this.checkBoxSelectTrial.Text = "Continue with the trial";
            // 
            // checkBoxContinueActivated
            // 
            this.checkBoxContinueActivated.BackColor = Color.Transparent;
            this.checkBoxContinueActivated.BackgroundStyle.Class = "";
            this.checkBoxContinueActivated.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxContinueActivated.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxContinueActivated.Checked = true;
            this.checkBoxContinueActivated.CheckState = CheckState.Checked;
            this.checkBoxContinueActivated.CheckValue = "Y";
            this.checkBoxContinueActivated.FocusCuesEnabled = false;
            this.checkBoxContinueActivated.Location = new Point(32, 112);
            this.checkBoxContinueActivated.Name = "checkBoxContinueActivated";
            this.checkBoxContinueActivated.Size = new Size(337, 23);
            this.checkBoxContinueActivated.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxContinueActivated.TabIndex = 2;
            this.checkBoxContinueActivated.Text = "Activate the product";
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new Point(307, 230);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new Size(75, 23);
            this.buttonNext.TabIndex = 6;
            this.buttonNext.Text = "Next";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new EventHandler(this.buttonNext_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new Point(388, 230);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // ActivationWizardForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = ImageResources.BackGround;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(475, 265);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.checkBoxContinueActivated);
            this.Controls.Add(this.checkBoxSelectTrial);
            this.Controls.Add(this.labelInformation2);
            this.Controls.Add(this.labelInformation);
            this.Controls.Add(this.labelMessageHeader);
            this.Controls.Add(this.reflectionImageHeader);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActivationWizardForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Application Activation";
            this.Shown += new EventHandler(this.ActivationWizardForm_Shown);
            this.ResumeLayout(false);
        }
    }
}
