using System.IO;
using Microsoft.Win32;
using ZendaVik.Utils.GeneralFunctions;
using ZendaVik.PowerFlashPointSdk.Common.PfpErrorMessages;
using ZendaVik.PowerFlashPointSdk.Common.PfpConstants;


namespace ZendaVik.PowerFlashPointSdk.Common.PfpGeneralFunctions
{
    public class PowerFlashPointGeneralClass
    {
        public PowerFlashPointGeneralClass()
        {
        }
        public static int GetInstallFolder(ref string installFolder)
        {
            int returnValue = 0;

            RegistryKey key = Registry.LocalMachine.OpenSubKey(GeneralConstants.PfpRegistryPath);
            // one RegistryKey is equal to one folder.
            if (key != null)
            {
                installFolder = (string) key.GetValue(GeneralConstants.InstallPathValueName);
            }
            else
            {
                ErrorMessages.RegistryHiveOpenFailed("GetInstallFolder");
            }
            return returnValue;
        }
        /// <summary>
        /// Get the temporary folder of the PFP.
        /// </summary>
        /// <param name="tempFolder"></param>
        /// <returns></returns>
        public static int GetPFPTempFolder(ref string tempFolder)
        {
            int retValue = 0;
            GetInstallFolder(ref tempFolder);
            GeneralFunctions.AppendSlashIfNecessary(ref tempFolder);
            tempFolder += GeneralConstants.TempFolderName;
            return retValue;
        }
        /// <summary>
        /// Delete the files only in the given folder, not including subfolder
        /// </summary>
        /// <param name="folderPath">the folder path from which files are deleted</param>
        /// <returns></returns>
        public static int DeleteAllFilesInThisFolder(string folderPath)
        {
            int retValue = 0;
            string[] filesToBeDeleted = null;

            filesToBeDeleted = Directory.GetFiles(folderPath);
            foreach ( string fileName in filesToBeDeleted)
            {
                File.Delete(fileName);
            }
            return retValue;
        }
    }
}
