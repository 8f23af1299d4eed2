using System;
using ATL_PPTAutomation;
using ATL_PPTXAutomation;
using ATL_VideoProcessor;
using ZendaVik.Utils.SoundInfoManip;
using ZendaVik.Utils.SoundInfoManip2007;
using System.IO;
using ZendaVik.FlashLib.FlashConverter;
using ZendaVik.Utils.GeneralFunctions;
using System.Globalization;
using ZendaVik.FlashLib.SwfScoutSupporter;

namespace ZendaVik.PowerFlashPointSdk.PowerPointToXmlConverter
{
    public partial class PPTtoXMLConversion : PowerPointToXMLConverterGlobalObjects
    {
        #region public methods
        #region Method(s)

        /// <summary>
        /// This method adds the place tags to the xml document. The place tag is added in all non simple text shape cases. The method also adds the new depth shape (for text) case.
        /// </summary>
        /// <param name="theFlashXMLWriter_in">Object Ref to the flash XML Writer for writing the info into the XML</param>
        public void AddPlaceTags(ref FlashXMLDocWriter theFlashXMLWriter_in)
        {
            ShapeInfo aShape = new ShapeInfo();
            int iShapeCount = 0;
            
            string sSpriteInstanceName = "";
            string sSpriteDepth = "";
            bool addPlaceOfParent = true;
            bool isSWFShape = false;

            iShapeCount = m_shapeInfoList.Count;
            for (int i = 1; i <= iShapeCount && stopConversion == false; ++i)
            {
                CallShapeProcessingEvent(i);
                CallElementProcessingEvent("Processing shape " + aShape.shapeID);
                
                aShape = (ShapeInfo)m_shapeInfoList.GetByIndex(i - 1);

                if ("" == aShape.shapeXMLID || aShape.shapeXMLID == null)
                {
                    //this is the second PowerPoint version
                    sSpriteDepth = "Slide" + m_iCurrentSlide + "_shp" + aShape.shapeID;
                }
                else
                {
                    //this is the new version
                    sSpriteDepth = aShape.shapeXMLID;
                }

                bool isYouTubeMovie = false;
                if (null != aShape.oleFormatProgID && aShape.oleFormatProgID.Contains("ShockwaveFlash"))
                {
                    isYouTubeMovie = IsItYouTubeMovieURL(aShape.flashMoviePath);
                }

                if("true" == aShape.webContent)
                {
                    isYouTubeMovie = true;
                }

                ShapeParagraphsManip shapeParagraphsManip = new ShapeParagraphsManip();
                shapeParagraphsManip.CreateShapeParagraphsXML();

               customAnimDocReader.SlideIndex = m_iCurrentSlide;
               
               //either no CA so {no custom script already written } or shape CAed but no char or word level anim
               if (m_iPowerPointVersion < 12 || ((aShape.IsNonAsciiCOntents == 0) && (aShape.IsWordArtApplied == 0)))
               {
                   if (customAnimDocReader.DoesThisShapeContainsLetterByLetterOrWordByWordCustomAnimation(int.Parse(aShape.shapeID)))
                   {
                       AddSpriteForParagraphsInThisShapeByWordByWord(aShape, ref theFlashXMLWriter_in, ref shapeParagraphsManip);
                   }
                   else
                   {
                       if (aShape.shapeType != "6") //media not here
                       {
                           if (0 != aShape.rotationAngle || aShape.textOrientation == 6 || aShape.textOrientation == 3 || aShape.textOrientation == 2 || aShape.textOrientation == 4)
                           {
                               //This must be done because we want to give space for rotation along thier rotation pattern
                               this.AddSpriteForParagraphsInThisShapeByWordByWord(aShape, ref theFlashXMLWriter_in, ref shapeParagraphsManip);   
                           }
                           else
                           {
                               this.AddSpriteForParagraphsInThisShape(aShape, ref theFlashXMLWriter_in, ref shapeParagraphsManip);   
                           }
                       }
                   }
               }

               aShape.paragraphsManip = shapeParagraphsManip;
               m_shapeInfoList.SetByIndex(i - 1, aShape);
               
               sSpriteInstanceName = "Sprite_" + sSpriteDepth;

                //Add the XMLSprite
                theFlashXMLWriter_in.AddSpriteNode(sSpriteInstanceName);

                if (enumCustomAnimationBehavior.Static != m_customAnimationBehavior)
                {
                    //If the current behavior is set to static then we should not go
                    //inside the following if statement. Other wise the Add Place tag for the sprite
                    //that has custom animation will not be done and hence those sprites will
                    //not appear

                    if (1 == aShape.shapeIsCustomAnimated && this.IsThisShapeFirstCAEntrance(aShape))
                    {
                        //do not add the Sprite object explicitly as this will be added
                        //by the paragraph special script
                        addPlaceOfParent = false;
                    }
                }

                isSWFShape = System.IO.File.Exists(aShape.videoSWFFilePath);

                if (addPlaceOfParent == true)
                {
                    if (isSWFShape == true)
                    {
                        theFlashXMLWriter_in.AddPlaceObjectNode(sSpriteDepth, "movieObject", "0", "Sprite", false);
                    }
                    else
                    {
                        theFlashXMLWriter_in.AddPlaceObjectNode(sSpriteDepth, "0", "Sprite", false);
                        
                        if ((true == isYouTubeMovie) && ("true" == aShape.webContent))// youtube video and webContent
                        {
                            theFlashXMLWriter_in.AddSpriteScriptNode("onClipEvent(load){ var youTubeMovieURL=\"" + EscapeActionScriptString(aShape.webContent_Url) + "\";var youTubeMovieHeight=" + aShape.Height + ";var youTubeMovieWidth=" + aShape.Width + ";var inSlide=" + aShape.webContent_inSlide + ";var nDelay=" + aShape.webContent_delay + ";}", false);
                        }
                    }
                    //if PQP Shape, add placing script
                    if(0 < aShape.PQP_ShapeType)
                    {
                        if(null != aShape.PQP_DynamicScript)
                        {
                            theFlashXMLWriter_in.AddSpriteScriptNode(aShape.PQP_DynamicScript, false);
                        }

                        if(null != aShape.PQP_StaticScript)
                        {
                            theFlashXMLWriter_in.AddSpriteScriptNode(aShape.PQP_StaticScript, false);
                        }
                    }
                    
                    //Add the script to goto that slide if a shape has some hyper link info
                    if ("" != aShape.shapeHyperLink && null != aShape.shapeHyperLink)
                    {
                        string sPath = EscapeActionScriptString(aShape.shapeHyperLink);
                        theFlashXMLWriter_in.AddSpriteScriptNode("onClipEvent(release){ getURL( \"" + sPath + "\");}", false);
                    }
                    else if (-1 != aShape.shapeHyperLinkSubAddressToTheSld)
                    {
                        theFlashXMLWriter_in.AddSpriteScriptNode("onClipEvent(release){_global.PFPPres.gotoAndStop(" + (aShape.shapeHyperLinkSubAddressToTheSld + 1) + "); }", false);
                    }
                }

                m_sShapeTranslateLeft = aShape.translateLeft;
                m_sShapeTranslateTop = aShape.translateTop;

                //If this shape has custom animation and CustomAnimation Behavior is set in the config file then 
                //only add sprite into the shape sprite
                if (true == IsAnyOneOfParagraphInThisShapeHasCustomAnimation(aShape.shapeID) && enumCustomAnimationBehavior.Static != m_customAnimationBehavior
                    && !("14" == aShape.shapeType	/*text box*/
                        && PpPlaceholderType.ppPlaceholderCenterTitle == aShape.placeHolderType))
                {
                    AddParagraphsInShapeHavingNoCAAndFirstCANotEntrance2(aShape, ref theFlashXMLWriter_in, ref shapeParagraphsManip);
                }
                else
                {
                    //this is the case of non CA shapes
                    if (addPlaceOfParent && aShape.shapeType != "6")//media not here
                    {
                        AddParagraphSpriteIntoShapeSprite(aShape, ref theFlashXMLWriter_in);   
                    }
                }


                if (addPlaceOfParent)
                {
                    //for displaying the flash files added as captive objects
                    
                    //For YouTube movies the main shape holds a captive object that only
                    //replaces the actual YouTube shape, which is available as a dynamic
                    //movie. Hence web content is handled here as well
                    if (("true" == aShape.webContent) || ((null != aShape.oleFormatProgID && aShape.oleFormatProgID.Contains("ShockwaveFlash")) && (System.IO.File.Exists(aShape.flashMoviePath) || isYouTubeMovie == true || isSWFShape)))
                    {
                        if (System.IO.File.Exists(aShape.flashMoviePath) || isSWFShape == true || isYouTubeMovie == true)
                        {
                            //Find the aspect ratio of the swf
                            //Find the aspect ration of the shape & keep the shape aspect ratio
                            //intact
                            float swfScale = 0;

                            float apectRatioSWF = 0;
                            float aspectRatioShape = 0;
                            int sWFWidthInTwips = 0;
                            int sWFHeightInTwips = 0;
                            int shapeWidthInPixel = 0;
                            int shapeHeightInPixel = 0;

                            SWFInfo swfInfo;

                            if (true == isYouTubeMovie)
                            {
                                swfInfo = SWFScoutLibSupporter.GetSWFInfo(pfpTargetFolder + "Templates\\youtubesupporter.swf");
                            }
                            else if (true == isSWFShape)
                            {
                                swfInfo = SWFScoutLibSupporter.GetSWFInfo(aShape.videoSWFFilePath);
                            }
                            else
                            {
                                swfInfo = SWFScoutLibSupporter.GetSWFInfo(aShape.flashMoviePath);
                            }

                            sWFWidthInTwips = swfInfo.XMax - swfInfo.XMin;
                            sWFHeightInTwips = swfInfo.YMax - swfInfo.YMin;

                            shapeWidthInPixel = (int)float.Parse(aShape.Width, CultureInfo.InvariantCulture);
                            shapeHeightInPixel = (int)float.Parse(aShape.Height, CultureInfo.InvariantCulture);

                            //Now we got SWF width and height in TWIPS
                            //calculate the aspece ratio of the SWF 
                            apectRatioSWF = (float)sWFWidthInTwips / (float)sWFHeightInTwips;
                            //calculate the aspect ratio of the Shape
                            aspectRatioShape = ((float)shapeWidthInPixel / (float)shapeHeightInPixel);
                            

                            //now apply adjustment
                            if (apectRatioSWF == aspectRatioShape || true == isYouTubeMovie)
                            {
                                swfScale = ((shapeHeightInPixel * 100) / sWFHeightInTwips);

                                theFlashXMLWriter_in.AddPlaceObjectNode(sSpriteInstanceName, sSpriteInstanceName, aShape.shapeDepth.ToString(CultureInfo.InvariantCulture), "Sprite", true);
                                theFlashXMLWriter_in.AddTranslateNode(aShape.shapeDimension.left, aShape.shapeDimension.top, true);
                            }
                            else
                            {
                                int translateLeftForSWF = 0;
                                int translateTopForSWF = 0;

                                translateLeftForSWF = aShape.shapeDimension.left;
                                translateTopForSWF = aShape.shapeDimension.top;

                                //Swf is small then adjust height else adjust width
                                if (aspectRatioShape > apectRatioSWF)
                                {
                                    //adjust height
                                    swfScale = (shapeHeightInPixel * 100) / sWFHeightInTwips;
                                    //this is the case of width mismatch 
                                    //calculate how much is that mismatch
                                    int finalSWFWidthInPixel = (int)(sWFWidthInTwips * swfScale / 100);

                                    //now calculate how much you should translate
                                    translateLeftForSWF = translateLeftForSWF + (shapeWidthInPixel - finalSWFWidthInPixel) / 2;
                                }
                                else
                                {
                                    //adjust width
                                    swfScale = (shapeWidthInPixel * 100) / sWFWidthInTwips;
                                    //this is the case of height mismatch 
                                    //calculate how much is that mismatch
                                    int finalSWFHeightInPixel = (int)(sWFHeightInTwips * swfScale / 100);

                                    //now calculate how much you should translate
                                    translateTopForSWF = translateTopForSWF + (shapeHeightInPixel - finalSWFHeightInPixel) / 2;
                                }

                                //we will not do the autoaspect ratio adjustment, rather we will add the
                                //translate value
                                theFlashXMLWriter_in.AddPlaceObjectNode(sSpriteInstanceName, sSpriteInstanceName, aShape.shapeDepth.ToString(CultureInfo.InvariantCulture), "Sprite", true);
                                theFlashXMLWriter_in.AddTranslateNode(translateLeftForSWF, translateTopForSWF, true);
                            }

                            string sfsUnlimitedInputGemSpld = "";
                            sfsUnlimitedInputGemSpld = sSpriteInstanceName + "._xscale=" + swfScale + ";" + sSpriteInstanceName + "._yscale = " + swfScale + ";";

                            if (false == isYouTubeMovie)
                            {
                                theFlashXMLWriter_in.AddScriptNode(sfsUnlimitedInputGemSpld, true);
                            }
                        }
                    }
                    else//add_place_default_export_symbol
                    {
                        theFlashXMLWriter_in.AddPlaceObjectNode(sSpriteInstanceName, sSpriteInstanceName + "_over", aShape.shapeDepth.ToString(CultureInfo.InvariantCulture), "Sprite", true);
                        
                        //Now place the over shape
                        theFlashXMLWriter_in.AddTranslateNode(aShape.shapeDimension.left, aShape.shapeDimension.top, true);
                        if (-1 != aShape.shapeHyperLinkSubAddressToTheSld)
                        {
                            string sScript = sSpriteInstanceName + "_over.onRelease=function(){_global.PFPPres.gotoAndStop(" + (aShape.shapeHyperLinkSubAddressToTheSld + 1) + ");}" + sSpriteInstanceName + "_xVal= " + sSpriteInstanceName +
                                                "_over._x;" + sSpriteInstanceName + "_yVal=" + sSpriteInstanceName + "_over._y;" +
                                                sSpriteInstanceName + "_over.onRollOver=function(){_global.g_pfpPlayMouseOverSound();this._xscale=100;this._yscale=100;var skipFrame=0;this.onEnterFrame=function(){this._alpha=this._alpha-5;this._xscale=this._xscale+0.5;this._yscale=this._yscale+0.5;this._x=this._x-0.5;this._y=this._y-0.5;if(this._xscale>=102){this.onEnterFrame=null;}}}" +
                                                sSpriteInstanceName + "_over.onRollOut=function(){this._alpha=100;var skipFrame=0;this.onEnterFrame=function(){this._xscale=this._xscale-0.5;this._yscale=this._yscale-0.5;this._x=this._x+0.5;this._y=this._y+0.5;if(this._xscale<=100){this._x=" + sSpriteInstanceName +
                                                "_xVal;this._y=" + sSpriteInstanceName + "_yVal;this.onEnterFrame=null;}}}";

                            theFlashXMLWriter_in.AddScriptNode(sScript, true);
                        }
                    }
                }

                if (aShape.shapeType == "16" && false == isSWFShape)//media case
                {
                    AddSpriteScriptForMediaShapeForPlayingSound(ref theFlashXMLWriter_in, aShape.shapeID);
                }

                addPlaceOfParent = true;
            }//end of for loop
        }
        #endregion //Method(s)
        #region helper method(s)
        private static string EscapeActionScriptString(string value)
        {
            if (null == value)
            {
                return "";
            }

            return value.Replace(@"\", @"\\")
                        .Replace("\"", "\\\"")
                        .Replace("'", "\\'")
                        .Replace("\r", "\\r")
                        .Replace("\n", "\\n");
        }

        private void AddScriptForStoppingSounds(ref FlashXMLDocWriter theFlashXMLWriter_in)
        {
            string script = "";

            if (m_iPowerPointVersion < 12)
            {
                SoundInfo soundInfo = new SoundInfo();
                for (int iCount = 1; iCount <= this.m_soundInfoManip.GetSoundsCount() && stopConversion == false; iCount++)
                {
                    soundInfo = this.m_soundInfoManip.GetSoundInfo(iCount);

                    if (this.m_iCurrentSlide > soundInfo.stopAfterSlide || this.m_iCurrentSlide <= soundInfo.slideIndex)
                    {
                        script = script + "_parent._parent._parent._parent." + soundInfo.soundObjectNameForACScript + ".stop();";
                    }
                }
            }
            else
            {
                SoundInfo2007 soundInfo = new SoundInfo2007();

                for (int iCount = 1; iCount <= this.m_soundInfoManip2007.GetSoundsCount() && stopConversion == false; iCount++)
                {
                    soundInfo = this.m_soundInfoManip2007.GetSoundInfo(iCount);

                    if (this.m_iCurrentSlide > soundInfo.stopAfterSlide || this.m_iCurrentSlide <= soundInfo.slideIndex)
                    {
                        script = script + "_parent._parent._parent._parent." + soundInfo.soundObjectNameForACScript + ".stop();";
                    }
                }
            }

            if ("" != script)
            {
                theFlashXMLWriter_in.AddScriptNode(script, true);
            }
        }

        private string[] GetNarrationTimingfromTag()
        {
            SlideMgmtClass slideMgmtObj = new SlideMgmtClass();
            slideMgmtObj.StartAutomation();
            slideMgmtObj.CurrentSlide = (short)m_iCurrentSlide;
            string nTagValue = slideMgmtObj.get_TagValue("TIMING");
            char[] delimitor = { '|' };
            string[] nArrayTagTime = nTagValue.Split(delimitor, StringSplitOptions.RemoveEmptyEntries);

            if (nArrayTagTime.Length > 0)
            {
                this.m_bNarratedTiming = true;
            }

            return nArrayTagTime;
        }

        private string AddSoundPlayTagForInsertedSound(string customAnimTemplateFileName, string PublishedSound, ref FlashXMLDocWriter theFlashXMLWriter_in, int slideIndex, int ShapeID, bool local_isNextCustomAnimAfterPrevious, float local_delay, int afterCustomAnimation)
        {

            SoundInfo soundInfoObj = new SoundInfo();
            SoundInfo2007 soundInfoObj2007 = new SoundInfo2007();

            string importedSoundFilePath = "";
            string outputScript = "";
            int local_repeatCount = 1;
            string soundObjectName = "";
            string delayString;
            int justInt;
            int sndStopAfter = 0;

            this.m_iMaxDepthofCurentSlide = this.m_iMaxDepthofCurentSlide + 1;

            if (this.m_iPowerPointVersion < 12)
            {
                m_soundInfoManip.GetSoundInfo(ref soundInfoObj, ShapeID.ToString(CultureInfo.InvariantCulture), slideIndex);
                importedSoundFilePath = this.m_sPFPTempFolder + "Temp\\Publish\\Original_files\\" + soundInfoObj.soundFilename;
                soundObjectName = soundInfoObj.soundObjectNameForACScript;
                local_repeatCount = soundInfoObj.repeatCount;
                justInt = soundInfoObj.soundIndex;

                sndStopAfter = soundInfoObj.stopAfterSlide;
            }
            else
            {
                this.m_soundInfoManip2007.GetSoundInfo(ref soundInfoObj2007, ShapeID.ToString(CultureInfo.InvariantCulture), slideIndex);
                soundObjectName = soundInfoObj2007.soundObjectNameForACScript;
                local_repeatCount = soundInfoObj2007.repeatCount;
                justInt = soundInfoObj2007.soundIndex;

                sndStopAfter = soundInfoObj2007.stopAfterSlide;
            }


            //now export this sound to the temp location
            if (File.Exists(importedSoundFilePath) == false)
            {
                if (this.m_iPowerPointVersion < 12)
                {
                    try
                    {
                        importedSoundFilePath = this.m_sPFPTempFolder + "Temp\\Publish\\Original_files\\" + Path.GetFileName(PublishedSound);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    //see if Published sound filePath is correct
                    importedSoundFilePath = PublishedSound;
                    if (false == File.Exists(importedSoundFilePath))
                    {
                        //this might happen as we perform save as at PFP.Download & pfp stick while converting the file
                        //and hence the path could be wrong or destination publish folder could be wrong
                        //(isome cases in case of PFP.Download)ss
                        //so remove the file and add the PresentationSavedPath
                        importedSoundFilePath = this.m_sPresentationFileNameWithPath;
                        GeneralFunctions.GetPath(ref importedSoundFilePath);

                        //now join it will the sound name
                        try
                        {
                            importedSoundFilePath = importedSoundFilePath + "\\" + Path.GetFileName(PublishedSound);
                        }
                        catch
                        {

                        }
                    }
                    if (false == File.Exists(importedSoundFilePath))
                    {
                        //The publish actual path may not be correctit happens when
                        //the destination path is too long for ppt conversion so we map 
                        //it to some location

                        try
                        {
                            importedSoundFilePath = this.m_sPublishedFilesPath + "\\" + Path.GetFileName(importedSoundFilePath);
                        }
                        catch
                        {

                        }
                    }
                }
            }

            if (File.Exists(importedSoundFilePath) == true)
            {
                if (true == m_bCreateSingleSWFPerSlide)
                {
                    delayString = "_parent." + soundObjectName;
                }
                else
                {
                    delayString = "_parent._parent._parent._parent._parent." + soundObjectName;
                }
            }
            else
            {
                delayString = "nosondfile";
                local_delay = 0;
            }
            //Handle Cross-Slide Sound
            if (sndStopAfter != 0 && sndStopAfter != -1)
            {
                if (this.m_iPowerPointVersion < 12)
                {
                    sndStopAfter = sndStopAfter + soundInfoObj.slideIndex;
                    soundInfoObj.stopAfterSlide = sndStopAfter - 1;
                }
                else
                {
                    sndStopAfter = sndStopAfter + soundInfoObj2007.slideIndex;
                    soundInfoObj2007.stopAfterSlide = sndStopAfter - 1;
                }
            }


            //AddExtSpriteNode.
            theFlashXMLWriter_in.AddExtSpriteNode("SoundEffectSupporter_Depth" + this.m_iMaxDepthofCurentSlide.ToString(CultureInfo.InvariantCulture) + "_" + justInt, customAnimTemplateFileName);
            theFlashXMLWriter_in.AddRemoveObjectNode(this.m_iMaxDepthofCurentSlide, true);
            theFlashXMLWriter_in.AddPlaceObjectNode("SoundEffectSupporter_Depth" + this.m_iMaxDepthofCurentSlide.ToString(CultureInfo.InvariantCulture) + "_" + justInt, this.m_iMaxDepthofCurentSlide.ToString(CultureInfo.InvariantCulture), "Sprite", true);

            outputScript = "onClipEvent(load){var CADelay = " + local_delay.ToString(CultureInfo.InvariantCulture) +
                "; var afterCustomAnimation = " + afterCustomAnimation.ToString(CultureInfo.InvariantCulture) +
                "; var bAutoAdvancePlay = " + (this.m_bAutoAdvance.ToString(CultureInfo.InvariantCulture)).ToLower() + "; var StopPlayOn = " + sndStopAfter.ToString(CultureInfo.InvariantCulture) + "; var repeatCount = " + local_repeatCount.ToString(CultureInfo.InvariantCulture) +
                "; var bPlayParentMovieAfterAllAnimation = " + (local_isNextCustomAnimAfterPrevious.ToString(CultureInfo.InvariantCulture)).ToLower() + ";_global.bStopAnimation = false;_global.bAnimStoped = false; var InsertSoundEffect = " +
                delayString + "; var export_slide1_Sound = \"export_" + soundObjectName + "\";}";

            theFlashXMLWriter_in.AddSpriteScriptNode(outputScript, true);

            return soundObjectName;
        }

        private string AddSoundTagForCustomAnim(ref FlashXMLDocWriter theFlashXMLWriter_in, string soundFileName, int slideIndex, int sequanceIndex)
        {
            string soundIdForPlaying = "";

            if (true == File.Exists(soundFileName))
            {
                soundIdForPlaying = "export_slide" + slideIndex + "_ca_sound" + sequanceIndex;

                theFlashXMLWriter_in.AddSoundNode("slide" + slideIndex + "_ca_sound" + sequanceIndex, soundFileName, soundIdForPlaying);
            }

            return soundIdForPlaying;
        }

        /// <summary>
        /// Places the "AutoAdvanceDelayController" into the timeline of the ppt
        /// This has to be placed after all the CA is over..
        /// So suppose we are playing the graphs sprite in first slide, we should place this sprite
        /// after all other CA of the slide is over.
        /// </summary>
        private void PlaceAutoAdvanceDelayController(ref FlashXMLDocWriter theFlashXMLWriter_in, float dealy, string depth, bool bReoveFromDepth)
        {
            if (bReoveFromDepth == true)
            {
                theFlashXMLWriter_in.AddRemoveObjectNode(depth, true);
            }
            
            theFlashXMLWriter_in.AddPlaceObjectNode("ID_DelayBetweenAutoAdvances", depth, "Sprite", true);

            string autoAdvanceScript = "onClipEvent(load){ var delay =" + dealy.ToString(CultureInfo.InvariantCulture) + ";_global.bStopAnimation =false;}";

            theFlashXMLWriter_in.AddSpriteScriptNode(autoAdvanceScript, true);
            theFlashXMLWriter_in.AddScriptNode("stop();", true);

            theFlashXMLWriter_in.AddShowFrameNode(1, true);
        }
        #endregion //helper method(s)
        #endregion //public methods
    }
}
