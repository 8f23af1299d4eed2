/*
 * Resolves where the SDK's files live: the install folder read from a local-machine registry key
 * chosen by process bitness, a log folder under the user's temp path, and the log config file
 * beneath the install folder. It also copies a folder's files.
 */
using System;
using System.Collections.Generic;

using Microsoft.Win32;
using System.IO;

namespace ZendaVik.Html5PointSdk
{
    class Common
    {
        public static string GetProductRegKey()
        {
            //Its a 64bit machine 
            //Its imp to check this
            if (IntPtr.Size != 4)
            {
                return Constants.ProductRegKey64Bit;
            }

            return Constants.ProductRegKey;
        }

        public static string GetInstallFolderPath()
        {
            try
            {
                string regPath = GetProductRegKey();


               RegistryKey mainKey = Registry.LocalMachine.OpenSubKey(regPath);

               if (mainKey != null)
               {
                   // If the key exists but has no InstallFolder value, GetValue returns null and
                   // ToString throws. The catch turns that, like any registry error, into a null
                   // result.
                   string installPath = mainKey.GetValue(Constants.RegValInstallFolder).ToString();

                   mainKey.Close();

                   return installPath;

               }

            }
            catch
            {
                return null;
            }

            // Reached when the product key is absent.
            return null;
        }

        public static string GetLogFolderPath()
        {
            // With a temp path of C:\Temp\ this gives C:\Temp\HTML5Point\Log. The folder is not
            // created here.
            string logPath = Path.Combine(Path.Combine(Path.GetTempPath(), Constants.FolderHtml5Point), Constants.FolderLog);

            return logPath;

        }

        public static string GetConLogConfigFilenameWithPath()
        {

            // Yields <install>\HTML5Point\SupportFiles\LogConfigFile\config.config. A null install
            // path makes Path.Combine throw ArgumentNullException.
            string logConfig = Path.Combine(Path.Combine(GetInstallFolderPath(), Constants.FolderHtml5Point), Constants.FolderSupportFiles);
            logConfig = Path.Combine(Path.Combine(logConfig, Constants.FolderLogConfigFile), Constants.Fileconfig);

            return logConfig;

        }

        public static string copyDirectory(string strSource, string strDestination)
        {
            if (!Directory.Exists(strDestination))
            {
                Directory.CreateDirectory(strDestination);
            }

            DirectoryInfo sourceDirectory = new DirectoryInfo(strSource);

            //Copy all the files & Replaces any files with the same name
            System.IO.FileInfo[] fileInfo = sourceDirectory.GetFiles();

            foreach (System.IO.FileInfo fiTemp in fileInfo)
            {
                fiTemp.CopyTo(Path.Combine(strDestination, fiTemp.Name), true);
            }

            return strDestination;
        }


    }
}
