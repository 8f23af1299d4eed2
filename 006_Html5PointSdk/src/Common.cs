/*
 * Resolves filesystem locations for the SDK. The install folder is read from the local-machine
 * registry, under a key chosen by process bitness. The log-config path is built on top of that
 * install folder, while the log folder sits under the user's temp directory.
 * GetConLogConfigFilenameWithPath depends on GetInstallFolderPath, which in turn depends on
 * GetProductRegKey.
 */
using System.IO;

namespace ZendaVik.HTML5PointSDK
{
    internal class Common
    {
        public static string GetProductRegKey()
        {
            // A pointer size other than 4 bytes means a 64-bit process, which gets the Wow6432Node
            // key path instead of the plain one.
            if (4 != System.IntPtr.Size)
                return Constants.ProductRegKey64Bit;
            return Constants.ProductRegKey;
        }

        public static string GetInstallFolderPath()
        {
            try
            {
                string sRegKeyPath = GetProductRegKey();
                var regLocal = Microsoft.Win32.Registry.LocalMachine;

                var regKey = regLocal.OpenSubKey(sRegKeyPath);
                if (regKey != null)
                {
                    // If the InstallFolder value is absent, GetValue yields null and ToString
                    // throws; the catch below turns that into a null result.
                    string sInstallFolderPath = regKey.GetValue(Constants.RegValInstallFolder).ToString();
                    regKey.Close();
                    return sInstallFolderPath;
                }

            }
            catch
            {
                return null;
            }
            return null;
        }

        /// <summary>
        /// Gets the full path of log folder where log files are to be stored
        /// </summary>
        public static string GetLogFolderPath()
        {
            // Produces <temp>\HTML5Point\Log; the folder is only named here, not created.
            string sFolderLogFilesPath = Path.Combine(Path.Combine(Path.GetTempPath(), Constants.FolderHtml5Point),
                                                                    Constants.FolderLog);
            return sFolderLogFilesPath;
        }

        /// <summary>
        /// Gets log config file path from install folder
        /// </summary>
        public static string GetConLogConfigFilenameWithPath()
        {
            // A null install folder makes Path.Combine throw ArgumentNullException here; otherwise
            // the final result is <install>\HTML5Point\SupportFiles\LogConfigFile\config.config.
            string sConLogConfigFilenameWithPath = Path.Combine(Path.Combine(GetInstallFolderPath(), Constants.FolderHtml5Point),
                                                                            Constants.FolderSupportFiles);
            sConLogConfigFilenameWithPath = Path.Combine(Path.Combine(sConLogConfigFilenameWithPath, Constants.FolderLogConfigFile),
                                                                        Constants.Fileconfig);
            return sConLogConfigFilenameWithPath;
        }
    }
}
