/*
 * Fills the image part of an output Shape for the current slide shape, and sets the related shape
 * type, size, cropping, zoom, hot-spot and hyperlink data. ExportShapeImage is the main path. It
 * first tries a cached media PNG through TryLoadCachedImage, then exports the shape as a PNG in
 * one of three ways: through SetImageFromFile, through PowerPoint directly, or through the PPTX
 * shape manager. Each way writes a file path and bounds into Image. The methods share
 * shapeManager's current slide, shape and ID, and also pptxShapeManager, presentation, xmlReader
 * and slideNumbers, which is indexed by the state's Level. ResolveSourceShape sets the
 * SourceShape, IsEnabled and Position values that the later methods read. BuildImageMap reads
 * Image.Left and Top, so the image bounds should already be set when it runs.
 */
using AnimationConversion;
using ZendaVik.TelneRex;
using ZendaVik.Log;
using System.Globalization;
using System.Drawing;
using System.IO;
using Shape = ZendaVik.TelneRex.Shape;
using Image = ZendaVik.TelneRex.Image;
using ATLPPTMgmt = ATL_PPTAutomation;
using ATLPPTXMgmt = ATL_PPTXAutomation;


namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    public partial class XmlConverter
    {
        #region Picture Shape

        #region ShapeToImage

        /// <summary>
        /// Exports the shape as an image.
        /// </summary>
        /// <param name="phpShape">The PHP shape.</param>
        /// <param name="shapeItemInfo">The shape item information.</param>
        /// <param name="outputWidth">Width of the output.</param>
        /// <param name="outputHeight">Height of the output.</param>
        private void ExportShapeImage(Shape phpShape, SlideAnimationState shapeItemInfo, int outputWidth, int outputHeight)
        {
            // If the shape is empty then nothing to do here
            if (phpShape.SpecialType == SolvanexSpecialShapeType.Empty)
            {
                return;
            }

            // The catch below handles every failure in this block by blanking FileName, so a
            // failed export leaves the shape without an image instead of ending the conversion.
            try
            {
                Image image = phpShape.Image;
                if (shapeItemInfo.SourceShape != null && shapeItemInfo.SourceShape.picture)
                {
                    // When the open XML source is a picture, PPMediaPath is built from the slide
                    // number at the Level index and the source shape id. TryLoadCachedImage then
                    // checks this path.
                    image.PPMediaPath = this.GetPngImagePath(slideNumbers[(int)shapeItemInfo.Level], shapeItemInfo.SourceShape.id.ToString());
                }
                else
                {
                    // Shapes that are not pictures carry an empty media path.
                    image.PPMediaPath = "";
                }

                // When a cached file is found, Image gets that path and its PowerPoint bounds. The
                // export branches below still run, and each one rewrites FileName and bounds when
                // it completes.
                bool pictureExported = TryLoadCachedImage(phpShape, shapeItemInfo);

                // The output path has no extension: it is the state's ShapeName joined with the
                // current shape ID in invariant culture, so ID 42 gives "<ShapeName>\42". Each
                // branch appends ConstPngFileExtension itself.
                string slideFolderPath = shapeItemInfo.ShapeName;
                string pngNameWithoutExtensionFilePath = Path.Combine(slideFolderPath, shapeManager.ID.ToString(CultureInfo.InvariantCulture));

                // The log text is only built when debug logging is enabled.
                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("ConvertShapeToImage - PNG file path: " + pngNameWithoutExtensionFilePath);
                }

                // Shapes whose PpType equals this table entry are exported at scale 1 by
                // SetImageFromFile and skip every later step.
                if (phpShape.PpType == StringTable.ReadEncodedString(11708))
                {
                    this.SetImageFromFile(phpShape, shapeItemInfo, pngNameWithoutExtensionFilePath);

                    // Don't do anything else as the shape render should be sufficient
                    return;
                }

                // With EMF exporting disabled, PowerPoint writes the PNG itself. The scale is the
                // output width over the slide width, so 1440 over 960 gives 1.5.
                if (DisableEmfExporting)
                {
                    // Export the PowerPoint shape as a PNG file
                    float scale = outputWidth / slideManager.SlideWidth;
                    // This tests the same shape kinds that ComputeExportSize enlarges, but reads
                    // shapeManager.ShapeType instead of phpShape.PpType. For these kinds the scale
                    // is raised to at least 2, so 1.5 becomes 2 while 2.5 is kept.
                    bool minimumScaleShape = StringTable.ReadEncodedString(11595) == shapeManager.ShapeType
                        || shapeItemInfo.IsEnabled
                        || shapeManager.ShapeType == StringTable.ReadEncodedString(11603)
                        || phpShape.SpecialType == SolvanexSpecialShapeType.Equation
                        || StringTable.ReadEncodedString(11606) == shapeManager.ShapeType;

                    if (minimumScaleShape && scale < 2)
                    {
                        scale = 2F;
                    }

                    RectangleF shapeRect = new RectangleF();
                    // shapeRect receives the rendered bounds of the PNG. The flag passed is true
                    // only when Position is 1, which is the value ResolveSourceShape assigns.
                    PowerPointHandler.ExportShapeImage(presentation,
                        shapeManager.CurrentSlide, shapeManager.CurrentShape,
                        pngNameWithoutExtensionFilePath + Constants.ConstPngFileExtension, out shapeRect,
                        shapeItemInfo.Position == 1, scale);

                    phpShape.Image.FileName = pngNameWithoutExtensionFilePath + Constants.ConstPngFileExtension;
                    phpShape.Image.Left = shapeRect.Left;
                    phpShape.Image.Top = shapeRect.Top;
                    phpShape.Image.Width = shapeRect.Width;
                    phpShape.Image.Height = shapeRect.Height;
                    return;
                }

                // The PPTX manager saves its PNG to this path without an extension. After the save
                // call, its LeftAsIMG, TopAsIMG, WidthAsIMG and HeightAsIMG values hold the PNG's
                // rectangle on the slide.
                pptxShapeManager.PathWithNameWhereTheShapeImageIsToBeSaved = pngNameWithoutExtensionFilePath;

                // When KeepOriginalImageDimension is on, picture shapes first get clarity effects
                // and are then saved with -1 and -1 in place of the output size. All other shapes,
                // and every shape when the option is off, are saved at outputWidth by
                // outputHeight.
                if (KeepOriginalImageDimension)
                {
                    if (shapeManager.ShapeType == Constants.ConstShapeTypePicture)
                    {
                        PowerPointHandler.ApplyPictureEffectsToImproveImageClarity(presentation,
                            pptxShapeManager.CurrentSlide, pptxShapeManager.CurrentShape);
                        pptxShapeManager.SaveShapeAsPNGAndCalcThePNGRectOnSlide(-1, -1,
                            shapeItemInfo.Position);
                    }
                    else
                    {
                        pptxShapeManager.SaveShapeAsPNGAndCalcThePNGRectOnSlide(outputWidth,
                            outputHeight, shapeItemInfo.Position);
                    }
                }
                else
                {
                    pptxShapeManager.SaveShapeAsPNGAndCalcThePNGRectOnSlide(outputWidth,
                        outputHeight, shapeItemInfo.Position);
                }

                // Save the PNG path & rendering position
                phpShape.Image.FileName = pngNameWithoutExtensionFilePath + Constants.ConstPngFileExtension;
                // These are read only after the save call, because that call computes them. They
                // are cast to float for the Image bounds.
                phpShape.Image.Left = (float)pptxShapeManager.LeftAsIMG;
                phpShape.Image.Top = (float)pptxShapeManager.TopAsIMG;
                phpShape.Image.Width = (float)pptxShapeManager.WidthAsIMG;
                phpShape.Image.Height = (float)pptxShapeManager.HeightAsIMG;
            }
            catch
            {
                // It is unexplainable but rarely the exported PNG doesn't exist. Set the path to blank
                phpShape.Image.FileName = string.Empty;
            }
        }

        /// <summary>
        /// Exports the shape through PowerPoint at its original scale and stores the PNG path and bounds.
        /// </summary>
        /// <param name="phpShape"></param>
        /// <param name="shapeItemInfo"></param>
        /// <param name="pngNameWithoutExtensionFilePath"></param>
        private void SetImageFromFile(Shape phpShape, SlideAnimationState shapeItemInfo, string pngNameWithoutExtensionFilePath)
        {
            // The factor starts at 0 and is handed to ScaleShapeToSlide. The value it returns
            // decides whether the shape is scaled again after the export.
            float newBounderFactor = 0F;

            RectangleF shapeBounds = new RectangleF();

            newBounderFactor = PowerPointHandler.ScaleShapeToSlide(presentation,
                shapeManager.CurrentSlide, shapeManager.CurrentShape,
                newBounderFactor);

            // The export runs at scale 1 with the position flag false, and shapeBounds receives
            // the rendered rectangle.
            PowerPointHandler.ExportShapeImage(presentation,
                shapeManager.CurrentSlide, shapeManager.CurrentShape,
                pngNameWithoutExtensionFilePath + Constants.ConstPngFileExtension,
                out shapeBounds, false, 1);

            // A factor of 0 or 1 leaves both the shape and the bounds as exported. Any other
            // factor is passed to ScaleShapeToSlide again, and width and height are divided by it:
            // factor 2 turns a 400 by 300 rectangle into 200 by 150. Left and Top are not divided.
            if (newBounderFactor != 0)
            {
                if (newBounderFactor != 1)
                {
                    PowerPointHandler.ScaleShapeToSlide(presentation,
                        shapeManager.CurrentSlide, shapeManager.CurrentShape,
                        newBounderFactor);
                    shapeBounds.Width = shapeBounds.Width / newBounderFactor;
                    shapeBounds.Height = shapeBounds.Height / newBounderFactor;
                }
            }

            phpShape.Image.FileName = pngNameWithoutExtensionFilePath + Constants.ConstPngFileExtension;
            phpShape.Image.Left = shapeBounds.Left;
            phpShape.Image.Top = shapeBounds.Top;
            phpShape.Image.Width = shapeBounds.Width;
            phpShape.Image.Height = shapeBounds.Height;
        }

        #endregion

        /// <summary>
        /// Exports the pictures.
        /// </summary>
        /// <param name="phpShape">The PHP shape.</param>
        /// <param name="shapeItemInfo">The shape item information.</param>
        /// <returns></returns>
        private bool TryLoadCachedImage(Shape phpShape, SlideAnimationState shapeItemInfo)
        {
            // Returns true only when all of these hold: the source shape exists, it is a picture,
            // it is not formatted, and the PPMediaPath file set by ExportShapeImage exists. In
            // that case FileName becomes that file. In every other case the method returns false
            // and leaves Image unchanged.
            if (shapeItemInfo.SourceShape != null)
            {
                if (shapeItemInfo.SourceShape.picture)
                {
                    if (shapeItemInfo.SourceShape.formatted == false)
                    {
                        if (File.Exists(phpShape.Image.PPMediaPath))
                        {
                            phpShape.Image.FileName = phpShape.Image.PPMediaPath;

                            // The bounds come from the presentation slide numbered for this Level,
                            // using the current shape from shapeManager.
                            RectangleF shapeBounds = PowerPointHandler.GetShapeBounds(presentation, slideNumbers[(int)shapeItemInfo.Level],
                                                                 shapeManager.CurrentShape);

                            phpShape.Image.Left = shapeBounds.Left;
                            phpShape.Image.Top = shapeBounds.Top;
                            phpShape.Image.Width = shapeBounds.Width;
                            phpShape.Image.Height = shapeBounds.Height;
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether the shape is to be exported as an image
        /// </summary>
        /// <param name="phpShape"></param>
        /// <param name="shapeItemInfo"></param>
        /// <returns></returns>
        private bool ShouldExportAsImage(Shape phpShape, SlideAnimationState shapeItemInfo)
        {
            // Returns true for the three PpType values from the string table, for states with
            // IsEnabled set by ResolveSourceShape, and for equations. ComputeExportSize applies
            // the same test.
            if (StringTable.ReadEncodedString(11595) == phpShape.PpType || shapeItemInfo.IsEnabled
                || phpShape.PpType == StringTable.ReadEncodedString(11603) || phpShape.SpecialType == SolvanexSpecialShapeType.Equation
                || StringTable.ReadEncodedString(11606) == phpShape.PpType)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the dimensions of the convert shape to image.
        /// </summary>
        /// <param name="phpShape">The PHP shape.</param>
        /// <param name="shapeItemInfo">The shape item information.</param>
        /// <param name="outputWidth">Width of the output.</param>
        /// <param name="outputHeight">Height of the output.</param>
        private void ComputeExportSize(Shape phpShape, SlideAnimationState shapeItemInfo, out int outputWidth, out int outputHeight)
        {
            // OutputWindowScale is a percentage, and the result is truncated to int. For example,
            // a 960 by 540 slide at scale 150 gives 1440 by 810.
            outputWidth = (int)(this.slideManager.SlideWidth * this.OutputWindowScale / 100F);
            outputHeight = (int)(this.slideManager.SlideHeight * this.OutputWindowScale / 100F);

            if (StringTable.ReadEncodedString(11595) == phpShape.PpType || shapeItemInfo.IsEnabled ||
                phpShape.PpType == StringTable.ReadEncodedString(11603) || phpShape.SpecialType == SolvanexSpecialShapeType.Equation
                || StringTable.ReadEncodedString(11606) == phpShape.PpType)
            {
                // These shape kinds get 50 percent more in integer arithmetic: 1440 becomes 2160,
                // and 811 becomes 811 + 405 = 1216.
                outputWidth = outputWidth + (outputWidth * 50 / 100);
                outputHeight = outputHeight + (outputHeight * 50 / 100);
            }
        }

        /// <summary>
        /// Gets the type of the shape.
        /// </summary>
        /// <param name="oppPowerPointVersionShapeMgmt">The opp power point version shape management.</param>
        /// <returns></returns>
        private string GetShapeTypeName(ATL_PPTAutomation.IShapeMgmt4 oppPowerPointVersionShapeMgmt)
        {
            // AutoShape and Placeholder names are replaced by the more specific AutoShapeType or
            // PlaceHolderContainedType. Every other type name is returned as is, read from
            // shapeManager.
            string shapeType = shapeManager.ShapeType;
            if (shapeType == "AutoShape")
            {
                shapeType = shapeManager.AutoShapeType.ToString();
            }
            else if (shapeType == "Placeholder")
            {
                shapeType = shapeManager.PlaceHolderContainedType.ToString();
            }

            return shapeType;
        }

        /// <summary>
        /// Resolves the open xml shape of the current shape and its text state.
        /// </summary>
        /// <param name="shapeItemInfo">The shape item information.</param>
        private void ResolveSourceShape(SlideAnimationState shapeItemInfo)
        {
            // The Slide collection is indexed from zero, so the slide number is reduced by 1. The
            // shape is looked up by the shapeManager ID converted to ulong.
            shapeItemInfo.SourceShape = this.xmlReader.Presentation.Slide[slideNumbers[(int)shapeItemInfo.Level] - 1]
                .ShapeById((ulong)shapeManager.ID);
            // IsEnabled set here later selects the WordArt special type, the enlarged export size
            // and the minimum scale of 2. Position 1 makes the direct PowerPoint export pass true.
            shapeItemInfo.IsEnabled = HasUnhandledText(shapeItemInfo);
            shapeItemInfo.Position = 1;
        }

        /// <summary>
        /// Gets the type of the shape.
        /// </summary>
        /// <param name="shapeItemInfo">The shape item information.</param>
        /// <returns></returns>
        private ShapeType GetShapeType(SlideAnimationState shapeItemInfo)
        {
            // Every shape on this path is reported as Image, whatever its state.
            return ShapeType.Image;
        }

        /// <summary>
        /// Gets the special type of the shape.
        /// </summary>
        /// <param name="shapeItemInfo">The shape item information.</param>
        /// <returns></returns>
        private SolvanexSpecialShapeType GetSpecialShapeType(SlideAnimationState shapeItemInfo)
        {
            // Later checks override earlier ones. IsEnabled gives WordArt, then a matching shape
            // type gives Title or Table, and an equation status overrides all of them. An enabled
            // title shape therefore ends as Title.
            SolvanexSpecialShapeType specialType = SolvanexSpecialShapeType.None;
            if (shapeItemInfo.IsEnabled)
            {
                specialType = SolvanexSpecialShapeType.WordArt;
            }

            string shapeType = shapeManager.ShapeType;
            // Placeholders are resolved to their contained type before the comparisons, as in
            // GetShapeTypeName but without the AutoShape case.
            if (shapeType == "Placeholder")
            {
                shapeType = shapeManager.PlaceHolderContainedType.ToString();
            }

            if (shapeType == StringTable.ReadEncodedString(11595))
            {
                specialType = SolvanexSpecialShapeType.Title;
            }
            else if (shapeType == StringTable.ReadEncodedString(11600))
            {
                specialType = SolvanexSpecialShapeType.Table;
            }

            if (ExportShapeEquationStatus())
            {
                specialType = SolvanexSpecialShapeType.Equation;
            }

            return specialType;
        }

        /// <summary>
        /// Applies the picture cropping and opacity.
        /// </summary>
        /// <param name="phpShape">The PHP shape.</param>
        /// <param name="shapeItemInfo">The shape item information.</param>
        private void ApplyPictureCropping(Shape phpShape, SlideAnimationState shapeItemInfo)
        {
            // The slide is chosen by StepType minus 1, not through slideNumbers. Media attributes
            // are looked up by the shape ID as a string, and the crop values and opacity are
            // copied unchanged.
            MediaNodeAttribs mediaAttribs =
            new MediaNodeAttribs(this.xmlReader.Presentation.Slide[shapeItemInfo.StepType - 1]
                .GetMediaNodeAttribs(this.shapeManager.ID.ToString()));

            phpShape.Image.CrBottom = mediaAttribs.CrBottom;
            phpShape.Image.CrRight = mediaAttribs.CrRight;
            phpShape.Image.CrLeft = mediaAttribs.CrLeft;
            phpShape.Image.CrTop = mediaAttribs.CrTop;
            phpShape.Image.Opacity = mediaAttribs.Opacity;
        }

        /// <summary>
        /// Applies the section zoom settings of a summary zoom shape.
        /// </summary>
        /// <param name="nordaVanPointVersionShape">The solvanex power point version shape.</param>
        /// <param name="shapeItemInfo">The shape item information.</param>
        private void ApplySlideZoom(Shape nordaVanPointVersionShape, SlideAnimationState shapeItemInfo)
        {
            // The output writer looks up an entry by slide id and shape Id and fills slideId and
            // zoomNumber with the target shape id and a one-based zoom number. Without an entry
            // the shape is left untouched.
            int slideId = 0;
            int zoomNumber = 0;
            if (!outputWriter.TryGetNodeValues(
                PowerPointHandler.GetSlideId(presentation, slideNumbers[(int)shapeItemInfo.Level]),
                nordaVanPointVersionShape.Id, ref slideId, ref zoomNumber))
            {
                return;
            }

            // Tags are created only when missing, so existing tags are kept.
            if (nordaVanPointVersionShape.Tags == null)
            {
                nordaVanPointVersionShape.Tags = new Tags();
            }

            // The tag value is the shape id and the zoom number joined by the delimiter, for
            // example 12, delimiter, 3. The tag is added before the checks below, so it stays on
            // the shape even when a later check returns early.
            nordaVanPointVersionShape.Tags.Add(Constants.ConstTagZoomSummary,
                slideId.ToString() + Constants.ZoomSummaryDelimiter + zoomNumber.ToString());

            // slideId is used as a shape id on the same slide, and its SumZooms holds the zoom
            // entries. A zoomNumber greater than the array length returns here.
            PresentationSlideShape slideShape = this.xmlReader.Presentation.Slide[slideNumbers[(int)shapeItemInfo.Level] - 1].ShapeById((ulong)slideId);
            if (slideShape == null || slideShape.SumZooms == null || slideShape.SumZooms.Length < zoomNumber)
            {
                return;
            }

            PresentationSlideShapeZoom zoom = slideShape.SumZooms[zoomNumber - 1];

            string startSlideId = "";
            string endSlideId = "";

            // The section is found by sctnId, and start and end are its first and last slide
            // entries. A section with one slide uses the same id for both.
            int nSectionIndex = this.SectionData.FindIndex(x => x._sectionId == zoom.sctnId);
            if (nSectionIndex != -1)
            {
                if (this.SectionData[nSectionIndex]._slides.Count > 0)
                {
                    startSlideId = this.SectionData[nSectionIndex]._slides[0];
                    endSlideId = this.SectionData[nSectionIndex]._slides[this.SectionData[nSectionIndex]._slides.Count - 1];
                }
            }

            //if the section start or end is missing, we can't do anything about this here.
            if (string.IsNullOrEmpty(startSlideId) || string.IsNullOrEmpty(endSlideId))
            {
                return;
            }

            // A zero duration returns here, so no SlideZoom is set while the tag added above
            // remains.
            if (zoom.trdur == 0)
            {
                return;
            }
     
            // The zoom jumps through the whole section with the stored duration and return flag.
            // HyperLink is cleared afterwards, so a shape with a section zoom carries no
            // hyperlink.
            nordaVanPointVersionShape.SlideZoom = new SlideZoom
            {
                Section = true,
                SlideIndex = startSlideId,
                Duration = zoom.trdur.ToString(),
                ReturnToParent = zoom.rtntoprnt,
                SectionEnd = endSlideId
            };
            nordaVanPointVersionShape.HyperLink = "";
        }

        /// <summary>
        /// Creates the image map areas to support in film HOT spots
        /// </summary>
        /// <param name="nordaVanPointVersionShape">The PHP power point version shape.</param>
        /// <param name="phpSlide">The PHP slide.</param>
        private void BuildImageMap(Shape nordaVanPointVersionShape, Slide phpSlide)
        {
            // MatchesSlideShape selects the pdfDocument links that belong to this slide and shape
            // pair. Map is created on the first match only, so a shape without links keeps a null
            // Map.
            ShapeMapFilter shapeMapFilter = new ShapeMapFilter();
            shapeMapFilter.Slide = phpSlide;
            shapeMapFilter.Shape = nordaVanPointVersionShape;

            foreach (SlideLink slideLink in pdfDocument.slideLinks.FindAll(shapeMapFilter.MatchesSlideShape))
            {
                if (nordaVanPointVersionShape.Image.Map == null)
                {
                    nordaVanPointVersionShape.Image.Map = new Map();
                }

                // The coordinates are relative to the image's top-left corner and written in
                // invariant culture. A link from 150,120 to 250,180 on an image at 100,100 gives
                // "rect,50,20,150,80".
                var coords = string.Format("rect,{0},{1},{2},{3}",
                    (slideLink.Rectangle.Left - nordaVanPointVersionShape.Image.Left).ToString(CultureInfo.InvariantCulture),
                    (slideLink.Rectangle.Top - nordaVanPointVersionShape.Image.Top).ToString(CultureInfo.InvariantCulture),
                    (slideLink.Rectangle.Right - nordaVanPointVersionShape.Image.Left).ToString(CultureInfo.InvariantCulture),
                    (slideLink.Rectangle.Bottom - nordaVanPointVersionShape.Image.Top)
                        .ToString(CultureInfo.InvariantCulture));

                nordaVanPointVersionShape.Image.Map.Areas.Add(new Area
                {
                    Shape = "rect",
                    Coords = coords,
                    Hlink = slideLink.Link,
                    SlideJump = slideLink.SlideJump
                });
            }
        }

        /// <summary>
        /// Sets the image dimension to 3 minimum.
        /// </summary>
        /// <param name="nordaVanPointVersionShape">The solvanex power point version shape.</param>
        private void EnsureMinimumImageSize(Shape nordaVanPointVersionShape)
        {
            // The player requires 3x3 dimension. Anything less causes error so set the dimension to 3 if the dimension is less than 3 & greater than 1
            if (nordaVanPointVersionShape.Image.Width < 3F ||
                nordaVanPointVersionShape.Image.Height < 3F)
            {
                // For pictures at an output scale other than 100, the file with
                // ConstImageFileSubFix inserted before the extension is tried first, so "a.png"
                // becomes "a" plus the suffix plus ".png". If that file is missing, the original
                // file is used. Any exception skips the remaining steps.
                try
                {
                    string filePath = nordaVanPointVersionShape.Image.FileName;
                    if (Constants.ConstShapeTypePicture == shapeManager.ShapeType)
                    {
                        if (this.OutputWindowScale != 100)
                        {
                            string pngFileNameWithoutExtension = Path.GetFileNameWithoutExtension(filePath);
                            string path = Path.GetDirectoryName(filePath);
                            string pngExtension = Path.GetExtension(filePath);
                            filePath = Path.Combine(path, pngFileNameWithoutExtension + Constants.ConstImageFileSubFix + pngExtension);

                            if (File.Exists(filePath) == false)
                            {
                                // Revert back to the decompressed image
                                filePath = nordaVanPointVersionShape.Image.FileName;
                            }
                        }
                    }

                    // The loaded file's pixel size replaces only the dimension that is under 3.
                    // The using block disposes the bitmap, which releases the file that
                    // Image.FromFile keeps open.
                    using (System.Drawing.Image cachedImage = System.Drawing.Image.FromFile(filePath))
                    {
                        if (nordaVanPointVersionShape.Image.Width < 3F)
                        {
                            nordaVanPointVersionShape.Image.Width = cachedImage.Width;
                        }

                        if (nordaVanPointVersionShape.Image.Height < 3F)
                        {
                            nordaVanPointVersionShape.Image.Height = cachedImage.Height;
                        }
                    }


                    // Any dimension still below 1 is raised to 1.
                    if (nordaVanPointVersionShape.Image.Width < 1F)
                    {
                        nordaVanPointVersionShape.Image.Width = 1F;
                    }

                    if (nordaVanPointVersionShape.Image.Height < 1F)
                    {
                        nordaVanPointVersionShape.Image.Height = 1F;
                    }
                }
                catch
                {
                    //  Can't do anything about loading an image onto the file system
                }
            }
        }

        /// <summary>
        /// Sets the hyper link.
        /// </summary>
        /// <param name="nordaVanPointVersionShape">The solvanex power point version shape.</param>
        /// <param name="powerPointVersionShapeMgmt">The power point version shape management.</param>
        /// <param name="pptPresentation">The PPT presentation.</param>
        private static void ResolveHyperLink(Shape nordaVanPointVersionShape, ATL_PPTAutomation.IShapeMgmt4 powerPointVersionShapeMgmt, Microsoft.Office.Interop.PowerPoint.Presentation pptPresentation)
        {
            // The base link comes from the shape management object. When a sub-address is present,
            // "#" and the slide index resolved from it in the interop presentation are appended:
            // an empty link with slide index 4 becomes "#4".
            nordaVanPointVersionShape.HyperLink = powerPointVersionShapeMgmt.ShapeHyperLink;

            string hyperLinkSubAddress = powerPointVersionShapeMgmt.ShapeHyperLinkSubAddress;

            if (string.IsNullOrEmpty(hyperLinkSubAddress) == false)
            {
                int slideIndex =
                    PowerPointHandler.GetSlideIndexFromSubAddress(hyperLinkSubAddress, pptPresentation);
                nordaVanPointVersionShape.HyperLink = nordaVanPointVersionShape.HyperLink + "#" +
                                                      slideIndex.ToString(CultureInfo.InvariantCulture);
            }
        }

        #endregion
    }
}
