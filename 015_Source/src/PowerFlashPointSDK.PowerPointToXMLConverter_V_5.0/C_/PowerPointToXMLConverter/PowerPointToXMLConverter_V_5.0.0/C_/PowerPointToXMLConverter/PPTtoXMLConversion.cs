/*
 * Writes the Flash XML for the current slide's shapes, sounds and custom-animation helpers. For
 * each shape in m_shapeInfoList, AddPlaceTags builds the paragraph sprites, declares and places
 * the shape sprite, and attaches ActionScript for hyperlinks, web or YouTube content, score boxes,
 * embedded SWF scaling and media sound. The other methods add a script that stops sounds from
 * other slides, read narration timings from a slide tag, and insert sound-effect supporter sprites
 * and delay controller sprites at fresh depths. Shared state drives all of them. m_iCurrentSlide
 * selects the slide, m_iPowerPointVersion picks the pre-12 or 2007 sound manager,
 * m_iMaxDepthofCurentSlide hands out depths, and stopConversion ends loops early.
 */
using System;
using System.IO;
using System.Globalization;
using System.Runtime.InteropServices;

using ZendaVik.Utils.XML;
using ZendaVik.FlashLib.FlashConverter;
using ZendaVik.Utils.GeneralFunctions;
using ZendaVik.Utils.ErrorTracker;

using ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip;
using ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip2007;
using ZendaVik.PowerFlashPointSDK.PFPXmlGenerator;
using ZendaVik.PowerFlashPointSDK.PFPGeneralFunctions;
using ZendaVik.FlashLib.SwfScoutSupporter;
using IMAGELIBLib;
using MsoShapeType = Microsoft.Office.Core.MsoShapeType;
using PpPlaceholderType = Microsoft.Office.Interop.PowerPoint.PpPlaceholderType;
using MsoTextOrientation = ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter.TextFrameOritation;

namespace ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter
{
    /// <summary>
    /// Converter component
    /// </summary>
    public partial class PPTtoXMLConversion : PowerPointToXMLConverterGlobalObjects
    {

        #region add place tags

        /// <summary>
        /// Add place tags for all the shape in the shapelist.
        /// This function is called at the time of creating FLASH file.
        /// </summary>
        public void AddPlaceTags(ref FlashXMLDocWriter theFlashXMLWriter_in)
        {


            ShapeInfo oneShapeInfo = new ShapeInfo();
            int iShapesCount = 0;
            string sSpriteID = "";
            string sSpriteNodeXMLID = "";
            // Reset to true at the end of every iteration. It is cleared only for a
            // custom-animated shape whose first custom animation is an entrance, and that skips
            // this method's placement, hyperlink scripts and plain paragraph sprites for that
            // shape.
            bool bInsideOfGroupAnim = true;
            bool bIsSWFMovieShape = false;
            iShapesCount = m_shapeInfoList.Count;
            // k is 1-based because it is reported to CallShapeProcessingEvent, and the list is
            // read at k - 1. stopConversion is tested before each shape, so cancelling stops
            // before the next shape starts.
            for (int k = 1; k <= iShapesCount && stopConversion == false; k++)
            {
                CallShapeProcessingEvent(k);
                oneShapeInfo = (ShapeInfo)m_shapeInfoList.GetByIndex(k - 1);
                CallElementProcessingEvent("Processing shape " + oneShapeInfo.shapeID);

                if ("" == oneShapeInfo.shapeXMLID || oneShapeInfo.shapeXMLID == null)
                {
                    sSpriteNodeXMLID = "Slide" + m_iCurrentSlide + "_shp" + oneShapeInfo.shapeID; 
                }
                else
                {
                   sSpriteNodeXMLID = oneShapeInfo.shapeXMLID;
                }
                bool youtubeMovie = false;
                // A ShockwaveFlash OLE shape counts as a YouTube movie only when
                // IsItYouTubeMovieURL accepts its flashMoviePath. Web content shapes are always
                // treated as YouTube movies.
                if (oneShapeInfo.oleFormatProgID != null && oneShapeInfo.oleFormatProgID.Contains("ShockwaveFlash"))
                {
                    youtubeMovie = IsItYouTubeMovieURL(oneShapeInfo.flashMoviePath);
                }

                if (oneShapeInfo.webContent == "true")
                {
                    youtubeMovie = true;
                }

                ShapeParagraphsManip oShapeParagraphsManip = new ShapeParagraphsManip();
                oShapeParagraphsManip.CreateShapeParagraphsXML();
                customAnimDocReader.SlideIndex = m_iCurrentSlide;

                // Paragraph sprites are built only for PowerPoint versions below 12, or for shapes
                // with neither non-ASCII contents nor WordArt. Letter- or word-level animation,
                // rotation or vertical text selects the word-by-word builder. Group shapes skip
                // the plain builder but not the word-by-word one.
                if (m_iPowerPointVersion < 12 || (oneShapeInfo.IsNonAsciiCOntents == 0 && oneShapeInfo.IsWordArtApplied == 0))
                    {
                        if (customAnimDocReader.DoesThisShapeContainsLetterByLetterOrWordByWordCustomAnimation(int.Parse(oneShapeInfo.shapeID)))
                        {
                            AddSpriteForParagraphsInThisShapeByWordByWord(oneShapeInfo, ref theFlashXMLWriter_in, ref oShapeParagraphsManip);
                        }
                        else
                        {
                            if (oneShapeInfo.shapeType != ((int)MsoShapeType.msoGroup).ToString())
                            {
                                if (oneShapeInfo.rotationAngle != 0 || oneShapeInfo.textOrientation == (int)MsoTextOrientation.msoTextOrientationDownward || oneShapeInfo.textOrientation == (int)MsoTextOrientation.msoTextOrientationVerticalFarEast
                                     || oneShapeInfo.textOrientation == (int)MsoTextOrientation.msoTextOrientationUpward || oneShapeInfo.textOrientation == (int)MsoTextOrientation.msoTextOrientationVertical270) // Added for Vertical text support
                                {
                                    AddSpriteForParagraphsInThisShapeByWordByWord(oneShapeInfo, ref theFlashXMLWriter_in, ref oShapeParagraphsManip);
                                }
                                else
                                {
                                    AddSpriteForParagraphsInThisShape(oneShapeInfo, ref theFlashXMLWriter_in, ref oShapeParagraphsManip);
                                }
                            }
                        }
                    }
                    oneShapeInfo.paragraphsManip = oShapeParagraphsManip;
                    // Written back at the same index so later readers of the list see the
                    // paragraphs manipulator built for this shape.
                    m_shapeInfoList.SetByIndex(k - 1, oneShapeInfo);
                sSpriteID = "Sprite_" + sSpriteNodeXMLID;
                // Declares the shape's sprite; the place and script nodes below that pass false as
                // the final argument are written after this declaration.
                theFlashXMLWriter_in.AddSpriteNode(sSpriteID);

                // In Static mode no shape is handled as custom-animated here.
                if (m_customAnimationBehavior != enumCustomAnimationBehavior.Static && (oneShapeInfo.shapeIsCustomAnimated == 1))
                {
                    if (IsThisShapeFirstCAEntrance(oneShapeInfo) == true)
                    {
                        bInsideOfGroupAnim = false;
                    }
                }
                // File.Exists returns false for a null or empty path, so a shape without a video
                // SWF path is not treated as an SWF movie shape.
                bIsSWFMovieShape = File.Exists(oneShapeInfo.videoSWFFilePath);

                //Place Shapes, YouTube Video, Video, Animation SWFs into FLASH SWF
                if (bInsideOfGroupAnim == true)
                {
                    if (bIsSWFMovieShape)
                    {
                        // SWF movie shapes are placed under the instance name "movieObject"; other
                        // shapes are placed unnamed.
                        theFlashXMLWriter_in.AddPlaceObjectNode(sSpriteNodeXMLID, "movieObject", "0", "Sprite", false);//puting this into MovieClip as a child
                    }
                    else
                    {
                        theFlashXMLWriter_in.AddPlaceObjectNode(sSpriteNodeXMLID, "0", "Sprite", false);
                        // Web content passes its escaped URL, size, inSlide flag and delay to the
                        // sprite as load-time ActionScript variables. Height, Width, inSlide and
                        // delay are inserted unquoted, so they must already be valid ActionScript
                        // values.
                        if (youtubeMovie && oneShapeInfo.webContent == "true")
                        {
                            theFlashXMLWriter_in.AddSpriteScriptNode("onClipEvent(load){ "
                               + "var youTubeMovieURL=\"" + EscapeActionScriptString(oneShapeInfo.webContent_Url) + "\";"
                               + "var youTubeMovieHeight=" + oneShapeInfo.Height //This is Actual Height of the Sprite node
                               + ";var youTubeMovieWidth=" + oneShapeInfo.Width  //This is Actual Width of the Sprite node
                               + ";var inSlide=" + oneShapeInfo.webContent_inSlide
                               + ";var nDelay=" + oneShapeInfo.webContent_delay
                               + ";}", false);
                        }
                    }
                    
                    // Score-box scripts are emitted in a fixed order, dynamic first and then
                    // static, and a null script is skipped.
                    if (0 < oneShapeInfo.PQP_ShapeType)//this shape has dynamic score boxs
                    {
                        //put the dynamic code before the static scripts as those are used for dynamic score boxes
                        if (oneShapeInfo.PQP_DynamicScript != null)
                            theFlashXMLWriter_in.AddSpriteScriptNode(oneShapeInfo.PQP_DynamicScript, false);

                        //put the static code after the dynamic scripts as those are used for dynamic score boxes
                        if (oneShapeInfo.PQP_StaticScript != null)
                            theFlashXMLWriter_in.AddSpriteScriptNode(oneShapeInfo.PQP_StaticScript, false);
                    }
                    //Adding active buttons
                    if (oneShapeInfo.shapeHyperLink != "" && oneShapeInfo.shapeHyperLink !=null)
                    {
				        // Escaping stops quotes, backslashes or line breaks in the URL from ending
				        // the ActionScript string literal early.
				        string tempSpprtURL = EscapeActionScriptString(oneShapeInfo.shapeHyperLink);
                        theFlashXMLWriter_in.AddSpriteScriptNode("onClipEvent(release){ getURL( \"" + tempSpprtURL + "\");}", false);
                    }
                    else if (oneShapeInfo.shapeHyperLinkSubAddressToTheSld != -1)
                    {
                        theFlashXMLWriter_in.AddSpriteScriptNode("onClipEvent(release){" +
                            "_global.PFPPres.gotoAndStop(" + (oneShapeInfo.shapeHyperLinkSubAddressToTheSld + 1) + "); }", false);
                    }
                    
                }

                // Each shape overwrites these fields, so while its paragraphs are added below they
                // hold only this shape's translate offsets.
                m_sShapeTranslateLeft = oneShapeInfo.translateLeft;
                m_sShapeTranslateTop = oneShapeInfo.translateTop;

                //if any one of Paragraphs of this shape has animation, then we comment those animation, so We can animate it as Shape
                if (IsAnyOneOfParagraphInThisShapeHasCustomAnimation(oneShapeInfo.shapeID) == true 
                    && m_customAnimationBehavior != enumCustomAnimationBehavior.Static
                    && !(oneShapeInfo.shapeType == ((int)MsoShapeType.msoPlaceholder).ToString() && oneShapeInfo.placeHolderType == PpPlaceholderType.ppPlaceholderCenterTitle))
                {
                    AddParagraphsInShapeHavingNoCAAndFirstCANotEntrance2(oneShapeInfo, ref theFlashXMLWriter_in, ref oShapeParagraphsManip);
                }
                else
                {
                    if (bInsideOfGroupAnim && oneShapeInfo.shapeType != ((int)MsoShapeType.msoGroup).ToString())
                    { AddParagraphSpriteIntoShapeSprite(oneShapeInfo, ref theFlashXMLWriter_in); }
                }

                if (bInsideOfGroupAnim)
                {
                    // Movie branch: web content, or a ShockwaveFlash OLE shape whose movie file
                    // exists, is a YouTube URL, or has an SWF video. Every other shape is placed
                    // as an "_over" sprite in the else branch.
                    if (oneShapeInfo.webContent == "true" || (oneShapeInfo.oleFormatProgID != null && oneShapeInfo.oleFormatProgID.Contains("ShockwaveFlash")  && (File.Exists(oneShapeInfo.flashMoviePath) || youtubeMovie || bIsSWFMovieShape)))
                    {
                        if ((File.Exists(oneShapeInfo.flashMoviePath) || bIsSWFMovieShape || youtubeMovie))
                        {
                            #region Code to Place Flash Swf Vdeo file
                            float iXScale = 0;//This is used for x scale value
                            float iYScale = 0;//This is used for y scale value

                            int SWFWidth = 0;
                            int SWFHeight = 0;

                            float iScaleFactor = 100;//this is using for scale value

                            int iShapeWidth = 0;
                            int iShapeHeight = 0;

                            SWFInfo objSWFInfo;

                            // Picks the SWF whose header bounds give the movie size. YouTube uses
                            // the youtubesupporter.swf template under pfpTargetFolder's Templates
                            // folder.
                            if (youtubeMovie)
                            {
                                objSWFInfo = SWFScoutLibSupporter.GetSWFInfo(Path.Combine(pfpTargetFolder, "Templates", "youtubesupporter.swf"));
                            }
                            else if (bIsSWFMovieShape)
                            {
                                objSWFInfo = SWFScoutLibSupporter.GetSWFInfo(oneShapeInfo.videoSWFFilePath);
                            }
                            else
                            {
                                objSWFInfo = SWFScoutLibSupporter.GetSWFInfo(oneShapeInfo.flashMoviePath);
                            }
                            // Size is taken from the SWF bounds as max minus min on each axis.
                            SWFWidth = (int)objSWFInfo.XMax - (int)objSWFInfo.XMin;
                            SWFHeight = (int)objSWFInfo.YMax - (int)objSWFInfo.YMin;

                            // Parsed with the invariant culture and truncated, e.g. "120.7" gives
                            // 120. Non-numeric text throws here.
                            iShapeWidth = (int)float.Parse(oneShapeInfo.Width, CultureInfo.InvariantCulture);
                            iShapeHeight = (int)float.Parse(oneShapeInfo.Height, CultureInfo.InvariantCulture);

                            // Despite their names these are aspect ratios (width/height), e.g. an
                            // SWF of 400x300 gives 1.333 and a shape of 200x100 gives 2.0. An SWF
                            // height of zero also makes the integer divisions below throw.
                            iXScale = ((float)SWFWidth / (float)SWFHeight);
                            iYScale = ((float)iShapeWidth / (float)iShapeHeight);

                            // The shape's sprite is placed under its own ID as instance name, at
                            // the shape's depth.
                            theFlashXMLWriter_in.AddPlaceObjectNode(sSpriteID, sSpriteID, oneShapeInfo.shapeDepth.ToString(CultureInfo.InvariantCulture), "Sprite", true); //puting this into MovieClip as a child

                            // Equal aspect ratios must match exactly as floats. In that case, or
                            // for YouTube, the movie is scaled by height and placed at the shape's
                            // top-left corner.
                            if (iYScale == iXScale || youtubeMovie)
                            {
                                iScaleFactor = iShapeHeight * 100 / SWFHeight;
                                theFlashXMLWriter_in.AddTranslateNode(oneShapeInfo.shapeDimension.left, oneShapeInfo.shapeDimension.top, true);
                            }
                            else
                            {
                                int iLeftAlign = oneShapeInfo.shapeDimension.left;
                                int iTopAlign = oneShapeInfo.shapeDimension.top;

                                // The shape is relatively wider, so the movie is fitted to the
                                // height and centred horizontally. For SWF 400x300 in a 200x100
                                // shape: factor = 10000/300 = 33 (integer division), width = 132,
                                // left += (200-132)/2 = 34.
                                if (iYScale > iXScale)
                                {
                                    iScaleFactor = iShapeHeight * 100 / SWFHeight;

                                    int iWidth = (int)(SWFWidth * iScaleFactor / 100);
                                    //LeftAlign
                                    iLeftAlign += (iShapeWidth - iWidth) / 2;
                                }
                                else
                                {
                                    // The shape is relatively taller, so the movie is fitted to
                                    // the width and centred vertically. For SWF 400x300 in a
                                    // 200x200 shape: factor = 20000/400 = 50, height = 150, top +=
                                    // (200-150)/2 = 25.
                                    iScaleFactor = iShapeWidth * 100 / SWFWidth;

                                    int iHeight = (int)(SWFHeight * iScaleFactor / 100);
                                    //TopAlign
                                    iTopAlign += (iShapeHeight - iHeight) / 2;

                                }
                                theFlashXMLWriter_in.AddTranslateNode(iLeftAlign, iTopAlign, true);
                            }
                            string sScaleScript = "";
                            sScaleScript = sSpriteID + "._xscale=" + iScaleFactor + ";" + sSpriteID + "._yscale = " + iScaleFactor + ";";
                            // The same percentage goes to both axes to keep the movie's aspect
                            // ratio. YouTube movies get no scale script and stay at their native
                            // scale.
                            if (!youtubeMovie) theFlashXMLWriter_in.AddScriptNode(sScaleScript, true);
                            #endregion
                        }
                    }
                    else
                    {
                        {
                            // Non-movie shapes are placed under the instance name sprite ID +
                            // "_over", at the shape's depth and top-left position.
                            theFlashXMLWriter_in.AddPlaceObjectNode(sSpriteID, sSpriteID + "_over", oneShapeInfo.shapeDepth.ToString(CultureInfo.InvariantCulture), "Sprite", true); //puting this into MovieClip as a child

                            theFlashXMLWriter_in.AddTranslateNode(oneShapeInfo.shapeDimension.left, oneShapeInfo.shapeDimension.top, true);

                            //Adding animation block script for active buttons
                            if (oneShapeInfo.shapeHyperLinkSubAddressToTheSld != -1)
                            {
                                string sScaleScript = "";
                                sScaleScript = sSpriteID + "_over.onRelease=function(){_global.PFPPres.gotoAndStop("
                                    + (oneShapeInfo.shapeHyperLinkSubAddressToTheSld + 1) + ");}"
                                    + sSpriteID + "_xVal= " + sSpriteID + "_over._x;" + sSpriteID + "_yVal=" + sSpriteID + "_over._y;"
                                    + sSpriteID + "_over.onRollOver=function(){_global.g_pfpPlayMouseOverSound();this._xscale=100;this._yscale=100;var skipFrame=0;this.onEnterFrame=function(){this._alpha=this._alpha-5;this._xscale=this._xscale+0.5;this._yscale=this._yscale+0.5;this._x=this._x-0.5;this._y=this._y-0.5;if(this._xscale>=102){this.onEnterFrame=null;}}}"
                                    + sSpriteID + "_over.onRollOut=function(){this._alpha=100;var skipFrame=0;this.onEnterFrame=function(){this._xscale=this._xscale-0.5;this._yscale=this._yscale-0.5;this._x=this._x+0.5;this._y=this._y+0.5;if(this._xscale<=100){this._x="
                                    + sSpriteID + "_xVal;this._y=" + sSpriteID + "_yVal;this.onEnterFrame=null;}}}";
                                theFlashXMLWriter_in.AddScriptNode(sScaleScript, true);
                            }
                        }
                    }
                }

                //COdeing for media shapes
                if (oneShapeInfo.shapeType == ((int)MsoShapeType.msoMedia).ToString() && !bIsSWFMovieShape)
                {
                    AddSpriteScriptForMediaShapeForPlayingSound(ref theFlashXMLWriter_in, oneShapeInfo.shapeID);
                }
                // Restored so the next shape starts out placed normally.
                bInsideOfGroupAnim = true;
            }
        }


        /// <summary>
        /// Escapes text for use inside a double-quoted ActionScript string literal.
        /// </summary>
        private static string EscapeActionScriptString(string value)
        {
            // Null becomes an empty string. Backslashes are doubled first, so the backslashes
            // added by the later replacements are not doubled again; e.g. a"b becomes a\"b.
            if (value == null) return "";
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("'", "\\'")
                .Replace("\r", "\\r").Replace("\n", "\\n");
        }


        /// <summary>
        /// Emits one script that stops every registered sound outside its play range for the
        /// current slide. Sound indexes are 1-based, and the object is reached four _parent levels
        /// up.
        /// </summary>
        private void AddScriptForStoppingSounds(ref FlashXMLDocWriter theFlashXMLWriter_in)
        {

            //Add the script for stop all the sounds used in any prvious slide
	        //and it is not belonging to any current slide
            string sStopScript = "";
            ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip.SoundInfo aSoundInfo = new ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip.SoundInfo();
            ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip2007.SoundInfo2007 aSoundInfo2007 = new ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip2007.SoundInfo2007();
            
            if (m_iPowerPointVersion < 12)
            {
                for (int k = 1; k <= m_soundInfoManip.GetSoundsCount() && stopConversion == false; k++)
                {
                    aSoundInfo = m_soundInfoManip.GetSoundInfo(k);

                    // A sound is stopped when the slide is past its stopAfterSlide or at or before
                    // its own slideIndex. E.g. slideIndex 2 and stopAfterSlide 5: it is stopped on
                    // slides 1, 2 and 6 onward and left playing on slides 3 to 5.
                    if (m_iCurrentSlide > aSoundInfo.stopAfterSlide || m_iCurrentSlide <= aSoundInfo.slideIndex)
                    {
                        sStopScript = sStopScript + "_parent._parent._parent._parent." + aSoundInfo.soundObjectNameForACScript + 
                            ".stop();";
                    }
                }
            }
            else
            {
                for (int k = 1; k <= m_soundInfoManip2007.GetSoundsCount() && stopConversion == false; k++)
                {
                    aSoundInfo2007 = m_soundInfoManip2007.GetSoundInfo(k);

                    if (m_iCurrentSlide > aSoundInfo2007.stopAfterSlide || m_iCurrentSlide <= aSoundInfo2007.slideIndex)
                    {
                        sStopScript = sStopScript + "_parent._parent._parent._parent." + aSoundInfo2007.soundObjectNameForACScript + 
                            ".stop();";
                    }
                }
            }

            // No node is written when no sound needs stopping.
            if (sStopScript != "")
                theFlashXMLWriter_in.AddScriptNode(sStopScript, true);
        }


        //Reads the narration timings stored in the slide tag TIMING='Timing1|Timing2|Timing3' 
        private string[] GetNarrationTimingfromTag()
        {
            // Starts the automation object and selects the current slide before the TIMING tag can
            // be read for it.
            ATL_PPTAutomation.SlideMgmtClass objSD = new ATL_PPTAutomation.SlideMgmtClass();
            objSD.StartAutomation();
            objSD.CurrentSlide = (short)m_iCurrentSlide;
            string sExtraSlideInfo = objSD.get_TagValue("TIMING");

            char[] m_strSeperatorArry = { '|' };

            // Empty entries are dropped, e.g. "3.5||7" gives ["3.5","7"]. m_bNarratedTiming is
            // only ever set to true here, never cleared.
            string[] arrTimings = sExtraSlideInfo.Split(m_strSeperatorArry, StringSplitOptions.RemoveEmptyEntries);
            if (arrTimings.Length > 0) m_bNarratedTiming = true;
            return arrTimings;
        }
        #endregion

        #region Custom Animations
        /// <summary>
        /// This method insert the sound play tag into the slide.
        /// </summary>
        private string AddSoundPlayTagForInsertedSound(string customAnimTemplateFileName, string PublishedSound, ref FlashXMLDocWriter theFlashXMLWriter_in, int slideIndex, int ShapeID, bool local_isNextCustomAnimAfterPrevious, float local_delay, int  afterCustomAnimation)
        {
            ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip.SoundInfo aSoundInfo = new ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip.SoundInfo();
            ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip2007.SoundInfo2007 aSoundInfo2007 = new ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip2007.SoundInfo2007();
            string soundFileName = "";
            string f_sScript = "";
            int iRepeatCount = 1;
            string PATH_OF_SOUND="";
		    string soundOBJName; 
		    int  iSoundObjectID;
            int stopAfterSlide = 0;

            // Reserves a new depth for this supporter sprite before it is removed and placed at
            // that depth below.
            m_iMaxDepthofCurentSlide += 1;
            
            if (m_iPowerPointVersion < 12)
            {
                m_soundInfoManip.GetSoundInfo(ref aSoundInfo, ShapeID.ToString(CultureInfo.InvariantCulture), slideIndex);

                // Only pre-12 files get a first guess in the Original_files folder. For 2007 and
                // later soundFileName stays empty, so the fallbacks below always run.
                soundFileName = Path.Combine(m_sPFPTempFolder, "Temp", "Publish", "Original_files", aSoundInfo.soundFilename); // for old powerpoint versions
                soundOBJName = aSoundInfo.soundObjectNameForACScript;

                iRepeatCount = aSoundInfo.repeatCount;
                iSoundObjectID = aSoundInfo.soundIndex;
                stopAfterSlide = aSoundInfo.stopAfterSlide;
            }
            else
            {
                m_soundInfoManip2007.GetSoundInfo(ref aSoundInfo2007, ShapeID.ToString(CultureInfo.InvariantCulture), slideIndex);

                soundOBJName = aSoundInfo2007.soundObjectNameForACScript;

                iRepeatCount = aSoundInfo2007.repeatCount;
                iSoundObjectID = aSoundInfo2007.soundIndex;
                stopAfterSlide = aSoundInfo2007.stopAfterSlide;
            }

            if (!File.Exists(soundFileName))
            {
                if (m_iPowerPointVersion < 12)
                {
                    //try to get the sound file form folder where the PPT is original stored by just changing the directory--for old powerpoint versions
                    try { soundFileName = Path.Combine(m_sPFPTempFolder, "Temp", "Publish", "Original_files", Path.GetFileName(PublishedSound)); } catch { }
                }
                else
                {
                    //check whether sound file exists in the sound folder for PowerPoint 2007 and above files
                    soundFileName = PublishedSound;
                    // Fallback order for 2007 and later: PublishedSound itself, then its file name
                    // in the folder GeneralFunctions.GetPath derives from the presentation path,
                    // then the last candidate's file name under m_sPublishedFilesPath.
                    if (!File.Exists(soundFileName))
                    {
                        //check whether sound file exists in the slides folder
                        soundFileName = m_sPresentationFileNameWithPath;
                        GeneralFunctions.GetPath(ref soundFileName);
                        try { soundFileName = Path.Combine(soundFileName, Path.GetFileName(PublishedSound)); }
                        catch { }
                    }
                    if (!File.Exists(soundFileName))
                    {
                        //check whether sound file exists in the original folder
                        try { soundFileName = Path.Combine(m_sPublishedFilesPath, Path.GetFileName(soundFileName)); }
                        catch { }
                    }
                }
            }
            bool bFileExists = File.Exists(soundFileName);

            if (bFileExists)
            {
                if (m_bCreateSingleSWFPerSlide)
                {
                    // The object path depends on nesting depth: one _parent when each slide is a
                    // single SWF, otherwise five.
                    PATH_OF_SOUND = "_parent." + soundOBJName;
                }
                else
                {
                    PATH_OF_SOUND = "_parent._parent._parent._parent._parent." + soundOBJName;
                }
            }
            else
            {
                // With no file, the literal nosondfile is inserted unquoted as the sound
                // reference, and the delay is forced to 0.
                PATH_OF_SOUND = "nosondfile";
                local_delay = 0;
            }

            // A stopAfterSlide of 0 or -1 is left as is. Other values are relative counts, made
            // absolute: slideIndex 3 and count 2 give StopPlayOn 5, while the sound info receives
            // 4.
            if (stopAfterSlide != 0  && stopAfterSlide != -1)
            {
                if (m_iPowerPointVersion < 12)
                {
                    stopAfterSlide += aSoundInfo.slideIndex;
                    aSoundInfo.stopAfterSlide = stopAfterSlide - 1;//-1 is hard coded because we always count stopAfterSlide as -1

                    //We need to stop play when next slide come if this is last slide
                    //Before we use the stopAfterSlide as original source.
                }
                else
                {
                    stopAfterSlide += aSoundInfo2007.slideIndex;
                    aSoundInfo2007.stopAfterSlide = stopAfterSlide - 1;//-1 is hard coded because we always count stopAfterSlide as -1

                    //We need to stop play when next slide come if this is last slide
                    //Before we use the stopAfterSlide as original source.
                }
            }

            // The supporter is built from the template file with an ID like
            // "SoundEffectSupporter_Depth12_3" (depth 12, sound index 3). Anything already at that
            // depth is removed before it is placed there.
            theFlashXMLWriter_in.AddExtSpriteNode("SoundEffectSupporter_Depth" + m_iMaxDepthofCurentSlide.ToString(CultureInfo.InvariantCulture) + "_" + iSoundObjectID, customAnimTemplateFileName);  
            theFlashXMLWriter_in.AddRemoveObjectNode(m_iMaxDepthofCurentSlide, true);
            theFlashXMLWriter_in.AddPlaceObjectNode("SoundEffectSupporter_Depth" + m_iMaxDepthofCurentSlide.ToString(CultureInfo.InvariantCulture) + "_" + iSoundObjectID, m_iMaxDepthofCurentSlide.ToString(CultureInfo.InvariantCulture), "Sprite", true);

            //Since we need to know where the Custom animations start and has delay accommodated in the actual animation as the animation and sound are allowed to run in parallel
            //We need to accomodate this delay for all custom animations. So the delay info is supplied to the below call
             f_sScript = "onClipEvent(load){var CADelay = " + local_delay.ToString(CultureInfo.InvariantCulture) + "; var afterCustomAnimation = " + afterCustomAnimation.ToString(CultureInfo.InvariantCulture) + "; var bAutoAdvancePlay = " + m_bAutoAdvance.ToString(CultureInfo.InvariantCulture).ToLower()
                + "; var StopPlayOn = " + stopAfterSlide.ToString(CultureInfo.InvariantCulture) + "; var repeatCount = " + iRepeatCount.ToString(CultureInfo.InvariantCulture)
                + "; var bPlayParentMovieAfterAllAnimation = " + local_isNextCustomAnimAfterPrevious.ToString(CultureInfo.InvariantCulture).ToLower() + ";_global.bStopAnimation = false;_global.bAnimStoped = false;"
                + " var InsertSoundEffect = " + PATH_OF_SOUND + "; var export_slide1_Sound = \"export_" + soundOBJName 
                + "\";}";

            theFlashXMLWriter_in.AddSpriteScriptNode(f_sScript, true);
            // The object name is returned even when no sound file was found.
            return soundOBJName;
        }

        /// <summary>
        /// Registers a custom-animation sound only if its file exists. The export name follows
        /// slide and sequence, e.g. slide 2, sequence 5 gives "export_slide2_ca_sound5"; an empty
        /// string is returned when the file is missing.
        /// </summary>
        private string AddSoundTagForCustomAnim(ref FlashXMLDocWriter theFlashXMLWriter_in, string soundFileName, int slideIndex, int sequanceIndex)
        {
            string sExportToFlash = "";

            if (File.Exists(soundFileName))
            {
                sExportToFlash = "export_slide" + slideIndex + "_ca_sound" + sequanceIndex;

                theFlashXMLWriter_in.AddSoundNode("slide" + slideIndex + "_ca_sound" + sequanceIndex,
                    soundFileName, sExportToFlash);
            }

            return sExportToFlash;
        }


        /// <summary>
        /// This method place the CA Auto Advance delay controler in the display list.
        /// </summary>
        private void PlaceAutoAdvanceDelayController(ref FlashXMLDocWriter theFlashXMLWriter_in, float dealy, string depth, bool bReoveFromDepth)
        {
            // The caller decides whether the depth is cleared first. The controller is then placed
            // there with its delay, the timeline is stopped, and one frame is shown.
            if (bReoveFromDepth)
            {
                theFlashXMLWriter_in.AddRemoveObjectNode(depth, true);
            }
            theFlashXMLWriter_in.AddPlaceObjectNode("ID_DelayBetweenAutoAdvances", depth, "Sprite", true);

            string sCAScript = "onClipEvent(load){ var delay =" + dealy.ToString(CultureInfo.InvariantCulture) + ";_global.bStopAnimation =false;}";

            theFlashXMLWriter_in.AddSpriteScriptNode(sCAScript, true);
            theFlashXMLWriter_in.AddScriptNode("stop();", true);
            theFlashXMLWriter_in.AddShowFrameNode(1, true);
            
        }

        #endregion

    }
}
