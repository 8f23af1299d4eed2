/*
 * Converts the open PowerPoint presentation into XML output. InitConversion resets the cancel
 * flags and quiz state. Convert then checks that PowerPoint is running, collects the slide indexes
 * and creates the output folders. It publishes or saves intermediate HTML and XML, loads sounds,
 * fonts, sections and the transition and animation readers, and converts each slide in order. The
 * shared cancelRequested flag, set by CancelConversion, is checked between these stages and after
 * each slide. Any stage that sees it calls FinishCancelledConversion, which releases automation
 * and reports Cancelled. Older Office versions (officeVersion below 12) take a separate publishing
 * and sound-reading path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Runtime.InteropServices;
using System.IO;
using System.Security.Cryptography;
using ZendaVik.Utils;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Microsoft.Win32;
using ZendaVik.TelneRex;
using ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader;
using AnimationConversion;
using SoundInfoManip2007 = ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip2007.SoundInfoManip2007;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    public partial class XmlConverter        
    {        
        #region Methods

        /// <summary>
        /// Returns an empty string when no range is set, when the range does not start at slide 1,
        /// or when there is no presentation. Otherwise it splits the slide count into consecutive
        /// chunks as wide as the requested range. Example: 10 visible slides with range 1..4 give
        /// width 4 and Ceiling(10/4)=3 chunks: 1-4, 5-8 and 9-10.
        /// </summary>
        public string GetSlidesRangeString()
        {
            string s = "";            

            if ((this.SlideIndexStrat == -1) || (this.SlideIndexEnd == -1))  // no indexes were set - all slides
                return s;

            if (this.SlideIndexStrat != 1)  // in order to have the thubmnails link to the right pages, we need always to start the conversion from the first slide
                return s; 

            if (this.presentation != null)
            {
                // Starts from all slides, and hidden ones are subtracted below unless
                // IncludeHiddenSlide is set.
                int presentationSlidesCount = presentation.Slides.Count;                

                /* count the visible slides only*/
                if (!IncludeHiddenSlide)
                {
                    PowerPoint.Slides slides = presentation.Slides;

                    // Walks the 1-based Slides collection from last to first. A slide without a
                    // SlideShowTransition is never subtracted, so it counts as visible.
                    for (int i = presentation.Slides.Count; i > 0; i--)
                    {
                        PowerPoint.Slide slide = slides[i];

                        if (slide.SlideShowTransition == null)
                            continue;

                        if (slide.SlideShowTransition.Hidden == Office.MsoTriState.msoTrue)
                            presentationSlidesCount--;
                    }
                }

                int slideIndexDiff = SlideIndexEnd - SlideIndexStrat + 1;
                // Multiplying by 1.0 forces floating-point division, so Ceiling rounds a partial
                // last chunk up to a whole one. A count of 0 gives no chunks, which yields an
                // empty slidesRange element.
                int numOfBooks = (int)Math.Ceiling(presentationSlidesCount * 1.0 / slideIndexDiff);

                s = "<slidesRange>";

                for (int i = 0; i < numOfBooks; i++)
                {
                    int start = i * slideIndexDiff + 1;
                    int end = (i + 1) * slideIndexDiff;

                    if (start > presentationSlidesCount)
                        start = presentationSlidesCount;

                    // Clamps the last chunk to the slide count, e.g. the third chunk of width 4
                    // over 10 slides runs from 9 to 12 and becomes 9-10.
                    if (end > presentationSlidesCount)
                        end = presentationSlidesCount;

                    s += "<range><rangeStart>" + start.ToString() + "</rangeStart><rangeEnd>" + end.ToString() + "</rangeEnd></range>";                    
                }

                s = s.TrimEnd(new char[] { ',' });
                s += "</slidesRange>";
            }
            return s;
        }
 

        /// <summary>
        /// Shares the other converter's COM application and presentation references instead of
        /// opening new ones, and reads the slide size from that presentation's PageSetup. If the
        /// other converter has no presentation, this throws a NullReferenceException.
        /// </summary>
        public void CopyObject(XmlConverter xmlConverter)
        {
            this.pptApplication = xmlConverter.pptApplication;
            this.outputFolder = xmlConverter.outputFolder;
            this.presentation = xmlConverter.presentation;
            this.SlideWidth = xmlConverter.presentation.PageSetup.SlideWidth;
            this.SlideHeight = xmlConverter.presentation.PageSetup.SlideHeight;
        }
        
        /// <summary>
        /// Creates or opens the subkey under HKEY_CURRENT_USER with read/write access and stores
        /// the value there. A null key is skipped without error.
        /// </summary>
        private static void SaveRegistryValue(int value)
        {
            RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\QSAutomation", RegistryKeyPermissionCheck.ReadWriteSubTree);
            if (rk != null)
            {
                rk.SetValue("Number Of Opened Automations", value);
            }
        }
        
        /// <summary>
        /// Close the currently open presentation, release manually the com object.
        /// </summary>
        public void ClosePresentation()
        {
            logHelper.Logger.Info("Enter");
            // The source presentation is closed before the application reference is released,
            // because closing needs the application to still be alive.
            CloseSourcePresentation();

            // FinalReleaseComObject drops the wrapper's reference count to zero. Nulling the field
            // afterwards makes a later Convert call fail its application check.
            int i = System.Runtime.InteropServices.Marshal.FinalReleaseComObject(this.pptApplication);
            this.pptApplication = null;
            // Two collect-and-wait passes let finalizers of leftover COM wrappers run and release
            // their references, then collect objects those finalizers freed.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
        
        public void CancelConversion()
        {
            logHelper.Logger.Debug("Canceling conversion");
            // Convert only polls this flag between stages and after each slide, so cancellation
            // takes effect at the next check and not instantly.
            this.cancelRequested = true;

            // Cancellation is forwarded to these static components so that work running inside
            // them can stop too.
            ConversionStateOne.RequestCancel();
            LineGroupMetrics.RequestCancel();
            Quiz.QuizHandler.CancelConversion();

            logHelper.Logger.Debug("Exit");
        }
        
        /// <summary>
        /// Resets per-run state ahead of a conversion. Quiz support is switched off here, so a
        /// caller wanting it must set ConvertWithQuizSupport after this call.
        /// </summary>
        public void InitConversion(string productName)
        {
            logHelper.Logger.Debug("Enter");

            cancelRequested = false;
            isInitialized = false;
            quizInfo = null;
            ConvertWithQuizSupport = false;
            ConversionStateOne.ResetCancel();
            LineGroupMetrics.ResetCancel();
            Quiz.QuizHandler.ProductName = productName;
            Quiz.QuizHandler.InitConversion();
            // A fresh list means substitutions from an earlier run are not carried over.
            FontSubstitutions = new List<KeyValuePair<string, string>>();
        }

        /// <summary>
        /// Start the conversion.
        /// </summary>
        /// <param name="outputFileFullPath"></param>
        /// <param name="embedFonts"></param>
        public void Convert(string outputFileFullPath, bool embedFonts)
        {
            this.embedFontsSetting = embedFonts;

            // WriteException is reset here and checked after every converted slide, where it
            // becomes a thrown exception.
            WriteException = false;
            cancelRequested = false;

            logHelper.Logger.Info("Enter function");
            logHelper.Logger.Debug("outputFileFullPath=" + outputFileFullPath);
            this.fileName = outputFileFullPath;

            if (this.pptApplication == null)
            {
                logHelper.Logger.Debug("Can't start PowerPoint application - make sure it's already open");
                throw new XmlConverterException("Can't start PowerPoint application - make sure it's already open.");
            }

            // The stored application reference and a live running PowerPoint instance must both
            // exist.
            if (ComServer.GetActivePowerPoint() == null)
            {
                logHelper.Logger.Debug("Can't start PowerPoint application - make sure it's already open");
                throw new XmlConverterException("Can't start PowerPoint application - make sure it's already open.");
            }

            // Per-run collections and caches are cleared, and new sound readers are created, so a
            // rerun on the same converter does not reuse the previous slide list, image names or
            // sounds.
            slideNumbers.Clear();
            exportedImageNames.Clear();
            layoutCache.Reset();
            soundInfoManip2007 = new SoundInfoManip2007();
            soundInfoManip = new ZendaVik.Utils.SoundInfoManip.SoundInfoManip();
            InitializeAutomation();

            // A false result from slide collection is handled as a cancellation.
            if (!CollectSlideIndexes())
            {                
                FinishCancelledConversion();
                return;
            }

            // With no slides to convert, automation is released before throwing. The message
            // differs depending on whether an explicit slide range was set.
            if (slideNumbers.Count == 0)
            {
                ReleaseAutomation();
                if (this.SlideIndexStrat != -1 && this.SlideIndexEnd != -1)
                    throw new XmlConverterException(StringTable.ReadEncodedString(9351));
                else
                    throw new XmlConverterException("There are no visible slides.");
            }

            // CreateDirectory does nothing if a folder already exists, so reruns into the same
            // paths do not fail here.
            DirectoryInfo diSupportFolder = System.IO.Directory.CreateDirectory(ExportFolderPath);
            DirectoryInfo diOutputFolder = System.IO.Directory.CreateDirectory(this.OutputPath);
            DirectoryInfo diOutputMediaFolder = System.IO.Directory.CreateDirectory(Path.Combine(OutputPath, StringTable.ReadEncodedString(9539)));
            if (CreateThumbnails)
            {
                DirectoryInfo diThumbnailsFolder = System.IO.Directory.CreateDirectory(ThumbnailsFolderPath);
            }

            // PublishPresentation returns true at once for Office 12 and later. It returns false
            // only when cancellation was requested during publishing.
            if (!PublishPresentation())
            {                
                FinishCancelledConversion();
                return;
            }

            // outputFolder is used here as the source presentation's file path. For a .pptx on
            // Office 12 or later, an HTML copy with embedded fonts goes to the same subfolder and
            // file name the older path uses.
            if (officeVersion >= 12f && System.IO.Path.GetExtension(outputFolder) == ".pptx")
            {
                string targetFolder = Path.Combine(ExportFolderPath, StringTable.ReadEncodedString(9561));
                string customAnimationPresentation = Path.Combine(targetFolder, "cust_anim_presentation.html");
                System.IO.Directory.CreateDirectory(targetFolder);
                presentation.SaveCopyAs(customAnimationPresentation, PowerPoint.PpSaveAsFileType.ppSaveAsHTML, Office.MsoTriState.msoTrue);
            }

            // Cancellation is checked after each long stage, so a cancel request skips the
            // remaining stages.
            WriteMainSequenceInfo();

            if (this.cancelRequested)
            {                
                FinishCancelledConversion();
                return;
            }

            LoadSoundInfo();

            if (this.cancelRequested)
            {                
                FinishCancelledConversion();
                return;
            }

            solvanexPresentation = new ZendaVik.TelneRex.Presentation();
            // On Office 12 or later the root is the file path without its extension, e.g.
            // C:\d\talk.pptx becomes C:\d\talk. Older versions append a fixed folder name to the
            // directory instead.
            string presentationRootFolderPath = System.IO.Path.GetDirectoryName(outputFolder);
            if (officeVersion >= 12f)
            {
                string presentationFileName = System.IO.Path.GetFileNameWithoutExtension(outputFolder);
                if ((presentationRootFolderPath != null) && (presentationFileName != null))
                {
                    presentationRootFolderPath = System.IO.Path.Combine(presentationRootFolderPath, presentationFileName);
                }
            }
            else
            {
                // GetDirectoryName returns null for a root path. Only the older branch rejects
                // that; the newer branch just keeps the null.
                if (presentationRootFolderPath == null) throw new System.ArgumentNullException("presentationRootFolderPath");
                presentationRootFolderPath = System.IO.Path.Combine(presentationRootFolderPath, "__frUhnDQ");
            }

            if (this.embedFontsSetting == true)
            {
                // Fonts already loaded, by an earlier run or pre-processing, are reused rather
                // than read again.
                if (null == Fonts)
                {
                    if (officeVersion >= 12f)
                    {
                        // the copy is unzipped here when PreProcessPresentation (which unzips it too) has not run
                        Fonts = FontLoader.ReadFontsFromXml(UnzipPresentation(outputFolder));
                    }
                    else
                    {
                        Fonts = FontLoader.ReadFontsFromTextFile(presentationRootFolderPath);
                    }
                }
                // Fonts found in the PDF document's font list are merged into the same collection.
                AddEmbeddedFonts(Fonts, this.pdfDocument.fonts);
            }

            SectionData = Section.GetSectionDataFromFolder(presentationRootFolderPath);
            animationPresentation = new ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader.Presentation(); //for managing all xml files
            transitionReader = new TransitionXmlReader();

            // Both readers are opened on intermediate files from the support and export folders
            // before any slide is converted.
            transitionReader.Open(Path.Combine(SupportFolderPath, StringTable.ReadEncodedString(9701)));
            
            animationPresentation.Open(Path.Combine(ExportFolderPath, StringTable.ReadEncodedString(9728)));

            // The slide list is published through a static registry so other components can see
            // which slides are being converted.
            AutomationRegistry.SlidesList = slideNumbers;
                        
            // Listeners get the slide count and fonts before the first slide is converted.
            OnOnConversionStart(slideNumbers.Count, Fonts);

            if (this.ConvertWithQuizSupport)
            {
                try
                {
                    string allowSubmit = PowerPointHandler.GetPresenationTagValue(presentation, StringTable.ReadEncodedString(9775));
                    if (!string.IsNullOrEmpty(allowSubmit))
                    {
                        // Boolean.Parse accepts only "true" or "false" in any letter case. Any
                        // other text throws, and the catch below logs it, leaving isInitialized
                        // false and quizInfo null.
                        this.isInitialized = Boolean.Parse(allowSubmit);
                        this.quizInfo = Quiz.QuizHandler.GetQuizInfo(presentation);
                    }

                    if (logHelper.Logger.IsDebugEnabled)
                    {
                        logHelper.Logger.Debug("AllowSubmit=" + allowSubmit);
                    }
                }
                catch (Exception e)
                {
                    if (logHelper.Logger.IsDebugEnabled)
                    {
                        logHelper.Logger.Debug("Couldn't check if submit is allowed: " + e.Message);
                    }
                }
            }

            string targetPresentationTransitionsFile = System.IO.Path.Combine(
                ExportFolderPath, StringTable.ReadEncodedString(9978));
            // This reads the same intermediate XML file that LoadSoundInfo reads on Office 12 or
            // later.
            xmlReader = new PresentationXmlReader();
            xmlReader.Open(targetPresentationTransitionsFile);

            // When masters are not saved as images, design shape styles are cleared and slide DPI
            // is measured before the slides are exported.
            if (!this.SaveMasterAsImage)
            {
                PowerPointHandler.ClearDesignShapeStyles(presentation);
                SlideExporter.MeasureSlideDpi(presentation, ExportFolderPath);
            }
            
            // ChangeExtension with null strips the extension, e.g. C:\d\talk.pptx becomes
            // C:\d\talk\slideMasters.
            layoutCache.PathToMasters = System.IO.Path.Combine(System.IO.Path.ChangeExtension(outputFolder, null), "slideMasters");
            if (CreateThumbnails)
            {
                // Thumbnails for the whole presentation are saved before the per-slide loop
                // starts.
                SaveSlideThumbnails();
            }

            if (logHelper.Logger.IsDebugEnabled)
            {
                logHelper.Logger.Debug("m_SlidesList.Count=" + slideNumbers.Count);
            }

            if (this.SvgSupport)
            {
                try
                {
                    // If the worker fails to start, SVG support is switched off and stays off on
                    // this converter until set again.
                    this.automationService.StartWorker();
                }
                catch
                {
                    this.SvgSupport = false;
                }
            }

            for (int index = 0; index < slideNumbers.Count; index++)
            {
                // The loop passes the position within slideNumbers, not a slide number. The short
                // cast assumes fewer than 32768 slides.
                ConvertSlide2((short)index);

                // Each slide is followed by a 100 ms pause before the error and cancel checks.
                System.Threading.Thread.Sleep(100);
            
                if (WriteException)
                {                    
                    // A write error recorded during the slide ends the run with a plain Exception
                    // carrying the stored message.
                    throw new System.Exception(WriteExceptionMsg);
                }

                if (this.cancelRequested)
                {                    
                    FinishCancelledConversion();
                    return;
                }                
            }
            
            // On success, automation is released before the end event reports Success.
            ReleaseAutomation();

            OnOnConversionEnd(PptToPowerXmlConversionStatus.Success);            
            logHelper.Logger.Info("Exit function");
        }
        
        /// <summary>
        /// A helper thread runs PumpUntilSignaled while SaveAs exports every slide as an image into
        /// the thumbnails folder. Png selects PNG, and every other format, Bmp included, selects
        /// JPG. The inner catch swallows export errors, so Set is still reached and the helper
        /// thread can end. Any failure here is silent.
        /// </summary>
        private void SaveSlideThumbnails()
        {
            try
            {
                System.Threading.Thread processThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(PumpUntilSignaled));
                System.Threading.ManualResetEvent manualEvent = new System.Threading.ManualResetEvent(false);
                processThread.Start(manualEvent);

                try
                {
                    presentation.SaveAs(ThumbnailsFolderPath, (ThumbnailFormat == ImageType.Png ? PowerPoint.PpSaveAsFileType.ppSaveAsPNG : PowerPoint.PpSaveAsFileType.ppSaveAsJPG), Office.MsoTriState.msoTriStateMixed);
                }
                catch
                {
                }
                manualEvent.Set();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each PDF font is looked up by name and decoration. A missing one is added as a PDF font
        /// with its file path and no subsetting. New fonts go into the Fonts property, which is the
        /// same collection Convert passes as docFonts.
        /// </summary>
        private void AddEmbeddedFonts(Fonts docFonts, List<FontInfo2> pptFonts)
        {
            foreach (FontInfo2 pptFontInfo in pptFonts)
            {
                Font docFont = docFonts[pptFontInfo.ActualFontName, pptFontInfo.Decoration, false];
                if (null == docFont)
                {
                    docFont = new Font()
                    {
                        Name = pptFontInfo.ActualFontName,
                        Decoration = pptFontInfo.Decoration,
                        FilePath = pptFontInfo.FontFilePath,
                        PdfFont = true,
                        RequireSubsetting = false,
                    };

                    Fonts.Add(docFont);
                }
            }
        }

        /// <summary>
        /// targetSlideIndex is a position in slideNumbers. The file name uses position+1, e.g.
        /// position 0 in PNG gives Slide1.png. Returns at once when thumbnails are off, and unlike
        /// SaveSlideThumbnails it also supports BMP.
        /// </summary>
        private void ExportSlideThumbnail(int targetSlideIndex)
        {
            if (logHelper.Logger.IsDebugEnabled)
            {
                logHelper.Logger.Debug("CreateThumbnails=" + CreateThumbnails);
            }

            if (!CreateThumbnails)
                return;

            // Both managers are pointed at the same slide so the image is taken from the slide
            // being exported.
            shapeManager.CurrentSlide = slideNumbers[targetSlideIndex];

            slideManager.CurrentSlide = slideNumbers[targetSlideIndex];
            slideManager.ImgFileNameWithPath = System.IO.Path.Combine(ThumbnailsFolderPath, "Slide" + ((targetSlideIndex + 1).ToString()) + '.' + ThumbnailFormat.ToString().ToLower());
            if (logHelper.Logger.IsDebugEnabled)
            {
                logHelper.Logger.Debug("SLIDE image:" + System.IO.Path.Combine(ThumbnailsFolderPath, "Slide" + targetSlideIndex.ToString()));
            }

            int thumbnailsWidth = (int)this.SlideWidth;
            int thumbnailsHeight = (int)this.SlideHeight;
            // ComputeThumbnailSize overwrites both values from the slide size, scale and target
            // dimensions.
            this.ComputeThumbnailSize(ref thumbnailsWidth, ref thumbnailsHeight);

            Thread processThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(PumpUntilSignaled));
            System.Threading.ManualResetEvent manualEvent = new System.Threading.ManualResetEvent(false);
            processThread.Start(manualEvent);

            try
            {
                switch (ThumbnailFormat)
                {
                    case ImageType.Png:
                        slideManager.SaveAsPNG(thumbnailsWidth, thumbnailsHeight);
                        break;
                    case ImageType.Jpg:
                        slideManager.SaveAsJPG(thumbnailsWidth, thumbnailsHeight);
                        break;
                    case ImageType.Bmp:
                        slideManager.SaveAsBMP(thumbnailsWidth, thumbnailsHeight);
                        break;
                }

            }
            catch (Exception)
            {

            }

            // the event has to be set regardless - otherwise the thread still exists when it should end
            manualEvent.Set();

        }

        /// <summary>
        /// A percentage scale applies first, and explicit target dimensions then override it. The
        /// multiplier 1-(S-T)/S equals T/S. The code picks the smaller of the two ratios so the
        /// result fits both bounds with the aspect ratio kept. Example: 720x540 slide, target
        /// 360x360, ratios 0.5 and 0.667, multiplier 0.5, size 360x270. If one target is 0, the
        /// other dimension's ratio is used.
        /// </summary>
        private void ComputeThumbnailSize(ref int thumbnailsWidth, ref int thumbnailsHeight)
        {
            thumbnailsWidth = (int)this.SlideWidth;
            thumbnailsHeight = (int)this.SlideHeight;

            if (this.ThumbnailsScale > 0)
            {
                // Example: scale 50 on a 720x540 slide gives 360x270.
                thumbnailsWidth = (int)(this.SlideWidth * this.ThumbnailsScale / 100.0f);
                thumbnailsHeight = (int)(this.SlideHeight * this.ThumbnailsScale / 100.0f);
            }
            

            if ((this.ThumbnailsWidth != 0) || (this.ThumbnailsHeight != 0))
            {
                double multiplier = 0;

                if ((this.SlideWidth - this.ThumbnailsWidth) / this.SlideWidth < (this.SlideHeight - this.ThumbnailsHeight) / this.SlideHeight)
                    multiplier = 1.0f - (this.SlideHeight - this.ThumbnailsHeight) / this.SlideHeight;
                else
                    multiplier = 1.0f - (this.SlideWidth - this.ThumbnailsWidth) / this.SlideWidth;

                if (this.ThumbnailsWidth == 0)
                {
                    multiplier = 1.0f - (this.SlideHeight - this.ThumbnailsHeight) / this.SlideHeight;
                }
                else if (this.ThumbnailsHeight == 0)
                {
                    multiplier = 1.0f - (this.SlideWidth - this.ThumbnailsWidth) / this.SlideWidth;
                }

                thumbnailsWidth = (int)(this.SlideWidth * multiplier);
                thumbnailsHeight = (int)(this.SlideHeight * multiplier);
            }            
        }

        private void LoadSoundInfo()
        {
            if (logHelper.Logger.IsDebugEnabled)
            {
                logHelper.Logger.Debug(StringTable.ReadEncodedString(10310));
            }

            // Office 12 or later reads sounds from the intermediate slide XML. Older versions
            // parse the exported HTML files in ImageFolder.
            if (officeVersion >= 12f)
            {
                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("Reading sound info from intermediate xml");
                }

                string slideXMLFileName = Path.Combine(ExportFolderPath, StringTable.ReadEncodedString(9978));
                soundInfoManip2007.LoadAllSoundsInfoFromSlideIntermediateXML(slideXMLFileName);

                if (logHelper.Logger.IsDebugEnabled)
                {
                    // Only the sound count of slide 1 is logged, as a quick check that loading
                    // worked.
                    logHelper.Logger.Debug("Loaded sounds in slide 1: " + soundInfoManip2007.GetNumberOfSoundsInThisSlide(1));
                }
            }
            else
            {
                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("Reading sound info from HTML files (cust_02.htm and cust_02_00000.htm)");
                }

                soundInfoManip.LoadAllSoundsInfoFromSlideHTMLS(ImageFolder);
            }
        }

        /// <summary>
        /// Runs only for Office versions older than 12. It publishes the presentation as HTML, then
        /// prepares a separate pre-processed copy. When fonts are embedded, SaveCopyAs is called
        /// with TrueType embedding on; otherwise the existing automation object publishes the file.
        /// </summary>
        private bool PublishPresentation()
        {
            if (officeVersion >= 12f)
            {
                return true;
            }

            string targetFolder = System.IO.Path.Combine(ExportFolderPath, StringTable.ReadEncodedString(9561));
            System.IO.Directory.CreateDirectory(targetFolder);
            string presentationFullPath = System.IO.Path.Combine(targetFolder, "cust_anim_presentation.html");

            if (this.embedFontsSetting)
            {
                this.presentation.SaveCopyAs(presentationFullPath, PowerPoint.PpSaveAsFileType.ppSaveAsHTML, Office.MsoTriState.msoTrue);
            }
            else
            {
                this.commonAutomation.PublishPresentationToThePath(presentationFullPath);
            }

            // The log message ties a cancellation seen here to running out of memory, and returns
            // false so Convert finishes as cancelled.
            if (this.cancelRequested)
            {
                logHelper.Logger.Info("Conversion was Canceled because of out of memory");
                return false;
            }

            tempFolder = Path.Combine(ExportFolderPath, StringTable.ReadEncodedString(9561));
            tempFolder = Path.Combine(tempFolder, "PreProcessingPresentation.pptx");

            // Overwrite is allowed, so a rerun replaces the earlier copy. All later edits act on
            // this copy, not on the source file.
            File.Copy(outputFolder, tempFolder, true);

            // A separate automation object opens the copy, edits it, saves it and publishes it as
            // presentation.html. It then detaches, leaving the user's presentation untouched.
            ATL_PPTAutomation.Common commonLib = (ATL_PPTAutomation.Common)ComServer.Create(StringTable.ReadEncodedString(10651), () => new ATL_PPTAutomation.CommonClass());

            commonLib.StartAutomation();
            commonLib.AttachPresentation(tempFolder);
            commonLib.AddCustAnimIfNotThereAndDeleteShapeTextsFromAllSlides();
            commonLib.Save();
            string targetFile = System.IO.Path.Combine(targetFolder, "presentation.html");
            commonLib.PublishPresentationToThePath(targetFile);
            commonLib.DetachPresentation();
            return true;
        }

        /// <summary>
        /// Every cancelled exit in Convert ends here. Automation is released first, then listeners
        /// are told the run ended as Cancelled.
        /// </summary>
        private void FinishCancelledConversion()
        {
            if (logHelper.Logger.IsDebugEnabled)
            {
                logHelper.Logger.Debug("Enter");
            }

            ReleaseAutomation();

            OnOnConversionEnd(PptToPowerXmlConversionStatus.Cancelled);

            if (logHelper.Logger.IsDebugEnabled)
            {
                logHelper.Logger.Debug("Exit");
            }
        }

        #endregion
    }
}
