/*
 * Offers two static helpers: one finds the installation folder from the local-machine registry,
 * and one empties a folder of its files.
 */
using Microsoft.Win32;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace ZendaVik.PowerFlashPointSDK.ProductManagement
{
    [ComVisible(false)]
    class Common
    {
        public Common()
        {
        }

        /// <summary>
        /// Normalises the stored path so it always ends with a backslash; for example
        /// "C:\Apps\Tool" becomes "C:\Apps\Tool\".
        /// </summary>
        public static void GetPowerFlashPointInstallPath(ref string installFolder)
        {
            RegistryKey rkPowerFlashPoint = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ZendaVik\PowerFlashPoint");
            // If the key is missing, installFolder keeps whatever value the caller passed in.
            if (rkPowerFlashPoint != null)
            {
                // A missing value yields null here, and a value that is not a string throws
                // InvalidCastException.
                installFolder = (string)rkPowerFlashPoint.GetValue("InstallFolder");
                if (!string.IsNullOrEmpty(installFolder))
                {
                    string strLast = installFolder.Substring(installFolder.Length - 1);
                    if (strLast != @"\")
                        installFolder = installFolder + @"\";
                }
            }
        }

        /// <summary>
        /// Only top-level files are deleted, and subfolders are left alone; Directory.GetFiles
        /// throws if the folder does not exist.
        /// </summary>
        public static void DeleteAllFilesInThisFolder(string folderPath)
        {
            string[] filePaths;

            filePaths = Directory.GetFiles(folderPath);
            foreach (string filePath in filePaths)
            {
                // A file that cannot be deleted throws here and stops the loop, leaving later
                // files in place.
                System.IO.File.Delete(filePath);
            }
        }
    } // class
} // namespace
