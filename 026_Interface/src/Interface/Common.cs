using System;
using System.IO;
using Microsoft.Win32;

namespace ZendaVik.Html5Point.Interface
{
    class Common
    {
        public static string GetProductInstallPath()
        {
            string installPath = null;
            try
            {
                var regKeyProduct = Registry.LocalMachine.OpenSubKey((Is64BitOperatingSystem())
                                       ? Constants.ProductRegistryPath64Bit
                                       : Constants.ProductRegistryPath32Bit);
                if (regKeyProduct != null)
                {
                    installPath = regKeyProduct.GetValue("InstallFolder").ToString();
                    regKeyProduct.Close();
                 }
            }
            catch (Exception)
            {
            }
            return installPath;
        }

        public static string GetSdkInstallPath()
        {
            string installPath = null;
            try
            {
                var regKeyProduct = Registry.LocalMachine.OpenSubKey((Is64BitOperatingSystem())
                                       ? Constants.SdkRegistryPath64Bit
                                       : Constants.SdkRegistryPath32Bit);
                if (regKeyProduct != null)
                {
                    installPath = regKeyProduct.GetValue("InstallFolder").ToString();
                    regKeyProduct.Close();
                }
            }
            catch (Exception)
            {
            }
            return installPath;
        }

        /// <summary>
        /// Check whether the operating system is 64 bit or not.
        /// </summary>
        /// <returns></returns>
        public static bool Is64BitOperatingSystem()
        {
            return (IntPtr.Size == 8);            
        }

        public static bool CopySettingsXml()
        {
            var settingsXmlRelativePath = Path.Combine("HTML5Point", "SupportFiles", "Settings.xml");
            var settingXMLSourceFile = Path.Combine(GetProductInstallPath(), settingsXmlRelativePath);
            var settingXMLDestFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                                    Constants.ProductName);
            if (!Directory.Exists(settingXMLDestFolder))
            {
                try
                {
                    Directory.CreateDirectory(settingXMLDestFolder);
                }
                catch (Exception)
                {
                    return false;
                }
            }

            settingXMLDestFolder = Path.Combine(settingXMLDestFolder, GeneralConstants.SettingsXml);
            try
            {
                File.Copy(settingXMLSourceFile, settingXMLDestFolder, true);
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
