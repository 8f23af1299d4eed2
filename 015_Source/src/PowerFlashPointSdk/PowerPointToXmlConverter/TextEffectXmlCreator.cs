/*
 * Builds a movie-description XML document that animates one paragraph of a shape's text either one
 * character block at a time or one word at a time, saves it to a file and returns the frame count
 * of the animated section. CreateXML stores the call's settings in fields, starts a fresh
 * FlashXMLDocWriter and hands off to the letter or word generator. Both generators follow the same
 * order: register template and character sprites, optionally place the text statically, place one
 * effect-template instance per block or word with a load script carrying its start delay, and add
 * a long show-frame. They then finish with a closing frame that can re-place or remove the text
 * and runs stop/repeat script. When several custom animations run together, the helper methods
 * wrap each block in a chain of nested effect sprites and advance shared per-sequence delays kept
 * on the info object.
 */
using System;
using System.Globalization;

using ZendaVik.FlashLib.FlashConverter;
using ZendaVik.Utils.Xml;

namespace ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter
{
    /// <summary>
    /// Each CreateXML call overwrites every field below and builds a new writer, so one instance
    /// can be reused for successive paragraphs, but not for overlapping calls.
    /// </summary>
    class TextEffectXmlCreator
    {
        /// <summary>
        /// Receives every node in document order; the order of Add calls is the order of the
        /// emitted XML.
        /// </summary>
        FlashXMLDocWriter theDocWriter;
        /// <summary>
        /// Shared input; the multi-animation helpers write back into its currentDelay entries, and
        /// AddEffectTemplateAndDelayTemplate can lower its iSeqCountWithPrevious.
        /// </summary>
        TextEffectXmlCreatorInfo textEffectXMLCreatorInfo;
        string outputXMLFile;
        /// <summary>
        /// These motion-path positions are read only by PlaceAllCharactersWithoutEffect, so the
        /// word-by-word path ignores them.
        /// </summary>
        bool isItCAMotionPath = false;
        int shapeLeftAfterCAMotionPath = 0;
        int shapeTopAfterCAMotionPath = 0;
        int shapeLeftCurrent = 0;
        int shapeTopCurrent = 0;

        /// <summary>
        /// Returns the value computed as (int)(lastDelay * 30) in the chosen generator, which
        /// callers can use as the length of the animated section; the XML file itself is written as
        /// a side effect before returning.
        /// </summary>
        public int CreateXML(ref TextEffectXmlCreatorInfo txtEftXMLinfo, string outputXMLFilePath
            , bool b_isItCAMotionPath, int shpTopAfterCAMotionPath, int shpLeftAfterCAMotionPath, int shpTopCurrent, int shpLeftCurrent)
        {
            int lastFrame = 0;
            textEffectXMLCreatorInfo = txtEftXMLinfo;
            //If this animation is CA Motion path animation, 
            //then shape position after CA Motion path is taken here for setting
            //shape position in the animation xml
            outputXMLFile = outputXMLFilePath;
            isItCAMotionPath = b_isItCAMotionPath;
            shapeTopAfterCAMotionPath = shpTopAfterCAMotionPath;
            shapeLeftAfterCAMotionPath = shpLeftAfterCAMotionPath;
            shapeTopCurrent = shpTopCurrent;
            shapeLeftCurrent = shpLeftCurrent;
            // Must run before either generator, since both append to theDocWriter and expect the
            // movie header to be in place first.
            InitEffectXMLDocWriter();
            // letterByLetter selects per-character placement; otherwise blocks are grouped by
            // their word index and animated as whole words.
            if (txtEftXMLinfo.letterByLetter)
            {
                lastFrame = CreateXmlForLetterByLetter();
            }
            else
            {
                lastFrame = CreateXMLForWordByWord();
            }

            return lastFrame;
        }

        /// <summary>
        /// Replaces any writer from a previous call, so nodes never carry over between documents.
        /// </summary>
        void InitEffectXMLDocWriter()
        {
            theDocWriter = new FlashXMLDocWriter();
            MovieAttributes movieAttributes = new MovieAttributes();
            // The 30f passed here is the same factor the generators multiply delays by when
            // turning them into a frame count.
            movieAttributes.SetAttributes(0, 0, 200, 200,
                30f, 7, true, 100);

            theDocWriter.CreateMovieHeaderNode(movieAttributes);
        }

        /// <summary>
        /// Emitted on the first frame when repeatCount exceeds 1; the counter is set only if still
        /// undefined, so jumping back to frame 1 on a repeat does not reset it, and a global button
        /// click forces it to 1 to stop further repeats.
        /// </summary>
        void AddRepeatAnimationScriptAtBeginning()
        {
            string rawScript = "if(RepeatAnimation==undefined){RepeatAnimation=" + textEffectXMLCreatorInfo.repeatCount +
                ";}this.onEnterFrame=function(){if(_global.btnClicked==true){RepeatAnimation=1;this.onEnterFrame=null;}}";
            theDocWriter.AddScriptNode(rawScript, true);
        }
        /// <summary>
        /// appendScript runs only on the final pass: while RepeatAnimation is above 1 the movie
        /// jumps back to frame 1 and decrements it, so a repeatCount of 3 plays three times in all.
        /// </summary>
        void AddRepeatAnimationScriptAtEnd(string appendScript)
        {
            string rawScript = "if(RepeatAnimation>1){this.gotoAndPlay(1);RepeatAnimation--;}else{" + appendScript + "}this.onEnterFrame=null;";
            theDocWriter.AddScriptNode(rawScript, true);
        }
        /// <summary>
        /// Letter mode writes, in order: templates, one external sprite per block with an export
        /// name, optional static text, one effect instance per block, a long show-frame, then a
        /// closing frame with static/removed text and stop script.
        /// </summary>
        int CreateXmlForLetterByLetter()
        {
            AddEffectTemplateAndDelayTemplate();
            // Export names are needed here because each block's frame script attaches its glyph by
            // the name "export_" plus its sprite ID.
            AddAllSWFsForEachCharIntoTheMovie(true);

            //First Enter Effect Custom Anim is the start effect
            if (textEffectXMLCreatorInfo.effectType != "Entrance" && textEffectXMLCreatorInfo.bIsFirstAnimMovingType == false)
                PlaceAllCharactersWithoutEffect(1, false);

            // The per-letter stagger scales the between-letter delay by nSpeed/100; for example
            // nSpeed 2 and delayBetweenLetters/1000 of 0.5 give 2 * 0.5 / 100 = 0.01 added per
            // block.
            double delayBetweenLetters = (textEffectXMLCreatorInfo.delayBetweenLetters / 1000);
            double delayPerLettr = ((double)textEffectXMLCreatorInfo.nSpeed * delayBetweenLetters) / 100; ;
            ShapeParagraphsManip theParaManip = textEffectXMLCreatorInfo.theShapeInfo.paragraphsManip;
            // The paragraph manipulator keeps a current paragraph, so it must be set before the
            // position and block queries below.
            theParaManip.CurrentParagraphIndex = textEffectXMLCreatorInfo.paraIndex;
            int x = 0, y = 0;
            // x and y are the paragraph origin; every block position below is made relative to it.
            theParaManip.GetParagraphPosition(ref x, ref y);
            int blocksCount = theParaManip.GetBlockNodesCountInCurrentPara();
            structBlockNodeInfo blockNodeInfo;
            int left, top;
            int charWidth, charHeight;
            bool bPlayParentMovie = false;
            if (textEffectXMLCreatorInfo.repeatCount > 1)
            {
                AddRepeatAnimationScriptAtBeginning();
            }
            string clipEvent = "";
            double maxDelay = 0;
            // iSpeed starts at the effect's own delay and grows by delayPerLettr per block,
            // becoming each block's CADelay.
            double iSpeed = textEffectXMLCreatorInfo.delay;

            // Block indexes are 1-based and double as both display depth and external sprite ID
            // for that block.
            for (int letter = 1; letter <= blocksCount; letter++)// every char is added one after one
            {
                blockNodeInfo = theParaManip.GetBlockNodeInfo(letter);
                string effectPlaceName = "effect_char" + letter;
                // Clears whatever sits at this depth, such as the static copy placed before the
                // loop, so the effect instance can take its place.
                theDocWriter.AddRemoveObjectNode(letter, true);

                // Only the final block gets the flag to play the parent movie, so the parent
                // resumes once, after the last character.
                if ((letter == blocksCount) && (textEffectXMLCreatorInfo.playParentMovieAfterAllCustomAnim == true))
                {
                    bPlayParentMovie = true;
                }
                bool bStartBlock = false, bEndBlock = false;

                if (letter == 1)
                {
                    bStartBlock = true;
                }
                if (letter == blocksCount)
                {
                    bEndBlock = true;
                }

                // The script captures iSpeed before it is advanced, so block 1 starts at the base
                // delay, block 2 at base + delayPerLettr, and so on.
                clipEvent = GetOnClipEventScript(iSpeed, bStartBlock, bEndBlock, blockNodeInfo.m_iCharWidth, blockNodeInfo.m_iCharHeight, bPlayParentMovie);
                iSpeed = iSpeed + delayPerLettr;
                string exportMovieName = "";
                // When other animations run with this one, the block is wrapped in nested effect
                // sprites and exportMovieName receives the outermost one to attach instead of the
                // raw glyph.
                if (textEffectXMLCreatorInfo.isMultiCustomAnimation && textEffectXMLCreatorInfo.iSeqCountWithPrevious != 0)
                {
                    // maxDelay is overwritten, not maximised, on each block, so the value used
                    // after the loop comes from the last block processed.
                    maxDelay = AddMultiEffectCustomAnimationForLetters(bPlayParentMovie, bStartBlock, bEndBlock, x, y, blockNodeInfo.m_iCharWidth, blockNodeInfo.m_iCharHeight, blockNodeInfo, ref effectPlaceName, ref exportMovieName);
                }

                // The instance name effect_char plus the block index is what the frame script
                // below uses to reach the placed template.
                theDocWriter.AddPlaceObjectNode("effectTemplateID", effectPlaceName, letter.ToString(), "Sprite", true);
                theDocWriter.AddSpriteScriptNode(clipEvent, true);

                // Half the block size less 9 is the centring offset; a block 40 wide gives 40 / 2
                // - 9 = 11, which is added to the instance position and subtracted again inside
                // it.
                charWidth = blockNodeInfo.m_iCharWidth / 2 - 9;
                charHeight = blockNodeInfo.m_iCharHeight / 2 - 9;
                // When the shape has an initial position, the block is shifted by how far the
                // shape has moved from it; for example left 120, shape left 250, Initial_Left 200
                // and x 20 give 120 + 250 - 200 - 20 = 150.
                if (textEffectXMLCreatorInfo.theShapeInfo.IsInitialPositionSet)
                {
                    left = int.Parse(blockNodeInfo.left) +
                        textEffectXMLCreatorInfo.theShapeInfo.shapeDimension.left
                        - textEffectXMLCreatorInfo.theShapeInfo.Initial_Left
                        - x;
                    top = int.Parse(blockNodeInfo.top) +
                        textEffectXMLCreatorInfo.theShapeInfo.shapeDimension.top
                        - textEffectXMLCreatorInfo.theShapeInfo.Initial_Top
                        - y;
                }
                else
                {
                    left = int.Parse(blockNodeInfo.left) - x;
                    top = int.Parse(blockNodeInfo.top) - y;

                }
                // The instance sits at the block position plus the centring offset; the glyph
                // inside is moved back by the same amount, so the glyph's corner lands exactly on
                // left, top.
                theDocWriter.AddTranslateNode(left + charWidth,
                    top + charHeight, true);
                string exportMovieText = "export_" + blockNodeInfo.m_sSpriteID;
                if (textEffectXMLCreatorInfo.isMultiCustomAnimation && textEffectXMLCreatorInfo.iSeqCountWithPrevious != 0)
                {
                    exportMovieText = exportMovieName;
                }
                // Attaches the glyph, or the nested multi-effect sprite, into the template's
                // effect.temp clip as temp1 at depth 2 and offsets it by minus the centring
                // values, then stops the timeline on this frame.
                string testScript = effectPlaceName + ".effect.temp.attachMovie(\"" + exportMovieText
                    + "\",\"temp1\",2);" + effectPlaceName + ".effect.temp.temp1._x= " +
                    (-charWidth).ToString() + "; " + effectPlaceName + ".effect.temp.temp1._y = " + (-charHeight).ToString() + ";stop();";
                theDocWriter.AddScriptNode(testScript, true);
            }

            // iSpeed has already moved one step past the last block, and nSpeed is added on top;
            // with nSpeed 2 and final iSpeed 1.5 lastDelay is 3.5.
            double lastDelay = textEffectXMLCreatorInfo.nSpeed + iSpeed;
            if (textEffectXMLCreatorInfo.isMultiCustomAnimation)
            {
                if (lastDelay < maxDelay)
                {
                    lastDelay = maxDelay;
                }
            }
            // Truncates to whole frames; the 3.5 example gives (int)(3.5 * 30) = 105 frames.
            int thisFrame = (int)(lastDelay * 30);
            theDocWriter.AddShowFrameNode(thisFrame, true);
            //The Entrance Effect is the starting custom animation, where 
            //as enter effect is the 2nd custom Animation. 
            // So for XML 2, this (entrance animation) is the starting animation.
            if (textEffectXMLCreatorInfo.effectType == "Entrance" ||
                textEffectXMLCreatorInfo.effectType == "Emphasis" ||
                isItCAMotionPath == true)
                PlaceAllCharactersWithoutEffect(1, true);

            // The string comparison is case-sensitive, so only the exact value "exit" clears
            // depths 1 through blocksCount.
            if (textEffectXMLCreatorInfo.effectType == "exit")
                AddRemoveTags(1, blocksCount);
            string rawScript = "stop();";
            // Resuming the parent movie is appended to the closing stop only when the paragraph is
            // the last custom animation to play before the parent continues.
            if (textEffectXMLCreatorInfo.playParentMovieAfterAllCustomAnim == true)
            {
                rawScript = rawScript + "_parent.play();";
            }
            // With repeats the closing script either loops back to frame 1 or, on the last pass,
            // runs the stop/parent script.
            if (textEffectXMLCreatorInfo.repeatCount > 1)
            {
                AddRepeatAnimationScriptAtEnd(rawScript);
            }
            else
            {
                theDocWriter.AddScriptNode(rawScript, true);
            }
            // A one-frame closing section holds the static or cleared text and the stop script
            // before the document is saved.
            theDocWriter.AddShowFrameNode(1, true);
            ((XMLDocBase)theDocWriter).SaveDocument(outputXMLFile);
            return thisFrame;
        }
        /// <summary>
        /// Builds, for one block, a chain of sprites, one per animation running with the current
        /// one; paraLeft and paraTop are not read, and the returned value is the largest speed +
        /// delay + accumulated delay across the sequences.
        /// </summary>
        double AddMultiEffectCustomAnimationForLetters(bool playParentMovieAfterAnimation, bool animateTextFirstEffect, bool animateTextEndEffect,
            int paraLeft, int paraTop, int width, int height, structBlockNodeInfo blockNodeInfo, ref string effectPlaceName, ref string exportMovie)
        {

            double maxDelay = 0;
            string exportMovieName = "";
            // The first link in the chain attaches the block's own glyph export; each later link
            // attaches the sprite built in the previous iteration.
            string exportMovieNameOfBlock = "export_" + blockNodeInfo.m_sSpriteID;
            for (int i = 0; i < textEffectXMLCreatorInfo.iSeqCountWithPrevious; i++)
            {
                // Each sequence has its own stagger; for example aSpeed 4 and aDelayBetweenBlocks
                // 250 give 4 * 0.25 / 100 = 0.01 per block.
                double delayBetweenLetters = textEffectXMLCreatorInfo.aDelayBetweenBlocks[i] / 1000f;
                double delayPerLettr = ((double)textEffectXMLCreatorInfo.aSpeed[i] * delayBetweenLetters) / 100;

                string theMCName = "effectTemplateID" + i;
                string theMCInstanceName = effectPlaceName + "_MultMov_" + i;
                // The export name is made from the block id and the sequence index, so a block id
                // that is reused would produce duplicate export names.
                exportMovieName = blockNodeInfo.id + "_multiIndex" + i;
                // The sprite node is opened before its contents; the following nodes are added
                // with false as their last argument, unlike the main timeline calls in the
                // generators.
                theDocWriter.AddSpriteNode(theMCInstanceName, exportMovieName);

                string multiEffectPlaceName = effectPlaceName + "_multiEffect_" + i;
                // Depth i + 1 inside the sprite keeps the 0-based sequence index off depth 0.
                theDocWriter.AddPlaceObjectNode(theMCName, multiEffectPlaceName, (i + 1).ToString(), "Sprite", false);
                string clipEvent = "";

                // CADelay takes currentDelay[i] before the increment below, so this block starts
                // where the previous block of the same sequence left off.
                clipEvent = "onClipEvent(load){var animateText = 1 ; var bPlayParentMovieAfterAllAnimation ="
                    + playParentMovieAfterAnimation.ToString().ToLower()
                    + ";var movieWidth=" + textEffectXMLCreatorInfo.movieWidth + ";var movieHeight=" + textEffectXMLCreatorInfo.movieHeight + ";var exportSoundName=\""
                    + textEffectXMLCreatorInfo.exportSoundName + "\"; var nSpeed= " + textEffectXMLCreatorInfo.aSpeed[i]
                    + "; var afterCustomAnimation= 1;" + ";_global.bStopAnimation = false;_global.bAnimStoped = false;animateTextFirstEffect = "
                    + animateTextFirstEffect.ToString().ToLower() + ";animateTextEndEffect = " + animateTextEndEffect.ToString().ToLower()
                    + ";var shapeHeight=" + height + "; var shapeWidth= " + width + ";var shapeLeft = " + textEffectXMLCreatorInfo.theShapeInfo.shapeDimension.left.ToString() +
                    ";var shapeTop = " + textEffectXMLCreatorInfo.theShapeInfo.shapeDimension.top.ToString() + "; var CADelay=" + textEffectXMLCreatorInfo.currentDelay[i] + ";}";

                // Written back to the shared info object, so the stagger accumulates across blocks
                // and across calls that share the same info.
                textEffectXMLCreatorInfo.currentDelay[i] += (float)delayPerLettr;

                theDocWriter.AddSpriteScriptNode(clipEvent, false);
                int charWidth = blockNodeInfo.m_iCharWidth / 2 - 9;
                int charHeight = blockNodeInfo.m_iCharHeight / 2 - 9;

                theDocWriter.AddTranslateNode(charWidth, charHeight, false);
                string testScript = multiEffectPlaceName + ".effect.temp.attachMovie(\"" + exportMovieNameOfBlock
                      + "\",\"temp1\",2);" + multiEffectPlaceName + ".effect.temp.temp1._x= " +
                      (-charWidth).ToString() + "; " + multiEffectPlaceName + ".effect.temp.temp1._y = " +
                      (-charHeight).ToString() + ";stop();";
                // Set after building testScript so that the script uses the previous link, while
                // the next iteration wraps this one.
                exportMovieNameOfBlock = exportMovieName;
                theDocWriter.AddScriptNode(testScript, false);

                // Uses currentDelay[i] after the increment; for example aSpeed 4, aDelay 1 and
                // currentDelay 0.5 give an end time of 5.5.
                float tempDelay = textEffectXMLCreatorInfo.aSpeed[i] + textEffectXMLCreatorInfo.aDelay[i] + textEffectXMLCreatorInfo.currentDelay[i];
                if (maxDelay < tempDelay)
                {
                    maxDelay = tempDelay;
                }
            }
            // Only the last sequence's sprite is returned, since it is the outermost wrapper that
            // the caller attaches.
            exportMovie = exportMovieName;
            return maxDelay;
        }
        /// <summary>
        /// Word mode places one effect instance per word, each attaching a sprite built from that
        /// word's character blocks.
        /// </summary>
        int CreateXMLForWordByWord()
        {
            AddEffectTemplateAndDelayTemplate();
            // Glyph sprites are registered without export names here because they are composed
            // into word sprites rather than attached directly.
            AddAllSWFsForEachCharIntoTheMovie(false);
            AddSpriteForEachWord();//store one word as one sprite 
            // Static words are placed at the start for every type except Entrance, which starts
            // hidden and is revealed by its effect.
            if (textEffectXMLCreatorInfo.effectType != "Entrance")
            {
                PlaceAllWordsWithoutEffect(false);
            }

            double delayBetweenLetters = (textEffectXMLCreatorInfo.delayBetweenLetters / 1000);
            double delayPerLettr = ((double)textEffectXMLCreatorInfo.nSpeed * delayBetweenLetters) / 100; ;
            ShapeParagraphsManip theParaManip = textEffectXMLCreatorInfo.theShapeInfo.paragraphsManip;
            string clipEvent = "";
            int left, top;
            int x = 0, y = 0;
            int currentWordIndex = 0;

            theParaManip.CurrentParagraphIndex = textEffectXMLCreatorInfo.paraIndex;
            theParaManip.GetParagraphPosition(ref x, ref y);

            int blocksCount = theParaManip.GetBlockNodesCountInCurrentPara();
            // Word mode shows one frame of the initial layout before the effect instances are
            // placed.
            theDocWriter.AddShowFrameNode(1, true);

            if (textEffectXMLCreatorInfo.repeatCount > 1)
            {
                AddRepeatAnimationScriptAtBeginning();
            }
            double iSpeed = textEffectXMLCreatorInfo.delay;
            double maxDelay = 0;

            int charWidth, charHeight;
            structBlockNodeInfo blockNodeInfo;
            bool bPlayParentMovie = false;
            // Blocks run in order and a new word starts only when the word index rises above the
            // last one seen; starting from 0, only positive indexes start a word.
            for (int sec = 1; sec <= blocksCount; sec++)// every word is added one after one
            {
                blockNodeInfo = theParaManip.GetBlockNodeInfo(sec);
                if (blockNodeInfo.m_iWordIndex > currentWordIndex)
                {
                    currentWordIndex = blockNodeInfo.m_iWordIndex;
                    string effectPlaceName = "effect_word" + (currentWordIndex);
                    // Words use their word index as depth, matching the depths that
                    // PlaceAllWordsWithoutEffect uses, so the static copy is removed before the
                    // effect instance is placed.
                    theDocWriter.AddRemoveObjectNode(currentWordIndex, true);

                    if ((blockNodeInfo.m_iLastWord == 1) && (textEffectXMLCreatorInfo.playParentMovieAfterAllCustomAnim == true))
                    {
                        bPlayParentMovie = true;
                    }
                    bool bStartBlock = false, bEndBlock = false;

                    if (sec == 1)
                    {
                        bStartBlock = true;
                    }
                    // The end flag and parent-play flag come from the block's m_iLastWord marker
                    // rather than the loop counter, because the last block is not necessarily the
                    // first block of the last word.
                    if (blockNodeInfo.m_iLastWord == 1)
                    {
                        bEndBlock = true;
                    }
                    clipEvent = GetOnClipEventScript(iSpeed, bStartBlock, bEndBlock, blockNodeInfo.m_iWordWidth,
                        blockNodeInfo.m_iCharHeight, bPlayParentMovie);

                    iSpeed = iSpeed + delayPerLettr;

                    // Rebuilds the export name AddSpriteForEachWord gave this word, using the
                    // sprite ID of the word's first block.
                    string exportMovieNameTemp = "export_" + blockNodeInfo.m_sSpriteID + "word" + currentWordIndex;
                    string exportMovieName = "";
                    if (textEffectXMLCreatorInfo.isMultiCustomAnimation && textEffectXMLCreatorInfo.iSeqCountWithPrevious != 0)
                    {
                        exportMovieName = exportMovieNameTemp;
                        // Unlike the letter helper, this one starts its chain from the word sprite
                        // passed in exportMovieName instead of a single glyph.
                        maxDelay = AddMultiEffectCustomAnimationForWord(bPlayParentMovie, bStartBlock, bEndBlock, x, y, blockNodeInfo.m_iCharWidth, blockNodeInfo.m_iCharHeight, blockNodeInfo, ref effectPlaceName, ref exportMovieName);
                    }
                    theDocWriter.AddPlaceObjectNode("effectTemplateID", effectPlaceName, currentWordIndex.ToString(), "Sprite", true);
                    theDocWriter.AddSpriteScriptNode(clipEvent, true);

                    // The centring offset uses the word's width, so a 100-wide word is shifted by
                    // 100 / 2 - 9 = 41.
                    charWidth = blockNodeInfo.m_iWordWidth / 2 - 9;
                    charHeight = blockNodeInfo.m_iCharHeight / 2 - 9;


                    if (textEffectXMLCreatorInfo.theShapeInfo.IsInitialPositionSet)
                    {
                        left = int.Parse(blockNodeInfo.left) +
                            textEffectXMLCreatorInfo.theShapeInfo.shapeDimension.left
                            - textEffectXMLCreatorInfo.theShapeInfo.Initial_Left
                            - x;
                        top = int.Parse(blockNodeInfo.top) +
                            textEffectXMLCreatorInfo.theShapeInfo.shapeDimension.top
                            - textEffectXMLCreatorInfo.theShapeInfo.Initial_Top
                            - y;
                    }
                    else
                    {
                        left = int.Parse(blockNodeInfo.left) - x;
                        top = int.Parse(blockNodeInfo.top) - y;
                    }
                    theDocWriter.AddTranslateNode(left + charWidth,
                        top + charHeight, true);

                    if (textEffectXMLCreatorInfo.isMultiCustomAnimation && textEffectXMLCreatorInfo.iSeqCountWithPrevious != 0)
                    {
                        exportMovieNameTemp = exportMovieName;
                    }
                    string testScript = effectPlaceName + ".effect.temp.attachMovie(\"" + exportMovieNameTemp + "\",\"temp1\",2);" +
                        effectPlaceName + ".effect.temp.temp1._x=" + (-charWidth).ToString() +
                        ";" + effectPlaceName + ".effect.temp.temp1._y=" + (-charHeight).ToString() + "; stop();";
                    theDocWriter.AddScriptNode(testScript, true);
                }
            }
            // Same end-time rule as letter mode: base speed plus the delay after the last word,
            // raised to the multi-animation maximum if that is larger.
            double lastDelay = textEffectXMLCreatorInfo.nSpeed + iSpeed;
            if (textEffectXMLCreatorInfo.isMultiCustomAnimation)
            {
                if (lastDelay < maxDelay)
                {
                    lastDelay = maxDelay;
                }
            }
            int thisFrame = (int)(lastDelay * 30);
            theDocWriter.AddShowFrameNode(thisFrame, true);

            // Motion paths are not handled here; only Entrance and Emphasis leave static words in
            // place after the effect.
            if (textEffectXMLCreatorInfo.effectType == "Entrance" || textEffectXMLCreatorInfo.effectType == "Emphasis")
                PlaceAllWordsWithoutEffect(true);
            // The removed depths run up to the last word index reached, matching the word depths
            // used above.
            if (textEffectXMLCreatorInfo.effectType == "exit")
                AddRemoveTags(1, currentWordIndex);
            string rawScript = "stop();";
            if (textEffectXMLCreatorInfo.playParentMovieAfterAllCustomAnim == true)
            {
                rawScript = rawScript + "_parent.play();";
            }
            if (textEffectXMLCreatorInfo.repeatCount > 1)
            {
                AddRepeatAnimationScriptAtEnd(rawScript);
            }
            else
            {
                theDocWriter.AddScriptNode(rawScript, true);
            }
            theDocWriter.AddShowFrameNode(1, true);
            ((XMLDocBase)theDocWriter).SaveDocument(outputXMLFile);
            return thisFrame;
        }
        /// <summary>
        /// Defines one sprite per word, containing that word's glyph sprites positioned relative to
        /// its first block; nothing is added when paraIndex is 0 or less.
        /// </summary>
        int AddSpriteForEachWord()
        {
            int lastWordIndex = 0;
            if (textEffectXMLCreatorInfo.paraIndex > 0)
            {
                ShapeParagraphsManip theParaManip = textEffectXMLCreatorInfo.theShapeInfo.paragraphsManip;
                theParaManip.CurrentParagraphIndex = textEffectXMLCreatorInfo.paraIndex;
                int blocksCount = theParaManip.GetBlockNodesCountInCurrentPara();
                // Starting at -1 lets a word index of 0 still open a sprite here.
                int currentWordIndex = -1;
                int wordTop = 0;
                int wordLeft = 0;

                for (int i = 1; i <= blocksCount; i++)
                {
                    structBlockNodeInfo blockNodeInfo = theParaManip.GetBlockNodeInfo(i);
                    if (blockNodeInfo.m_iWordIndex > currentWordIndex)
                    {
                        currentWordIndex = blockNodeInfo.m_iWordIndex;
                        string exportMovieName = "export_" + blockNodeInfo.m_sSpriteID + "word" + currentWordIndex;
                        theDocWriter.AddSpriteNode("word" + currentWordIndex, exportMovieName);
                        // The first block of a word becomes the word's origin, so its own glyph
                        // sits at 0, 0 inside the sprite.
                        wordLeft = int.Parse(blockNodeInfo.left);
                        wordTop = int.Parse(blockNodeInfo.top);
                    }

                    // Each glyph is placed using its block index, the same number it was
                    // registered under in AddAllSWFsForEachCharIntoTheMovie.
                    theDocWriter.AddPlaceObjectNode(i.ToString(), i.ToString(), "Sprite", false);
                    // Offsets are relative to the word origin; a block at left 140 in a word
                    // starting at 120 is placed at 20.
                    theDocWriter.AddTranslateNode(int.Parse(blockNodeInfo.left) - wordLeft,
                        int.Parse(blockNodeInfo.top) - wordTop, false);
                }
                lastWordIndex = currentWordIndex;
            }
            return lastWordIndex;
        }
        /// <summary>
        /// Word counterpart of the letter helper; exportMovie must hold the word sprite's export
        /// name on entry and holds the outermost wrapper on return, while paraLeft and paraTop are
        /// not read.
        /// </summary>
        double AddMultiEffectCustomAnimationForWord(bool playParentMovieAfterAnimation, bool animateTextFirstEffect, bool animateTextEndEffect,
            int paraLeft, int paraTop, int width, int height, structBlockNodeInfo blockNodeInfo, ref string effectPlaceName, ref string exportMovie)
        {
            double maxDelay = 0;
            string exportMovieName = "";

            string exportMovieNameOfBlock = exportMovie;
            for (int i = 0; i < textEffectXMLCreatorInfo.iSeqCountWithPrevious; i++)
            {
                double delayBetweenLetters = textEffectXMLCreatorInfo.aDelayBetweenBlocks[i] / 1000f;
                double delayPerLettr = ((double)textEffectXMLCreatorInfo.aSpeed[i] * delayBetweenLetters) / 100;

                string theMCName = "effectTemplateID" + i;
                string theMCInstanceName = effectPlaceName + "_MultMov_" + i;
                exportMovieName = blockNodeInfo.id + "_multiIndex" + i;
                theDocWriter.AddSpriteNode(theMCInstanceName, exportMovieName);


                string multiEffectPlaceName = effectPlaceName + "_multiEffect_" + i;
                theDocWriter.AddPlaceObjectNode(theMCName, multiEffectPlaceName, (i + 1).ToString(), "Sprite", false);
                // The inner offsets use the word width, while the width passed in only feeds the
                // shapeWidth script variable.
                int charWidth = blockNodeInfo.m_iWordWidth / 2 - 9;
                int charHeight = blockNodeInfo.m_iCharHeight / 2 - 9;

                string clipEvent = "onClipEvent(load){var animateText = 1 ; var bPlayParentMovieAfterAllAnimation ="
                    + playParentMovieAfterAnimation.ToString().ToLower()
                    + ";var movieWidth=" + textEffectXMLCreatorInfo.movieWidth + ";var movieHeight=" + textEffectXMLCreatorInfo.movieHeight + ";var exportSoundName=\""
                    + textEffectXMLCreatorInfo.exportSoundName + "\"; var nSpeed= " + textEffectXMLCreatorInfo.aSpeed[i].ToString(CultureInfo.InvariantCulture)
                    + "; var afterCustomAnimation= 1;" + ";_global.bStopAnimation = false;_global.bAnimStoped = false;animateTextFirstEffect = "
                    + animateTextFirstEffect.ToString().ToLower() + ";animateTextEndEffect = " + animateTextEndEffect.ToString().ToLower()
                    + ";var shapeHeight=" + height + "; var shapeWidth= " + width + ";var shapeLeft = " + textEffectXMLCreatorInfo.theShapeInfo.shapeDimension.left.ToString() +
                    ";var shapeTop = " + textEffectXMLCreatorInfo.theShapeInfo.shapeDimension.top.ToString() +
                    ";     var CADelay =" + textEffectXMLCreatorInfo.currentDelay[i] + ";}";
                // Advances this sequence's shared start delay so the next word begins one stagger
                // step later.
                textEffectXMLCreatorInfo.currentDelay[i] += (float)delayPerLettr;

                theDocWriter.AddSpriteScriptNode(clipEvent, false);

                theDocWriter.AddTranslateNode(charWidth, charHeight, false);
                string testScript = multiEffectPlaceName + ".effect.temp.attachMovie(\"" + exportMovieNameOfBlock +
                    "\",\"temp1\",2);" + multiEffectPlaceName + ".effect.temp.temp1._x=" + (-charWidth).ToString() +
                    ";" + multiEffectPlaceName + ".effect.temp.temp1._y=" + (-charHeight).ToString() + "; stop();";

                theDocWriter.AddScriptNode(testScript, false);
                // Set after the script is built so the next iteration wraps this sprite rather
                // than itself.
                exportMovieNameOfBlock = exportMovieName;
                float tempDelay = textEffectXMLCreatorInfo.aSpeed[i] + textEffectXMLCreatorInfo.aDelay[i] + textEffectXMLCreatorInfo.currentDelay[i];
                if (maxDelay < tempDelay)
                {
                    maxDelay = tempDelay;
                }
            }
            exportMovie = exportMovieName;
            return maxDelay;
        }
        /// <summary>
        /// Registers one external SWF per block of the current paragraph under its 1-based block
        /// index; paraIndex of 0 or less adds nothing.
        /// </summary>
        void AddAllSWFsForEachCharIntoTheMovie(bool addExportName)
        {
            if (textEffectXMLCreatorInfo.paraIndex > 0)
            {
                ShapeParagraphsManip theParaManip = textEffectXMLCreatorInfo.theShapeInfo.paragraphsManip;
                theParaManip.CurrentParagraphIndex = textEffectXMLCreatorInfo.paraIndex;
                int blocksCount = theParaManip.GetBlockNodesCountInCurrentPara();
                for (int i = 1; i <= blocksCount; i++)
                {
                    structBlockNodeInfo blockNodeInfo = theParaManip.GetBlockNodeInfo(i);
                    // The path is a plain concatenation, so charSpritesSavedFolder has to end with
                    // a path separator for the file name to be correct.
                    string charSwfFile = textEffectXMLCreatorInfo.charSpritesSavedFolder + blockNodeInfo.m_sSpriteID + ".swf";
                    // Letter mode needs export names because frame scripts attach glyphs by name.
                    if (addExportName == true)
                    {
                        theDocWriter.AddExtSpriteNode(i, charSwfFile, ("export_" + blockNodeInfo.m_sSpriteID));
                    }
                    else
                    {
                        theDocWriter.AddExtSpriteNode(i, charSwfFile);
                    }
                }
            }
        }
        /// <summary>
        /// Registers the main effect template, one template per animation running with it, and the
        /// delay template; the sequence template names are indexed by their position in the array.
        /// </summary>
        void AddEffectTemplateAndDelayTemplate()
        {
            theDocWriter.AddExtSpriteNode("effectTemplateID", textEffectXMLCreatorInfo.customAnimTemplatePath);

            if (textEffectXMLCreatorInfo.isMultiCustomAnimation)
            {
                for (int i = 0; i < textEffectXMLCreatorInfo.iSeqCountWithPrevious; i++)
                {
                    string theMCName = "effectTemplateID" + i;
                    if (textEffectXMLCreatorInfo.customAnimTemplatePathArray[i] == null)
                    {
                        // Lowering the count also lowers the loop bound: with three entries and
                        // entry 0 null the count drops to 2 and only entry 1 is registered.
                        textEffectXMLCreatorInfo.iSeqCountWithPrevious--;
                    }
                    else
                    {
                        theDocWriter.AddExtSpriteNode(theMCName, textEffectXMLCreatorInfo.customAnimTemplatePathArray[i]);
                    }
                }
            }

            // The delay template is registered after the effect templates in both modes.
            theDocWriter.AddExtSpriteNode("delayTemplateID", textEffectXMLCreatorInfo.delaySWFFile);

        }

        void PlaceDelayTemplate(int depth)
        {
            double delay = 0;
            string clipEvent = "";
            if (textEffectXMLCreatorInfo.nSpeed != 0)
            {
                delay = ((double)textEffectXMLCreatorInfo.nSpeed * (double)textEffectXMLCreatorInfo.delayBetweenLetters) / 100;
            }
            else
            {
                delay = ((double)0.5 * textEffectXMLCreatorInfo.delayBetweenLetters) / 100;
            }

            clipEvent = "onClipEvent(load){" +
                " _global.bStopAnimation = false;_global.bAnimStoped = false; delay ="
                + (delay).ToString(CultureInfo.InvariantCulture) + ";CADelay =" + textEffectXMLCreatorInfo.delay.ToString(CultureInfo.InvariantCulture) + "; }";

            theDocWriter.AddPlaceObjectNode("delayTemplateID", depth.ToString(), "Sprite", true);
            theDocWriter.AddSpriteScriptNode(clipEvent, true);
            theDocWriter.AddScriptNode("stop();", true);
            theDocWriter.AddShowFrameNode(1, true);
        }
        /// <summary>
        /// Builds the load script for a main-timeline effect instance; delay becomes CADelay, and
        /// width and height are sent as shapeWidth and shapeHeight while the shape's own left and
        /// top go in as shapeLeft and shapeTop.
        /// </summary>
        string GetOnClipEventScript(double delay, bool animateTextFirstEffect, bool animateTextEndEffect, int width, int height, bool playParentMovieAfterAnimation)
        {
            string clipEvent;

            // The booleans are lowercased because ActionScript literals are true and false.
            clipEvent = "onClipEvent(load){var CADelay=" + delay + "; var animateText = 1 ; var bPlayParentMovieAfterAllAnimation ="
                + playParentMovieAfterAnimation.ToString().ToLower()
                + ";var movieWidth=" + textEffectXMLCreatorInfo.movieWidth + ";var movieHeight=" + textEffectXMLCreatorInfo.movieHeight + ";var exportSoundName=\""
                + textEffectXMLCreatorInfo.exportSoundName + "\"; var nSpeed= " + textEffectXMLCreatorInfo.nSpeed.ToString(CultureInfo.InvariantCulture)
                + "; var afterCustomAnimation= 1;" + ";_global.bStopAnimation = false;_global.bAnimStoped = false;animateTextFirstEffect = "
                + animateTextFirstEffect.ToString().ToLower() + ";animateTextEndEffect = " + animateTextEndEffect.ToString().ToLower()
                + ";var shapeHeight=" + height + "; var shapeWidth= " + width + ";var shapeLeft = " + textEffectXMLCreatorInfo.theShapeInfo.shapeDimension.left.ToString() +
                ";var shapeTop = " + textEffectXMLCreatorInfo.theShapeInfo.shapeDimension.top.ToString() + "; }";

            return clipEvent;
        }

        /// <summary>
        /// Places every glyph sprite of the paragraph at consecutive depths starting at startDepth,
        /// optionally clearing each depth first; paraIndex of 0 or less places nothing.
        /// </summary>
        void PlaceAllCharactersWithoutEffect(int startDepth, bool addRemoveTag)
        {
            if (textEffectXMLCreatorInfo.paraIndex > 0)
            {
                ShapeParagraphsManip theParaManip = textEffectXMLCreatorInfo.theShapeInfo.paragraphsManip;
                theParaManip.CurrentParagraphIndex = textEffectXMLCreatorInfo.paraIndex;
                int blocksCount = theParaManip.GetBlockNodesCountInCurrentPara();

                int x = 0, y = 0;
                int left, top;
                theParaManip.GetParagraphPosition(ref x, ref y);
                for (int i = 1; i <= blocksCount; i++)
                {
                    structBlockNodeInfo blockNodeInfo = theParaManip.GetBlockNodeInfo(i);
                    if (addRemoveTag == true)
                        theDocWriter.AddRemoveObjectNode(startDepth, true);
                    theDocWriter.AddPlaceObjectNode(i.ToString(), startDepth.ToString(), "Sprite", true);
                    // Before a motion path (no remove tag) glyphs use the shape's current
                    // position; after it they use the position the path ends at.
                    if (isItCAMotionPath == true && addRemoveTag == false)
                    {
                        // The block is moved from the initial shape position to the current one;
                        // left 120, Initial_Left 100, shapeLeftCurrent 300 and x 20 give 120 - 100
                        // + 300 - 20 = 300.
                        left = int.Parse(blockNodeInfo.left) - textEffectXMLCreatorInfo.theShapeInfo.Initial_Left + shapeLeftCurrent - x;
                        top = int.Parse(blockNodeInfo.top) - textEffectXMLCreatorInfo.theShapeInfo.Initial_Top + shapeTopCurrent - y;
                    }
                    else if (isItCAMotionPath == true && addRemoveTag == true)
                    {
                        left = int.Parse(blockNodeInfo.left) - textEffectXMLCreatorInfo.theShapeInfo.Initial_Left + shapeLeftAfterCAMotionPath - x;
                        top = int.Parse(blockNodeInfo.top) - textEffectXMLCreatorInfo.theShapeInfo.Initial_Top + shapeTopAfterCAMotionPath - y;
                    }
                    else
                    {
                        left = int.Parse(blockNodeInfo.left) - x;
                        top = int.Parse(blockNodeInfo.top) - y;
                    }

                    theDocWriter.AddTranslateNode(left,
                       top, true);
                    startDepth++;
                }
            }
        }

        /// <summary>
        /// Places each word sprite at the position of its first block relative to the paragraph, at
        /// a depth equal to its word index; unlike the character version there is no paraIndex
        /// check and no motion-path adjustment.
        /// </summary>
        void PlaceAllWordsWithoutEffect(bool addRemoveTag)
        {
            ShapeParagraphsManip theParaManip = textEffectXMLCreatorInfo.theShapeInfo.paragraphsManip;
            theParaManip.CurrentParagraphIndex = textEffectXMLCreatorInfo.paraIndex;
            int x = 0, y = 0;
            int left, top;
            theParaManip.GetParagraphPosition(ref x, ref y);
            int blocksCount = theParaManip.GetBlockNodesCountInCurrentPara();
            int currentWordIndex = 0;

            for (int i = 1; i <= blocksCount; i++)
            {
                structBlockNodeInfo blockNodeInfo = theParaManip.GetBlockNodeInfo(i);
                // Only the first block of each word is used, so later blocks of the same word add
                // nothing.
                if (blockNodeInfo.m_iWordIndex > currentWordIndex)
                {
                    currentWordIndex = blockNodeInfo.m_iWordIndex;
                    if (addRemoveTag == true)
                        theDocWriter.AddRemoveObjectNode(currentWordIndex, true);
                    theDocWriter.AddPlaceObjectNode("word" + currentWordIndex, currentWordIndex.ToString(), "Sprite", true);
                    left = int.Parse(blockNodeInfo.left) - x;
                    top = int.Parse(blockNodeInfo.top) - y;
                    theDocWriter.AddTranslateNode(left,
                        top, true);
                }
            }
        }

        /// <summary>
        /// Removes every depth from startDepth to endDepth inclusive; an end below the start
        /// removes nothing.
        /// </summary>
        void AddRemoveTags(int startDepth, int endDepth)
        {
            for (int i = startDepth; i <= endDepth; i++)
            {
                theDocWriter.AddRemoveObjectNode(i, true);
            }
        }
    }
}
