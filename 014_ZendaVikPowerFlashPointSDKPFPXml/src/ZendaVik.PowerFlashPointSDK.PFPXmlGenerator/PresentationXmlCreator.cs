/*
 * Builds an XML description of a Flash movie that chains per-slide SWF files into one
 * presentation, and saves it through FlashXMLDocWriter. Callers first fill the shared state:
 * SetInfo, SetBackgroundColor, SetLMSInfo, optionally SetDemoSlideInformations, and the public
 * fields such as jpegQuality and bConvertWithQuizSupport. They then call one Create method. Each
 * Create method writes a header and a background, places holder clips for sounds, adds the
 * preloader and then one frame per slide whose embedded ActionScript attaches or loads that slide.
 * It optionally appends a demo slide before saving. A running depth counter records where each
 * clip sits on the display list, so that later frames can remove earlier clips by depth.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections;
using System.Drawing;
using ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip;
using ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip2007;
using ZendaVik.FlashLib.FlashConverter;
using ZendaVik.Utils.XML;
using ZendaVik.PowerFlashPointSDK.LMSsupport;
using ZendaVik.PowerQuizPoint.PQPCommon;
using ZendaVik.PowerFlashPointSdk.Common.PfpXmlGenerator;
namespace ZendaVik.PowerFlashPointSDK.PFPXmlGenerator
{	
	/// <summary>
	/// Fields keep their values between calls, so one instance can generate several movies with the
	/// same settings; each Create method re-sets only singleSWFPerSlide, except CreatePresXml2.
	/// </summary>
	public class PresentationXmlCreator
	{   
        /// <summary>
        /// Slide size is used only for the demo slide's background and for centring the demo movie;
        /// SetDemoSlideInformations overwrites these defaults.
        /// </summary>
        public int slideWidth = 720;
        public int slideHeight = 540;
        /// <summary>
        /// Path of the demo movie; AddDemoSlide and AddFirstSlideThumbnail each check that it
        /// exists before using it.
        /// </summary>
        private string demoMovieFileName = "";
        
        /// <summary>
        /// Filled only for SCORM 2004 course types; while it is empty no max-time script is
        /// written.
        /// </summary>
        private string strLMSMaxTimeAllowed = "";
        /// <summary>
        /// Sprite id under which the LMS template SWF is imported; AddPreloader places that id at
        /// depth 0.
        /// </summary>
        private int sprtidScormSwf = 270810;
        //Presentation Attributes
        public int right=0;
        public int bottom=0;
        /// <summary>
        /// Slides are numbered 1 to noOfSlides and are read from files named Slide1.swf, Slide2.swf
        /// and so on.
        /// </summary>
        public int noOfSlides=0;
        /// <summary>
        /// Passed unchanged into the movie header through MovieAttributes.
        /// </summary>
        public byte version;
        public float frameRate;
        /// <summary>
        /// Background colour components, copied as is into the background node.
        /// </summary>
        public int R=0, G=0, B=0 ;
        /// <summary>
        /// When true, every Create method appends one extra frame built by AddDemoSlide after the
        /// last slide.
        /// </summary>
        public bool addDemoSlide = false;
        /// <summary>
        /// Demo movie size, used only to centre it inside the slide area.
        /// </summary>
        private int demoMovieWidth = 0;
        private int demoMovieHeight = 0;
        /// <summary>
        /// Written into ActionScript as the lowercase literal true or false.
        /// </summary>
        private bool autoAdvanceDemoSlide = false;
        /// <summary>
        /// Set true by the load-one-by-one methods and false by CreatePresXml and
        /// CreatePresXmlForPPT2007 before AddPreloader writes it as _global.IsSingleSWFPerSlide.
        /// </summary>
        private bool singleSWFPerSlide = false;
        /// <summary>
        /// Chooses which of two fixed texts the demo slide shows when no demo movie file exists.
        /// </summary>
        public bool demoVersion;
        /// <summary>
        /// A value of exactly 100 lets the slide scripts run on player version 6; any other value
        /// requires version 8. It is also passed to the preloader script.
        /// </summary>
        public int jpegQuality;
        /// <summary>
        /// None turns off every LMS-related script and the template sprite import.
        /// </summary>
        private CourseType.Type  LMSCourseType = CourseType.Type.None;
        /// <summary>
        /// Base folder for the LMS template SWFs under its Templates subfolder.
        /// </summary>
        private string strInstallFolderPath;
        /// <summary>
        /// Turns on the quiz score bookkeeping scripts in CreatePresXml and
        /// CreatePresXmlForPPT2007.
        /// </summary>
        public bool bConvertWithQuizSupport = false;

        /// <summary>
        /// For course types other than the three SCORM 2004 editions, the stored max time is left
        /// as it was. The install path must be non-null whenever a course type other than None is
        /// set, because AddPreloader calls EndsWith on it.
        /// </summary>
        public void SetLMSInfo( CourseType.Type LMSCourseType , string strInstallFolderPath , string strMaxTimeAllowed)
        {
            this.LMSCourseType = LMSCourseType;
            if( LMSCourseType == CourseType.Type.Scorm2004_4 ||
                LMSCourseType == CourseType.Type.Scorm2004_3 ||
                LMSCourseType == CourseType.Type.Scorm2004_2)
            {
                strLMSMaxTimeAllowed = strMaxTimeAllowed;
            }
            
            this.strInstallFolderPath = strInstallFolderPath;
        }

        /// <summary>
        /// Must be called before a Create method, since the movie size, slide count, version and
        /// frame rate are all read from these fields.
        /// </summary>
        public void SetInfo(int right , int bottom , int noOfSlides , byte version , float frameRate)
        {
            this.right = right;
            this.bottom = bottom;
            this.noOfSlides = noOfSlides;
            this.version = version;
            this.frameRate = frameRate;
        }

        /// <summary>
        /// No range check is made; the values go straight to AddBackgroundNode.
        /// </summary>
        public void SetBackgroundColor(int red, int green, int blue)
        {
            R = red;
            G = green;
            B = blue;
        }

        /// <summary>
        /// Writes the first frame or frames. When an LMS type is set it imports the template
        /// sprite. It then places sprite id sprtidScormSwf at depth 0, adds the layout script and,
        /// if a preloader SWF is given, adds a frame that stops until the slides report they are
        /// loaded.
        /// </summary>
        private void AddPreloader(ref FlashXMLDocWriter flashXMLWriter, PreloaderInfo prloaderInfo, string id, int depth)
        {
            if (LMSCourseType != CourseType.Type.None)
            {
                // A trailing backslash is added only when missing, so both "C:\App" and "C:\App\"
                // yield "C:\App\Templates\...".
                string scormSwfFile = strInstallFolderPath;
                if (!scormSwfFile.EndsWith("\\"))
                    scormSwfFile += "\\";

                // SCORM 1.2 and AICC API share the 1.2 template; every other non-None type,
                // including all SCORM 2004 editions, gets the 2004 template.
                if (LMSCourseType == CourseType.Type.Scorm1_2 || LMSCourseType == CourseType.Type.Aicc_API)
                    scormSwfFile += "Templates\\Scorm_1.2.swf";
                else
                    scormSwfFile += "Templates\\Scorm_2004.swf";

                flashXMLWriter.AddExtSpriteNode(sprtidScormSwf, scormSwfFile);
            }
            flashXMLWriter.AddPlaceObjectNode(sprtidScormSwf.ToString(), "0", "Sprite", true);

            // With right=720 and bottom=540 this yields var presWidth=720;var
            // presHeight=540;fscommand("presLay","720,540"); which passes the layout size to the
            // hosting player.
            string script = "var presWidth=" + right.ToString() + ";var presHeight=" + bottom.ToString() + ";fscommand(\"presLay\",\"" + right.ToString() + "," + bottom.ToString() + "\");";
            flashXMLWriter.AddScriptNode(script, true);

            // Without preloader info or a preloader file, no preloader frame or stop script is
            // written, so the first slide frame follows directly.
            if (prloaderInfo != null && prloaderInfo.preloaderSWFFile != null)
            {
                flashXMLWriter.AddExtSpriteNode(id, prloaderInfo.preloaderSWFFile);
                flashXMLWriter.AddPlaceObjectNode(id, prloaderInfo.preloaderPlaceName, depth.ToString(), "Sprite", true);
                flashXMLWriter.AddTranslateNode(prloaderInfo.left, prloaderInfo.top, true);

                // The values go inside onClipEvent(load) so that the preloader clip has them as
                // soon as it loads; ToLower turns "True" into the ActionScript literal true.
                script = "onClipEvent(load){ var loadFormatString = \"" + prloaderInfo.formatString + "\";var jpegQuality=" + jpegQuality + "; _global.IsSingleSWFPerSlide = " + singleSWFPerSlide.ToString().ToLower() + ";}";
                flashXMLWriter.AddSpriteScriptNode(script, true);
                // The movie halts on this frame until presLoaded is true; the slide frame scripts
                // written by the Create methods set presLoaded.
                flashXMLWriter.AddScriptNode("if( presLoaded != true ){stop();} else{play();}", true);
                // Closes the preloader frame so that the slides start on a new frame.
                flashXMLWriter.AddShowFrameNode(1, true);
            }
        }

        /// <summary>
        /// Builds a movie that imports every slide SWF and, for slides with an effect, places a
        /// separate Trans&lt;i&gt; transition clip used as a mask over Slide&lt;i&gt;. Sounds are
        /// chosen by a non-empty srcShapeID, and no thumbnail, master slide or quiz scripts are
        /// written.
        /// </summary>
        public void CreatePresXml2(string transInfoFilePathname, string transitionFilePath, string slidePath, string slideNotesXmlFileName, ref SoundInfoManip soundInfoManip, ref PreloaderInfo preloaderInfo, string outPutFilePath, string fontSWFFile)
        {
            // The transitions document holds one node per slide, in slide order, and is walked in
            // step with the slide loop.
            XMLDocReader transInfoXmlReader = new XMLDocReader();
            transInfoXmlReader.LoadDocument(transInfoFilePathname);

            XmlNode node = null;
            node = transInfoXmlReader.CurrentNode;

            // These defaults matter only until a transition node is read; speed keeps the last
            // read value between slides.
            string effectName = "ppEffectNone";
            string soundFileName = "Null";
            string speed = "0";

            string soundshapeIds = "";
            SoundInfo soundInfo = new SoundInfo();
            int soundCounts = soundInfoManip.GetSoundsCount();

            MovieAttributes movieAttribute = new MovieAttributes();

            FillStyleNodeInfo fillStyleInfo = new FillStyleNodeInfo();
            ShapeNodeInfo shapeNodeInfo = new ShapeNodeInfo();
            FlashXMLDocWriter flashXMLWriter = new FlashXMLDocWriter();
            // The movie rectangle runs from (0,0) to (right,bottom).
            movieAttribute.SetAttributes(0, 0, right, bottom, frameRate, version, true, 100);
            flashXMLWriter.CreateMovieHeaderNode(movieAttribute);
            flashXMLWriter.AddBackgroundNode(R, G, B);


            // A rectangle covering the whole movie is wrapped in the sprite BlnkSprite99. That
            // empty sprite is placed as the holder for every sound clip and every slide.
            Rectangle rect = Rectangle.FromLTRB(0, 0, right, bottom);
            Color fillColor = Color.FromArgb(0, 255, 255, 255);

            fillStyleInfo.SetColorFillInfo(fillColor, true);
            shapeNodeInfo.SetRectangleShapeInfo("BlnkShp99", rect, fillStyleInfo);
            flashXMLWriter.AddRectangleShapeNode(shapeNodeInfo);
            flashXMLWriter.AddSpriteNode("BlnkSprite99");
            flashXMLWriter.AddPlaceObjectNode("BlnkShp99", " 0", "Shape", false);

            // A missing font file is skipped without error, and no font sprite is imported.
            if (System.IO.File.Exists(fontSWFFile))
                flashXMLWriter.AddExtSpriteNode("fontSWFID", fontSWFFile, "seimResource");

            // Each qualifying sound takes one depth starting at 1, so with three such sounds the
            // preloader receives depth 4.
            int depth = 1;
            for (int i = 1; i <= soundCounts; i++)
            {
                soundInfo = soundInfoManip.GetSoundInfo(i);
                string soundObject = soundInfo.soundObjectNameForACScript;
                if (soundInfo.srcShapeID != "" && soundInfo.srcShapeID != null)
                {
                    flashXMLWriter.AddPlaceObjectNode("BlnkSprite99", "Sprt" + soundObject + "", depth.ToString(), "Sprite", true);
                    // For a sound object named snd1 this appends var snd1;snd1=new
                    // Sound(Sprtsnd1); which binds an ActionScript Sound to its holder clip.
                    soundshapeIds = soundshapeIds + "var " + soundObject + ";" + soundObject + "=new Sound(Sprt" + soundObject + ");";
                    depth++;
                }
            }

            // All sound bindings go into a single script node, which is left out when no sound
            // qualified.
            if ((soundCounts > 0) && (soundshapeIds != null) && (soundshapeIds != ""))
                flashXMLWriter.AddScriptNode(soundshapeIds, true);
            //add preloader
            AddPreloader(ref flashXMLWriter, preloaderInfo, "Preloader1", depth++);

            // add slides and transitions i.e (the main sequence)
            int startDepth = 100;
            // These two counters are sprite ids, not display depths: slide imports count up from
            // 100 and transition imports from 500, one per use.
            int startspriteID = 500;

            bool addTransitionMovie = false;
            string soundObName = "";
            // The result says whether a node exists for slide 1; later results come from
            // FindNextNode.
            bool retVal = transInfoXmlReader.FindFirstNode();
            SlideNotesXmlManip slideNotesXmlManip = new SlideNotesXmlManip();
            slideNotesXmlManip.OpenDoc(slideNotesXmlFileName);
            for (int i = 1; i <= noOfSlides; i++)
            {
                soundObName = "";
                addTransitionMovie = false;

                // The flag for this slide comes from the previous call. FindNextNode then fills
                // node, whose attributes are read below, and its result decides the next slide.
                bool bFoundNode = retVal;

                retVal = transInfoXmlReader.FindNextNode(ref node);

                // check if current slide has transisiton
                if (bFoundNode)
                {
                    effectName = XMLDocReader.GetAttributeValue(node, "EffectName");
                    soundFileName = XMLDocReader.GetAttributeValue(node, "SoundFile");

                    // A slide has a transition only when EffectName is non-empty; Speed is read
                    // only in that case.
                    if (effectName != "" && effectName != null)
                    {
                        speed = XMLDocReader.GetAttributeValue(node, "Speed");

                        // add transition sound
                        if (soundFileName != "" && File.Exists(soundFileName))
                        {
                            // For slide 3 the sound is added as trans3_sound and exported as
                            // export_trans3_sound, which is the name handed to the transition
                            // clip.
                            soundObName = "export_trans" + i.ToString() + "_sound";
                            flashXMLWriter.AddSoundNode("trans" + i.ToString() + "_sound", soundFileName, soundObName);
                        }

                        // add transition movie
                        string transistionMovieName = effectName + ".swf";
                        // The effect name maps to <EffectName>.swf in the transitions folder; an
                        // effect with no matching file falls back to the fixed transition file
                        // named on the next line.
                        if (!File.Exists(Path.Combine(transitionFilePath, transistionMovieName)))
                            transistionMovieName = "Cover left.swf";
                        flashXMLWriter.AddExtSpriteNode(startspriteID, Path.Combine(transitionFilePath, transistionMovieName));
                        flashXMLWriter.AddPlaceObjectNode(startspriteID.ToString(), "Trans" + i.ToString() + "", depth.ToString(), "Sprite", true);

                        // Speed is inserted without quotes, so it must be numeric text, and the
                        // mask size equals the movie size.
                        flashXMLWriter.AddSpriteScriptNode("onClipEvent(load){var nSpeed= " + speed + ";var maskWidth =" + right + ";var maskHeight =" + bottom + "; var exportSoundName=\"" + soundObName + "\";}", true);
                        startspriteID = startspriteID + 1;

                        addTransitionMovie = true;
                        // The transition takes its own depth, so the slide holder placed next
                        // lands one depth above it.
                        depth = depth + 1;
                    }
                }

                // import slide and attach it to an empty movieclip
                if (i > 1 && !addTransitionMovie)
                {
                    // Without a transition, the previous slide's holder at depth-1 is removed
                    // before the new slide appears; slides with a transition do their removals
                    // after the frame instead.
                    flashXMLWriter.AddRemoveObjectNode(depth - 1, true);
                }

                // The slide SWF is imported with id startDepth and export name Slide<i>, which the
                // frame script passes to attachMovie.
                flashXMLWriter.AddExtSpriteNode(startDepth, Path.Combine(slidePath, "Slide" + i + ".swf"), "Slide" + i);
                flashXMLWriter.AddPlaceObjectNode("BlnkSprite99", "Slide" + i + "", depth.ToString(), "Sprite", true);
                if (addTransitionMovie)
                {
                    // The mask call lets the Trans<i> clip reveal Slide<i>. The notes text is
                    // placed between quotes in the script.
                    flashXMLWriter.AddSpriteScriptNode("onClipEvent(load){ var slideNotes = \"" + slideNotesXmlManip.GetSlideNotesByNodeIndex(i) + "\";_parent.Slide" + i + ".setMask(_parent.Trans" + i + "); }", true);
                }
                else
                {
                    flashXMLWriter.AddSpriteScriptNode("onClipEvent(load){ var slideNotes = \"" + slideNotesXmlManip.GetSlideNotesByNodeIndex(i) + "\"; }", true);
                }

                string atchMovId = "Slide" + i;
                string scriptStr = "";
                // For example, jpegQuality 80 gives if( _global.playerVer >= 8 ) {, so older
                // players skip the attach.
                if (jpegQuality == 100)
                    scriptStr = "if( _global.playerVer >= 6 ) {";
                else
                    scriptStr = "if( _global.playerVer >= 8 ) {";
                // For i=2 this yields Slide2.Slide2.removeMovieClip();Slide2.attachMovie(
                // "Slide2","Slide2",1);_parent.play();stop(); which drops any copy attached before
                // and attaches a fresh one at depth 1.
                scriptStr += atchMovId + "." + atchMovId + ".removeMovieClip();" + atchMovId + ".attachMovie( \"" + atchMovId + "\",\"" + atchMovId + "\",1);_parent.play();stop();";
                // Only the first slide sets presLoaded, which releases the preloader's stop.
                if (i == 1)
                    scriptStr += "presLoaded = true;}";
                else
                    scriptStr += "}";

                flashXMLWriter.AddScriptNode(scriptStr, true);
                flashXMLWriter.AddShowFrameNode(1, true);

                depth++;
                startDepth++;

                // next slide added therefore remove prev movieclip
                // this needs to be done only if the slides dont have transition
                if (addTransitionMovie)
                {
                    // remove exported sound object and slide movieclip which have been already added
                    if (i > 1)
                    {
                        flashXMLWriter.AddRemoveObjectNode((depth - 2), true);
                        flashXMLWriter.AddRemoveObjectNode((depth - 3), true);
                    }
                    else
                    {
                        flashXMLWriter.AddRemoveObjectNode((depth - 2), true);
                    }
                }
            }

            // The demo slide starts at the first unused depth.
            if (addDemoSlide)
            {
                AddDemoSlide(ref flashXMLWriter, depth);
            }

            // Nothing is written to disk unless every earlier step succeeds.
            flashXMLWriter.SaveDocument(outPutFilePath);
        }

        /// <summary>
        /// Builds a movie that imports every slide SWF, wraps each slide with its master in a
        /// sprite, and places either a transition movie or the blank holder under the name
        /// Slide&lt;i&gt;. It also adds a first-slide thumbnail, slide sizes, and LMS and quiz
        /// scripts. slideInfoList must hold at least noOfSlides SlideInfo entries in slide order.
        /// </summary>
        public void CreatePresXml(string transInfoFilePathname, string transitionFilePath, string slidePath, string slideNotesXmlFileName, ref SoundInfoManip soundInfoManip, ref PreloaderInfo preloaderInfo, string outPutFilePath, string fontSWFFile, ref System.Collections.SortedList slideInfoList, string sFirstSlideThumbMovieName)
        {
            XMLDocReader transInfoXmlReader = new XMLDocReader();
            transInfoXmlReader.LoadDocument(transInfoFilePathname);

            XmlNode node = null;
            node = transInfoXmlReader.CurrentNode;

            string effectName = "ppEffectNone";
            string soundFileName = "Null";
            string speed = "0";
            string soundshapeIds = "";
            // Reset here so that AddPreloader writes false for this attach-based layout.
            singleSWFPerSlide = false;

            SoundInfo soundInfo = new SoundInfo();
            int soundCounts = soundInfoManip.GetSoundsCount();

            MovieAttributes movieAttribute = new MovieAttributes();
            FlashXMLDocWriter flashXMLWriter = new FlashXMLDocWriter();

            movieAttribute.SetAttributes(0, 0, right, bottom, frameRate, version, true, 100);
            flashXMLWriter.CreateMovieHeaderNode(movieAttribute);
            flashXMLWriter.AddBackgroundNode(R, G, B);

            if (this.bConvertWithQuizSupport)
            {
                // Root-level quiz state: per-frame visited flags, 10 marks per question and
                // running totals that the slide frames update.
                flashXMLWriter.AddScriptNode("var vistedframeStatusArray:Array = new Array(); var iMarkPerQ = 10; var iTotalScore = 0; var iTotalQs = 0;", true);
            }

            if (LMSCourseType != CourseType.Type.None)
            {
                // The undefined check keeps a value the hosting page may already have set.
                string strSlideCount = "if( _global.pfp_iSlideCount == undefined) _global.pfp_iSlideCount = " + noOfSlides.ToString() + ";";
                flashXMLWriter.AddScriptNode(strSlideCount, true);

                // The max time is written as a quoted string and only when non-empty.
                if (strLMSMaxTimeAllowed != null && strLMSMaxTimeAllowed != string.Empty)
                {
                    String strMaxTimeAllowed = "if( _global.pfp_strMaxTimeAllowed == undefined)_global.pfp_strMaxTimeAllowed = \"";
                    strMaxTimeAllowed += strLMSMaxTimeAllowed + "\";";
                    flashXMLWriter.AddScriptNode(strMaxTimeAllowed, true);
                }

                if (this.bConvertWithQuizSupport)
                {
                    // Counts question slides by position; with the slide types Begin, Question,
                    // Correct, Question and Score the result is _global.pfpTotalQstns=2;.
                    // GetByIndex throws if the list is shorter than noOfSlides.
                    int iTotalQuestions = 0;
                    for (int i = 1; i <= noOfSlides; i++)
                    {
                        SlideInfo slideInfo = new SlideInfo();
                        slideInfo = (SlideInfo)slideInfoList.GetByIndex(i - 1);

                        if (slideInfo.pqpSlideType == PQPSlideType.QuestionSlide)
                        {
                            iTotalQuestions++;
                        }
                    }
                    flashXMLWriter.AddScriptNode("_global.pfpTotalQstns=" + iTotalQuestions.ToString() + ";", true);
                }
            }


            string strFirstSlideImage = Path.Combine(transitionFilePath, "blankTrans.swf");
            // Here the holder sprite is the external blankTrans.swf from the transitions folder
            // rather than a drawn rectangle.
            flashXMLWriter.AddExtSpriteNode("BlnkSprite99", strFirstSlideImage);

            if (System.IO.File.Exists(fontSWFFile))
                flashXMLWriter.AddExtSpriteNode("fontSWFID", fontSWFFile, "seimResource");

            int depth = 1;
            for (int i = 1; i <= soundCounts; i++)
            {
                soundInfo = soundInfoManip.GetSoundInfo(i);
                string soundObject = soundInfo.soundObjectNameForACScript;
                // Sounds whose mainSequanceIndex is -1 get no holder clip and no Sound binding.
                if (soundInfo.mainSequanceIndex != -1)
                {
                    flashXMLWriter.AddPlaceObjectNode("BlnkSprite99", "Sprt" + soundObject + "", depth.ToString(), "Sprite", true);
                    soundshapeIds = soundshapeIds + "var " + soundObject + ";" + soundObject + "=new Sound(Sprt" + soundObject + ");";
                    depth++;
                }
            }

            if ((soundCounts > 0) && (soundshapeIds != null) && (soundshapeIds != ""))
                flashXMLWriter.AddScriptNode(soundshapeIds, true);


            // The thumbnail takes the current depth, and slides begin one depth above it.
            AddFirstSlideThumbnail(ref flashXMLWriter, sFirstSlideThumbMovieName, depth++, slidePath);

            //add preloader
            AddPreloader(ref flashXMLWriter, preloaderInfo, "Preloader1", depth + noOfSlides + 5);

            // add slides and transitions i.e (the main sequence)
            int startDepth = 100;
            int startspriteID = 500;

            bool addTransitionMovie = false;
            string soundObName = "";
            bool retVal = transInfoXmlReader.FindFirstNode();
            SlideNotesXmlManip slideNotesXmlManip = new SlideNotesXmlManip();
            slideNotesXmlManip.OpenDoc(slideNotesXmlFileName);
            // Records master slides already imported so that each master SWF is imported only
            // once, however many slides share it.
            System.Collections.SortedList lstAlreadyAddedMasters = new System.Collections.SortedList();

            for (int i = 1; i <= noOfSlides; i++)
            {
                SlideInfo slideInfo = new SlideInfo();
                slideInfo = (SlideInfo)slideInfoList.GetByIndex(i - 1);

                soundObName = "";
                addTransitionMovie = false;

                bool bFoundNode = retVal;

                retVal = transInfoXmlReader.FindNextNode(ref node);

                // check if current slide has transisiton
                if (bFoundNode)
                {
                    effectName = XMLDocReader.GetAttributeValue(node, "EffectName");
                    soundFileName = XMLDocReader.GetAttributeValue(node, "SoundFile");

                    // The transition movie is placed under the name Slide<i> itself and receives
                    // the sound name and notes, so the frame script addresses it the same way as
                    // the blank holder.
                    if (effectName != "" && effectName != null)
                    {
                        speed = XMLDocReader.GetAttributeValue(node, "Speed");

                        // add transition sound
                        if (soundFileName != "" && System.IO.File.Exists(soundFileName))
                        {
                            soundObName = "export_trans" + i.ToString() + "_sound";
                            flashXMLWriter.AddSoundNode("trans" + i.ToString() + "_sound", soundFileName, soundObName);
                        }

                        // add transition movie
                        string transistionMovieName = effectName + ".swf";
                        if (!System.IO.File.Exists(Path.Combine(transitionFilePath, transistionMovieName)))
                            transistionMovieName = "Fade Smoothly.swf";
                        flashXMLWriter.AddExtSpriteNode(startspriteID, Path.Combine(transitionFilePath, transistionMovieName));
                        flashXMLWriter.AddPlaceObjectNode(startspriteID.ToString(), "Slide" + i.ToString() + "", depth.ToString(), "Sprite", true);

                        flashXMLWriter.AddSpriteScriptNode("onClipEvent(load){var nSpeed= " + speed + ";var maskWidth =" + right + ";var maskHeight =" + bottom + "; var exportSoundName=\"" + soundObName + "\";var slideNotes=\"" + slideNotesXmlManip.GetSlideNotesByNodeIndex(i) + "\";}", true);
                        startspriteID = startspriteID + 1;

                        addTransitionMovie = true;
                    }
                    else if (soundFileName != "" && System.IO.File.Exists(soundFileName))
                    {
                        soundObName = "export_trans" + i.ToString() + "_sound";
                        flashXMLWriter.AddSoundNode("trans" + i.ToString() + "_sound", soundFileName, soundObName);
                    }
                }

                // import slide and attach it to an empty movieclip
                if (i > 1 && !addTransitionMovie)
                {
                    flashXMLWriter.AddRemoveObjectNode(depth - 1, true);
                }

                // The slide SWF is imported by id only; the name that attachMovie uses is given to
                // the Sld sprite below.
                flashXMLWriter.AddExtSpriteNode(startDepth, Path.Combine(slidePath, "Slide" + i + ".swf"));
                // fileNameForMasterSlide must be non-null here, since SortedList.IndexOfKey throws
                // on a null key. The list key is that name, while the file imported is
                // languageIndependentFileNameForMaster.
                if (-1 == lstAlreadyAddedMasters.IndexOfKey(slideInfo.fileNameForMasterSlide)
                    && slideInfo.languageIndependentFileNameForMaster != null
                    && slideInfo.languageIndependentFileNameForMaster != "")
                {
                    string masterSldFile = Path.Combine(slidePath, slideInfo.languageIndependentFileNameForMaster + ".swf");
                    flashXMLWriter.AddExtSpriteNode(slideInfo.languageIndependentFileNameForMaster, masterSldFile);
                    lstAlreadyAddedMasters.Add(slideInfo.fileNameForMasterSlide, slideInfo.fileNameForMasterSlide);
                }

                // The sprite id Sld<id> is paired with the name Slide<i>, the same name the frame
                // script passes to attachMovie.
                flashXMLWriter.AddSpriteNode("Sld" + startDepth, "Slide" + i);

                // Inside the Sld sprite the master sits at depth 0 and the slide at 1; without a
                // master the slide sits at 0. Slides that share a master place the one import by
                // id.
                int slideDepth = 0;
                if (slideInfo.languageIndependentFileNameForMaster != null && slideInfo.languageIndependentFileNameForMaster != "")
                {
                    flashXMLWriter.AddPlaceObjectNode(slideInfo.languageIndependentFileNameForMaster, slideDepth.ToString(), "Sprite", false);
                    slideDepth++;
                }
                flashXMLWriter.AddPlaceObjectNode(startDepth.ToString(), "Slide" + i, slideDepth.ToString(), "Sprite", false);


                // A slide with a transition already has its Slide<i> clip from the transition
                // movie, so the blank holder is placed only when there is none.
                if (!addTransitionMovie)
                {
                    flashXMLWriter.AddPlaceObjectNode("BlnkSprite99", "Slide" + i + "", depth.ToString(), "Sprite", true);

                    // exportSoundName is empty when the sound file did not exist; when
                    // soundFileName itself is empty, the script carries only the notes.
                    if (soundFileName != "")
                    {
                        flashXMLWriter.AddSpriteScriptNode("onClipEvent(load){ var exportSoundName=\"" + soundObName + "\";  var slideNotes = \"" + slideNotesXmlManip.GetSlideNotesByNodeIndex(i) + "\"; }", true);
                    }
                    else
                    {
                        flashXMLWriter.AddSpriteScriptNode("onClipEvent(load){ var slideNotes = \"" + slideNotesXmlManip.GetSlideNotesByNodeIndex(i) + "\"; }", true);
                    }
                }

                string atchMovId = "Slide" + i;
                string scriptStr = "";

                // Tells the previous slide's clip to stop its transition once this slide has been
                // attached.
                string sScriptTmp = "Slide" + (i - 1).ToString() + ".stopTrans = true;";

                if (jpegQuality == 100)
                    scriptStr = "if( _global.playerVer >= 6 ) {";
                else
                    scriptStr = "if( _global.playerVer >= 8 ) {";




                // For i=3 this yields Slide3.sld.Slide3.removeMovieClip();Slide3.sld.attachMovie(
                // "Slide3","Slide3",1);stop();Slide2.stopTrans = true; which attaches into a child
                // clip named sld inside whichever movie was placed as Slide3.
                scriptStr += atchMovId + ".sld." + atchMovId + ".removeMovieClip();" + atchMovId + ".sld.attachMovie( \"" + atchMovId + "\",\"" + atchMovId + "\",1);stop();" + sScriptTmp;
                if (i == 1)
                    scriptStr += "presLoaded = true;}";
                else
                    scriptStr += "}";

                // This call is appended after the closing brace, so it runs whatever the player
                // version is.
                if (this.bConvertWithQuizSupport == false)
                    scriptStr += "_global.g_pfpOnEnterSlide(" + i.ToString() + ");";


                flashXMLWriter.AddScriptNode(scriptStr, true);

                //remove next trans movie..some attributes in that movie get disappeared...Eg slideNotes, exportSoundName
                if (addTransitionMovie && i > 2)
                    flashXMLWriter.AddRemoveObjectNode((depth - 2), true);


                if (this.bConvertWithQuizSupport)
                {
                    //increasing the iTotalScore, iTotalQs variables by cheking with global visted variables,& visted already no need to increase.
                    //this is for if user traveled back &fwd, there totalScores/TotalQs need to be constant.
                    if (slideInfo.pqpSlideType == PQPSlideType.CorrectSlide)
                    {
                        // The visited flag is keyed by _currentframe, so revisiting a correct
                        // slide adds its 10 marks only once.
                        flashXMLWriter.AddScriptNode("if( vistedframeStatusArray[_currentframe] != true ){ vistedframeStatusArray[_currentframe] = true; iTotalScore += iMarkPerQ;}", true);
                    }
                    else if (slideInfo.pqpSlideType == PQPSlideType.QuestionSlide)
                    {
                        flashXMLWriter.AddScriptNode("if( vistedframeStatusArray[_currentframe] != true ){ vistedframeStatusArray[_currentframe] = true; iTotalQs += 1;}", true);
                    }
                    else if (slideInfo.pqpSlideType == PQPSlideType.ScoreSlide)
                    {
                        // The score movie is looked up in a fixed Output subfolder of the user's
                        // temp directory; when it is absent, the score slide gets no extra clip.
                        String strTempPath = Path.GetTempPath();
                        String strPFPTempPath = "";
                        String strFileToConvert = "";

                        strPFPTempPath = Path.Combine(strTempPath, "PowerFlashPoint") + Path.DirectorySeparatorChar;
                        strFileToConvert = Path.Combine(strPFPTempPath, "Output", PQPConstants.PQPScoreMovieName);
                        if (File.Exists(strFileToConvert))
                        {
                            String strScoreSlideScript = "onClipEvent(load){ var  iTotalScore = _parent.iTotalScore; var iScorePreQ =_parent.iMarkPerQ; var iTotalQs = _parent.iTotalQs; }";

                            // The score movie takes one extra depth above the slide's holder. Its
                            // load script copies the root's totals into the clip.
                            depth++;
                            flashXMLWriter.AddExtSpriteNode("PQP_ScoreSlide", strFileToConvert);
                            flashXMLWriter.AddPlaceObjectNode("PQP_ScoreSlide", depth.ToString(), "Sprite", true);
                            flashXMLWriter.AddSpriteScriptNode(strScoreSlideScript, true);
                        }
                    }

                    String strScript = "";
                    // For slide 4 of type Question this yields
                    // _global.g_pfpOnEnterSlideQuiz(4,"Q");. Slide types not listed pass "_".
                    strScript = "_global.g_pfpOnEnterSlideQuiz(" + i.ToString();

                    if (slideInfo.pqpSlideType == PQPSlideType.CorrectSlide)
                    {
                        strScript += ",\"C\");";
                    }
                    else if (slideInfo.pqpSlideType == PQPSlideType.QuestionSlide)
                    {
                        strScript += ",\"Q\");";
                    }
                    else if (slideInfo.pqpSlideType == PQPSlideType.WrongSlide)
                    {
                        strScript += ",\"W\");";
                    }
                    else if (slideInfo.pqpSlideType == PQPSlideType.BeginSlide)
                    {
                        strScript += ",\"B\");";
                        // The reset node is written before the call node, so the call runs after
                        // the totals are zeroed.
                        flashXMLWriter.AddScriptNode("vistedframeStatusArray = new Array();iTotalScore = 0;iTotalQs = 0;", true);
                    }
                    else if (slideInfo.pqpSlideType == PQPSlideType.ScoreSlide)
                    {
                        strScript += ",\"S\");";
                    }
                    else
                    {
                        strScript += ",\"_\");";
                    }
                    flashXMLWriter.AddScriptNode(strScript, true);

                }
                // Closes this slide's frame.
                flashXMLWriter.AddShowFrameNode(1, true);

                // depth rises once per slide, plus once more for a score slide that has a score
                // movie.
                depth++;
                startDepth++;

            }

            if (addDemoSlide)
            {
                AddDemoSlide(ref flashXMLWriter, depth);
            }

            flashXMLWriter.SaveDocument(outPutFilePath);
        }


        /// <summary>
        /// Follows the same steps as CreatePresXml, but takes sounds from a SoundInfoManip2007. The
        /// slide list entries are still read as SlideInfo.
        /// </summary>
        public void CreatePresXmlForPPT2007(string transInfoFilePathname, string transitionFilePath, string slidePath, string slideNotesXmlFileName, ref SoundInfoManip2007 soundInfoManip2007, ref PreloaderInfo preloaderInfo, string outPutFilePath, string fontSWFFile, ref System.Collections.SortedList slideInfoList, string sFirstSlideThumbMovieName)
        {
            XMLDocReader transInfoXmlReader = new XMLDocReader();
            transInfoXmlReader.LoadDocument(transInfoFilePathname);

            XmlNode node = null;
            node = transInfoXmlReader.CurrentNode;

            string effectName = "ppEffectNone";
            string soundFileName = "Null";
            string speed = "0";
            string soundshapeIds = "";
            singleSWFPerSlide = false;

            // Holds the score movie's load script when a score slide is found.
            string strQuizMovScript = "";
            SoundInfo2007 soundInfo2007 = new SoundInfo2007();
            int soundCounts2007 = soundInfoManip2007.GetSoundsCount();

            MovieAttributes movieAttribute = new MovieAttributes();
            FlashXMLDocWriter flashXMLWriter = new FlashXMLDocWriter();

            movieAttribute.SetAttributes(0, 0, right, bottom, frameRate, version, true, 100);
            flashXMLWriter.CreateMovieHeaderNode(movieAttribute);
            flashXMLWriter.AddBackgroundNode(R, G, B);

            if (this.bConvertWithQuizSupport)
            {
                flashXMLWriter.AddScriptNode("var vistedframeStatusArray:Array = new Array(); var iMarkPerQ = 10; var iTotalScore = 0; var iTotalQs = 0;", true);
            }

            if (LMSCourseType != CourseType.Type.None)
            {
                string strSlideCount = "if( _global.pfp_iSlideCount == undefined) _global.pfp_iSlideCount = " + noOfSlides.ToString() + ";";
                flashXMLWriter.AddScriptNode(strSlideCount, true);

                if (strLMSMaxTimeAllowed != null && strLMSMaxTimeAllowed != string.Empty)
                {
                    String strMaxTimeAllowed = "if( _global.pfp_strMaxTimeAllowed == undefined)_global.pfp_strMaxTimeAllowed = \"";
                    strMaxTimeAllowed += strLMSMaxTimeAllowed + "\";";
                    flashXMLWriter.AddScriptNode(strMaxTimeAllowed, true);
                }

                if (this.bConvertWithQuizSupport)
                {
                    int iTotalQuestions = 0;
                    for (int i = 1; i <= noOfSlides; i++)
                    {
                        SlideInfo slideInfo = new SlideInfo();
                        slideInfo = (SlideInfo)slideInfoList.GetByIndex(i - 1);

                        if (slideInfo.pqpSlideType == PQPSlideType.QuestionSlide)
                        {
                            iTotalQuestions++;
                        }
                    }
                    flashXMLWriter.AddScriptNode("_global.pfpTotalQstns=" + iTotalQuestions.ToString() + ";", true);
                }
            }


            string strFirstSlideImage = Path.Combine(transitionFilePath, "blankTrans.swf");
            flashXMLWriter.AddExtSpriteNode("BlnkSprite99", strFirstSlideImage);

            if (System.IO.File.Exists(fontSWFFile))
                flashXMLWriter.AddExtSpriteNode("fontSWFID", fontSWFFile, "seimResource");

            int depth = 1;
            for (int i = 1; i <= soundCounts2007; i++)
            {
                soundInfo2007 = soundInfoManip2007.GetSoundInfo(i);
                string soundObject = soundInfo2007.soundObjectNameForACScript;
                // As in CreatePresXml, only sounds in the main sequence get a holder clip.
                if (soundInfo2007.mainSequanceIndex != -1)
                {
                    flashXMLWriter.AddPlaceObjectNode("BlnkSprite99", "Sprt" + soundObject + "", depth.ToString(), "Sprite", true);
                    soundshapeIds = soundshapeIds + "var " + soundObject + ";" + soundObject + "=new Sound(Sprt" + soundObject + ");";
                    depth++;
                }
            }

            if ((soundCounts2007 > 0) && (soundshapeIds != null) && (soundshapeIds != ""))
                flashXMLWriter.AddScriptNode(soundshapeIds, true);


            AddFirstSlideThumbnail(ref flashXMLWriter, sFirstSlideThumbMovieName, depth++, slidePath);

            //add preloader
            AddPreloader(ref flashXMLWriter, preloaderInfo, "Preloader1", depth + noOfSlides + 5);

            // add slides and transitions i.e (the main sequence)
            int startDepth = 100;
            int startspriteID = 500;

            bool addTransitionMovie = false;
            string soundObName = "";
            bool retVal = transInfoXmlReader.FindFirstNode();
            SlideNotesXmlManip slideNotesXmlManip = new SlideNotesXmlManip();
            slideNotesXmlManip.OpenDoc(slideNotesXmlFileName);
            System.Collections.SortedList lstAlreadyAddedMasters = new System.Collections.SortedList();

            for (int i = 1; i <= noOfSlides; i++)
            {
                SlideInfo slideInfo = new SlideInfo();
                slideInfo = (SlideInfo)slideInfoList.GetByIndex(i - 1);

                soundObName = "";
                addTransitionMovie = false;

                bool bFoundNode = retVal;

                retVal = transInfoXmlReader.FindNextNode(ref node);

                // check if current slide has transisiton
                if (bFoundNode)
                {
                    effectName = XMLDocReader.GetAttributeValue(node, "EffectName");
                    soundFileName = XMLDocReader.GetAttributeValue(node, "SoundFile");

                    if (effectName != "" && effectName != null)
                    {
                        speed = XMLDocReader.GetAttributeValue(node, "Speed");

                        // add transition sound
                        if (soundFileName != "" && System.IO.File.Exists(soundFileName))
                        {
                            soundObName = "export_trans" + i.ToString() + "_sound";
                            flashXMLWriter.AddSoundNode("trans" + i.ToString() + "_sound", soundFileName, soundObName);
                        }

                        // add transition movie
                        string transistionMovieName = effectName + ".swf";
                        if (!System.IO.File.Exists(Path.Combine(transitionFilePath, transistionMovieName)))
                            transistionMovieName = "Fade Smoothly.swf";
                        flashXMLWriter.AddExtSpriteNode(startspriteID, Path.Combine(transitionFilePath, transistionMovieName));
                        flashXMLWriter.AddPlaceObjectNode(startspriteID.ToString(), "Slide" + i.ToString() + "", depth.ToString(), "Sprite", true);

                        flashXMLWriter.AddSpriteScriptNode("onClipEvent(load){var nSpeed= " + speed + ";var maskWidth =" + right + ";var maskHeight =" + bottom + "; var exportSoundName=\"" + soundObName + "\";var slideNotes=\"" + slideNotesXmlManip.GetSlideNotesByNodeIndex(i) + "\";}", true);
                        startspriteID = startspriteID + 1;

                        addTransitionMovie = true;
                    }
                    else if (soundFileName != "" && System.IO.File.Exists(soundFileName))
                    {
                        soundObName = "export_trans" + i.ToString() + "_sound";
                        flashXMLWriter.AddSoundNode("trans" + i.ToString() + "_sound", soundFileName, soundObName);
                    }
                }

                // import slide and attach it to an empty movieclip
                if (i > 1 && !addTransitionMovie)
                {
                    flashXMLWriter.AddRemoveObjectNode(depth - 1, true);
                }

                flashXMLWriter.AddExtSpriteNode(startDepth, Path.Combine(slidePath, "Slide" + i + ".swf"));
                // The same once-per-master rule; fileNameForMasterSlide must be non-null.
                if (-1 == lstAlreadyAddedMasters.IndexOfKey(slideInfo.fileNameForMasterSlide)
                    && slideInfo.languageIndependentFileNameForMaster != null
                    && slideInfo.languageIndependentFileNameForMaster != "")
                {
                    string masterSldFile = Path.Combine(slidePath, slideInfo.languageIndependentFileNameForMaster + ".swf");
                    flashXMLWriter.AddExtSpriteNode(slideInfo.languageIndependentFileNameForMaster, masterSldFile);
                    lstAlreadyAddedMasters.Add(slideInfo.fileNameForMasterSlide, slideInfo.fileNameForMasterSlide);
                }

                flashXMLWriter.AddSpriteNode("Sld" + startDepth, "Slide" + i);

                int slideDepth = 0;
                if (slideInfo.languageIndependentFileNameForMaster != null && slideInfo.languageIndependentFileNameForMaster != "")
                {
                    flashXMLWriter.AddPlaceObjectNode(slideInfo.languageIndependentFileNameForMaster, slideDepth.ToString(), "Sprite", false);
                    slideDepth++;
                }
                flashXMLWriter.AddPlaceObjectNode(startDepth.ToString(), "Slide" + i, slideDepth.ToString(), "Sprite", false);

                if (!addTransitionMovie)
                {
                    flashXMLWriter.AddPlaceObjectNode("BlnkSprite99", "Slide" + i + "", depth.ToString(), "Sprite", true);

                    if (soundFileName != "")
                    {
                        flashXMLWriter.AddSpriteScriptNode("onClipEvent(load){ var exportSoundName=\"" + soundObName + "\";  var slideNotes = \"" + slideNotesXmlManip.GetSlideNotesByNodeIndex(i) + "\"; }", true);
                    }
                    else
                    {
                        flashXMLWriter.AddSpriteScriptNode("onClipEvent(load){ var slideNotes = \"" + slideNotesXmlManip.GetSlideNotesByNodeIndex(i) + "\"; }", true);
                    }
                }

                string atchMovId = "Slide" + i;
                string scriptStr = "";

                string sScriptTmp = "Slide" + (i - 1).ToString() + ".stopTrans = true;";

                if (jpegQuality == 100)
                    scriptStr = "if( _global.playerVer >= 6 ) {";
                else
                    scriptStr = "if( _global.playerVer >= 8 ) {";




                // Uses the same attach script shape as CreatePresXml, addressing the sld child of
                // the Slide<i> clip.
                scriptStr += atchMovId + ".sld." + atchMovId + ".removeMovieClip();" + atchMovId + ".sld.attachMovie( \"" + atchMovId + "\",\"" + atchMovId + "\",1);stop();" + sScriptTmp;
                if (i == 1)
                    scriptStr += "presLoaded = true;}";
                else
                    scriptStr += "}";

                if (this.bConvertWithQuizSupport == false)
                    scriptStr += "_global.g_pfpOnEnterSlide(" + i.ToString() + ");";


                flashXMLWriter.AddScriptNode(scriptStr, true);

                //remove next trans movie..some attributes in that movie get disappeared...Eg slideNotes, exportSoundName
                if (addTransitionMovie && i > 2)
                    flashXMLWriter.AddRemoveObjectNode((depth - 2), true);


                if (this.bConvertWithQuizSupport)
                {
                    //increasing the iTotalScore, iTotalQs variables by cheking with global visted variables,& visted already no need to increase.
                    //this is for if user traveled back &fwd, there totalScores/TotalQs need to be constant.
                    if (slideInfo.pqpSlideType == PQPSlideType.CorrectSlide)
                    {
                        flashXMLWriter.AddScriptNode("if( vistedframeStatusArray[_currentframe] != true ){ vistedframeStatusArray[_currentframe] = true; iTotalScore += iMarkPerQ;}", true);
                    }
                    else if (slideInfo.pqpSlideType == PQPSlideType.QuestionSlide)
                    {
                        flashXMLWriter.AddScriptNode("if( vistedframeStatusArray[_currentframe] != true ){ vistedframeStatusArray[_currentframe] = true; iTotalQs += 1;}", true);
                    }
                    else if (slideInfo.pqpSlideType == PQPSlideType.ScoreSlide)
                    {
                        String strTempPath = Path.GetTempPath();
                        String strPFPTempPath = "";
                        String strFileToConvert = "";

                        strPFPTempPath = Path.Combine(strTempPath, "PowerFlashPoint") + Path.DirectorySeparatorChar;
                        strFileToConvert = Path.Combine(strPFPTempPath, "Output", PQPConstants.PQPScoreMovieName);
                        if (File.Exists(strFileToConvert))
                        {
                            strQuizMovScript = "onClipEvent(load){ var  iTotalScore = _parent.iTotalScore; var iScorePreQ =_parent.iMarkPerQ; var iTotalQs = _parent.iTotalQs; }";

                            // The score movie again takes an extra depth above the slide.
                            depth++;
                            flashXMLWriter.AddExtSpriteNode("PQP_ScoreSlide", strFileToConvert);
                            flashXMLWriter.AddPlaceObjectNode("PQP_ScoreSlide", depth.ToString(), "Sprite", true);
                            flashXMLWriter.AddSpriteScriptNode(strQuizMovScript, true);
                        }
                    }

                    String strScript = "";
                    strScript = "_global.g_pfpOnEnterSlideQuiz(" + i.ToString();

                    if (slideInfo.pqpSlideType == PQPSlideType.CorrectSlide)
                    {
                        strScript += ",\"C\");";
                    }
                    else if (slideInfo.pqpSlideType == PQPSlideType.QuestionSlide)
                    {
                        strScript += ",\"Q\");";
                    }
                    else if (slideInfo.pqpSlideType == PQPSlideType.WrongSlide)
                    {
                        strScript += ",\"W\");";
                    }
                    else if (slideInfo.pqpSlideType == PQPSlideType.BeginSlide)
                    {
                        strScript += ",\"B\");";
                        flashXMLWriter.AddScriptNode("vistedframeStatusArray = new Array();iTotalScore = 0;iTotalQs = 0;", true);
                    }
                    else if (slideInfo.pqpSlideType == PQPSlideType.ScoreSlide)
                    {
                        strScript += ",\"S\");";
                    }
                    else
                    {
                        strScript += ",\"_\");";
                    }
                    flashXMLWriter.AddScriptNode(strScript, true);

                }
                flashXMLWriter.AddShowFrameNode(1, true);

                depth++;
                startDepth++;

            }

            if (addDemoSlide)
            {
                // The demo slide follows at the next unused depth.
                AddDemoSlide(ref flashXMLWriter, depth);
            }

            flashXMLWriter.SaveDocument(outPutFilePath);
        }

		/// <summary>
		/// Builds a movie whose frames contain only empty clips. Each frame's script calls
		/// loadMovie to fetch Slides\Slide&lt;i&gt;.swf at run time, so the slide SWFs are not
		/// imported and must sit in a Slides folder beside the movie. There are no transitions,
		/// masters or quiz scripts.
		/// </summary>
		public void CreateLoadslideOneByOnePresXml(string outPutFilePath ,string slideNotesXmlFileName , PreloaderInfo preloaderInfo , ref SoundInfoManip soundInfoManip)
		{ 
			MovieAttributes movieAttribute = new MovieAttributes();
			FillStyleNodeInfo fillStyleInfo = new FillStyleNodeInfo();
			ShapeNodeInfo shapeNodeInfo = new ShapeNodeInfo();
			FlashXMLDocWriter flashXMLWriter = new FlashXMLDocWriter();
			// Set before AddPreloader so that the preloader script sees
			// _global.IsSingleSWFPerSlide = true.
			singleSWFPerSlide = true;
			movieAttribute.SetAttributes(0 , 0 , right , bottom , frameRate , version , true , 100);
			flashXMLWriter.CreateMovieHeaderNode(movieAttribute);
			flashXMLWriter.AddBackgroundNode(R , G , B );

			Rectangle rect = Rectangle.FromLTRB(0 , 0 , right , bottom);
			// The three-argument FromArgb gives opaque white. The shape shp99 covers the movie and
			// fills the sound sprite and each empty slide sprite.
			Color fillColor = Color.FromArgb(255 , 255 ,255);

			fillStyleInfo.SetColorFillInfo(fillColor , true);
			shapeNodeInfo.SetRectangleShapeInfo("shp99" , rect , fillStyleInfo);
			flashXMLWriter.AddRectangleShapeNode(shapeNodeInfo);

			if( LMSCourseType != CourseType.Type.None)
			{
				string strSlideCount = "if( _global.pfp_iSlideCount == undefined) _global.pfp_iSlideCount = " + noOfSlides.ToString() + ";";
				flashXMLWriter.AddScriptNode( strSlideCount , true );

				if( strLMSMaxTimeAllowed != null && strLMSMaxTimeAllowed != string.Empty)
				{
					String strMaxTimeAllowed = "if( _global.pfp_strMaxTimeAllowed == undefined)_global.pfp_strMaxTimeAllowed = \"";
					strMaxTimeAllowed += strLMSMaxTimeAllowed + "\";";
					flashXMLWriter.AddScriptNode( strMaxTimeAllowed , true );
				}
			}

			// spriteSound contains shp99 and is the holder placed for each sound.
			flashXMLWriter.AddSpriteNode("spriteSound");
			flashXMLWriter.AddPlaceObjectNode("shp99"," 0","Shape",false);
			int startDepth = 100;
			int depth = 1;
			SoundInfo soundInfo = new SoundInfo();
            int soundCounts = soundInfoManip.GetSoundsCount();
			string soundshapeIds = "";
			for(int i=1 ; i<=soundCounts ;i++)
			{
				soundInfo = soundInfoManip.GetSoundInfo(i);
				string soundObject = soundInfo.soundObjectNameForACScript;
				// Sounds are chosen here by a non-empty srcShapeID.
				if(soundInfo.srcShapeID != "" && soundInfo.srcShapeID != null)
				{
					flashXMLWriter.AddPlaceObjectNode("spriteSound" ,"Sprt"+soundObject+""  ,depth.ToString() , "Sprite" , true);
					soundshapeIds = soundshapeIds + "var "+soundObject+";"+soundObject+"=new Sound(Sprt"+soundObject+");";
					depth++;
				}
			}

			// The node is written whenever the manager reports at least one sound, even when none
			// qualified.
			if(soundCounts>0)	
				flashXMLWriter.AddScriptNode(soundshapeIds , true);

			// The preloader gets the current depth, and slides start one above it.
			AddPreloader(ref flashXMLWriter , preloaderInfo , "Preloader1", depth++ );

			SlideNotesXmlManip slideNotesXmlManip = new SlideNotesXmlManip();
			slideNotesXmlManip.OpenDoc(slideNotesXmlFileName);
			for(int i=1 ; i<=noOfSlides ;i++)
			{
				// Each slide sprite is named after its counter, for example "100" for slide 1. It
				// contains shp99 and is placed as Slide<i>, which loadMovie fills.
				flashXMLWriter.AddSpriteNode(startDepth.ToString());
				flashXMLWriter.AddPlaceObjectNode("shp99", "0", "Shape", false);
				if( i > 1 )
				{
					// With no transitions, the previous slide's clip one depth below is always
					// removed first.
					flashXMLWriter.AddRemoveObjectNode( depth - 1 , true);
				}

				flashXMLWriter.AddPlaceObjectNode(startDepth.ToString() , "Slide"+i+"" , depth.ToString() , "Sprite" , true);
				flashXMLWriter.AddSpriteScriptNode("onClipEvent(load){ var slideNotes = \"" + slideNotesXmlManip.GetSlideNotesByNodeIndex(i) + "\"; }" , true);
                
				string scriptStr = "";
				if(jpegQuality == 100)
					scriptStr = "if( _global.playerVer >= 6 ) {";
				else
					scriptStr = "if( _global.playerVer >= 8 ) {";
				// The escaping produces Slide3.loadMovie("Slides\\Slide3.swf", Slide3 ) in
				// ActionScript, a path relative to the movie. Every slide frame sets presLoaded.
				scriptStr += "Slide"+i+".loadMovie(\"Slides\\\\Slide"+i+".swf\", Slide"+i+" );_parent.play();stop();presLoaded=true;}";
				// Here the LMS type alone decides whether g_pfpOnEnterSlide is called, and the
				// call runs outside the version check.
				if(LMSCourseType != CourseType.Type.None)
				{
					scriptStr += "_global.g_pfpOnEnterSlide(" + i.ToString() + ");";
				}
				flashXMLWriter.AddScriptNode(scriptStr , true);
				flashXMLWriter.AddShowFrameNode( 1 , true );
				startDepth = startDepth + 1;
				depth++;
			}

			if(addDemoSlide)
			{
				// The demo slide follows the last slide at the next unused depth.
				AddDemoSlide(ref flashXMLWriter , depth);
			}
			flashXMLWriter.SaveDocument(outPutFilePath);
		}
        
        /// <summary>
        /// Follows the same steps as CreateLoadslideOneByOnePresXml, but reads sounds from a
        /// SoundInfoManip2007.
        /// </summary>
        public void CreateLoadslideOneByOnePresXmlForPPT2007( string outPutFilePath, string slideNotesXmlFileName, PreloaderInfo preloaderInfo, ref SoundInfoManip2007 soundInfoManip2007)
        {
            MovieAttributes movieAttribute = new MovieAttributes();
            FillStyleNodeInfo fillStyleInfo = new FillStyleNodeInfo();
            ShapeNodeInfo shapeNodeInfo = new ShapeNodeInfo();
            FlashXMLDocWriter flashXMLWriter = new FlashXMLDocWriter();
            singleSWFPerSlide = true;
            movieAttribute.SetAttributes(0, 0, right, bottom, frameRate, version, true, 100);
            flashXMLWriter.CreateMovieHeaderNode(movieAttribute);
            flashXMLWriter.AddBackgroundNode(R, G, B);

            Rectangle rect = Rectangle.FromLTRB(0, 0, right, bottom);
            // The four-argument form gives the same opaque white as the three-argument form in the
            // other method.
            Color fillColor = Color.FromArgb(255, 255, 255, 255);

            fillStyleInfo.SetColorFillInfo(fillColor, true);
            shapeNodeInfo.SetRectangleShapeInfo("shp99", rect, fillStyleInfo);
            flashXMLWriter.AddRectangleShapeNode(shapeNodeInfo);

            if (LMSCourseType != CourseType.Type.None)
            {
                string strSlideCount = "if( _global.pfp_iSlideCount == undefined) _global.pfp_iSlideCount = " + noOfSlides.ToString() + ";";
                flashXMLWriter.AddScriptNode(strSlideCount, true);

                if (strLMSMaxTimeAllowed != null && strLMSMaxTimeAllowed != string.Empty)
                {
                    String strMaxTimeAllowed = "if( _global.pfp_strMaxTimeAllowed == undefined)_global.pfp_strMaxTimeAllowed = \"";
                    strMaxTimeAllowed += strLMSMaxTimeAllowed + "\";";
                    flashXMLWriter.AddScriptNode(strMaxTimeAllowed, true);
                }
            }
            
            flashXMLWriter.AddSpriteNode("spriteSound");
            flashXMLWriter.AddPlaceObjectNode("shp99", " 0", "Shape", false);
            int startDepth = 100;
            int depth = 1;
            SoundInfo2007 soundInfo2007 = new SoundInfo2007();
            int soundCounts2007 = soundInfoManip2007.GetSoundsCount();
            string soundshapeIds = "";
            for (int i = 1; i <= soundCounts2007; i++)
            {
                soundInfo2007 = soundInfoManip2007.GetSoundInfo(i);
                string soundObject = soundInfo2007.soundObjectNameForACScript;
                if (soundInfo2007.srcShapeID != "" && soundInfo2007.srcShapeID != null)
                {
                    flashXMLWriter.AddPlaceObjectNode("spriteSound", "Sprt" + soundObject + "", depth.ToString(), "Sprite", true);
                    soundshapeIds = soundshapeIds + "var " + soundObject + ";" + soundObject + "=new Sound(Sprt" + soundObject + ");";
                    depth++;
                }
            }

            // As in the other method, the node is written whenever at least one sound is reported.
            if (soundCounts2007 > 0)
                flashXMLWriter.AddScriptNode(soundshapeIds, true);

            AddPreloader(ref flashXMLWriter, preloaderInfo, "Preloader1", depth++);

            SlideNotesXmlManip slideNotesXmlManip = new SlideNotesXmlManip();
            slideNotesXmlManip.OpenDoc(slideNotesXmlFileName);
            for (int i = 1; i <= noOfSlides; i++)
            {
                flashXMLWriter.AddSpriteNode(startDepth.ToString());
                flashXMLWriter.AddPlaceObjectNode("shp99", "0", "Shape", false);
                if (i > 1)
                {
                    flashXMLWriter.AddRemoveObjectNode(depth - 1, true);
                }

                flashXMLWriter.AddPlaceObjectNode(startDepth.ToString(), "Slide" + i + "", depth.ToString(), "Sprite", true);
                flashXMLWriter.AddSpriteScriptNode("onClipEvent(load){ var slideNotes = \"" + slideNotesXmlManip.GetSlideNotesByNodeIndex(i) + "\"; }", true);

                string scriptStr = "";
                if (jpegQuality == 100)
                    scriptStr = "if( _global.playerVer >= 6 ) {";
                else
                    scriptStr = "if( _global.playerVer >= 8 ) {";
                // The same run-time loadMovie of Slides\Slide<i>.swf relative to the movie.
                scriptStr += "Slide" + i + ".loadMovie(\"Slides\\\\Slide" + i + ".swf\", Slide" + i + " );_parent.play();stop();presLoaded=true;}";
                if (LMSCourseType != CourseType.Type.None)
                {
                    scriptStr += "_global.g_pfpOnEnterSlide(" + i.ToString() + ");";
                }
                flashXMLWriter.AddScriptNode(scriptStr, true);
                flashXMLWriter.AddShowFrameNode(1, true);
                startDepth = startDepth + 1;
                depth++;
            }

            if (addDemoSlide)
            {
                AddDemoSlide(ref flashXMLWriter, depth);
            }
            flashXMLWriter.SaveDocument(outPutFilePath);
        }
        /// <summary>
        /// Also turns on addDemoSlide. The slide size given here replaces the 720x540 defaults used
        /// for the demo background and centring.
        /// </summary>
        public void SetDemoSlideInformations(string demoMovieFileName_in, int demoMovieWidth_in, int demoMovieHeight_in, int sldWidth_in, int sldHeight_in, bool autoAdvanceSlide_in)
		{
			this.addDemoSlide = true;
			this.demoMovieFileName = demoMovieFileName_in;
			this.demoMovieWidth = demoMovieWidth_in;
			this.demoMovieHeight = demoMovieHeight_in;
			this.slideWidth = sldWidth_in;
			this.slideHeight = sldHeight_in;
			this.autoAdvanceDemoSlide = autoAdvanceSlide_in;
		}

		/// <summary>
		/// Imports the thumbnail movie as a hidden ThumbSprite and writes a script that stops early
		/// when _global.bThumbCreationFromSlideServe is true. It then writes the byte size of every
		/// slide SWF into SizeOfSlides. It always returns true.
		/// </summary>
		private bool AddFirstSlideThumbnail( ref FlashXMLDocWriter flashXMLWriter_in , String sFirstSlideThumbMovieName_in , int depth_in , String sSlidePath_in)
		{
			String strSldFileToConvert = "";
			String strMovieName = "FirstSlideThumb";
			String strClipName = "ThumbSprite";
			int iIndex;
			long lTotaltSldSize = 0;
			
			// Hides the thumbnail; during thumbnail creation the script marks the movie loaded and
			// halts here.
			String strScript = strClipName + "._visible = false; if(_global.bThumbCreationFromSlideServe == true ) { bMovieLoaded = true; stop();}";

			flashXMLWriter_in.AddExtSpriteNode(strMovieName , sFirstSlideThumbMovieName_in);
			flashXMLWriter_in.AddPlaceObjectNode(strMovieName , strClipName , depth_in.ToString() , "Sprite" , true );
			flashXMLWriter_in.AddScriptNode(strScript ,true);
			
			// Publishes this root movie through _global so that other clips can reach it, and
			// starts an empty size array.
			strScript = "_global.PFPPres = this;_global.PFPMovie = true;_global.bClickedForNextSlide=true; var SizeOfSlides:Array = Array();";
			
			for( iIndex = 1 ; iIndex <= noOfSlides ; iIndex++)
			{
				strSldFileToConvert = Path.Combine(sSlidePath_in, "Slide" + iIndex + ".swf");
				// A missing slide file leaves a gap in the array, because the index follows the
				// slide number, not a count of found files.
				if( File.Exists(strSldFileToConvert) )
				{
					FileInfo fileInfo = new FileInfo(strSldFileToConvert);
					long ltmp = fileInfo.Length;

					strScript +=  "SizeOfSlides[" + (iIndex - 1).ToString() + "] = " + ltmp.ToString() + ";";
					lTotaltSldSize += ltmp;
				}
			}
			
			// After the loop iIndex equals noOfSlides+1, so the demo size lands at index
			// noOfSlides. For example, slides of 1000 and 2000 bytes plus a 500-byte demo give
			// SizeOfSlides[2]=500 and TotalSlidesSize=3500. TotalSlidesSize is declared only in
			// this branch.
			if(addDemoSlide && System.IO.File.Exists(demoMovieFileName))
			{
				FileInfo fileInfo = new FileInfo(demoMovieFileName);
				long ltmp = fileInfo.Length;

				lTotaltSldSize += ltmp;
				
				strScript += "SizeOfSlides[" + (iIndex - 1).ToString() + "] = " + ltmp.ToString() + ";var TotalSlidesSize =" + lTotaltSldSize.ToString() + ";";
			}

			flashXMLWriter_in.AddScriptNode(strScript ,true);

			return true;
		}
		
		/// <summary>
		/// Draws an opaque white rectangle of slideWidth by slideHeight at the given depth, under
		/// the demo content.
		/// </summary>
		private void AddDemoSlideBackground(ref FlashXMLDocWriter flashXMLDocWriter , int depth)
		{
			ShapeNodeInfo shapeNodeInfo = new ShapeNodeInfo();
			FillStyleNodeInfo fillStyle = new FillStyleNodeInfo();
			string shapeID = "demoSldBgShpID";
			shapeNodeInfo.id = shapeID;
			shapeNodeInfo.type = "rectangle" ;
			shapeNodeInfo.rectangle.X = 0;
			shapeNodeInfo.rectangle.Y = 0;
			shapeNodeInfo.rectangle.Width = slideWidth;
			shapeNodeInfo.rectangle.Height = slideHeight;
			fillStyle.style = "1";
			fillStyle.hasAlpha = true;
			fillStyle.color = Color.FromArgb(255,255,255,255);
			shapeNodeInfo.fillInfo = fillStyle;
			flashXMLDocWriter.AddRectangleShapeNode(shapeNodeInfo);
			flashXMLDocWriter.AddPlaceObjectNode(shapeID , depth.ToString() , "Shape" , true);
		}


		/// <summary>
		/// Adds the demo slide frame: the background at the given depth, then either the demo movie
		/// or a fallback text one depth above it, and a script that lets the parent go on and stops
		/// this frame.
		/// </summary>
		private void AddDemoSlide(ref FlashXMLDocWriter flashXMLDocWriter , int depth)
		{
			int translateLeft=0;
			int translateTop=0;
			
			string demoID = "demoID";
			string demoInstanceName = "PowerdBySlide";
			
			// This is the depth each caller used last for a placed clip; it is removed only when
			// the demo movie exists.
			int pluginBaseDepth = depth - 1;

			// Centring uses integer division: a 720x540 slide with a 400x300 demo gives left 160
			// and top 120. A demo larger than the slide keeps offset 0 rather than going negative.
			if(slideWidth > demoMovieWidth)
				translateLeft = slideWidth/2 - demoMovieWidth/2;
			
			if(slideHeight > demoMovieHeight)
				translateTop = slideHeight/2 - demoMovieHeight/2;

			// The background takes the given depth, and the postfix increment puts the demo
			// content one above it.
			AddDemoSlideBackground(ref flashXMLDocWriter , depth++);
			if(System.IO.File.Exists(demoMovieFileName))
			{
				flashXMLDocWriter.AddExtSpriteNode(demoID , demoMovieFileName);
				flashXMLDocWriter.AddRemoveObjectNode(pluginBaseDepth , true);
				flashXMLDocWriter.AddPlaceObjectNode(demoID , demoInstanceName , depth.ToString() , "Sprite" , true);
				string script = "";
				// With autoAdvanceDemoSlide true this yields var bPlayParentMovieAfterAllAnimation
				// =true; inside the load handler.
				script = "onClipEvent(load){var bPlayParentMovieAfterAllAnimation =" + autoAdvanceDemoSlide.ToString().ToLower() + "; var showDemo = true; }";

				flashXMLDocWriter.AddSpriteScriptNode(script , true);
				flashXMLDocWriter.AddTranslateNode(translateLeft , translateTop , true);
				flashXMLDocWriter.AddTranslateNode(translateLeft , translateTop , true);
			}
			else
			{
				// The fallback text is shown when the demo file does not exist: Arial 24, centred,
				// opaque red, placed at the top-left corner.
				Text2NodeInfo text2NodeInfo = new Text2NodeInfo();
				string text2ID = "demoTextID";
				FontInfo defaultFont = new FontInfo();
				defaultFont.SetFontInfo("Arial" , 24 , false , false , true , true , 0);
				string fontID = "demoTextFondID";
				flashXMLDocWriter.AddFontNode(defaultFont , fontID);
				text2NodeInfo.alpha = 255;
				if(demoVersion)
					text2NodeInfo.contentText = "PowerFlashPoint Demo version";
				else
					text2NodeInfo.contentText = "Powered by ZendaVik";
				text2NodeInfo.fontID = fontID;
				text2NodeInfo.id = text2ID;
				text2NodeInfo.textAlignment = enumTextAlignment.staCenter;
				text2NodeInfo.textColor = Color.FromArgb(255,0,0);
				text2NodeInfo.left = 0;
				text2NodeInfo.top = 0;
				flashXMLDocWriter.AddText2Node(text2NodeInfo);
				flashXMLDocWriter.AddPlaceObjectNode(text2ID , depth.ToString() , "Text" , true);
			}
			// Resumes the parent timeline and halts this one on the demo frame.
			flashXMLDocWriter.AddScriptNode("_parent.play();stop();",true);
			flashXMLDocWriter.AddShowFrameNode(1 , true);
		}
		/// <summary>
		/// Only double quotes are escaped, so say "hi" becomes say \"hi\"; backslashes and line
		/// breaks are left as they are.
		/// </summary>
		private string ConvetToFlashCompilableString( string strIn )
		{
			string strOut= strIn.Replace("\"","\\\"");
			return strOut;
		}
	}
}
