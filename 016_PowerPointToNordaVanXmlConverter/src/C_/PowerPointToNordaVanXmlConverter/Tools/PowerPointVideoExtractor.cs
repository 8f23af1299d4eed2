/*
 * Renders a single shape from a PowerPoint presentation into a video file by driving PowerPoint
 * through COM Interop on a private copy of the deck. ExtractVideo packs its arguments into an
 * ExtractionRequest and hands it to ExportSlideVideo. That method reduces the copy to one visible
 * slide holding only the target shape, resizes the slide to the requested rectangle, optionally
 * exports a PNG mask, and then starts PowerPoint's video export and polls until it finishes. For
 * animated images it also saves the copy and passes it to PackageXmlCleaner.StripTimingNodes,
 * which edits the package XML before the copy is reopened for export.
 */
using AnimationConversion;

using ZendaVik.TelneRex;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    /// <summary>
    /// Every member is static, and each call works on its own presentation copy and its own set of
    /// COM references.
    /// </summary>
    public class PowerPointVideoExtractor
    {
        /// <summary>
        /// Holds the inputs of one export so that ExportSlideVideo takes a single argument; the
        /// internal setters allow only this assembly to assign the quality and mask file name.
        /// </summary>
        internal class ExtractionRequest
        {
            public string OutputPath;
            public string PresentationPath;
            public int SlideIndex;
            public int ShapeId;
            /// <summary>
            /// Null selects the media path, with a media-play effect and the frame rate taken from
            /// the media; non-null selects the animated-image path, which takes its slide duration
            /// and frame size from this object.
            /// </summary>
            public GifImageInfo.ImageInfo AnimatedImage;
            /// <summary>
            /// Rectangle in slide points that becomes the new slide bounds; its Left and Top are
            /// subtracted from the shape position so the rectangle's corner becomes the slide
            /// origin.
            /// </summary>
            public RectangleF ImageRect;
            private int _videoQuality;
            public int VideoQuality { get => _videoQuality; internal set => _videoQuality = value; }
            private string _imageFileName;
            public string ImageFileName { get => _imageFileName; internal set => _imageFileName = value; }
        }
        public PowerPointVideoExtractor() { }
        /// <summary>
        /// Public entry point; maskImageFileName may be null or empty to skip the PNG mask, and
        /// videoQuality is passed unchanged to CreateVideo.
        /// </summary>
        public static void ExtractVideo(string fileName, string presPath, int slideIndex, int shapeId, RectangleF imageRect, string maskImageFileName, int videoQuality, GifImageInfo.ImageInfo gifImageInfo = null)
        {

            ExportSlideVideo(new ExtractionRequest()
            {
                OutputPath = fileName,
                PresentationPath = presPath,
                SlideIndex = slideIndex,
                ShapeId = shapeId,
                ImageRect = new RectangleF(imageRect.Left, imageRect.Top, imageRect.Width, imageRect.Height),
                VideoQuality = videoQuality,
                AnimatedImage = gifImageInfo,
                ImageFileName = maskImageFileName,
            });
        }
        /// <summary>
        /// Does all of the COM work in a fixed order: trim the deck, reset animations, set timing,
        /// resize, optionally export the mask, create the video, wait, then release and close.
        /// </summary>
        internal static void ExportSlideVideo(ExtractionRequest request)
        {
            // Any exception thrown by the steps below is caught at the end and the method returns
            // normally, so the caller gets no result value and no exception.
            try
            {
                // The lambda constructs a new PowerPoint Application; ComServer.Create receives it
                // together with an encoded string, and the result is cast back to Application.
                Microsoft.Office.Interop.PowerPoint.Application pptApp = ComServer.Create(StringTable.ReadEncodedString(2750), () => new Microsoft.Office.Interop.PowerPoint.Application()) as Microsoft.Office.Interop.PowerPoint.Application;
                // Builds the copy's path by dropping the original extension and appending an
                // encoded suffix; because the copy is overwritten, a leftover copy from an earlier
                // run does not block this one.
                string copyPath = Path.ChangeExtension($"{request.PresentationPath}", null) + StringTable.ReadEncodedString(2823);
                File.Copy($"{request.PresentationPath}", copyPath, true);
                // Opens the copy with ReadOnly, Untitled and WithWindow all false, so PowerPoint
                // shows no window and all of the edits below touch only the copy.
                Microsoft.Office.Interop.PowerPoint.Presentation pptPres = pptApp.Presentations.Open(copyPath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
                Microsoft.Office.Interop.PowerPoint.Slides pptSlides = pptPres.Slides;
                Microsoft.Office.Interop.PowerPoint.Slide mainSlide = pptSlides[request.SlideIndex];
                Microsoft.Office.Interop.PowerPoint.Shapes mainSlideShapes = mainSlide.Shapes;
                // Shape collections are 1-based; this index, 0 when no shape has the requested Id,
                // is later used to keep the target while every other shape is deleted.
                int targetShapeIndex = FindShapeIndex(mainSlideShapes, request.ShapeId);
                Microsoft.Office.Interop.PowerPoint.Shape shape = mainSlideShapes[targetShapeIndex];
                // Becomes the slide's AdvanceTime: it stays 0 for media, and for animated images
                // it is set to the animation length in seconds.
                float zenDelayTimeSeconds = 0f;
                List<int> hideShapesIndex = new List<int>();
                // Collects every slide number except the target one, so that the exported video
                // contains only the target slide.
                for (int i = 1; i <= pptSlides.Count; i++)
                {
                    if (i != request.SlideIndex)
                    {
                        hideShapesIndex.Add(i);
                    }
                }

                if (hideShapesIndex.Count > 0)
                {
                    // Sets Hidden on all the collected slides in a single range call instead of
                    // setting it once per slide.
                    pptSlides.Range(hideShapesIndex.ToArray()).SlideShowTransition.Hidden = Microsoft.Office.Core.MsoTriState.msoTrue;
                }

                // Keeps every shape index except the target's, so after the delete the slide holds
                // just the one shape.
                List<int> deleteShapesIndex = new List<int>();
                for (int j = 1; j <= mainSlideShapes.Count; j++)
                {
                    if (targetShapeIndex != j)
                    {
                        deleteShapesIndex.Add(j);
                    }
                }

                if (deleteShapesIndex.Count > 0)
                {
                    // Indices are collected before the single Range delete, so deleting shapes
                    // cannot shift the numbers of shapes that are still waiting to be removed.
                    mainSlideShapes.Range(deleteShapesIndex.ToArray()).Delete();
                }
                Microsoft.Office.Interop.PowerPoint.TimeLine timeLine = mainSlide.TimeLine;
                Microsoft.Office.Interop.PowerPoint.Sequence mainSequence = timeLine.MainSequence;
                Microsoft.Office.Interop.PowerPoint.Sequences interactiveSequences = timeLine.InteractiveSequences;
                // Walks from Count down to 1 because each Delete renumbers the effects after it; a
                // forward loop would skip entries.
                for (int i = mainSequence.Count; i > 0; i--)
                {
                    Microsoft.Office.Interop.PowerPoint.Effect ef = mainSequence[i];
                    ef.Delete();
                    Marshal.ReleaseComObject(ef);
                }
                // Empties every interactive sequence the same way, last effect first, so that no
                // trigger-driven animation plays in the video.
                for (int i = interactiveSequences.Count; i > 0; i--)
                {
                    Microsoft.Office.Interop.PowerPoint.Sequence sq = interactiveSequences[i];
                    for (int j = sq.Count; j > 0; j--)
                    {
                        Microsoft.Office.Interop.PowerPoint.Effect ef = sq[j];
                        ef.Delete();
                        Marshal.ReleaseComObject(ef);
                    }
                    Marshal.ReleaseComObject(sq);
                }
                Marshal.ReleaseComObject(interactiveSequences);
                // Media shapes get one media-play effect set to start with the previous one; the
                // -1 index appends it to the now-empty main sequence.
                if (request.AnimatedImage == null)
                {
                    Marshal.ReleaseComObject(mainSequence.AddEffect(shape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectMediaPlay, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious, -1));
                }
                else
                {
                    // AnimationLength is divided by 1000, which treats it as milliseconds: 2500
                    // gives a 2.5-second slide duration.
                    zenDelayTimeSeconds = request.AnimatedImage.AnimationLength / 1000.0f;
                    // Reads the shape's reflection; if the shape has one, it is made fully opaque
                    // at full size, and any COM error from a shape without reflection support is
                    // ignored.
                    try
                    {
                        Microsoft.Office.Core.ReflectionFormat refObj = shape.Reflection;
                        if (refObj.Type != Microsoft.Office.Core.MsoReflectionType.msoReflectionTypeNone)
                        {
                            refObj.Transparency = 0f;
                            refObj.Size = 100f;
                        }
                        Marshal.FinalReleaseComObject(refObj);
                    }
                    catch
                    {
                    }
                }
                Marshal.ReleaseComObject(mainSequence);
                Marshal.ReleaseComObject(timeLine);

                // With no entry transition and advance-on-time enabled, the slide starts without
                // an effect and ends after AdvanceTime seconds.
                mainSlide.SlideShowTransition.EntryEffect = Microsoft.Office.Interop.PowerPoint.PpEntryEffect.ppEffectNone;
                mainSlide.SlideShowTransition.AdvanceOnTime = Microsoft.Office.Core.MsoTriState.msoTrue;
                mainSlide.SlideShowTransition.AdvanceTime = zenDelayTimeSeconds;

                // The offsets and sizes are captured before the page setup changes and are written
                // back afterwards, which keeps the shape's size and its position relative to
                // ImageRect. For example, a shape at Left 300 with ImageRect.Left 100 ends up at
                // Left 200.
                float shapeLeft = shape.Left - request.ImageRect.Left;
                float shapeTop = shape.Top - request.ImageRect.Top;
                float shapeWidth = shape.Width;
                float shapeHeight = shape.Height;

                // The slide is resized to the ImageRect dimensions, so the video frame covers only
                // that region.
                Microsoft.Office.Interop.PowerPoint.PageSetup pptPageSetup = pptPres.PageSetup;
                pptPageSetup.SlideWidth = request.ImageRect.Width;
                pptPageSetup.SlideHeight = request.ImageRect.Height;

                // The aspect lock is turned off first, so assigning Width does not also change
                // Height before Height is restored on its own.
                shape.LockAspectRatio = Microsoft.Office.Core.MsoTriState.msoFalse;
                shape.Width = shapeWidth;
                shape.Height = shapeHeight;
                shape.Left = shapeLeft;
                shape.Top = shapeTop;
                // The mask is exported only when a file name is given, and the helper rectangle is
                // deleted again before the video is made.
                if (!string.IsNullOrEmpty(request.ImageFileName))
                {
                    // A rectangle with no fill and no line that covers the whole slide, so the
                    // exported mask has the full slide size instead of the shape's own bounds.
                    Microsoft.Office.Interop.PowerPoint.Shape backShape = mainSlideShapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, 0, 0, pptPageSetup.SlideWidth, pptPageSetup.SlideHeight);
                    backShape.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                    backShape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                    int indexCount = mainSlideShapes.Count;
                    int fielIndex = FindShapeIndex(mainSlideShapes, shape.Id);
                    int backIndex = FindShapeIndex(mainSlideShapes, backShape.Id);
                    // The range lists the background rectangle first and the target shape second,
                    // and both are exported together as one image.
                    Microsoft.Office.Interop.PowerPoint.ShapeRange maskShapeRange = mainSlideShapes.Range(new object[] { backIndex, fielIndex });
                    // A scale of 0,0 with ppRelativeToSlide keeps the PNG at slide proportions,
                    // with the shape at its position on the slide.
                    maskShapeRange.Export(request.ImageFileName, Microsoft.Office.Interop.PowerPoint.PpShapeFormat.ppShapeFormatPNG, 0, 0, Microsoft.Office.Interop.PowerPoint.PpExportMode.ppRelativeToSlide);
                    Marshal.ReleaseComObject(maskShapeRange);
                    backShape.Delete();
                    Marshal.ReleaseComObject(backShape);
                }
                // Falls back to 20 frames per second and the ImageRect size; the media or
                // animated-image branch below may change either value.
                int videoFrameRate = 20;
                int shapeFrameWidth = (int)request.ImageRect.Width;
                int shapeFrameHeight = (int)request.ImageRect.Height;
                if (request.AnimatedImage == null)
                {
                    Microsoft.Office.Interop.PowerPoint.MediaFormat mediaFormat = shape.MediaFormat;
                    // For media, the frame rate comes from the embedded video and is truncated to
                    // an int.
                    videoFrameRate = (int)mediaFormat.VideoFrameRate;
                    if (mediaFormat.SampleWidth > 0)
                    {
                        // Averages the rectangle width with the media's native width. The cast
                        // applies to the sum before the integer division: 640 and 1280 give 960. A
                        // non-positive sample width keeps the rectangle width.
                        shapeFrameWidth = (int)(request.ImageRect.Width + mediaFormat.SampleWidth) / 2;
                    }
                    if (mediaFormat.SampleHeight > 0)
                    {
                        shapeFrameHeight = (int)(request.ImageRect.Height + mediaFormat.SampleHeight) / 2;
                    }
                    Marshal.ReleaseComObject(mediaFormat);
                }
                else
                {
                    if (request.AnimatedImage.Width > 0)
                    {
                        // Uses the same averaging with the animated image's own width; for
                        // example, 400 and 200 give 300.
                        shapeFrameWidth = (int)(request.ImageRect.Width + request.AnimatedImage.Width) / 2;
                    }
                    if (request.AnimatedImage.Height > 0)
                    {
                        shapeFrameHeight = (int)(request.ImageRect.Height + request.AnimatedImage.Height) / 2;
                    }
                }
                // Only the height is passed to CreateVideo; GetVerticalResolution scales it down
                // when the frame is larger than 1920x1080.
                int verticalResolution = GetVerticalResolution(shapeFrameWidth, shapeFrameHeight);
                // For animated images the copy is saved and closed so its package file can be
                // edited on disk, and then reopened, so that CreateVideo runs on the edited file.
                if (request.AnimatedImage != null)
                {
                    pptPres.Save();
                    pptPres.Close();
                    // Waits briefly after Close before the file is opened as a zip archive.
                    Thread.Sleep(200);
                    PackageXmlCleaner.StripTimingNodes(copyPath);
                    pptPres = pptApp.Presentations.Open(copyPath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
                }
                // Arguments are UseTimingsAndNarrations true, default slide duration 0, vertical
                // resolution, frames per second and quality; the export runs asynchronously, so
                // the status must be polled.
                pptPres.CreateVideo($"{request.OutputPath}", true, 0, verticalResolution, videoFrameRate, request.VideoQuality);
                bool videoComplete = false;
                // The process name is compared in lower case with an encoded string; on a match,
                // the loop pumps window messages instead of sleeping.
                bool skipKeyboardCheck = Process.GetCurrentProcess().ProcessName.ToLower() == StringTable.ReadEncodedString(2836);
                do
                {
                    if (skipKeyboardCheck)
                    {
                        // The status is read only when PumpMessages removed no messages, so a busy
                        // queue is drained before the next check.
                        if (PumpMessages() == 0)
                        {
                            try
                            {
                                // Any status other than queued or in progress ends the loop,
                                // whether the task succeeded or failed; a COM error while reading
                                // the status leaves the flag false, so polling continues.
                                videoComplete = pptPres.CreateVideoStatus != Microsoft.Office.Interop.PowerPoint.PpMediaTaskStatus.ppMediaTaskStatusQueued && pptPres.CreateVideoStatus != Microsoft.Office.Interop.PowerPoint.PpMediaTaskStatus.ppMediaTaskStatusInProgress;
                            }
                            catch
                            {
                            }
                        }
                    }
                    else
                    {
                        // Polls once per second when no messages are being pumped.
                        Thread.Sleep(1000);
                        try
                        {
                            videoComplete = pptPres.CreateVideoStatus != Microsoft.Office.Interop.PowerPoint.PpMediaTaskStatus.ppMediaTaskStatusQueued && pptPres.CreateVideoStatus != Microsoft.Office.Interop.PowerPoint.PpMediaTaskStatus.ppMediaTaskStatusInProgress;
                        }
                        catch
                        {
                        }
                    }
                } while (!videoComplete);

                Marshal.ReleaseComObject(pptPageSetup);
                Marshal.ReleaseComObject(shape);
                Marshal.ReleaseComObject(mainSlideShapes);
                Marshal.ReleaseComObject(mainSlide);
                Marshal.ReleaseComObject(pptSlides);

                // Marks the copy as unchanged, so Close does not ask to save the edits.
                pptPres.Saved = Microsoft.Office.Core.MsoTriState.msoTrue;
                pptPres.Close();
                Marshal.ReleaseComObject(pptPres);
                Marshal.ReleaseComObject(pptApp);
                pptApp = null;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Removes and dispatches pending thread messages through PeekMessage and returns how many
        /// it took; retrieving a message with code 18 stops the loop, and that message is counted
        /// but not dispatched.
        /// </summary>
        private static int PumpMessages()
        {
            int iCount = 0;
            MessageQueueNative.NativeMessage MsgInfo = new MessageQueueNative.NativeMessage();
            while (MessageQueueNative.PeekMessage(ref MsgInfo, IntPtr.Zero, 0, 0, MessageQueueNative.PeekMessageOptions.Remove))
            {
                iCount += 1;
                // This message is counted but not translated or dispatched, and no later message
                // is taken in this call.
                if (MsgInfo.Message == 18)
                {
                    break;
                }
                MessageQueueNative.TranslateMessage(ref MsgInfo);
                int i = MessageQueueNative.DispatchMessage(ref MsgInfo);
            }
            return iCount;
        }
        /// <summary>
        /// Searches from the last shape to the first and releases each Shape wrapper as soon as its
        /// Id has been read, so no reference is held after the search.
        /// </summary>
        private static int FindShapeIndex(Microsoft.Office.Interop.PowerPoint.Shapes shapes, int id)
        {
            for (int i = shapes.Count; i > 0; i--)
            {
                Microsoft.Office.Interop.PowerPoint.Shape sh = shapes[i];
                if (sh.Id == id)
                {
                    Marshal.ReleaseComObject(sh);
                    return i;
                }
                Marshal.ReleaseComObject(sh);
            }
            // Returns 0 when no shape on the slide has the given Id.
            return 0;
        }
        /// <summary>
        /// Fits width by height inside 1920x1080 while keeping the aspect ratio, and returns only
        /// the resulting height; sizes that already fit are returned unchanged, for example 800x600
        /// gives 600.
        /// </summary>
        private static int GetVerticalResolution(int width, int height)
        {
            float maxWidth = 1920;
            float maxHeight = 1080;
            double scale = 0;
            // The scale is fitted to the width first and then to the height if still needed:
            // 3840x2160 scales by 0.5 to 1080, and 1000x2000 starts at 1.92, which is too tall, so
            // it becomes 0.54 and the height becomes 1080.
            if (height > maxHeight || width > maxWidth)
            {
                scale = maxWidth / width;
                if (height * scale > maxHeight)
                {
                    scale = maxHeight / height;
                }
                width = (int)(scale * width);
                height = (int)(scale * height);
            }
            // The truncated width is computed but not returned; only the height reaches the
            // caller.
            return height;
        }
    }
}
namespace AnimationConversion
{
    /// <summary>
    /// Edits the XML parts inside an Open XML package (a zip archive) in place, without PowerPoint.
    /// </summary>
    internal class PackageXmlCleaner
    {
        public PackageXmlCleaner()
        {
        }

        /// <summary>
        /// Removes every node matched by an encoded XPath query from the package entries whose
        /// names match an encoded prefix and suffix; any exception, such as a locked file, is
        /// caught and nothing is reported.
        /// </summary>
        public static void StripTimingNodes(string filePath)
        {
            try
            {
                // Update mode lets each entry be read and then rewritten inside the same archive,
                // which is saved when the using block disposes it.
                using (ZipArchive archive = ZipFile.Open(filePath, ZipArchiveMode.Update))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        // Only entries whose full name starts with the encoded prefix and ends
                        // with the encoded suffix are parsed.
                        if (entry.FullName.StartsWith(StringTable.ReadEncodedString(1623)))
                        {
                            if (entry.FullName.EndsWith(StringTable.ReadEncodedString(995)))
                            {
                                XmlDocument xmlDocument = new XmlDocument();
                                using (Stream stream = entry.Open())
                                {
                                    xmlDocument.Load(stream);
                                } 
                                XmlNamespaceManager nsManager = new XmlNamespaceManager(xmlDocument.NameTable);
                                // The XPath query below uses a namespace prefix, which must be
                                // registered here for SelectNodes to resolve it.
                                nsManager.AddNamespace(StringTable.ReadEncodedString(2853), StringTable.ReadEncodedString(2856));
                                XmlNodeList audios = xmlDocument.SelectNodes(StringTable.ReadEncodedString(2963), nsManager);
                                if (audios != null && audios.Count > 0)
                                {
                                    // Removes the matches last to first, and the null-conditional
                                    // skips any node without a parent.
                                    for (int i = audios.Count - 1; i >= 0; i--)
                                    {
                                        XmlNode audioNode = audios[i];
                                        audioNode.ParentNode?.RemoveChild(audioNode);
                                    } 
                                    // The entry is rewritten only if something was removed;
                                    // truncating to zero first keeps old bytes from remaining
                                    // after a shorter document.
                                    using (Stream stream = entry.Open())
                                    {
                                        stream.SetLength(0);
                                        xmlDocument.Save(stream);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
    /// <summary>
    /// Holds fixed node names and key strings as compile-time constants, which the compiler copies
    /// into every place that uses them.
    /// </summary>
    internal class ConverterMarkers
    {
        public const string SlideNodeName = "Slide";
        public const string TimingNodeName = "TIMING";
        public const string NarratedVideoPathKey = "ZENNARRATEDVIDEOPATH";
        public const string VideoNarrationPosKey = "VIDEONARRATIONPOS";
        public const string WebContentName = "WebContent";
        public const string YouTubeName = "YouTube";
        public const string GroupedShapeKey = "DOPCONVERTERGROUPEDSHAPE";

        public ConverterMarkers()
        {
        }
    }
}
