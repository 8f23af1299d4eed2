/*
 * Entry point that runs a command-line conversion when arguments are present, and otherwise opens
 * the FormCreateXml window. CommandLineConversion parses flags into local values, then loads
 * Settings from an XML file or falls back to defaults carrying the converter's player path. It
 * checks the input and output paths and passes everything to Convert.ConvertPresentation, whose
 * result becomes the process exit code.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Converter.Settings;
using System.IO;

namespace Converter
{
    static class Program
    {

        #region Methods

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // Conversion using command line arguments.
            if (args.Length != 0)
            {
                // The returned value is the process exit code: 0 for success, 1 for failure or a
                // missing input file, and 2 for an empty slide range.
                return CommandLineConversion(args);
            }
            // Conversion using the GUI.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The GUI runs on the STA thread that Windows Forms requires, and this path always
            // exits with 0.
            Application.Run(new FormCreateXml());
            return 0;
        }
        /// <summary>
        /// Function that performs  command line conversion.
        /// </summary>
        /// <param name="args">Input command line arguments.</param>
        /// <returns>Integer indicating return code.</returns>
        static int CommandLineConversion(string[] args)
        {
            var retVal = 0;

            string inpath = "";
            string outpath = "";
            // Each array is a flag/value pair: index 0 holds the flag text once it has been seen,
            // and index 1 holds the value that followed it. This lets a flag given without a value
            // be told apart from one never given.
            string[] xmlPath = new string[2];
            string[] log = new string[2];
            string[] statusLog = new string[2];
            string[] warningsPath = new string[2];


            // Kept as raw text and interpreted only just before the call to ConvertPresentation.
            string fastConversion = "false";
            string disableMultiThread = "false";

            // -1 means no range, because ConvertPresentation applies a range only when both
            // indices are positive.
            int slideStartIndex = -1;
            int slideEndIndex = -1;
            string slideRanges = "";
            bool killIfDeactivated = false;

            try
            {
                // Parse the command line arguments.
                ParseCommandLineArguments(args, ref inpath, ref outpath, ref xmlPath, ref log, ref statusLog, ref fastConversion, ref disableMultiThread, ref warningsPath, ref slideStartIndex, ref slideEndIndex, ref slideRanges, ref killIfDeactivated);
            }
            catch (Exception ex)
            {
                // A parse error, such as a non-numeric -slidestartindex value, is printed and the
                // run continues with the values parsed before it.
                Console.WriteLine(ex.Message);
            }

            Settings.Settings settings = new Settings.Settings(); ;
            try
            {
                // The presence of the -xml flag, not of its value, selects the XML path. If
                // deserialization throws, the fallback in the catch block applies.
                if (!string.IsNullOrEmpty(xmlPath[0]))
                    settings = (Settings.Settings)settings.DeserializeObject(xmlPath[1], typeof(Settings.Settings));
                else
                {
                    // Default settings still need a player path, because UpdateConversionSettings
                    // clears Player when the path is empty.
                    settings.playerSettings = new Settings.Player();
                    settings.playerSettings.Path = Convert.GetDefaultPlayerPath();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // settings still refers to the fresh object here, since the failed assignment
                // never completed, so only the player path needs filling in.
                settings.playerSettings = new Settings.Player();
                settings.playerSettings.Path = Convert.GetDefaultPlayerPath();
            }

            // Returns 1 before any conversion when the input file is missing, which includes the
            // case where no input was given and inpath is empty.
            if (!System.IO.File.Exists(inpath))
            {
                Console.WriteLine("input file does not exist");
                retVal = 1;

                return retVal;
            }

            if (string.IsNullOrEmpty(outpath))
            {
                Console.WriteLine("output path is not specified");
                Console.WriteLine("Creating new output path at ");

                // The default output sits beside the input with the extension swapped, so
                // decks\talk.pptx becomes decks\talk.html.
                outpath = System.IO.Path.ChangeExtension(inpath, ".html");
                Console.WriteLine(outpath);
            }

            // A flag without a value only triggers a warning. ConvertPresentation then receives
            // null and keeps that log disabled.
            if (!string.IsNullOrEmpty(log[0]) && string.IsNullOrEmpty(log[1]))
            {
                Console.WriteLine("log file not specified");
            }

            if (!string.IsNullOrEmpty(statusLog[0]) && string.IsNullOrEmpty(statusLog[1]))
            {
                Console.WriteLine("statusLog file not specified");
            }

            try
            {
                Convert _convert = new Convert();
                // Call conversion.
                var dofastConversion = fastConversion.Trim().ToLower() != "false";
                var dodisableMultiThread = disableMultiThread.Trim().ToLower() == "true";
                retVal = _convert.ConvertPresentation(inpath, outpath, log[1], statusLog[1], settings, dofastConversion, dodisableMultiThread, warningsPath[1], slideStartIndex, slideEndIndex, slideRanges, killIfDeactivated);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // If ConvertPresentation throws, retVal still holds 0, because its assignment
                // never completed.
                return retVal;
            }

            return retVal;
        }
        /// <summary>
        /// Function to parse command line arguments.
        /// </summary>
        /// <param name="args">Array of input command line arguments.</param>
        /// <param name="inputPath">Path to Input presentation file to be converted.</param>
        /// <param name="outputPath">Path to location where html should be created.</param>
        /// <param name="xmlPath">Path to XML file containing style settings.</param>
        /// <param name="log">Path to log file.</param>
        /// <param name="statusLog">Path to status log file.</param>
        private static void ParseCommandLineArguments(string[] args, ref string inputPath, ref string outputPath, ref string[] xmlPath,
            ref string[] log, ref string[] statusLog, ref string fastConversion, ref string disableMultiThread,
            ref string[] warningsPath, ref int slideStartIndex, ref int slideEndIndex, ref string slideRanges,
            ref bool killIfDeactivated)
        {
            // Walks the arguments once, and each recognised flag consumes the following token as
            // its value. A flag in last position keeps its default, unrecognised tokens are
            // skipped, and matching is case-sensitive, so -Input is ignored.
            int totalArgs = args.Length;
            for (int i = 0; i < totalArgs; i++)
            {
                string arg = args[i];
                switch (arg)
                {
                    case "-input":
                        {
                            i++;
                            if (i < totalArgs)
                            {
                                inputPath = args[i];
                            }
                        }
                        break;
                    case "-output":
                        {
                            i++;
                            if (i < totalArgs)
                            {
                                outputPath = args[i];
                            }
                        }
                        break;
                    case "-xml":
                        {
                            // The flag itself is recorded even when no value follows, and that is
                            // what CommandLineConversion checks.
                            xmlPath[0] = arg;
                            i++;
                            if (i < totalArgs)
                            {
                                xmlPath[1] = args[i];
                            }
                        }
                        break;
                    case "-log":
                        {
                            log[0] = arg;
                            i++;
                            if (i < totalArgs)
                            {
                                log[1] = args[i];
                            }
                        }
                        break;
                    case "-statusLog":
                        {
                            statusLog[0] = arg;
                            i++;
                            if (i < totalArgs)
                            {
                                statusLog[1] = args[i];
                            }
                        }
                        break;
                    case "-disablemultithread":
                        {
                            i++;
                            if (i < totalArgs)
                            {
                                disableMultiThread = args[i];
                            }
                        }
                        break;
                    case "-warnings":
                        {
                            warningsPath[0] = arg;
                            i++;
                            if (i < totalArgs)
                            {
                                warningsPath[1] = args[i];
                            }
                        }
                        break;
                    case "-fastconvert":
                        {
                            i++;
                            if (i < totalArgs)
                            {
                                fastConversion = args[i];
                            }
                        }
                        break;
                    case "-slidestartindex":
                        {
                            i++;
                            if (i < totalArgs)
                            {
                                // int.Parse throws on non-numeric text, which ends parsing early;
                                // the caller prints the message and keeps the values set so far.
                                slideStartIndex = int.Parse(args[i]);
                            }
                        }
                        break;
                    case "-slideendindex":
                        {
                            i++;
                            if (i < totalArgs)
                            {
                                slideEndIndex = int.Parse(args[i]);
                            }
                        }
                        break;
                    case "-slideranges":
                        {
                            i++;
                            if (i < totalArgs)
                            {
                                slideRanges = args[i];
                            }
                        }
                        break;
                    case "-kill_if_deactivated":
                        {
                            i++;
                            if (i < totalArgs)
                            {
                                // Only the value true, in any letter case, enables the license
                                // check.
                                killIfDeactivated = "true" == args[i].ToLower();
                            }
                        }
                        break;
                }
            }
            // A lone argument that did not set an input is taken as the input path, so a single
            // argument talk.pptx becomes the input.
            if (args.Length == 1 && inputPath == "")
                inputPath = args[0];
        }
        #endregion methods
    }
}
