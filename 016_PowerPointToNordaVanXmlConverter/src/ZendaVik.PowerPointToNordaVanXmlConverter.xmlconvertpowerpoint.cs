/*
 * Converts one PowerPoint slide into a per-slide XML file plus a resources folder, and records the
 * result in the shared output presentation. The slide is chosen by a zero-based position in
 * slideNumbers, and the slide, shape and layout managers are all pointed at that slide number
 * before anything is read. The converter then collects the transition, quiz data, shapes,
 * animations, notes, master and layout, background and timing into a TelneRex.Slide, saves it, and
 * raises start, progress and end events. A cancel request stops the work between steps without
 * saving. ConversionState holds the state whose TrialImage2 decides whether a random shape index
 * is picked per slide.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using AnimationConversion;
using ZendaVik.TelneRex.Quiz;
using ZendaVik.PowerPointToNordaVanXmlConverter.Quiz;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    public partial class XmlConverter
    {
        /// <summary>
        /// slideIdx is a zero-based position in slideNumbers, whose entries are 1-based PowerPoint
        /// slide numbers. Output names follow the position, not the slide number: slideIdx 0 writes
        /// Slide1/Slide1.xml even when slideNumbers[0] is 5. Any exception is logged at debug level
        /// and rethrown to the caller.
        /// </summary>
        private void ConvertSlide2(short slideIdx)
        {
            try
            {
                if (logHelper.Logger.IsInfoEnabled)
                {
                    logHelper.Logger.Info("Slide index : " + (slideIdx));
                }
                var pres = new TelneRex.Slide();

                string nordaVanXmlOutPutPath = Path.Combine(OutputPath, "Slide" + (((short)slideIdx) + 1));
                DirectoryInfo di = Directory.CreateDirectory(nordaVanXmlOutPutPath);

                string resourceDirPath = Path.Combine(nordaVanXmlOutPutPath, "resources");
                DirectoryInfo diResources = Directory.CreateDirectory(resourceDirPath);

                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("Slide output folder path is - " + nordaVanXmlOutPutPath);
                }

                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("Resource path of the Slide is - " + resourceDirPath);
                }

                var slideXmlPath = Path.Combine(nordaVanXmlOutPutPath, "Slide" + (((short)slideIdx) + 1) + ".xml");

                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("Slide xml path is - " + slideXmlPath);
                }


                // Both managers must point at the slide before IsHidden, TotalShapesCount, size
                // and transition values are read from slideManager below.
                slideManager.CurrentSlide = slideNumbers[slideIdx];
                shapeManager.CurrentSlide = slideNumbers[slideIdx];

                // Offsets the index by slides converted earlier, so with convertedSlideCount 10
                // and slideIdx 2 the slide gets index 12.
                pres.Index = convertedSlideCount + slideIdx;
                pres.Hidden = slideManager.IsHidden == 1;
                AutomationRegistry.SlidesList = slideNumbers;
                // Only when officeVersion is at least 12.0 are the pptx managers also moved to the
                // current slide.
                if (officeVersion >= 12.0f)
                {
                    pptxSlideManagement.CurrentSlide = slideNumbers[slideIdx];
                    pptxShapeManager.CurrentSlide = slideNumbers[slideIdx];
                }

                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("Getting total slide shapes count");
                }

                int slideShapesCount = slideManager.TotalShapesCount;
                OnOnSlideConversionStart(slideIdx + 1, slideShapesCount);
                pres.Width = slideManager.SlideWidth;
                pres.Height = slideManager.SlideHeight;

                // A cancel here returns after the start event but before any end event, and
                // nothing is added to solvanexPresentation.
                if (cancelRequested)
                {
                    return;
                }
                var slideTransitionFilePathWithFilename = Path.Combine(SupportFolderPath, "SlideTransitionEffectname.txt");
                // The effect-name file path is assigned before SlideTransitionName is read in the
                // next steps.
                slideManager.SlideTransEffectNameFilePath = slideTransitionFilePathWithFilename;

                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("Slide transition name file path - " + slideTransitionFilePathWithFilename);
                }

                var slideTransition = transitionReader.Transitions[slideManager.SlideTransitionName];
                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("Slide transition when tried to session is - " + slideManager.SlideTransitionName);
                }
                // When the lookup yields null, the raw PowerPoint transition name is kept and
                // Direction is left as it is.
                if (slideTransition != null)
                {
                    pres.Transition.EffectName = slideTransition.EffectName;
                    pres.Transition.Direction = slideTransition.Direction;
                }
                else
                {
                    pres.Transition.EffectName = slideManager.SlideTransitionName;
                }

                if (PowerPointHandler.PowerPointVersion <= 12.0f)
                {
                    // Maps the effect speed by near-equality within 0.05: a speed of 1.0 gives
                    // 1.5, a speed of 2.0 gives 1.0, and any other value gives 0.5.
                    pres.Transition.Speed = (float)(Math.Abs(slideManager.SlideTransEffefctSpeed - 1.0f) < 0.05 ? 1.5 :
                        (Math.Abs(slideManager.SlideTransEffefctSpeed - 2.0f) < 0.05 ? 1.0 : 0.5));
                }
                else
                {
                    pres.Transition.Speed = PowerPointHandler.GetSlideTransitionDuration(presentation, slideManager.CurrentSlide);
                }

                pres.Transition.AutoMaticallyAfter = slideManager.AutomaticAdvanceTime;

                pres.Transition.AdvanceOnMouseClick = slideManager.AdvanceOnClick > 0;

                // Quiz data is gathered only when quiz support is on and the converter is
                // initialized.
                if (ConvertWithQuizSupport && isInitialized)
                {
                    short currentSlideIndex = slideManager.CurrentSlide;
                    pres.PqpSlideType = QuizHandler.GetPqpSlideType(presentation, currentSlideIndex);
                    // The quiz description is written into the shared quizInfo before
                    // GetQuizDetails receives that same object, so the order of these two calls
                    // matters.
                    if (pres.PqpSlideType == PqpSlideType.PqpQuestionSlide && null != quizInfo)
                    {
                        quizInfo.QuizDescription = QuizHandler.GetQuizDescription(presentation, currentSlideIndex);
                    }
                    pres.QuizDetails = QuizHandler.GetQuizDetails(presentation, currentSlideIndex, quizInfo);
                    if (logHelper.Logger.IsDebugEnabled)
                    {
                        logHelper.Logger.Debug("Converting Slide " + currentSlideIndex.ToString() + " as QUIZ");
                    }
                }

                // Passed by ref, so AttachSlideTags may replace the slide object itself.
                AttachSlideTags(ref pres);

                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("Slide total shapes count is - " + slideShapesCount);
                }
                // Stays 0 unless a TrialImage2 is loaded and the slide number is above 1 with at
                // least one shape. random.Next(1, n) then gives 1 to n-1, for example 1 to 4 for
                // five shapes, and gives 1 when n is 1.
                int trialHiddenShapeIndex = 0;
                if (this.conversionState.TrialImage2 != null)
                {
                    if ((slideNumbers[slideIdx] > 1) && slideShapesCount > 0)
                    {
                        trialHiddenShapeIndex = random.Next(1, slideShapesCount);
                    }
                }

                short currentSlide = slideNumbers[slideIdx];
                string imageWritePath = Path.Combine(resourceDirPath, string.Format("shape_{0}", slideIdx + 1));

                // Both collections are zero-based while currentSlide is 1-based, hence the minus
                // one.
                var xmlSlideTrans = animationPresentation.Slides[currentSlide - 1];

                var xmlSlide = xmlReader.Presentation.Slide[currentSlide - 1];

                #region background-layer

                // The background layer is set only if CopyAllShapesToFile actually produced the
                // image file.
                if (this.SvgSupport)
                {
                    Microsoft.Office.Interop.PowerPoint.Slide slide = presentation.Slides[currentSlide];
                    CopyAllShapesToFile(slide, imageWritePath);
                    if (File.Exists(imageWritePath))
                    {
                        pres.BackgroundLayer = imageWritePath;
                    }
                }

                #endregion

                // These fields carry the per-slide inputs that CreateShape and the progress event
                // read: Level holds slideIdx and Order holds the shape count.
                var slideState = new SlideAnimationState();

                slideState.SourceSlide = xmlSlide;

                slideState.StepType = currentSlide;

                slideState.AnimationSlide = xmlSlideTrans;

                slideState.ShapeName = resourceDirPath;

                slideState.Level = slideIdx;

                slideState.Order = slideShapesCount;

                slideState.Delay = trialHiddenShapeIndex;


                // PowerPoint shape indices are 1-based, so the loop runs from 1 through the count
                // inclusive.
                for (short slideShapeIdx = 1; slideShapeIdx <= slideShapesCount; slideShapeIdx++)
                {
                    if (cancelRequested)
                    {
                        logHelper.Logger.Info("Slide conversion aborted");
                        return;
                    }

                    var currentShape = CreateShape(slideShapeIdx, pres, slideState);

                    OnOnSlideConversionProgress(slideState.Level + 1, currentShape, (int)slideShapeIdx, slideState.Order);

                    // Pauses 10 ms after each shape, so a slide with 200 shapes adds about two
                    // seconds.
                    Thread.Sleep(10);
                }

                // Runs after the loop because grouping needs every shape already added to
                // pres.Shapes.
                NestGroupedShapes(pres.Shapes);

                #region transitionSetting

                // Auto-advance needs a non-negative advance time and a slide show mode other than
                // manual. The same test decides SetToAutoMode further down.
                var autoNext = ((slideManager.AutomaticAdvanceTime >= 0 && presentation.SlideShowSettings.AdvanceMode != PpSlideShowAdvanceMode.ppSlideShowManualAdvance) ? true : false);
                ConvertSlideAnimations(pres, slideNumbers[slideIdx], autoNext);

                pres.SlideNotes = ConvertNotesToTextFrame(xmlReader.Presentation.Slide[(int)slideNumbers[slideIdx] - 1].SlideNotes);

                #endregion

                if (this.cancelRequested)
                {
                    logHelper.Logger.Info("Slide conversion aborted");
                    return;
                }
                if (logHelper.Logger.IsDebugEnabled)
                    logHelper.Logger.Debug(string.Format("Dealing with Master Slide")); 

                // When busy, master shapes are hidden instead of copied. Otherwise the master and
                // layout are copied unless they are saved as an image. The background is exported
                // in every case, so in the busy case it is exported while master shapes are
                // hidden.
                bool processAlready = false;
                if (true == isBusy)
                {
                    processAlready = SlideExporter.SetMasterShapesVisible(presentation, shapeManager.CurrentSlide, false);
                }
                else if (false == this.SaveMasterAsImage)
                {
                    ApplyMasterAndLayout(pres, slideState);
                }
                ExportSlideBackground(pres, xmlSlide);

                // Master shapes are made visible again only if hiding them reported success.
                if (true == isBusy && true == processAlready)
                {
                    bool imagecreate = SlideExporter.SetMasterShapesVisible(presentation, shapeManager.CurrentSlide, true);
                }

                // slideMgmt2 must be on the current slide before its HyperlinkColor is read.
                this.slideMgmt2.CurrentSlide = slideNumbers[slideIdx];
                pres.SlideTheme.HyperlinkColor = slideMgmt2.HyperlinkColor;
                pres.TimeLine.AutoAdvanceDuration = slideManager.AutomaticAdvanceTime;

                var slideTagValue = slideManager.get_TagValue("solvanex_animation_delay_settings");
                bool manualMode = presentation.SlideShowSettings.AdvanceMode == PpSlideShowAdvanceMode.ppSlideShowManualAdvance;
                if (logHelper.Logger.IsDebugEnabled)
                    logHelper.Logger.Debug("Slide tag is" + slideTagValue);

                // The tag value feeds SetToAutoMode only under the same non-manual, non-negative
                // advance rule used for autoNext.
                if (pres.TimeLine.AutoAdvanceDuration >= 0 && manualMode == false)
                {
                    pres.SetToAutoMode(slideTagValue);
                }

                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("Saving Solvanex XML");
                }

                var isSaved = pres.Save(slideXmlPath);
                // The shared presentation receives a new slide carrying only the saved XML path,
                // not the converted slide object.
                var tmp = new TelneRex.Slide
                {
                    SlideXmlPath = slideXmlPath
                };

                solvanexPresentation.Slides.Add(tmp);
                // A slide with no shapes gets no progress calls from the loop, so one call with a
                // null shape and -1 counters is raised here.
                if (0 == slideShapesCount)
                {
                    OnOnSlideConversionProgress(slideIdx + 1, null, -1, -1);
                }
                OnOnSlideConversionEnd(slideIdx + 1, slideXmlPath);
            }

            catch (Exception ex)
            {
                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("Exception occurred while converting a slide" + ex.Message);
                }

                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("Exception occurred while converting a slide" + ex.StackTrace);
                }
                throw (ex);
            }
        }
        /// <summary>
        /// Holds one master slide and its layout slides. The constructor starts Layouts as an empty
        /// list, though its setter accepts any value, including null.
        /// </summary>
        public class PresentationDesin
        {
            private TelneRex.Slide masterSlide;
            private List<TelneRex.Slide> layoutSlides;
            public PresentationDesin()
            {
                layoutSlides = new List<TelneRex.Slide>();
            }
            public TelneRex.Slide Master { get => masterSlide; set => masterSlide = value; }
            public List<TelneRex.Slide> Layouts { get => layoutSlides; set => layoutSlides = value; }
        }


        /// <summary>
        /// Copies the design's master and then the layout through one shared context. shapeNumber
        /// is set to the layout index only after the master copy, so CopyMasterSlide sees the
        /// context without it. The layout's DisplayMasterShapes is false when the source slide has
        /// no custom layout, and otherwise mirrors that layout's HideMasterShapes flag inverted.
        /// </summary>
        private void ApplyMasterAndLayout(TelneRex.Slide solvanexSlide,
        SlideAnimationState context)
        {
            var environment = new ShapeAnimationContext()
            {
                slideNumber = slideManager.designIndex,
                shapeManager = layoutShapeMgmt,
                SourceSlide = context.SourceSlide
            };

            solvanexSlide.Master = CopyMasterSlide(environment);
            solvanexSlide.DisplayMasterShapes = !context.SourceSlide.HideMasterShapes;
            environment.shapeNumber = slideManager.layoutIndex;

            solvanexSlide.CustomLayout = CopyLayoutSlide(environment);

            if (context.SourceSlide.CustomLayout == null)
            {
                solvanexSlide.CustomLayout.DisplayMasterShapes = false;
                return;
            }

            solvanexSlide.CustomLayout.DisplayMasterShapes = !context.SourceSlide.CustomLayout.HideMasterShapes;
        }
        #region OtherMethod
        /// <summary>
        /// A non-null TrialImage2 here is what makes ConvertSlide2 pick a random shape index for
        /// slides after the first.
        /// </summary>
        internal class ConversionState
        {
            internal ConversionState()
            {
                text = String.Empty;
                TrialImage2 = null;
            }

            string text;
            internal string Text
            {
                get { return text; }
                // Any value other than an empty string, including null, loads the embedded image.
                // Setting an empty string leaves a previously loaded image in place.
                set
                {
                    text = value;
                    if (value != String.Empty)
                    {
                        TrialImage2 = XmlConverter.LoadEmbeddedImage();
                    }
                }
            }
            float topValue;
            internal float Top { get { return topValue; } set { topValue = value; } }
            float leftValue;
            internal float Left { get { return leftValue; } set { leftValue = value; } }
            float widthValue;
            internal float Width { get { return widthValue; } set { widthValue = value; } }
            float heightValue;
            internal float Height { get { return heightValue; } set { heightValue = value; } }
            System.Drawing.Image trialImageBacking;
            /// <summary>
            /// Readable by anyone, but assigned only inside the assembly, which the constructor and
            /// Text setter do.
            /// </summary>
            public System.Drawing.Image TrialImage2 { get { return trialImageBacking; } internal set { trialImageBacking = value; } }
        }
        #endregion


    }
}
