/*
 * Writes the embedded free-version logo bitmap to the given path, deleting any existing file there
 * first, and saves it in the bitmap's own raw format.
 */
using ZendaVik.PowerPointToNordaVanXmlConverter;
using ZendaVik.Html5PointSdk.Warnings;
using ZendaVik.TelneRex;
using ZendaVik.WelteVo;
using ZendaVik.Utils;
using System.IO;
using ZendaVik.Log;
using ICSharpCode.SharpZipLib.Zip;

namespace Activation
{
    internal class LogoFileWriter
    {
        public static bool SaveLogo(string imageOutputPath)
        {
            if (File.Exists(imageOutputPath))
            {
                File.Delete(imageOutputPath);
            }

            ActivationResources.Html5FreeLogo.Save(
                imageOutputPath,
                ActivationResources.Html5FreeLogo.RawFormat);

            // Returns true only when the delete and save both finish, because any failure throws
            // instead of returning false.
            return true;
        }
    }
}
