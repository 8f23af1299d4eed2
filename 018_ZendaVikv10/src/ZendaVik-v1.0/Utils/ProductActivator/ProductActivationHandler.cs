/*
 * Activates and deactivates a product by asking a web service, then writing or deleting two hidden
 * files in the activation folder. The server's plain-text reply is parsed as an integer and cast
 * to ActivationStatus; only Sucess leads to local file work, and every other value becomes a
 * thrown exception carrying a Messages text. Activation stores the encrypted license XML in
 * productName.sys and the encrypted machine fingerprint from UniqueSystemId in productName.dll.
 * CheckIsActivated reads both back, recomputes the fingerprint and compares it with the stored
 * one, so it passes only where the recomputed value matches.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Xml.Serialization;
using ZendaVik.Log;

namespace ZendaVik.Utils.ProductActivator
{
    /// <summary>
    /// The numeric order matters because the server reply is cast straight to this enum: 0 is
    /// InvalidLicenseKeyError, 1 InvalidProductIdError, 2 LimitOverflowError and 3 Sucess; any
    /// other integer falls to the default branch.
    /// </summary>
    enum ActivationStatus
    {
        InvalidLicenseKeyError,
        InvalidProductIdError,
        LimitOverflowError,
        Sucess
    }
    class ProductActivationHandler
    {
        private static readonly LogHelper LogHelper;

        #region Constructior

        /// <summary>
        /// Builds the shared logger once, named after the namespace of this class.
        /// </summary>
        static ProductActivationHandler()
        {
            var theType = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType;
            if (theType != null) LogHelper = new LogHelper(theType.Namespace);
        }

        #endregion
        #region Public Functions
        /// <summary>
        /// Returns false at once if no license key can be read from productName.sys; otherwise
        /// compares the fingerprint decrypted from productName.dll with one recomputed from this
        /// machine, the stored key and szProductId.
        /// </summary>
        internal static bool CheckIsActivated(string szActivatonPath, string szProductName, string szProductId)
        {
            string licenseKey = GetLicenseKeyFromFile(szActivatonPath, szProductName);
            if (String.IsNullOrEmpty(licenseKey)) return false;

            string sLocalID = string.Empty;

            var objSystemId = new UniqueSystemId { licenseKey = licenseKey, ProductId = szProductId };
            string sID = objSystemId.Value();
            if (!String.IsNullOrEmpty(sID))
            {
                // The .dll name holds the encrypted fingerprint, not a library; its lines are
                // joined with no separator before decryption.
                string sServerIdReferenceFilePath = Path.Combine(szActivatonPath, szProductName + ".dll");
                string sReadString = string.Empty;
                if (File.Exists(sServerIdReferenceFilePath))
                {
                    using (var sr = File.OpenText(sServerIdReferenceFilePath))
                    {
                        string s;
                        while ((s = sr.ReadLine()) != null)
                        {
                            sReadString += s;
                        }
                    }
                    sLocalID = Common.Decrypt(sReadString);
                }
            }
            // If the .dll file is missing, sLocalID stays empty, so the comparison fails whenever
            // a fingerprint was computed.
            return (sLocalID == sID);
        }

        /// <summary>
        /// Returns true only when the server replies Sucess and both local files are written; in
        /// every other case it throws an Exception whose message is a Messages text or the
        /// underlying error's message.
        /// </summary>
        internal static bool DoActivation(string szActivatonPath, string szProductName, string szProductId, string szUserName, string szEmail, string szlicenseKey)
        {
            LogHelper.Logger.Info("DoActivation called");
            if (LogHelper.Logger.IsDebugEnabled) LogHelper.Logger.Debug("DoActivation called");
            try
            {
                DateTime time = DateTime.Now;
                // Not zero-padded: 9:05:07 becomes "9:5:7".
                string hms = time.Hour + ":" + time.Minute + ":" + time.Second;
                // Only the user name and email are URL-escaped, and a null for either becomes an
                // empty string; the product id and license key go in as given.
                string szUrl = String.Format(Constants.ActivationUrlFormatString,
                                             szProductId, szlicenseKey, Uri.EscapeDataString(szUserName ?? string.Empty), Uri.EscapeDataString(szEmail ?? string.Empty), hms);
                var request = (HttpWebRequest)WebRequest.Create(szUrl);
                var response = (HttpWebResponse)request.GetResponse();
                var responseStream = response.GetResponseStream();
                if (responseStream == null) throw new Exception(Messages.OnlineActivationFailure);
                var sr = new StreamReader(responseStream);
                string s = sr.ReadToEnd();

                // A reply of "3" maps to Sucess. A non-numeric reply makes Convert.ToInt32 throw,
                // and the catch below rethrows its message. ToString on a string returns the same
                // string.
                var activationStatus = (ActivationStatus)(Convert.ToInt32(s.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                switch (activationStatus)
                {
                    case ActivationStatus.Sucess:
                        // Local files are written only after the server replies Sucess; if writing
                        // fails, this method still throws LocalActivationFailure.
                        bool bSuccessFlag = DoLocalActivationProcess(szActivatonPath, szProductName, szProductId, szUserName, szEmail, szlicenseKey);
                        if (!bSuccessFlag) throw new Exception(Messages.LocalActivationFailure);
                        break;
                    case ActivationStatus.InvalidLicenseKeyError:
                        throw new Exception(Messages.InvalidLicenseKey);
                    case ActivationStatus.InvalidProductIdError:
                        throw new Exception(Messages.InvalidProductId);
                    case ActivationStatus.LimitOverflowError:
                        throw new Exception(Messages.KeyAlreadyActivated);
                    default:
                        throw new Exception(Messages.OnlineActivationFailure);
                }

            }
            catch (Exception ex)
            {
                LogHelper.Logger.Info("DoActivation called: exception");
                if (LogHelper.Logger.IsDebugEnabled) LogHelper.Logger.Debug("DoActivation called : exception :" + ex.Message);
                // Rethrows a new plain Exception carrying only the message, so callers get the
                // text but not the original exception type or stack trace.
                throw new Exception(ex.Message);
            }
            LogHelper.Logger.Info("Activation Completed");
            if (LogHelper.Logger.IsDebugEnabled) LogHelper.Logger.Debug("Activation Completed successfully");
            return true;
        }

        /// <summary>
        /// The stored key in productName.sys must equal szlicenseKey before the server is
        /// contacted. A mismatch, including no stored key, throws InvalidLicenseKey from outside
        /// the try, so it is not logged by the catch below.
        /// </summary>
        internal static bool DoDeActivation(string szActivatonPath, string szProductName, string szProductId,
                                            string szlicenseKey)
        {
            LogHelper.Logger.Info("DoDeActivation called");
            if (LogHelper.Logger.IsDebugEnabled) LogHelper.Logger.Debug("DoDeActivation called");

            string sRelicenseKey = GetLicenseKeyFromFile(szActivatonPath, szProductName);
            if (sRelicenseKey != szlicenseKey) throw new Exception(Messages.InvalidLicenseKey);

            try
            {
                DateTime time = DateTime.Now;
                string hms = time.Hour + ":" + time.Minute + ":" + time.Second;
                string szUrl = string.Format(Constants.DeActivationUrlFormatString, szProductId, szlicenseKey, hms);
                var request = (HttpWebRequest)WebRequest.Create(szUrl);
                var response = (HttpWebResponse)request.GetResponse();
                var responseStream = response.GetResponseStream();
                if (responseStream == null) throw new Exception(Messages.OnlineDeActivationFailure);
                var sr = new StreamReader(responseStream);
                string s = sr.ReadToEnd();

                var activationStatus = (ActivationStatus)(Convert.ToInt32(s.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                switch (activationStatus)
                {
                    case ActivationStatus.Sucess:
                        // On Sucess both local files are deleted; a failed deletion is reported
                        // with the LocalActivationFailure text.
                        bool bSuccessFlag = DoLocalDeActivationProcess(szActivatonPath, szProductName);
                        if (!bSuccessFlag) throw new Exception(Messages.LocalActivationFailure);
                        break;
                    case ActivationStatus.InvalidLicenseKeyError:
                        throw new Exception(Messages.InvalidLicenseKey);
                    case ActivationStatus.InvalidProductIdError:
                        throw new Exception(Messages.InvalidProductId);
                    case ActivationStatus.LimitOverflowError:
                        throw new Exception(Messages.KeyAlreadyDeActivated);
                    default:
                        throw new Exception(Messages.OnlineDeActivationFailure);
                }

            }
            catch (Exception ex)
            {
                LogHelper.Logger.Info("DoDeActivation called: exception");
                if (LogHelper.Logger.IsDebugEnabled) LogHelper.Logger.Debug("DoDeActivation called : exception :" + ex.Message);
                throw new Exception(ex.Message);
            }
            LogHelper.Logger.Info("DeActivation Completed");
            if (LogHelper.Logger.IsDebugEnabled) LogHelper.Logger.Debug("DeActivation Completed successfully");
            return true;
        }
        #endregion

        #region Private Functions

        /// <summary>
        /// Computes the fingerprint first; if it is empty, nothing is written and false is
        /// returned. Otherwise it replaces productName.sys with the encrypted license XML and
        /// productName.dll with the encrypted fingerprint, and hides both. Any exception is logged
        /// and turns into false, possibly after the .sys file has already been written.
        /// </summary>
        private static bool DoLocalActivationProcess(string activatonPath, string productName, string productId, string userName, string emailAddress, string licenseKey)
        {
            bool bFlag = false;
            try
            {
                var systemId = new UniqueSystemId { licenseKey = licenseKey, ProductId = productId };
                string sSystemId = systemId.Value();
                if (!String.IsNullOrEmpty(sSystemId))
                {
                    var objInfo = new LicenseInfo
                                   {
                                       UserName = userName,
                                       EmailAddress = emailAddress,
                                       LicenseKey = licenseKey
                                   };
                    string sInfo = objInfo.ToXmlStringData();

                    //save license information

                    string sLicenseInfoFilePath = Path.Combine(activatonPath, productName + ".sys");
                    // The file is deleted rather than overwritten because File.Create fails with
                    // UnauthorizedAccessException on an existing hidden file.
                    if (File.Exists(sLicenseInfoFilePath)) { File.Delete(sLicenseInfoFilePath); }

                    using (var fs = File.Create(sLicenseInfoFilePath, 1024))
                    {
                        string sEncrypted = Common.Encrypt(sInfo);
                        byte[] info = new UTF8Encoding(true).GetBytes(sEncrypted);
                        fs.Write(info, 0, info.Length);
                        fs.Close();
                        // The Hidden attribute is set after Close, so the content is already
                        // written when the file is hidden.
                        File.SetAttributes(sLicenseInfoFilePath, FileAttributes.Hidden);
                    }
                    // save computer information

                    string sServerIdReferenceFilePath = Path.Combine(activatonPath, productName + ".dll");
                    string sEncryptedString = Common.Encrypt(sSystemId);
                    if (File.Exists(sServerIdReferenceFilePath)) { File.Delete(sServerIdReferenceFilePath); }

                    using (var fs = File.Create(sServerIdReferenceFilePath, 1024))
                    {
                        byte[] id = new UTF8Encoding(true).GetBytes(sEncryptedString);
                        fs.Write(id, 0, id.Length);
                        fs.Close();
                        File.SetAttributes(sServerIdReferenceFilePath, FileAttributes.Hidden);
                    }
                    bFlag = true;
                }

            }
            catch (Exception ex)
            {
                LogHelper.Logger.Info("DoLocalActivationProcess Exception");
                if (LogHelper.Logger.IsDebugEnabled) LogHelper.Logger.Debug("DoLocalActivationProcess Exception:" + ex.Message);
            }
            return bFlag;

        }

        /// <summary>
        /// Deletes both local files if they are present; missing files are not an error, so a
        /// second call still returns true.
        /// </summary>
        private static bool DoLocalDeActivationProcess(string activatonPath, string productName)
        {
            bool bFlag = false;
            try
            {
                string sLicenseInfoFilePath = Path.Combine(activatonPath, productName + ".sys");
                if (File.Exists(sLicenseInfoFilePath)) { File.Delete(sLicenseInfoFilePath); }

                string sServerIdReferenceFilePath = Path.Combine(activatonPath, productName + ".dll");
                if (File.Exists(sServerIdReferenceFilePath)) { File.Delete(sServerIdReferenceFilePath); }
                bFlag = true;
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Info("DoLocalActivationProcess Exception");
                if (LogHelper.Logger.IsDebugEnabled) LogHelper.Logger.Debug("DoLocalActivationProcess Exception:" + ex.Message);
            }
            return bFlag;

        }
        #endregion

        #region Public static functions

        /// <summary>
        /// Decrypts productName.sys, parses it into a LicenseInfo and returns its key; returns an
        /// empty string when the file is absent or decrypts to an empty string.
        /// </summary>
        public static string GetLicenseKeyFromFile(string szActivatonPath, string szProductName)
        {
            string sLicenseKey = string.Empty;
            string sLicenseInfo = GetLicenseInfoFromFile(szActivatonPath, szProductName);
            if (!String.IsNullOrEmpty(sLicenseInfo))
            {
                var objInfo = new LicenseInfo(sLicenseInfo);
                sLicenseKey = objInfo.LicenseKey;
            }
            return sLicenseKey;
        }

        /// <summary>
        /// Follows the same read path as GetLicenseKeyFromFile but returns the stored user name.
        /// </summary>
        public static string GetUserNameFromFile(string szActivatonPath, string szProductName)
        {
            string sUserName = string.Empty;
            string sLicenseInfo = GetLicenseInfoFromFile(szActivatonPath, szProductName);
            if (!String.IsNullOrEmpty(sLicenseInfo))
            {
                var objInfo = new LicenseInfo(sLicenseInfo);
                sUserName = objInfo.UserName;
            }
            return sUserName;
        }

        /// <summary>
        /// Follows the same read path as GetLicenseKeyFromFile but returns the stored email
        /// address.
        /// </summary>
        public static string GetEmailAddressFromFile(string szActivatonPath, string szProductName)
        {
            string sEmailAddress = string.Empty;
            string sLicenseInfo = GetLicenseInfoFromFile(szActivatonPath, szProductName);
            if (!String.IsNullOrEmpty(sLicenseInfo))
            {
                var objInfo = new LicenseInfo(sLicenseInfo);
                sEmailAddress = objInfo.EmailAddress;
            }
            return sEmailAddress;
        }

        /// <summary>
        /// Joins the file's lines with no separator before decrypting, so line breaks in the stored
        /// text are dropped; returns an empty string if the file does not exist.
        /// </summary>
        public static string GetLicenseInfoFromFile(string szActivatonPath, string szProductName)
        {

            string sLicenseInfo = string.Empty;
            string sLicenseInfoFilePath = Path.Combine(szActivatonPath, szProductName + ".sys");
            if (File.Exists(sLicenseInfoFilePath))
            {
                string s = string.Empty;
                using (var sr = File.OpenText(sLicenseInfoFilePath))
                {
                    string s1;
                    while ((s1 = sr.ReadLine()) != null)
                    {
                        s += s1;
                    }
                }
                sLicenseInfo = Common.Decrypt(s);
            }
            return sLicenseInfo;
        }
        #endregion
    }
}
