/*
 * Starts the narrator application by loading a Dialogs set from VideoNarrator.dat in the folder
 * given as the first command-line argument, or using a named default set. It then allows one
 * running instance via a named mutex before opening the main form with those dialogs and the
 * product name.
 */
using System;
using Html5PointVideoNarrator;
using GardaRia.DialogXmlWriter;
using System.Windows.Forms;
using System.IO;
using System.Threading;
namespace Html5PointVideoNarrator
{
    static class Program
    {
        private static string ProductName;
        private static Dialogs GetDialogControls()
        {
            Dialogs myControl;
            string[] commandLine = System.Environment.GetCommandLineArgs();
            string appPath = "";
            try
            {
               // Index 1 is the first argument after the executable path. Without it the exception
               // is swallowed and appPath stays empty, so the file name resolves against the
               // working directory.
               appPath =  commandLine[1];
            }
            catch (Exception)
            {
            }
            string DialogsPath = Path.Combine(appPath, "VideoNarrator" + ".dat");
            if (File.Exists(DialogsPath))
            {
                myControl = new Dialogs();
                myControl.InitializeFromXml(DialogsPath);
                ProductName = myControl.Product;
            }
            else
                myControl = new Dialogs("MelnevikVideoNarration");
            return myControl;
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {

            Dialogs myControl = GetDialogControls();
            bool createdNew;
            Mutex m = new Mutex(false, "VideoNarratorApp", out createdNew);
            // createdNew is false when another process already owns the mutex name.
            if (!createdNew)
            {

                MessageBox.Show(myControl["MsgAnotherInstant"].Text, ProductName, MessageBoxButtons.OK,
    MessageBoxIcon.Asterisk);
                return;
            }
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new FrmVideoNarration(myControl,ProductName));
            }
            catch { }
            // Keeps the mutex reachable until the form closes, so collection cannot release it
            // while the application runs.
            GC.KeepAlive(m);
        }
    }
}
