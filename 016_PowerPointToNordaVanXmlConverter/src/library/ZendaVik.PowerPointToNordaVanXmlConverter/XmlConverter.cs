/*
 * Fills in the output description of the shape currently being converted, reading from the
 * PowerPoint presentation and the shapeManager/pptxShapeManager cursors and writing into a
 * TelneRex Shape, sometimes adding extra shapes to the output Slide. Hyperlinks are copied or
 * resolved to slide targets, Flash settings are copied, and videos are either extracted to an mp4
 * file or exported as icon, poster and clip images linked by filter-pair tags. Charts and SmartArt
 * may be split into several shapes, and slide zooms resolve to first and last slide references.
 * Vector-capable shapes can replace the image shape, and a hidden-shape test is also provided.
 * Every method assumes the managers already point at the shape being converted.
 */
using System;
using Ctms = Microsoft.Office.Interop.PowerPoint;
using AnimationConversion;
using ZendaVik.TelneRex;

using Shape = ZendaVik.TelneRex.Shape;
using Slide = ZendaVik.TelneRex.Slide;
using Image = ZendaVik.TelneRex.Image;
using Flash = ZendaVik.TelneRex.Flash;
using Path = System.IO.Path;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    /// <summary>
    /// <para type="description">Converts a PowerPoint XML file to SOLVANEX PowerPoint XML file.</para>
    /// </summary>
    public partial class XmlConverter
    {
        #region Hyperlink
        /// <summary>
        /// A shape that already has a SlideZoom gets no hyperlink from here, so a zoom set earlier
        /// wins. Any exception is swallowed and only logged, leaving HyperLink with whatever was
        /// assigned before the failure.
        /// </summary>
        void ResolveHyperLink(Shape finalShape, SlideAnimationState slideState)
        {
            try
            {
                if (null == finalShape.SlideZoom)
                {
                    logHelper.Logger.Debug("XmlConverter::loadXML() - Number of animations for slide");

                    finalShape.HyperLink = shapeManager.ShapeHyperLink;
                    var subAddress = shapeManager.ShapeHyperLinkSubAddress;
                    if (!string.IsNullOrEmpty(subAddress))
                    {
                        // With a base link the sub-address is appended after '#', so "deck.pptx"
                        // with "Slide3" becomes "deck.pptx#Slide3". Without one, the sub-address
                        // alone is resolved through AutomationRegistry against the current output
                        // slide number and the hidden-slide setting.
                        if (!string.IsNullOrEmpty(finalShape.HyperLink))
                            finalShape.HyperLink += "#" + subAddress;
                        else
                            finalShape.HyperLink = AutomationRegistry.GetSolvanexHyperLink(xmlReader, subAddress, slideNumbers[(int)slideState.Level], IncludeHiddenSlide);
                    }
                }
            }
            catch
            {
                logHelper.Logger.Debug("GetHyperlink - Failed to load the Hyperlink for shape.");
            }
        }
        #endregion

        #region Flash
        /// <summary>
        /// Always replaces any existing Flash object on the shape. The setting values come from
        /// get_LastFlashSettings, so they reflect whichever Flash settings shapeManager loaded
        /// last.
        /// </summary>
        void ApplyFlashSettings(Shape finalShape, string path)
        {
            if (logHelper.Logger.IsInfoEnabled)
                logHelper.Logger.Debug("AddFlash(path:" + path + ")");
            if (logHelper.Logger.IsInfoEnabled)
                logHelper.Logger.Debug(shapeManager.FlashMoviePath);
            // The resolved path, not the argument as passed, is the one stored in Flash.FilePath.
            path = ResolveLinkedFilePath(path);

            // Processing of Flash
            finalShape.Flash = new Flash();
            finalShape.Flash.FilePath = path;
            finalShape.Flash.WMode = shapeManager.get_LastFlashSettings("WMode");
            finalShape.Flash.BgColor = shapeManager.get_LastFlashSettings("Bgcolor");
            finalShape.Flash.AllowFullScreen = shapeManager.get_LastFlashSettings("AllowFullScreen");
            finalShape.Flash.AllowScriptAccess = shapeManager.get_LastFlashSettings("AllowScriptAccess");
            finalShape.Flash.FlashVars = shapeManager.get_LastFlashSettings("FlashVars");
        }
        #endregion

        #region Video

        /// <summary>
        /// Expects finalShape.Image and finalShape.Video to be set already. It takes one of three
        /// branches (linked video extraction, recorded-video fallback, or flips only), then fills
        /// the poster if still missing and copies mute, trim and repeat settings.
        /// </summary>
        void ConvertVideoShape(Shape finalShape, Slide s, SlideAnimationState slideState)
        {
            // The bounds are captured before any branch changes finalShape.Image, so the extractor
            // receives the original placement.
            var imagerect = new System.Drawing.RectangleF(
                finalShape.Image.Left, finalShape.Image.Top, 
                finalShape.Image.Width, finalShape.Image.Height);

            // StepType minus one is used as the slide index into the reader's presentation; the
            // same index is used again for RepeatCount at the end.
            PresentationSlide mediaSlide = xmlReader.Presentation.Slide[slideState.StepType - 1];
            var mediaProps = new MediaNodeAttribs(mediaSlide.GetMediaNodeAttribs(shapeManager.ID.ToString()));

            // The flag stays false here and is only passed into IsVideoLinked.
            var convertFailed = false;
            if (VideoConversion && KeepVideoFormatting && mediaProps.IsVideoLinked(convertFailed))
            {
                    ((MediaFile)finalShape.Video).FilePath = Path.Combine(
                        Path.GetDirectoryName(((MediaFile)finalShape.Video).FilePath),
                        $"video_{slideNumbers[(int)slideState.Level]}_{shapeManager.CurrentShape}.mp4");

                    // The start and end events bracket the extraction. If ExtractVideo throws, the
                    // end event is not raised.
                    OnMediaConversionStart?.Invoke(Path.GetFileName(((MediaFile)finalShape.Video).FilePath));

                    PowerPointVideoExtractor.ExtractVideo(((MediaFile)finalShape.Video).FilePath,
                        outputFolder, slideNumbers[(int)slideState.Level], shapeManager.ID, imagerect, finalShape.Image.FileName, VideoQuality, null);

                    OnMediaConversionEnd?.Invoke();
            }
            else
            {
                // The fallback builds a placeholder shape plus a separate icon shape, then
                // re-exports the video shape as poster and clip images.
                if (VideoConversion && mediaProps.IsVideoRecorded())
                {
                    #region fallback
                    // Intially create a sub image of the video icon
                        var imageShape = new Shape
                        {
                            Id = finalShape.Id,
                            Type = ShapeType.Image,
                            Name = finalShape.Name + "-FilterImage",
                            SpecialType = SolvanexSpecialShapeType.VideoGroup
                        };

                        // The placeholder is added before the icon, so it comes first in s.Shapes.
                        // Its Image and geometry are filled only at the end of this branch.
                        s.Shapes.Add(imageShape);

                        bool hflip;
                        bool vflip;

                        // Flips are read through shapeManager, while rotation and every export
                        // below address the shape through pptxShapeManager.
                        PowerPointHandler.GetShapeFlips(presentation, shapeManager.CurrentSlide, shapeManager.CurrentShape, out hflip, out vflip);
                        imageShape.Hflip = hflip;
                        imageShape.Vflip = vflip;

                        // The returned angle is stored on the placeholder. The icon and clip
                        // exports that follow happen after this call.
                        imageShape.RotationAngle = PowerPointHandler.GetShapeRotationAndReset(presentation, pptxShapeManager.CurrentSlide, pptxShapeManager.CurrentShape);

                        //Extract the video icon image and update the size to be used by video object
                        PowerPointHandler.ExportShapeImage(presentation, pptxShapeManager.CurrentSlide,
                            pptxShapeManager.CurrentShape, finalShape.Image.FileName, out System.Drawing.RectangleF videoiconrect, false, 1f);

                        // Add the video icon image to the slide
                        var imageShape1 = new Shape
                        {
                            Id = finalShape.Id + "_V",
                            Type = ShapeType.Image,
                            Name = "SOLVANEX_VideoIcon" + finalShape.Name,
                            Image = new Image
                            {
                                FileName = finalShape.Image.FileName,
                                Left = videoiconrect.Left,
                                Top = videoiconrect.Top,
                                Width = videoiconrect.Width,
                                Height = videoiconrect.Height
                            }
                        };

                        s.Shapes.Add(imageShape1);

                        imageShape1.Tags = new Tags();
                        // Both tags point at the placeholder Id, with _0 for the icon and _1 for
                        // the video. This matches the "_1" suffix appended to finalShape.Id below.
                        imageShape1.Tags.Add("DOPFILTERPAIR", imageShape.Id + "_0");

                        finalShape.Tags = new Tags();
                        finalShape.Tags.Add("DOPFILTERPAIR", imageShape.Id + "_1");

                        PowerPointHandler.ResetShapeStyle(presentation, pptxShapeManager.CurrentSlide, pptxShapeManager.CurrentShape);

                        //Extract the video poster image and update the size to be used by video object
                        finalShape.Video.PosterImage = new Image
                        {
                            FileName = Path.ChangeExtension(finalShape.Image.FileName, null) + ".png"
                        };

                        PowerPointHandler.ExportShapeImage(presentation, pptxShapeManager.CurrentSlide, pptxShapeManager.CurrentShape,
                            finalShape.Video.PosterImage.FileName, out System.Drawing.RectangleF videoimagerect, false, 1f);

                        //Rename the clip name so that it can be exported
                        PowerPointHandler.RenameClipName(presentation, pptxShapeManager.CurrentSlide, pptxShapeManager.CurrentShape);

                        //Append the clip ext to the name to make name unique
                        finalShape.Image.FileName += "_WAV_Clip";

                        PowerPointHandler.ExportShapeImage(presentation, pptxShapeManager.CurrentSlide, pptxShapeManager.CurrentShape, 
                            finalShape.Image.FileName, out videoimagerect, false, 1f);

                        // The video shape now takes the clip export's bounds instead of its
                        // earlier ones.
                        finalShape.Image.Left = videoimagerect.Left;
                        finalShape.Image.Top = videoimagerect.Top;
                        finalShape.Image.Width = videoimagerect.Width;
                        finalShape.Image.Height = videoimagerect.Height;

                        finalShape.Id += "_1";

                        finalShape.Video.CrLeft = mediaProps.CrLeft;
                        finalShape.Video.CrTop = mediaProps.CrTop;
                        finalShape.Video.CrRight = mediaProps.CrRight;
                        finalShape.Video.CrBottom = mediaProps.CrBottom;

                        // The placeholder gets an empty file name and the clip's bounds, mirrored
                        // onto its own geometry fields.
                        imageShape.Image = new Image
                        {
                            FileName = "",
                            Left = finalShape.Image.Left,
                            Top = finalShape.Image.Top,
                            Width = finalShape.Image.Width,
                            Height = finalShape.Image.Height
                        };

                        imageShape.Left = imageShape.Image.Left;
                        imageShape.Top = imageShape.Image.Top;
                        imageShape.Width = imageShape.Image.Width;
                        imageShape.Height = imageShape.Image.Height;
                    #endregion
                }
                else
                {
                    // When the video is neither extracted nor recorded, only the flips are copied
                    // onto the shape.
                    PowerPointHandler.GetShapeFlips(presentation, shapeManager.CurrentSlide, shapeManager.CurrentShape, out bool hflip, out bool vflip);
                    finalShape.Hflip = hflip;
                    finalShape.Vflip = vflip;
                }
            }

            // Reached with no poster in the linked and flips-only branches, unless Video already
            // carried one.
            if (finalShape.Video.PosterImage == null)
            {
                finalShape.Video.PosterImage = new Image
                {
                    FileName = Path.ChangeExtension(finalShape.Image.FileName, null) + ".png"
                };

                PowerPointHandler.ExportShapeImage(presentation, pptxShapeManager.CurrentSlide, pptxShapeManager.CurrentShape,
                    finalShape.Video.PosterImage.FileName, out System.Drawing.RectangleF videoimagerect, false, 1f);

                PowerPointHandler.RenameClipName(presentation, pptxShapeManager.CurrentSlide, pptxShapeManager.CurrentShape);
                finalShape.Image.FileName += "_WAV_Clip";
                // Unlike the fallback, this path exports the clip with ExportShapeToFile and
                // leaves finalShape.Image bounds unchanged.
                PowerPointHandler.ExportShapeToFile(presentation, pptxShapeManager.CurrentSlide, pptxShapeManager.CurrentShape, finalShape.Image.FileName);
            }

            // Mute comes from PowerPoint's media settings, while the trim points come from the
            // media node attributes read earlier.
            var vinfo = PowerPointHandler.GetMediaSettings(presentation, pptxShapeManager.CurrentSlide, pptxShapeManager.CurrentShape);
	        // Copy the mute settings from shape to Video shape
            ((MediaFile)finalShape.Video).Muted = vinfo.Muted;
            ((MediaFile)finalShape.Video).TrStart = mediaProps.TrStart;
            ((MediaFile)finalShape.Video).TrEnd = mediaProps.TrEnd;

            // Display the video as per the timeline settings
            ((MediaFile)finalShape.Video).RepeatCount = xmlReader.Presentation.Slide[slideState.StepType - 1].GetMediaPlaylistCount((ulong)shapeManager.ID);
        }
        #endregion

        #region Charts & Diagram
        /// <summary>
        /// Adds either the split parts or the unsplit shape to the slide. A shape whose SpecialType
        /// is neither Chart nor SmartArt is not added by this method.
        /// </summary>
        private void SplitSpecialShape(Shape finalShape, Slide s, SlideAnimationState slideState)
        {
            Microsoft.Office.Interop.PowerPoint.Shape autoShape = presentation.Slides[shapeManager.CurrentSlide].Shapes[shapeManager.CurrentShape];

            var presentationSlideIndex = slideNumbers[(int)slideState.Level];
            // The animation presentation is indexed by output slide number minus one, and the
            // split type is looked up by the shape Id on that slide.
            var cAslide = animationPresentation.Slides[presentationSlideIndex - 1];

            if (SolvanexSpecialShapeType.Chart == finalShape.SpecialType)
            {
                var chartSplitType = ChartHandler.GetChartSplitType(finalShape.Id, cAslide);
                if (ChartSplitType.Non != chartSplitType)
                {
                    var shapes = ChartHandler.Split(autoShape, finalShape, chartSplitType,
                    StringTable.ReadEncodedString(12536));

                    // An empty chart split falls back to adding the original shape. The SmartArt
                    // branch adds whatever the split returns.
                    if (shapes.Count > 0)
                    {
                        foreach (var shape in shapes)
                            s.Shapes.Add(shape);
                    }
                    else
                        s.Shapes.Add(finalShape);

                }
                else
                {
                    s.Shapes.Add(finalShape);
                }
            }
            else if (SolvanexSpecialShapeType.SmartArt == finalShape.SpecialType)
            {
                var diagramSplitType = DiagramHandler.GetDiagramSplitType(finalShape.Id, cAslide);
                if (DiagramSplitType.Non != diagramSplitType)
                {
                    var shapes = DiagramHandler.Split(autoShape, finalShape, diagramSplitType,
                        StringTable.ReadEncodedString(12541));

                    foreach (var shape in shapes)
                        s.Shapes.Add(shape);

                }
                else
                {
                    s.Shapes.Add(finalShape);
                }
            }
        }
        #endregion

        #region Handle Unhandled Text
        /// <summary>
        /// The unhandled-text flag is consulted only when there is no source shape, the source
        /// shape has a text effect, or the shape is a bitmap. In those cases the flag must equal
        /// exactly 1.
        /// </summary>
        bool HasUnhandledText(SlideAnimationState slideState)
        {
            if (null == slideState.SourceShape || slideState.SourceShape.texteffect || shapeManager.ShapeType == "Bitmap")
            {
                return (1 == pptxShapeManager.HasSOLVANEXUnhandledText);
            }
            return false;
        }
        #endregion

        #region Zoom Handling
        /// <summary>
        /// A sldzoom of 1 targets one slide and a value of 2 targets a section. SlideZoom is set
        /// only when a first slide reference was found, and other values leave the shape untouched.
        /// </summary>
        void ApplySlideZoom2(Shape finalShape, SlideAnimationState slideState)
        {
            if (slideState.SourceShape != null)
            {
                string firstSlideRef = "";
                string lastSlideRef = "";

                if (slideState.SourceShape.sldzoom == 1)
                {
                    try
                    {
                        // zmid is parsed as an int and looked up in slideManager. A parse or
                        // lookup failure is swallowed, which leaves the reference empty so no zoom
                        // is set. First and last refer to the same slide.
                        firstSlideRef = slideManager[int.Parse(slideState.SourceShape.zmid)].ToString();
                        lastSlideRef = firstSlideRef;
                    }
                    catch
                    {
                    }
                }
                else if (slideState.SourceShape.sldzoom == 2)
                {
                    // The section is matched by id, and its first and last slides become the
                    // range, so slides ["3","4","5"] give SlideIndex "3" and SectionEnd "5". A
                    // missing or empty section sets nothing.
                    int index = SectionData.FindIndex((x) => x._sectionId == slideState.SourceShape.zmid);

                    if (-1 != index && SectionData[index]._slides.Count > 0)
                    {
                        firstSlideRef = SectionData[index]._slides[0];
                        lastSlideRef = SectionData[index]._slides[SectionData[index]._slides.Count - 1];
                    }
                }

                if (!string.IsNullOrEmpty(firstSlideRef))
                {
                    finalShape.SlideZoom = new SlideZoom
                    {
                        Duration = slideState.SourceShape.trdur.ToString(),
                        SlideIndex = firstSlideRef,
                        SectionEnd = lastSlideRef,
                        ReturnToParent = slideState.SourceShape.rtntoprnt
                    };
                }
            }
        }
        #endregion

        #region Check & Handle unhandled ShapeVector

        /// <summary>
        /// Returns true only after the shape has been turned into a vector entry and added to the
        /// slide. That requires SvgSupport, a vector-supported shape on the source slide, and the
        /// shape ID being absent from the animation slide; otherwise the shape is left unchanged.
        /// </summary>
        bool TryAddVectorShape(Slide slide, Shape finalShape, ATL_PPTAutomation.IShapeMgmt4 shapeHandler, 
                                        SlideAnimationState slideState)
        {
            if (SvgSupport)
            {
                if (slideState.SourceSlide.IsItVectorSupportShape((ulong)shapeManager.ID))
                {
                    if (!slideState.AnimationSlide.FindShape(shapeManager.ID.ToString()))
                    {
                        // Invariant culture keeps the numeric id free of locale formatting. For
                        // example, StepType 2 and ID 15 give VectorIndex "vs_2_15".
                        var id = shapeManager.ID.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        finalShape.VectorIndex = "vs_" + slideState.StepType.ToString() + "_"+ id;
                        finalShape.Type = ShapeType.Vector;
                        finalShape.Id = id;
                        finalShape.Name = shapeManager.ShapeName; 
                        // The vector entry uses fixed 0,0,100,100 geometry and drops the image.
                        finalShape.Left = 0;
                        finalShape.Top = 0;
                        finalShape.Width = 100;
                        finalShape.Height = 100;
                        finalShape.Image = null;
                        slide.Shapes.Add(finalShape);
                        return true;
                    }
                }
            }
            return false;
        }

        #region skip shape

        /// <summary>
        /// Treats the shape as hidden when it is invisible, has no shape type, or sits at -1,-1
        /// with a size of exactly 5 by 5.
        /// </summary>
        bool IsHiddenShape()
        {
            if (shapeManager.Visible == 0 || shapeManager.ShapeType == null)
            {
                return true;
            }
            else if (shapeManager.Left == -1 && shapeManager.Top == -1)
            {
                if (shapeManager.Width == 5)
                {
                    if (shapeManager.Height == 5)
                    {
                        return true;
                    }
                }
            }
            return false; 
        }
        #endregion

        #endregion

	}
}
