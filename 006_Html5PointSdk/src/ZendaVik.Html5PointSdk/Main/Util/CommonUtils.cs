/*
 * Locates product data folders from registry values and user profiles, checks activation codes
 * against the activation key with an MD5-based test, and wraps ProductActivator calls that
 * activate, deactivate and read license state. Several license methods build the same version
 * string from PRODUCT_VERSION, try the machine-wide install data folder first and fall back to the
 * current user's roaming AppData folder. The overloads that take an account name resolve it to a
 * SID and use that profile's folder instead. The file also manages a named mutex, launches a
 * helper executable, batch-resizes images in natural file-name order and builds random directory
 * names.
 */
#region Import Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Principal;
using Microsoft.Win32;
using System.IO;
using System.Reflection;
using ZendaVik.Utils.ProductActivator;
using ZendaVik.Log;
using System.Threading;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using System.Linq;

#endregion

namespace Activation
{
    internal class ProductActivationHelper
    {
        private static readonly LogHelper Log;

        /// <summary>
        /// Formatted with the invariant culture and passed as the version argument to every
        /// ProductActivator call, so all folders are read and written under the same version.
        /// </summary>
        private const int PRODUCT_VERSION = 1020;

        /// <summary>
        /// The path segments and the mutex name come from the Strings resource table; static field
        /// initializers run before the static constructor body, so they are set before Log is
        /// built.
        /// </summary>
        private static readonly string productSolvanexPath = Strings.Get(16436);
        private static readonly string productAssemblyName = Strings.Get(16464);
        private static readonly string productName = Strings.Get(16489);
        private static readonly string MUTEX_NAME = Strings.Get(19859);

        static ProductActivationHelper()
        {
            // Log is assigned twice here, and the logger built from the resource string on the
            // next line is the one that remains.
            Log = new LogHelper(MethodBase.GetCurrentMethod().DeclaringType.ToString());
            Log = new LogHelper(Strings.Get(19984));
        }

        /// <summary> the CurrentVersion registry sub key, under WOW6432Node on 64 bit processes
        ///</summary>
        internal static string GetSoftwareRegistryPath()
        {
            // IntPtr.Size is 8 in a 64-bit process, so any size other than 4 selects the
            // WOW6432Node path, which holds the 32-bit registry view.
            if (IntPtr.Size != 4)
            {
                return @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion";
            }
            else
            {
                return @"SOFTWARE\Microsoft\Windows\CurrentVersion";
            }
        }

        /// <summary> opens the CurrentVersion registry key of the local machine
        ///</summary>
        internal static RegistryKey OpenSoftwareRegistryKey()
        {
            var rootKey = Registry.LocalMachine;
            string subKey;
            if (IntPtr.Size != 4)
            {
                subKey = @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion";
            }
            else
            {
                subKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion";
            }
            // OpenSubKey opens the key read-only and returns null when it does not exist, which is
            // why callers test the result for null.
            return rootKey.OpenSubKey(subKey);
        }

        /// <summary>
        /// Returns the ProgramFilesDir value of the CurrentVersion key. It returns an empty string
        /// when the key cannot be opened and null when reading throws, for example when the value
        /// is absent and ToString is called on null.
        /// </summary>
        public static string ReadInstalledVersion()
        {
            if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug("GetMainProgramFilesDir {"); }
            String os = "";
            try
            {
                RegistryKey key = OpenSoftwareRegistryKey();
                if (null != key)
                {
                    os = key.GetValue("ProgramFilesDir").ToString();
                    key.Close();

                    if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug("GetProgramFilesDir found os: " + os); }

                    return os;
                }
            }
            catch
            {
                os = null;
            }
            return os;
        }

        /// <summary>
        /// Returns the CommonApplicationData value from the same CurrentVersion key. It returns
        /// null when the key is missing or any step throws, and the install, license and helper
        /// paths below are all built on this result.
        /// </summary>
        internal static string ReadInstallPath()
        {
            try
            {
                if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug("GetCommonAppDataFolder {"); }

                string regPath = GetSoftwareRegistryPath();

                var productFolderKey = Registry.LocalMachine.OpenSubKey(regPath);
                if (null != productFolderKey)
                {
                    var rootPath = productFolderKey.GetValue(@"CommonApplicationData").ToString();
                    productFolderKey.Close();

                    if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug("GetCommonAppDataFolder } Exists.. " + rootPath); }

                    return rootPath;
                }
            }
            catch
            {
                return null;
            }
            return null;
        }

        internal static string GetTempWorkFolder()
        {
            // Builds a path under the user's temp folder from two resource segments; nothing is
            // created on disk.
            return Path.Combine(Path.Combine(Path.GetTempPath(), productSolvanexPath), Strings.Get(16457));
        }

        internal static string GetInstallDataFolder()
        {
            // This is the machine-wide data folder that the license methods try first.
            return Path.Combine(Path.Combine(ReadInstallPath(), productSolvanexPath), productAssemblyName);
        }

        internal static string GetAppDataFolder()
        {
            // The per-user fallback folder: the roaming ApplicationData folder with productName
            // appended.
            return AppendProductFolder(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
        }

        /// <summary>
        /// </summary>
        /// <param name="applicationDataFolder"></param>
        /// <returns></returns>
        internal static string AppendProductFolder(string applicationDataFolder)
        {
            applicationDataFolder = Path.Combine(applicationDataFolder, productName);
            return applicationDataFolder;
        }

        internal static string GetUserDataFolder(string userName)
        {
            // Works in three steps: account name to SID, SID to profile folder through
            // ProfileList, then productName appended; it returns null if either of the first two
            // steps finds nothing.
            var sidUser = GetCurrentUserFromUserPathCarrier(userName);
            if (string.IsNullOrEmpty(sidUser))
            {
                return null;
            }
            var userFolder = GetProductFolderFromSid(sidUser);
            if (string.IsNullOrEmpty(userFolder))
            {
                return null;
            }
            userFolder = Path.Combine(userFolder, productName);
            return userFolder;
        }

        /// <summary>
        /// </summary>
        /// <param name="userPath"></param>
        /// <returns></returns>
        private static string GetCurrentUserFromUserPathCarrier(string userPath)
        {
            try
            {
                // NTAccount.Translate throws when the account cannot be mapped, and the catch
                // turns that into a null SID string.
                SecurityIdentifier sid = (SecurityIdentifier)new NTAccount(userPath).Translate(typeof(SecurityIdentifier));

                string u1 = sid.ToString();

                return u1;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="sidUserSpecificValue"></param>
        /// <returns></returns>
        private static string GetProductFolderFromSid(string sidUserSpecificValue)
        {
            // open the "Profile List" registry key
            string pathProfileUsers = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList";
            // Each subkey of ProfileList is named by a user's SID, so the loop searches for the
            // one that matches the requested SID.
            using (RegistryKey profileRegistryKey = Registry.LocalMachine.OpenSubKey(pathProfileUsers))
            {
                foreach (string keySid in profileRegistryKey.GetSubKeyNames())
                {
                    // Compared without regard to case, so a SID string that differs only in letter
                    // case still matches.
                    if (keySid.Equals(sidUserSpecificValue, StringComparison.OrdinalIgnoreCase))
                    {
                        // open the user-specific registry key
                        using (RegistryKey key = profileRegistryKey.OpenSubKey(keySid))
                        {
                            // retrieve the "ProfileImagePath" value
                            var profileImagePath = key.GetValue("ProfileImagePath") as string;
                            if (false == string.IsNullOrEmpty(profileImagePath))
                            {
                                // Combines the profile root with two resource segments;
                                // productName is appended later by the caller.
                                return Path.Combine(profileImagePath, Strings.Get(16662), Strings.Get(16677));
                            }
                        }
                    }
                }
            }

            // Reached when no profile key matches or the matching key has an empty or missing
            // ProfileImagePath.
            return null;
        }

        internal static string GetLicenseFilePath()
        {
            // Both license file paths share the install data folder and differ only in their last
            // two resource segments.
            return Path.Combine(Path.Combine(Path.Combine(Path.Combine(ReadInstallPath(), productSolvanexPath), productAssemblyName), Strings.Get(16692)), Strings.Get(16719));
        }

        internal static string GetSecondaryLicenseFilePath()
        {
            return Path.Combine(Path.Combine(Path.Combine(Path.Combine(ReadInstallPath(), productSolvanexPath), productAssemblyName), Strings.Get(16746)), Strings.Get(16779));
        }

        /// <summary>
        /// </summary>
        /// <param name="originPath"></param>
        /// <param name="targetPath"></param>
        internal static string CopyDirectoryFiles(string originPath, string targetPath)
        {
            // Copies only the top-level files of originPath, not its subfolders, and overwrites
            // files that already exist in the target; it returns targetPath unchanged.
            if (false == Directory.Exists(targetPath))
            {
                var dir = Directory.CreateDirectory(targetPath);
            }

            var directoryInfo = new DirectoryInfo(originPath);

            var files = directoryInfo.GetFiles();
            foreach (var file in files)
            {
                var outputFile = Path.Combine(targetPath, file.Name);
                file.CopyTo(outputFile, true);
            }

            return targetPath;
        }

        #region Methods

        /// <summary>
        /// Accepts codeToCheck only when its first 32 characters equal the uppercase MD5 hex of
        /// activationKey followed by a slice of versionCheckMask chosen by the key's character sum.
        /// A longer code is accepted only if ".SOV" follows those 32 characters.
        /// </summary>
        private static bool CheckCodeIntegrity1(string activationKey, string codeToCheck, string versionCheckMask)
        {
            if (Log.Logger.IsDebugEnabled)
            {
                Log.Logger.Debug("CheckCodeIntegrity1 {");
            }

            // Rejects null input, keys shorter than 5 characters and codes shorter than 32, which
            // is the length of an MD5 hex string.
            if (activationKey == null || activationKey.Length < 5 || codeToCheck == null || codeToCheck.Length < 32)
            {
                if (Log.Logger.IsDebugEnabled)
                {
                    Log.Logger.Debug("CheckCodeIntegrity() - Activation key is empty or its length is less than 5, or code to check is empty or its length is less then 32.");
                }
                return false;
            }

            // The text after character 32 must start with ".SOV". It is cut off before the hash
            // comparison, and any other suffix makes the check fail.
            if (codeToCheck.Length > 32)
            {
                if (Log.Logger.IsDebugEnabled)
                {
                    Log.Logger.Debug("CheckCodeIntegrity() - Code to check is longer than 34 chars. Extrapolate the part to check from it.");
                }
                if (codeToCheck.Substring(32, codeToCheck.Length - 32).StartsWith(".SOV"))
                {
                    if (Log.Logger.IsDebugEnabled)
                    {
                        Log.Logger.Debug("CheckCodeIntegrity() - Version number present. Remove it before check.");
                    }
                    codeToCheck = codeToCheck.Remove(32);
                }
                else
                {
                    if (Log.Logger.IsDebugEnabled)
                    {
                        Log.Logger.Debug("CheckCodeIntegrity() - Version number not present. Can't check. Returning False.");
                    }
                    return false;
                }
            }

            // Adds up the UTF-16 code values of the key, so "ABCDE" gives 65+66+67+68+69 = 335.
            int sommaCodiceAs = 0;
            foreach (char ch in activationKey.ToCharArray())
            {
                sommaCodiceAs += ch;
            }

            // Doubles the mask until it has at least 200 characters. After the fold below the sum
            // is at most 9999, so the start index (sum / 100) and the length (sum % 100) are each
            // at most 99 and the slice ends by index 198.
            while (versionCheckMask.Length < 200)
            {
                versionCheckMask += versionCheckMask;
            }

            // Folds the sum into four digits by adding its last digit to the rest, for example
            // 12345 becomes 1234 + 5 = 1239; smaller sums are left as they are.
            while (sommaCodiceAs > 9999)
            {
                sommaCodiceAs = sommaCodiceAs / 10 + sommaCodiceAs % 10;
            }

            //Stringa di controllo
            string controlString = versionCheckMask.Substring(sommaCodiceAs / 100, sommaCodiceAs % 100);

            // For the sum 335 the control string is the 35 characters of the mask starting at
            // index 3. The comparison is exact and case-sensitive against the uppercased hash.
            if ((CalcolaMD5(activationKey + controlString).ToUpper()) != codeToCheck)
            {
                if (Log.Logger.IsDebugEnabled)
                {
                    Log.Logger.Debug("CheckCodeIntegrity() - Code to check not valid. Returning False.");
                }
                return false;
            }
            return true;
        }

        // Calcola l'MD5 di una stringa
        private static string CalcolaMD5(string text)
        {
            if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug("CalcolaMD5 {"); }

            // Encoding.Default depends on the runtime and the system code page, so keys with
            // non-ASCII characters can hash differently on different machines.
            byte[] md5 = System.Security.Cryptography.MD5.Create().ComputeHash(
                                System.Text.Encoding.Default.GetBytes(text));

            System.Text.StringBuilder ris = new System.Text.StringBuilder();

            for (int i = 0; i < md5.Length; i++)
            {
                // "X2" writes each byte as two uppercase hex digits, so the 16-byte digest becomes
                // 32 characters.
                ris.Append(md5[i].ToString("X2"));
            }

            if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug("}"); }

            return ris.ToString();
        }

        #endregion

        /// <summary>
        /// </summary>
        /// <param name="activationCode"></param>
        /// <returns></returns>
        internal static string ExtractLicenseSuffix(string activationCode)
        {
            if (Log.Logger.IsDebugEnabled)
            {
                Log.Logger.Debug("GetSovToken1");
            }

            string retCode = string.Empty;
            // Returns the text after the first 32 characters, for example ".SOV..." in full, but
            // only when it starts with ".SOV"; any other code gives an empty string.
            if (activationCode.Length > 32) // remove version
            {
                retCode = activationCode.Substring(32, activationCode.Length - 32);
                if (false == retCode.StartsWith(".SOV"))
                {
                    retCode = string.Empty;
                }
            }

            if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug("GetSovToken1"); }

            return retCode;
        }

        internal static ResultCode GetLicenseState(string activationKey, string activationCode)
        {
            if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug(Strings.Get(17675)); }

            // Tries the first mask and then the second: a match with the first gives Secondary, a
            // match with only the second gives Primary, and no match gives Tertiary.
            ResultCode ret = ResultCode.Tertiary;
            if (CheckCodeIntegrity1(activationKey, activationCode, Strings.Get(17728)))
            {
                ret = ResultCode.Secondary;
            }
            else if (CheckCodeIntegrity1(activationKey, activationCode, Strings.Get(18268)))
            {
                ret = ResultCode.Primary;
            }

            return ret;
        }

        /// <summary> verify if the product is activated in the install data folder or in the user data folder
        /// </summary>
        /// <returns></returns>
        internal static bool IsProductActivated()
        {
            if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug("CheckIsActivated {"); }
            String version = PRODUCT_VERSION.ToString(System.Globalization.CultureInfo.InvariantCulture); // vers 1020

            // The install data folder is tried first, and the per-user AppData folder only when
            // the first check fails.
            var isActivated = ProductActivator.CheckIsActivated(GetInstallDataFolder(), productName, version);

            if (false == isActivated)
            {
                isActivated = ProductActivator.CheckIsActivated(GetAppDataFolder(), productName, version);
            }

            if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug(Strings.Get(18729) + isActivated.ToString()); }

            return isActivated;
        }

        /// <summary>
        /// </summary>
        /// <param name="sidUserAddend"></param>
        /// <returns></returns>
        internal static bool IsProductActivated(string sidUserAddend)
        {
            if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug("CheckIsActivated {"); }
            String version = PRODUCT_VERSION.ToString(System.Globalization.CultureInfo.InvariantCulture); // vers 1020

            // This overload checks only the profile folder of the named account and does not look
            // at the install data folder.
            var sidUser = GetCurrentUserFromUserPathCarrier(sidUserAddend);

            var isActivated = ProductActivator.CheckIsActivated(AppendProductFolder(GetProductFolderFromSid(sidUser)), productName, version);

            return isActivated;
        }

        /// <summary>
        /// Returns false, blocking the run, only for watermark calls that meet one of these cases:
        /// Secondary is reported and the code also checks out as Secondary, or the product is
        /// activated with a Full license or with a subscription whose status check succeeds. Every
        /// other case returns true.
        /// </summary>
        public static bool IsAllowedToRun(bool isFromWatermark, ResultCode resultCode, string activationKey, string activationCode)
        {
            if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug("CheckIsActivatedToWatermark {"); }

            bool ret = true;
            if (false == isFromWatermark)
            {
                return ret;
            }

            // When the caller reports Secondary, the code is checked again here, and the stored
            // license files are not consulted.
            if (resultCode == ResultCode.Secondary)
            {
                if (GetLicenseState(activationKey, activationCode) == ResultCode.Secondary)
                {
                    ret = false;
                }
                return ret;
            }

            if (false == IsProductActivated())
            {
                return ret;
            }

            String version = PRODUCT_VERSION.ToString(System.Globalization.CultureInfo.InvariantCulture); // vers 1020
            String productPath = GetInstallDataFolder();
            var licenseInfo = ProductActivator.GetLicenseInfoObject(productPath, productName, version);
            // Falls back to the AppData folder when the install data folder has no license info,
            // and productPath follows it so that the subscription check reads the same folder.
            if (null == licenseInfo)
            {
                productPath = GetAppDataFolder();
                licenseInfo = ProductActivator.GetLicenseInfoObject(productPath, productName, version);
            }

            if (licenseInfo.LicenseType == LicenseType.Subscription)
            {
                if (ProductActivator.CheckSubscriptionStatus(productPath, productName, version))
                {
                    ret = false;
                }
            }
            else if (licenseInfo.LicenseType == LicenseType.Full)
            {
                ret = false;
            }

            if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug(Strings.Get(18829) + (!ret).ToString()); }

            return ret;
        }

        /// <summary>
        /// Returns false when the product is not activated, or when it has a Full license or a
        /// subscription whose status check succeeds; any other activated license type returns true.
        /// </summary>
        public static bool IsLicenseExpired()
        {
            if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug(Strings.Get(18902)); }

            bool ret = true;
            if (false == IsProductActivated())
            {
                return !ret;
            }

            String version = PRODUCT_VERSION.ToString(System.Globalization.CultureInfo.InvariantCulture); // vers 1020
            String productPath = GetInstallDataFolder();
            var licenseInfo = ProductActivator.GetLicenseInfoObject(productPath, productName, version);
            // Unlike IsAllowedToRun, this method also switches to the AppData folder when the
            // install-folder license carries a non-empty SID.
            if (null == licenseInfo || false == string.IsNullOrEmpty(licenseInfo.SID))
            {
                productPath = GetAppDataFolder();
                licenseInfo = ProductActivator.GetLicenseInfoObject(productPath, productName, version);
            }

            if (LicenseType.Subscription == licenseInfo.LicenseType)
            {
                if (ProductActivator.CheckSubscriptionStatus(productPath, productName, version))
                {
                    ret = false;
                }
            }
            else if (licenseInfo.LicenseType == LicenseType.Full)
            {
                ret = false;
            }

            if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug(Strings.Get(18965) + (!ret).ToString()); }

            return ret;
        }

        /// <summary> get the license info, model with many props 
        /// </summary>
        /// <returns> NULL or a LicenseInfo
        /// </returns>
        public static LicenseInfo GetLicenseInfo()
        {
            // Returns the install-folder license info, or the AppData one if there is none, or
            // null if neither folder has any.
            if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug("CheckIsActivated {"); }
            String version = PRODUCT_VERSION.ToString(System.Globalization.CultureInfo.InvariantCulture); // vers 1020

            String productPath = GetInstallDataFolder();
            LicenseInfo licenseInfo = null;
            licenseInfo = ProductActivator.GetLicenseInfoObject(productPath, productName, version);
            if (null == licenseInfo)
            {
                licenseInfo = ProductActivator.GetLicenseInfoObject(GetAppDataFolder(), productName, version);
            }

            if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug("GetLicenseInfoObject } " + (licenseInfo == null ? null : licenseInfo.ToString()));  }

            return licenseInfo;
        }

        ///<summary>
        /// Return true if activated
        /// </summary>
        public static bool ActivateProduct(string activationKey, string email, string activationCode, bool isCurrentUserUnspecified = false)
        {
            if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug("ActivatePacket {"); }

            // Returns false without calling DoActivation when either folder already holds an
            // activation.
            if (IsProductActivated())
            {
                return false;
            }

            String version = PRODUCT_VERSION.ToString(System.Globalization.CultureInfo.InvariantCulture); // vers 1020
            String productPath = GetInstallDataFolder();
            String sidUser = "";

            // With the flag set, activation is written to the per-user AppData folder under the
            // process owner's SID and the folder is created if needed. Without it, the install
            // data folder is used with an empty SID.
            if (isCurrentUserUnspecified)
            {
                sidUser = GetCurrentOwnerSid();
                productPath = GetAppDataFolder();
                if (string.IsNullOrEmpty(productPath))
                {
                    throw new Exception("CommonUtils.ActivatePacket throw E1");
                }

                if (false == Directory.Exists(productPath))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(productPath);
                    }
                    catch (System.Exception)
                    {
                        throw new Exception("CommonUtils.ActivatePacket throw E2");
                    }
                }
            }

            // The result of DoActivation is returned as the activation result.
            var ret = ProductActivator.DoActivation(productPath, productName, version, activationKey, email, activationCode, sidUser);

            if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug("ActivatePacket finished " + ret.ToString()); }

            return ret;
        }

        ///<summary>
        /// Return true if activated
        /// </summary>
        public static bool ActivateProduct(string activationKey, string email, string activationCode, string sidUserAddend = "")
        {
            if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug("ActivatePacket {"); }

            // Only the named account's profile folder is checked for an existing activation.
            if (IsProductActivated(sidUserAddend))
            {
                return false;
            }

            String version = PRODUCT_VERSION.ToString(System.Globalization.CultureInfo.InvariantCulture); // vers "1020"
            // The SID resolved from the account name is stored with the activation, and the folder
            // is that profile's folder with productName appended.
            String sidUser = GetCurrentUserFromUserPathCarrier(sidUserAddend);

            String productPath = AppendProductFolder(GetProductFolderFromSid(sidUser));

            if (string.IsNullOrEmpty(productPath))
            {
                throw new Exception("CommonUtils.ActivatePacket throw E1");
            }

            if (false == Directory.Exists(productPath))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(productPath);
                }
                catch (System.Exception)
                {
                    throw new Exception("CommonUtils.ActivatePacket throw E2");
                }
            }

            var ret = ProductActivator.DoActivation(productPath, productName, version, activationKey, email, activationCode, sidUser);

            if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug("ActivatePacket finished " + ret.ToString()); }

            return ret;
        }

        /// <summary>
        /// </summary>
        /// <param name="activationCode"></param>
        /// <param name="isCurrentUserUnspecified"></param>
        /// <returns></returns>
        public static bool DeactivateProduct(string activationCode, bool isCurrentUserUnspecified = false)
        {
            if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug("DeactivatePacket {"); }
            // This overload refuses to deactivate unless either folder reports an activation.
            if (false == IsProductActivated())
            {
                return false;
            }

            String version = PRODUCT_VERSION.ToString(System.Globalization.CultureInfo.InvariantCulture); // vers 1020

            String productPath = GetInstallDataFolder();
            // The folder chosen here follows the flag alone, not the folder in which the
            // activation was found.
            if (isCurrentUserUnspecified)
            {
                productPath = GetAppDataFolder();
            }

            bool ret = ProductActivator.DoDeactivation(productPath, productName, version, activationCode);

            if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug("DeactivatePacket finished " + ret.ToString()); }

            return ret;
        }

        /// <summary> 
        /// </summary>
        /// <param name="activationCode"></param>
        /// <param name="sidUserAddend"></param>
        /// <returns></returns>
        public static bool DeactivateProduct(string activationCode, string sidUserAddend)
        {
            // Unlike the other overload, this one calls DoDeactivation on the profile folder
            // without checking activation first.
            if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug(Strings.Get(19650)); }

            String version = PRODUCT_VERSION.ToString(System.Globalization.CultureInfo.InvariantCulture); // vers 1020

            bool ret = ProductActivator.DoDeactivation(AppendProductFolder(GetProductFolderFromSid(GetCurrentUserFromUserPathCarrier(sidUserAddend))), productName, version, activationCode);

            if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug("DeactivatePacket finished " + ret.ToString()); }

            return ret;
        }

        /// <summary>
        /// </summary>
        /// <param name="activationCode"></param>
        /// <returns></returns>
        public static string ExtractLicenseField(string activationCode)
        {
            if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug("GetParseActivationCode {"); }

            string retCode = string.Empty;
            if (activationCode.Length > 32) // remove version
            {
                // Starts 9 characters after the last ".SOV", which skips the marker and the five
                // characters that follow it. A missing ".SOV" gives -1 + 9 = 8.
                var startIndex = activationCode.LastIndexOf(".SOV", StringComparison.Ordinal) + 9;
                // Despite its name, this is the end index, the position of the last "WIM.". For 32
                // characters followed by ".SOV12345XYZWIM." the start is 41, the end is 44 and the
                // result is "XYZ".
                var length = activationCode.LastIndexOf("WIM.", StringComparison.Ordinal);
                retCode = activationCode.Substring(startIndex, length - startIndex);
            }

            if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug("GetParseActivationCode finish:"); }

            return retCode;
        }

        /// <summary>
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        internal static string ReadFileOrValue(string path)
        {
            // The argument is treated as either a file path or a literal value: it is returned as
            // is when no such file exists, otherwise the file's text is returned.
            if (false == File.Exists(path))
            {
                return path;
            }
            var content = File.ReadAllText(path);
            return content;
        }

        /// <summary> releases the instance of the program
        /// </summary>
        internal static void ReleaseMutexAndLaunch()
        {
            Mutex mutex;

            try
            {
                // Opens the named mutex if another instance created it. ReleaseMutex throws unless
                // this thread owns it, and the empty catch ignores that as well as a missing
                // mutex.
                mutex = Mutex.OpenExisting(MUTEX_NAME);

                mutex.ReleaseMutex();
                mutex.Close();
            }
            catch
            {

            }

            // Creates the mutex and asks for initial ownership. The object is not kept, so
            // ownership lasts only as long as this thread and the handle live.
            mutex = new Mutex(true, MUTEX_NAME);

            if (Log.Logger.IsDebugEnabled) { Log.Logger.Debug("create mutex" + mutex.ToString()); }

            // The helper executable is expected in the install data folder, so this path needs
            // ReadInstallPath to return a value.
            var cancelExe = Path.Combine(Path.Combine(ReadInstallPath(), productSolvanexPath, productAssemblyName), @"kcca.exe");

            var process = new Process
            {
                StartInfo =
                {
                    FileName = cancelExe,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardOutput = false
                }
            };
            // Starts the process without a window and returns at once, without waiting for it to
            // exit.
            var asyncProc = process.Start();
        }

        /// <summary> releases the instance of the program
        /// </summary>
        internal static void ReleaseInstanceMutex()
        {
            try
            {
                // Releases the named mutex only if it exists and this thread owns it; the catch
                // ignores both failures.
                Mutex Mutexed = Mutex.OpenExisting(MUTEX_NAME);

                Mutexed.ReleaseMutex();
                Mutexed.Close();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Writes every file of filePathInput, in natural order, to filePathOutput as z_1, z_2 and
        /// so on, resizing images whose size differs from the target. Any exception, including an
        /// empty input folder or a file that is not an image, stops the loop and is ignored.
        /// </summary>
        internal static void ResizeImagesToFolder(string filePathInput, string filePathOutput, int imageWidth, int imageHeight)
        {
            try
            {
                if (false == Directory.Exists(filePathOutput))
                {
                    var dir = Directory.CreateDirectory(filePathOutput);
                }

                var filesCollection = Directory.GetFiles(filePathInput);

                // The natural sort makes "img2" come before "img10", so the output numbering
                // follows the numbers in the input file names.
                Array.Sort(filesCollection, new NaturalStringComparer());

                var numberIt = 1;
                // The first file's extension is given to every output file, whatever each input
                // file's own extension is.
                var ext = Path.GetExtension(filesCollection[0]);
                var prefixFaddes = "z_";

                foreach (var filepath in filesCollection)
                {
                    var outputFilepath = Path.Combine(filePathOutput, prefixFaddes + numberIt + ext);

                    using (var img = new Bitmap(filepath))
                    {
                        if (img.Width != imageWidth || img.Height != imageHeight)
                        {
                            using (var newImg = new Bitmap(imageWidth, imageHeight))
                            using (var gr = Graphics.FromImage(newImg))
                            {
                                // Keeps the source DPI so that the resized image reports the same
                                // resolution.
                                newImg.SetResolution(img.HorizontalResolution, img.VerticalResolution);

                                gr.SmoothingMode = SmoothingMode.AntiAlias;
                                gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                // Stretches the source over the whole target without keeping the
                                // aspect ratio.
                                gr.DrawImage(img, 0, 0, newImg.Width, newImg.Height);
                                newImg.Save(outputFilepath);
                            }
                        }
                        else
                        {
                            // Images already at the requested size are saved again under the new
                            // name and are not redrawn.
                            img.Save(outputFilepath);
                        }
                    }
                    ++numberIt;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// </summary>
        internal static string GenerateRandomShortName()
        {
            // The "N" format gives 32 hex digits without dashes.
            Guid guid = Guid.NewGuid();
            var guidString = guid.ToString("N");
            Random rand = new Random();
            // Random.Next excludes its upper bound, so r is between 1 and 26 and the five
            // characters taken always fit within the 32-character string.
            var r = rand.Next(1, guidString.Length - 5);
            guidString = guidString.Substring(r, 5);
            return guidString;
        }

        /// <summary>
        /// </summary>
        internal static string GetUniqueDirectory(string path)
        {
            // Tries a random five-character name and tries again each time that directory already
            // exists; it returns a path but does not create the directory.
            var randomPath = Path.Combine(path, GenerateRandomShortName());
            if (Directory.Exists(randomPath))
            {
                randomPath = GetUniqueDirectory(path);
            }

            return randomPath;
        }

        internal static string GetCurrentOwnerSid()
        {
            // Returns the SID of the owner of the current process token, which is used as the SID
            // of AppData activations.
            return WindowsIdentity.GetCurrent().Owner.ToString();
        }

        /// <summary>
        /// Orders strings by comparing, piece by piece, the matches of a resource regex, comparing
        /// numerically when both pieces parse as int and ordinally otherwise.
        /// </summary>
        public class NaturalStringComparer : IComparer<string>
        {
            public int Compare(string x, string y)
            {
                // If either argument is null, the ordinal comparer decides, and it puts null
                // before any string.
                if (x == null || y == null)
                {
                    return StringComparer.Ordinal.Compare(x, y);
                }

                // The regex is built again on every comparison, so each Compare call during a sort
                // pays that cost.
                var regex = new Regex(Strings.Get(29990));
                string[] xParts = regex.Matches(x).Cast<Match>().Select(m => m.Value).ToArray();
                string[] yParts = regex.Matches(y).Cast<Match>().Select(m => m.Value).ToArray();

                // Only pieces that differ are compared; equal pieces move the loop on to the next
                // pair.
                for (int i = 0; i < xParts.Length && i < yParts.Length; i++)
                {
                    if (xParts[i] != yParts[i])
                    {
                        int xNumber;
                        bool xIsNumber = int.TryParse(xParts[i], out xNumber);
                        int yNumber;
                        bool yIsNumber = int.TryParse(yParts[i], out yNumber);
                        // When both differing pieces are numbers they are compared as ints, so
                        // "10" sorts after "9". Otherwise they are compared ordinally, and digits
                        // come before letters.
                        if (xIsNumber & yIsNumber)
                        {
                            return xNumber.CompareTo(yNumber);
                        }
                        return StringComparer.Ordinal.Compare(xParts[i], yParts[i]);
                    }
                }

                // When one list of pieces is a prefix of the other, the shorter list sorts first.
                return xParts.Length.CompareTo(yParts.Length);
            }
        }
    }
}
