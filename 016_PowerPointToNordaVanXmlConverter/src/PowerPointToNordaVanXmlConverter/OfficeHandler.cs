/*
 * Runs a bundled pptx2xml.exe from the bin folder under tempFilesFolderPath and turns its output
 * into font descriptions and hyperlink regions. The tool is run in three ways: with -o to write an
 * embedded-font file list while printing a font list on standard output, with only the
 * presentation path to return raw text, and with -c to print slide and shape XML. Each method
 * catches all exceptions and returns whatever it has built so far, so callers get an empty or
 * partial result instead of an error.
 */
using ZendaVik.TelneRex;
using ZendaVik.WelteVo.Font;
using ZendaVik.PowerPointToNordaVanXmlConverter;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Xml;
using System.Xml.XPath;

namespace AnimationConversion
{
    internal class PdfToolRunner
    {
        /// <summary>
        /// Pairs the tool's font list from standard output with its file list in font.txt through a
        /// shared directory key, then reads each extracted font file to fill in real names and
        /// decoration; fonts that cannot be matched or read are left out.
        /// </summary>
        public static List<FontInfo2> ReadEmbeddedFonts(string tempFilesFolderPath, string pptxFilePath, string decompressedEmbeddedFonts)
        {
            List<FontInfo2> retPptxFontInfos = new List<FontInfo2>();
            try
            {
                // Must exist before the tool starts, as it is both the working directory and where
                // font.txt is written.
                System.IO.Directory.CreateDirectory(decompressedEmbeddedFonts);
                //Extract embedded fonts
                Process processExtractor = new Process();
                processExtractor.StartInfo.FileName = Path.Combine(tempFilesFolderPath, "bin", "pptx2xml.exe");
                processExtractor.StartInfo.UseShellExecute = false;
                processExtractor.StartInfo.CreateNoWindow = true;
                processExtractor.StartInfo.RedirectStandardOutput = true;
                processExtractor.StartInfo.WorkingDirectory = decompressedEmbeddedFonts;
                // For example, a presentation C:\in\a.pptx and folder D:\f give the arguments
                // "C:\in\a.pptx" -o "D:\f\font.txt".
                string arg = " \"" + pptxFilePath + "\" -o \"" + Path.Combine(decompressedEmbeddedFonts, "font") + ".txt" + "\"";
                processExtractor.StartInfo.Arguments = arg;
                processExtractor.Start();
                // Standard output is read to the end before WaitForExit so that a full output
                // buffer cannot block the child process while this thread waits.
                string output = processExtractor.StandardOutput.ReadToEnd();
                processExtractor.WaitForExit();


                //Scans embedded fonts list file 
                string[] dlmtr = new string[] { "\\" };
                string[] fileNames = System.IO.File.ReadAllLines(Path.Combine(decompressedEmbeddedFonts, "font.txt"));
                List<List<string>> pptxEmbedFiles = new List<List<string>>();
                // Each font.txt line is split on backslashes; the first part is the key matched
                // later and the third part is the extracted file name.
                foreach (string item in fileNames)
                {
                    string[] files = item.Split(dlmtr, StringSplitOptions.None);
                    pptxEmbedFiles.Add(files.ToList());
                }

                //Retrieves PowerPoint generation fonts list
                string[] fontsListDlmtr = new string[] { "Presentation embdedfont list" };
                // Index 1 is the text after the first marker; without the marker the lookup throws
                // and the outer catch returns an empty list.
                string fontsListData = output.Split(fontsListDlmtr, StringSplitOptions.None)[1];
                string[] lineDlmtr = new string[] { Environment.NewLine };
                string[] fontsListFob = fontsListData.Split(lineDlmtr, StringSplitOptions.None);
                foreach (string item in fontsListFob)
                {
                    try
                    {
                        string[] fontsListFonts = item.Split(dlmtr, StringSplitOptions.None);

                        // Only lines with exactly three backslash-separated parts are taken, which
                        // skips blank lines and other text.
                        if (fontsListFonts.Length == 3)
                        {
                            string targetFontDirectory = fontsListFonts[0];
                            string targetFontOrgName = fontsListFonts[1];

                            FontInfo2 pptxFontInfo = new FontInfo2();
                            // Drops everything up to the first plus sign, so "AAAAAA+Arial"
                            // becomes "Arial"; with no plus sign IndexOf gives -1 and the whole
                            // name is kept.
                            pptxFontInfo.FontName = targetFontOrgName.Substring(targetFontOrgName.IndexOf('+') + 1);
                            
                            // If no font.txt line has this key, Find returns null and the next
                            // line throws; the inner catch then skips just this font.
                            List<string> targetFonts = pptxEmbedFiles.Find(p => p[0] == targetFontDirectory);

                            //Retrieves file path to extracted embedded fonts
                            pptxFontInfo.FontFilePath = Path.Combine(decompressedEmbeddedFonts, targetFonts[2]);

                            //Retrieves font name

                            FontInfoReader fontReader = new FontInfoReader();
                            // A font is added to the result only when its file can be read.
                            if (fontReader.ReadInfo(pptxFontInfo.FontFilePath, FontInfo.Name))
                            {
                                pptxFontInfo.ActualFontName = fontReader.Name;
                                pptxFontInfo.Names = new List<string>();
                                pptxFontInfo.Names.AddRange(fontReader.Names);
                                // FullName is appended only when not already among the names, so
                                // it is not added twice.
                                if (!pptxFontInfo.Names.Contains(fontReader.FullName))
                                {
                                    pptxFontInfo.Names.Add(fontReader.FullName);
                                }
                                // Decoration is derived from the full name text.
                                pptxFontInfo.Decoration = (Decoration)FontInfoReader.GetDecorationFromString(fontReader.FullName);
                                retPptxFontInfos.Add(pptxFontInfo);
                            }
                            try
                            {
                                if ("MeiryoKe_Console" == pptxFontInfo.ActualFontName)
                                {
                                    using (PrivateFontCollection fc = new PrivateFontCollection())
                                    {
                                        fc.AddFontFile(pptxFontInfo.FontFilePath);
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                    catch { }
                }
            }
            catch { }
            return retPptxFontInfos;
        }

        /// <summary>
        /// Takes the presentation path first and the tool folder second, as
        /// XmlConvertInfoFromPptxInfo does, the reverse of ReadEmbeddedFonts. Returns the tool's
        /// standard output, or an empty string if starting or reading fails.
        /// </summary>
        public static string RunPdfInfoCommand(string pptxFilePath, string tempFilesFolderPath)
        {
            string retText = string.Empty;
            try
            {
                Process processExtractor = new Process();
                processExtractor.StartInfo.FileName = Path.Combine(tempFilesFolderPath, "bin", "pptx2xml.exe");
                processExtractor.StartInfo.UseShellExecute = false;
                processExtractor.StartInfo.CreateNoWindow = true;
                processExtractor.StartInfo.RedirectStandardOutput = true;
                string arg = " \"" + pptxFilePath + "\"";
                processExtractor.StartInfo.Arguments = arg;
                processExtractor.Start();
                retText = processExtractor.StandardOutput.ReadToEnd();
                processExtractor.WaitForExit();
            }
            catch { }
            return retText;
        }

        private static string XmlConvertInfoFromPptxInfo(string pptxFilePath, string tempFilesFolderPath)
        {
            string retText = string.Empty;
            try
            {
                Process processExtractor = new Process();
                processExtractor.StartInfo.FileName = Path.Combine(tempFilesFolderPath, "bin", "pptx2xml.exe");
                processExtractor.StartInfo.UseShellExecute = false;
                processExtractor.StartInfo.CreateNoWindow = true;
                processExtractor.StartInfo.RedirectStandardOutput = true;
                // The -c switch makes the tool print XML; ReadTextRegions reads its root's
                // children as slides and their children as shapes.
                string arg = " \"" + pptxFilePath + "\" -c";
                processExtractor.StartInfo.Arguments = arg;
                processExtractor.Start();
                retText = processExtractor.StandardOutput.ReadToEnd();
                processExtractor.WaitForExit();
            }
            catch { }
            return retText;
        }

        internal static List<SlideLink> ReadTextRegions(string tempFilesFolderPath, PdfPresentation presentation)
        {
            List<SlideLink> links = new List<SlideLink>();
            try
            {
                string contents = XmlConvertInfoFromPptxInfo(presentation.sourceName, tempFilesFolderPath);
                XmlDocument xd = new XmlDocument();
                // No resolver, so the parser fetches no external DTDs or entities named in the
                // tool's output.
                xd.XmlResolver = null;
                xd.LoadXml(contents);

                XmlElement root = xd.DocumentElement;
                if (root != null)
                {
                    // The XML child position slternum doubles as the index into
                    // presentation.slides, so both must list slides in the same order; an XML
                    // slide beyond that list throws and ends the scan through the outer catch,
                    // keeping links found so far.
                    for (int slternum = 0; slternum < root.ChildNodes.Count; ++slternum)
                    {
                        XmlNode slterNode = root.ChildNodes[slternum];
                        for (int shapenum = 0; shapenum < slterNode.ChildNodes.Count; ++shapenum)
                        {
                            XmlNode Ha = slterNode.ChildNodes[shapenum].Attributes.GetNamedItem("hlinkUri");
                            XmlNode Hb = slterNode.ChildNodes[shapenum].Attributes.GetNamedItem("Box");
                            if (Ha != null && Hb != null)
                            {
                                // Box holds left, top, right and bottom as invariant-culture
                                // floats; anything other than four parseable parts skips the
                                // shape.
                                string[] zhn = Hb.Value.Split(' ');
                                if (zhn.Length == 4)
                                {
                                    float nZhl;
                                    if (float.TryParse(zhn[0], System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out nZhl))
                                    {
                                        float nZht;
                                        if (float.TryParse(zhn[1], System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out nZht))
                                        {
                                            float nZhr;
                                            if (float.TryParse(zhn[2], System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out nZhr))
                                            {
                                                float nZhb;
                                                if (float.TryParse(zhn[3], System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out nZhb))
                                                {
                                                    if (Ha.Value.Length > 0)
                                                    {
                                                        if (Ha.Value.StartsWith("_ppaction://"))
                                                        {

                                                            NameValueCollection parameters =
                                                            HttpUtility.ParseQueryString(Ha.Value.Remove(0, "_ppaction://".Length));
                                                            string strPageIndex = parameters.Get("PointTarget");
                                                            string strId = parameters.Get("ID");
                                                            string strRel = parameters.Get("Rel");

                                                            int slideIndex = presentation.slides[slternum].SlideIndex;
                                                            SlideLink pptxLinkXml = new SlideLink(strPageIndex, strRel, strId, slideIndex);
                                                            // Edges become position and size: Box "10 20 110 70"
                                                            // gives x 10, y 20, width 100, height 50.
                                                            pptxLinkXml.Rectangle = new System.Drawing.RectangleF(nZhl, nZht, nZhr - nZhl, nZhb - nZht);
                                                            links.Add(pptxLinkXml);
                                                        }
                                                        else
                                                        {
                                                            SlideLink pptxLinkXml = new SlideLink(Ha.Value);
                                                            pptxLinkXml.Rectangle = new System.Drawing.RectangleF(nZhl, nZht, nZhr - nZhl, nZhb - nZht);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch { }
            return links;
        }
    }
}
