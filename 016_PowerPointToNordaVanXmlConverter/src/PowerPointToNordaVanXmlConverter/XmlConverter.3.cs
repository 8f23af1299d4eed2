/*
 * Manages the COM automation helpers and the open source presentation, and prepares that
 * presentation before conversion. InitializeAutomation creates the slide and shape helpers and
 * attaches them to the presentation at outputFolder, adding PPTX helpers when officeVersion is
 * 12.0 or above. ReleaseAutomation detaches and releases them under the same version check.
 * PreProcessPresentation drops hidden slides, reads fonts from the unzipped package and applies
 * slide timings; when UseFontFromPdf is set it also runs FixFontSubstitutions. That method appends
 * temporary slide copies after the original slides, exports them to PDF, reads fonts and text
 * back, and then deletes everything past the original slide count.
 */
using ATL_PPTAutomation;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

using ICSharpCode.SharpZipLib.Zip;

using AnimationConversion;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    public partial class XmlConverter
    {
        /// <summary>
        /// Create objects used for communication
        /// </summary>
        private void InitializeAutomation()
        {
            if (logHelper.Logger.IsDebugEnabled)
            {
                logHelper.Logger.Debug(StringTable.ReadEncodedString(8833));
            }

            // Each helper must have StartAutomation called before AttachPresentation. slideManager
            // is also published through AutomationRegistry.SlideMgmt so that other code can reach
            // the same instance.
            slideManager = (SlideMgmt)ComServer.Create(StringTable.ReadEncodedString(15760), () => new SlideMgmtClass());
            slideManager.StartAutomation();
            slideManager.AttachPresentation(outputFolder);
            AutomationRegistry.SlideMgmt = slideManager;

            // shapeManager and layoutShapeMgmt are two separate instances created from the same
            // registration string, so each one holds its own attachment to the presentation.
            shapeManager = (IShapeMgmt4)(ShapeMgmt)ComServer.Create(StringTable.ReadEncodedString(15833), () => new ShapeMgmtClass());
            shapeManager.StartAutomation();
            shapeManager.AttachPresentation(outputFolder);

            layoutShapeMgmt = (IShapeMgmt4)(ShapeMgmt)ComServer.Create(StringTable.ReadEncodedString(15833), () => new ShapeMgmtClass());
            layoutShapeMgmt.StartAutomation();
            layoutShapeMgmt.AttachPresentation(outputFolder);

            // The PPTX helpers exist only for Office 12.0 or later. ReleaseAutomation repeats this
            // test, so officeVersion must not change between the two calls, or the release would
            // touch null helpers.
            if (officeVersion >= 12.0f)
            {
                pptxSlideManagement = (ATL_PPTXAutomation.SlideMgmt)ComServer.Create(StringTable.ReadEncodedString(15906), () => new ATL_PPTXAutomation.SlideMgmtClass());
                pptxSlideManagement.StartAutomation();
                pptxSlideManagement.AttachPresentation(outputFolder);

                pptxShapeManager = (ATL_PPTXAutomation.IShapeMgmt4)(ATL_PPTXAutomation.ShapeMgmt)ComServer.Create(StringTable.ReadEncodedString(15979), () => new ATL_PPTXAutomation.ShapeMgmtClass());
                pptxShapeManager.StartAutomation();
                pptxShapeManager.AttachPresentation(outputFolder);
            }

            // commonAutomation and slideMgmt2 are started but, unlike the helpers above, are not
            // attached to the presentation here.
            commonAutomation = (Common1)(Common)ComServer.Create(StringTable.ReadEncodedString(10651), () => new CommonClass());
            commonAutomation.StartAutomation();

            slideMgmt2 = (ISlideMgmt2)(SlideMgmt)ComServer.Create(StringTable.ReadEncodedString(15760), () => new SlideMgmtClass());
            slideMgmt2.StartAutomation();

            if (logHelper.Logger.IsDebugEnabled)
            {
                logHelper.Logger.Debug(StringTable.ReadEncodedString(8678));
            }
        }

        /// <summary>
        /// Release objects used for communication
        /// </summary>
        private void ReleaseAutomation()
        {
            if (logHelper.Logger.IsDebugEnabled)
            {
                logHelper.Logger.Debug(StringTable.ReadEncodedString(8833));
            }

            // Each helper is detached while its reference is still live and only then released.
            // FinalReleaseComObject drops the runtime wrapper's reference count to zero, so no
            // later call through that field can succeed.
            slideManager.DetachPresentation();
            Marshal.FinalReleaseComObject(slideManager);
            slideManager = null;

            shapeManager.DetachPresentation();
            Marshal.FinalReleaseComObject(shapeManager);

            layoutShapeMgmt.DetachPresentation();
            Marshal.FinalReleaseComObject(layoutShapeMgmt);

            if (officeVersion >= 12.0f)
            {
                pptxSlideManagement.DetachPresentation();
                Marshal.FinalReleaseComObject(pptxSlideManagement);
                pptxSlideManagement = null;

                pptxShapeManager.DetachPresentation();
                Marshal.FinalReleaseComObject(pptxShapeManager);
                pptxShapeManager = null;
            }

            commonAutomation.DetachPresentation();
            // ReleaseComObject decrements the reference count once, whereas the other helpers use
            // FinalReleaseComObject, which drops it to zero.
            Marshal.ReleaseComObject(commonAutomation);
            commonAutomation = null;

            // The automation worker is stopped only after every helper has been released.
            automationService.StopWorker();

            if (logHelper.Logger.IsDebugEnabled)
            {
                logHelper.Logger.Debug(StringTable.ReadEncodedString(8678));
            }
        }

        /// <summary>
        /// Folder named after the presentation, beside the presentation.
        /// </summary>
        private string BaseFolder
        {
            // Builds the presentation's directory, then a folder named after the file without its
            // extension, then a fixed segment. For example, C:\in\deck.pptx gives C:\in\deck\
            // followed by that segment.
            get => Path.Combine(Path.Combine(PresentationPath, Path.GetFileNameWithoutExtension(outputFolder)), StringTable.ReadEncodedString(16052));
        }

        /// <summary>
        /// Folder below the export folder.
        /// </summary>
        private string ImageFolder
        {
            // Two fixed segments are appended below ExportFolderPath.
            get => Path.Combine(Path.Combine(ExportFolderPath, StringTable.ReadEncodedString(9561)), StringTable.ReadEncodedString(14442));
        }

        /// <summary>
        /// The export folder of the presentation.
        /// </summary>
        private string ExportFolderPath
        {
            get => Path.Combine(PresentationPath, StringTable.ReadEncodedString(16071));
        }

        /// <summary>
        /// String of the output path
        /// </summary>
        protected string OutputPath
        {
            // Derived from fileName, not from outputFolder, so thumbnails can sit in a different
            // directory from the presentation.
            get => Path.GetDirectoryName(fileName);
        }

        /// <summary>
        /// String of the thumbnail path
        /// </summary>
        protected string ThumbnailsFolderPath
        {
            get => Path.Combine(OutputPath, StringTable.ReadEncodedString(16080));
        }

        /// <summary>
        /// String of the presentation path
        /// </summary>
        protected string PresentationPath
        {
            // outputFolder is used as a file path throughout: it is attached, unzipped and
            // stripped of its extension, and here its directory is taken.
            get => Path.GetDirectoryName(outputFolder);
        }

        /// <summary>
        /// Reads and writes currentSectionIndex. PreProcessPresentation passes this value to
        /// ApplySlideTimings.
        /// </summary>
        public int FreeFormGroupingThreshold
        {
            get { return currentSectionIndex; }
            set { currentSectionIndex = value; }
        }

        /// <summary>
        /// Release COM objects.
        /// </summary>
        private void CloseSourcePresentation()
        {
            // With no open presentation the method only logs and returns, so a repeated call does
            // nothing further.
            if (presentation == null)
            {
                logHelper.Logger.Debug(StringTable.ReadEncodedString(16101));
                return;
            }
            logHelper.Logger.Debug(StringTable.ReadEncodedString(16182));
            // PowerPoint collections are 1-based, so slides are released from Count down to 1. The
            // slides, page setup and Presentations collection are released before Close, and the
            // presentation itself is released last.
            for (var i = (presentation.Slides.Count); i > 0; i--)
            {
                Marshal.FinalReleaseComObject(presentation.Slides[i]);
            }
            Marshal.FinalReleaseComObject(presentation.Slides);
            Marshal.FinalReleaseComObject(presentation.PageSetup);
            Marshal.FinalReleaseComObject(pptApplication.Presentations);
            presentation.Close();
            Marshal.FinalReleaseComObject(presentation);
            presentation = null;
            logHelper.Logger.Debug(StringTable.ReadEncodedString(8678));
        }

        /// <summary>
        /// Delete hidden slide
        /// </summary>
        private void RemoveHiddenSlides()
        {
            // Nothing happens when hidden slides are to be kept.
            if (!IncludeHiddenSlide)
            {
                var slides = presentation.Slides;
                // The loop walks backwards so that deleting slide i shifts only slides that have
                // already been visited. With 5 slides, deleting slide 3 moves slides 4 and 5 down,
                // and both were already checked.
                for (var i = presentation.Slides.Count; i > 0; i--)
                {
                    var slide = slides[i];
                    var showTransition = slide.SlideShowTransition;
                    if (showTransition != null)
                    {
                        if (showTransition.Hidden == MsoTriState.msoTrue)
                        {
                            slide.Delete();
                            Marshal.FinalReleaseComObject(slide);
                        }
                    }
                    // The transition object is released on every pass, whether or not its slide
                    // was deleted.
                    Marshal.FinalReleaseComObject(showTransition);
                }
                Marshal.ReleaseComObject(slides);
                slides = null;
                // Persists the deletions through the save-and-close path, which pumps messages on
                // a separate thread.
                ReleasePresentation(presentation);
            }
        }

        /// <summary>
        /// Delete extra slide if user specify the slideindex start and end
        /// </summary>
        private void KeepSlideRange()
        {
            // A value of -1 in either bound means no range was given, and every slide is kept.
            if (SlideIndexStrat == -1 || SlideIndexEnd == -1)
            {
                return;
            }

            var slides = presentation.Slides;
            // The first pass repeats the hidden-slide removal when IncludeHiddenSlide is false, so
            // the range applies to visible slides only.
            for (var i = presentation.Slides.Count; i > 0; i--)
            {
                var slide = slides[i];
                if (!IncludeHiddenSlide)
                {
                    if (slide.SlideShowTransition != null)
                    {
                        if (slide.SlideShowTransition.Hidden == MsoTriState.msoTrue)
                        {
                            slide.Delete();
                            Marshal.FinalReleaseComObject(slide);
                        }
                    }
                }
            }

            // The count is taken after hidden slides are gone but before the range deletion, so
            // the refill loop can restore the same number of slide positions.
            var slidesCount = slides.Count;
            // Slides outside [SlideIndexStrat, SlideIndexEnd] are deleted back to front. With 6
            // slides and a range of 2..4, slides 6, 5 and 1 are deleted, leaving 3.
            for (var i = presentation.Slides.Count; i > 0; i--)
            {
                if (i < SlideIndexStrat || i > SlideIndexEnd)
                {
                    var slide = slides[i];
                    slide.Delete();
                    Marshal.FinalReleaseComObject(slide);
                }
            }
            // A fixed prefix plus a new GUID gives the added design a name that is unique on every
            // call.
            var oLayoutNew = PowerPointHandler.AddDesignWithLayout(presentation, StringTable.ReadEncodedString(16233) + Guid.NewGuid().ToString(), true);
            // A blank slide is inserted at each position outside the range. Continuing the
            // example, inserts at 1, 5 and 6 restore 6 slides, and the kept slides return to
            // positions 2 through 4.
            for (var i = 1; i <= slidesCount; i++)
            {
                if (i < SlideIndexStrat || i > SlideIndexEnd)
                {
                    slides.AddSlide(i, oLayoutNew);
                }
            }
            Marshal.FinalReleaseComObject(oLayoutNew);
            Marshal.FinalReleaseComObject(slides);
            slides = null;
            ReleasePresentation(presentation);
        }

        /// <summary>
        /// Preprocess leg only
        /// </summary>
        /// <param name="FontSearchByWord">should we search pdf for the presence of fonts by asking for words</param>
        /// <param name="FontSearchByChar">should we search pdf for the presence of fonts by stripping down each words to letters</param>
        public void PreProcessPresentation(bool FontSearchByWord, bool FontSearchByChar, bool WordSearchForKnownFont)
        {
            if (logHelper.Logger.IsDebugEnabled)
            {
                logHelper.Logger.Debug(StringTable.ReadEncodedString(16252));
            }

            // The path is built by plain string concatenation onto the presentation's directory,
            // not by Path.Combine.
            outputWriter = new XmlSourceReader(Path.GetDirectoryName(outputFolder) + StringTable.ReadEncodedString(16303));

            // Hidden slides are removed before fonts are read and the slide bounds are computed.
            RemoveHiddenSlides();

            // The package is extracted into a folder beside the file, and the fonts are read from
            // the extracted XML.
            Fonts = FontLoader.ReadFontsFromXml(UnzipPresentation(outputFolder));

            int firstSlide, lastSlide;
            // firstSlide and lastSlide come from the user range. They drive both the timings and
            // the PDF font checks below.
            FontNormalizer.GetSlideBounds(presentation, SlideIndexStrat, SlideIndexEnd, out firstSlide, out lastSlide);
            FontNormalizer.ApplySlideTimings(presentation, FreeFormGroupingThreshold, AllowAutoAdvance, firstSlide, lastSlide, outputWriter);

            // Saved is an MsoTriState, and 0 is msoFalse, meaning there are unsaved changes. The
            // presentation is saved only in that case.
            if (0 == presentation.Saved)
            {
                ReleasePresentation(presentation);
            }

            if (UseFontFromPdf)
            {
                FixFontSubstitutions(ref FontSubstitutions, FontSearchByWord, FontSearchByChar, WordSearchForKnownFont, firstSlide, lastSlide);

                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug(StringTable.ReadEncodedString(16330));
                }

                // Text regions are read after the font fixes, using the pdfDocument that
                // FixFontSubstitutions filled.
                pdfDocument.slideLinks = PdfToolRunner.ReadTextRegions(SupportFolderPath, pdfDocument);
            }

            if (logHelper.Logger.IsDebugEnabled)
            {
                logHelper.Logger.Debug(StringTable.ReadEncodedString(16379));
            }
        }

        /// <summary>
        /// Starts PumpUntilSignaled on its own thread with the event, then saves and closes
        /// duplicates. The event is set in finally whether saving succeeded or threw, and any
        /// exception from saving is discarded.
        /// </summary>
        private void ReleasePresentation(Microsoft.Office.Interop.PowerPoint.Presentation presentation)
        {
            ManualResetEvent allDone = new ManualResetEvent(false);
            try
            {
                Thread watcher = new Thread(new ParameterizedThreadStart(PumpUntilSignaled));
                watcher.Start(allDone);

                PowerPointHandler.SaveAndCloseDuplicates(presentation);
            }
            catch (Exception)
            {
            }
            finally
            {
                bool setResult = allDone.Set();            }
        }

        /// <summary>
        /// Extract the pptx presentation
        /// </summary>
        /// <param name="pptxFile"></param>
        /// <returns> Extracted pptx folder path </returns>
        private string UnzipPresentation(string pptxFile)
        {
            try
            {
                // ChangeExtension with null strips the extension, so C:\in\deck.pptx is extracted
                // into C:\in\deck with no file filter.
                var extractPath = Path.ChangeExtension(pptxFile, null);
                new FastZip().ExtractZip(pptxFile, extractPath, null);
                return extractPath;
            }
            catch (Exception)
            {
                // Any extraction failure is replaced by a new exception with a fixed message, and
                // the original exception is not attached.
                throw new Exception(StringTable.ReadEncodedString(16438));
            }
        }

        /// <summary>
        /// This method is to get the fonts information
        /// </summary>
        public void FixFontSubstitutions(ref List<KeyValuePair<string, string>> fontSubstitutions, bool FontSearchByWord, bool FontSearchByChar, bool WordSearchForKnownFont, int slideRangeStart, int slideRangeEnd)
        {
            if (logHelper.Logger.IsDebugEnabled)
            {
                logHelper.Logger.Debug(StringTable.ReadEncodedString(16531));
            }

            // The original slide count is captured before any temporary copies are appended.
            // DeleteSlidesFrom uses it to trim those copies, and the collection is released at
            // once.
            var slides = presentation.Slides;
            var slideCount = slides.Count;
            Marshal.FinalReleaseComObject(slides);
            var list = new List<SlideData>();
            try
            {
                try
                {
                    if (FontSearchByWord)
                    {
                        ExportWordFontSubstitutions(slideCount, WordSearchForKnownFont, ref list, slideRangeStart, slideRangeEnd);
                    }

                    if (FontSearchByChar)
                    {
                        // After a word search, only the slides FindMatchingSlideIndexes picks
                        // against the PDF slides are checked character by character. Otherwise the
                        // whole range is used: a range of 3..5 gives Enumerable.Range(3, 3), which
                        // is 3, 4 and 5.
                        List<int> slideIndexes = null;
                        if (FontSearchByWord)
                        {
                            slideIndexes = FindMatchingSlideIndexes(list, pdfDocument.slides);
                        }
                        else
                        {
                            slideIndexes = Enumerable.Range(slideRangeStart, slideRangeEnd - slideRangeStart + 1).ToList();
                        }

                        if (slideIndexes.Count > 0)
                        {
                            ExportCharFontSubstitutions(slideCount, ref list, slideIndexes);
                        }
                    }

                    // The PDF font mapping is applied only when the PDF produced at least one
                    // slide.
                    if (pdfDocument.slides.Count > 0)
                    {
                        if (logHelper.Logger.IsDebugEnabled)
                        {
                            logHelper.Logger.Debug(StringTable.ReadEncodedString(16580));
                        }
                        FontNormalizer.ApplyPdfFontMapping(list, pdfDocument);
                        if (logHelper.Logger.IsDebugEnabled)
                        {
                            logHelper.Logger.Debug(StringTable.ReadEncodedString(16641));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are only logged. RestoreSlideFonts still runs with whatever the list
                    // holds at that point.
                    if (logHelper.Logger.IsDebugEnabled)
                    {
                        logHelper.Logger.Debug(ex.Message);
                    }
                }

                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug(StringTable.ReadEncodedString(16706));
                }
                // On failure the outer empty catch leaves fontSubstitutions unchanged.
                fontSubstitutions = FontNormalizer.RestoreSlideFonts(presentation, list);
                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug(StringTable.ReadEncodedString(16767));
                }
            }
            catch
            {
            }

            // Runs whether or not the steps above failed, removing any temporary copies still
            // sitting after the original slides.
            DeleteSlidesFrom(slideCount);
        }

        private void ExportWordFontSubstitutions(int slideCount, bool wordSearchForKnownFont, ref List<SlideData> slideData, int slideRangeStart, int slideRangeEnd)
        {
            try
            {
                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug(StringTable.ReadEncodedString(16832));
                }
                // Copies the slides in range to the end of the presentation and returns their
                // data. An empty result means there is nothing to export.
                slideData = FontNormalizer.CopySlidesForFontCheck(presentation, wordSearchForKnownFont, slideRangeStart, slideRangeEnd);
                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug(StringTable.ReadEncodedString(16893));
                }

                if (slideData.Count == 0)
                {
                    return;
                }

                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug(StringTable.ReadEncodedString(16958));
                }
                // Only the appended copies are exported. With 10 original slides and 3 copies,
                // positions 11 through 13 go to the PDF, and the copies are deleted straight
                // afterwards.
                ExportPresentationAsPdf(true, slideCount + 1, slideCount + slideData.Count, "");
                DeleteSlidesFrom(slideCount);

                pdfDocument.sourceXml = Path.Combine(ExportFolderPath, StringTable.ReadEncodedString(17019));
                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug(StringTable.ReadEncodedString(17046));
                }
                // The PDF's embedded fonts are read into pdfDocument.fonts, with the XML written
                // under the export folder.
                pdfDocument.fonts = PdfToolRunner.ReadEmbeddedFonts(SupportFolderPath, pdfDocument.sourceName, pdfDocument.sourceXml);
                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug(StringTable.ReadEncodedString(17093));
                }

                var pdfInfo = PdfToolRunner.RunPdfInfoCommand(pdfDocument.sourceName, SupportFolderPath);
                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug(StringTable.ReadEncodedString(17144));
                }
                // The PDF info output is combined with slideData to fill pdfDocument's slides.
                pdfDocument.LoadFromXml(pdfInfo, slideData);
                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug(pdfDocument.reader.State);
                }
                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug(StringTable.ReadEncodedString(17229));
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. The caller continues with slideData as last assigned,
                // which may be the copy list without PDF data.
                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug(ex.Message);
                }
            }
        }

        private void ExportCharFontSubstitutions(int slideCount, ref List<SlideData> slideData, List<int> slideIndexes)
        {
            // The chosen slides are copied to the end of the presentation and exported to their
            // own PDF under the export folder, separate from the word-search PDF.
            var copiedSlides = FontNormalizer.CopySlidesByIndex(presentation, slideIndexes);
            var presentationName = Path.GetFileNameWithoutExtension(outputFolder);
            var pdfPath = Path.Combine(ExportFolderPath, presentationName + StringTable.ReadEncodedString(17294));
            ExportPresentationAsPdf(true, slideCount + 1, slideCount + copiedSlides.Count, pdfPath);
            DeleteSlidesFrom(slideCount);

            var pdfInfo = PdfToolRunner.RunPdfInfoCommand(pdfPath, SupportFolderPath);
            var charPdf = new PdfPresentation();
            charPdf.LoadFromXml(pdfInfo, copiedSlides);

            // The i-th copied slide belongs to the i-th index. FontMatchContext.Matches finds its
            // entry in slideData and replaces it. If no entry matches, FindIndex returns -1 and
            // the indexing throws.
            for (var i = 0; i < slideIndexes.Count; i++)
            {
                var context = new FontMatchContext();
                context.Substitution = copiedSlides[i];
                var index = slideData.FindIndex(new Predicate<SlideData>(context.Matches));
                slideData[index] = context.Substitution;

                // Both PDF lists are indexed from the end. With 5 PDF slides and index 1 the
                // target is 3; with 2 character-PDF slides and i = 0 the source is 1. A slide is
                // replaced only when the character export found text runs, so an empty extraction
                // never overwrites the word result.
                var targetIndex = pdfDocument.slides.Count - (index + 1);
                var sourceIndex = charPdf.slides.Count - (i + 1);
                if (charPdf.slides[sourceIndex].TextRuns.Count > 0)
                {
                    pdfDocument.slides[targetIndex] = charPdf.slides[sourceIndex];
                }
            }
        }
    }
}
