/*
 * Picks which slides of the source presentation to convert, and turns slides or their shapes into
 * image files through PowerPoint and the clipboard. CollectSlideIndexes walks the slides through
 * slideManager and fills slideNumbers and convertedSlideCount. The image methods copy content and
 * wait for automationService to see the clipboard change. CopyShapeRangeToFile and CopySlideToFile
 * then paste it back as a GIF and copy that picture, and SaveClipboardImage writes the clipboard
 * stream to disk. ExportSlideToFile instead pastes into a helper presentation kept in
 * activePresentation and takes the image from its saved file. Every clipboard step is retried up
 * to four times, 20 ms apart, and exceptions are swallowed.
 */
using AnimationConversion;
using ZendaVik.TelneRex;
using ZendaVik.Log;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Microsoft.Office.Interop.PowerPoint;
using System.Windows;
using System.Windows.Automation;
using AT = ATL_PPTAutomation;
using M = Microsoft.Office.Core;
using System.Windows.Threading;
using System.Threading;
using System.Runtime.InteropServices;
using ZendaVik.Utils;
using System.Globalization;
using Slide = Microsoft.Office.Interop.PowerPoint.Slide;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    /// <summary>
    /// Power Point XML Converter class
    /// </summary>
    public partial class XmlConverter
    {
        /// <summary>
        /// Collects the indexes of the slides to convert.
        /// </summary>
        /// <returns></returns>
        private bool CollectSlideIndexes()
        {
            if (logHelper.Logger.IsDebugEnabled)
            {
                logHelper.Logger.Debug(StringTable.ReadEncodedString(10780) + slideManager.TotalSlidesCount);
            }
            var slideCount = slideManager.TotalSlidesCount;

            // convertedSlideCount starts at 1 and rises once for each slide before SlideIndexStrat
            // that would itself be converted. It ends as the 1-based output position of the first
            // collected slide. For example, with SlideIndexStrat 4, slide 2 hidden and
            // IncludeHiddenSlide false, slides 1 and 3 are counted and it ends at 3.
            convertedSlideCount = 1;
            for (int i = 1; i <= slideCount; i++)
            {
                // Setting CurrentSlide makes slideManager.IsHidden refer to slide i, and the
                // manager is left on the last slide visited.
                slideManager.CurrentSlide = (short)i;
                // Slides before the start index are only counted, never collected, and
                // cancellation is not checked for them.
                if (i < SlideIndexStrat)
                {
                    if (!IncludeHiddenSlide)
                    {
                        // Any value other than msoFalse, not just msoTrue, is treated as hidden.
                        if (slideManager.IsHidden != (int)M.MsoTriState.msoFalse)
                        {
                            continue;
                        }
                    }
                    convertedSlideCount++;
                    continue;
                }

                // Cancellation is checked once per slide from the start index on; returning false
                // leaves whatever was already added in slideNumbers.
                if (cancelRequested)
                {
                    logHelper.Logger.Info(StringTable.ReadEncodedString(6284));
                    return false;
                }

                if (!IncludeHiddenSlide)
                {
                    if (slideManager.IsHidden != (int)M.MsoTriState.msoFalse)
                    {
                        if (logHelper.Logger.IsDebugEnabled)
                        {
                            logHelper.Logger.Debug(StringTable.ReadEncodedString(10823) + i);
                        }
                        continue;
                    }
                }
                // slideNumbers is appended to and not cleared here, so it keeps any earlier
                // contents plus the 1-based indexes of this run.
                slideNumbers.Add((short)i);
                // Collection stops at whichever comes first, MaximumSlidesToConvert collected
                // slides or reaching SlideIndexEnd; if neither happens the loop runs to the last
                // slide.
                if (slideNumbers.Count == MaximumSlidesToConvert || i == SlideIndexEnd)
                {
                    break;
                }
            }

            if (logHelper.Logger.IsDebugEnabled)
            {
                logHelper.Logger.Debug(StringTable.ReadEncodedString(8678));
            }
            return true;
        }

        /// <summary>
        /// Determines whether [is shape equation present on slide].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is shape equation present on slide]; otherwise, <c>false</c>.
        /// </returns>
        private bool ExportShapeEquationStatus()
        {
            // The lookup is keyed by shapeManager's current slide and current shape ID, both
            // formatted with the invariant culture so the strings do not depend on locale. Only a
            // result of exactly 1 counts as true.
            string intermediateXmlFilePath = System.IO.Path.Combine(ExportFolderPath, StringTable.ReadEncodedString(9978));
            return (shapeManager.get_ShapeEquationStatusFromInterMediateXML(intermediateXmlFilePath, shapeManager.CurrentSlide.ToString(CultureInfo.InvariantCulture), shapeManager.ID.ToString(CultureInfo.InvariantCulture)) == 1);
        }

        /// <summary>
        /// Gets the equation source image path.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        private string ResolveLinkedFilePath(string source)
        {
            string srcImgPath = source;
            bool retVal = true;
            // The path is tried as given first; only when no file exists there is its file name
            // looked for in LinkedFilesPath, so a missing "media/pic.png" becomes
            // Path.Combine(LinkedFilesPath, "pic.png").
            if (!File.Exists(srcImgPath))
            {
                srcImgPath = System.IO.Path.Combine(LinkedFilesPath, System.IO.Path.GetFileName(source));
                if (!File.Exists(srcImgPath))
                {
                    retVal = false;
                }
            }

            // When neither location has the file, the original source is returned unchanged, so
            // the result alone does not show whether a file was found.
            if (!retVal)
            {
                return source;
            }
            return srcImgPath;
        }

        /// <summary>
        /// Saves the shape as image on target presentation.
        /// </summary>
        /// <param name="slide">The slide.</param>
        /// <param name="targetImageFilePath">The target image file path.</param>
        /// <returns></returns>
        private bool CopyAllShapesToFile(Microsoft.Office.Interop.PowerPoint.Slide slide, string targetImageFilePath)
        {
            // Up to four attempts are made (retryCount 1 to 4), with a 20 ms pause after each
            // failed one; an exception inside an attempt only counts as a failure.
            int retryCount = 1;
            int numberOfRetries = 4;
            do
            {
                //UI Thread may throw if this isn't available
                try
                {
                    // The clipboard is cleared and automationService refreshed before the copy, so
                    // the change WaitForChange waits for is the one this copy makes.
                    System.Windows.Clipboard.Clear();
                    automationService.RefreshState();

                    // Range() with no argument takes every shape on the slide, so the clipboard
                    // gets all of them together.
                    slide.Shapes.Range().Copy();

                    if (automationService.WaitForChange(20, 100))
                    {
                        // Once the copy is seen, SaveClipboardImage's result is returned as is; a
                        // failed save does not start another copy attempt.
                        return SaveClipboardImage(targetImageFilePath);
                    }
                }
                catch (Exception)
                {
                }
                System.Threading.Thread.Sleep(20);
                retryCount++;
            } while (retryCount <= numberOfRetries);
            return false;
        }

        /// <summary>
        /// Saves the shape as image on slide,
        /// </summary>
        /// <param name="slide">The slide.</param>
        /// <param name="targetImageFilePath">The target image file path.</param>
        /// <returns></returns>
        private bool CopyShapeRangeToFile(Microsoft.Office.Interop.PowerPoint.Slide slide, string targetImageFilePath)
        {
            // Works like CopyAllShapesToFile but renders through a GIF. The copied shapes are
            // pasted back onto the same slide as a picture, and that picture is copied, so the
            // clipboard ends up holding the rendered image rather than the shapes.
            int retryCount = 1;
            int numberOfRetries = 4;
            do
            {
                //UI Thread may throw if this isn't available
                try
                {
                    System.Windows.Clipboard.Clear();
                    automationService.RefreshState();

                    slide.Shapes.Range().Copy();

                    if (automationService.WaitForChange(20, 100))
                    {
                        // Each of the up to four outer copies gets up to four paste attempts, so
                        // the paste can be tried as many as 16 times before false is returned.
                        int innerRetryCount = 1;
                        int innerNumberOfRetries = 4;
                        do
                        {
                            //UI Thread may throw if this isn't available
                            try
                            {
                                if (slide != null)
                                {
                                    if (slide.Shapes != null)
                                    {
                                        // The GIF paste adds a new picture shape to the source
                                        // slide; it is deleted below once its copy has reached the
                                        // clipboard.
                                        ShapeRange r = slide.Shapes.PasteSpecial(PpPasteDataType.ppPasteGIF, M.MsoTriState.msoFalse, "", 0, "",
                                            M.MsoTriState.msoFalse);
                                        System.Windows.Clipboard.Clear();
                                        automationService.RefreshState();

                                        r.Copy();
                                        if (automationService.WaitForChange(20, 100))
                                        {
                                            // The picture is deleted and released before the save,
                                            // which reads only from the clipboard, so the slide is
                                            // back to its own shapes when the image is written.
                                            r.Delete();
                                            Marshal.FinalReleaseComObject(r);
                                            return SaveClipboardImage(targetImageFilePath);
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                            System.Threading.Thread.Sleep(20);
                            innerRetryCount++;
                        } while (innerRetryCount <= innerNumberOfRetries);
                    }
                }
                catch (Exception)
                {
                }
                System.Threading.Thread.Sleep(20);
                retryCount++;
            } while (retryCount <= numberOfRetries);
            return false;
        }
        /// <summary>
        /// Saves the slide as image on target presentation.
        /// </summary>
        /// <param name="slideNo">The slide no.</param>
        /// <param name="targetImageFilePath">The target image file path.</param>
        /// <returns></returns>
        private bool ExportSlideToFile(int slideNo, string targetImageFilePath)
        {
            // The helper presentation is created once and reused by later calls. It has no window,
            // one blank slide and the page size given by SlideHeight and SlideWidth, and it is
            // saved beside the source presentation under a fixed name kept in sourceFilePath.
            if (activePresentation == null)
            {
                activePresentation = pptApplication.Presentations.Add(M.MsoTriState.msoFalse);
                //Create new presentation
                activePresentation.PageSetup.SlideHeight = SlideHeight;
                activePresentation.PageSetup.SlideWidth = SlideWidth;
                Microsoft.Office.Interop.PowerPoint.Slide blankSlide = activePresentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
                sourceFilePath = System.IO.Path.Combine(presentation.Path, StringTable.ReadEncodedString(10965));
                activePresentation.SaveAs(sourceFilePath, PpSaveAsFileType.ppSaveAsDefault, M.MsoTriState.msoTriStateMixed);
            }
            // slideNo is a 1-based index into the source presentation; the paste always goes onto
            // the helper's single slide.
            Slide slide = presentation.Slides[slideNo];

            Slide targetSlide = activePresentation.Slides[1];
            int retryCount = 1;
            int numberOfRetries = 4;
            do
            {
                //UI Thread may throw if this isn't available
                try
                {
                    System.Windows.Clipboard.Clear();
                    automationService.RefreshState();

                    // The whole slide is copied, not its shapes, so the pasted GIF renders the
                    // entire slide.
                    slide.Copy();
                    if (automationService.WaitForChange(20, 100))
                    {
                        int innerRetryCount = 1;
                        int innerNumberOfRetries = 4;
                        do
                        {
                            //UI Thread may throw if this isn't available
                            try
                            {
                                if (targetSlide != null)
                                {
                                    if (targetSlide.Shapes != null)
                                    {
                                        ShapeRange r = targetSlide.Shapes.PasteSpecial(PpPasteDataType.ppPasteGIF, M.MsoTriState.msoFalse, "", 0, "",
                                            M.MsoTriState.msoFalse);

                                        // The helper is saved first because ExtractMatchingEntry
                                        // is given the file path rather than the open
                                        // presentation, so the pasted picture must already be on
                                        // disk.
                                        activePresentation.Save();
                                        PresentationArchiveExtractor.ExtractMatchingEntry(sourceFilePath, 1, targetImageFilePath);
                                        // Afterwards the picture is deleted and the helper saved
                                        // again, leaving its slide empty for the next call. The
                                        // source and target slide references are released, so each
                                        // call fetches them anew.
                                        r.Delete();
                                        Marshal.FinalReleaseComObject(r);
                                        Marshal.FinalReleaseComObject(slide);
                                        Marshal.FinalReleaseComObject(targetSlide);
                                        activePresentation.Save();
                                        return true;
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                            System.Threading.Thread.Sleep(20);
                            innerRetryCount++;
                        } while (innerRetryCount <= innerNumberOfRetries);
                    }
                }
                catch (Exception)
                {
                }
                System.Threading.Thread.Sleep(20);
                retryCount++;
            } while (retryCount <= numberOfRetries);
            return false;
        }

        /// <summary>
        /// Saves the shape as image on target presentation using paste special.
        /// </summary>
        /// <param name="targetImageFilePath">The target image file path.</param>
        /// <param name="src">The source slide.</param>
        /// <returns></returns>
        private bool CopySlideToFile(string targetImageFilePath, Microsoft.Office.Interop.PowerPoint.Slide src)
        {
            // Copies the whole source slide, pastes it back onto that same slide as a GIF picture,
            // copies the picture and saves it from the clipboard. Retries follow
            // CopyShapeRangeToFile: up to four copies with up to four paste attempts each.
            int retryCount = 1;
            int numberOfRetries = 4;
            do
            {
                //UI Thread may throw if this isn't available
                try
                {
                    System.Windows.Clipboard.Clear();
                    automationService.RefreshState();

                    src.Copy();
                    if (automationService.WaitForChange(20, 100))
                    {
                        int innerRetryCount = 1;
                        int innerNumberOfRetries = 4;
                        do
                        {
                            //UI Thread may throw if this isn't available
                            try
                            {
                                if (src != null)
                                {
                                    if (src.Shapes != null)
                                    {
                                        ShapeRange r = src.Shapes.PasteSpecial(PpPasteDataType.ppPasteGIF, M.MsoTriState.msoFalse, "", 0, "",
                                            M.MsoTriState.msoFalse);
                                        System.Windows.Clipboard.Clear();
                                        automationService.RefreshState();
                                        r.Copy();
                                        if (automationService.WaitForChange(20, 100))
                                        {
                                            // The temporary picture is removed from the source
                                            // slide before the save, so the slide keeps its
                                            // original content.
                                            r.Delete();
                                            int d = Marshal.FinalReleaseComObject(r);
                                            return SaveClipboardImage(targetImageFilePath);
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                            System.Threading.Thread.Sleep(20);
                            innerRetryCount++;
                        } while (innerRetryCount <= innerNumberOfRetries);
                    }
                }
                catch (Exception)
                {
                }
                System.Threading.Thread.Sleep(20);
                retryCount++;
            } while (retryCount <= numberOfRetries);
            return false;
        }

        /// <summary>
        /// Saves the clipboard image to file.
        /// </summary>
        /// <param name="targetImageFilePath">The target image file path.</param>
        /// <returns></returns>
        private bool SaveClipboardImage(string targetImageFilePath)
        {
            // Up to four clipboard reads are tried, 20 ms apart. A missing format, a null stream
            // or any exception, such as a failed cast to MemoryStream or a file error, counts as a
            // failed read.
            int retryCount = 1;
            int numberOfRetries = 4;
            do
            {
                //UI Thread may throw if this isn't available
                try
                {
                    System.Windows.IDataObject data = System.Windows.Clipboard.GetDataObject();
                    // Only the one fixed clipboard format is read, and its data must come back as
                    // a MemoryStream.
                    if (data.GetDataPresent(StringTable.ReadEncodedString(10992)))
                    {
                        System.IO.MemoryStream stream = (System.IO.MemoryStream)data.GetData(StringTable.ReadEncodedString(10992));

                        if (stream != null)
                        {
                            // FileMode.Create overwrites any existing file at the target path.
                            System.IO.FileStream fileStream = new System.IO.FileStream(targetImageFilePath, System.IO.FileMode.Create);
                            // The stream is copied from its current position to its end.
                            stream.CopyTo(fileStream);
                            fileStream.Close();
                            stream.Close();
                            stream.Dispose();
                            stream = null;
                            return true;
                        }
                    }
                }
                catch (Exception)
                {
                }
                System.Threading.Thread.Sleep(20);
                retryCount++;
            } while (retryCount <= numberOfRetries);
            return false;
        }
    }
}
