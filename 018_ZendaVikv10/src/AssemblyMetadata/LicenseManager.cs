/*
 * Keeps a product license as two hidden, encrypted files in one folder. The license file holds the
 * license details as XML, and the signature file holds a signature built from the key, product id,
 * license type, subscription flag and SID. Activation posts an encrypted request carrying machine
 * identifiers, checks the reply against this machine, asks the server for the license type and
 * then writes both files. Deactivation asks the server and then deletes the files. Each check
 * reloads the license file and rebuilds the signature, so SaveLicenseFiles must write the two
 * files together, and each server query sends a random nonce whose hash the reply must echo.
 */
using System;
using System.IO;
using System.Net.NetworkInformation;
using ZendaVik.Log;
using ZendaVik.Utils;
using System.Security.Cryptography;
using log4net;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Text;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using Microsoft.Win32;
using System.Management;
using System.Globalization;
using ProductActivator = ZendaVik.Utils.ProductActivator;

namespace AssemblyMetadata
{
    /// <summary>
    /// All members are static, and the license state lives only in the two files, so each public
    /// method reloads them from disk instead of caching anything.
    /// </summary>
    class LicenseManager
    {
        static readonly LogHelper logger = new LogHelper(StringTable.Get(7065));
        /// <summary>
        /// Key that QueryServer passes to DecryptWithIv; server replies to the nonce queries can be
        /// read only when they were encrypted with this same key.
        /// </summary>
        static string encryptionKey = StringTable.Get(7006);
        /// <summary>
        /// Returns true when the decrypted signature file equals a signature rebuilt from the
        /// stored key, license type, subscription flag and SID plus the caller's productId. The
        /// product id is not read from the file, so a license verifies only against the product id
        /// it was saved with. A missing license file, or one that decrypts to nothing, gives false.
        /// </summary>
        internal static bool VerifyLicenseFile(string licenseFolder, string fileName, string productId)
        {
            ProductActivator.LicenseInfo licenseInfo = LoadLicenseInfo(licenseFolder, fileName);
            if (licenseInfo == null)
            {
                return false;
            }
            string storedSignature = string.Empty;
            string expectedSignature = new LicenseRequest
            {
                LicenseKey = licenseInfo.LicenseKey,
                ProductId = productId,
                LicenseType = licenseInfo.LicenseType,
                SubscriptionValid = licenseInfo.SubscriptionValid,
                SID = licenseInfo.SID
            }.GetSignature();
            if (!string.IsNullOrEmpty(expectedSignature))
            {
                // The signature file sits next to the license file under the same base name with
                // its own suffix; SaveLicenseFiles and DeleteLicenseFiles build the path with the
                // same suffix, so all three must stay in step.
                string signaturePath = Path.Combine(licenseFolder, fileName + StringTable.Get(3089));
                string content = string.Empty;
                if (File.Exists(signaturePath))
                {
                    using (StreamReader reader = File.OpenText(signaturePath))
                    {
                        string line;
                        // Lines are joined with no separator, so any line breaks in the stored
                        // text are dropped before decryption.
                        while ((line = reader.ReadLine()) != null)
                        {
                            content = content + line;
                        }
                    }
                    storedSignature = CryptoHelper.Decrypt(content);
                }
            }
            // A missing signature file leaves storedSignature empty, which fails against any
            // non-empty expected signature.
            return storedSignature == expectedSignature;
        }
        /// <summary>
        /// Returns null for a missing file, a perpetual license or a failed signature check.
        /// Otherwise it returns the stored expiry, or, when refreshFromServer is set, whatever
        /// RefreshSubscriptionExpiry returns; that method repeats the same three checks on its own.
        /// </summary>
        internal static DateTime? GetSubscriptionExpiryDate(string licenseFolder, string fileName, string productId, bool refreshFromServer)
        {
            ProductActivator.LicenseInfo licenseInfo = LoadLicenseInfo(licenseFolder, fileName);
            if (licenseInfo == null)
            {
                return null;
            }
            DateTime? expiryDate = licenseInfo.SubscriptionExpiryDate;
            if (licenseInfo.LicenseType == ProductActivator.LicenseType.Perpetual)
            {
                return null;
            }
            bool isFileValid = VerifyLicenseFile(licenseFolder, fileName, productId);
            if (!isFileValid)
            {
                return null;
            }
            if (refreshFromServer)
            {
                expiryDate = RefreshSubscriptionExpiry(licenseFolder, fileName, productId);
            }
            return expiryDate;
        }
        /// <summary>
        /// Asks the server for the expiry date and rewrites both files with it. Any exception in
        /// the request or the save returns the expiry that was stored before the call.
        /// </summary>
        internal static DateTime? RefreshSubscriptionExpiry(string licenseFolder, string fileName, string productId)
        {
            ProductActivator.LicenseInfo licenseInfo = LoadLicenseInfo(licenseFolder, fileName);
            if (licenseInfo == null)
            {
                return null;
            }
            DateTime? expiryDate = licenseInfo.SubscriptionExpiryDate;
            if (licenseInfo.LicenseType == ProductActivator.LicenseType.Perpetual)
            {
                return null;
            }
            bool isFileValid = VerifyLicenseFile(licenseFolder, fileName, productId);
            if (!isFileValid)
            {
                return null;
            }
            try
            {
                // The stored date is kept only when the request yields null.
                expiryDate = RequestSubscriptionExpiry(productId, licenseInfo.LicenseKey) ?? expiryDate;
                // The rewrite stores SubscriptionValid as false whatever it was before, so the
                // next ValidateLicense call takes the branch that asks the server.
                bool saved = SaveLicenseFiles(licenseFolder, fileName, productId, licenseInfo.UserName, licenseInfo.EmailAddress, licenseInfo.LicenseKey, licenseInfo.LicenseType, licenseInfo.Signature, false, licenseInfo.SID, expiryDate);
            }
            catch
            {
                return licenseInfo.SubscriptionExpiryDate;
            }
            return expiryDate;
        }
        /// <summary>
        /// Returns true only for a subscription license whose files verify and that the server
        /// confirms, or whose stored flag is set while no internet is available. A perpetual
        /// license always returns false here.
        /// </summary>
        internal static bool ValidateLicense(string licenseFolder, string fileName, string productId)
        {
            ProductActivator.LicenseInfo licenseInfo = LoadLicenseInfo(licenseFolder, fileName);
            bool result = false;
            if (licenseInfo == null)
            {
                return result;
            }
            if (licenseInfo.LicenseType == ProductActivator.LicenseType.Perpetual)
            {
                return false;
            }
            bool isFileValid = VerifyLicenseFile(licenseFolder, fileName, productId);
            if (!isFileValid)
            {
                return result;
            }
            // The stored flag chooses the path. When set, the subscription is re-confirmed online
            // and the flag is cleared if the server disagrees. When clear, the server is asked and
            // the flag is set if it now agrees.
            bool subscriptionValid = IsSubscriptionValid(licenseFolder, fileName);
            if (subscriptionValid)
            {
                // Offline, the stored flag alone decides, so a subscription confirmed earlier
                // keeps working without a connection.
                if (CryptoHelper.IsInternetAvailable())
                {
                    bool serverValid = false;
                    try
                    {
                        serverValid = CheckSubscriptionStatus(productId, licenseInfo.LicenseKey);
                    }
                    catch
                    {
                        serverValid = false;
                    }
                    if (serverValid)
                    {
                        result = true;
                    }
                    else
                    {
                        // The files are rewritten with the default subscriptionValid of false and
                        // no expiry, so the stored flag is cleared and the stored expiry becomes
                        // DateTime.MinValue.
                        bool saved = SaveLicenseFiles(licenseFolder, fileName, productId, licenseInfo.UserName, licenseInfo.EmailAddress, licenseInfo.LicenseKey, licenseInfo.LicenseType, licenseInfo.Signature, false, licenseInfo.SID);
                    }
                }
                else
                {
                    result = true;
                }
            }
            else
            {
                // CheckSubscriptionStatus already swallows query errors and returns false, so this
                // catch only covers exceptions raised outside its inner try.
                try
                {
                    bool serverValid = CheckSubscriptionStatus(productId, licenseInfo.LicenseKey);
                    result = serverValid;
                }
                catch
                {
                    result = false;
                }
                if (result)
                {
                    // Result is true here, so the flag is stored as set. The expiry is saved as
                    // DateTime.MinValue because none is passed.
                    bool saved = SaveLicenseFiles(licenseFolder, fileName, productId, licenseInfo.UserName, licenseInfo.EmailAddress, licenseInfo.LicenseKey, licenseInfo.LicenseType, licenseInfo.Signature, result, licenseInfo.SID);
                }
            }
            return result;
        }
        /// <summary>
        /// Registers the key for this machine and, on a verified reply, writes both license files.
        /// It either returns true or throws; it never returns false.
        /// </summary>
        internal static bool ActivateLicense(string licenseFolder, string fileName, string productId, string userName, string emailAddress, string licenseKey, string sid = "")
        {
            logger.Logger.Info(StringTable.Get(3098));
            if (logger.Logger.IsDebugEnabled)
            {
                logger.Logger.Debug(StringTable.Get(3098));
            }
            try
            {
                DateTime now = DateTime.Now;
                // Parts are not zero-padded: at 09:05:07 the stamp is 9, 5 and 7 joined by the
                // separator string.
                string timeStamp = now.Hour.ToString() + StringTable.Get(3137) + now.Minute.ToString() + StringTable.Get(3137) + now.Second.ToString();
                // VerifyServerResponse later requires the reply to carry these same two values and
                // reads them again from the machine, so they must not change between request and
                // reply.
                string macAddress = GetMacAddress();
                string machineId = GetMachineId();
                string osName = GetOsName();
                Dictionary<string, string> requestData = new Dictionary<string, string>
                {
                    {
                        StringTable.Get(3140), StringTable.Get(3153)
                    },
                    {
                        StringTable.Get(3170), productId
                    },
                    {
                        StringTable.Get(3191), licenseKey
                    },
                    {
                        StringTable.Get(3214), userName
                    },
                    {
                        StringTable.Get(3233), emailAddress
                    },
                    {
                        StringTable.Get(3254), timeStamp
                    },
                    {
                        StringTable.Get(3263), macAddress
                    },
                    {
                        StringTable.Get(3286), machineId
                    },
                    {
                        StringTable.Get(3317), osName
                    }
                };
                // The whole request dictionary is serialized to JSON, encrypted, and sent as a
                // single form field.
                string encryptedRequest = CryptoHelper.Encrypt(new JavaScriptSerializer().Serialize(requestData));
                NameValueCollection postData = new NameValueCollection();
                postData[StringTable.Get(3342)] = encryptedRequest;
                string response = CryptoHelper.HttpPost(StringTable.Get(3371), postData);
                // A reply that decrypts and passes VerifyServerResponse maps to Level3. A bare
                // integer reply maps to the enum member with that number. Anything else maps to
                // Level4, which lands in the default branch.
                TraceLevel status = ParseServerResponse(response);
                switch (status)
                {
                    case TraceLevel.Level3:
                        // The license type comes from a second server query. RequestLicenseType
                        // throws for codes 0 and 1 and for non-numeric replies, and returns
                        // UnKnown for any other unmatched number.
                        ProductActivator.LicenseType licenseType = RequestLicenseType(productId, licenseKey);
                        if (ProductActivator.LicenseType.UnKnown == licenseType)
                        {
                            throw new Exception(StringTable.Get(2466));
                        }
                        // The reply is decrypted a second time because ParseServerResponse returns
                        // only a status. The field read here is the same one VerifyServerResponse
                        // strips before its check.
                        string decryptedResponse = CryptoHelper.Decrypt(response);
                        JavaScriptSerializer serializer = new JavaScriptSerializer();
                        Dictionary<string, object> responseData = serializer.Deserialize<Dictionary<string, object>>(decryptedResponse);
                        string signature = responseData[StringTable.Get(3509)].ToString();
                        // The server-issued signature goes into the license XML, while the
                        // signature file receives one that SaveLicenseFiles computes locally.
                        bool saved = SaveLicenseFiles(licenseFolder, fileName, productId, userName, emailAddress, licenseKey, licenseType, signature, false, sid);
                        if (!saved)
                        {
                            throw new Exception(StringTable.Get(3528));
                        }
                        break;
                    case TraceLevel.Level0:
                        throw new Exception(StringTable.Get(3601));
                    case TraceLevel.Level1:
                        throw new Exception(StringTable.Get(3706));
                    case TraceLevel.Level2:
                        throw new Exception(StringTable.Get(3761));
                    default:
                        throw new Exception(StringTable.Get(2466));
                }
            }
            catch (Exception ex)
            {
                logger.Logger.Info(StringTable.Get(4025));
                if (logger.Logger.IsDebugEnabled)
                {
                    logger.Logger.Debug(StringTable.Get(4086) + ex.Message);
                }
                // Rethrowing as a new Exception keeps only the message, so callers see the
                // status-specific text but not the original exception type or stack trace.
                throw new Exception(ex.Message);
            }
            logger.Logger.Info(StringTable.Get(4153));
            if (logger.Logger.IsDebugEnabled)
            {
                logger.Logger.Debug(StringTable.Get(4194));
            }
            return true;
        }
        /// <summary>
        /// Any exception from decryption, JSON parsing or the signature step is swallowed here so
        /// the raw text can be tried as a numeric status code instead.
        /// </summary>
        private static TraceLevel ParseServerResponse(string response)
        {
            try
            {
                TraceLevel status;
                if (VerifyServerResponse(CryptoHelper.Decrypt(response)))
                {
                    status = TraceLevel.Level3;
                }
                else
                {
                    status = TraceLevel.Level4;
                }
                return status;
            }
            catch (Exception)
            {
            }
            int code = -1;
            if (!int.TryParse(response, out code))
            {
                return TraceLevel.Level4;
            }
            // The integer is cast without a range check, so a number with no named member falls to
            // the caller's default branch.
            return (TraceLevel)code;
        }
        /// <summary>
        /// Maps the decrypted reply to a license type: 2 gives Perpetual, 3 gives Subscription, 0
        /// and 1 throw with different messages, and any other number returns UnKnown.
        /// </summary>
        private static ProductActivator.LicenseType RequestLicenseType(string productId, string licenseKey)
        {
            string nonce = CryptoHelper.GenerateRandomString(16);
            string url = string.Format(StringTable.Get(4261), productId, licenseKey, nonce);
            // If QueryServer throws, result keeps this fallback and is then parsed like any other
            // reply.
            string result = StringTable.Get(4473);
            try
            {
                result = QueryServer(url, nonce);
            }
            catch
            {
            }
            int code = 0;
            // The empty string that QueryServer returns on a nonce mismatch fails parsing and
            // throws here.
            if (!int.TryParse(result, out code))
            {
                throw new Exception(StringTable.Get(2466));
            }
            ProductActivator.LicenseType licenseType = ProductActivator.LicenseType.UnKnown;
            switch (code)
            {
                case 0:
                    throw new Exception(StringTable.Get(2466));
                case 1:
                    throw new Exception(StringTable.Get(3601));
                case 2:
                    licenseType = ProductActivator.LicenseType.Perpetual;
                    break;
                case 3:
                    licenseType = ProductActivator.LicenseType.Subscription;
                    break;
            }
            return licenseType;
        }
        /// <summary>
        /// Returns true only when the decrypted reply is the number 3. A failed query, a nonce
        /// mismatch or a non-numeric reply is treated as code 2 and gives false.
        /// </summary>
        private static bool CheckSubscriptionStatus(string productId, string licenseKey)
        {
            string nonce = CryptoHelper.GenerateRandomString(16);
            string url = string.Format(StringTable.Get(4476), productId, licenseKey, nonce);
            string result = StringTable.Get(4473);
            try
            {
                result = QueryServer(url, nonce);
            }
            catch
            {
            }
            int code;
            if (!int.TryParse(result, out code))
            {
                code = 2;
            }
            bool isActive = false;
            if (3 == code)
            {
                isActive = true;
            }
            return isActive;
        }
        /// <summary>
        /// Parses the decrypted reply with the exact format from the string table in the invariant
        /// culture. A failed query or an unparseable reply yields DateTime.MinValue, because
        /// TryParseExact sets its out value to MinValue on failure.
        /// </summary>
        private static DateTime? RequestSubscriptionExpiry(string productId, string licenseKey)
        {
            DateTime expiryDate = DateTime.MinValue;
            string nonce = CryptoHelper.GenerateRandomString(16);
            string url = string.Format(StringTable.Get(4702), productId, licenseKey, nonce);
            string response = StringTable.Get(4473);
            try
            {
                response = QueryServer(url, nonce);
            }
            catch
            {
            }
            if (StringTable.Get(4473) == response)
            {
                return expiryDate;
            }
            DateTime.TryParseExact(response, StringTable.Get(4938), CultureInfo.InvariantCulture, DateTimeStyles.None, out expiryDate);
            return expiryDate;
        }
        /// <summary>
        /// The reply is laid out as 32 characters that must equal ComputeHash of the nonce, then a
        /// 32-character IV, then ciphertext decrypted with encryptionKey. A hash mismatch returns
        /// an empty string. A reply shorter than 64 characters throws from Substring, and every
        /// caller catches that.
        /// </summary>
        private static string QueryServer(string url, string nonce)
        {
            string result = "";
            string response = CryptoHelper.HttpGet(url);
            string nonceHash = response.Substring(0, 32);
            // Because the nonce is freshly random per call, the echoed hash ties each reply to
            // this request rather than an earlier one.
            if (CryptoHelper.ComputeHash(nonce) != nonceHash)
            {
                return result;
            }
            string payload = response.Substring(32);
            string iv = payload.Substring(0, 32);
            result = CryptoHelper.DecryptWithIv(payload.Substring(32), encryptionKey, iv);
            return result;
        }
        /// <summary>
        /// Sends the stored key, a timestamp and the machine identifiers to the server. On Level3
        /// it deletes both license files, and every other status throws. It returns true or throws.
        /// </summary>
        internal static bool VerifyLicenseKey(string licenseFolder, string fileName, string productId, string licenseKey)
        {
            logger.Logger.Info(StringTable.Get(4959));
            if (logger.Logger.IsDebugEnabled)
            {
                logger.Logger.Debug(StringTable.Get(4959));
            }
            ProductActivator.LicenseInfo licenseInfo = LoadLicenseInfo(licenseFolder, fileName);
            if (licenseInfo == null)
            {
                throw new Exception(StringTable.Get(3601));
            }
            // Only the key stored on this machine can be sent; a different key throws before any
            // request is made.
            if (licenseInfo.LicenseKey != licenseKey)
            {
                throw new Exception(StringTable.Get(3601));
            }
            try
            {
                DateTime now = DateTime.Now;
                string timeStamp = now.Hour.ToString() + StringTable.Get(3137) + now.Minute.ToString() + StringTable.Get(3137) + now.Second.ToString();
                // This reply is a bare integer, neither encrypted nor nonce-checked.
                // Convert.ToInt32 throws on non-numeric text, and the catch below rethrows that
                // with its message.
                TraceLevel status = (TraceLevel)Convert.ToInt32(CryptoHelper.HttpGet(string.Format(StringTable.Get(5002), new object[]
                {
                        productId,
                        licenseKey,
                        timeStamp,
                        GetMacAddress(),
                        GetMachineId()
                })));
                switch (status)
                {
                    case TraceLevel.Level3:
                        if (!DeleteLicenseFiles(licenseFolder, fileName))
                        {
                            throw new Exception(StringTable.Get(3528));
                        }
                        break;
                    case TraceLevel.Level0:
                        throw new Exception(StringTable.Get(3601));
                    case TraceLevel.Level1:
                        throw new Exception(StringTable.Get(3706));
                    case TraceLevel.Level2:
                        throw new Exception(StringTable.Get(5288));
                    default:
                        throw new Exception(StringTable.Get(5353));
                }
            }
            catch (Exception ex)
            {
                logger.Logger.Info(StringTable.Get(5448));
                if (logger.Logger.IsDebugEnabled)
                {
                    logger.Logger.Debug(StringTable.Get(5513) + ex.Message);
                }
                throw new Exception(ex.Message);
            }
            logger.Logger.Info(StringTable.Get(5584));
            if (logger.Logger.IsDebugEnabled)
            {
                logger.Logger.Debug(StringTable.Get(5629));
            }
            return true;
        }
        /// <summary>
        /// Writes the license XML and the locally computed signature, each encrypted into a hidden
        /// file, and returns true only when both writes finish. Exceptions are logged and give
        /// false. An empty computed signature writes nothing and also gives false.
        /// </summary>
        private static bool SaveLicenseFiles(string licenseFolder, string fileName, string productId, string userName, string emailAddress, string licenseKey, ProductActivator.LicenseType licenseType, string signature, bool subscriptionValid = false, string sid = "", DateTime? subscriptionExpiryDate = null)
        {
            // A null expiry is stored as DateTime.MinValue.
            DateTime expiryDate = subscriptionExpiryDate ?? DateTime.MinValue;
            bool result = false;
            try
            {
                LicenseRequest licenseRequest = new LicenseRequest
                {
                    LicenseKey = licenseKey,
                    ProductId = productId,
                    LicenseType = licenseType,
                    SubscriptionValid = subscriptionValid,
                    SID = sid
                };
                string requestSignature = licenseRequest.GetSignature();
                if (!string.IsNullOrEmpty(requestSignature))
                {
                    string licenseXml = new ProductActivator.LicenseInfo
                    {
                        UserName = userName,
                        EmailAddress = emailAddress,
                        LicenseKey = licenseKey,
                        LicenseType = licenseType,
                        Signature = signature,
                        SubscriptionValid = subscriptionValid,
                        SID = sid,
                        SubscriptionExpiryDate = expiryDate
                    }.ToXmlStringData();
                    string licensePath = Path.Combine(licenseFolder, fileName + StringTable.Get(5700));
                    // File.Create fails on an existing hidden file, so the old copy is deleted
                    // first; the signature file below follows the same rule.
                    if (File.Exists(licensePath))
                    {
                        File.Delete(licensePath);
                    }
                    FileStream licenseStream = File.Create(licensePath, 1024);
                    string encryptedLicense = CryptoHelper.Encrypt(licenseXml);
                    // GetBytes never writes the byte-order mark, so the file holds only the UTF-8
                    // bytes of the encrypted text that LoadLicenseInfo reads back.
                    UTF8Encoding licenseEncoding = new UTF8Encoding(true);
                    byte[] licenseBytes = licenseEncoding.GetBytes(encryptedLicense);
                    licenseStream.Write(licenseBytes, 0, licenseBytes.Length);
                    licenseStream.Close();
                    File.SetAttributes(licensePath, FileAttributes.Hidden);
                    // An exception from here on leaves the new license file next to an old or
                    // missing signature file, and the method returns false.
                    string signaturePath = Path.Combine(licenseFolder, fileName + StringTable.Get(3089));
                    string encryptedSignature = CryptoHelper.Encrypt(requestSignature);
                    if (File.Exists(signaturePath))
                    {
                        File.Delete(signaturePath);
                    }
                    FileStream signatureStream = File.Create(signaturePath, 1024);
                    UTF8Encoding signatureEncoding = new UTF8Encoding(true);
                    byte[] signatureBytes = signatureEncoding.GetBytes(encryptedSignature);
                    signatureStream.Write(signatureBytes, 0, signatureBytes.Length);
                    signatureStream.Close();
                    File.SetAttributes(signaturePath, FileAttributes.Hidden);
                    result = true;
                }
            }
            catch (Exception ex)
            {
                logger.Logger.Info(StringTable.Get(5709));
                if (logger.Logger.IsDebugEnabled)
                {
                    logger.Logger.Debug(StringTable.Get(5778) + ex.Message);
                }
            }
            return result;
        }
        /// <summary>
        /// Missing files count as deleted. Returns false only when a delete throws, which is logged
        /// with the same messages SaveLicenseFiles uses.
        /// </summary>
        private static bool DeleteLicenseFiles(string licenseFolder, string fileName)
        {
            bool result = false;
            try
            {
                string licensePath = Path.Combine(licenseFolder, fileName + StringTable.Get(5700));
                if (File.Exists(licensePath))
                {
                    File.Delete(licensePath);
                }
                string signaturePath = Path.Combine(licenseFolder, fileName + StringTable.Get(3089));
                if (File.Exists(signaturePath))
                {
                    File.Delete(signaturePath);
                }
                result = true;
            }
            catch (Exception ex)
            {
                logger.Logger.Info(StringTable.Get(5709));
                if (logger.Logger.IsDebugEnabled)
                {
                    logger.Logger.Debug(StringTable.Get(5778) + ex.Message);
                }
            }
            return result;
        }
        /// <summary>
        /// Reloads and decrypts the license file on every call and returns an empty string when no
        /// license loads; the getters below follow the same pattern with their own defaults.
        /// </summary>
        private static string GetLicenseKey(string licenseFolder, string fileName)
        {
            string result = string.Empty;
            ProductActivator.LicenseInfo licenseInfo = LoadLicenseInfo(licenseFolder, fileName);
            if (licenseInfo != null)
            {
                result = licenseInfo.LicenseKey;
            }
            return result;
        }
        private static string GetUserName(string licenseFolder, string fileName)
        {
            string result = string.Empty;
            ProductActivator.LicenseInfo licenseInfo = LoadLicenseInfo(licenseFolder, fileName);
            if (licenseInfo != null)
            {
                result = licenseInfo.UserName;
            }
            return result;
        }
        private static string GetEmailAddress(string licenseFolder, string fileName)
        {
            string result = string.Empty;
            ProductActivator.LicenseInfo licenseInfo = LoadLicenseInfo(licenseFolder, fileName);
            if (licenseInfo != null)
            {
                result = licenseInfo.EmailAddress;
            }
            return result;
        }
        /// <summary>
        /// Gives UnKnown when no license loads.
        /// </summary>
        private static ProductActivator.LicenseType GetLicenseType(string licenseFolder, string fileName)
        {
            ProductActivator.LicenseType result = ProductActivator.LicenseType.UnKnown;
            ProductActivator.LicenseInfo licenseInfo = LoadLicenseInfo(licenseFolder, fileName);
            if (licenseInfo != null)
            {
                result = licenseInfo.LicenseType;
            }
            return result;
        }
        /// <summary>
        /// Reads the stored flag only and does not check the signature file, so callers run
        /// VerifyLicenseFile first, as ValidateLicense does.
        /// </summary>
        private static bool IsSubscriptionValid(string licenseFolder, string fileName)
        {
            bool result = false;
            ProductActivator.LicenseInfo licenseInfo = LoadLicenseInfo(licenseFolder, fileName);
            if (licenseInfo != null)
            {
                result = licenseInfo.SubscriptionValid;
            }
            return result;
        }
        /// <summary>
        /// Returns null when the file is missing or decrypts to an empty string. Otherwise the
        /// LicenseInfo constructor parses the XML, and any exception it throws is not caught here.
        /// </summary>
        private static ProductActivator.LicenseInfo LoadLicenseInfo(string licenseFolder, string fileName)
        {
            string licenseData = string.Empty;
            string licensePath = Path.Combine(licenseFolder, fileName + StringTable.Get(5700));
            if (File.Exists(licensePath))
            {
                string content = string.Empty;
                using (StreamReader reader = File.OpenText(licensePath))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        content = content + line;
                    }
                }
                licenseData = CryptoHelper.Decrypt(content);
            }
            ProductActivator.LicenseInfo result = null;
            if (!string.IsNullOrEmpty(licenseData))
            {
                result = new ProductActivator.LicenseInfo(licenseData);
            }
            return result;
        }
        /// <summary>
        /// Returns a freshly parsed license with Signature set to null; the files on disk stay
        /// unchanged.
        /// </summary>
        internal static ProductActivator.LicenseInfo LoadLicenseInfoWithoutSignature(string licenseFolder, string fileName)
        {
            ProductActivator.LicenseInfo licenseInfo = LoadLicenseInfo(licenseFolder, fileName);
            if (licenseInfo != null)
            {
                licenseInfo.Signature = null;
            }
            return licenseInfo;
        }
        /// <summary>
        /// Takes the physical address of the first interface reported as up, in the order
        /// GetAllNetworkInterfaces lists them. If no interface is up it returns an empty string,
        /// and an exception returns a fixed fallback string.
        /// </summary>
        private static string GetMacAddress()
        {
            string macAddress = string.Empty;
            try
            {
                NetworkInterface[] allInterfaces = NetworkInterface.GetAllNetworkInterfaces();
                NetworkInterface[] interfaces = allInterfaces;
                foreach (NetworkInterface networkInterface in interfaces)
                {
                    if (networkInterface.OperationalStatus == OperationalStatus.Up)
                    {
                        // PhysicalAddress.ToString gives hex digits with no separators, for
                        // example 001122334455.
                        macAddress = macAddress + networkInterface.GetPhysicalAddress().ToString();
                        break;
                    }
                }
            }
            catch
            {
                macAddress = StringTable.Get(5849);
            }
            return macAddress;
        }
        /// <summary>
        /// Returns the named property of the first WMI instance of the named class whose value is
        /// non-null, or an empty string when none has one. WMI errors propagate to GetMachineId.
        /// </summary>
        private static string GetHardwareSerial()
        {
            string result = string.Empty;
            ManagementClass managementClass = new ManagementClass(StringTable.Get(5868));
            ManagementObjectCollection instances = managementClass.GetInstances();
            foreach (ManagementObject instance in instances)
            {
                PropertyData property = instance.Properties[StringTable.Get(5899)];
                if (property != null && property.Value != null)
                {
                    result = instance.Properties[StringTable.Get(5899)].Value.ToString();
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Uses the hardware serial when available; otherwise the MD5 of the MAC address's ASCII
        /// bytes, which stays the same as long as the same interface is found up. An empty MAC
        /// still hashes to a full-length id.
        /// </summary>
        private static string GetMachineId()
        {
            string machineId;
            try
            {
                machineId = GetHardwareSerial();
            }
            catch (Exception)
            {
                machineId = string.Empty; // WMI does not answer on Mono: fall back to the MAC address below
            }
            if (string.IsNullOrEmpty(machineId))
            {
                machineId = GetMacAddress();
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] bytes = new ASCIIEncoding().GetBytes(machineId);
                // SoapHexBinary renders the 16-byte hash as 32 uppercase hex digits.
                machineId = new SoapHexBinary(md5.ComputeHash(bytes)).ToString();
            }
            return machineId;
        }
        /// <summary>
        /// Joins two registry values from under HKLM: the product name with spaces turned into
        /// underscores, a separator, then the build number. When the key is absent it falls back to
        /// Environment.OSVersion.VersionString.
        /// </summary>
        private static string GetOsName()
        {
            string productName = string.Empty;
            string buildNumber = string.Empty;
            RegistryKey key = Registry.LocalMachine.OpenSubKey(StringTable.Get(5922));
            if (key != null)
            {
                productName = (string)key.GetValue(StringTable.Get(6011));
                buildNumber = (string)key.GetValue(StringTable.Get(6034));
                key.Close();
            }
            else
            {
                return Environment.OSVersion.VersionString;
            }
            return productName.Replace(' ', '_') + StringTable.Get(6063) + buildNumber;
        }
        /// <summary>
        /// Returns false when the reply lacks the signature field, or when the MAC address or
        /// machine id it carries differs from this machine's current values. A malformed reply or
        /// non-Base64 signature throws, and ParseServerResponse then tries the text as a number.
        /// </summary>
        private static bool VerifyServerResponse(string responseJson)
        {
            string publicKey = StringTable.Get(6066);
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            Dictionary<string, object> responseData = serializer.Deserialize<Dictionary<string, object>>(responseJson);
            if (!responseData.ContainsKey(StringTable.Get(3509)))
            {
                return false;
            }
            string signature = responseData[StringTable.Get(3509)].ToString();
            // The signature entry is removed before canonicalization, so the rebuilt text covers
            // only the remaining fields in the order the deserializer produced them.
            responseData.Remove(StringTable.Get(3509));
            string canonicalJson = BuildCanonicalJson(responseData);
            byte[] signatureBytes = Convert.FromBase64String(signature);
            System.Security.Cryptography.RSAParameters rsaParameters = PublicKeyStore.GetRsaParameters(publicKey);
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportParameters(rsaParameters);
                using (SHA256CryptoServiceProvider sha256 = new SHA256CryptoServiceProvider())
                {
                    rsa.VerifyData(Encoding.UTF8.GetBytes(canonicalJson), sha256, Convert.FromBase64String(signature));
                }
            }
            // GetMacAddress runs again here, so if a different interface is up than when the
            // request was sent, this check returns false.
            if (!responseData.ContainsKey(StringTable.Get(3263)) || responseData[StringTable.Get(3263)].ToString() != GetMacAddress())
            {
                return false;
            }
            if (!responseData.ContainsKey(StringTable.Get(3286)) || responseData[StringTable.Get(3286)].ToString() != GetMachineId())
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds the text by hand in the dictionary's enumeration order. Keys are wrapped in a
        /// delimiter, and string values are wrapped in the same delimiter with inner occurrences
        /// replaced. Other values use ToString, so numbers and booleans come out in .NET's own text
        /// form, for example True.
        /// </summary>
        private static string BuildCanonicalJson(Dictionary<string, object> values)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(StringTable.Get(6984));
            // isFirst keeps the separator from being written before the first entry.
            bool isFirst = true;
            foreach (KeyValuePair<string, object> pair in values)
            {
                if (!isFirst)
                {
                    builder.Append(StringTable.Get(6987));
                }
                isFirst = false;
                builder.Append(StringTable.Get(6990)).Append(pair.Key).Append(StringTable.Get(6993));
                if (pair.Value is string)
                {
                    builder.Append(StringTable.Get(6990)).Append(pair.Value.ToString().Replace(StringTable.Get(6990), StringTable.Get(6998))).Append(StringTable.Get(6990));
                    continue;
                }
                builder.Append(pair.Value.ToString());
            }
            builder.Append(StringTable.Get(7003));
            return builder.ToString();
        }
    }
}
