/*
 * Loads the narrator's dialog texts, then runs the main form as a single instance. Texts come from
 * AudioNarrator.dat in the folder named by the first command-line argument, or from the embedded
 * resource when that file is absent. A named mutex detects a running copy, and the loaded dialog
 * supplies the warning text.
 */
using System;
using System.Windows.Forms;
using GardaRia.DialogXmlWriter;
using System.Threading;
using System.IO;

namespace GardaRia
{
    static class Program
    {
        /// <summary>
        /// Set only when the external file is loaded; otherwise it stays empty.
        /// </summary>
        static string ProductName="";
        /// <summary>
        /// To Get Dialog Controls
        /// </summary>
        /// <param name="dialogName"></param>
        /// <returns></returns>
        static DialogsDialog GetDialogControls(string dialogName)
        {
            Dialogs dialog = null;
            string[] param= Environment.GetCommandLineArgs();
            string filePath="";
            try
            {
                // With no argument, filePath stays empty and the file is looked for in the current
                // directory.
                filePath = param[1];
            }
            catch(Exception ex){}

            string xmlPath = Path.Combine(filePath, "AudioNarrator.dat");
          

          
            if (File.Exists(xmlPath))
            {
                dialog = new Dialogs();

                dialog.InitializeFromXml(xmlPath);
                ProductName = dialog.Product;
            }
            else
            {
                dialog = new Dialogs("MelnevikAudioNarration");
            }
            // Null when no dialog has this name.
            return dialog[dialogName];
        }


        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            DialogsDialog DialogControls = GetDialogControls("FrmAudioNarration");
            bool createdNew;
            Mutex mutex = new Mutex(false,"AudioNarratorApp", out createdNew);
            if (!createdNew)  
            {
                MessageBox.Show(DialogControls["MsgAnotherInstant"].Text,ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new FrmAudioNarration(DialogControls, ProductName));
            }
            catch
            { }
            // Keeps the mutex reachable until Run returns, so the instance lock lasts for the
            // whole run.
            GC.KeepAlive(mutex);
        }
    }
}
