/*
 * Reads bar-separated arguments from the raw command line, loads settings from an XML file, shows
 * a centered converter dialog and reports its result through the process exit code.
 */
using System;
using System.Windows.Forms;
using ZendaVik.PowerFlashPoint.PowerFlashPointInterface;

namespace PowerFlashPointExe
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Stays Cancel if anything before or inside the dialog throws, so a failed run ends
            // with exit code 0.
            DialogResult dialogResult = DialogResult.Cancel;

            try
            {
                string commands = Environment.CommandLine;
                // Element 0 is everything before the first bar, so the arguments start at index 1;
                // fewer than six pieces throws and is caught below.
                string[] arrCommandLine = commands.Split('|');

                string pfpSettingsFileName = arrCommandLine[1];
                string presentationPath = arrCommandLine[2];
                string outputFileName = arrCommandLine[3];
                bool demoVersion = bool.Parse(arrCommandLine[4]);
                PptToFlashConverter.OutPutType outType = (PptToFlashConverter.OutPutType)Enum.Parse(typeof(PptToFlashConverter.OutPutType), arrCommandLine[5]);
                
                PowerFlashPointSettings pfpSettings = new PowerFlashPointSettings();
                pfpSettings = (PowerFlashPointSettings)XmlHandler.DeSerializeAndLoadFromXml(pfpSettingsFileName, pfpSettings.GetType());

                PptToFlashConverter mtff = new PptToFlashConverter() { PresentationPath = presentationPath, PfpSettings = pfpSettings,DemoVersion = demoVersion,OutputFileName = outputFileName, OutputType = outType};

                mtff.StartPosition = FormStartPosition.CenterScreen;
                dialogResult = mtff.ShowDialog();

            }
            catch
            {

            }
            // Only an OK dialog result gives exit code 1.
            Environment.ExitCode = dialogResult == DialogResult.OK ? 1 : 0;
            Environment.Exit(Environment.ExitCode);

        }
    }
}
