/*
 * Maps PowerPoint slide content into converter model objects and writes the supporting background
 * images and animation XML. DetermineShapeType checks a shape's sound data and the shape manager's
 * media path. It attaches Audio, Video or Flash data to the shape and returns its kind, using
 * IsLocalFile and TryAssignFlash as helpers. ExportSlideBackground builds a hashed name from
 * master, design and colour data, makes it slide-specific where the background can differ per
 * slide, and renders each distinct name to a PNG only once, tracked in exportedImageNames.
 * WriteMainSequenceInfo drives commonAutomation to produce main-sequence XML, with one path for
 * Office 12 and later and another for older versions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using ZendaVik.TelneRex;
using ZendaVik.Log;
using ZendaVik.Utils.SoundInfoManip;
using SoundInfo = ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip.SoundInfo;
using ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip2007;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using ICSharpCode.SharpZipLib.Zip;
using AnimationConversion;
using Shape = ZendaVik.TelneRex.Shape;
using Slide = ZendaVik.TelneRex.Slide;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    public partial class XmlConverter
    {
        /// <summary>
        /// Reads shapeManager.VideoFilePath, which is shared state rather than a parameter, so
        /// whatever that property holds at call time is treated as this shape's media path.
        /// </summary>
        private ShapeType DetermineShapeType(Shape shape, int PowerPointSlide)
        {
            if (logHelper.Logger.IsDebugEnabled)
            {
                logHelper.Logger.Debug("XmlConverter::DetermineShapeType");
            }
            // Default result. The sound branches never change it, so a shape with sound comes back
            // as Image with Audio attached.
            ShapeType solvanexSpecialShapeType = ShapeType.Image;
            // Office 12 and later use the 2007 sound reader and a fallback file search. Older
            // versions use the legacy reader and only check the shape manager path, with no Flash
            // detection.
            if (officeVersion >= 12)
            {
                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("XmlConverter::DetermineShapeType - Shape.Id = " + shape.Id);
                }
                SoundInfo2007 soundInfo = soundInfoManip2007.GetSoundInfo(PowerPointSlide, shape.Id);
                if (soundInfo != null && !String.IsNullOrEmpty(soundInfo.soundFilename))
                {
                    string soundFilePath;
                    // A sound path that already exists is used as is. Otherwise it is treated as
                    // relative to BaseFolder here and to ImageFolder in the older-version branch.
                    if (File.Exists(soundInfo.soundFilename))
                        soundFilePath = soundInfo.soundFilename;
                    else
                    {
                        soundFilePath = Path.Combine(BaseFolder, soundInfo.soundFilename);
                    }

                    shape.Audio = new Audio()
                    {
                        FilePath = soundFilePath,
                        PlayOnSlide = PowerPointSlide.ToString(CultureInfo.InvariantCulture),
                        StopAfterSlide = soundInfo.stopAfterSlide.ToString(CultureInfo.InvariantCulture),
                        Volume = soundInfo.volume
                    };
                }
                else
                {
                    // A null path is normalized to empty so the later File.Exists, GetFileName and
                    // empty-string checks need no null handling.
                    var shapeFilePath = shapeManager.VideoFilePath;
                    if (shapeFilePath == null)
                    {
                        shapeFilePath = string.Empty;
                    }
                    var path = shapeFilePath;

                    var pathExists = true;
                    // The lookup has three steps: the shape manager path, then the path read from
                    // XML for this slide and shape, then the bare file name under LinkedFilesPath.
                    // Example: if "C:\old\clip.mp4" and the XML path are both missing, it tries
                    // LinkedFilesPath\clip.mp4.
                    if (!File.Exists(path))
                    {
                        path = ReadImagePathFromXml(PowerPointSlide, shape.Id);
                        if (!File.Exists(path))
                        {
                            // maybe file is deleted or moved
                            string fileName = "";
                            // GetFileName can throw on invalid path characters. In that case
                            // fileName stays empty and the combined path is LinkedFilesPath
                            // itself, which File.Exists reports as false because it is a
                            // directory.
                            try
                            {
                                fileName = Path.GetFileName(shapeFilePath);  // eg. "<..>\<filename>" to "<filename>"
                            }
                            catch { }
                            path = Path.Combine(LinkedFilesPath, fileName);

                            if (!File.Exists(path))
                            {
                                pathExists = false;
                            }
                        }
                    }
                    // A file was found at the resolved path: an .swf extension makes it Flash and
                    // any other extension makes it Video.
                    if (pathExists)
                    {

                        if (TryAssignFlash(shape, path))
                        {
                            solvanexSpecialShapeType = ShapeType.Flash;
                        }
                        else
                        {
                            shape.Video = new Video()
                            {
                                FilePath = path
                            };
                            solvanexSpecialShapeType = ShapeType.Video;
                        }
                    }
                    else if (IsLocalFile(shapeFilePath))
                    {
                        shape.Video = new Video()
                        {
                            FilePath = path
                        };
                        solvanexSpecialShapeType = ShapeType.Video;
                    }
                    else
                    {
                        if (shapeFilePath != string.Empty)
                        {
                            shape.Flash = new Flash() { FilePath = shapeFilePath };
                            shape.Flash = new Flash() { FilePath = shapeFilePath, };
                            shape.Flash.FilePath = shapeFilePath;
                            shape.Type = ShapeType.Flash;
                            solvanexSpecialShapeType = ShapeType.Flash;
                        }
                        else
                        {
                            // An empty media path returns Image directly and bypasses the audio
                            // trim step at the end.
                            return ShapeType.Image;
                        }
                    }
                }
            }
            else
            {
                SoundInfo soundInfo = soundInfoManip.GetSoundInfo(PowerPointSlide, shape.Id);
                if (soundInfo != null && !String.IsNullOrEmpty(soundInfo.soundFilename))
                {
                    string soundFilePath;
                    if (File.Exists(soundInfo.soundFilename))
                        soundFilePath = soundInfo.soundFilename;
                    else
                    {
                        soundFilePath = Path.Combine(ImageFolder, soundInfo.soundFilename);
                    }
                    if (!string.IsNullOrEmpty(soundFilePath))
                    {
                        shape.Audio = new Audio()
                        {
                            FilePath = soundFilePath,
                            PlayOnSlide = PowerPointSlide.ToString(CultureInfo.InvariantCulture),
                            StopAfterSlide = soundInfo.stopAfterSlide.ToString(CultureInfo.InvariantCulture),
                            Volume = soundInfo.volume
                        };
                    }
                }
                else if (File.Exists(shapeManager.VideoFilePath))
                {
                    shape.Video = new Video()
                    {
                        FilePath = shapeManager.VideoFilePath
                    };
                    solvanexSpecialShapeType = ShapeType.Video;
                    if (logHelper.Logger.IsDebugEnabled)
                    {
                        logHelper.Logger.Debug("XmlConverter::DetermineShapeType - IsFile returned True. Found Video: Video.FilePath set to = " + shape.Video.FilePath);
                    }
                }
            }
            // The trim start and end come from the XML position data for this slide and shape.
            // They apply to any Audio present on the shape at this point.
            if (shape.Audio != null)
            {
                ValueTuple<double, double> trim = ReadPositionFromXml(PowerPointSlide, shape.Id);
                shape.Audio.TrStart = trim.Item1;
                shape.Audio.TrEnd = trim.Item2;
            }
            return solvanexSpecialShapeType;
        }

        /// <summary>
        /// Returns true only for strings that Uri parses as file paths, meaning absolute local or
        /// UNC paths and file URIs. Relative, empty, null or malformed input makes the constructor
        /// throw, and each of these cases returns false.
        /// </summary>
        private bool IsLocalFile(string path)
        {
            try
            {
                var uriPath = new Uri(path);
                return uriPath.IsFile;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// The extension check ignores case, so "Movie.SWF" matches. On a match it sets shape.Flash
        /// and shape.Type; otherwise the shape is left unchanged.
        /// </summary>
        private bool TryAssignFlash(Shape shape, string path)
        {
            if (path.EndsWith(".swf", StringComparison.OrdinalIgnoreCase))
            {
                shape.Flash = new Flash() { FilePath = path};
                shape.Flash = new Flash() { FilePath = path, };
                shape.Flash.FilePath = path;
                shape.Type = ShapeType.Flash;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Slides with the same master, design and colours share one background image. The name
        /// becomes slide-specific whenever the slide's background or slide number can differ from
        /// the shared one.
        /// </summary>
        private void ExportSlideBackground(Slide slide, PresentationSlide pptSlide)
        {
            var outputPath = Path.Combine(OutputPath, ".PowerPointOut", "ProcessedImages");
            // Concatenates the master and design names, the design index, and both the manager's
            // and the slide's background colour. Hashing this gives a fixed-length 32-character
            // name however long the names are.
            string fixedFilename = slideManager.MasterName + slideManager.DesignName + slideManager.designIndex + slideManager.BackgroundColor + PowerPointHandler.GetSlideBackgroundColor(presentation, slideManager.CurrentSlide);
            fixedFilename = ComputeMd5Hex(fixedFilename);

            if (!PathSanitizer.IsValidFileNameString(fixedFilename))
            {
                fixedFilename = PathSanitizer.SanitizeFilename(fixedFilename, ' ');
            }


            // For Office 12 and later, the custom layout index is appended after a fixed separator
            // string so that slides on different layouts get separate images.
            if (officeVersion >= 12)
            {
                fixedFilename += StringTable.ReadEncodedString(4048);
                fixedFilename += pptxSlideManagement.CustomLayoutIndex;
            }

            var slideBackground = presentation.Slides[slideManager.CurrentSlide];
            bool MasterIsVisible = slideBackground.DisplayMasterShapes == MsoTriState.msoTrue;
            // A value other than -1, which is MsoTriState.msoTrue's value, or hidden master shapes
            // means the background may be unique to this slide. Example: on slide 7 the name
            // becomes hash + separator + "7".
            if (slideManager.FollowMasterBackground != -1 || !MasterIsVisible)
            {
                fixedFilename += StringTable.ReadEncodedString(4048);
                fixedFilename += slideManager.CurrentSlide;
            }

            // Fix if the slide number is not visible
            bool slideNumVisible = false;

            // Slide-number visibility is read from the master, not the layout. Any COM failure
            // leaves slideNumVisible false, and the finally block releases each object obtained,
            // in reverse order of acquisition.
            Master slideMaster = null;
            HeadersFooters slideMasterHeadersFooters = null;
            HeaderFooter slideMasterNumberHeaderFooter = null;
            try
            {
                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("PowerPointHandler::UpdateSlideBackgroundImage - We MUST capture and check the \"Master Slide Number Visibility\" from PPT Master (not from PPT LayOut)");
                }
                slideMaster = slideBackground.Master;

                if (slideMaster != null)
                {
                    if (slideMaster.HeadersFooters != null)
                    {
                        slideMasterHeadersFooters = slideMaster.HeadersFooters;
                        slideMasterNumberHeaderFooter = slideMasterHeadersFooters.SlideNumber;
                        slideNumVisible = slideMasterNumberHeaderFooter.Visible == MsoTriState.msoTrue;
                    }
                }
            }
            catch (Exception ex)
            {
                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("PowerPointHandler::UpdateSlideBackgroundImage - Exception on getting Master Slide Number Visibility information, Exception = " + ex.Message);
                }                   
                

                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("PowerPointHandler::UpdateSlideBackgroundImage - slide number visibility defaulted to false and fixedFilename using default naming without the use of hashing algo");
                }
            }
            finally
            {
                if (slideMasterNumberHeaderFooter != null)
                    Marshal.FinalReleaseComObject(slideMasterNumberHeaderFooter);
                if (slideMasterHeadersFooters != null)
                    Marshal.FinalReleaseComObject(slideMasterHeadersFooters);
                if (slideMaster != null)
                    Marshal.FinalReleaseComObject(slideMaster);
            }


            // If the master shows slide numbers but this slide hides them, the image must be per
            // slide. Otherwise, if the model's master or custom layout reports a visible slide
            // number from the footer, it is also per slide, because the rendered number changes on
            // each slide.
            HeadersFooters headersFooters = slideBackground.HeadersFooters;
            HeaderFooter slideNumberHeaderFooter = headersFooters.SlideNumber;

            if (slideNumberHeaderFooter.Visible == MsoTriState.msoFalse && slideNumVisible != false)
            {
                fixedFilename += StringTable.ReadEncodedString(4048);
                fixedFilename += slideManager.CurrentSlide;
            }
            else if (pptSlide.Master != null || pptSlide.CustomLayout != null)
            {
                if ((pptSlide.Master != null &&
                     pptSlide.Master.IsSlideNumberVisibleFromSlideFooter() == true)
                    ||
                    (pptSlide.CustomLayout != null &&
                     pptSlide.CustomLayout.IsSlideNumberVisibleFromSlideFooter() == true)
                    )
                {
                    /*
                    * When Slide ShowSlideNumber = True Force back to Slide based.
                    */
                    fixedFilename += StringTable.ReadEncodedString(4048);
                    fixedFilename += slideManager.CurrentSlide;
                }
            }

            Marshal.FinalReleaseComObject(slideNumberHeaderFooter);
            Marshal.FinalReleaseComObject(headersFooters);


            // OutputWindowScale is a percentage. Example: a slide width of 960 at scale 50 gives
            // 480, and the int cast truncates any fraction.
            int outputWindowWidth = (int)(slideManager.SlideWidth * OutputWindowScale / 100f);
            int outputWindowHeight = (int)(slideManager.SlideHeight * OutputWindowScale / 100f);

            string completePath = Path.Combine(outputPath, fixedFilename + ".PNG");
            // Only the first slide with a given name renders. Shapes are hidden before SaveAsPNG
            // and shown again afterwards so that only the background is captured. Later slides
            // with the same name reuse the file path.
            if (!exportedImageNames.Contains(fixedFilename))
            {
                slideManager.ImgFileNameWithPath = completePath;
                slideManager.HideAllShapesOnTheCurrentSlide();
                slideManager.SaveAsPNG(outputWindowWidth, outputWindowHeight);
                slideManager.ShowAllShapesOnTheCurrentSlide();

                // When masters are not saved as an image, master shapes are switched back on for
                // this slide after the capture.
                if (!SaveMasterAsImage)
                {
                    slideBackground.DisplayMasterShapes = MsoTriState.msoTrue;
                }
                exportedImageNames.Add(fixedFilename);

                // The trial mark is applied only when the image is first rendered and
                // conversionState.Text is non-empty. Reused images already carry it from that
                // first render.
                if (conversionState.Text != string.Empty)
                {
                    ApplyTrialMark(completePath);
                }
            }
            // Assigned on every call, whether the PNG was rendered now or by an earlier slide with
            // the same name.
            slide.BackgroundImgPath = completePath;           
        }

        /// <summary>
        /// Hashes the UTF-16 bytes with MD5 and writes each of the 16 bytes as two uppercase hex
        /// digits, giving 32 characters. Inputs shorter than 10 characters have a fixed suffix
        /// appended first, so a 5-character key is hashed as those 5 characters plus the suffix.
        /// </summary>
        private string ComputeMd5Hex(string inputString)
        {
            if (inputString.Length < 10)
                inputString = inputString + "dopphbhndmgf"; // add salt to the inputString
            byte[] stringBytes = System.Text.Encoding.Unicode.GetBytes(inputString);
            MD5 md5StrHasher = MD5.Create();
            byte[] hash = md5StrHasher.ComputeHash(stringBytes);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("X2"));  // X2 = Hex return format
            }
            return sb.ToString();
        }

        /// <summary>
        /// Looks up keys of the form "Design{n}Layout0", first with the design index and then with
        /// the custom layout index. Returns true if either cached entry reports HasExport. Any
        /// exception from the COM accesses or the cache lookups also returns true.
        /// </summary>
        private bool HasCachedDesign(Microsoft.Office.Interop.PowerPoint.Slide slide)
        {
            try
            {
                string key = "Design" + slide.Design.Index + "Layout" + 0;

                if (layoutCache[key].HasExport())
                {
                    if (logHelper.Logger.IsDebugEnabled)
                    {
                        logHelper.Logger.Debug("PowerPointHandler::GetThemeIndex");
                    }
                    return true;
                }
                key = "Design" + slide.CustomLayout.Index + "Layout" + 0;
                if (layoutCache[key].HasExport())
                {
                    if (logHelper.Logger.IsDebugEnabled)
                    {
                        logHelper.Logger.Debug("PowerPointHandler::GetThemeIndex - CM");
                    }
                    return true;
                }

                return false;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Sets the slide range on commonAutomation, then writes the main-sequence XML. Both
        /// branches read from tempPath in the support folder and write mainSeqFlieNamePath in the
        /// export folder.
        /// </summary>
        private void WriteMainSequenceInfo()
        {
            if (logHelper.Logger.IsDebugEnabled)
            {
                logHelper.Logger.Debug("XmlConverter::SaveChildrenNode");
            }

            string tempPath = Path.Combine(SupportFolderPath, StringTable.ReadEncodedString(14144));
            string slideIndexPath = Path.Combine(ExportFolderPath, StringTable.ReadEncodedString(9978));
            string mainSeqFlieNamePath = Path.Combine(ExportFolderPath, StringTable.ReadEncodedString(9728));
            commonAutomation.SetSlideRange(SlideIndexStrat, SlideIndexEnd);

            if (officeVersion >= 12)
            {

                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("XmlConverter::SaveChildrenNode - CreateIntermediateXMLForPPT2007 and CreateMainSequenceInfoXMLUsingIntermediateXML2007");
                }

                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug(StringTable.ReadEncodedString(14244) + this.outputFolder + StringTable.ReadEncodedString(14291) + slideIndexPath);
                }

                // For Office 12 and later, the intermediate XML must exist at slideIndexPath
                // before the main-sequence XML is built from it. Both calls therefore stay in this
                // order.
                this.commonAutomation.CreateIntermediateXMLForPPT2007(this.outputFolder, slideIndexPath);
                // If the first attempt produced no file, outputFolder is extracted as a zip next
                // to itself and generation is retried once. This only happens when that extraction
                // folder does not already exist.
                if (!File.Exists(slideIndexPath))
                {
                    // Example: "D:\work\deck.pptx" is extracted into "D:\work\deck". A null file
                    // filter makes ExtractZip extract every entry.
                    string ex_unzippedSlidesPath = Path.Combine(Path.GetDirectoryName(this.outputFolder),
                        Path.GetFileNameWithoutExtension(this.outputFolder));
                    if (!Directory.Exists(ex_unzippedSlidesPath))
                    {
                        FastZip ex_extractor = new FastZip();
                        ex_extractor.ExtractZip(this.outputFolder, ex_unzippedSlidesPath, null);
                        this.commonAutomation.CreateIntermediateXMLForPPT2007(this.outputFolder, slideIndexPath);
                    }
                }

                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("XmlConverter::SaveChildrenNode - slideIndexPath = " + tempPath + " mainSequenceInfoXmlFilePath = " + mainSeqFlieNamePath);
                }

                this.commonAutomation.CreateMainSequenceInfoXMLUsingIntermediateXML2007(tempPath, mainSeqFlieNamePath, slideIndexPath);
            }
            else
            {

                // Older versions read published output from ExportFolderPath\OP\0. PublishedPath
                // must be set before CreateMainSequenceInfoXMLFile is called.
                String publishLocationXMLFolder = Path.Combine(ExportFolderPath, "OP");
                String pubPath = Path.Combine(publishLocationXMLFolder, "0");
                this.commonAutomation.PublishedPath = pubPath;
                this.commonAutomation.CreateMainSequenceInfoXMLFile(tempPath, mainSeqFlieNamePath);
            }
        }

        /// <summary>
        /// Each effect's shape is looked up in solvanexSlide.Shapes by x.Shape. Effects are skipped
        /// when that shape's special type is anything other than None. The rest are checked against
        /// earlier kept effects that match on shape, Id, name, main group and sub group.
        /// </summary>
        private CustomAnimationXMLReader.Slide FilterMainSequence(
            Slide solvanexSlide,
            CustomAnimationXMLReader.Slide orderedSlide_
            )
        {
            var newList = new List<CustomAnimationXMLReader.Effect>();

            foreach (CustomAnimationXMLReader.Effect x in orderedSlide_.MainSequence)
            {

                SolvanexSpecialShapeType specialShapeType = solvanexSlide.Shapes[x.Shape].SpecialType;
                bool cancelClick = specialShapeType == SolvanexSpecialShapeType.None || specialShapeType == SolvanexSpecialShapeType.None;

                if (cancelClick == false)
                {
                    continue; // Only handle media types
                }

                var found = false;
                foreach (var exist in newList)
                {
                    if (x.Shape != exist.Shape)
                    {
                        continue;
                    }

                    if (x.Id != exist.Id)
                    {
                        continue;
                    }

                    if (x.EffectName != exist.EffectName)
                    {
                        continue;
                    }

                    if (x.EffectMainGroup != exist.EffectMainGroup)
                    {
                        continue;
                    }

                    if (x.EffectSubGroup != exist.EffectSubGroup)
                    {
                        continue;
                    }

                    found = true;

                    // A duplicate outside the "Miscellaneous" group is simply not added. A
                    // duplicate inside that group is renamed in place below.
                    if (x.EffectMainGroup != "Miscellaneous")
                    {
                        break;
                    }

                    // This changes the effect object inside orderedSlide_.MainSequence itself. The
                    // comparison has already finished, so the kept entry it matched stays
                    // unchanged.
                    x.Id = 10;
                    x.EffectName = "_1";
                    break;
                }

                if (found == false)
                    newList.Add(x);
            }

            // Returns the input slide with any in-place renames. newList only serves to detect
            // duplicates.
            return orderedSlide_;
        }
    }

}
