/*
 * Collects a user name, email address and license key, checks them locally, then hands them to the
 * converter SDK's license activation. On success the dialog closes with DialogResult.OK. If any
 * field fails its check, a message box names the problem and no SDK call is made. The purchase
 * button opens a shortcut file from the shared support folder, if that file exists. Both
 * constructors create the log helper right after building the controls, and every handler logs
 * through it.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Common = ZendaVik.Utils.ProductActivator.Common;

namespace PfpSdkActivator
{
    public partial class ActivationForm : Office2007Form
    {
        /// <summary>
        /// Full path of purchase.url inside the support folder. It stays null when the
        /// parameterless constructor is used, and the purchase handler checks for that.
        /// </summary>
        private readonly string _purchaseLicenseLink;
        private readonly string _productName;
        private ZendaVik.Log.LogHelper _logHelper;
        public ActivationForm()
        {
            InitializeComponent();
            InitializeLog();
        }

        /// <summary>
        /// The support folder sits under the machine's Common Program Files folder, so the result
        /// is that folder plus ZendaVikShared\Converter\Supportfiles\purchase.url.
        /// </summary>
        public ActivationForm(string szProductName)
        {
            InitializeComponent();
            InitializeLog();
            string szSupportFolderPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles),
                "ZendaVikShared\\Converter\\Supportfiles");
            
            _purchaseLicenseLink = Path.Combine(szSupportFolderPath, "purchase.url");
            _productName = szProductName;
        }

        private void InitializeLog()
        {
            // The logger takes the namespace of this class as its name, so both constructors get
            // the same logger name.
            Type declaringType = MethodBase.GetCurrentMethod().DeclaringType;
            if (declaringType != null)
            {
                _logHelper = new ZendaVik.Log.LogHelper(declaringType.Namespace);
            }
        }

        private void ActivationFormShown(object sender, EventArgs e)
        {
            _logHelper.Logger.Info("ActivationForm Shown");
            if (_logHelper.Logger.IsDebugEnabled)
            {
                _logHelper.Logger.Debug("ActivationForm Shown, for the product activation");
            }
        }

        private void ButtonPurchaseActivationKeyClick(object sender, EventArgs e)
        {
            // If the shortcut file is missing, the click only logs. Process.Start passes the .url
            // file to the shell, which opens it with its associated program.
            if (null != _purchaseLicenseLink && File.Exists(_purchaseLicenseLink))
            {
                Process.Start(_purchaseLicenseLink);
            }

            _logHelper.Logger.Info("Purchase Activation Key button Clicked");
            if (_logHelper.Logger.IsDebugEnabled)
            {
                _logHelper.Logger.Debug("Purchase Activation Key button Clicked. ");
            }
        }

        private void ButtonActivateClick(object sender, EventArgs e)
        {
            _logHelper.Logger.Info("Button Activate Clicked");
            if (_logHelper.Logger.IsDebugEnabled)
            {
                _logHelper.Logger.Debug("Button Activate Clicked");
            }
            // Validation returns here before any SDK object is created, so an empty or malformed
            // field never reaches ActivateLicense.
            if (false == DoDataValidityCheck())
            {
                return;
            }

            try
            {
                string szName = textBoxName.Text.Trim();
                string szEmail = textBoxEmail.Text.Trim();
                string szlicenseKey = textBoxlicenseKey.Text.Trim();

                var pfpConverter = new ZendaVik.PowerFlashPointSDK.PFPConverter.PFPConverter();
                // Failure comes back as an exception. The catch shows its message and leaves the
                // dialog open, so the user can correct the fields and retry.
                pfpConverter.ActivateLicense(szName, szEmail, szlicenseKey);
                
                //Set the dialogResult to Ok for the successful activation
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Checks run in name, email, key order, and only the first failure is reported. Because
        /// each value is trimmed, a name of three spaces becomes empty and is rejected.
        /// </summary>
        private bool DoDataValidityCheck()
        {
            // Check whether the valid user name is entered
            string szName = textBoxName.Text.Trim();
            if (string.IsNullOrEmpty(szName))
            {
                MessageBox.Show(Messages.EnterValidUserName, _productName);
                
                return false;
            }

            // Check whether the valid email address is entered
            string szEmail = textBoxEmail.Text.Trim();
            if (string.IsNullOrEmpty(szEmail) || (false == Common.IsItValidEmail(szEmail)))
            {
                MessageBox.Show(Messages.EnterValidEmail, _productName);

                return false;
            }

            // Check whether the valid license key is entered
            string szlicenseKey = textBoxlicenseKey.Text.Trim();
            if (string.IsNullOrEmpty(szlicenseKey))
            {
                MessageBox.Show(Messages.EnterValidlicenseKey, _productName);

                return false;
            }

            // All the data entered is valid
            return true;
        }

        private void ButtonCancelClick(object sender, EventArgs e)
        {
            // Setting DialogResult before Close lets the code that called ShowDialog read Cancel.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
