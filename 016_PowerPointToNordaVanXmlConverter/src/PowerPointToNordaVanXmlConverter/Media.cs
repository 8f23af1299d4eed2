/*
 * Handles media shapes while converting PowerPoint slides to XML. It rewrites "#" hyperlinks to
 * slide numbers and gathers a shape's animation effects from the slide, its master design and its
 * layout. It also exports preview and effect images, extracts a video clip for a video shape, and
 * tests media XML attributes. ExtractVideoShapes and ExtractImageShapes read the shared
 * shapeManager position (current slide, shape and ID) and return a three-slot Shape array, or
 * null. AddMediaShapesToSlide consumes that array to place shapes, link them through "TrigerId"
 * tags and attach the slot-2 image as a mask, while BuildImageMap turns hyperlinked text fields
 * into clickable areas.
 */
using System;
using System.Collections.Generic;
using System.IO;

using System.Drawing;
using System.Drawing.Imaging;

using System.Globalization;

using System.Runtime.InteropServices;
using System.Xml;
using System.Web.Security;
using ZendaVik.TelneRex;
using ZendaVik.Log;
using ZendaVik.Utils;
using AnimationConversion;
using Image = ZendaVik.TelneRex.Image;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    public partial class XmlConverter
    {
        /// <summary>
        /// Replaces the sub-address after "#" with the slide index from
        /// GetSlideIndexFromSubAddress, written with invariant digits, so a returned 3 gives "#3".
        /// Links without "#" are left alone. Any exception ends the pass silently, and fields
        /// rewritten before it keep their new value.
        /// </summary>
        private static void ResolveSlideHyperlinks(TextFrame tf, Microsoft.Office.Interop.PowerPoint.Presentation pres)
        {
            try
            {
                foreach (var w in tf.TextRange.Words)
                {
                    foreach (var f in w.TextFields)
                    {
                        if (f.HyperLink != null)
                        {
                            if (f.HyperLink.StartsWith("#"))
                            {
                                int nSlide = PowerPointHandler.GetSlideIndexFromSubAddress(f.HyperLink.Substring(1), pres);
                                f.HyperLink = "#" + nSlide.ToString(CultureInfo.InvariantCulture);
                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Concatenates effect lists in a fixed order: slide main sequence, each interactive
        /// sequence in turn, master design, then master layout. The slide lookups use shapeID,
        /// while the master and layout lookups use designShapeID and layoutShapeID. Null lists are
        /// skipped, so the result can be empty but is never null. Effects appearing in several
        /// sequences are not merged.
        /// </summary>
        private List<CustomAnimationXMLReader.Effect> GetSlideEffects(CustomAnimationXMLReader.Presentation ppt, int slideIndex, int shapeID, ulong designShapeID, ulong layoutShapeID)
        {
            string scapeId = shapeID.ToString(CultureInfo.InvariantCulture);

            List<CustomAnimationXMLReader.Effect> effects = new List<CustomAnimationXMLReader.Effect>();

            // slideIndex is 1-based, so slide 1 reads element 0; a value of 0 or past the end
            // throws.
            CustomAnimationXMLReader.Slide slide = ppt.Slides[slideIndex - 1];
            var lst = slide.MainSequence[scapeId];
            if (lst != null)
            {
                effects.AddRange(lst);
            }

            for (int i = 0; i < slide.InteractiveSequence.Count; i++)
            {
                var lstInt = slide.InteractiveSequence[i][scapeId];
                if (lstInt != null)
                {
                    effects.AddRange(lstInt);
                }
            }

            // Master design and layout are chosen by the slide's own DesignIndex and LayoutIndex.
            var lstMaster = ppt.GetMasterDesign(slide.DesignIndex).MainSequence[designShapeID.ToString(CultureInfo.InvariantCulture)];
            if (lstMaster != null)
            {
                effects.AddRange(lstMaster);
            }

            var lstLayout = ppt.GetMasterLayout(slide.DesignIndex, slide.LayoutIndex).MainSequence[layoutShapeID.ToString(CultureInfo.InvariantCulture)];
            if (lstLayout != null)
            {
                effects.AddRange(lstLayout);
            }

            return effects;
        }

        /// <summary>
        /// Returns null when the current shape's media attributes report no video, when the preview
        /// export fails or on any exception. By the time an exception is swallowed,
        /// solvanexShapeVideo may already carry new geometry or a new file name. The method reads
        /// solvanexShapeVideo.Image.FileName, so Image must be set beforehand.
        /// </summary>
        private Shape[] ExtractVideoShapes(string tempFolder, Shape solvanexShapeVideo)
        {
            // CurrentSlide is 1-based, while the xmlReader slide list is 0-based.
            int nSlideIndex = shapeManager.CurrentSlide - 1;
            PresentationSlide slide = this.xmlReader.Presentation.Slide[nSlideIndex];
            MediaNodeAttribs videoNodes = new MediaNodeAttribs(slide.GetMediaNodeAttribs(shapeManager.ID.ToString()));

            if (!videoNodes.HasVideo(true))
                return null;

            try
            {
                string strImageFile = Path.Combine(tempFolder, Guid.NewGuid().ToString() + ".png");

                RectangleF rectPreviewImageBounds;

                // The duplicate export writes the preview PNG to tempFolder and reports its
                // bounds, which become the slot-2 image.
                if (!PowerPointHandler.ExportDuplicateShape(presentation, shapeManager.CurrentSlide, shapeManager.CurrentShape, strImageFile, out rectPreviewImageBounds, true))
                {
                    return null;
                }

                Shape solvanexShapeTemp = new Shape()
                {
                    Image = new Image()
                    {
                        FileName = strImageFile,
                        Left = rectPreviewImageBounds.Left,
                        Top = rectPreviewImageBounds.Top,
                        Width = rectPreviewImageBounds.Width,
                        Height = rectPreviewImageBounds.Height
                    }
                };

                solvanexShapeVideo.Id = shapeManager.ID.ToString(CultureInfo.InvariantCulture);
                solvanexShapeVideo.Name = shapeManager.ShapeName;
                solvanexShapeVideo.Left = shapeManager.Left;
                solvanexShapeVideo.Top = shapeManager.Top;
                solvanexShapeVideo.Width = shapeManager.Width;
                solvanexShapeVideo.Height = shapeManager.Height;

                RectangleF rectVideoBounds;

                // Path.ChangeExtension with "" keeps a trailing dot, so "x\\a.png" becomes
                // "x\\a."; the shape image export receives that stem.
                string videoFileNameWithoutExt = Path.ChangeExtension(solvanexShapeVideo.Image.FileName, "");
                
                PowerPointHandler.ExportShapeImage(presentation, shapeManager.CurrentSlide, shapeManager.CurrentShape, videoFileNameWithoutExt, out rectVideoBounds, false, 1f);
                
                solvanexShapeVideo.Image.Left = rectVideoBounds.Left;
                solvanexShapeVideo.Image.Top = rectVideoBounds.Top;
                solvanexShapeVideo.Image.Width = rectVideoBounds.Width;
                solvanexShapeVideo.Image.Height = rectVideoBounds.Height;

                // The GIF info of the exported image is handed to the video extractor together
                // with the video bounds.
                GifImageInfo.ImageInfo iii = GifImageInfo.GetInfo(solvanexShapeVideo.Image.FileName);
                // The clip is written beside the image; on slide 3, shape 5 its name is
                // "s3_sh5.mov".
                string strVideoFile = Path.Combine(Path.GetDirectoryName(solvanexShapeVideo.Image.FileName), string.Format("s{0}_sh{1}.mov", shapeManager.CurrentSlide, shapeManager.CurrentShape));

                // The start and end events bracket the extraction, but the end event is not raised
                // if ExtractVideo throws, because the catch below swallows it.
                OnMediaConversionStart?.Invoke(Path.GetFileName(solvanexShapeVideo.Image.FileName));
                PowerPointVideoExtractor.ExtractVideo(strVideoFile, outputFolder, shapeManager.CurrentSlide, shapeManager.ID, rectVideoBounds, "", 100, iii);
                OnMediaConversionEnd?.Invoke();

                // From here on, Image.FileName names the video rather than the exported picture.
                solvanexShapeVideo.Image.FileName = strVideoFile;
                solvanexShapeVideo.Image.Opacity = videoNodes.Opacity;

                // Slots 0 and 1 stay null, so AddMediaShapesToSlide adds only the video shape and
                // skips the trigger wiring.
                return new Shape[] { null, null, solvanexShapeTemp };
            }
            catch
            {

            }

            return null;
        }

        /// <summary>
        /// With a null array nothing is added, not even the video shape. Otherwise the video shape
        /// is added. When slot 1 exists, slots 0 and 1 are added and linked: with slot 0 Id "7",
        /// slot 1 gets tag "7_0", the video gets "7_1", and slot 0 takes the video's previous tag
        /// value. Slot 2 must be non-null, because its image becomes the video's mask and supplies
        /// the video image bounds.
        /// </summary>
        private void AddMediaShapesToSlide(Slide solvanexSlide, Shape[] solvanexShapes, Shape solvanexShapeVideo)
        {
            if (solvanexShapes == null)
            {
                return;
            }

            solvanexSlide.Shapes.Add(solvanexShapeVideo);

            if (solvanexShapes[1] != null)
            {
                solvanexSlide.Shapes.Add(solvanexShapes[0]);
                solvanexSlide.Shapes.Add(solvanexShapes[1]);

                if (solvanexShapes[1].Tags == null)
                    solvanexShapes[1].Tags = new global::ZendaVik.TelneRex.Tags();
                solvanexShapes[1].Tags.Add("TrigerId", solvanexShapes[0].Id + "_" + 0.ToString());

                // The old value must be read before SetShapeTag overwrites it; reversing these
                // steps would hand slot 0 the new "_1" value instead.
                string tagID = GetTagValue(solvanexShapeVideo, "TrigerId");
                SetShapeTag(solvanexShapeVideo, "TrigerId", solvanexShapes[0].Id + "_" + 1.ToString());

                SetShapeTag(solvanexShapes[0], "TrigerId", tagID);

                solvanexShapeVideo.Tags.Add("TrigerId", solvanexShapes[0].Id + "_" + 1.ToString());

                // Appending "^" separates the video Id from slot 0, which ExtractImageShapes gives
                // the plain shape ID, and from slot 1, which ends in "~".
                solvanexShapeVideo.Id += "^";

                solvanexShapes[0].Name = solvanexShapeVideo.Name;
            }

            // The video image takes the preview bounds from slot 2, replacing the bounds set
            // during extraction.
            solvanexShapeVideo.MaskImage = new Image()
            {
                FileName = solvanexShapes[2].Image.FileName
            };
            solvanexShapeVideo.Image.Left = solvanexShapes[2].Image.Left;
            solvanexShapeVideo.Image.Top = solvanexShapes[2].Image.Top;
            solvanexShapeVideo.Image.Width = solvanexShapes[2].Image.Width;
            solvanexShapeVideo.Image.Height = solvanexShapes[2].Image.Height;
        }

        /// <summary>
        /// Updates only the first tag whose name matches exactly (case-sensitive) and leaves later
        /// same-named tags unchanged. If none matches, it appends one. A null Tags collection is
        /// created with just this tag.
        /// </summary>
        private void SetShapeTag(Shape solvanexShapeVideo, string strTagName, string strTagValue)
        {
            if (solvanexShapeVideo.Tags == null)
            {
                solvanexShapeVideo.Tags = new global::ZendaVik.TelneRex.Tags();
                solvanexShapeVideo.Tags.Add(strTagName, strTagValue);
            }
            else
            {
                for (int i = 0; i < solvanexShapeVideo.Tags.Count; i++)
                {
                    if (solvanexShapeVideo.Tags[i].Name == strTagName)
                    {
                        solvanexShapeVideo.Tags[i].Value = strTagValue;
                        return;
                    }
                }
                solvanexShapeVideo.Tags.Add(strTagName, strTagValue);
            }
        }

        /// <summary>
        /// Each text field with a non-empty hyperlink becomes a "rect" area with coordinates
        /// relative to the image origin. For an image at (100,50) and a field at (120,60) sized
        /// 30x10, Coords is "20,10,50,20". The Map is created only when the first link is found, so
        /// a shape without links keeps a null Map. Image must be non-null whenever a link exists.
        /// </summary>
        private void BuildImageMap(Shape solvanexShapeVideo)
        {
            if (solvanexShapeVideo.TextFrame == null)
                return;

            List<Paragraph> paragraphs = solvanexShapeVideo.TextFrame.TextRange.Paragraphs;
            for (int i = 0; i < paragraphs.Count; i++)
            {
                List<Word> words = paragraphs[i].Words;
                for (int j = 0; j < words.Count; j++)
                {
                    List<TextField> textFields = words[j].TextFields;
                    for (int k = 0; k < textFields.Count; k++)
                    {
                        TextField textField = textFields[k];

                        if (!string.IsNullOrEmpty(textField.HyperLink))
                        {
                            if (solvanexShapeVideo.Image.Map == null)
                            {
                                solvanexShapeVideo.Image.Map = new Map();
                            }

                            // The values are written with the invariant culture so fractional
                            // coordinates use "." and the comma separators stay unambiguous.
                            string text2 = string.Format("{0},{1},{2},{3}", new object[]
                            {
                            (textField.Left - solvanexShapeVideo.Image.Left).ToString(CultureInfo.InvariantCulture),
                            (textField.Top - solvanexShapeVideo.Image.Top).ToString(CultureInfo.InvariantCulture),
                            (textField.Left - solvanexShapeVideo.Image.Left + textField.Width).ToString(CultureInfo.InvariantCulture),
                            (textField.Top - solvanexShapeVideo.Image.Top + textField.Height).ToString(CultureInfo.InvariantCulture)
                            });

                            // Links starting with "#" become slide jumps, and TrimStart removes
                            // every leading "#", so "#4" becomes Hlink "4".
                            bool flag = textField.HyperLink.StartsWith("#");

                            Area area = new Area {
                                Shape = "rect",
                                Coords = text2,
                                Hlink = (flag ? textField.HyperLink.TrimStart(new char[] { '#' }) : textField.HyperLink),
                                SlideJump = flag
                            };

                            solvanexShapeVideo.Image.Map.Areas.Add(area);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds three shapes: slot 0 is a VideoGroup shape sized to the effect image, slot 1 is
        /// the effect image (Id with "~") and slot 2 is the unrotated preview. The steps edit the
        /// live slide: rotation is reset, crop height is set to 0, and a temporary group is created
        /// and then deleted. Export failure or any exception returns null.
        /// </summary>
        private Shape[] ExtractImageShapes(string tempFolder)
        {
            try
            {
                string strTempImage = Path.Combine(tempFolder, Guid.NewGuid().ToString() + ".png");

                Shape solvanexShapeTemp = new Shape();
                solvanexShapeTemp.Id = shapeManager.ID.ToString() + "~";
                solvanexShapeTemp.Type = ShapeType.Image;

                // Rotation is read and reset before any export, so both images are unrotated; the
                // angle is kept on slot 0 through RotationAngle. This call takes its slide and
                // shape from pptxShapeManager, not shapeManager.
                float rotationAngle = PowerPointHandler.GetShapeRotationAndReset(presentation, pptxShapeManager.CurrentSlide, pptxShapeManager.CurrentShape);

                RectangleF rectTempBounds;
                if (!PowerPointHandler.ExportDuplicateShape(presentation, shapeManager.CurrentSlide, shapeManager.CurrentShape, strTempImage, out rectTempBounds, false))
                {
                    return null;
                }

                string strTempEffectImage = Path.Combine(tempFolder, Guid.NewGuid().ToString() + ".png");

                RectangleF rectTempEffectBounds;

                // The crop height is set to 0 only after the preview export, so the preview keeps
                // the original crop while the effect image does not.
                PowerPointHandler.SetPictureCropHeight(presentation, shapeManager.CurrentSlide, shapeManager.CurrentShape, 0f);

                Microsoft.Office.Interop.PowerPoint.Shape pptTempEffectShape = PowerPointHandler.GroupWithDuplicate(presentation, shapeManager.CurrentSlide, shapeManager.CurrentShape);
                PowerPointHandler.ExportShapeImage(presentation, shapeManager.CurrentSlide, pptTempEffectShape, strTempEffectImage, out rectTempEffectBounds);
                // The temporary group is removed from the slide and its COM reference released
                // once its image is on disk.
                pptTempEffectShape.Delete();
                Marshal.ReleaseComObject(pptTempEffectShape);

                solvanexShapeTemp.Image = new Image()
                {
                    FileName = strTempEffectImage,
                    Left = rectTempEffectBounds.Left,
                    Top = rectTempEffectBounds.Top,
                    Width = rectTempEffectBounds.Width,
                    Height = rectTempEffectBounds.Height
                };

                // Slot 0 takes its position and size from the effect image rather than from the
                // shape, and its Id is the plain shape ID.
                Shape solvanexShapeTemp2 = new Shape()
                {
                    Id = shapeManager.ID.ToString(),
                    Type = ShapeType.Image,
                    Left = solvanexShapeTemp.Image.Left,
                    Top = solvanexShapeTemp.Image.Top,
                    Width = solvanexShapeTemp.Image.Width,
                    Height = solvanexShapeTemp.Image.Height,
                    SpecialType = SolvanexSpecialShapeType.VideoGroup,
                    RotationAngle = rotationAngle
                };

                bool bHorizFlip, bVertFlip;
                PowerPointHandler.GetShapeFlips(presentation, shapeManager.CurrentSlide, shapeManager.CurrentShape, out bHorizFlip, out bVertFlip);
                solvanexShapeTemp2.Hflip = bHorizFlip;
                solvanexShapeTemp2.Vflip = bVertFlip;

                // The group's image gets an empty FileName and only carries the effect bounds.
                solvanexShapeTemp2.Image = new Image()
                {
                    FileName = "",
                    Left = solvanexShapeTemp.Image.Left,
                    Top = solvanexShapeTemp.Image.Top,
                    Width = solvanexShapeTemp.Image.Width,
                    Height = solvanexShapeTemp.Image.Height,
                };

                Shape solvanexShapeVideoPreviewImage = new Shape()
                {
                    Image = new Image()
                    {
                        FileName = strTempImage,
                        Left = rectTempBounds.Left,
                        Top = rectTempBounds.Top,
                        Width = rectTempBounds.Width,
                        Height = rectTempBounds.Height,
                    }
                };

                return new Shape[] { solvanexShapeTemp2,  solvanexShapeTemp, solvanexShapeVideoPreviewImage };
            }
            catch
            {

            }

            return null;
        }
        
        /// <summary>
        /// Returns true when any checked attribute equals the externalClipAudio URI, or when "dur"
        /// parses to a non-zero long (so "1500" or "-5" count, "0" does not). A null collection, or
        /// no match, gives false.
        /// </summary>
        private bool HasMediaAttributes(XmlAttributeCollection videoAttribs)
        {
            if (null != videoAttribs)
            {
                XmlNode node = videoAttribs.GetNamedItem("wav");
                if (node != null)
                {
                    if (@"http://schemas.microsoft.com/office/2006/metadata/externalClipAudio" == node.Value)
                        return true;
                }

                node = videoAttribs.GetNamedItem("p:wav");
                if (node != null)
                {
                    if (@"http://schemas.microsoft.com/office/2006/metadata/externalClipAudio" == node.Value)
                        return true;
                }

                node = videoAttribs.GetNamedItem("p:wav");
                if (node != null)
                {
                    if (@"http://schemas.microsoft.com/office/2006/metadata/externalClipAudio" == node.Value)
                        return true;
                }

                node = videoAttribs.GetNamedItem("p:wAudio");
                if (node != null)
                {
                    if (@"http://schemas.microsoft.com/office/2006/metadata/externalClipAudio" == node.Value)
                        return true;
                }

                node = videoAttribs.GetNamedItem("p:vAudio");
                if (node != null)
                {
                    if (@"http://schemas.microsoft.com/office/2006/metadata/externalClipAudio" == node.Value)
                        return true;
                }

                node = videoAttribs.GetNamedItem("dur");
                if (node != null)
                {
                    try
                    {
                        // long.Parse uses the current culture; text that is not a number, or too
                        // large for a long, throws and is ignored, and the remaining attributes
                        // are still checked.
                        long duration = long.Parse(node.Value);

                        if (duration != 0)
                            return true;
                    }
                    catch
                    {

                    }
                }

                node = videoAttribs.GetNamedItem("p:video");
                if (node != null)
                {
                    if (node.Value == @"http://schemas.microsoft.com/office/2006/metadata/externalClipAudio")
                        return true;
                }

                node = videoAttribs.GetNamedItem("p:reg");
                if (node != null)
                {
                    if (node.Value == @"http://schemas.microsoft.com/office/2006/metadata/externalClipAudio")
                        return true;
                }
            }

            return false;
        }

    }
}
