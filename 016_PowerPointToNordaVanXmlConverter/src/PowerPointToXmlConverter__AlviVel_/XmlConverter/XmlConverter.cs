/*
 * Converts a PowerPoint presentation, through Office interop, into TelneRex slide and shape
 * objects, and also exports it to PDF. CopyMasterSlide and CopyLayoutSlide build each master or
 * layout only once, cache it in designCache and return a copy of it. On a first build,
 * SetCurrentMaster selects the source and CreateShape then runs for every shape the shapeManager
 * reports. CreateShape reads geometry, builds text frames, exports the shape picture through
 * ExportShapeImage and resolves links, passing state through the shared ShapeAnimationContext.
 * ExportPresentationAsPdf holds a named mutex while it starts two helper executables and exports a
 * slide range.
 */
using System.Collections.Generic;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Globalization;
using System.Runtime.InteropServices;

using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using ZendaVik.Utils;
using System.Diagnostics;

using ZendaVik.Log;
using AnimationConversion;
using Office = Microsoft.Office.Core;
using System.Xml.XPath;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    using CustomAnimationXMLReader;
    using TelneRex;
    using Microsoft.Win32;
    using System.Diagnostics;
    using System.Web;
    using Slide = ZendaVik.TelneRex.Slide;
    using Slides = Microsoft.Office.Interop.PowerPoint.Slides;



    public partial class XmlConverter
    {
        /// <summary>
        /// Removes every slide whose 1-based index is above iSlideCnt, going from the last slide
        /// down so that a deletion never shifts a slide still to be visited; with 10 slides and
        /// iSlideCnt 7, slides 10, 9 and 8 go. Zero removes all slides, and a value at or above
        /// Count removes none.
        /// </summary>
        private void DeleteSlidesFrom(int iSlideCnt)
        {
            Slides slds = this.presentation.Slides;
            for (int K = slds.Count; K > iSlideCnt; K--)
            {
                Microsoft.Office.Interop.PowerPoint.Slide slide = slds[K];
                slide.Delete();
                // Each deleted slide's COM wrapper is released at once rather than left for the
                // finalizer.
                int cnt = Marshal.FinalReleaseComObject(slide);
            }
            Marshal.FinalReleaseComObject(slds);
            slds = null;
        }

        /// <summary>
        /// Walks customSlidesRefs from last to first while taking presentationCustomShows from
        /// first to last, so the last ref is paired with the first info; presentationCustomShows
        /// must hold at least as many entries as customSlidesRefs. A ref's SlideIndex is added when
        /// some run colour in its paired info has fewer matching spans in the ref than runs of that
        /// colour in the info.
        /// </summary>
        private List<int> FindMatchingSlideIndexes(List<AnimationConversion.SlideData> customSlidesRefs, List<AnimationConversion.SlideInfo> presentationCustomShows)
        {
            List<int> slideIndexes = new List<int>();
            int totalSlideCnt = customSlidesRefs.Count;
            int slideCnt = 0;
            for (int iPos = -1 + totalSlideCnt; iPos >= 0; iPos--)
            {
                AnimationConversion.SlideData slideRef = customSlidesRefs[iPos];
                AnimationConversion.SlideInfo ppCustom = presentationCustomShows[slideCnt];
                slideCnt++;
                List<AnimationConversion.TextRun> slideShowTransition = ppCustom.TextRuns;
                // J takes the run count once, before the loop starts.
                for (int J = slideShowTransition.Count, iK = 0; iK < J; iK++)
                {
                    LineSpanFilter anim = new LineSpanFilter();

                    AnimationConversion.TextRun transition = slideShowTransition[iK];
                    anim.keyColor = transition.LineSpan.Color;

                    // Gathers every run in the info whose line colour equals keyColor, the current
                    // run included, so the count is at least one.
                    List<AnimationConversion.TextRun> transitions = slideShowTransition.FindAll(anim.AreColoursEqual);
                    if (CountMatchingSpans(slideRef, anim.keyColor) < transitions.Count)
                    {
                        slideIndexes.Add(slideRef.SlideIndex);
                        // One index per ref is enough, so the first colour that falls short ends
                        // the inner loop.
                        break;
                    }
                }
            }

            return slideIndexes;
        }


        /// <summary>
        /// Returns the number of symbol maps matching keyColor in the first shape group that has
        /// any, and later groups are not added in; groups with 0, 3 and 5 matches give 3. No match
        /// anywhere, or no groups, gives 0.
        /// </summary>
        private int CountMatchingSpans(AnimationConversion.SlideData custRef, int keyColor)
        {
            FontColorFilter slideAnimHelper = new FontColorFilter();
            slideAnimHelper.TargetColor = keyColor;
            List<AnimationConversion.ShapeTextData> ccs = custRef.ShapeGroups;
            for (int iK = ccs.Count, iL = 0; iL < iK; iL++)
            {
                List<AnimationConversion.SymbolMap> ppChartLst = ccs[iL].SymbolMaps;
                Predicate<AnimationConversion.SymbolMap> matchKey = slideAnimHelper.MatchesFontColor;
                List<AnimationConversion.SymbolMap> ppCharts = ppChartLst.FindAll(matchKey);
                int nCount = ppCharts.Count;
                if (nCount > 0)
                {
                    return nCount;
                }
            }
            return 0;
        }

        /// <summary>
        /// The PDF name comes from outputFolder with its extension changed, and it is used unless
        /// pdfPath is given. On success, isReady and embedFontsSetting both take embedFonts; any
        /// exception in the export sets both to false.
        /// </summary>
        public void ExportPresentationAsPdf(bool embedFonts, int startPage, int endPage, string pdfPath = "")
        {
            if (this.logHelper.Logger.IsDebugEnabled)
                this.logHelper.Logger.Debug("Start setting properties. ExportPresentationAsPdf method.");
            pdfDocument.sourceName = Path.ChangeExtension(outputFolder, StringTable.ReadEncodedString(17358));
            pdfPath = String.IsNullOrEmpty(pdfPath) ? pdfDocument.sourceName : pdfPath;
            Mutex mutex;
            // If a mutex with this name already exists, its handle is released and closed; any
            // failure here, including there being no such mutex, is ignored.
            try
            {
                mutex = System.Threading.Mutex.OpenExisting("xxx_PackageConvert_xxx");
                mutex.ReleaseMutex();
                mutex.Close();
            }
            catch
            {}
            // Created with initial ownership, so this thread holds the named mutex for the whole
            // export.
            mutex = (System.Threading.Mutex)(new System.Threading.Mutex(true, "xxx_PackageConvert_xxx"));
            try
            {
                // The first helper is started from the "files" subfolder of SupportFolderPath,
                // with a wait of up to 2000 ms for it to go idle; a failure to start is swallowed
                // so the export still runs.
                string srt = System.IO.Path.Combine(System.IO.Path.Combine(SupportFolderPath, "files"), "fakepowerpoint2pdf_2.exe");
                Process p1 = new Process();

                p1.StartInfo.FileName = (srt);
                p1.StartInfo.UseShellExecute = (false);
                p1.StartInfo.CreateNoWindow = (false);
                p1.StartInfo.RedirectStandardOutput = (false);
                p1.StartInfo.Arguments = "just_to_run";
                try
                {
                    p1.Start();
                    p1.WaitForInputIdle(2000);
                    if (this.logHelper.Logger.IsDebugEnabled)
                        this.logHelper.Logger.Debug("Succesfuly started " + srt);
                }
                catch { }


                // The second helper is started the same way from SupportFolderPath itself, and a
                // failure here is also swallowed.
                string srt2 = System.IO.Path.Combine(SupportFolderPath, "fakepowerpoint2pdf_2.exe");
                Process p2 = new Process();

                p2.StartInfo.FileName = (srt2);
                p2.StartInfo.UseShellExecute = (false);
                p2.StartInfo.CreateNoWindow = (false);
                p2.StartInfo.RedirectStandardOutput = (false);
                p2.StartInfo.Arguments = "just_to_run";
                try
                {
                    bool sucess = p2.Start();
                    bool wasIdle = p2.WaitForInputIdle(2000);
                    if (this.logHelper.Logger.IsDebugEnabled)
                        this.logHelper.Logger.Debug("Succesfuly started " + srt2);
                }
                catch { }

                // Exports the slide range startPage to endPage into pdfPath.
                PowerPointHandler.ExportSlideRangeToPdf(this.presentation, pdfPath, startPage, endPage);
                if (this.logHelper.Logger.IsDebugEnabled)
                    this.logHelper.Logger.Debug("End setting properties. ExportPresentationAsPdf method.");
                pdfDocument.isReady = this.embedFontsSetting = embedFonts;
                // Close frees the Process objects' handles; it does not end the processes.
                p1.Close();
                p2.Close();
            }
            catch (Exception ex)
            {
                if (this.logHelper.Logger.IsDebugEnabled)
                    this.logHelper.Logger.Debug("Error setting properties (method ExportPresentationAsPdf): " + ex.Message);
                pdfDocument.isReady = this.embedFontsSetting = false;
            }
            // Reached after both the success path and the caught failure, so the mutex is released
            // in either case.
            mutex.ReleaseMutex();
            mutex.Close();
        }

        #region Safe close

        /// <summary>
        /// Stops the automation worker only when SvgSupport is set; otherwise it does nothing.
        /// </summary>
        public void SafeClose()
        {
            if (SvgSupport)
            {
                automationService.StopWorker();
            }
        }

        #endregion

        #region Helper Methods
        /// <summary>
        /// Builds an Image from the inline Base64 bytes through a memory stream that is disposed
        /// when the method returns.
        /// </summary>
        private static System.Drawing.Image LoadEmbeddedImage()
        {
            using(var stream = new MemoryStream(
                    System.Convert.FromBase64String("Qk02AAAAAAAAADYAAAAoAAAAAQAAAAEAAAABABgAAAAAAAAAAAATCwAAEwsAAAAAAAAAAAAA////AA==")
                ))
            {
                return System.Drawing.Image.FromStream(stream);
            }
        }

        #endregion

        /// <summary>
        /// Returns a copy of layout shapeNumber of master slideNumber, both 1-based, and builds and
        /// caches it on the first request. designCache must already hold an entry for this slide
        /// number, as CopyMasterSlide creates. With slideNumber 2 and shapeNumber 3, it reads
        /// designCache[1].Layouts[2], padding Layouts with nulls to three entries.
        /// </summary>
        private Slide CopyLayoutSlide(ShapeAnimationContext m_slideTransitionHelper)
        {
            Slide ppslCurrentMaster = new Slide();
            //Sets current master in order to hanndle styles inside shapes
            m_slideTransitionHelper.shapeManager.SetCurrentMaster(m_slideTransitionHelper.slideNumber, m_slideTransitionHelper.shapeNumber);
            int iCurrMasterSlideIndex = m_slideTransitionHelper.slideNumber - 1;
            int iCurrMasterLayoutIndex = m_slideTransitionHelper.shapeNumber - 1;
            // Padding with nulls makes the index valid; a null entry marks a layout not built yet.
            while (designCache[iCurrMasterSlideIndex].Layouts.Count < m_slideTransitionHelper.shapeNumber)
            {
                designCache[iCurrMasterSlideIndex].Layouts.Add(null);
            }
            if (designCache[iCurrMasterSlideIndex].Layouts[iCurrMasterLayoutIndex] != null)
            {
                // A cache hit hands back a copy, so callers never change the cached layout.
                ppslCurrentMaster.Copy(designCache[iCurrMasterSlideIndex].Layouts[iCurrMasterLayoutIndex]);
            }
            else
            {
                TelneRex.Slide layout = new TelneRex.Slide();
                layout.Id = m_slideTransitionHelper.shapeNumber.ToString();
                // ShapeName becomes the image folder, and ExportShapeImage builds its PNG paths
                // under it.
                m_slideTransitionHelper.ShapeName = Path.Combine(OutputPath, StringTable.ReadEncodedString(9539));
                // Points targetSlide at the custom layout, so CreateShape looks up source shapes
                // there by ID.
                m_slideTransitionHelper.targetSlide = m_slideTransitionHelper.SourceSlide.CustomLayout;
                for (short iShape = 1; iShape <= m_slideTransitionHelper.shapeManager.TotalShapesCount; iShape++)
                {
                    CreateShape(iShape, layout, m_slideTransitionHelper);
                }
                // The built layout is cached before the copy, so later calls for the same pair
                // skip CreateShape.
                designCache[iCurrMasterSlideIndex].Layouts[iCurrMasterLayoutIndex] = layout;
                ppslCurrentMaster.Copy(layout);
            }
            return ppslCurrentMaster;
        }
                                              
        /// <summary>
        /// Same caching as CopyLayoutSlide, keyed only by slideNumber. designCache is padded with
        /// nulls so slideNumber - 1 is a valid index.
        /// </summary>
        private Slide CopyMasterSlide(ShapeAnimationContext m_slideTransitionHelper)
        {
                Slide ppslCurrentMaster = new Slide();
                while (designCache.Count < m_slideTransitionHelper.slideNumber)
                {
                    designCache.Add(null);
                }

                int iCurrSlideIndex = m_slideTransitionHelper.slideNumber - 1;
                if (designCache[iCurrSlideIndex] != null)
                {
                    ppslCurrentMaster.Copy(designCache[iCurrSlideIndex].Master);
                }
                else
                {
                    //Sets current master in order to hanndle styles inside shapes
                    m_slideTransitionHelper.shapeManager.SetCurrentMaster(m_slideTransitionHelper.slideNumber, 0);
                    PresentationDesin design = new PresentationDesin
                                                   {
                        Master = new Slide
                                     {
                                         Id = m_slideTransitionHelper.slideNumber.ToString()
                                     }
                    };
                    m_slideTransitionHelper.ShapeName = Path.Combine(OutputPath, StringTable.ReadEncodedString(9539));
                    // Shapes are now looked up on the master slide itself.
                    m_slideTransitionHelper.targetSlide = m_slideTransitionHelper.SourceSlide.Master;
                    for (short iShape = 1; iShape <= m_slideTransitionHelper.shapeManager.TotalShapesCount; iShape++)
                    {
                        // CreateShape appends each shape it builds to design.Master.
                        TelneRex.Shape solvanexShape = CreateShape(iShape, design.Master, m_slideTransitionHelper);
                    }
                    ppslCurrentMaster.Copy(design.Master);
                    // Cached only after all shapes are built; layouts are added to this design's
                    // Layouts later.
                    designCache[iCurrSlideIndex] = design;
                }
                return ppslCurrentMaster;
        }

        /// <summary>
        /// Builds the TelneRex shape for shapeNum of the current target slide and appends it to
        /// currentSlide. An empty shape is returned, and nothing is appended, when the type is null
        /// or equals one table string, or when no source shape is found by ID or it has hasSlideNum
        /// set.
        /// </summary>
        private TelneRex.Shape CreateShape(short shapeNum, Slide currentSlide, ShapeAnimationContext slideAnimHelper)
        {
            logHelper.Debug("ConvertPowerPointDataToSOLVANEX for shapeNum =" + shapeNum.ToString() + " iSlideIndex=" + slideAnimHelper.slideNumber.ToString() + " iLayoutIndex=" + slideAnimHelper.shapeNumber.ToString());


            TelneRex.Shape shape = new TelneRex.Shape();
            // ShapeType, ID and the geometry below are all read after this selection.
            slideAnimHelper.shapeManager.CurrentShape = shapeNum;

            if (slideAnimHelper.shapeManager.ShapeType == null || slideAnimHelper.shapeManager.ShapeType == StringTable.ReadEncodedString(11590))
            {
                return shape;
            }

            slideAnimHelper.SourceShape = slideAnimHelper.targetSlide.ShapeById((ulong)slideAnimHelper.shapeManager.ID);
            if (slideAnimHelper.SourceShape == null || slideAnimHelper.SourceShape.hasSlideNum)
            {
                return shape;
            }

            slideAnimHelper.Position = 0;
            shape.Type = TelneRex.ShapeType.ImageWithText;
            int lScaleHeight;
            int lScaleWidth;
            // Fills the scale height and width that are passed on to ExportShapeImage.
            ComputeExportSize(shape, slideAnimHelper, out lScaleHeight, out lScaleWidth);
            shape.RotationAngle = 0;

            shape.Id = slideAnimHelper.shapeManager.ID.ToString(CultureInfo.InvariantCulture);
            shape.Name = slideAnimHelper.shapeManager.ShapeName;

            shape.Left = slideAnimHelper.shapeManager.Left;
            shape.Top = slideAnimHelper.shapeManager.Top;
            shape.Width = slideAnimHelper.shapeManager.Width;
            shape.Height = slideAnimHelper.shapeManager.Height;

            // The interop shapes for this slide and layout number, indexed by CurrentShape.
            Microsoft.Office.Interop.PowerPoint.Shapes appShapes = SlideExporter.GetTargetShapes(presentation, (short)slideAnimHelper.slideNumber, (short)slideAnimHelper.shapeNumber);
            Microsoft.Office.Interop.PowerPoint.Shape pptShp = appShapes[slideAnimHelper.shapeManager.CurrentShape];

            // A null SourceShape has already returned, so in effect this is the source shape's
            // texteffect flag; ExportShapeImage uses it to choose an image export.
            slideAnimHelper.IsEnabled = slideAnimHelper.SourceShape == null || slideAnimHelper.SourceShape.texteffect;
            if (shape.PpType != StringTable.ReadEncodedString(11603))
            {

                if (shape.SpecialType != TelneRex.SolvanexSpecialShapeType.Table)	// Not a table.
                {
                    ConversionStateOne.TextFrameArgs att = new ConversionStateOne.TextFrameArgs()
                    {
                        pptShp = pptShp,
                        shapeMgmt4 = slideAnimHelper.shapeManager,
                        ShapeEffects = new List<CustomAnimationXMLReader.Effect>(),
                        shape_in_xml = slideAnimHelper.SourceShape
                    };
                    // Hyperlinks in the built text frame are then resolved against the
                    // presentation.
                    shape.TextFrame = ConversionStateOne.GetTextFrame(att);
                    ResolveSlideHyperlinks(shape.TextFrame, presentation);
                }
            }

            shape.Type = TelneRex.ShapeType.ImageWithText;
            // Position 0 makes ExportShapeImage pass false for its Position == 1 flag.
            slideAnimHelper.Position = 0;
            ExportShapeImage(shape, slideAnimHelper, slideAnimHelper.slideNumber, slideAnimHelper.shapeNumber, lScaleHeight, lScaleWidth);

            BuildImageMap(shape);

            ResolveHyperLink(shape, slideAnimHelper.shapeManager, presentation);

            currentSlide.Shapes.Add(shape);

            // The interop shape is hidden after its picture and data have been taken.
            pptShp.Visible = Office.MsoTriState.msoFalse;

            // Releases the wrappers for the shape and its collection obtained above.
            int cnt = Marshal.ReleaseComObject(pptShp);
            int count = Marshal.ReleaseComObject(appShapes);

            return shape;
        }

        /// <summary>
        /// Writes the shape picture to a PNG and records its file name and crop rectangle in
        /// ppAutoForm.Image. Any exception leaves FileName empty, which marks a shape with no
        /// picture.
        /// </summary>
        private void ExportShapeImage(TelneRex.Shape ppAutoForm, ShapeAnimationContext slideAnimHelper,
          int iSlideIndex, int iLayoutIndex, int iShapeScaleHeight, int iShapeScaleWidth)
        {
            try
            {
                string sImageName = "";
                // Layout index 0 means a master shape, which is named from slide and ID; a layout
                // shape also includes the layout index in its name.
                if (iLayoutIndex == 0)
                {
                    sImageName = Path.Combine(slideAnimHelper.ShapeName, String.Format(StringTable.ReadEncodedString(1157), iSlideIndex, slideAnimHelper.shapeManager.ID));
                }
                else
                {
                    sImageName = Path.Combine(slideAnimHelper.ShapeName, String.Format(StringTable.ReadEncodedString(1414), iSlideIndex, iLayoutIndex, slideAnimHelper.shapeManager.ID));
                }

                // The shape is exported as an image when its type matches one of three table
                // strings, when IsEnabled is set, or when it is a table.
                bool exportAsImage = StringTable.ReadEncodedString(11595) == slideAnimHelper.shapeManager.ShapeType ||
                    slideAnimHelper.IsEnabled ||
                    slideAnimHelper.shapeManager.ShapeType == StringTable.ReadEncodedString(11603) ||
                    ppAutoForm.SpecialType == TelneRex.SolvanexSpecialShapeType.Table ||
                    StringTable.ReadEncodedString(11606) == slideAnimHelper.shapeManager.ShapeType;

                RectangleF cropRect;

                PowerPointHandler.ExportShapeImage(presentation, (short)iSlideIndex, (short)iLayoutIndex,
                                        slideAnimHelper.shapeManager.CurrentShape, sImageName + ".png",
                                        out cropRect, slideAnimHelper.Position == 1, exportAsImage);

                // The same ".png" suffix as in the export call, so the recorded name matches the
                // file written.
                ppAutoForm.Image.FileName = sImageName + ".png";
                ppAutoForm.Image.Left = cropRect.Left;
                ppAutoForm.Image.Top = cropRect.Top;
                ppAutoForm.Image.Width = cropRect.Width;
                ppAutoForm.Image.Height = cropRect.Height;
            }
            catch
            {
                ppAutoForm.Image.FileName = string.Empty;
            }
        }

    }
}
