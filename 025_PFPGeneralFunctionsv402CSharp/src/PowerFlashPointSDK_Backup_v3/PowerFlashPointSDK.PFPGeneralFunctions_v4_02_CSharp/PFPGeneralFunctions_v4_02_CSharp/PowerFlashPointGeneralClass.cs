/*
 * Resolves the SDK install folder from the local-machine registry, derives its Temp subfolder from
 * it, and clears files from a folder; each method returns 0 whatever happens.
 */
using ZendaVik;
using ZendaVik.PowerFlashPointSDK;
using Microsoft.Win32;
using System.IO;
using ZendaVik.Utils.GeneralFunctions;

namespace ZendaVik.PowerFlashPointSDK.PFPGeneralFunctions
{
    public class PowerFlashPointGeneralClass
    {
        public static int GetInstallFolder(ref string installFolder)
        {
            int functionReturnValue = 0;
            
            Microsoft.Win32.RegistryKey RegistryHive = null;
            RegistryHive = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\ZendaVik\\PowerFlashPointSDK");

            if (RegistryHive != null)
            {
                // GetValue gives null when the InstallFolder value is absent, so the caller's
                // string can become null.
                installFolder = (string)RegistryHive.GetValue("InstallFolder");
            }
            else
            {
                // The key is missing here, so installFolder keeps whatever the caller passed in.
                ZendaVik.PowerFlashPointSdk.Common.PfpErrorMessages.ErrorMessages.RegistryHiveOpenFailed("GetInstallFolder");
            }
            return functionReturnValue;
        }

        public static int GetPFPTempFolder(ref string tempFolder)
        {
            int functionReturnValue = 0;
            // tempFolder starts as the install folder, so C:\SDK becomes C:\SDK\Temp after the
            // next two lines.
            GetInstallFolder(ref tempFolder);
            ZendaVik.Utils.GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref tempFolder);
            tempFolder = tempFolder + "Temp";
            return functionReturnValue;
        }

        public static int DeleteAllFilesInThisFolder(string folderPath)
        {
            int functionReturnValue = 0;
            
            string[] files = null;
            
            // Only files directly inside folderPath are listed, so subfolders and their contents
            // stay in place.
            files = Directory.GetFiles(folderPath);

            foreach (string file in files)
            {
                File.Delete(file);
            }
            return functionReturnValue;
        }

        
    }
}
