/*
 * Holds the folder, file, extension and registry names used to build SDK paths, plus a slide-count
 * limit. The fields are public static but not readonly, so any code in the assembly can reassign
 * them at run time.
 */
namespace ZendaVik.Html5PointSdk
{
    class Constants
    {
        public static string FolderHtml5Point = "HTML5Point";
        public static string FolderPptToPowerXml = "PPTToPowerXML";
        public static string FolderSupportFiles = "SupportFiles";
        public static string FolderLog = "Log";
        public static string FolderLogConfigFile = "LogConfigFile";
        public static string FolderPlayerName = "player";
        public static string FolderPlayerData = "Data";

        public static string FileExtensionHtml = ".html";
        public static string FileExtensionXml = ".xml";
        public static string FileExtensionPpt = ".ppt";
        public static string FileExtensionPptx = ".pptx";

        public static string Fileconfig = "config.config";
        public static string FilePlayerHtml = "player.html";
        public static string FileOutputHtml = "pres.html";

        /// <summary>
        /// Read through Common.GetProductRegKey, which takes the Wow6432Node form in a 64-bit
        /// process. Both paths are opened under HKEY_LOCAL_MACHINE.
        /// </summary>
        public static string ProductRegKey = "SOFTWARE\\ZendaVik\\HTML5PointSDK\\";
        public static string ProductRegKey64Bit = "SOFTWARE\\Wow6432Node\\ZendaVik\\HTML5PointSDK\\";
        public static string RegValInstallFolder = "InstallFolder";
        public static int MaxSlidesToBeConverted = 5;
    }
}
