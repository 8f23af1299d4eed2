/*
 * Converts one slide of an open PowerPoint presentation into a slide object, saves it as an XML
 * file in its own cache folder, and adds a reference to that file to solvanexPresentation.
 * ConvertSlide first points the shared slide and shape managers at the chosen slide, then reads
 * the transition, quiz data and tags. It then walks every shape, turning each one into a Shape
 * with a rendered image, text frame, media, hyperlink, zoom or special-type data. After the loop
 * it nests groups, converts animations, notes, master content and background, and applies
 * auto-advance. The managers hold the current slide and shape, so each must be positioned before
 * its properties are read. cancelRequested is checked before the shape loop, for each shape and
 * again after the loop.
 */
using AnimationConversion;
using ZendaVik.TelneRex;
using ZendaVik.TelneRex.Quiz;
using ZendaVik.Log;
using ZendaVik.PowerPointComHandler;
using ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader;
using ZendaVik.PowerPointToNordaVanXmlConverter.Quiz;
using ZendaVik.Utils;
using log4net;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    public partial class XmlConverter
    {


        /// <summary>
        /// slideToConvert is a zero-based position in slideNumbers, not a PowerPoint slide number.
        /// slideNumbers[slideToConvert] is the slide index passed to the COM managers and Slides
        /// collections, while slideToConvert + 1 names the folders and is reported in the events.
        /// Example: with slideToConvert 0 and slideNumbers[0] = 4, output goes to folder
        /// prefix+"1", but the content is read from PowerPoint slide 4.
        /// </summary>
        private void ConvertSlide(Int16 slideToConvert)
        {
            if (AppLog.Logger.IsInfoEnabled) AppLog.Logger.Info(PowerPointResource.START_WRINTG_SLIDE_TO_XML + slideToConvert.ToString());

            // The folder name is CachedPathPrefix followed by the 1-based output position, so
            // slideToConvert 2 gives prefix+"3" under OutputPath.
            string slidePath = Path.Combine(OutputPath, ToSolvanexConvert.CachedPathPrefix + (((int)slideToConvert) + 1).ToString());
            // Directory.CreateDirectory creates the folder only when it is missing, and returns
            // the existing one otherwise, so converting the same position again reuses the folder.
            DirectoryInfo directoryInfo = Directory.CreateDirectory(slidePath);

            string imagesPath = Path.Combine(slidePath, CachedImagesPath);
            // Rendered shape images for this slide, including the SVG background layer, are
            // written under this nested folder.
            DirectoryInfo directoryInfo1 = Directory.CreateDirectory(imagesPath);

            if (AppLog.Logger.IsDebugEnabled) AppLog.Logger.Debug(PowerPointResource.CreatingCachedFolderToStoreSlideContents + slidePath);
            if (AppLog.Logger.IsDebugEnabled) AppLog.Logger.Debug(PowerPointResource.CreatingCachedFolderToStoreSlideImages + imagesPath);

            // The XML file has the same name as its folder, for example prefix3\prefix3.xml. The
            // same path is saved into solvanexPresentation at the end.
            string slideXMLPath = Path.Combine(slidePath, ToSolvanexConvert.CachedPathPrefix + (((int)slideToConvert) + 1).ToString() + ".xml");
            if (AppLog.Logger.IsDebugEnabled) AppLog.Logger.Debug(PowerPointResource.SolvanexXmlPath + slideXMLPath);

            // Everything found for the slide is gathered on this object. It is written to disk
            // only by the Save call near the end, so an early return writes no XML.
            TelneRex.Slide _NordaVanWriter = new TelneRex.Slide();
            // Both managers must refer to the same slide before any of their properties are read.
            // Every later read of sizes, shape counts, transitions and tags depends on this
            // position.
            shapeManager.CurrentSlide = slideNumbers[slideToConvert];
            slideManager.CurrentSlide = slideNumbers[slideToConvert];
            // The written index is the position offset by convertedSlideCount. For example, a
            // convertedSlideCount of 10 and a slideToConvert of 2 give Index 12.
            _NordaVanWriter.Index = convertedSlideCount + slideToConvert;
            // Only an IsHidden value of exactly 1 marks the slide as hidden. Any other value
            // leaves Hidden false.
            _NordaVanWriter.Hidden = (1 == slideManager.IsHidden);

            // The full list of slides is stored in the registry before the shapes are processed.
            // Resolving action-setting sub-addresses through GetSlideIndex later in the loop
            // relies on this list.
            AutomationRegistry.SlidesList = slideNumbers;

            // The pptx managers are used only for office version 12 and later. Each later use of
            // them sits behind the same check, so they are positioned on this slide whenever they
            // are read.
            if (officeVersion >= 12f)
            {
                pptxSlideManagement.CurrentSlide = slideNumbers[slideToConvert];
                pptxShapeManager.CurrentSlide = slideNumbers[slideToConvert];
            }

            if (AppLog.Logger.IsDebugEnabled) AppLog.Logger.Debug(PowerPointResource.HANDLE_TOTAL_SHAPES_ON_CURRENT_SLIDE);
            // The shape count is read once and bounds the loop below, where shapes are numbered
            // from 1. A count of 0 skips the loop and leads to the special progress event near the
            // end.
            Int16 intTotalShapes = slideManager.TotalShapesCount;
            // Listeners receive the 1-based output position and the number of shapes before any
            // shape work begins.
            OnOnSlideConversionStart(slideToConvert + 1, intTotalShapes);

            _NordaVanWriter.Width = slideManager.SlideWidth;
            _NordaVanWriter.Height = slideManager.SlideHeight;

            // Returning here leaves the two folders created but writes no XML and raises no end
            // event.
            if (cancelRequested)
                return;

            string transitionEffectsFilePath = Path.Combine(SupportFolderPath, PowerPointResource.TransitionEffectsServerFile);
            // The transition name file must be set on slideManager before SlideTransitionName is
            // read, because the name is resolved through that file.
            slideManager.SlideTransEffectNameFilePath = transitionEffectsFilePath;

            if (AppLog.Logger.IsDebugEnabled) AppLog.Logger.Debug(PowerPointResource.START_HANDLING_SLIDE_TRANSITIONS + transitionEffectsFilePath);
            // The lookup returns null for a transition name that has no entry. That case is
            // handled below.
            Transition currentSlideTransition = transitionReader.Transitions[slideManager.SlideTransitionName];

            if (AppLog.Logger.IsDebugEnabled) AppLog.Logger.Debug(PowerPointResource.SLIDE_TRANSITIONS_EFFECT_IS + slideManager.SlideTransitionName);

            // A mapped transition supplies both its effect name and its direction. An unmapped one
            // passes its raw PowerPoint name through and leaves Direction unset.
            if (currentSlideTransition != null)
            {
                _NordaVanWriter.Transition.EffectName = currentSlideTransition.EffectName;
                _NordaVanWriter.Transition.Direction = currentSlideTransition.Direction;
            }
            else
            {
                _NordaVanWriter.Transition.EffectName = slideManager.SlideTransitionName;
            }
            // For versions up to 12, the speed is an enumerated value, compared with a 0.05
            // tolerance because it is a float. Slow becomes 1.5, medium becomes 1.0 and anything
            // else becomes 0.5. Later versions read the real transition duration instead.
            if (PowerPointHandler.PowerPointVersion <= 12f)
            {
                _NordaVanWriter.Transition.Speed = (float)(Math.Abs(slideManager.SlideTransEffefctSpeed - (float)Microsoft.Office.Interop.PowerPoint.PpTransitionSpeed.ppTransitionSpeedSlow) < 0.05 ? 1.5 : Math.Abs(slideManager.SlideTransEffefctSpeed - (float)Microsoft.Office.Interop.PowerPoint.PpTransitionSpeed.ppTransitionSpeedMedium) < 0.05 ? 1d : 0.5);
            }
            else
            {
                _NordaVanWriter.Transition.Speed = PowerPointHandler.GetSlideTransitionDuration(presentation, slideManager.CurrentSlide);
            }
            _NordaVanWriter.Transition.AutoMaticallyAfter = slideManager.AutomaticAdvanceTime;
            // Any positive AdvanceOnClick value counts as advancing on a mouse click.
            _NordaVanWriter.Transition.AdvanceOnMouseClick = slideManager.AdvanceOnClick > 0;

            // Quiz data is read only when quiz support is requested and the converter is
            // initialized. The slide's quiz type decides whether a question description is
            // captured.
            if (ConvertWithQuizSupport && isInitialized)
            {
                Int16 slide = slideManager.CurrentSlide;
                _NordaVanWriter.PqpSlideType = QuizHandler.GetPqpSlideType(presentation, slide);
                // The description is stored on the shared quizInfo only for question slides and
                // only when quizInfo exists. GetQuizDetails still receives quizInfo, which may be
                // null.
                if (_NordaVanWriter.PqpSlideType == PqpSlideType.Question && quizInfo != null)
                {
                    quizInfo.QuizDescription = QuizHandler.GetQuizDescription(presentation, slide);
                }
                _NordaVanWriter.QuizDetails = QuizHandler.GetQuizDetails(presentation, slide, quizInfo);
                if (AppLog.Logger.IsDebugEnabled) AppLog.Logger.Debug(PowerPointResource.DOING_QUIZ_SUPPORT_FOR_SLIDE_NUMBER + slide.ToString());

            }
            // Slide-level tags are attached through a ref parameter, so the called method works on
            // this same writer variable.
            AttachSlideTags(ref _NordaVanWriter);


            if (AppLog.Logger.IsDebugEnabled) AppLog.Logger.Debug(PowerPointResource.TOTAL_SLIDE_SHAPES + intTotalShapes.ToString());

            // intimage2 picks at most one shape to carry the trial mark, and 0 means none because
            // shape numbers start at 1. A shape is picked only when TrialImage2 is set, the slide
            // index is above 2, the slide has shapes, and random.Next(0, 2) returns 0. Because
            // random.Next(1, n) excludes n, 5 shapes give a choice from 1 to 4, and a single shape
            // gives 1.
            int intimage2 = 0;
            if (conversionState.TrialImage2 != null)
            {
                if (slideNumbers[slideToConvert] > 2 && intTotalShapes > 0)
                {
                    if (random.Next(0, 2) == 0)
                    {
                        intimage2 = random.Next(1, intTotalShapes);
                    }
                }
            }

            // This is the PowerPoint slide index used to look up the animation and XML data. Those
            // collections are zero-based, hence currentSlide - 1 below.
            Int16 currentSlide = slideNumbers[slideToConvert];

            // This is a file-path prefix such as images\3_, not a folder. CopyAllShapesToFile
            // writes to it, and the background layer is set only if a file exists at exactly that
            // path.
            string mediaFileNamePrefix2 = Path.Combine(imagesPath, string.Format("{0}_", slideToConvert + 1));
            CustomAnimationXMLReader.Slide pptAnimationSlide = animationPresentation.Slides[currentSlide - 1];
            PresentationSlide solvanexSlide = xmlReader.Presentation.Slide[currentSlide - 1];
            // In SVG mode the slide's shapes are first copied out to a single background file.
            // Vector-capable shapes are then handled as placeholders inside the loop.
            if (SvgSupport)
            {
                Microsoft.Office.Interop.PowerPoint.Slide pptSlide = presentation.Slides[currentSlide];
                bool copied = CopyAllShapesToFile(pptSlide, mediaFileNamePrefix2);
                if (File.Exists(mediaFileNamePrefix2))
                {
                    _NordaVanWriter.BackgroundLayer = mediaFileNamePrefix2;
                }
            }
            // Each iteration repositions the shape managers on shape currShape, so the reads of
            // shapeManager properties in the body refer to that shape only.
            for (Int16 currShape = 1; currShape <= intTotalShapes; currShape++)
            {
                // Cancelling mid-slide returns without saving, so the shapes converted so far on
                // this slide are discarded.
                if (cancelRequested)
                {
                    AppLog.Logger.Info(PowerPointResource.USER_HAS_CANCELLED_SLIDE_EXPORTING);
                    return;
                }

                // The exported type starts as Image, and the later media, tag, special-type and
                // text checks may replace it in that order. The last check that matches wins.
                ShapeType shapeTypetobeExported = ShapeType.Image;
                Shape PowerPointToPowerWriterShape = new Shape();
                Shape[] embeddedMediaShapes = null;

                // An offset of 1 is the default. Text-like shapes switch it to 0 further down, and
                // the value is passed to every PNG export routine, deciding the rotation flag in
                // the EMF-disabled export.
                int intAngularOffsetFromPowerPointToDP = 1;
                bool isQuote = false;
                shapeManager.CurrentShape = currShape;

                if (officeVersion >= 12f)
                {
                    pptxShapeManager.CurrentShape = currShape;
                }

                // Invisible shapes, and shapes whose type is null, produce no output and no
                // progress event.
                if (shapeManager.Visible != 0)
                {
                    if (shapeManager.ShapeType != null)
                    {
                        // A shape is skipped without output only when all four values match: left
                        // -1, top -1, width 5 and height 5.
                        if (shapeManager.Left == -1 && shapeManager.Top == -1)
                        {
                            if (shapeManager.Width == 5 && shapeManager.Height == 5)
                            {
                                continue;
                            }
                        }
                        if (SvgSupport)
                        {
                            // A vector-supported shape that has no animation entry on this slide
                            // becomes a Media placeholder with no image and a fixed 0,0,100,100
                            // box. Its VectorIndex looks like "Slide_4_Shape_12". The rest of the
                            // per-shape processing is skipped for it.
                            if (solvanexSlide.IsItVectorSupportShape((ulong)shapeManager.ID))
                            {
                                if (!pptAnimationSlide.FindShape(shapeManager.ID.ToString()))
                                {
                                    string shapeIDStr = shapeManager.ID.ToString(CultureInfo.InvariantCulture);
                                    PowerPointToPowerWriterShape.VectorIndex = string.Concat("Slide_", currentSlide.ToString(), "_Shape_", shapeIDStr);
                                    PowerPointToPowerWriterShape.Type = ShapeType.Media;
                                    PowerPointToPowerWriterShape.Id = shapeIDStr;
                                    PowerPointToPowerWriterShape.Name = shapeManager.ShapeName;
                                    PowerPointToPowerWriterShape.Left = 0;
                                    PowerPointToPowerWriterShape.Top = 0;
                                    PowerPointToPowerWriterShape.Width = 100;
                                    PowerPointToPowerWriterShape.Height = 100;
                                    PowerPointToPowerWriterShape.Image = null;
                                    _NordaVanWriter.Shapes.Add(PowerPointToPowerWriterShape);

                                    OnOnSlideConversionProgress(slideToConvert + 1, PowerPointToPowerWriterShape, currShape, intTotalShapes);
                                    // This short pause follows every progress event in this loop
                                    // (20 ms here, 10 ms for normal shapes).
                                    System.Threading.Thread.Sleep(20);
                                    continue;
                                }
                            }
                        }

                        // This looks up the shape's entry in the intermediate XML by its
                        // PowerPoint ID. The result is null when the XML has no such shape, and
                        // every later use checks for that.
                        PresentationSlideShape shapeInXml = xmlReader.Presentation.Slide[slideNumbers[slideToConvert] - 1].ShapeById((ulong)shapeManager.ID);

                        bool bIsShapeInformationText = false;
                        if (shapeInXml != null)
                        {
                            string originalIndex = "";
                            string currentIndex = "";

                            // For a slide zoom (sldzoom 1), zmid is parsed as an integer and
                            // mapped through the slideManager indexer. A parse or lookup failure
                            // is swallowed and leaves originalIndex empty, so no SlideZoom is
                            // created.
                            if (shapeInXml.sldzoom == 1)
                            {
                                try
                                {
                                    originalIndex = slideManager[int.Parse(shapeInXml.zmid)].ToString();
                                    currentIndex = originalIndex;
                                }
                                catch { }
                            }
                            else if (shapeInXml.sldzoom == 2)
                            {
                                // For a section zoom (sldzoom 2), the section with a matching id
                                // supplies its first and last slide. Example: section slides "5",
                                // "6", "7" give SlideIndex "5" and SectionEnd "7". A missing or
                                // empty section leaves the shape without a zoom.
                                int index = SectionData.FindIndex((sec) =>
                                {
                                    return sec._secId == shapeInXml.zmid;
                                });
                                if (-1 != index && SectionData[index]._slides.Count > 0)
                                {
                                    originalIndex = SectionData[index]._slides[0];
                                    currentIndex = SectionData[index]._slides[SectionData[index]._slides.Count - 1];
                                }
                            }

                            // A SlideZoom set here later stops the shape's own hyperlink from
                            // being read, because the hyperlink step runs only while SlideZoom is
                            // null.
                            if (!string.IsNullOrEmpty(originalIndex))
                            {
                                PowerPointToPowerWriterShape.SlideZoom = new SlideZoom()
                                {
                                    Duration = shapeInXml.trdur.ToString(),
                                    SlideIndex = originalIndex,
                                    SectionEnd = currentIndex,
                                    ReturnToParent = shapeInXml.rtntoprnt,
                                };
                            }
                        }

                        if (officeVersion >= 12f)
                        {
                            shapeInXml = xmlReader.Presentation.Slide[slideNumbers[slideToConvert] - 1].ShapeById((ulong)shapeManager.ID);
                            // The unhandled-text flag is consulted only when the shape has no XML
                            // entry, has a text effect, or is a placeholder. Otherwise
                            // bIsShapeInformationText stays false.
                            if (shapeInXml == null || shapeInXml.texteffect || shapeManager.ShapeType == ConverterConstants.String_Placeholder)
                            {
                                bIsShapeInformationText = (pptxShapeManager.HasSOLVANEXUnhandledText == 1);

                            }
                            // SpecialType is reset and then overwritten in order: information
                            // text, then diagram or chart, then quote. So a chart with unhandled
                            // text ends as Chart, and a shape for which ExportShapeEquationStatus
                            // returns true ends as quote whatever came before.
                            PowerPointToPowerWriterShape.SpecialType = SolvanexSpecialShapeType.None;
                            if (bIsShapeInformationText)
                            {
                                PowerPointToPowerWriterShape.SpecialType = SolvanexSpecialShapeType.ShapeInformationText;
                            }
                            string ppType = shapeManager.ShapeType;
                            // Placeholders are classified by the type they contain, so a chart
                            // placeholder is treated like a chart.
                            if (ppType == ConverterConstants.String_Placeholder)
                            {
                                ppType = shapeManager.PlaceHolderContainedType.ToString();
                            }
                            switch (ppType)
                            {
                                case ConverterConstants.String_Diagram:
                                    PowerPointToPowerWriterShape.SpecialType = SolvanexSpecialShapeType.Diagram;
                                    break;
                                case ConverterConstants.String_Chart:
                                    PowerPointToPowerWriterShape.SpecialType = SolvanexSpecialShapeType.Chart;
                                    break;
                            }

                            // isQuote also skips text frame conversion and enlarges the render
                            // area below, so quote shapes are exported only as images.
                            isQuote = ExportShapeEquationStatus();
                            if (isQuote)
                            {
                                PowerPointToPowerWriterShape.SpecialType = SolvanexSpecialShapeType.quote;
                            }

                        }

                        // PpType is the raw type name, except that auto shapes are replaced by
                        // their AutoShapeType value and placeholders by their contained type, both
                        // as strings.
                        PowerPointToPowerWriterShape.PpType = shapeManager.ShapeType;

                        if (PowerPointToPowerWriterShape.PpType == ConverterConstants.String_Auto_Shape)
                        {
                            PowerPointToPowerWriterShape.PpType = shapeManager.AutoShapeType.ToString();
                        }
                        else if (PowerPointToPowerWriterShape.PpType == ConverterConstants.String_Placeholder)
                        {
                            PowerPointToPowerWriterShape.PpType = shapeManager.PlaceHolderContainedType.ToString();
                        }

                        // Vertical lines and quote shapes get no converted text frame. All other
                        // shapes have their text converted together with the animation effects
                        // that fall in the shape's effect start and end range from the
                        // intermediate XML.
                        if (shapeManager.ShapeType != ConverterConstants.String_Vertical_Line && !isQuote)
                        {
                            Microsoft.Office.Interop.PowerPoint.Slide pptSlide = presentation.Slides[shapeManager.CurrentSlide];
                            List<CustomAnimationXMLReader.Effect> shapeEffects = GetSlideEffects(animationPresentation, slideNumbers[slideToConvert], shapeManager.ID, solvanexSlide.GetShapeEffectStart((ulong)shapeManager.ID), solvanexSlide.GetShapeEffectEnd((ulong)shapeManager.ID));
                            ConversionStateOne.TextFrameArgs textFrameArgs = new ConversionStateOne.TextFrameArgs()
                            {
                                shapeMgmt4 = shapeManager,
                                shape_in_xml = shapeInXml,
                                pptShp = pptSlide.Shapes[shapeManager.CurrentShape],
                                ShapeEffects = shapeEffects
                            };
                            PowerPointToPowerWriterShape.TextFrame = ConversionStateOne.ConvertTextFrame(textFrameArgs);
                            // Hyperlinks inside the converted text are resolved against the
                            // presentation right after conversion, before the shape's own
                            // hyperlink is handled.
                            ResolveSlideHyperlinks(PowerPointToPowerWriterShape.TextFrame, presentation);
                        }

                        // The render size is the slide size scaled by the OutputWindowScale
                        // percentage, truncated to int. Example: a width of 720 at scale 150 gives
                        // 1080.
                        int AppliedWidth = (int)(slideManager.SlideWidth * OutputWindowScale / 100f);
                        int AppliedHeight = (int)(slideManager.SlideHeight * OutputWindowScale / 100f);
                        bool bSkipPopulatingPNGRect = false;
                        bool bImageRectAssigned = false;
                        bool bHasEmbeddedMedia = false;
                        float fRotationAngle = 0;

                        if (officeVersion >= 12f)
                        {
                            // Diagrams, information text, vertical lines, quotes and text
                            // rectangles use angular offset 0 and a render area 50% larger.
                            // Example: 1080 becomes 1080 + 540 = 1620. The single | operators
                            // evaluate both sides but give the same result as ||.
                            if ((ConverterConstants.String_Diagram == shapeManager.ShapeType | bIsShapeInformationText || shapeManager.ShapeType == ConverterConstants.String_Vertical_Line) | isQuote ||
                                ConverterConstants.String_Text_Rectangle == shapeManager.ShapeType)
                            {
                                intAngularOffsetFromPowerPointToDP = 0;
                                AppliedWidth += (AppliedWidth * 50 / 100);
                                AppliedHeight += (AppliedHeight * 50 / 100);
                            }

                            // This is the base path images\<ID> for the rendered image. The render
                            // suffix from _4DX_SHAPEMGMT_TABLE is appended when FileName is set.
                            string newPath = Path.Combine(imagesPath, shapeManager.ID.ToString(CultureInfo.InvariantCulture));
                            if (AppLog.Logger.IsDebugEnabled) AppLog.Logger.Debug(PowerPointResource.SHAPE_PATH_SHARED_WITH_S_INSTANCE + newPath);

                            pptxShapeManager.PathWithNameWhereTheShapeImageIsToBeSaved = newPath;

                            string strShapePngPath = Path.Combine(ExportFolderPath, ConverterConstants.String_ImageFolderName);
                            if (AppLog.Logger.IsDebugEnabled) AppLog.Logger.Debug(PowerPointResource.SHARED_SHAPES_BASE_PATH + strShapePngPath);

                            // The source image name comes from the intermediate XML for this slide
                            // and shape ID. Characters not allowed in file names are replaced with
                            // spaces before the name is used.
                            string finalFileName = shapeManager.get_ImagePathNameFromInterMediateXML(strShapePngPath, slideNumbers[slideToConvert].ToString(CultureInfo.InvariantCulture), shapeManager.ID.ToString(CultureInfo.InvariantCulture));
                            finalFileName = PathSanitizer.SanitizeFilename(finalFileName, ' ');

                            // A shape counts as a GIF if its file name ends in the GIF extension
                            // (compared in lower case), or if DetectGifFormat reports GIF content
                            // at the full path under BaseFolder.
                            bool bIsImageGif = !string.IsNullOrEmpty(finalFileName) && finalFileName.Substring(finalFileName.Length - 3, 3).ToLower() == ConverterConstants.String_Gif;
                            string fullImagePath = Path.Combine(BaseFolder, finalFileName);

                            if (ImageFormat.Gif == DetectGifFormat(fullImagePath))
                            {
                                bIsImageGif = true;
                            }

                            // GIF shapes first try video extraction and then image extraction.
                            // Finding video marks the shape as embedded media with its rectangle
                            // already assigned, which skips the rendering and the rectangle copy
                            // below and forces the rotation to 0.
                            if (bIsImageGif)
                            {
                                PowerPointToPowerWriterShape.SpecialType = SolvanexSpecialShapeType.HandleEmbededMediaFiles;
                                PowerPointToPowerWriterShape.Image.FileName = fullImagePath;
                                embeddedMediaShapes = ExtractVideoShapes(imagesPath, PowerPointToPowerWriterShape);
                                if (embeddedMediaShapes == null)
                                {
                                    embeddedMediaShapes = ExtractImageShapes(imagesPath);
                                }
                                else
                                {
                                    bHasEmbeddedMedia = true;
                                    bImageRectAssigned = true;
                                }
                            }
                            try
                            {
                                // A source picture path is looked up only for shapes the XML marks
                                // as pictures. For every other shape it stays empty, and that
                                // empty value still goes into PPMediaPath.
                                string pictureImagePath;
                                if (shapeInXml == null || !shapeInXml.picture)
                                {
                                    pictureImagePath = "";
                                }
                                else
                                {
                                    pictureImagePath = GetPngImagePath(slideNumbers[slideToConvert], shapeInXml.id.ToString());
                                }
                                if (shapeInXml != null && shapeInXml.picture)
                                {
                                    // An unformatted picture whose PNG already exists is used
                                    // directly, with its bounds taken from PowerPoint.
                                    // bSkipPopulatingPNGRect then keeps the later properties-based
                                    // rectangle from overwriting these bounds.
                                    if (!shapeInXml.formatted && File.Exists(pictureImagePath))
                                    {
                                        PowerPointToPowerWriterShape.Image.FileName = pictureImagePath;
                                        bSkipPopulatingPNGRect = true;
                                        RectangleF shapeBounds = PowerPointHandler.GetShapeBounds(presentation, slideNumbers[slideToConvert], shapeManager.CurrentShape);
                                        PowerPointToPowerWriterShape.Image.Left = shapeBounds.Left;
                                        PowerPointToPowerWriterShape.Image.Top = shapeBounds.Top;
                                        PowerPointToPowerWriterShape.Image.Width = shapeBounds.Width;
                                        PowerPointToPowerWriterShape.Image.Height = shapeBounds.Height;
                                    }
                                }

                                if (!bSkipPopulatingPNGRect && !bHasEmbeddedMedia)
                                {
                                    // Before a GIF is rendered, its picture effects are reset and
                                    // its rotation is read and reset. The image is therefore
                                    // exported unrotated, and the captured angle becomes the
                                    // shape's RotationAngle when it is not zero.
                                    if (bIsImageGif)
                                    {
                                        PowerPointHandler.ResetPictureEffects(presentation, pptxShapeManager.CurrentSlide, pptxShapeManager.CurrentShape);
                                        fRotationAngle = PowerPointHandler.GetShapeRotationAndReset(presentation, pptxShapeManager.CurrentSlide, pptxShapeManager.CurrentShape);
                                    }
                                    // The pptx manager is told to save a final PNG (1) whenever
                                    // EMF exporting is disabled, and otherwise receives 0.
                                    pptxShapeManager.SaveFinalImageAsPng = (short)(DisableEmfExporting ? 1 : 0);

                                    // Tables, and placeholders whose contained type is 30, are
                                    // exported at scale 1 after ScaleShapeToSlide returns a zoom.
                                    // When that zoom is neither 0 nor 1, ScaleShapeToSlide is
                                    // called again with it and the rendered size is divided by it.
                                    // Example: zoom 2 and a rendered width of 800 give 400.
                                    if ((shapeManager.ShapeType == ConverterConstants.String_Placeholder && shapeManager.PlaceHolderContainedType == 30) || shapeManager.ShapeType == ConverterConstants.String_Table)
                                    {
                                        RectangleF tableRect = new RectangleF();
                                        float fZoom = 0;
                                        fZoom = PowerPointHandler.ScaleShapeToSlide(presentation, shapeManager.CurrentSlide, shapeManager.CurrentShape, fZoom);

                                        PowerPointHandler.ExportShapeImage(presentation, shapeManager.CurrentSlide, shapeManager.CurrentShape, newPath + _4DX_SHAPEMGMT_TABLE.String_Render_Image, out tableRect, false, 1f);
                                        if (fZoom != 0 && fZoom != 1)
                                        {
                                            float fnDbZoom = PowerPointHandler.ScaleShapeToSlide(presentation, shapeManager.CurrentSlide, shapeManager.CurrentShape, fZoom);
                                            tableRect.Width /= fZoom;
                                            tableRect.Height /= fZoom;
                                        }
                                        PowerPointToPowerWriterShape.Image.FileName = newPath + _4DX_SHAPEMGMT_TABLE.String_Render_Image;
                                        PowerPointToPowerWriterShape.Image.Left = tableRect.Left;
                                        PowerPointToPowerWriterShape.Image.Top = tableRect.Top;
                                        PowerPointToPowerWriterShape.Image.Width = tableRect.Width;
                                        PowerPointToPowerWriterShape.Image.Height = tableRect.Height;
                                    }
                                    else if (DisableEmfExporting)
                                    {
                                        // This is the same text-like test used for the 50%
                                        // enlargement above. Here it raises the export scale
                                        // instead.
                                        bool bShouldUseDefaultDimensions = (ConverterConstants.String_Diagram == shapeManager.ShapeType | bIsShapeInformationText || shapeManager.ShapeType == ConverterConstants.String_Vertical_Line) | isQuote ||
                                            ConverterConstants.String_Text_Rectangle == shapeManager.ShapeType;

                                        RectangleF renderedRectangle = new RectangleF();
                                        // The export scale is the render width over the slide
                                        // width, and text-like shapes get at least 2. Example: at
                                        // scale 100 a text-like shape gives 1080 / 720 = 1.5,
                                        // which is raised to 2. The rotation flag passed to the
                                        // export is true only when the angular offset is still 1.
                                        float OutputWindowScaleFactor = (float)AppliedWidth / slideManager.SlideWidth;
                                        if (bShouldUseDefaultDimensions && OutputWindowScaleFactor < 2.0)
                                        {
                                            OutputWindowScaleFactor = 2;

                                        }
                                        PowerPointHandler.ExportShapeImage(presentation, shapeManager.CurrentSlide, shapeManager.CurrentShape, newPath + _4DX_SHAPEMGMT_TABLE.String_Render_Image, out renderedRectangle, intAngularOffsetFromPowerPointToDP == 1, OutputWindowScaleFactor);
                                        PowerPointToPowerWriterShape.Image.FileName = newPath + _4DX_SHAPEMGMT_TABLE.String_Render_Image;
                                        PowerPointToPowerWriterShape.Image.Left = renderedRectangle.Left;
                                        PowerPointToPowerWriterShape.Image.Top = renderedRectangle.Top;
                                        PowerPointToPowerWriterShape.Image.Width = renderedRectangle.Width;
                                        PowerPointToPowerWriterShape.Image.Height = renderedRectangle.Height;
                                        bImageRectAssigned = true;
                                    }
                                    else
                                    {
                                        // On the default path the pptx manager renders the PNG
                                        // itself. Pictures with KeepOriginalImageDimension pass
                                        // -1, -1 and get clarity effects first. The rectangle is
                                        // not assigned here, so it is read later from the
                                        // manager's AsIMG values.
                                        if (KeepOriginalImageDimension && ConverterConstants.String_Picture == shapeManager.ShapeType)
                                        {
                                            PowerPointHandler.ApplyPictureEffectsToImproveImageClarity(presentation, pptxShapeManager.CurrentSlide, pptxShapeManager.CurrentShape);
                                            pptxShapeManager.SaveShapeAsPNGAndCalcThePNGRectOnSlide(-1, -1, intAngularOffsetFromPowerPointToDP);
                                        }
                                        else
                                        {
                                            pptxShapeManager.SaveShapeAsPNGAndCalcThePNGRectOnSlide(AppliedWidth, AppliedHeight, intAngularOffsetFromPowerPointToDP);
                                        }
                                        PowerPointToPowerWriterShape.Image.FileName = newPath + _4DX_SHAPEMGMT_TABLE.String_Render_Image;
                                    }
                                }
                                PowerPointToPowerWriterShape.Image.PPMediaPath = pictureImagePath;
                            }
                            catch
                            {
                                PowerPointToPowerWriterShape.Image.FileName = string.Empty;
                            }
                            // The trial mark is applied only to the randomly chosen shape and
                            // never to GIFs. If applying it fails, the image file name is cleared.
                            if (currShape == intimage2 && !bIsImageGif)
                            {
                                try
                                {
                                    ApplyTrialMarkBottom(PowerPointToPowerWriterShape.Image.FileName);
                                }
                                catch
                                {
                                    PowerPointToPowerWriterShape.Image.FileName = string.Empty;
                                }
                            }
                            // A GIF without embedded media is copied to a new GUID-named file with
                            // the JPG extension in the images folder, and FileName points at the
                            // copy. A name that is not found as given is retried relative to
                            // BaseFolder. Cropping and opacity come from the slide's media node
                            // attributes.
                            if (bIsImageGif && !bHasEmbeddedMedia)
                            {
                                string mediaPath = Path.Combine(imagesPath, Guid.NewGuid().ToString() + ConverterConstants.String_Image_Jpg_Extension);

                                if (!File.Exists(finalFileName))
                                {
                                    finalFileName = Path.Combine(BaseFolder, finalFileName);
                                }
                                if (AppLog.Logger.IsDebugEnabled) AppLog.Logger.Debug(PowerPointResource.GETTING_FILE_NAME_FOR_NON_VML + finalFileName);

                                if (AppLog.Logger.IsDebugEnabled) AppLog.Logger.Debug(PowerPointResource.DESTFILE_FOR_NON_VML + mediaPath);
                                if (File.Exists(finalFileName))
                                {
                                    if (AppLog.Logger.IsDebugEnabled) AppLog.Logger.Debug("File has been copied");
                                    File.Copy(finalFileName, mediaPath, true);
                                    PowerPointToPowerWriterShape.Image.FileName = mediaPath;
                                }
                                PresentationSlide currentSOLVANEXSlide = xmlReader.Presentation.Slide[currentSlide - 1];
                                MediaNodeAttribs macros = new MediaNodeAttribs(currentSOLVANEXSlide.GetMediaNodeAttribs(shapeManager.ID.ToString()));

                                PowerPointToPowerWriterShape.Image.CrBottom = macros.CrBottom;
                                PowerPointToPowerWriterShape.Image.CrRight = macros.CrRight;
                                PowerPointToPowerWriterShape.Image.CrLeft = macros.CrLeft;
                                PowerPointToPowerWriterShape.Image.CrTop = macros.CrTop;
                                PowerPointToPowerWriterShape.Image.Opacity = macros.Opacity;
                            }
                            if (shapeInXml != null)
                            {
                                // The outline index is copied only when it is positive, so 0 or a
                                // negative value leaves the shape's default.
                                if (shapeInXml.outlinetextindex > 0)
                                {
                                    PowerPointToPowerWriterShape.OutlineIndex = shapeInXml.outlinetextindex;
                                }
                            }
                        }
                        else
                        {
                            shapeManager.PublishPath = ImageFolder;
                            shapeManager.PathWithNameWhereTheShapeImageIsToBeSaved = Path.Combine(imagesPath, shapeManager.ID.ToString(CultureInfo.InvariantCulture));
                            try
                            {
                                shapeManager.SaveShapeAsPNGAndCalcThePNGRectOnSlide((int)slideManager.SlideWidth, (int)slideManager.SlideHeight, intAngularOffsetFromPowerPointToDP);
                                PowerPointToPowerWriterShape.Image.FileName = shapeManager.PathWithNameWhereTheShapeImageIsToBeSaved + _4DX_SHAPEMGMT_TABLE.String_Render_Image;
                                if (AppLog.Logger.IsDebugEnabled) AppLog.Logger.Debug(PowerPointResource.SETTING_PNG_FILE_PATH_IN_SOLVANEX_AS + PowerPointToPowerWriterShape.Image.FileName);
                                ResolveShapeImage(ref PowerPointToPowerWriterShape, ref shapeManager);
                            }
                            catch
                            {
                                if (AppLog.Logger.IsDebugEnabled) AppLog.Logger.Debug(PowerPointResource.ERROR_WHILE_SAVING_SHAPE_AS_PNG + PowerPointToPowerWriterShape.Image.FileName);
                            }
                        }
                        // Embedded media always gets rotation 0. Otherwise a nonzero angle
                        // captured from the GIF reset wins, and if there is none, the shape's own
                        // PowerPoint rotation is used.
                        PowerPointToPowerWriterShape.RotationAngle = bHasEmbeddedMedia ? 0 : fRotationAngle != 0 ? fRotationAngle : shapeManager.RotationAngle;
                        PowerPointToPowerWriterShape.Id = shapeManager.ID.ToString(CultureInfo.InvariantCulture);
                        PowerPointToPowerWriterShape.Name = shapeManager.ShapeName;
                        // These are the shape's own slide coordinates. They are separate from the
                        // Image rectangle, which describes where the rendered bitmap sits.
                        PowerPointToPowerWriterShape.Left = shapeManager.Left;
                        PowerPointToPowerWriterShape.Top = shapeManager.Top;
                        PowerPointToPowerWriterShape.Width = shapeManager.Width;
                        PowerPointToPowerWriterShape.Height = shapeManager.Height;

                        try
                        {
                            // A shape with a SlideZoom keeps no hyperlink. Otherwise a link with a
                            // sub-address becomes "address#sub", and a sub-address alone is turned
                            // into a slide index by GetSlideIndex. Any exception here is only
                            // logged.
                            if (PowerPointToPowerWriterShape.SlideZoom == null)
                            {
                                AppLog.Logger.Debug("Shape info: ");
                                PowerPointToPowerWriterShape.HyperLink = shapeManager.ShapeHyperLink;
                                string ActionSettingHyperLink = shapeManager.ShapeHyperLinkSubAddress;
                                if (!string.IsNullOrEmpty(ActionSettingHyperLink))
                                {
                                    if (!string.IsNullOrEmpty(PowerPointToPowerWriterShape.HyperLink))
                                        PowerPointToPowerWriterShape.HyperLink += "#" + ActionSettingHyperLink;
                                    else
                                    {
                                        PowerPointToPowerWriterShape.HyperLink = AutomationRegistry.GetSlideIndex(xmlReader, ActionSettingHyperLink, slideNumbers[slideToConvert], IncludeHiddenSlide);
                                    }
                                }
                            }
                        }
                        catch
                        {
                            AppLog.Logger.Debug(PowerPointResource.EXCEPTION_WHILE_SETTING_ACTION_SETTING_HYPERLINKS);
                        }
                        #region set image properties from properties file
                        // The rectangle reported by the manager that rendered the image is copied
                        // only when no earlier step set bounds, either from an existing picture, a
                        // table export, an EMF-disabled export or embedded media.
                        if (!bSkipPopulatingPNGRect)
                        {
                            if (PowerPointToPowerWriterShape.PpType != ConverterConstants.String_Table && !bImageRectAssigned)
                            {
                                if (officeVersion >= 12f)
                                {
                                    PowerPointToPowerWriterShape.Image.Left = pptxShapeManager.LeftAsIMG;
                                    PowerPointToPowerWriterShape.Image.Top = pptxShapeManager.TopAsIMG;
                                    PowerPointToPowerWriterShape.Image.Width = pptxShapeManager.WidthAsIMG;
                                    PowerPointToPowerWriterShape.Image.Height = pptxShapeManager.HeightAsIMG;
                                }
                                else
                                {
                                    PowerPointToPowerWriterShape.Image.Left = shapeManager.LeftAsIMG;
                                    PowerPointToPowerWriterShape.Image.Top = shapeManager.TopAsIMG;
                                    PowerPointToPowerWriterShape.Image.Width = shapeManager.WidthAsIMG;
                                    PowerPointToPowerWriterShape.Image.Height = shapeManager.HeightAsIMG;
                                }
                            }
                        }
                        // A width or height below 3 is replaced with the real pixel size of the
                        // image file. For pictures at a scale other than 100, an unscaled variant
                        // named with String_Unscaled_Suffix is preferred if it exists, for example
                        // images\12.png becomes images\12<suffix>.png. Both sizes are finally kept
                        // at 1 or more, and any error leaves them unchanged.
                        if (PowerPointToPowerWriterShape.Image.Width < 3 || PowerPointToPowerWriterShape.Image.Height < 3)
                        {
                            try
                            {
                                string path = PowerPointToPowerWriterShape.Image.FileName;
                                if (ConverterConstants.String_Picture == shapeManager.ShapeType)
                                {
                                    if (OutputWindowScale != 100)
                                    {
                                        string nameOfSlideImage = Path.GetFileNameWithoutExtension(path);
                                        string slideImageDirectory = Path.GetDirectoryName(path);
                                        string slideNameExtension = Path.GetExtension(path);
                                        path = Path.Combine(slideImageDirectory, nameOfSlideImage + ConverterConstants.String_Unscaled_Suffix + slideNameExtension);
                                        if (!File.Exists(path))
                                        {
                                            path = PowerPointToPowerWriterShape.Image.FileName;
                                        }
                                    }
                                }
                                // The using block disposes the bitmap at once, releasing the
                                // handle that Image.FromFile keeps on the file.
                                using (System.Drawing.Image image = System.Drawing.Image.FromFile(path))
                                {
                                    if (PowerPointToPowerWriterShape.Image.Width < 3)
                                    {
                                        PowerPointToPowerWriterShape.Image.Width = image.Width;
                                    }
                                    if (PowerPointToPowerWriterShape.Image.Height < 3)
                                    {
                                        PowerPointToPowerWriterShape.Image.Height = image.Height;
                                    }
                                }
                                if (PowerPointToPowerWriterShape.Image.Width < 1)
                                {
                                    PowerPointToPowerWriterShape.Image.Width = 1;
                                }
                                if (PowerPointToPowerWriterShape.Image.Height < 1)
                                {
                                    PowerPointToPowerWriterShape.Image.Height = 1;
                                }
                            }
                            catch { }
                        }
                        #endregion

                        if (shapeManager.ShapeType == ConverterConstants.String_Vertical_Line)
                        {
                            shapeTypetobeExported = ShapeType.Image;
                        }

                        // For pictures, DetermineShapeType decides whether the shape is exported
                        // as an image, a video or another media type. The video-specific steps
                        // below run only for Video.
                        if (shapeManager.ShapeType == ConverterConstants.String_Picture)
                        {
                            shapeTypetobeExported = DetermineShapeType(PowerPointToPowerWriterShape, slideNumbers[slideToConvert]);

                            if (shapeTypetobeExported == ShapeType.Video)
                            {
                                if (PowerPointToPowerWriterShape.Video != null)
                                {
                                    PowerPointToPowerWriterShape.Video.Volume = ReadSizeFromXml(slideNumbers[slideToConvert], PowerPointToPowerWriterShape.Id);
                                }
                                // The video's position is taken before any re-export below changes
                                // the Image rectangle, and this captured value is what gets passed
                                // to the formatted extraction.
                                RectangleF rctVideoimagePosition = new RectangleF(
                                    PowerPointToPowerWriterShape.Image.Left, PowerPointToPowerWriterShape.Image.Top, PowerPointToPowerWriterShape.Image.Width, PowerPointToPowerWriterShape.Image.Height
                                    );

                                PresentationSlide currentSOLVANEXSlide = xmlReader.Presentation.Slide[currentSlide - 1];
                                MediaNodeAttribs macros = new MediaNodeAttribs(currentSOLVANEXSlide.GetMediaNodeAttribs(shapeManager.ID.ToString()));
                                bool formattedVideoExtracted = false;
                                // Formatted extraction needs VideoConversion, KeepVideoFormatting
                                // and formatting reported by the media attributes. The output goes
                                // next to the existing video as Formatted_<slide>_<shape>.mp4, for
                                // example Formatted_4_2.mp4. The start and end handlers bracket
                                // the extraction, and the end handler is copied to a local before
                                // the null check.
                                if (VideoConversion)
                                {
                                    if (KeepVideoFormatting)
                                    {
                                        if (macros.IsFormatted(false))
                                        {
                                            PowerPointToPowerWriterShape.Video.FilePath = Path.Combine(Path.GetDirectoryName(PowerPointToPowerWriterShape.Video.FilePath), string.Format("Formatted_{0}_{1}.mp4", slideNumbers[slideToConvert], currShape));
                                            mediaConversionStartHandler?.Invoke(Path.GetFileName(PowerPointToPowerWriterShape.Video.FilePath));
                                            PowerPointVideoExtractor.ExtractVideo(PowerPointToPowerWriterShape.Video.FilePath, outputFolder, slideNumbers[slideToConvert], shapeManager.ID, rctVideoimagePosition, PowerPointToPowerWriterShape.Image.FileName, VideoQuality, null);
                                            OnMediaConversionEndEventStatusDelegate handler = mediaConversionEndHandler;
                                            if (null != handler)
                                            {
                                                handler();
                                            }
                                            formattedVideoExtracted = true;
                                        }
                                    }
                                }

                                PowerPointHandler.MediaSettings trimedMedia;
                                if (!formattedVideoExtracted)
                                {
                                    // A trimmed video is split into three entries. The original id
                                    // goes to an empty normalImageFormat shape that keeps the
                                    // flips and the reset rotation. The id with "_formatted_vid"
                                    // goes to an image exported before ResetShapeStyle. The id
                                    // with "_media" goes to the video itself, exported again after
                                    // the style reset. Example: id 12 gives 12, 12_formatted_vid
                                    // and 12_media.
                                    if (VideoConversion && macros.IsTrimDefined())
                                    {
                                        Shape shapeNormal = new Shape()
                                        {
                                            Id = PowerPointToPowerWriterShape.Id,
                                            Type = ShapeType.Image,
                                            Name = PowerPointToPowerWriterShape.Name + "Normalimage",
                                            SpecialType = SolvanexSpecialShapeType.normalImageFormat,

                                        };

                                        // shapeNormal is added to the slide now, and its Image and
                                        // geometry are filled in further down. So it and the
                                        // formatted image both come before the video shape, which
                                        // is added after the loop body's other steps.
                                        _NordaVanWriter.Shapes.Add(shapeNormal);

                                        bool hFlip, vFlip;
                                        PowerPointHandler.GetShapeFlips(presentation, shapeManager.CurrentSlide, shapeManager.CurrentShape, out hFlip, out vFlip);
                                        shapeNormal.Hflip = hFlip;
                                        shapeNormal.Vflip = vFlip;
                                        // The rotation is read and reset before the first export,
                                        // so the formatted image is rendered unrotated and the
                                        // angle is kept on shapeNormal.
                                        shapeNormal.RotationAngle = PowerPointHandler.GetShapeRotationAndReset(presentation, pptxShapeManager.CurrentSlide, pptxShapeManager.CurrentShape);


                                        RectangleF rctnormalImageLightPosition;
                                        PowerPointHandler.ExportShapeImage(presentation, pptxShapeManager.CurrentSlide, pptxShapeManager.CurrentShape, PowerPointToPowerWriterShape.Image.FileName, out rctnormalImageLightPosition, false, 1f);

                                        Shape shapeFormattedVideo = new Shape()
                                        {
                                            Id = PowerPointToPowerWriterShape.Id + "_formatted_vid",
                                            Type = ShapeType.Image,
                                            Name = "Formatted Image of " + PowerPointToPowerWriterShape.Name,
                                            Image = new TelneRex.Image()
                                            {
                                                FileName = PowerPointToPowerWriterShape.Image.FileName,
                                                Left = rctnormalImageLightPosition.Left,
                                                Top = rctnormalImageLightPosition.Top,
                                                Width = rctnormalImageLightPosition.Width,
                                                Height = rctnormalImageLightPosition.Height
                                            },

                                        };
                                        _NordaVanWriter.Shapes.Add(shapeFormattedVideo);

                                        shapeFormattedVideo.Tags = new Tags();
                                        // The customEffects tags tie the formatted image (".0")
                                        // and the video (".1") to shapeNormal's id, and the main
                                        // shape receives a new Tags collection here.
                                        shapeFormattedVideo.Tags.Add("customEffects", shapeNormal.Id + "." + 0);

                                        PowerPointToPowerWriterShape.Tags = new Tags();
                                        PowerPointToPowerWriterShape.Tags.Add("customEffects", shapeNormal.Id + "." + 1);

                                        // The style reset must come after the formatted export and
                                        // before the second export. Changing this order would
                                        // export both images with the same styling.
                                        PowerPointHandler.ResetShapeStyle(presentation, pptxShapeManager.CurrentSlide, pptxShapeManager.CurrentShape);

                                        PowerPointToPowerWriterShape.Image.FileName += _4DX_SHAPEMGMT_TABLE.String_Render_Column_Image_ext;

                                        RectangleF rctVideoimagePosition1;
                                        PowerPointHandler.ExportShapeImage(presentation, pptxShapeManager.CurrentSlide, pptxShapeManager.CurrentShape, PowerPointToPowerWriterShape.Image.FileName, out rctVideoimagePosition1, false, 1f);

                                        PowerPointToPowerWriterShape.Image.Left = rctVideoimagePosition1.Left;
                                        PowerPointToPowerWriterShape.Image.Top = rctVideoimagePosition1.Top;
                                        PowerPointToPowerWriterShape.Image.Width = rctVideoimagePosition1.Width;
                                        PowerPointToPowerWriterShape.Image.Height = rctVideoimagePosition1.Height;

                                        PowerPointToPowerWriterShape.Id += "_media";
                                        PowerPointToPowerWriterShape.Video.CrLeft = macros.CrLeft;
                                        PowerPointToPowerWriterShape.Video.CrTop = macros.CrTop;
                                        PowerPointToPowerWriterShape.Video.CrRight = macros.CrRight;
                                        PowerPointToPowerWriterShape.Video.CrBottom = macros.CrBottom;

                                        // shapeNormal has no image file and takes its box from the
                                        // video's re-exported rectangle, for both its Image and
                                        // its own position.
                                        shapeNormal.Image = new TelneRex.Image()
                                        {
                                            FileName = "",
                                            Left = PowerPointToPowerWriterShape.Image.Left,
                                            Top = PowerPointToPowerWriterShape.Image.Top,
                                            Width = PowerPointToPowerWriterShape.Image.Width,
                                            Height = PowerPointToPowerWriterShape.Image.Height,
                                        };

                                        shapeNormal.Left = shapeNormal.Image.Left;
                                        shapeNormal.Top = shapeNormal.Image.Top;
                                        shapeNormal.Width = shapeNormal.Image.Width;
                                        shapeNormal.Height = shapeNormal.Image.Height;
                                    }
                                    else
                                    {
                                        // Videos that are neither extracted in formatted form nor
                                        // trimmed only carry over their flip state.
                                        bool hFlip, vFlip;
                                        PowerPointHandler.GetShapeFlips(presentation, shapeManager.CurrentSlide, shapeManager.CurrentShape, out hFlip, out vFlip);
                                        PowerPointToPowerWriterShape.Hflip = hFlip;
                                        PowerPointToPowerWriterShape.Vflip = vFlip;
                                    }
                                }

                                // Mute, trim start and trim end are set for every Video shape,
                                // including formatted extractions.
                                trimedMedia = PowerPointHandler.GetMediaSettings(presentation, pptxShapeManager.CurrentSlide, pptxShapeManager.CurrentShape);
                                PowerPointToPowerWriterShape.Video.Muted = trimedMedia.Muted;
                                PowerPointToPowerWriterShape.Video.TrStart = macros.TrStart;
                                PowerPointToPowerWriterShape.Video.TrEnd = macros.TrEnd;
                            }
                        }
                        else if (shapeManager.ShapeType == ConverterConstants.String_Media)
                        {
                            string flashMovieProgID = shapeManager.ProgID;
                            string flashMoviePath = shapeManager.FlashMoviePath;
                            // Media shapes become Flash only when a movie path is found. The path
                            // is resolved with ResolveLinkedFilePath, and five player settings are
                            // read by name from the last Flash settings.
                            if (flashMoviePath != null)
                            {
                                if (AppLog.Logger.IsInfoEnabled) AppLog.Logger.Debug("Flash content found! Going to process it...");
                                if (AppLog.Logger.IsInfoEnabled) AppLog.Logger.Debug(shapeManager.FlashMoviePath);
                                flashMoviePath = ResolveLinkedFilePath(flashMoviePath);
                                PowerPointToPowerWriterShape.Flash = new Flash();
                                PowerPointToPowerWriterShape.Flash.FilePath = flashMoviePath;
                                shapeTypetobeExported = ShapeType.Flash;


                                PowerPointToPowerWriterShape.Flash.WMode = shapeManager.get_LastFlashSettings("Wmode");
                                PowerPointToPowerWriterShape.Flash.BgColor = shapeManager.get_LastFlashSettings("BgColor");
                                PowerPointToPowerWriterShape.Flash.AllowFullScreen = shapeManager.get_LastFlashSettings("AllowFullScreen");
                                PowerPointToPowerWriterShape.Flash.AllowScriptAccess = shapeManager.get_LastFlashSettings("AllowScriptAccess");
                                PowerPointToPowerWriterShape.Flash.FlashVars = shapeManager.get_LastFlashSettings("FlashVars");
                            }
                        }

                        // A web content URL tag or a YouTube id tag overrides the detected type.
                        // When both are present, YouTube wins because it is checked second.
                        string shapeTagWebContent = shapeManager.get_TagValue(ConverterConstants.String_4DX_NM_WebContent_URL);
                        string shapeTagYouTubeId = shapeManager.get_TagValue(ConverterConstants.String_4DX_NM_YouTube_ID);

                        if (!string.IsNullOrEmpty(shapeTagWebContent))
                        {
                            PowerPointToPowerWriterShape.WebContent = new WebContent(shapeTagWebContent);
                            shapeTypetobeExported = ShapeType.WebContent;
                        }
                        if (!string.IsNullOrEmpty(shapeTagYouTubeId))
                        {
                            PowerPointToPowerWriterShape.YouTube = new YouTube(shapeTagYouTubeId);
                            shapeTypetobeExported = ShapeType.YouTubeVideo;
                        }

                        // Any special type except on audio, video and Flash turns the shape into
                        // an image with an image map. This also replaces a web content or YouTube
                        // type set just above.
                        bool handledAsSpecialShape = false;
                        if (shapeTypetobeExported != ShapeType.Audio && shapeTypetobeExported != ShapeType.Video && shapeTypetobeExported != ShapeType.Flash)
                        {
                            if (PowerPointToPowerWriterShape.SpecialType != SolvanexSpecialShapeType.None)
                            {
                                shapeTypetobeExported = ShapeType.Image;
                                BuildImageMap(PowerPointToPowerWriterShape);
                                handledAsSpecialShape = true;
                            }
                        }

                        // A shape that is not special and whose text frame has paragraphs becomes
                        // a text rectangle.
                        if (!handledAsSpecialShape && PowerPointToPowerWriterShape.TextFrame.TextRange.Paragraphs.Count > 0)
                        {
                            shapeTypetobeExported = ShapeType.TextRectangle;
                        }
                        #region Get Image Area For Server Side Boundaries of Exported image
                        // Text rectangles, and placeholders whose contained type is 19, are always
                        // exported as images. Each link area found for the shape's id becomes a
                        // rect area relative to the image. Example: link rectangle 150,80 to
                        // 250,100 on an image at 100,50 passes 50, 30, 150, 50 to the coordinate
                        // format.
                        if (ConverterConstants.String_Text_Rectangle == shapeManager.ShapeType || (shapeManager.ShapeType == ConverterConstants.String_Placeholder && shapeManager.PlaceHolderContainedType == 19))
                        {
                            shapeTypetobeExported = ShapeType.Image;

                            List<SlideLink> areas = pdfDocument.SlideLinks.FindAll(slideLink => slideLink.ShapeId == PowerPointToPowerWriterShape.Id);
                            foreach (SlideLink pa in areas)
                            {
                                if (null == PowerPointToPowerWriterShape.Image.Map)
                                {
                                    PowerPointToPowerWriterShape.Image.Map = new Map();
                                }
                                string coords = string.Format(ConverterConstants.String_ImgMapCoordsFormat,
                                    (pa.Rectangle.Left - PowerPointToPowerWriterShape.Image.Left).ToString(CultureInfo.InvariantCulture),
                                    (pa.Rectangle.Top - PowerPointToPowerWriterShape.Image.Top).ToString(CultureInfo.InvariantCulture),
                                    (pa.Rectangle.Right - PowerPointToPowerWriterShape.Image.Left).ToString(CultureInfo.InvariantCulture),
                                    (pa.Rectangle.Bottom - PowerPointToPowerWriterShape.Image.Top).ToString(CultureInfo.InvariantCulture)
                                );
                                Area area = new Area()
                                {
                                    Shape = ConverterConstants.String_Rect,
                                    Coords = coords,
                                    Hlink = pa.Link,
                                    SlideJump = pa.SlideJump
                                };

                                PowerPointToPowerWriterShape.Image.Map.Areas.Add(area);
                            }
                        }

                        #endregion
                        PowerPointToPowerWriterShape.Type = shapeTypetobeExported;

                        if (officeVersion >= 12f)
                        {
                            // The hidden flag is only ever set to true here, and only for audio
                            // shapes, so a false lookup leaves the default.
                            if (PowerPointToPowerWriterShape.Type == ShapeType.Audio)
                            {
                                bool hiddenFlag = xmlReader.Presentation.Slide[slideNumbers[slideToConvert] - 1].IsShapeHidden((ulong)shapeManager.ID);
                                if (hiddenFlag)
                                {
                                    PowerPointToPowerWriterShape.Hidden = hiddenFlag;
                                }
                            }
                        }
                        if (ConvertWithQuizSupport && isInitialized)
                        {
                            Int16 slide = slideManager.CurrentSlide;
                            // The quiz shape type is looked up by the loop's shape number on the
                            // current slide.
                            PowerPointToPowerWriterShape.PqpShapeType = QuizHandler.GetPqpShapeType(presentation, slide, currShape);
                        }
                        string shapeTagGoogleAnalyticsCode = shapeManager.get_TagValue(ConverterConstants.String_4DX_NM_GoogleAnalyticsCode);
                        // A Google Analytics code tag assigns a new Tags collection. Tags added to
                        // this shape earlier, such as the customEffects link from a trimmed video,
                        // are replaced.
                        if (!string.IsNullOrEmpty(shapeTagGoogleAnalyticsCode))
                        {
                            PowerPointToPowerWriterShape.Tags = new Tags();
                            PowerPointToPowerWriterShape.Tags.Add(ConverterConstants.String_4DX_NM_GoogleAnalyticsCode, shapeTagGoogleAnalyticsCode);
                        }
                        int slideIndex = 0;
                        int zmindex = 0;
                        // When the output writer finds this shape for the slide id, it fills
                        // slideIndex and zmindex. A customEffects tag "slideIndex.zmindex" is then
                        // added, creating Tags if needed. slideIndex is used as the id of a shape
                        // with summary zooms, and zmindex counts from 1, so a zmindex of 2 reads
                        // SumZooms[1].
                        if (outputWriter.IsFound(PowerPointHandler.GetSlideId(presentation, slideNumbers[slideToConvert]), PowerPointToPowerWriterShape.Id, ref slideIndex, ref zmindex))
                        {
                            if (null == PowerPointToPowerWriterShape.Tags)
                            {
                                PowerPointToPowerWriterShape.Tags = new Tags();
                            }
                            PowerPointToPowerWriterShape.Tags.Add("customEffects", slideIndex.ToString() + "." + zmindex.ToString());
                            PresentationSlideShape slideShape = xmlReader.Presentation.Slide[slideNumbers[slideToConvert] - 1].ShapeById((ulong)slideIndex);
                            if (slideShape != null)
                            {
                                if (slideShape.SumZooms != null)
                                {
                                    if (slideShape.SumZooms.Length >= zmindex)
                                    {
                                        var sumzm = slideShape.SumZooms[zmindex - 1];
                                        string originalIndex = "";
                                        string currentIndex = "";
                                        int index = SectionData.FindIndex((sec) =>
                                        {
                                            return sec._secId == sumzm.secid;
                                        });
                                        // The section's first and last slides become SlideIndex
                                        // and SectionEnd, as in the section-zoom case above. A
                                        // missing or empty section leaves both empty, so no zoom
                                        // is set.
                                        if (-1 != index)
                                        {
                                            var section = SectionData[index];
                                            if (section._slides.Count > 0)
                                            {
                                                originalIndex = SectionData[index]._slides[0];
                                                currentIndex = SectionData[index]._slides[SectionData[index]._slides.Count - 1];
                                            }
                                        }

                                        if (!string.IsNullOrEmpty(originalIndex))
                                        {
                                            if (!string.IsNullOrEmpty(currentIndex))
                                            {
                                                // A section zoom is applied only with a positive
                                                // transition duration. It clears the hyperlink set
                                                // earlier, so the zoom replaces any link on the
                                                // shape.
                                                if (sumzm.trdur > 0)
                                                {
                                                    PowerPointToPowerWriterShape.SlideZoom = new SlideZoom()
                                                    {
                                                        Section = true,
                                                        SlideIndex = originalIndex,
                                                        Duration = sumzm.trdur.ToString(),
                                                        ReturnToParent = sumzm.rtntoprnt,
                                                        SectionEnd = currentIndex,
                                                    };
                                                    PowerPointToPowerWriterShape.HyperLink = "";
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Charts and diagrams whose animations require splitting are replaced on
                        // the slide by the pieces the handler returns. Unsplit ones are added
                        // whole, and the split type is read from this slide's animation data.
                        if (PowerPointToPowerWriterShape.SpecialType == SolvanexSpecialShapeType.Chart ||
                            PowerPointToPowerWriterShape.SpecialType == SolvanexSpecialShapeType.Diagram)
                        {
                            Microsoft.Office.Interop.PowerPoint.Shape shape_selected_from_collection = presentation.Slides[shapeManager.CurrentSlide].Shapes[shapeManager.CurrentShape];
                            Int16 slideToStartConvertionFrom = slideNumbers[slideToConvert];
                            CustomAnimationXMLReader.Slide currentAnimationSlide = animationPresentation.Slides[slideToStartConvertionFrom - 1];

                            if (SolvanexSpecialShapeType.Chart == PowerPointToPowerWriterShape.SpecialType)
                            {
                                ChartSplitType splitType = ChartHandler.GetChartSplitType(PowerPointToPowerWriterShape.Id, currentAnimationSlide);

                                if (splitType != ChartSplitType.None)
                                {
                                    foreach (Shape splittedShape in ChartHandler.Split(shape_selected_from_collection, PowerPointToPowerWriterShape, splitType, "Chart"))
                                    {
                                        _NordaVanWriter.Shapes.Add(splittedShape);
                                    }
                                }
                                else
                                {
                                    _NordaVanWriter.Shapes.Add(PowerPointToPowerWriterShape);
                                }
                            }
                            else if (SolvanexSpecialShapeType.Diagram == PowerPointToPowerWriterShape.SpecialType)
                            {
                                DiagramSplitType splitType = DiagramHandler.GetDiagramSplitType(PowerPointToPowerWriterShape.Id, currentAnimationSlide);

                                if (splitType != DiagramSplitType.None)
                                {
                                    foreach (Shape splittedShape in DiagramHandler.Split(shape_selected_from_collection, PowerPointToPowerWriterShape, splitType, "Diagram"))
                                    {
                                        _NordaVanWriter.Shapes.Add(splittedShape);
                                    }
                                }
                                else
                                {
                                    _NordaVanWriter.Shapes.Add(PowerPointToPowerWriterShape);
                                }
                            }
                        }
                        else if (embeddedMediaShapes != null)
                        {
                            AddMediaShapesToSlide(_NordaVanWriter, embeddedMediaShapes, PowerPointToPowerWriterShape);
                            embeddedMediaShapes = null;
                        }
                        else
                        {
                            _NordaVanWriter.Shapes.Add(PowerPointToPowerWriterShape);
                        }
                        // Progress is reported with the 1-based output position for every
                        // converted shape, followed by a 10 ms pause.
                        OnOnSlideConversionProgress(slideToConvert + 1, PowerPointToPowerWriterShape, currShape, intTotalShapes);
                        System.Threading.Thread.Sleep(10);

                    }
                }
            }


            // Grouping, animations and notes are applied only after every shape has been added.
            // This works on the full Shapes list, including split, trimmed-video and media
            // entries.
            NestGroupedShapes(_NordaVanWriter.Shapes);

            ConvertSlideAnimations(_NordaVanWriter, slideNumbers[slideToConvert], false);

            _NordaVanWriter.SlideNotes = ConvertNotesToTextFrame(xmlReader.Presentation.Slide[slideNumbers[slideToConvert] - 1].SlideNotes);


            // The final cancellation check comes after the animations and notes but before the
            // master export, so a late cancel still writes no XML.
            if (cancelRequested)
            {
                AppLog.Logger.Info(PowerPointResource.USER_HAS_CANCELLED_SLIDE_EXPORTING);
                return;
            }


            if (AppLog.Logger.IsDebugEnabled) AppLog.Logger.Debug(PowerPointResource.STARTING_PPT_TO_SOLVANEX_MASTER_SLIDE_IMAGE_CONVERSION);

            bool convertedToImage = false;

            // In busy mode the master shapes are hidden, and they are shown again below only if
            // hiding returned true. Otherwise the master is converted into the slide unless
            // SaveMasterAsImage is set. VectorOutput is always false in that branch because isBusy
            // is false there.
            if (isBusy)
            {
                convertedToImage = SlideExporter.SetMasterShapesVisible(presentation, shapeManager.CurrentSlide, false);
            }
            else if (!SaveMasterAsImage)
            {
                SlideExporter.VectorOutput = isBusy;
                string masterImagesPath = Path.Combine(OutputPath, SlideExporter.CachedImagesPath);
                SlideExporter.ConvertSlideToXml(presentation, shapeManager.CurrentSlide, _NordaVanWriter, OutputWindowScale / 100f,
                    masterImagesPath, designCache, layoutCache);
            }

            // The background is exported in every mode, after the master handling above.
            ExportSlideBackground(_NordaVanWriter, solvanexSlide);

            if (isBusy & convertedToImage)
            {
                bool masterImageSaved = SlideExporter.SetMasterShapesVisible(presentation, shapeManager.CurrentSlide, true);
            }

            // slideMgmt2 must be positioned on this slide before its hyperlink color is read.
            slideMgmt2.CurrentSlide = slideNumbers[slideToConvert];

            _NordaVanWriter.SlideTheme.HyperlinkColor = (long)slideMgmt2.HyperlinkColor;

            _NordaVanWriter.TimeLine.AutoAdvanceDuration = slideManager.AutomaticAdvanceTime;

            string slideName = slideManager.get_TagValue(ConverterConstants.String_Tag_SlideName);

            // The presentation-wide manual advance mode overrides the slide's own timing.
            bool isSlideProgressionManual = (presentation.SlideShowSettings.AdvanceMode == Microsoft.Office.Interop.PowerPoint.PpSlideShowAdvanceMode.ppSlideShowManualAdvance);
            if (AppLog.Logger.IsDebugEnabled) AppLog.Logger.Debug(PowerPointResource.AUTOMATIC_ADVANCE_TAG_VALUE + slideName);

            // Auto mode is set only for an auto-advance duration of 0 or more in a presentation
            // without manual advance. The slide name tag is passed along with it.
            if (_NordaVanWriter.TimeLine.AutoAdvanceDuration >= 0 && !isSlideProgressionManual)
            {
                _NordaVanWriter.SetToAutoMode(slideName);
            }

            if (AppLog.Logger.IsDebugEnabled) AppLog.Logger.Debug("Saving FILE::");

            // The result of Save is not checked. The presentation entry is still added, and the
            // end event is raised whether or not the write succeeded.
            bool saved = _NordaVanWriter.Save(slideXMLPath);

            // The presentation list holds only a slide that carries the XML path, not the
            // populated writer, so later steps reach the content through the saved file.
            TelneRex.Slide savedSlide = new TelneRex.Slide()
            {
                SlideXmlPath = slideXMLPath,
            };
            solvanexPresentation.Slides.Add(savedSlide);

            // A slide with no shapes gets one progress event with a null shape and -1 counts, so
            // listeners still see progress for it.
            if (intTotalShapes == 0)
            {
                OnOnSlideConversionProgress(slideToConvert + 1, null, -1, -1);
            }
            // The end event reports the 1-based output position and the path of the XML that was
            // just written.
            OnOnSlideConversionEnd(slideToConvert + 1, slideXMLPath);
        }



    }
}
