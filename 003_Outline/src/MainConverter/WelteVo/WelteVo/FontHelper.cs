/*
 * Turns the font choices of a converted document into web font files. For each font family and
 * each style that is turned on, it looks up the source font, writes a renamed TrueType copy into
 * the HTML output folder, and then writes an Embedded OpenType copy beside it. FontHandler drives
 * the work: it calls FontCreator for the .ttf and then ConvertTtfToEot on the path FontCreator
 * returns, so each .eot is built from the file just written. Both output steps write into
 * Conversion.OutputHtmlFolder.
 */
using ZendaVik.TelneRex;
using ZendaVik.Log;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.IO;


namespace ZendaVik.WelteVo
{

    internal class FontHelper
    {
       #region Variables
        /// <summary>
        /// These hold the source font path and the written .ttf path for the style being handled.
        /// They are overwritten on every pass and carry a value only between the two calls of that
        /// pass.
        /// </summary>
        private string _pathReturnedFromXmlList;
        private string _pathReturnedFromFontCreator;
       
        private static readonly LogHelper LogHelper = new LogHelper(MethodBase.GetCurrentMethod().DeclaringType.ToString());
        #endregion
        /// <summary>
        /// Reads listFontDetails as groups of five: a family name followed by four flags for
        /// regular, bold, italic and bold italic, where only "t" turns a style on. The count must
        /// be a multiple of five. For example, ["Arial","t","f","t","f"] yields Arialr.ttf,
        /// Arialr.eot, Ariali.ttf and Ariali.eot.
        /// </summary>
        public void FontHandler(Fonts fonts, List<string> listFontDetails)
        {
            if (LogHelper.Logger.IsDebugEnabled) LogHelper.Logger.Info("FontHandler START");
            for (int i = 0; i < listFontDetails.Count; i = i + 5)
            {
                // j starts at 1 because offset 0 holds the family name. Each offset j maps to one
                // case below, and its flag sits at listFontDetails[i + j].
                for (int j = 1; j < 5; j++)
                {
                    if (LogHelper.Logger.IsDebugEnabled) LogHelper.Logger.Info("propertyIndex: " + j);
                    _pathReturnedFromXmlList = null;
                    switch (j)
                    {
                        case 1:
                            // Inside the switch, continue moves on to the next style of the same
                            // family. A style that is off, or that has no entry in fonts, is
                            // therefore skipped and produces no output.
                            if (listFontDetails[i + j] != "t")
                                continue;
                            ZendaVik.TelneRex.Font regularFont = fonts[listFontDetails[i], Decoration.Normal];
                            if (regularFont == null)
                                continue;
                            _pathReturnedFromXmlList = regularFont.FilePath;
                            _pathReturnedFromFontCreator = FontCreator(_pathReturnedFromXmlList,
                                    listFontDetails[i], "r");
                            ConvertTtfToEot(_pathReturnedFromFontCreator);
                            break;
                        case 2:
                            if (listFontDetails[i + j] != "t")
                                continue;
                            ZendaVik.TelneRex.Font boldFont = fonts[listFontDetails[i], Decoration.Bold];
                            if (boldFont == null)
                                continue;
                            _pathReturnedFromXmlList = boldFont.FilePath;
                            _pathReturnedFromFontCreator = FontCreator(_pathReturnedFromXmlList,
                                    listFontDetails[i], "b");
                            ConvertTtfToEot(_pathReturnedFromFontCreator);
                            break;
                        case 3:
                            if (listFontDetails[i + j] != "t") continue;
                            ZendaVik.TelneRex.Font italicFont = fonts[listFontDetails[i], Decoration.Italic];
                            if (italicFont == null)
                                continue;
                            _pathReturnedFromXmlList = italicFont.FilePath;
                            _pathReturnedFromFontCreator = FontCreator(_pathReturnedFromXmlList,
                                    listFontDetails[i], "i");
                            ConvertTtfToEot(_pathReturnedFromFontCreator);
                            break;
                        case 4:
                            if (listFontDetails[i + j] != "t")
                                continue;                           
                            ZendaVik.TelneRex.Font boldItalicFont = fonts[listFontDetails[i], Decoration.BoldItalic];
                            if (boldItalicFont == null)
                                continue;
                            _pathReturnedFromXmlList = boldItalicFont.FilePath;
                            _pathReturnedFromFontCreator = FontCreator(_pathReturnedFromXmlList,
                                    listFontDetails[i], "bi");
                            ConvertTtfToEot(_pathReturnedFromFontCreator);
                            break;
                        default:
                            break;
                    }
                }
            }
            if (LogHelper.Logger.IsDebugEnabled) LogHelper.Logger.Info("FontHandler END");
        }

        /// <summary>
        /// Builds the output name by removing spaces from the family name and appending the style
        /// suffix. For example, "Times New Roman" with "bi" gives TimesNewRomanbi.ttf in the output
        /// folder and the internal font name TimesNewRomanbi. Returns that .ttf path for the EOT
        /// step.
        /// </summary>
        private string FontCreator(string path, string name, string style)
        {
            if (LogHelper.Logger.IsDebugEnabled) LogHelper.Logger.Info("FontCreator start");
            string output = Path.Combine(Conversion.OutputHtmlFolder,
                                         name.Replace(" ", string.Empty) + style + ".ttf");
            string fontName = name.Replace(" ", string.Empty) + style;
            FontFileCreator fontFileCreator = new FontFileCreator();
            fontFileCreator.Createfont(path, output, fontName);
            if (LogHelper.Logger.IsDebugEnabled)
                LogHelper.Logger.Info("FontCreator end, return value is: " + output);
            return output;
        }

        private void ConvertTtfToEot(string fileName)
        {
            if (LogHelper.Logger.IsDebugEnabled) LogHelper.Logger.Info("ConvertTtfToEot START, " +
                "fileName: " + fileName);
            string name = Path.GetFileNameWithoutExtension(fileName);
            var process = new Process();
            // Debian's eot-utils (mkeot writes the EOT to its output) stands in for ttf2eot.exe.
            process.StartInfo.FileName = "mkeot";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardOutput = true;
            // The path is wrapped in quotes so that a folder name containing spaces reaches mkeot
            // as one argument.
            string inputFile = "\"" + fileName + "\"";
            string outputFile = Path.Combine(Conversion.OutputHtmlFolder, name + ".eot");
            process.StartInfo.Arguments = inputFile;
            process.Start();
            // The EOT bytes come from the child process's standard output and are copied into a
            // file with the same base name, so Arialr.ttf becomes Arialr.eot. The copy runs before
            // WaitForExit so the output pipe is drained and the child cannot stall on a full
            // buffer.
            using (FileStream eot = File.Create(outputFile))
                process.StandardOutput.BaseStream.CopyTo(eot);
            process.WaitForExit();
            if (LogHelper.Logger.IsDebugEnabled) LogHelper.Logger.Info("ConvertTtfToEot END");
        }
    }
}
