using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using ZendaVik.PowerFlashPoint.PowerFlashPointInterface;

namespace PowerFlashPointAddin
{
    /// <summary>
    /// PowerPoint's part: the presentation is opened in PowerPoint (the stand-in), then the add-in's publish window is shown
    /// and, on OK, publishing starts.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: PowerFlashPointAddin deck.pptx [about]");
                return 1;
            }
            new Microsoft.Office.Interop.PowerPoint.Application().Presentations.Open(Path.GetFullPath(args[0]));
            var form = new FlashConverterForm
            {
                InstallFolder = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\ZendaVik\PowerFlashPoint", "InstallFolder", "")
            };
            if (args.Length > 1 && args[1] == "about")
                form.ShowAboutBox();
            else if (form.ShowDialog() == DialogResult.OK)
                form.StartPublishing();
            return 0;
        }
    }
}
