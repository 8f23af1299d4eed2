/*
 * Converts one PowerPoint slide into a Flash XML description by calling FlashXMLDocWriter methods
 * in timeline order, so the order of calls in CreateFlashXMLFile is the frame and depth order of
 * the resulting movie. It also prepares helper media that CreateFlashXMLFile relies on:
 * ConvertNarratedVideoToSWF produces the narration SWF path that AddVideoNarrationToSlide later
 * places, and GifToSwf retargets a shape to a converted SWF. Shared state lives in inherited
 * fields such as m_sNarratedSwfVideoPath, sVideoNarrationPosDetails and the automation objects
 * attached and released by AttachTempPPtoShapeObject and DetachTempPPTFromShapeObject, which must
 * be called in that order.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using ATL_VideoProcessor;
using System.Text.RegularExpressions;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using ZendaVik.PowerFlashPointSdk.Common;
using ZendaVik.FlashLib.FlashConverter;
using ZendaVik.Utils.Xml;

namespace ZendaVik.PowerFlashPointSdk.PowerPointToXmlConverter
{
    public partial class PPTtoXMLConversion : PowerPointToXMLConverterGlobalObjects
    {
        /// <summary>
        /// Writes the narration sprite only when ConvertNarratedVideoToSWF has set
        /// m_sNarratedSwfVideoPath; otherwise it adds nothing to the writer.
        /// </summary>
        public void AddVideoNarrationToSlide(ref FlashXMLDocWriter theFlashXMLWriter_in)
        {
            if (m_sNarratedSwfVideoPath != null)
            {
                string sID = "NarratedClip_NarratedVideo";
                string sName = "MovieObj";

                // The stored path is wrapped in double quotes for the external converter, so the
                // quotes are stripped here before the path is written as an external sprite
                // source.
                theFlashXMLWriter_in.AddExtSpriteNode(sID, m_sNarratedSwfVideoPath.Replace("\"", ""));
                theFlashXMLWriter_in.AddSpriteNode("NarratedClip");

                theFlashXMLWriter_in.AddPlaceObjectNode(sID, sName, "1", "Sprite", false);

                // On load the clip stops and registers itself as
                // _global.NarratedClip_NarratedVideo; the following handlers stop it on its last
                // frame and restart it from frame 1 when released.
                theFlashXMLWriter_in.AddSpriteScriptNode("onClipEvent(load){this.stop();_global." + sID + " = this;}", false);

                theFlashXMLWriter_in.AddSpriteScriptNode("onClipEvent(enterFrame){" +
                                                         "if(this._currentframe == this._totalframes){this.stop();} ", false);
                theFlashXMLWriter_in.AddSpriteScriptNode("onClipEvent(release){this.gotoAndPlay(1);this.bPlaying = true;}", false);
                theFlashXMLWriter_in.AddPlaceObjectNode(sID, "narratedVideo", "100", "Sprite", true);

                string[] split;
                // Position fields are pipe separated with the left offset at index 1 and the top
                // at index 2, so the string needs at least three fields or GetValue throws.
                if (sVideoNarrationPosDetails != string.Empty)
                {
                    split = null; // clear the old one
                    split = sVideoNarrationPosDetails.Split("|".ToCharArray());
                    split = System.Text.RegularExpressions.Regex.Split(sVideoNarrationPosDetails, System.Text.RegularExpressions.Regex.Escape("|"));
                    // For example "a|120.4|300|320|240" gives a translate of (120, 300);
                    // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
                    // neighbour.
                    double dleftPos = double.Parse(split.GetValue(1).ToString());
                    double dTopPos = double.Parse(split.GetValue(2).ToString());

                    theFlashXMLWriter_in.AddTranslateNode(System.Convert.ToInt32(dleftPos), System.Convert.ToInt32(dTopPos), true);
                }
                else
                {
                    // With no stored position details the narration is placed at a fixed offset of
                    // 5 across and 400 down.
                    theFlashXMLWriter_in.AddTranslateNode(5, 400, true);
                }

                string sScriptFuntion = "";
                sScriptFuntion = "_global.g_pfpGetVideoNarrationMovie(narratedVideo);";
                // The global helper receives the clip placed above under the name narratedVideo,
                // so this script must come after that placement.
                theFlashXMLWriter_in.AddScriptNode(sScriptFuntion, true);
            }
        }

        /// <summary>
        /// Each Add call appends to the timeline, so moving a call changes which frame or depth the
        /// content lands on; only 1 is returned, while any non-numeric movie setting makes a Parse
        /// call throw before anything is saved.
        /// </summary>
        public int CreateFlashXMLFile(ATL_PPTAutomation.SlideMgmtClass theSlideObject, string sSlideXMLFileName_in)
        {
            FlashXMLDocWriter theFlashXMLWriter = new FlashXMLDocWriter();

            MovieAttributes theMovieAttributes = new MovieAttributes();
            // Only the frame rate is parsed with the invariant culture; width, height, version,
            // compression flag and JPEG quality use the current culture and must parse or this
            // throws.
            theMovieAttributes.SetAttributes(0, 0,
                                     int.Parse(m_sMovieWidth),
                                     int.Parse(m_sMovieHeight),
                                     float.Parse(m_sMovieFrameRate, System.Globalization.CultureInfo.InvariantCulture),
                                     byte.Parse(m_sMovieVersion),
                                     bool.Parse(m_sMovieCompressed),
                                     int.Parse(m_sJpegCompression));

            theFlashXMLWriter.CreateMovieHeaderNode(theMovieAttributes);

            // In single-SWF-per-slide mode each slide carries its own preloader, fonts and sound
            // support; otherwise those come from the containing movie and transitions are handled
            // further down.
            if(m_bCreateSingleSWFPerSlide)
            {
                // Lets Add an Preloader in the movie.
                AddPreloader(ref theFlashXMLWriter, "SlidePreloaderID", "0");
            }

            theFlashXMLWriter.AddBackgroundNode((int)m_clrMovieBackgroundColor.R, (int)m_clrMovieBackgroundColor.G, (int)m_clrMovieBackgroundColor.B);

            // Create Background object and add Background as smallest element to the movie
            if (m_followMasterBg == 0 || m_bCreateSingleSWFPerSlide)
                AddAndPlaceBackground(ref theFlashXMLWriter);

            // Create Background Button and add it to the movie - to support link from background shape on basic version
            if (m_bShowBgButton)
                AddAndPlaceBackgroundButton(ref theFlashXMLWriter);

            // The logo depth is placed 1000 above the shape count so that it sits over every slide
            // shape.
            if (demoVersion)
                AddAndPlaceFreeLogoToSlide(ref theFlashXMLWriter, (int)theSlideObject.SlideWidth,
                                                (int)theSlideObject.SlideHeight, m_iTotalShapesCount + 1000);
                                                // Assuming that the Logo object depth will increase little

            theFlashXMLWriter.AddScriptNode("fscommand(\"clrWebobj\",\" \");", true);

            if (m_bCreateSingleSWFPerSlide)
            {
                AddExtSpriteTagForFont(ref theFlashXMLWriter);
            }

            AddSoundTagForAllInsertedSound(ref theFlashXMLWriter);

            if (m_bCreateSingleSWFPerSlide)
            {
                AddSoundSupportingObjectAndScriptForSingleSWFPerSlide(ref theFlashXMLWriter);
            }

            // The TransWait sprite is only defined here; it is placed and shown later, once the
            // shapes and narration are on the stage.
            if (!m_bCreateSingleSWFPerSlide && m_bTransitionApplied && includeSlideTransition)
            {
                // tag for the external sprite for the TransWait.swf
                string sHighResolutionDimension = pfpTargetFolder + "Templates\\TransWait.swf";
                theFlashXMLWriter.AddExtSpriteNode("TransWaitID", sHighResolutionDimension);
            }
            // The External Sprite tag for the Miscellaneous objects like Background button, soundcontrol button and backgroundsound shapes are added here.
            switch (m_iShapeTagType)
            {
                // Tag type 1 uses external sprites and 2 uses shape tags; any other value adds
                // neither.
                case 1:
                    AddExtSpriteTagsForShapes(ref theFlashXMLWriter);
                    break;
                case 2:
                    AddShapeTag(ref theFlashXMLWriter);
                    break;
            }

            // Current slide height and width will be required for the Audio button
            m_fSlideWidth = theSlideObject.SlideWidth;
            m_fSlideHeight = theSlideObject.SlideHeight;

            // The External Sprite tag for the shape objects like Picture, OLE Objects, chart etc.. are added here
            AddPlaceTags(ref theFlashXMLWriter);

            // Narration is added after AddPlaceTags, so its depth-100 placement follows the shape
            // placements in the timeline.
            if (m_bVideoNarratedSlide)
            {
                AddVideoNarrationToSlide(ref theFlashXMLWriter);
            }


            // Stop the background sound when some animations are applied to the objects.
            if(!m_bCreateSingleSWFPerSlide)
                AddScriptForStoppingSounds(ref theFlashXMLWriter);


            // Only executed when transition is applied for this particular slide
            if (!m_bCreateSingleSWFPerSlide && m_bTransitionApplied && includeSlideTransition)
            {
                // The External Sprite tag for the Transtion Layr for the Slide Transition
                theFlashXMLWriter.AddPlaceObjectNode("TransWaitID", "3", "Sprite", true);
                theFlashXMLWriter.AddShowFrameNode(1, true);
            }

            // If these is a previous slide -- we need to remove it from the stage

            if (!m_bCreateSingleSWFPerSlide && m_iCurrentSlideNumber > 1)
            {
                string sScriptString = "";
                // For example on slide 3 this builds
                // "_parent._parent._parent._parent.Slide2.sld.Slide2.removeMovieClip();", removing
                // the previous slide's clip four levels up.
                int iSlideNumber = m_iCurrentSlideNumber - 1;

                sScriptString = "_parent._parent._parent._parent." + "Slide" + iSlideNumber + ".sld." + "Slide" + iSlideNumber + ".removeMovieClip();";
                theFlashXMLWriter.AddScriptNode(sScriptString, true);
                theFlashXMLWriter.AddShowFrameNode(1, true);
            }

            // Clears every interval from _global.timerIndex down to 0 left by the previous slide,
            // or creates an empty timer array with index -1 on the first slide.
            string sTemp = "if(_global.timers != undefined ){ for(; _global.timerIndex >= 0 ; _global.timerIndex-- ){" +
				"clearInterval( _global.timers[ _global.timerIndex ] );}";
            sTemp += "}else{_global.timers = new Array();_global.timerIndex = -1;}";

            theFlashXMLWriter.AddScriptNode(sTemp, true);
            // ToLower turns the .NET "True"/"False" text into the ActionScript literals true and
            // false.
            theFlashXMLWriter.AddScriptNode("_global.bAutoPlay=" + m_bAutoAdvance.ToString(System.Globalization.CultureInfo.InvariantCulture).ToLower() + ";", true);
            theFlashXMLWriter.AddScriptNode("_global.slideLoaded=true;", true);
            theFlashXMLWriter.AddScriptNode("_global.currentSlideIndex =" + theSlideObject.CurrentSlide + ";", true);
            theFlashXMLWriter.AddScriptNode("_global.noAnimations = 0;", true);
            theFlashXMLWriter.AddScriptNode("_global.bClickedForNextSlide=false;", true);

            // Custom Actions: Adding custom static script and custom dynamic script. This need to be added before adding animation related tags to slide.
            // Check if slide is having custom event script or not.
            string slideFlag = theSlideObject.get_TagValue("PQP_SLIDE");

            // bool.ToString yields "True", so the tag must hold exactly that casing for the custom
            // scripts to be added; null or empty script tags are skipped.
            if (slideFlag == true.ToString(System.Globalization.CultureInfo.InvariantCulture)) //return value is in string, true or false
            {
                string staticCode = theSlideObject.get_TagValue("PQP_STATIC_SCRIPT");

                if (staticCode != null && 0 < staticCode.Length)
                {
                    theFlashXMLWriter.AddScriptNode(staticCode, true);
                }

                string dynamicCode = theSlideObject.get_TagValue("PQP_DYNAMIC_SCRIPT");

                if (dynamicCode != null && 0 < dynamicCode.Length)
                {
                    theFlashXMLWriter.AddScriptNode(dynamicCode, true);
                }
            }

            theFlashXMLWriter.AddShowFrameNode(1, true);

            // Slide Constitution: SlideContainer->[Slide(stop)->AnimationTags->delay->AnimationTags->delay..]
            // If the slide is plain slide then only stop the slide and execute the script.
            if (m_customAnimationBehavior != enumCustomAnimationBehavior.Static)
            {
                // Custom animations write their own frames; the two branches below are used only
                // for static slides.
                ReadMainSequanceAndAddTagsForCustomAnimations(ref theFlashXMLWriter, theSlideObject.CurrentSlide);
            }
            else if (m_bAutoAdvance) 
            {
                // The hold time is frame rate times whole seconds, for example "12" and 5.7
                // seconds give 12 * 5 = 60 frames; here the frame rate text must be an integer or
                // int.Parse throws.
                theFlashXMLWriter.AddShowFrameNode(int.Parse(m_sMovieFrameRate) * ((int)m_fSlideAutoAdvaceTime), true);
            }
            else
            {
                theFlashXMLWriter.AddScriptNode("stop();", true);
                theFlashXMLWriter.AddShowFrameNode(1, true);
            }

            // If this is the last slide then just stop here
            if( theSlideObject.CurrentSlide == theSlideObject.TotalSlidesCount && !m_bAutoAdvance)
            {
                // On the last slide without auto advance an extra stop frame keeps playback from
                // reaching the navigation script below.
                theFlashXMLWriter.AddScriptNode("stop();", true);
                theFlashXMLWriter.AddShowFrameNode(1, true);
            }

            theFlashXMLWriter.AddScriptNode("_global.EndOfSlide(true);", true);
            theFlashXMLWriter.AddScriptNode("if ( _global.bAutoPlay == false) { stop();  }" +
                                            "_global.bAnimStoped = false;", true);
            theFlashXMLWriter.AddShowFrameNode(1, true);

            // Looping back lands on frame 2 by default, or on frame 1 when the first slide has a
            // transition so that transition plays again.
            int jumpDestination = 2;
            if(transitionAppliedForFirstSlide)
                jumpDestination = 1;

            // The navigation script restarts a two-frame parent at frame 1, loops from the last
            // frame to jumpDestination, and otherwise advances one frame.
            if (m_bCreateSingleSWFPerSlide)
            {
                if (m_bAutoAdvance)
                {
                    // The parent here is the slide's own container; the manual variant also resets
                    // _global.btnClicked before advancing.
                    theFlashXMLWriter.AddScriptNode("if( _parent._totalframes == 2 ){ _parent.gotoAndPlay(1); } else if(_parent._currentframe == _parent._totalframes ){_parent.gotoAndPlay(" + jumpDestination + ");}else{_parent.nextFrame();}", true);
                }
                else
                {
                    // Added btnClicked in the next and previous button.
                    theFlashXMLWriter.AddScriptNode("if( _parent._totalframes == 2 ){ _parent.gotoAndPlay(1); } else if(_parent._currentframe == _parent._totalframes ){_parent.gotoAndPlay(" + jumpDestination + ");}else{_global.btnClicked = false;_parent.nextFrame();}", true);
                }
            }
            else
            {
                if (m_bAutoAdvance)
                {
                    // In the combined movie the target is four levels up, and it only advances
                    // when NoSlidesLoaded reaches its current frame; otherwise it sets
                    // _global.bClickedForNextSlide so the move can happen once the slide loads.
                    theFlashXMLWriter.AddScriptNode("if( _parent._parent._parent._parent._totalframes == 2 ){ _parent._parent._parent._parent.gotoAndPlay(1); } else if(_parent._parent._parent._parent._currentframe == _parent._parent._parent._parent._totalframes ){_parent._parent._parent._parent.gotoAndPlay(" + jumpDestination + ");}else if(_parent._parent._parent._parent.NoSlidesLoaded >= _parent._parent._parent._parent._currentframe){_parent._parent._parent._parent.nextFrame();}else{_global.bClickedForNextSlide=true;}", true);
                }
                else
                {
                    // Added btnClicked in the next and previous button.
                    theFlashXMLWriter.AddScriptNode("if( _parent._parent._parent._parent._totalframes == 2 ){ _parent._parent._parent._parent.gotoAndPlay(1); } else if(_parent._parent._parent._parent._currentframe == _parent._parent._parent._parent._totalframes ){_parent._parent._parent._parent.gotoAndPlay(" + jumpDestination + ");}else if(_parent._parent._parent._parent.NoSlidesLoaded >= _parent._parent._parent._parent._currentframe){_global.btnClicked = false;_parent._parent._parent._parent.nextFrame();}else{_global.bClickedForNextSlide=true;}", true);
                }
            }

            theFlashXMLWriter.AddShowFrameNode(1, true);

            // Stop the slide when transition is applied to the next slide
            if (HasNextSlideTransition(m_iCurrentSlide))
            {
                // When the next slide has a transition this extra frame halts playback after the
                // navigation frame.
                theFlashXMLWriter.AddScriptNode("stop();", true);
                theFlashXMLWriter.AddShowFrameNode(1, true);
            }

            // The file is written only after every node has been added, so an exception earlier
            // leaves no XML file for this slide.
            theFlashXMLWriter.SaveDocument(sSlideXMLFileName_in);

            return 1;
        }

        /// <summary>
        /// Application.DoEvents after the callback processes pending window messages while the
        /// conversion keeps the calling thread busy.
        /// </summary>
        private void CallElementProcessingEvent(string message)
        {
            if (a != null)
            {
                a(message);
                System.Windows.Forms.Application.DoEvents();
            }
        }

        private void CallShapeProcessingEvent(int index)
        {
            if (b != null)
            {
                b(index);
            }
        }

        /// <summary>
        /// Only sets stopConversion; the conversion loop has to check the flag for it to take
        /// effect.
        /// </summary>
        public void StopConversion()
        {
            stopConversion = true;
        }

        /// <summary>
        /// Returns -1 whenever the address is null, empty, has no comma, names an unknown target,
        /// or its slide lookup fails.
        /// </summary>
        private int GetSldIndexFromHyperlinkSubAddress(string hyperlinkSubAddress, int iSldIndex, int isldCount)
        {
            // This will be sent by composer as "-1,PREV"
            // This will be picked up by AC and saved in as "-1,256"
            int iHyperlinkPageNumber = -1;
            if (hyperlinkSubAddress != null && hyperlinkSubAddress != "")
            {
                string sHyperlinkSubAddress = hyperlinkSubAddress;
                // For example "-1,NEXT" with iSldIndex 4 gives 5, "-1,PREV" gives 3, "-1,FIRST"
                // gives 1 and "-1,LAST" gives isldCount.
                string[] theHyperlinkData = sHyperlinkSubAddress.Split(new Char[] { ',' });
                if (theHyperlinkData.Length > 1)
                {
                    if (theHyperlinkData[0] == "-1") // This is storyline...all slide navigation is done here
                    {
                        string sTarget = theHyperlinkData[theHyperlinkData.Length - 1];
                        // The last comma-separated part is the target, so a numeric target such as
                        // "256" matches no case and leaves -1.
                        switch (sTarget)
                        {
                            case "NEXT":
                                iHyperlinkPageNumber = iSldIndex + 1;
                                break;
                            case "PREV":
                                iHyperlinkPageNumber = iSldIndex - 1;
                                break;
                            case "FIRST":
                                iHyperlinkPageNumber = 1;
                                break;
                            case "LAST":
                                iHyperlinkPageNumber = isldCount;
                                break;
                            default:
                                break;
                        }
                    }
                    else // This section now handles slide hyperlinks
                    {
                        // A first part other than "-1" is read as a slide ID and looked up through
                        // a new automation instance; a parse error or failed lookup is swallowed,
                        // keeping -1.
                        try
                        {
                            ATL_PPTAutomation.ISlideMgmt theSlideObject;
                            theSlideObject = new ATL_PPTAutomation.SlideMgmtClass();
                            theSlideObject.StartAutomation();
                            iHyperlinkPageNumber = theSlideObject.get_SlideIndexFromSlideID(int.Parse(theHyperlinkData[0]));
                        }
                        catch { }
                    }
                }
            }

            return iHyperlinkPageNumber;
        }

        /// <summary>
        /// Returns 0 only when a SWF of more than one byte was written, updating the shape to point
        /// at it as Flash content; otherwise returns 100 and leaves the shape unchanged.
        /// </summary>
        public int GifToSwf(string sGifPath, ref ShapeInfo theShapeInfo_in)
        {
            int result = 100;
            // The output is named after the shape ID inside the published files folder, so
            // converting the same shape twice reuses this path.
            string sSwfPath = m_sPublishedFilesPath + "\\" + theShapeInfo_in.shapeID + ".swf";

            if (File.Exists(sGifPath))
            {
                float fimageHeight = float.Parse(theShapeInfo_in.Height, System.Globalization.CultureInfo.InvariantCulture);
                float fimageWidth = float.Parse(theShapeInfo_in.Width, System.Globalization.CultureInfo.InvariantCulture);
                float frotation = theShapeInfo_in.rotationAngle;
                float frameRate = 30;
                // Conversion errors are ignored here because success is judged by the output file
                // check that follows.
                try
                {
                    GifSupport.myDLL.GifToSwfConvertion(sGifPath, sSwfPath, fimageWidth, fimageHeight, frotation, frameRate);
                }
                catch (System.Exception)
                {
                    // Do nothing!
                }
                if (File.Exists(sSwfPath))
                {
                    FileInfo theFileInfo = new FileInfo(sSwfPath);
                    // A zero- or one-byte file is treated as a failed conversion.
                    if (theFileInfo.Length > 1)
                    {
                        theShapeInfo_in.gifFilePath = sGifPath;
                        theShapeInfo_in.gifSwfPath = sSwfPath;
                        theShapeInfo_in.oleFormatProgID = "ShockwaveFlash";
                        result = 0;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Both automation objects are created only while theShapeObject is null, so repeated calls
        /// reuse the attached presentation until DetachTempPPTFromShapeObject clears it.
        /// </summary>
        public void AttachTempPPtoShapeObject()
        {
            if (theShapeObject == null)
            {
                // For version 12 and above the path is set to Modified.pptx in the temp publish
                // folder and also attached through the PPTX object; for older versions the path
                // already stored in the field is used.
                if (m_iPowerPointVersion >= 12)
                {
                    m_sPresNameInTheTempPublish = m_sPFPTempFolder + "Temp\\Publish\\" + "Modified" + ".pptx";
                    thePPTXShapeObject = new ATL_PPTXAutomation.ShapeMgmtClass();
                    thePPTXShapeObject.StartAutomation();
                    thePPTXShapeObject.AttachPresentation(m_sPresNameInTheTempPublish); // Attaching modified presentation
                }
                theShapeObject = new ATL_PPTAutomation.ShapeMgmtClass();
                theShapeObject.StartAutomation();
                theShapeObject.AttachPresentation(m_sPresNameInTheTempPublish); // Attaching modified presentation
            }
        }

        /// <summary>
        /// Must follow AttachTempPPtoShapeObject, since theShapeObject is dereferenced without a
        /// null check; nulling the fields lets the next attach create fresh objects.
        /// </summary>
        public void DetachTempPPTFromShapeObject()
        {
            theShapeObject.DetachPresentation();
            theShapeObject = null;
            if (m_iPowerPointVersion >= 12)
            {
                thePPTXShapeObject.DetachPresentation();
                thePPTXShapeObject = null;
            }
        }

        /// <summary>
        /// Only ever returns 100; its effect is setting m_sNarratedSwfVideoPath and asking the
        /// converter to write that SWF.
        /// </summary>
        public int ConvertNarratedVideoToSWF(string sFilePath_in)
        {
            int result = 100;
            // Paths of three characters or fewer are skipped, leaving m_sNarratedSwfVideoPath as
            // it was.
            if (sFilePath_in != null && sFilePath_in.Length > 3)
            {
                string fileExt = Path.GetExtension(sFilePath_in);
                string acceptedExts = ".mpg .avi .wmv .mp4 .mpeg";
                // The extension is matched as a substring of this space-separated list, so ".wmv"
                // or ".mp4" pass.
                if (acceptedExts.Contains(fileExt))
                {
                    ATL_VideoProcessor.ConversionClass spTargetVideoPath = new ConversionClass();
                    spTargetVideoPath.SourcePath = "\"" + sFilePath_in + "\"";
                    // Source and target are quoted for the command line; AddVideoNarrationToSlide
                    // strips these quotes before use.
                    m_sNarratedSwfVideoPath = "\"" + m_sPFPTempFolder + "Temp\\" + Path.GetFileName(sFilePath_in) + ".swf\"";
                    spTargetVideoPath.TargetPath = m_sNarratedSwfVideoPath;
                    string ffmpegPath = pfpTargetFolder + "SupportFiles\\ffmpeg.exe";
                    spTargetVideoPath.ConverterEnginePath = ffmpegPath;
                    spTargetVideoPath.VideoQuality = 0;
                    // Quality stays 0 unless the settings report a JPEG quality of exactly 100;
                    // missing or unparsable settings are ignored.
                    try
                    {
                        if (settingsDoc != null)
                        {
                            int iTempVideoQuality = int.Parse(settingsDoc.GetJpegQuality());
                            if (iTempVideoQuality == 100)
                            {
                                spTargetVideoPath.VideoQuality = iTempVideoQuality;
                            }
                        }
                    }
                    catch { }
                    string narrationSize = string.Empty;
                    if (sVideoNarrationPosDetails != string.Empty)
                    {
                        string[] split;
                        split = sVideoNarrationPosDetails.Split("|".ToCharArray());
                        split = System.Text.RegularExpressions.Regex.Split(sVideoNarrationPosDetails, System.Text.RegularExpressions.Regex.Escape("|"));
                        // Width and height come from indexes 3 and 4 of the same pipe-separated
                        // details used for position, for example "320" and "240" give "320x240".
                        double width = double.Parse(split.GetValue(3).ToString());
                        double height = double.Parse(split.GetValue(4).ToString());
                        narrationSize = width.ToString(System.Globalization.CultureInfo.InvariantCulture) + "x" + height.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        // Without stored details the video is sized to 176x144.
                        narrationSize = "176x144";
                    }
                    spTargetVideoPath.VideoSize = narrationSize;
                    spTargetVideoPath.ConvertToSWF();
                }
            }

            return result;
        }
    }
}
