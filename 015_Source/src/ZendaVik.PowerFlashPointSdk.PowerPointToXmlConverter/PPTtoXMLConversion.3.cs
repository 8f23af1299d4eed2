// PPTtoXMLConversion's methods that its pieces call but the repo does not hold; written from their callers.
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using ATL_PPTAutomation;
using ZendaVik.FlashLib.FlashConverter;
using ZendaVik.Utils.XML;
using ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip;
using ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip2007;

namespace ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter
{
    public partial class PPTtoXMLConversion
    {
        /// <summary>
        /// Stores the logo SWF path and offset and turns demoVersion on. The path is not checked
        /// here; AddAndPlaceFreeLogoToSlide checks it each time it places the logo, and no method
        /// in this file sets demoVersion back to false.
        /// </summary>
        public void SetFreeLogoInfo(string sFreeLogoSwfPath, int left, int top)
        {
            demoSWFFile = sFreeLogoSwfPath;
            demoVersion = true;
            freeLogoSwfLeft = left;
            freeLogoSwfTop = top;
        }

        /// <summary>
        /// Writes the logo as an external sprite and places it at the given depth, moved to the
        /// stored offset. Each coordinate is capped at the slide size, so the logo's top-left
        /// corner stays inside the slide on the right and bottom sides.
        /// </summary>
        private void AddAndPlaceFreeLogoToSlide(ref FlashXMLDocWriter theFlashXMLWriter_in, int slideWidth, int slideHeight, int depth)
        {
            // The sprite node defines "FreeLogoID" for the place node that follows, so when the
            // file is missing neither node is written and nothing refers to an undefined sprite.
            if (!File.Exists(demoSWFFile))
                return;
            theFlashXMLWriter_in.AddExtSpriteNode("FreeLogoID", demoSWFFile);
            theFlashXMLWriter_in.AddPlaceObjectNode("FreeLogoID", depth.ToString(CultureInfo.InvariantCulture), "Sprite", true);
            // Math.Min only caps large values. For example, left 900 on a slide 720 wide gives
            // 720, while a negative offset is passed through unchanged.
            theFlashXMLWriter_in.AddTranslateNode(Math.Min(freeLogoSwfLeft, slideWidth), Math.Min(freeLogoSwfTop, slideHeight), true);
        }

        // The sound file of each sound inserted in the current slide, exported under "export_" + its script object name.
        private void AddSoundTagForAllInsertedSound(ref FlashXMLDocWriter theFlashXMLWriter_in)
        {
            // Each entry is { script name, file path }. A sound whose file is not on disk is
            // skipped here and also by the script builder below, so attachSound only names exports
            // that were written.
            foreach (string[] sound in GetSoundsOfCurrentSlide())
            {
                if (File.Exists(sound[1]))
                    theFlashXMLWriter_in.AddSoundNode(sound[0], sound[1], "export_" + sound[0]);
            }
        }

        // A single slide SWF holds its own Sound objects (scripts reach them as _parent.<name>).
        private void AddSoundSupportingObjectAndScriptForSingleSWFPerSlide(ref FlashXMLDocWriter theFlashXMLWriter_in)
        {
            // All sounds share one script string. A sound named snd1 adds "var snd1 = new
            // Sound(this);snd1.attachSound("export_snd1");", and its export name has to match the
            // one written by AddSoundTagForAllInsertedSound.
            string sScript = "";
            foreach (string[] sound in GetSoundsOfCurrentSlide())
            {
                if (File.Exists(sound[1]))
                    sScript += "var " + sound[0] + " = new Sound(this);" + sound[0] + ".attachSound(\"export_" + sound[0] + "\");";
            }
            // An empty string means no sound file was found, so no script node is added at all.
            if (sScript != "")
                theFlashXMLWriter_in.AddScriptNode(sScript, true);
        }

        // { script object name, sound file } of the current slide's sounds.
        private System.Collections.Generic.List<string[]> GetSoundsOfCurrentSlide()
        {
            System.Collections.Generic.List<string[]> sounds = new System.Collections.Generic.List<string[]>();
            // Below version 12, the older sound manager is used and its file names are joined
            // under the temp folder. For example, "a.wav" becomes
            // <temp>\Temp\Publish\Original_files\a.wav. The other branch uses soundFilename as it
            // is.
            if (m_iPowerPointVersion < 12)
            {
                // Sounds are indexed from 1 up to and including the count. Only those whose
                // slideIndex equals m_iCurrentSlide are kept, so m_iCurrentSlide must be set
                // before this is called.
                for (int k = 1; k <= m_soundInfoManip.GetSoundsCount(); k++)
                {
                    SoundInfo aSoundInfo = m_soundInfoManip.GetSoundInfo(k);
                    if (aSoundInfo.slideIndex == m_iCurrentSlide)
                        sounds.Add(new string[] { aSoundInfo.soundObjectNameForACScript, Path.Combine(m_sPFPTempFolder, "Temp", "Publish", "Original_files", aSoundInfo.soundFilename) });
                }
            }
            else
            {
                for (int k = 1; k <= m_soundInfoManip2007.GetSoundsCount(); k++)
                {
                    SoundInfo2007 aSoundInfo2007 = m_soundInfoManip2007.GetSoundInfo(k);
                    if (aSoundInfo2007.slideIndex == m_iCurrentSlide)
                        sounds.Add(new string[] { aSoundInfo2007.soundObjectNameForACScript, aSoundInfo2007.soundFilename });
                }
            }
            return sounds;
        }

        // The main sequence's timeline: a stop before each on-click effect, then the effect's delay and duration in frames.
        private void ReadMainSequanceAndAddTagsForCustomAnimations(ref FlashXMLDocWriter theFlashXMLWriter_in, int slideIndex)
        {
            // The rate is parsed with the invariant culture, so "12.5" reads the same under any
            // locale; text that is not a number throws.
            float fFrameRate = float.Parse(m_sMovieFrameRate, CultureInfo.InvariantCulture);
            // The reader is stateful. SlideIndex must be set before the count is read, and
            // SequanceIndex before the trigger, delay and speed of each effect are read.
            customAnimDocReader.SlideIndex = slideIndex;
            int iSequanceCount = customAnimDocReader.GetSequanceCount();
            for (int i = 1; i <= iSequanceCount && !stopConversion; i++)
            {
                customAnimDocReader.SequanceIndex = i;
                // For trigger type 1, the stop() script gets its own single frame, which sits
                // ahead of the frames that play the effect.
                if (customAnimDocReader.GetTriggerType() == 1)
                {
                    theFlashXMLWriter_in.AddScriptNode("stop();", true);
                    theFlashXMLWriter_in.AddShowFrameNode(1, true);
                }
                // For example, a delay of 0.5 s plus a speed of 1.0 s at 12 fps gives 18 frames.
                // The cast truncates, so 0.3 s gives 3 frames, and Max keeps a zero-length effect
                // at one frame.
                int iFrames = (int)((customAnimDocReader.GetDelay() + customAnimDocReader.GetSpeed()) * fFrameRate);
                theFlashXMLWriter_in.AddShowFrameNode(Math.Max(1, iFrames), true);
            }
            // Without auto-advance, the timeline ends in a stop() frame.
            if (!m_bAutoAdvance)
            {
                theFlashXMLWriter_in.AddScriptNode("stop();", true);
                theFlashXMLWriter_in.AddShowFrameNode(1, true);
            }
        }

        /// <summary>
        /// A new SlideMgmtClass is started on every call, even when transitions are excluded.
        /// </summary>
        private bool HasNextSlideTransition(int iSlideIndex)
        {
            SlideMgmtClass theSlide = new SlideMgmtClass();
            theSlide.StartAutomation();
            // An index equal to or greater than the slide count is the last slide, which has no
            // next slide. With 10 slides, index 10 returns false and index 9 reads slide 10.
            if (!includeSlideTransition || iSlideIndex >= theSlide.TotalSlidesCount)
                return false;
            theSlide.CurrentSlide = (short)(iSlideIndex + 1);
            return !string.IsNullOrEmpty(theSlide.SlideTransitionName);
        }

        /// <summary>
        /// Adds a Para child under the root holding the paragraph's index, rotated left and top,
        /// width and height. Every number is written with the invariant culture.
        /// </summary>
        private void CreateCurrentShapeTextXMLForThePara2(int iParaIndex, ref ShapeMgmtClass theShape, ref XMLDocWriter theXmlWriter)
        {
            theXmlWriter.AddChildNodeToRoot("Para", true);
            theXmlWriter.AddAttribute("Index", iParaIndex.ToString(CultureInfo.InvariantCulture));
            theXmlWriter.AddAttribute("Left", theShape.get_ParagraphRotatedLeft(iParaIndex).ToString(CultureInfo.InvariantCulture));
            theXmlWriter.AddAttribute("Top", theShape.get_ParagraphRotatedTop(iParaIndex).ToString(CultureInfo.InvariantCulture));
            theXmlWriter.AddAttribute("Width", theShape.get_ParagraphWidth(iParaIndex).ToString(CultureInfo.InvariantCulture));
            theXmlWriter.AddAttribute("Height", theShape.get_ParagraphHeight(iParaIndex).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Writes the same attributes as a complete, empty Para element; the caller must already
        /// have an enclosing element open.
        /// </summary>
        private void CreateCurrentShapeTextXMLForTheParaWithByLetterByWord(int iParaIndex, ref ShapeMgmtClass theShape, ref XmlTextWriter theXmlWriter)
        {
            theXmlWriter.WriteStartElement("Para");
            theXmlWriter.WriteAttributeString("Index", iParaIndex.ToString(CultureInfo.InvariantCulture));
            theXmlWriter.WriteAttributeString("Left", theShape.get_ParagraphRotatedLeft(iParaIndex).ToString(CultureInfo.InvariantCulture));
            theXmlWriter.WriteAttributeString("Top", theShape.get_ParagraphRotatedTop(iParaIndex).ToString(CultureInfo.InvariantCulture));
            theXmlWriter.WriteAttributeString("Width", theShape.get_ParagraphWidth(iParaIndex).ToString(CultureInfo.InvariantCulture));
            theXmlWriter.WriteAttributeString("Height", theShape.get_ParagraphHeight(iParaIndex).ToString(CultureInfo.InvariantCulture));
            theXmlWriter.WriteEndElement();
        }

        private bool IsAnyOneOfParagraphInThisShapeHasCustomAnimation(string sShapeID)
        {
            return customAnimDocReader.IsAnyOneOfParagraphInThisShapeHasCustomAnimation(sShapeID);
        }

        private bool IsThisShapeFirstCAEntrance(ShapeInfo theShapeInfo)
        {
            return customAnimDocReader.IsThisShapeFirstCAEntrance(theShapeInfo.shapeID, true);
        }

        // The shape's paragraphs that no effect of the slide animates go into the shape's sprite.
        private void AddParagraphsInShapeHavingNoCAAndFirstCANotEntrance2(ShapeInfo theShapeInfo, ref FlashXMLDocWriter theFlashXMLWriter_in, ref ShapeParagraphsManip paragraphManip)
        {
            // Passing true skips every paragraph that has an animate-text entry.
            PlaceParagraphSprites(theShapeInfo, paragraphManip, ref theFlashXMLWriter_in, true);
        }

        private void AddParagraphSpriteIntoShapeSprite(ShapeInfo theShapeInfo, ref FlashXMLDocWriter theFlashXMLWriter_in)
        {
            // Passing false places every paragraph that has text blocks, using the shape's own
            // paragraph manipulator.
            PlaceParagraphSprites(theShapeInfo, theShapeInfo.paragraphsManip, ref theFlashXMLWriter_in, false);
        }

        // Places each paragraph sprite ("sld<slide>shp<shape>para<n>sprt") in the open shape sprite, at the paragraph's place in the shape.
        private void PlaceParagraphSprites(ShapeInfo theShapeInfo, ShapeParagraphsManip paragraphManip, ref FlashXMLDocWriter theFlashXMLWriter_in, bool bOnlyNotAnimated)
        {
            // A shape without a paragraph manipulator gets no paragraph sprites.
            if (paragraphManip == null)
                return;
            paragraphManip.InitDocReading();
            // The shape ID must be an integer string, or int.Parse throws.
            int iShapeID = int.Parse(theShapeInfo.shapeID, CultureInfo.InvariantCulture);
            for (int ip = 1; ip <= paragraphManip.GetParagraphsCount() && !stopConversion; ip++)
            {
                paragraphManip.CurrentParagraphIndex = ip;
                // Skipped paragraphs still use up their number, so depth and ID stay tied to the
                // paragraph. If paragraph 2 is empty, paragraphs 1 and 3 are placed at depths 1
                // and 3.
                if (paragraphManip.GetBlockNodesCountInCurrentPara() < 1)
                    continue;
                // -1 means no effect animates this paragraph's text.
                if (bOnlyNotAnimated && customAnimDocReader.GetAnimateTextFromParagraphIndexAndShapeID(iShapeID, ip) != -1)
                    continue;
                int paraLeft = 0, paraTop = 0;
                paragraphManip.GetParagraphPosition(ref paraLeft, ref paraTop);
                // For example, slide 3, shape "12", paragraph 2 gives "sld3shp12para2sprt", placed
                // at depth 2.
                string sParaSpriteID = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" + ip + "sprt";
                theFlashXMLWriter_in.AddPlaceObjectNode(sParaSpriteID, ip.ToString(CultureInfo.InvariantCulture), "Sprite", false);
                // The offset is relative to the shape's top-left corner. A paragraph at (150, 90)
                // in a shape at (100, 80) is moved by (50, 10).
                theFlashXMLWriter_in.AddTranslateNode(paraLeft - theShapeInfo.shapeDimension.left, paraTop - theShapeInfo.shapeDimension.top, false);
            }
        }

        // A media shape's sprite plays the shape's sound when clicked.
        private void AddSpriteScriptForMediaShapeForPlayingSound(ref FlashXMLDocWriter theFlashXMLWriter_in, string sShapeID)
        {
            string soundOBJName = null;
            if (m_iPowerPointVersion < 12)
            {
                SoundInfo aSoundInfo = new SoundInfo();
                if (m_soundInfoManip.GetSoundInfo(ref aSoundInfo, sShapeID, m_iCurrentSlide))
                    soundOBJName = aSoundInfo.soundObjectNameForACScript;
            }
            else
            {
                SoundInfo2007 aSoundInfo2007 = new SoundInfo2007();
                if (m_soundInfoManip2007.GetSoundInfo(ref aSoundInfo2007, sShapeID, m_iCurrentSlide))
                    soundOBJName = aSoundInfo2007.soundObjectNameForACScript;
            }
            // If the shape has no sound entry on the current slide, no script is added.
            if (soundOBJName == null)
                return;
            // With one SWF per slide, the Sound objects are one level up; otherwise the script
            // climbs five parents. For snd1 in the first case, it gives
            // "onClipEvent(release){_parent.snd1.stop();_parent.snd1.start();}", so each click
            // restarts the sound.
            string sPath = m_bCreateSingleSWFPerSlide ? "_parent." : "_parent._parent._parent._parent._parent.";
            theFlashXMLWriter_in.AddSpriteScriptNode("onClipEvent(release){" + sPath + soundOBJName + ".stop();" + sPath + soundOBJName + ".start();}", false);
        }
    }
}
