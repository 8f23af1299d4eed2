/*
 * Builds an XML description of a Flash movie for one PowerPoint slide through a FlashXMLDocWriter,
 * then saves it to a file. CreateFlashXMLFile writes the header, background, sprite, sound and
 * shape definitions, places them, and then appends frames whose ActionScript drives playback and
 * moves to the next slide. Shared fields set elsewhere, such as movie size, frame rate, single-SWF
 * mode, auto-advance and the narration path and position string, decide which branches run.
 * ConvertNarratedVideoToSWF stores the narration SWF path that AddVideoNarrationToSlide reads
 * later, so it must run first for the video to appear. The remaining helpers raise progress
 * events, resolve hyperlink targets to slide indices, turn GIFs into SWFs, and attach or detach
 * the temporary presentation automation objects, which must be done in pairs.
 */
using System;
using System.IO;
using ZendaVik.Utils.XML;
using ZendaVik.FlashLib.FlashConverter;
using ZendaVik.PowerFlashPointSDK.PFPGeneralFunctions;
using ZendaVik.Utils.GeneralFunctions;
using System.Diagnostics;
using System.Globalization;

namespace ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter
{
	public partial class PPTtoXMLConversion : PowerPointToXMLConverterGlobalObjects
	{
		/// <summary>
		/// Does nothing unless a narration SWF path was stored; otherwise it defines the video as
		/// an external sprite inside the sprite NarratedClip, whose clip events stop it on load,
		/// stop it at its last frame and restart it on release, then places it as narratedVideo and
		/// calls a global script hook with it.
		/// </summary>
		public void AddVideoNarrationToSlide(ref FlashXMLDocWriter theFlashXMLWriter_in)
		{
			if (m_sNarratedSwfVideoPath != null)
			{
				string objID = "NarratedClip_NarratedVideo";
				string parentID = "MovieObj";
				// The stored path is wrapped in double quotes for the video converter's command
				// line, so the quotes are removed before using it as a sprite source.
				theFlashXMLWriter_in.AddExtSpriteNode(objID, m_sNarratedSwfVideoPath.Replace("\"", ""));
				theFlashXMLWriter_in.AddSpriteNode("NarratedClip");
				theFlashXMLWriter_in.AddPlaceObjectNode(objID, parentID, "1", "Sprite", false);

				theFlashXMLWriter_in.AddSpriteScriptNode("onClipEvent(load){this.stop();_global." + objID + " = this;}", false);
				theFlashXMLWriter_in.AddSpriteScriptNode("onClipEvent(enterFrame){if(this._currentframe == this._totalframes){this.stop();} ", false);
				theFlashXMLWriter_in.AddSpriteScriptNode("onClipEvent(release){this.gotoAndPlay(1);this.bPlaying = true;}", false);

				theFlashXMLWriter_in.AddPlaceObjectNode(objID, "narratedVideo", "100", "Sprite", true);

				if (sVideoNarrationPosDetails != string.Empty)
				{
					string[] temp = null;
					// The position string is pipe-separated and needs at least six fields: fields
					// 1 and 2 are X and Y, field 5 the scale. For example "a|10|20|176|144|2"
					// translates the clip to (20, 40). A shorter string or a non-numeric field
					// throws.
					temp = System.Text.RegularExpressions.Regex.Split(sVideoNarrationPosDetails, System.Text.RegularExpressions.Regex.Escape("|"));
					double fScaleValue = double.Parse((string)temp.GetValue(5));
					double fPosX = double.Parse((string)temp.GetValue(1)) * fScaleValue;
					double fPosY = double.Parse((string)temp.GetValue(2)) * fScaleValue;

					theFlashXMLWriter_in.AddTranslateNode(Convert.ToInt32(fPosX), Convert.ToInt32(fPosY), true);
				}
				else
				{
					// Without position details the clip goes to the fixed point (5, 400).
					theFlashXMLWriter_in.AddTranslateNode(5, 400, true);
				}

				string sScript = "";
				sScript = "_global.g_pfpGetVideoNarrationMovie(narratedVideo);";

				theFlashXMLWriter_in.AddScriptNode(sScript, true);

			}
		}

		/// <summary>
		/// Order matters: the header comes first, definitions are written before AddPlaceTags
		/// places them, and script frames follow. The method returns 1 once the document is saved;
		/// parse or writer errors propagate as exceptions.
		/// </summary>
		public int CreateFlashXMLFile(ATL_PPTAutomation.SlideMgmtClass theSlideObject, string sSlideXMLFileName_in)
		{
			FlashXMLDocWriter theFlashXMLWriter = new FlashXMLDocWriter();
			MovieAttributes theMovieAttributes = new MovieAttributes();

			// All settings are stored as strings and parsed here. Only the frame rate uses the
			// invariant culture, and a malformed value throws before anything is written.
			theMovieAttributes.SetAttributes(0, 0, int.Parse(m_sMovieWidth), int.Parse(m_sMovieHeight), float.Parse(m_sMovieFrameRate, CultureInfo.InvariantCulture), byte.Parse(m_sMovieVersion), bool.Parse(m_sMovieCompressed), int.Parse(m_sJpegCompression));
			theFlashXMLWriter.CreateMovieHeaderNode(theMovieAttributes);

			//To Add PreLoader Animation
			if (m_bCreateSingleSWFPerSlide)
			{
				AddPreloader(ref theFlashXMLWriter, "SlidePreloaderID", "0");
			}

			theFlashXMLWriter.AddBackgroundNode((int)m_clrMovieBackgroundColor.R, (int)m_clrMovieBackgroundColor.G, (int)m_clrMovieBackgroundColor.B);

			// A slide-specific background is added when the slide does not follow the master
			// background, and in single-SWF mode regardless of that setting.
			if (m_followMasterBg == 0 || m_bCreateSingleSWFPerSlide)
			{
				AddAndPlaceBackground(ref theFlashXMLWriter);
			}

			//For the Show Background button funtionality.
			if (m_bShowBgButton)
			{
				AddAndPlaceBackgroundButton(ref theFlashXMLWriter);
			}

			if (demoVersion)
			{
				// The last argument is the shape count plus 1000; for example, 40 shapes gives
				// 1040.
				AddAndPlaceFreeLogoToSlide(ref theFlashXMLWriter, (int)theSlideObject.SlideWidth, (int)theSlideObject.SlideHeight, m_iTotalShapesCount + 1000);
			}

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

			if (!m_bCreateSingleSWFPerSlide)
			{
				// The transition wait sprite is defined only in multi-SWF mode with a transition
				// applied and enabled. It is placed further down under the same condition.
				if (m_bTransitionApplied && includeSlideTransition)
				{
					string sSlideTransitionMovie = Path.Combine(pfpTargetFolder, "Templates", "TransWait.swf");
					theFlashXMLWriter.AddExtSpriteNode("TransWaitID", sSlideTransitionMovie);
				}
			}

			// Type 1 defines shapes as external sprites and type 2 as embedded shape tags. Any
			// other value adds no shape definitions, but placement still runs.
			switch (m_iShapeTagType)
			{
				case 1:
					AddExtSpriteTagsForShapes(ref theFlashXMLWriter);
					break;
				case 2:
					AddShapeTag(ref theFlashXMLWriter);
					break;
			}

			m_fSlideWidth = theSlideObject.SlideWidth;
			m_fSlideHeight = theSlideObject.SlideHeight;

			AddPlaceTags(ref theFlashXMLWriter);

			if (m_bVideoNarratedSlide)
			{
				AddVideoNarrationToSlide(ref theFlashXMLWriter);
			}

			if (!m_bCreateSingleSWFPerSlide)
			{
				AddScriptForStoppingSounds(ref theFlashXMLWriter);
			}

			if (!m_bCreateSingleSWFPerSlide)
			{
				if (m_bTransitionApplied && includeSlideTransition)
				{
					theFlashXMLWriter.AddPlaceObjectNode("TransWaitID", "3", "Sprite", true);
					theFlashXMLWriter.AddShowFrameNode(1, true);
				}
			}

			if (!m_bCreateSingleSWFPerSlide)
			{
				// From the second slide on, the previous slide's clip is removed from four
				// timelines up. For slide 3 the script becomes
				// "_parent._parent._parent._parent.Slide2.sld.Slide2.removeMovieClip();", followed
				// by its own frame.
				if (m_iCurrentSlideNumber > 1)
				{
					string strRemoveSld = "";
					int temp = m_iCurrentSlideNumber - 1;

					strRemoveSld = "_parent._parent._parent._parent.Slide" + temp + ".sld.Slide" + temp + ".removeMovieClip();";
					theFlashXMLWriter.AddScriptNode(strRemoveSld, true);
					theFlashXMLWriter.AddShowFrameNode(1, true);
				}
			}

			// The generated script clears interval timers left by earlier slides by counting
			// _global.timerIndex down to -1, or creates the timer array and index on first use.
			string sAssignCamera = "if(_global.timers != undefined ){ for(; _global.timerIndex >= 0 ; _global.timerIndex-- ){clearInterval( _global.timers[ _global.timerIndex ] );}";
			sAssignCamera += "}else{_global.timers = new Array();_global.timerIndex = -1;}";

			theFlashXMLWriter.AddScriptNode(sAssignCamera, true);
			// bool.ToString gives "True" or "False", so it is lowercased to form the ActionScript
			// literals true and false.
			theFlashXMLWriter.AddScriptNode("_global.bAutoPlay=" + m_bAutoAdvance.ToString(CultureInfo.InvariantCulture).ToLower() + ";", true);
			theFlashXMLWriter.AddScriptNode("_global.slideLoaded=true;", true);
			theFlashXMLWriter.AddScriptNode("_global.currentSlideIndex =" + theSlideObject.CurrentSlide + ";", true);
			theFlashXMLWriter.AddScriptNode("_global.noAnimations = 0;", true);
			theFlashXMLWriter.AddScriptNode("_global.bClickedForNextSlide=false;", true);

			// Only slides whose PQP_SLIDE tag equals "True" get their static and then dynamic
			// scripts, each added verbatim and only when non-empty.
			if (theSlideObject.get_TagValue("PQP_SLIDE") == true.ToString(CultureInfo.InvariantCulture))
			{
				string sStaticScript = theSlideObject.get_TagValue("PQP_STATIC_SCRIPT");
				if (sStaticScript != null && 0 < sStaticScript.Length)
				{
					theFlashXMLWriter.AddScriptNode(sStaticScript, true);
				}
				string sDynamicScript = theSlideObject.get_TagValue("PQP_DYNAMIC_SCRIPT");
				if (sDynamicScript != null && 0 < sDynamicScript.Length)
				{
					theFlashXMLWriter.AddScriptNode(sDynamicScript, true);
				}
			}

			theFlashXMLWriter.AddShowFrameNode(1, true);
			// The slide's dwell time is filled in one of three ways. With custom animations the
			// main sequence is read. With auto-advance the frame is held for frame rate times
			// seconds, where the seconds are truncated by the cast, so rate "12" and 5.7 seconds
			// give 60 frames. Otherwise the movie stops.
			if (m_customAnimationBehavior != enumCustomAnimationBehavior.Static)
			{
				ReadMainSequanceAndAddTagsForCustomAnimations(ref theFlashXMLWriter, theSlideObject.CurrentSlide);
			}
			else if (m_bAutoAdvance)
			{
				//staySeconds
				theFlashXMLWriter.AddShowFrameNode(int.Parse(m_sMovieFrameRate) * (int)m_fSlideAutoAdvaceTime, true);
			}
			else
			{
				theFlashXMLWriter.AddScriptNode("stop();", true);
				theFlashXMLWriter.AddShowFrameNode(1, true);
			}

			// On the last slide without auto-advance an extra stop frame keeps the movie from
			// running into the end-of-slide logic.
			if (theSlideObject.CurrentSlide == theSlideObject.TotalSlidesCount && (!m_bAutoAdvance))
			{
				theFlashXMLWriter.AddScriptNode("stop();", true);
				theFlashXMLWriter.AddShowFrameNode(1, true);
			}

			theFlashXMLWriter.AddScriptNode("_global.EndOfSlide(true);", true);
			theFlashXMLWriter.AddScriptNode("if ( _global.bAutoPlay == false) { stop();  }_global.bAnimStoped = false;", true);
			theFlashXMLWriter.AddShowFrameNode(1, true);

			// This is the frame the parent timeline returns to when it wraps past its last frame:
			// 2 normally, or 1 when the first slide has a transition.
			int iNoSlideTransitionFramesInAnimation = 2;
			if (transitionAppliedForFirstSlide)
			{
				iNoSlideTransitionFramesInAnimation = 1;
			}

			// In single-SWF mode the controlling timeline is _parent, otherwise it is four levels
			// up. A two-frame timeline replays from frame 1, the last frame wraps to the frame
			// chosen above, and any other frame advances. In multi-SWF mode it advances only if
			// NoSlidesLoaded has reached the current frame; otherwise it sets
			// _global.bClickedForNextSlide. The versions without auto-advance also reset
			// _global.btnClicked before advancing.
			if (m_bCreateSingleSWFPerSlide)
			{
				if (m_bAutoAdvance)
				{
					theFlashXMLWriter.AddScriptNode("if( _parent._totalframes == 2 ){ _parent.gotoAndPlay(1); } " +
					"else if(_parent._currentframe == _parent._totalframes ){_parent.gotoAndPlay(" + iNoSlideTransitionFramesInAnimation + ");}else{_parent.nextFrame();}", true);
				}
				else
				{
					theFlashXMLWriter.AddScriptNode("if( _parent._totalframes == 2 ){ _parent.gotoAndPlay(1); } " +
					"else if(_parent._currentframe == _parent._totalframes ){_parent.gotoAndPlay(" + iNoSlideTransitionFramesInAnimation + ");}" +
					"else{_global.btnClicked = false;_parent.nextFrame();}", true);
				}
			}
			else
			{
				if (m_bAutoAdvance)
				{
					theFlashXMLWriter.AddScriptNode("if( _parent._parent._parent._parent._totalframes == 2 ){ _parent._parent._parent._parent.gotoAndPlay(1); } " +
					"else if(_parent._parent._parent._parent._currentframe == _parent._parent._parent._parent._totalframes ){_parent._parent._parent._parent.gotoAndPlay(" + iNoSlideTransitionFramesInAnimation + ");}" +
					"else if(_parent._parent._parent._parent.NoSlidesLoaded >= _parent._parent._parent._parent._currentframe){_parent._parent._parent._parent.nextFrame();}else{_global.bClickedForNextSlide=true;}", true);
				}
				else
				{
					theFlashXMLWriter.AddScriptNode("if( _parent._parent._parent._parent._totalframes == 2 ){ _parent._parent._parent._parent.gotoAndPlay(1); } " +
					"else if(_parent._parent._parent._parent._currentframe == _parent._parent._parent._parent._totalframes ){_parent._parent._parent._parent.gotoAndPlay(" + iNoSlideTransitionFramesInAnimation + ");}" +
					"else if(_parent._parent._parent._parent.NoSlidesLoaded >= _parent._parent._parent._parent._currentframe){_global.btnClicked = false;_parent._parent._parent._parent.nextFrame();}" +
					"else{_global.bClickedForNextSlide=true;}", true);
				}
			}
			theFlashXMLWriter.AddShowFrameNode(1, true);

			// If the following slide has a transition, a final stop frame halts this movie.
			if (HasNextSlideTransition(m_iCurrentSlide))
			{
				theFlashXMLWriter.AddScriptNode("stop();", true);
				theFlashXMLWriter.AddShowFrameNode(1, true);
			}

			theFlashXMLWriter.SaveDocument(sSlideXMLFileName_in);
			return 1;
		}

		/// <summary>
		/// Application.DoEvents pumps the Windows message queue so a UI can repaint during a long
		/// conversion. It runs only when a handler is attached.
		/// </summary>
		private void CallElementProcessingEvent(string message)
		{
			if (OnElementProcessing != null)
			{
				OnElementProcessing.Invoke(message);
				System.Windows.Forms.Application.DoEvents();
			}
		}

		private void CallShapeProcessingEvent(int index)
		{
			if (OnShapeProcessing != null)
			{
				OnShapeProcessing.Invoke(index);
			}
		}

		//Supports Stopping Conversion.
		public void StopConversion()
		{
			stopConversion = true;//Stops the Conversion.
		}

		/// <summary>
		/// The sub-address is split on commas and needs at least two parts, otherwise the result is
		/// -1. A first part of "-1" means the last part is a keyword relative to iSldIndex:
		/// "-1,NEXT" on slide 4 gives 5. The result is not range-checked, so PREV on slide 1 gives
		/// 0. Any other first part is taken as a slide ID and resolved through a new automation
		/// object. Parse or automation failures, and unknown keywords, leave -1.
		/// </summary>
		private int GetSldIndexFromHyperlinkSubAddress(string hyperlinkSubAddress, int iSldIndex, int isldCount)
		{
			int iSldFound = -1;

			if (hyperlinkSubAddress != null && hyperlinkSubAddress != "")
			{
				string[] t;
				t = hyperlinkSubAddress.Split(',');

				//To Check This is a sldint or an enum.
				if (t.Length > 1)
				{
					if (t[0] == "-1")
					{
						//To convert enum to int.
						string value = t[t.Length - 1];
						switch (value)
						{
							case "NEXT":
								iSldFound = iSldIndex + 1;
								break;
							case "PREV":
								iSldFound = iSldIndex - 1;
								break;
							case "FIRST":
								iSldFound = 1;
								break;
							case "LAST":
								iSldFound = isldCount;
								break;
							default:
								break;
						}//End Of Switch
					}
					else
					{
						try
						{
							ATL_PPTAutomation.SlideMgmtClass theSlideObject = new ATL_PPTAutomation.SlideMgmtClass();
							theSlideObject.StartAutomation();
							iSldFound = theSlideObject.get_SlideIndexFromSlideID(int.Parse(t[0]));
						}
						catch
						{
						}
					}
				}
			}

			return iSldFound;
		}

		//To receive gif swf and place the tag in Swf
		public int GifToSwf(string sGifPath, ref ShapeInfo theShapeInfo_in)
		{
			// The method returns 100 unless a SWF larger than one byte appears at the
			// shape-ID-named path in the published files folder. In that case it returns 0 and
			// records both paths on the shape, with its ProgID set to ShockwaveFlash.
			int iRet = 100;
			string sGifSwfPath = Path.Combine(m_sPublishedFilesPath, theShapeInfo_in.shapeID + ".swf");
			if (File.Exists(sGifPath))
			{
				// The shape's Height and Width are stored as invariant-culture strings and parsed
				// before conversion.
				float shapeHeight = float.Parse(theShapeInfo_in.Height, CultureInfo.InvariantCulture);
				float shapeWidth = float.Parse(theShapeInfo_in.Width, CultureInfo.InvariantCulture);
				// Retriving shape rotation angle - image.
				float shapeRotationAngle = theShapeInfo_in.rotationAngle;
				GifSupport.myDLL.GifToSwfConvertion(sGifPath, sGifSwfPath, shapeWidth, shapeHeight, shapeRotationAngle, 30f);
				if (File.Exists(sGifSwfPath))
				{
					FileInfo fiGifSwfPath = new FileInfo(sGifSwfPath);
					if (fiGifSwfPath.Length > 1)
					{
						theShapeInfo_in.gifFilePath = sGifPath;
						theShapeInfo_in.gifSwfPath = sGifSwfPath;
						theShapeInfo_in.oleFormatProgID = "ShockwaveFlash";
						iRet = 0;
					}
				}
			}
			return iRet;
		}

		//For temp of PPTtoXMLConversion
		public void AttachTempPPtoShapeObject()
		{
			// Attaching happens only once, while theShapeObject is null. For PowerPoint version 12
			// or later, the temp presentation path is set to Modified.pptx and opened by the PPTX
			// automation object as well. Below 12, m_sPresNameInTheTempPublish keeps the value it
			// already holds.
			if (theShapeObject == null)
			{
				if (m_iPowerPointVersion >= 12)
				{
					m_sPresNameInTheTempPublish = Path.Combine(m_sPFPTempFolder, "Temp", "Publish", "Modified.pptx");
					thePPTXShapeObject = new ATL_PPTXAutomation.ShapeMgmtClass();
					thePPTXShapeObject.StartAutomation();
					thePPTXShapeObject.AttachPresentation(m_sPresNameInTheTempPublish);
				}

				theShapeObject = new ATL_PPTAutomation.ShapeMgmtClass();
				theShapeObject.StartAutomation();
				theShapeObject.AttachPresentation(m_sPresNameInTheTempPublish);
			}
		}

		//For temp of PPTtoXMLConversion
		public void DetachTempPPTFromShapeObject()
		{
			// Requires a prior AttachTempPPtoShapeObject; called without it, theShapeObject is
			// null and this line throws.
			theShapeObject.DetachPresentation();
			theShapeObject = null;

			if (m_iPowerPointVersion >= 12)
			{
				thePPTXShapeObject.DetachPresentation();
				thePPTXShapeObject = null;
			}
		}

		public int ConvertNarratedVideoToSWF(string sFilePath_in)
		{
			int iRet = 100;
			// Only paths longer than three characters whose extension appears in the list below
			// are converted.
			if (sFilePath_in != null && sFilePath_in.Length > 3)
			{
				string sExt = Path.GetExtension(sFilePath_in);
				string sConvertableVideoExts = ".mpg .avi .wmv .mp4 .mpeg";
				if (sConvertableVideoExts.Contains(sExt))
				{
					ATL_VideoProcessor.ConversionClass theVideoConverter = new ATL_VideoProcessor.ConversionClass();
					// Both source and target paths are quoted for the converter's command line.
					// The quoted target is kept in m_sNarratedSwfVideoPath, which is why the
					// quotes are stripped later when the sprite is added.
					theVideoConverter.SourcePath = "\"" + sFilePath_in + "\"";
					m_sNarratedSwfVideoPath = "\"" + Path.Combine(m_sPFPTempFolder, "Temp", Path.GetFileName(sFilePath_in) + ".swf\"");
					theVideoConverter.TargetPath = m_sNarratedSwfVideoPath;
					string sVideoConverterEnginePath = Path.Combine(pfpTargetFolder, "SupportFiles", "ffmpeg.exe");
					theVideoConverter.ConverterEnginePath = sVideoConverterEnginePath;
					// Quality stays 0 unless the settings' JPEG quality is exactly 100; a missing
					// or unparsable value is ignored.
					theVideoConverter.VideoQuality = 0;
					try
					{
						if (settingsDoc != null)
						{
							int videoQuality = int.Parse(settingsDoc.GetJpegQuality());
							if (videoQuality == 100)
							{
								theVideoConverter.VideoQuality = videoQuality;
							}
						}
					}
					catch
					{
					}

					string sVideoSize = string.Empty;
					// Size comes from fields 3 and 4 of the position string times the scale in
					// field 5. For example, "x|0|0|320|240|0.5" gives "160x120". Without details
					// the size is 176x144.
					if (sVideoNarrationPosDetails != string.Empty)
					{
						string[] temp = null;
						temp = System.Text.RegularExpressions.Regex.Split(sVideoNarrationPosDetails, System.Text.RegularExpressions.Regex.Escape("|"));
						double fScaleValue = double.Parse((string)temp.GetValue(5));
						double fWidth = double.Parse((string)temp.GetValue(3)) * fScaleValue;
						double fHeight = double.Parse((string)temp.GetValue(4)) * fScaleValue;

						sVideoSize = fWidth.ToString(CultureInfo.InvariantCulture) + "x" + fHeight.ToString(CultureInfo.InvariantCulture);
					}
					else
					{
						sVideoSize = "176x144";
					}


					theVideoConverter.VideoSize = sVideoSize;

					theVideoConverter.ConvertToSWF();
				}
			}
			return iRet;
		}

	}//end of convertppt

}//end of namespace
