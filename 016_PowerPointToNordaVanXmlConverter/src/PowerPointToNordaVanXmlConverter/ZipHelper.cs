/*
 * Copies JPEG images out of a presentation package: it picks PNG entries under ppt/media/, reads
 * each one's relationship part, and writes every .jpeg target found there to savePath. With
 * slideIndex -1 all such PNGs are used; otherwise only the first whose name ends in slide<n>.png.
 * Entry names are compared in lower case but looked up with their stored spelling. Errors after
 * the archive opens are swallowed.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace AnimationConversion
{
    internal class PresentationArchiveExtractor
    {
        internal static void ExtractMatchingEntry(string zipPath, int slideIndex, string savePath)
        {
            // Created outside the try, so a missing or unreadable archive throws to the caller.
            ZipFile zip = new ZipFile(zipPath);
            try
            {
                List<String> entryNames = new List<String>();
                foreach (ZipEntry entry in zip)
                {
                    String entryName = entry.Name.ToLower();
                    if (slideIndex == -1)
                    {
                        if (entry.IsFile)
                        {
                            if (entryName.StartsWith("ppt/media/") && entryName.EndsWith(".png"))
                            {
                                entryNames.Add(entry.Name);
                            }
                        }
                    }
                    else
                    {
                        if (entry.IsFile)
                        {
                            if (entryName.StartsWith("ppt/media/"))
                            {
                                // For slideIndex 3 this matches names such as ppt/media/slide3.png
                                // and stops the scan at the first match; slide13.png does not
                                // match.
                                if (entryName.EndsWith("slide" + slideIndex.ToString() + ".png"))
                                {
                                    // The entry is a file
                                    entryNames.Add(entry.Name);
                                    break;
                                }
                            }
                        }
                    }
                }
                
                List<KeyValuePair<string, string>> saveTargetList = new List<KeyValuePair<string, string>>();

                foreach (string entryName in entryNames)
                {
                    ZipEntry entry = zip.GetEntry(entryName);

                    //insert _rels/ after the last slash position in the entry name and append ".rels"
                    string relsEntryName = entry.Name;
                    // Example: ppt/media/slide3.png becomes ppt/media/_rels/slide3.png.rels, the
                    // package convention for a part's relationships.
                    relsEntryName = relsEntryName.Insert(relsEntryName.LastIndexOf('/') + 1, "_rels/") + ".rels";

                    // Create an XML document reference
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.XmlResolver = null;
                    xmlDocument.PreserveWhitespace = true;

                    // Get entry's Stream
                    ZipEntry relationalFileEntry = zip.GetEntry(relsEntryName);
                    // A PNG without a relationship part contributes nothing.
                    if (relationalFileEntry != null)
                    {
                        Stream entryStream = zip.GetInputStream(relationalFileEntry);
                        xmlDocument.Load(entryStream);

                        XmlNamespaceManager xmlNsManager = new XmlNamespaceManager(xmlDocument.NameTable);
                        // XPath needs a prefix bound to the relationships namespace to match
                        // elements in it; the name top is local to this query.
                        xmlNsManager.AddNamespace("top", "http://schemas.openxmlformats.org/package/2006/relationships");


                        foreach (XmlNode node in xmlDocument.SelectNodes("//top:Relationship", xmlNsManager))
                        {
                            string target = node.Attributes.GetNamedItem("Target").Value;
                            // Only targets ending in .jpeg, in any letter case, are kept; .jpg and
                            // other types are ignored.
                            if (target.ToLower().EndsWith(".jpeg"))
                            {
                                // Relative targets such as ../media/x.jpeg are rewritten to the
                                // package entry name ppt/media/x.jpeg.
                                saveTargetList.Add(new KeyValuePair<string, string>(entry.Name, target.Replace("../media", "ppt/media")));
                            }
                        }
                    }
                }

                string directoryPath = System.IO.Path.GetDirectoryName(savePath);
                // Creates the output folder so File.Create below does not fail on a missing
                // directory.
                if (!Directory.Exists(directoryPath))
                {
                    DirectoryInfo dirInfo = Directory.CreateDirectory(directoryPath);
                }

                foreach (KeyValuePair<string, string> item in saveTargetList)
                {
                    ZipEntry saveEntry = zip.GetEntry(item.Value);
                    if (saveEntry != null)
                    {
                        Stream saveStream = zip.GetInputStream(saveEntry);
                        if (saveStream != null)
                        {

                            // Empty images are not written; File.Create replaces any existing file
                            // at savePath.
                            if (saveStream.Length > 0)
                            {
                                using (FileStream file = System.IO.File.Create(savePath))
                                {
                                    saveStream.Position = 0;
                                    saveStream.CopyTo(file);
                                }
                            }
                        }
                    }
                }
                zip.Close();
                zip = null;
            }
            catch { }
            return;
            
        }
    }
}
