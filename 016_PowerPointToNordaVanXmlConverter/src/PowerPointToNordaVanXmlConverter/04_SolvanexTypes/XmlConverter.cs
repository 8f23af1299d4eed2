/*
 * Converts one PowerPoint shape, chosen by index, into a Shape for the Solvanex XML and adds it,
 * or the shapes derived from it, to the target slide. CreateShape first points the shared
 * shapeManager and pptxShapeManager at the shape, because every helper here reads the current
 * shape from those managers rather than from arguments. It then builds the text frame, geometry
 * and exported images, settles the ShapeType through a series of checks where later ones override
 * earlier ones, and finally splits container shapes or adds the shape once. gProps.Position is
 * shared state: it is 1 when ShouldExportAsImage is false or a supported animation effect exists,
 * and several steps reset it to 0. TryAddGifImage and ExportShapeImage2 are called from
 * CreateShape to add media part shapes and a separate text overlay image.
 */
using AnimationConversion;
using ZendaVik.TelneRex;
using ZendaVik.PowerPointToNordaVanXmlConverter.Quiz;
using ZendaVik.Utils;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Net;
using SolvanexSpecialShapeType = ZendaVik.TelneRex.SolvanexSpecialShapeType;
using Image = ZendaVik.TelneRex.Image;
using ShapeType = ZendaVik.TelneRex.ShapeType;
using Slide = ZendaVik.TelneRex.Slide;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    public partial class XmlConverter
    {
        /// <summary>
        /// Konvertiert einen Shape aus der Objektliste der PowerPoint-API in einen abstrakten Shape für die SolvanexXML
        /// </summary>
        private Shape CreateShape(short actShpIndex, Slide slide, SlideAnimationState gProps)
        {
            var shape = new Shape();
            // Both managers must hold the same index, since later steps read geometry from
            // shapeManager but export images through pptxShapeManager.
            pptxShapeManager.CurrentShape = actShpIndex;
            shapeManager.CurrentShape = actShpIndex;

            // A hidden shape is returned empty and is never added to the slide.
            if (IsHiddenShape()) return shape;

            // Vector shapes are fully handled by TryAddVectorShape, so none of the steps below run
            // for them.
            if (TryAddVectorShape(slide, shape, shapeManager, gProps)) return shape;

            ResolveSourceShape(gProps);
            ShapeType shapeType = GetShapeType(gProps);
            shape.SpecialType = GetSpecialShapeType(gProps);
            shape.PpType = GetShapeTypeName(shapeManager);

            gProps.Position = !ShouldExportAsImage(shape, gProps) ? 1 : 0;
            ApplySlideZoom2(shape, gProps);
            var animEffects = GetSlideEffects(animationPresentation, shapeManager.CurrentSlide, shapeManager.ID, gProps.SourceSlide.GetMainSequenceEffects((ulong)shapeManager.ID),
                gProps.SourceSlide.GetInteractiveSequenceEffects((ulong)shapeManager.ID));

            // FindIndex returns -1 when no effect passes IsSupportedEffect, so this is true only
            // when gProps.IsEnabled and at least one supported effect exists; it then forces
            // Position to 1 and triggers the second image export further down.
            bool switchWithAnimation = gProps.IsEnabled && !(animEffects.FindIndex(ByteParser.Instance.IsSupportedEffect) == -1);
            gProps.Position = ((switchWithAnimation) ? 1 : gProps.Position);

            if (shape.PpType != StringTable.ReadEncodedString(11603))
                if (shape.SpecialType != SolvanexSpecialShapeType.shape_rotated_chaos_fix)
                {
                    var pptSlide = presentation.Slides[shapeManager.CurrentSlide];
                    ConversionStateOne.TextFrameArgs apiUtilStruct = new ConversionStateOne.TextFrameArgs()
                    {
                        ShapeEffects = animEffects,
                        pptShp = pptSlide.Shapes[shapeManager.CurrentShape],
                        shapeMgmt4 = shapeManager,
                        shape_in_xml = gProps.SourceShape,
                    };

                    // A failing text frame conversion does not abort the shape: Position drops to
                    // 0 and an empty TextFrame is used instead.
                    try
                    {
                        shape.TextFrame = ConversionStateOne.CreateTextFrame(apiUtilStruct);
                    }
                    catch
                    {
                        gProps.Position = 0;
                        shape.TextFrame = new TextFrame();
                    }

                    ResolveSlideHyperlinks(shape.TextFrame, presentation);
                }

            // The percentages computed here feed both ExportShapeImage and ExportShapeImage2.
            ComputeExportSize(shape, gProps, out int percentWidth, out int percentHeight);
            shape.RotationAngle = shapeManager.RotationAngle;
            shape.Id = shapeManager.ID.ToString(CultureInfo.InvariantCulture);
            shape.Name = shapeManager.ShapeName;
            shape.Left = shapeManager.Left;
            shape.Top = shapeManager.Top;
            shape.Width = shapeManager.Width;
            shape.Height = shapeManager.Height;
            // A true result means the shape became a media part whose shapes TryAddGifImage
            // already placed on the slide, so it is neither added again below nor given the trial
            // mark.
            bool isPart = TryAddGifImage(slide, shape, gProps);

            // Empty text forces Position to 0 even when an animation set it to 1, although
            // switchWithAnimation still triggers the second export.
            if (string.IsNullOrEmpty(shape.TextFrame.TextRange.Characters))
            {
                gProps.Position = 0;
            }

            ExportShapeImage(shape, gProps, percentWidth, percentHeight);
            EnsureMinimumImageSize(shape);

            if (switchWithAnimation)
            {
                ExportShapeImage2(shape, gProps, percentWidth, percentHeight);
            }

            // The trial mark goes only onto the shape whose index equals gProps.Delay; if applying
            // it fails, the image file name is cleared.
            if (actShpIndex == gProps.Delay && !isPart)
            {
                try
                {
                    ApplyTrialMarkBottom(shape.Image.FileName);
                }
                catch
                {
                    shape.Image.FileName = string.Empty;
                }
            }

            if (gProps.SourceShape != null)
            {
                // Only a positive outline index is copied, so zero or negative values leave
                // OutlineIndex at its default.
                if (gProps.SourceShape.outlinetextindex > 0)
                {
                    shape.OutlineIndex = gProps.SourceShape.outlinetextindex;
                }
            }

            ResolveHyperLink(shape, gProps);

            if (shapeManager.ShapeType == StringTable.ReadEncodedString(11603))
            {
                shapeType = ShapeType.Image;
            }

            // For this shape type the kind is taken from the slide data, and only a Video result
            // gets the video conversion.
            if (shapeManager.ShapeType == StringTable.ReadEncodedString(12139))
            {
                shapeType = DetermineShapeType(shape, slideNumbers[(int)gProps.Level]);
                if (shape.Video != null)
                {
                    ((MediaFile)shape.Video).Volume = ReadSizeFromXml(slideNumbers[(int)gProps.Level], shape.Id);
                }

                if (shapeType == ShapeType.Video)
                {
                    ConvertVideoShape(shape, slide, gProps);
                }
            }

            // ShockwaveFlash Objekte erkennen und korrekte Ressourcen anlegen:
            else if (shapeManager.ShapeType == StringTable.ReadEncodedString(12237))
            {
                string flashPath = shapeManager.FlashMoviePath;
                if (flashPath != null)
                {
                    ApplyFlashSettings(shape, flashPath);
                    shapeType = ShapeType.Flash;
                }
            }

            // webContent Tag überprüfen:
            var webContentUrl = shapeManager.get_TagValue(StringTable.ReadEncodedString(12436));
            var youTubeId = shapeManager.get_TagValue(StringTable.ReadEncodedString(12457));

            // Both tags are checked in turn, so when both are set the YouTube tag wins, since it
            // is applied last.
            if (!string.IsNullOrEmpty(webContentUrl))
            {
                shape.WebContent = new WebContent(webContentUrl);
                shapeType = ShapeType.WebContent;
            }

            if (!string.IsNullOrEmpty(youTubeId))
            {
                shape.YouTube = new YouTube(youTubeId);
                shapeType = ShapeType.YouTube;
            }

            if (shapeType != ShapeType.Audio && shapeType != ShapeType.Video && shapeType != ShapeType.Flash && shape.SpecialType != SolvanexSpecialShapeType.None)
            {
                // Uses non-short-circuit &, so all three operands are evaluated; ImageWithText is
                // chosen only when Position is 1, text has paragraphs and the special type is Gif.
                shapeType = (1 == gProps.Position & shape.TextFrame.TextRange.Paragraphs.Count > 0 & shape.SpecialType == SolvanexSpecialShapeType.Gif) ? ShapeType.ImageWithText : ShapeType.Image;

                BuildImageMap(shape);
            }
            else if (shape.TextFrame.TextRange.Paragraphs.Count > 0) shapeType = ShapeType.ImageWithText;

            // && binds tighter than ||, so this holds for the first type string alone, or for the
            // second type string only together with PlaceHolderContainedType 19.
            if (StringTable.ReadEncodedString(11606) == shapeManager.ShapeType || shapeManager.ShapeType == StringTable.ReadEncodedString(11590) && shapeManager.PlaceHolderContainedType == 19)
            {
                shapeType = ShapeType.Image;
                BuildImageMap(shape, slide);
            }

            shape.Type = shapeType;
            // The repeat count is read from the slide at StepType - 1 and the hidden flag from
            // slideNumbers[Level] - 1, both treating the numbers as 1-based; Hidden is only ever
            // set to true here.
            if (shape.Type == ShapeType.Audio)
            {
                ((MediaFile)shape.Audio).RepeatCount = xmlReader.Presentation.Slide[gProps.StepType - 1].GetRepeatCount((ulong)shapeManager.ID);

                bool localHidden = xmlReader.Presentation.Slide[slideNumbers[(int)gProps.Level] - 1].IsShapeHidden((ulong)shapeManager.ID);
                if (localHidden)
                {
                    shape.Hidden = localHidden;
                }
            }

            // Quiz:
            if (ConvertWithQuizSupport && isInitialized)
            {
                // The quiz shape type is resolved only when quiz support is requested and the
                // handler is initialized.
                short slideNr = slideManager.CurrentSlide;
                shape.PqpShapeType = QuizHandler.GetPqpShapeType(presentation, slideNr, actShpIndex);
            }

            AddShapeTags(shape);
            ApplySlideZoom(shape, gProps);

            // Container shapes are split into their parts instead of being added as one shape.
            if (shape.SpecialType == SolvanexSpecialShapeType.TableContainer || shape.SpecialType == SolvanexSpecialShapeType.GroupContainer)
            {
                SplitSpecialShape(shape, slide, gProps);
            }
            else if (!isPart)
            {
                slide.Shapes.Add(shape);
            }

            if (shape.TextImage != null)
            {
                // The overlay image becomes its own WordArt shape with the same bounds and an Id
                // suffix; it is added after the original, and clearing TextImage keeps the image
                // on one shape only.
                var textShape = new Shape
                {
                    Id = (shape.Id + StringTable.ReadEncodedString(15067)),
                    Name = shape.Name,
                    Type = shape.Type,
                    SpecialType = SolvanexSpecialShapeType.WordArt,
                    Left = shape.Left,
                    Top = shape.Top,
                    Width = shape.Width,
                    Height = shape.Height,
                };
                textShape.Image = shape.TextImage;
                shape.TextImage = null;

                slide.Shapes.Add(textShape);
            }

            return shape;
        }

        /// <summary>
        /// Renders the shape a second time into shape.TextImage, saved under gProps.ShapeName with
        /// the shape id plus a suffix; the EMF setting selects between a scaled PowerPointHandler
        /// export and the PNG export of pptxShapeManager.
        /// </summary>
        private void ExportShapeImage2(Shape shape, SlideAnimationState gProps, int percentWidth, int percentHeight)
        {
            try
            {
                string imagePath = Path.Combine(gProps.ShapeName, shapeManager.ID.ToString(CultureInfo.InvariantCulture) + StringTable.ReadEncodedString(15067));
                shape.TextImage = new Image();
                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug(StringTable.ReadEncodedString(11611) + imagePath);
                }

                if (DisableEmfExporting)
                {
                    PowerPointHandler.IdentifyGroupImageSize(presentation, pptxShapeManager.CurrentSlide, pptxShapeManager.CurrentShape);

                    // The scale factor is clamped to at least 2, so a ratio of 1.5 still renders
                    // at 2.
                    float factor = (percentWidth / slideManager.SlideWidth);
                    if (factor < 2f) factor = 2f;
                    PowerPointHandler.ExportShapeImage(presentation, shapeManager.CurrentSlide, shapeManager.CurrentShape, imagePath + StringTable.ReadEncodedString(11713), out RectangleF rect, false, factor);

                    shape.TextImage.FileName = imagePath + StringTable.ReadEncodedString(11713);
                    {
                        shape.TextImage.Left = rect.Left;
                        shape.TextImage.Top = rect.Top;
                        shape.TextImage.Width = rect.Width;
                        shape.TextImage.Height = rect.Height;
                    }
                }
                else
                {
                    pptxShapeManager.PathWithNameWhereTheShapeImageIsToBeSaved = imagePath;
                    PowerPointHandler.IdentifyGroupImageSize(presentation, pptxShapeManager.CurrentSlide, pptxShapeManager.CurrentShape);
                    // This call fills LeftAsIMG, TopAsIMG, WidthAsIMG and HeightAsIMG, which are
                    // read right after it.
                    pptxShapeManager.SaveShapeAsPNGAndCalcThePNGRectOnSlide(percentWidth, percentHeight, 0);

                    shape.TextImage.FileName = imagePath + StringTable.ReadEncodedString(11713);
                    {
                        shape.TextImage.Left = pptxShapeManager.LeftAsIMG;
                        shape.TextImage.Top = pptxShapeManager.TopAsIMG;
                        shape.TextImage.Width = pptxShapeManager.WidthAsIMG;
                        shape.TextImage.Height = pptxShapeManager.HeightAsIMG;
                    }
                }
            }
            catch
            {
                shape.Image.FileName = string.Empty;
            }
        }

        /// <summary>
        /// Copies one shape tag into shape.Tags when it has a value, creating the collection on
        /// first use.
        /// </summary>
        private void AddShapeTags(Shape shape)
        {
            string tagValue = shapeManager.get_TagValue(StringTable.ReadEncodedString(12503));
            if (!string.IsNullOrEmpty(tagValue))
            {
                if (shape.Tags == null) { shape.Tags = new Tags(); }
                shape.Tags.Add(StringTable.ReadEncodedString(12503), tagValue);
            }
        }

        /// <summary>
        /// Looks up the shape's image in the intermediate XML by slide number and shape id, and
        /// returns true when it is treated as a media part: either its name ends with the suffix
        /// checked below, or the file is a GIF.
        /// </summary>
        private bool TryAddGifImage(Slide slide, Shape shape, SlideAnimationState gProps)
        {
            string testImageFileStr = Path.Combine(ExportFolderPath, StringTable.ReadEncodedString(9978));
            if (logHelper.Logger.IsDebugEnabled)
            {
                logHelper.Logger.Debug(StringTable.ReadEncodedString(99237) + testImageFileStr);
            }

            string imageFileNameStr = shapeManager.get_ImagePathNameFromInterMediateXML(
                    testImageFileStr,
                    slideNumbers[(int)gProps.Level].ToString(CultureInfo.InvariantCulture),
                    shapeManager.ID.ToString(CultureInfo.InvariantCulture)
                    );

            imageFileNameStr = WebUtility.HtmlDecode(imageFileNameStr);

            // The name is HTML-decoded first, then sanitized with spaces as replacements.
            imageFileNameStr = PathSanitizer.SanitizeFilename(imageFileNameStr, ' ');

            bool emptyOrNull = string.IsNullOrEmpty(imageFileNameStr);
            // The emptiness check keeps EndsWith from running on null; the suffix compare ignores
            // case.
            bool isEmbededVideoSource = !emptyOrNull && imageFileNameStr.EndsWith(StringTable.ReadEncodedString(11701), StringComparison.InvariantCultureIgnoreCase);

            var embededImage = Path.Combine(BaseFolder, imageFileNameStr);

            if (!isEmbededVideoSource)
            {
                if (ImageFormat.Gif == DetectGifFormat(embededImage))
                {
                    // A GIF is copied to a name that does not exist yet: the first try appends
                    // only the suffix, later tries insert an extra part with the attempt number,
                    // starting at 2, until File.Exists is false.
                    int embededImageConvertTryIndex = 0;
                    string copiedImage;
                    do
                    {
                        string localIndex = (++embededImageConvertTryIndex > 1) ? string.Concat(StringTable.ReadEncodedString(99320), embededImageConvertTryIndex.ToString(), StringTable.ReadEncodedString(11727)) : StringTable.ReadEncodedString(11727);
                        copiedImage = string.Concat(Path.ChangeExtension(embededImage, null), localIndex);
                    } while (File.Exists(copiedImage));

                    // Overwrite is false, so the copy cannot replace an existing file.
                    File.Copy(embededImage, copiedImage, false);
                    embededImage = copiedImage;
                    isEmbededVideoSource = true;
                }
            }

            if (!isEmbededVideoSource) return false;

            shape.SpecialType = SolvanexSpecialShapeType.Gif;
            shape.Image.FileName = embededImage;
            int width = 0, height = 0;
            // The size tag is added only when the output writer has width and height stored for
            // this slide and shape id.
            if (outputWriter.TryGetNodeValues(PowerPointHandler.GetSlideId(presentation, slideNumbers[(int)gProps.Level]), shape.Id, ref width, ref height))
            {
                if (shape.Tags == null) { shape.Tags = new Tags(); }
                shape.Tags.Add(StringTable.ReadEncodedString(12190), string.Concat(width.ToString(), StringTable.ReadEncodedString(60), height.ToString()));
            }

            Shape[] shapes = ExtractVideoShapes(gProps.ShapeName, shape);

            // A null result means no video shapes were extracted, so image shapes are used with
            // picture cropping and the manager's rotation; otherwise the rotation is reset to 0.
            if (shapes == null)
            {
                shapes = ExtractImageShapes(gProps.ShapeName);
                ApplyPictureCropping(shape, gProps);
                AddMediaShapesToSlide(slide, shapes, shape);
                shape.RotationAngle = shapeManager.RotationAngle;
            }
            else
            {
                AddMediaShapesToSlide(slide, shapes, shape);
                shape.RotationAngle = 0;
            }
            ResolveHyperLink(shape, gProps);
            // The type is set to Image after the hyperlink is resolved, whatever type was chosen
            // before.
            shape.Type = ShapeType.Image;
            return true;
        }
    }
}
