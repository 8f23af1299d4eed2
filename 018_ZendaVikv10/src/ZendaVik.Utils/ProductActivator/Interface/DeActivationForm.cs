using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.Drawing;
using System.IO;
using ZendaVik.Log;

namespace ZendaVik.Utils.ProductActivator.Interface
{
    public partial class DeActivationForm : Office2007Form
    {
    
        ///<summary>
        /// LOG
        /// </summary>
        private LogHelper mLogHelper;
        #region member fields

        private readonly string _productName;
         private string mProductId;
        private string _userPath;

        #endregion

        #region constructor
        public DeActivationForm()
        {
            InitializeComponent();

        }

        public DeActivationForm(string szProductName)
            : this()
        {
            GetLogHelper();
            _productName = szProductName;
        }

        #endregion

        #region properties
        /// <summary>
        /// Gets or sets the Product ID that is being activated.
        /// </summary>
        /// <value>The product ID.</value>
        public string ProductId
        {
            get { return mProductId; }
            set { mProductId = value; }
        }

        /// <summary>
        /// Gets or sets the user path.
        /// </summary>
        /// <value>The user path.</value>
        public string ActivatonPath
        {
            get { return _userPath; }
            set { _userPath = value; }
        }
        #endregion
        private void GetLogHelper()
        {
            mLogHelper = new LogHelper(Constant.LogAssemblyName);
        }
        public void CustomizeInterface(string szHeaderBitmap)
        {
            Text = _productName + " 激活码申请";
            if (szHeaderBitmap == null)
                return;

            if (System.IO.File.Exists(szHeaderBitmap))
                reflectionImage1.Image = Image.FromFile(szHeaderBitmap);
        }


        #region Form Events

        private void ActivatorForm_Shown(object sender, EventArgs e)
        {
            mLogHelper.Logger.Info("The form displayed and handled successfully.");
            if (mLogHelper.Logger.IsDebugEnabled) mLogHelper.Logger.Debug("捕获活动产品相关信息产品注册码!");
        }

        /// <summary>
        /// Handles the Click event of the Btnok control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BtnOkClick(object sender, System.EventArgs e)
        {
            mLogHelper.Logger.Info("BtnOkClick has been clicked");
            if (mLogHelper.Logger.IsDebugEnabled)
                mLogHelper.Logger.Debug("BtnOkClick has been clicked");
              string ss = TxtLicenseFile.Text.Trim();
            if (string.IsNullOrEmpty(ss))
            {
                MessageBox.Show("激活码不能为空！", _productName);
                return;
            }

            try
            {
                bool blnResult = AssemblyMetadata.LicenseManager.VerifyLicenseKey(ActivatonPath, _productName, ProductId, ss);
                if (!blnResult)
                {
                    MessageBox.Show("激活码无效！", _productName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return;
                }

                // return DialogResult
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception exp)
            {
                // Show error
                DialogResult dr = MessageBox.Show(exp.Message, this.ProductName,
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles the Click event of the Btncancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

    }
}
