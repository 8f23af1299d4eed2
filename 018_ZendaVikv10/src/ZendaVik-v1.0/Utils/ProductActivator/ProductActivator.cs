/*
 * Provides the activation entry points the products call, each a thin forward to
 * ProductActivationHandler or LicenseManager. A window path shows the activation wizard and, only
 * if the user chose to activate, the key form, then checks activation again. LicenseInfo holds the
 * licence fields and turns them into XML and back through XmlHandler. Common encrypts and decrypts
 * licence text with AES under a fixed key and IV kept in static fields, and checks the shape of
 * e-mail addresses with a pattern.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using AssemblyMetadata;
using ZendaVik.Utils.ProductActivator.Interface;

namespace ZendaVik.Utils.ProductActivator
{
    /// <summary>
    /// The products' activation calls: the checks hand on to ProductActivationHandler and LicenseManager,
    /// the window path shows ActivationWizardForm.
    /// </summary>
    public static class ProductActivator
    {
        public static bool CheckIsActivated(string activationPath, string productName, string productId)
        {
            return ProductActivationHandler.CheckIsActivated(activationPath, productName, productId);
        }

        /// <summary>
        /// The licence is looked up by path and product name alone; productId plays no part in the
        /// result.
        /// </summary>
        public static LicenseInfo GetLicenseInfoObject(string activationPath, string productName, string productId)
        {
            return LicenseManager.LoadLicenseInfoWithoutSignature(activationPath, productName);
        }

        public static bool CheckSubscriptionStatus(string activationPath, string productName, string productId)
        {
            return LicenseManager.ValidateLicense(activationPath, productName, productId);
        }

        public static bool DoActivation(string activationPath, string productName, string productId, string userName, string emailAddress, string licenseKey, string sid)
        {
            return LicenseManager.ActivateLicense(activationPath, productName, productId, userName, emailAddress, licenseKey, sid);
        }

        public static bool DoDeactivation(string activationPath, string productName, string productId, string licenseKey)
        {
            return LicenseManager.VerifyLicenseKey(activationPath, productName, productId, licenseKey);
        }

        /// <summary>Shows the activation wizard, on "Activate the product" the key form; answers whether the product is activated afterwards.</summary>
        public static bool DoActivationWithWindow(string activationPath, string productName, string productId, string headImage, string buyUrl)
        {
            // The wizard is disposed before the key form opens; only a DialogResult of Yes counts
            // as a request to activate, and any other way of closing skips the key form.
            bool activate;
            using (var wizard = new ActivationWizardForm(productName) { ProductId = productId, ActivatonPath = activationPath })
            {
                wizard.CustomizeInterface(headImage, string.Format(Constants.NotActivatedYetFormatString, productName));
                activate = wizard.ShowDialog() == System.Windows.Forms.DialogResult.Yes;
            }
            if (activate)
            {
                using (var keyForm = new DeActivationForm(productName) { ProductId = productId, ActivatonPath = activationPath })
                {
                    keyForm.CustomizeInterface(headImage);
                    // The key form's own result is ignored; success is judged only by the
                    // activation check that follows.
                    keyForm.ShowDialog();
                }
            }
            // Re-reads the activation state, so the answer reflects whatever the key form did, or
            // the earlier state if it never ran.
            return CheckIsActivated(activationPath, productName, productId);
        }
    }

    /// <summary>The licence as the licence files keep it (XML through XmlHandler).</summary>
    public class LicenseInfo
    {
        public string UserName { get; set; }
        public string EmailAddress { get; set; }
        public string LicenseKey { get; set; }
        public LicenseType LicenseType { get; set; }
        public string Signature { get; set; }
        public bool SubscriptionValid { get; set; }
        public string SID { get; set; }
        public DateTime SubscriptionExpiryDate { get; set; }

        public LicenseInfo()
        {
        }

        /// <summary>
        /// Deserialises the XML into a temporary LicenseInfo and copies each of its eight
        /// properties onto this instance, because a constructor cannot hand back the deserialised
        /// object itself.
        /// </summary>
        public LicenseInfo(string xml)
        {
            var info = (LicenseInfo)XmlHandler.DeSerializeAndLoadFromString(xml, typeof(LicenseInfo));
            UserName = info.UserName;
            EmailAddress = info.EmailAddress;
            LicenseKey = info.LicenseKey;
            LicenseType = info.LicenseType;
            Signature = info.Signature;
            SubscriptionValid = info.SubscriptionValid;
            SID = info.SID;
            SubscriptionExpiryDate = info.SubscriptionExpiryDate;
        }

        /// <summary>
        /// Serialises all public properties through XmlHandler under the same type the string
        /// constructor reads, so the result can be passed back to new LicenseInfo(xml).
        /// </summary>
        public string ToXmlStringData()
        {
            return XmlHandler.GetSerializedString(typeof(LicenseInfo), this);
        }
    }

    /// <summary>Encryption of the licence files and the e-mail check (034's window calls it).</summary>
    public static class Common
    {
        /// <summary>
        /// The ASCII key text is 32 characters, giving a 256-bit AES key; the IV text is 16
        /// characters, matching AES's 16-byte block.
        /// </summary>
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("ZendaVik.ProductActivator.Key.v1");
        private static readonly byte[] IV = Encoding.ASCII.GetBytes("ZendaVik.License");

        internal static string Encrypt(string text)
        {
            // The UTF-8 bytes are encrypted in one call with the default CBC mode and PKCS7
            // padding of Aes.Create, then Base64-encoded so the result can be stored as text.
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            using (var aes = CreateAes())
            {
                return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        internal static string Decrypt(string text)
        {
            // Reverses Encrypt: Base64 decode, AES decrypt with the same key and IV, UTF-8 decode;
            // text that is not Base64 throws FormatException, and text not made with this key
            // usually fails padding with CryptographicException.
            byte[] bytes = Convert.FromBase64String(text);
            using (var aes = CreateAes())
            {
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        public static bool IsItValidEmail(string email)
        {
            return Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        private static Aes CreateAes()
        {
            // Each call builds a new Aes object with the shared key and IV, and Encrypt and
            // Decrypt dispose it through using.
            var aes = Aes.Create();
            aes.Key = Key;
            aes.IV = IV;
            return aes;
        }
    }

    internal static class Constant
    {
        /// <summary>
        /// Same text as StringTable.c_szLogname.
        /// </summary>
        internal const string LogAssemblyName = "ZendaVik.Utils.ProductActivator";
    }
}
