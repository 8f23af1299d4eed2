/*
 * Builds an XML description of a Flash movie for a converted slide presentation through
 * FlashXMLDocWriter and saves it to a given path. Callers first store the movie size, background
 * colour, LMS course settings and optional demo-slide settings through the Set methods and public
 * fields, then call one Create method. Each Create method writes a header, background, sound
 * holders and a preloader, then one frame per slide whose ActionScript is built by string
 * concatenation. Three Create methods embed each slide swf, while two load every slide at runtime
 * with loadMovie. A running depth counter decides where each object is placed and which earlier
 * object is removed, and an optional demo frame is appended before saving.
 */
using System;
using System.Xml;
using System.Collections;
using System.Drawing;
using System.IO;

using ZendaVik.PowerQuizPoint.Common;
using ZendaVik.Utils.Xml;
using ZendaVik.FlashLib.FlashConverter;
using ZendaVik.Utils.SoundInfoManip;
using ZendaVik.Utils.LmsSupport;

using ZendaVik.Utils.SoundInfoManip2007;

namespace ZendaVik.PowerFlashPointSdk.Common.PfpXmlGenerator
{
	/// <summary>
	/// Creates the Flash XML description of a converted presentation.
	/// </summary>
	public class PresentationXmlCreator
	{
        /// <summary>
        /// Character id under which AddPreloader registers the LMS template swf and places it at
        /// depth 0.
        /// </summary>
        private int sprtidScormSwf = 270810;
		/// <summary>
		/// Used as width and height, since every rectangle built from them starts at 0,0; they size
		/// the movie, the blank shapes and the transition masks, and are sent to the player through
		/// the presLay fscommand.
		/// </summary>
		public int right;
		public int bottom;
		/// <summary>
		/// Each Create method loops from 1 to this count and expects Slide{i}.swf files; the
		/// methods that take slideInfoList also need at least this many entries in it.
		/// </summary>
		public int noOfSlides;
		public byte version;
		/// <summary>
		/// Passed unchanged to MovieAttributes for the movie header.
		/// </summary>
		public float frameRate;
		/// <summary>
		/// Background colour components, passed unchanged to AddBackgroundNode.
		/// </summary>
		public int R;
		public int G;
		public int B;
		/// <summary>
		/// When true, every Create method ends with AddDemoSlide, and AddFirstSlideThumbnail adds
		/// the demo movie's size to the slide sizes; SetDemoSlideInformations is the method here
		/// that sets it.
		/// </summary>
		public bool addDemoSlide;
		/// <summary>
		/// Default 720 by 540. These values are used only to centre the demo movie and size its
		/// background, not for the main movie rectangle.
		/// </summary>
		public int    slideWidth = 720;
		public int    slideHeight = 540;
		/// <summary>
		/// Demo movie size and file, set only through SetDemoSlideInformations and read by
		/// AddDemoSlide and AddFirstSlideThumbnail.
		/// </summary>
		private int    demoMovieWidth;
		private int    demoMovieHeight;
		private string demoMovieFileName = "";
		private bool autoAdvanceDemoSlide;
		/// <summary>
		/// Stays empty unless SetLMSInfo receives a SCORM 2004, AICC or AICC plus SCORM 2004
		/// course; the scripts that publish it are skipped while it is empty.
		/// </summary>
		private string strLMSMaxTimeAllowed = "";
		/// <summary>
		/// Read by AddPreloader into the preloader's load script. The embedding Create methods set
		/// it to false and the loadMovie methods set it to true before that call, while
		/// CreatePresXml2 leaves whatever the last call stored.
		/// </summary>
		private bool singleSWFPerSlide;
		public bool demoVersion;
		/// <summary>
		/// A value of exactly 100 gates slide frames on player version 6, and any other value
		/// requires version 8; the value is also handed to the preloader.
		/// </summary>
		public int jpegQuality;

		/// <summary>
		/// Compared against ePFP_COURSE_NONE to decide whether the LMS template, slide count, time
		/// limit and slide-enter callbacks are emitted.
		/// </summary>
		private CourseType.Type LMSCourseType;
		private string strInstallFolderPath;

        /// <summary>
        /// Switches the embedding Create methods between plain slide-enter callbacks and quiz
        /// scoring scripts with g_pfpOnEnterSlideQuiz.
        /// </summary>
        public bool bConvertWithQuizSupport;

		public void SetLMSInfo( CourseType.Type LMSCourseType, string strInstallFolderPath,
			string strMaxTimeAllowed )
		{
			this.LMSCourseType = LMSCourseType;
			// Only these three course types store the time limit. For any other type, the value
			// from an earlier call is kept, because it is not cleared here.
			if( LMSCourseType == CourseType.Type.ePFP_COURSE_SCORM2004 ||
				LMSCourseType == CourseType.Type.ePFP_COURSE_AICC ||
				LMSCourseType == CourseType.Type.ePFP_COURSE_AICC_AND_SCORM2004 )
			{
				// set reamin time out
				strLMSMaxTimeAllowed = strMaxTimeAllowed;
			}
			this.strInstallFolderPath = strInstallFolderPath;
		}

		public void SetInfo( int right, int bottom, int noOfSlides, byte version, float frameRate )
		{
			this.right        = right;
			this.bottom       = bottom;
			this.noOfSlides   = noOfSlides;
			this.version      = version;
			this.frameRate    = frameRate;
		}

		public void SetBackgroundColor( int red, int green, int blue )
		{
			R = red;
			G = green;
			B = blue;
		}
		
		//-----------------------------------------------------------------------
		// Add preloader information to out put information
		//-----------------------------------------------------------------------
		private void AddPreloader( ref FlashXMLDocWriter flashXMLWriter,
									PreloaderInfo prloaderInfo, string id, int depth )
		{
			// temp first holds the LMS template path and is then reused for each script string.
			string temp = "";
			// SCORM 1.2 and SCORM 1.2 plus 2004 courses get the 1.2 template, and every other
			// non-none type, AICC included, gets the 2004 template.
			if( LMSCourseType != CourseType.Type.ePFP_COURSE_NONE )
			{
				// Add Lms Support i.e. scorm 1.2 or scorm 2004 or Aicc

				temp = strInstallFolderPath;
				// Adding the separator lets the install folder be passed with or without a
				// trailing backslash. A null folder throws here when a course type is set.
				if( !temp.EndsWith("\\") )
					temp += "\\";
				if( LMSCourseType == CourseType.Type.ePFP_COURSE_SCORM12 ||
					LMSCourseType == CourseType.Type.ePFP_COURSE_SCORM12_AND_SCORM2004 )
					temp += "Templates\\Scorm_1.2.swf";
				else
					temp += "Templates\\Scorm_2004.swf";

                flashXMLWriter.AddExtSpriteNode(sprtidScormSwf, temp);
			}
            // This placement sits outside the LMS branch, so it is written for every course type.
            flashXMLWriter.AddPlaceObjectNode(sprtidScormSwf.ToString(), "0", "Sprite", true);

			// Add set player layout rectangle
			temp = "var presWidth=" + right.ToString() + ";var presHeight=" + bottom.ToString() + ";"
					 + "fscommand(\"presLay\",\"" + right.ToString() + "," + bottom.ToString() + "\");";
			// Sets presWidth and presHeight and sends presLay with "right,bottom"; for a 720 by
			// 540 movie the argument is "720,540".
			flashXMLWriter.AddScriptNode( temp, true );

			// Add Preloader
			if( prloaderInfo != null && prloaderInfo.preloaderSWFFile != null )
			{
				// A preloader is emitted only when both the info and its swf path are present.
				// Without it no frame is closed here, so the nodes above become part of the first
				// slide's frame.
				flashXMLWriter.AddExtSpriteNode( id, prloaderInfo.preloaderSWFFile );
				flashXMLWriter.AddPlaceObjectNode( id, prloaderInfo.preloaderPlaceName, depth.ToString(), "Sprite", true );
				// Moves the placed preloader to the left and top given in PreloaderInfo.
				flashXMLWriter.AddTranslateNode( prloaderInfo.left, prloaderInfo.top, true );

				// Create script Node
				temp = "onClipEvent(load){ var loadFormatString = \"" + prloaderInfo.formatString + "\";var jpegQuality="+jpegQuality+"; _global.IsSingleSWFPerSlide = " + singleSWFPerSlide.ToString().ToLower() + ";}";
				// Passes the format string, JPEG quality and per-slide flag to the preloader on
				// load. Bool.ToString gives "True" or "False", which is lowercased into the
				// ActionScript literals true and false.
				flashXMLWriter.AddSpriteScriptNode( temp, true );
				// Holds the timeline on this frame until presLoaded becomes true, which the first
				// slide's frame script sets. The later slide frames in the loadMovie methods also
				// set it.
				flashXMLWriter.AddScriptNode( "if( presLoaded != true ){stop();} else{play();}", true );
				// Closes the preloader frame.
				flashXMLWriter.AddShowFrameNode( 1, true );
			}
		}

		//-----------------------------------------------------------------------
		//	Create Flash XMl file ratatinf information about presentaton
		//-----------------------------------------------------------------------
		public void CreatePresXml2( string transInfoFilePathname, string transitionFilePath,
					string slidePath, string slideNotesXmlFileName,
					ref SoundInfoManip soundInfoManip,
					ref PreloaderInfo preloaderInfo,
					string outPutFilePath, string fontSWFFile )
		{
			// Read transitions information file
			XMLDocReader doc = new XMLDocReader();
			// The transition file supplies one node per slide, read in document order inside the
			// slide loop.
			doc.LoadDocument( transInfoFilePathname );
			XmlNode Node	 = null;
			Node			 = doc.CurrentNode;

			// Set Default Value for tranisition
			string transName = "ppEffectNone";
			string sndPath   = "Null"; 
			string speed     = "0";

			// Sound sript declaration
			string strSoundDeclarationScript = "";
			// Read sound invformation
            SoundInfo sndInfo = new SoundInfo();
            // Sounds are fetched by 1-based index from 1 to this count.
            int noOfSounds = soundInfoManip.GetSoundsCount();

			// Create Flash XMl file
			MovieAttributes movieAttributes = new MovieAttributes();
			// The movie rectangle runs from 0,0 to right,bottom.
			movieAttributes.SetAttributes( 0, 0, right, bottom, frameRate, version, true, 100);
			FlashXMLDocWriter flashXMLWriter = new FlashXMLDocWriter();
			flashXMLWriter.CreateMovieHeaderNode( movieAttributes );

			// Add Movie backgound
			flashXMLWriter.AddBackgroundNode( R, G, B );

			// Add Blank shape
			FillStyleNodeInfo		fillStyleInfo= new FillStyleNodeInfo();
			ShapeNodeInfo			rectShapeInfo = new ShapeNodeInfo();

			Rectangle rect = Rectangle.FromLTRB( 0, 0, right, bottom );
			// Alpha 0 makes the blank rectangle invisible while still giving it the full movie
			// size.
			Color color = Color.FromArgb( 0, 255, 255, 255 );
			fillStyleInfo.SetColorFillInfo( color, true );
			rectShapeInfo.SetRectangleShapeInfo( "BlnkShp99", rect, fillStyleInfo );
			flashXMLWriter.AddRectangleShapeNode( rectShapeInfo );

			// Add blank sprite
			flashXMLWriter.AddSpriteNode( "BlnkSprite99" );
			// The blank sprite wraps the invisible rectangle and is reused below as the holder for
			// every sound object and slide.
			flashXMLWriter.AddPlaceObjectNode( "BlnkShp99", " 0", "Shape", false );

			// The font resource is added only when the file exists, so a missing or empty path
			// simply omits it.
			if( System.IO.File.Exists( fontSWFFile ) )
				flashXMLWriter.AddExtSpriteNode( "fontSWFID", fontSWFFile, "seimResource" );

			// Depth 1 upward is handed out in order: sounds first, then the preloader, then two
			// depths per transition slide and one per plain slide.
			int depth = 1;
			for( int i = 1; i <= noOfSounds; i++ )
			{
				sndInfo = soundInfoManip.GetSoundInfo( i );
				string str = sndInfo.soundObjectNameForACScript;
				// Only sounds with a source shape id get a holder and a declaration. For sounds a
				// and b the holders sit at depths 1 and 2, the script is "var a;a=new
				// Sound(Sprta);var b;b=new Sound(Sprtb);", and the preloader then takes depth 3.
				if( sndInfo.srcShapeID != "" && sndInfo.srcShapeID != null )
				{
					flashXMLWriter.AddPlaceObjectNode( "BlnkSprite99", "Sprt" + str, depth.ToString(),
													   "Sprite", true );
					// Create Declaration Script for sound
					strSoundDeclarationScript += "var " + str + ";" + str + "=new Sound(Sprt" + str + ");";
					depth++;
				}
			}
			// Add sound scripts
			if( noOfSounds > 0 && strSoundDeclarationScript != null && strSoundDeclarationScript != "" )
				flashXMLWriter.AddScriptNode( strSoundDeclarationScript, true );

			// Add Preloader
			AddPreloader( ref flashXMLWriter, preloaderInfo, "Preloader1", depth++ );

			// Write informations to presentation 
			int slideId = 100;
			// Embedded slide swfs get character ids counting up from 100, and transition swfs get
			// ids counting up from 500.
			int tranId = 500;
			bool hasTrans = false;
			string strSoundObjectFrameScript = "";
			bool bFoundTrans;

			// The loop keeps the previous find result as bCurrentNode and reads attributes from
			// Node only when that result was true.
			bFoundTrans = doc.FindFirstNode();
			SlideNotesXmlManip slideNotesXMLManip = new SlideNotesXmlManip();
			slideNotesXMLManip.OpenDoc( slideNotesXmlFileName );

			for( int i = 1; i <= noOfSlides; i++ )
			{
				strSoundObjectFrameScript = "";
				hasTrans = false;
				// Per-slide flags are reset here, but transName, sndPath and speed keep the last
				// values read until a later node overwrites them.
				bool bCurrentNode = bFoundTrans;
				bFoundTrans = doc.FindNextNode( ref Node );
					
				// Check available transition attributes
				if( bCurrentNode == true )
				{
					transName = XMLDocReader.GetAttributeValue( Node, "EffectName" );
					sndPath   = XMLDocReader.GetAttributeValue( Node, "SoundFile" );
					// An empty or missing EffectName means the slide has no transition, and any
					// SoundFile on that node is ignored in this method.
					if( transName != "" && transName != null )
					{
						speed = XMLDocReader.GetAttributeValue( Node, "Speed" );
						// A transition sound is exported as export_trans{i}_sound only when its
						// file exists, and the same name is passed to the transition's load
						// script.
						if( sndPath != "" && System.IO.File.Exists( sndPath ) )
						{
							strSoundObjectFrameScript = "export_trans" + (i.ToString()) + "_sound";
							flashXMLWriter.AddSoundNode( "trans" + (i.ToString()) + "_sound",
															sndPath, strSoundObjectFrameScript );
						}
						string transFilename = transName + ".swf";
						// A missing effect swf falls back to the Cover left transition, so any
						// non-empty effect name still produces a transition.
						if( !System.IO.File.Exists( transitionFilePath + "\\" + transFilename ) )
							transFilename = "Cover left.swf";
						flashXMLWriter.AddExtSpriteNode( tranId, transitionFilePath + "\\" + transFilename );
						// The transition is placed as Trans{i} at the current depth. Its load
						// script receives speed, mask size and sound name; speed is inserted raw,
						// so it must be a valid ActionScript number.
						flashXMLWriter.AddPlaceObjectNode( tranId.ToString(), "Trans" + (i.ToString()),
															depth.ToString(), "Sprite", true );
						flashXMLWriter.AddSpriteScriptNode( "onClipEvent(load){"
															+ "var nSpeed= " + speed + ";"
															+ "var maskWidth =" + right + ";"
															+ "var maskHeight =" + bottom + ";"
															+ " var exportSoundName=\"" + strSoundObjectFrameScript + "\";"
															+ "}", true );
						tranId++;
						hasTrans = true;
						// The transition uses the current depth, so the slide holder goes one
						// depth higher.
						depth++;
					}
				}
				// For a plain slide after the first, the previous slide's holder one depth below
				// is removed before the new holder is placed.
				if( i > 1 && hasTrans != true )
				{
					flashXMLWriter.AddRemoveObjectNode( (depth-1), true );
				}
				// The third argument matches the linkage name that the frame script passes to
				// attachMovie.
				flashXMLWriter.AddExtSpriteNode( slideId, slidePath  +"\\Slide" + (i.ToString()) + ".swf",
														  "Slide"+(i.ToString()) );

				// add Rectangle shape
				flashXMLWriter.AddPlaceObjectNode( "BlnkSprite99", "Slide" + (i.ToString()),
													depth.ToString(), "Sprite", true );

				// A transition slide masks its holder with Trans{i}. The notes text is inserted
				// raw between double quotes in both branches.
				if( hasTrans == true )
					flashXMLWriter.AddSpriteScriptNode( "onClipEvent(load){ var slideNotes = \"" + 
														slideNotesXMLManip.GetSlideNotesByNodeIndex( i ) + "\";_parent.Slide"
														+ (i.ToString()) + ".setMask(_parent.Trans"+(i.ToString())+"); }", true );
				else
					flashXMLWriter.AddSpriteScriptNode( "onClipEvent(load){ var slideNotes = \""
														+ slideNotesXMLManip.GetSlideNotesByNodeIndex( i ) + "\";"
														+ " }", true );

				string movieSpriteName = "Slide" + (i.ToString());
				string frameSriptStr = "";
				// Only exactly 100 selects the lower player version check.
				if( jpegQuality == 100 )
					frameSriptStr = "if( _global.playerVer >= 6 ) {";
				else
					frameSriptStr = "if( _global.playerVer >= 8 ) {";
				// For slide 3 this gives
				// "Slide3.Slide3.removeMovieClip();Slide3.attachMovie("Slide3","Slide3",1);_parent.play();stop();".
				// The first call clears any earlier instance before a fresh copy is attached at
				// depth 1.
				frameSriptStr += movieSpriteName + "." + movieSpriteName + ".removeMovieClip();"  +
									movieSpriteName + ".attachMovie( \"" + movieSpriteName + "\",\""+ movieSpriteName + "\",1);" +
									"_parent.play();stop();";
				// Only the first slide sets presLoaded, which releases the stop in the preloader
				// frame.
				if( i == 1 )
					frameSriptStr += "presLoaded = true;}";
				else
					frameSriptStr += "}";

				flashXMLWriter.AddScriptNode( frameSriptStr, true );

				flashXMLWriter.AddShowFrameNode( 1, true );
				depth++;
				slideId++;
				// Trace for slide 2 with a transition after a plain slide at 4: the transition
				// goes to 5, the holder to 6, depth becomes 7, and depths 5 and 4 are removed. On
				// slide 1 only the transition at depth-2 is removed.
				if( hasTrans == true )
				{
					if( i > 1 )
					{
						flashXMLWriter.AddRemoveObjectNode( (depth-2), true );
						flashXMLWriter.AddRemoveObjectNode( (depth-3), true );
					}
					else
						flashXMLWriter.AddRemoveObjectNode( (depth-2), true );
				}
			}
			// The demo frame starts at the first depth left unused by the slides.
			if( addDemoSlide )
				AddDemoSlide( ref flashXMLWriter, depth );
			
			// Save out put xml file
			flashXMLWriter.SaveDocument( outPutFilePath );
		}

		public void CreatePresXml( string transInfoFilePathname, string transitionFilePath,
									string slidePath, string slideNotesXmlFileName,
									ref SoundInfoManip soundInfoManip,
									ref PreloaderInfo preloaderInfo,
									string outPutFilePath, string fontSWFFile,
									ref SortedList slideInfoList, string sFirstSlideThumbMovieName )
		{
			// Read transitions information file
			XMLDocReader doc = new XMLDocReader();
			doc.LoadDocument( transInfoFilePathname );
			XmlNode Node	 = null;
			Node			 = doc.CurrentNode;

			// Set Default Value for tranisition
			string transName = "ppEffectNone";
			string sndPath   = "Null"; 
			string speed     = "0";

			// Sound sript declaration
			string strSoundDeclarationScript = "";

			// Set default singleSWFPerSlide
			singleSWFPerSlide = false;

			// Read sound invformation
            SoundInfo sndInfo = new SoundInfo();

            int noOfSounds = soundInfoManip.GetSoundsCount();

			// Create Flash XMl file
			MovieAttributes movieAttributes = new MovieAttributes();
			movieAttributes.SetAttributes( 0, 0, right, bottom, frameRate, version, true, 100);
			FlashXMLDocWriter flashXMLWriter = new FlashXMLDocWriter();
			flashXMLWriter.CreateMovieHeaderNode( movieAttributes );

			// Add Movie backgound
			flashXMLWriter.AddBackgroundNode( R, G, B );

			// Quiz state in the movie: frames are marked visited so they count once, each question
			// is worth 10 marks, and running score and question totals start at zero.
			if( bConvertWithQuizSupport )
				flashXMLWriter.AddScriptNode( "var vistedframeStatusArray:Array = new Array(); var iMarkPerQ = 10; var iTotalScore = 0; var iTotalQs = 0;", true);

			// Slide count and time limit are assigned only when still undefined, so a value
			// already present in _global is kept.
			if( LMSCourseType != CourseType.Type.ePFP_COURSE_NONE )
			{
				// Add total no of slides information
				string temp = "if( _global.pfp_iSlideCount == undefined) _global.pfp_iSlideCount = " +
								noOfSlides.ToString() + ";";
				flashXMLWriter.AddScriptNode( temp, true );

				// Add Max time allowed
				if( strLMSMaxTimeAllowed != null && strLMSMaxTimeAllowed != string.Empty )
				{
					temp = "if( _global.pfp_strMaxTimeAllowed == undefined)_global.pfp_strMaxTimeAllowed = \"";
					temp += strLMSMaxTimeAllowed + "\";";
					flashXMLWriter.AddScriptNode( temp, true );
				}
				if( bConvertWithQuizSupport )
				{
					//Number of questions from slideInfoList
					int iQuestCount = 0;
					// Counts MCQ slides by list position. slideInfoList needs at least noOfSlides
					// entries, or SortedList.GetByIndex throws ArgumentOutOfRangeException.
					for( int i = 1; i <= noOfSlides; i++ )
					{
						SlideInfo slideInfo1 = new SlideInfo();
						slideInfo1 = (SlideInfo)slideInfoList.GetByIndex( i - 1 );
						if( slideInfo1.pqpSlideType == PqpSlideType.eMCQ )
							iQuestCount++;
					}

					flashXMLWriter.AddScriptNode( "_global.pfpTotalQstns=" + iQuestCount.ToString() + ";", true );
				}
			}
			
			// Create blank transition
			string blankTranstionPath = transitionFilePath + "\\blankTrans.swf";
			// Here the holder sprite BlnkSprite99 is the external blankTrans.swf rather than a
			// built shape, and it is still shared by sound and slide holders.
			flashXMLWriter.AddExtSpriteNode( "BlnkSprite99", blankTranstionPath );

			if( System.IO.File.Exists( fontSWFFile ) )
				flashXMLWriter.AddExtSpriteNode( "fontSWFID", fontSWFFile, "seimResource" );

			int depth = 1;
			for( int i = 1; i <= noOfSounds; i++ )
			{
				sndInfo = soundInfoManip.GetSoundInfo( i );
				string str = sndInfo.soundObjectNameForACScript;
				// Here a sound gets a holder when mainSequanceIndex is not -1, instead of the
				// source-shape test used in CreatePresXml2.
				if( sndInfo.mainSequanceIndex != -1 )
				{
					flashXMLWriter.AddPlaceObjectNode( "BlnkSprite99", "Sprt" + str, depth.ToString(),
													   "Sprite", true );
					// Create Declaration Script for sound
					strSoundDeclarationScript += "var " + str + ";" + str + "=new Sound(Sprt" + str + ");";
					// After the loop the thumbnail takes the current depth and depth advances
					// once. The preloader goes to depth + noOfSlides + 5 without advancing it; for
					// two sounds and ten slides, the thumbnail is at 3 and the preloader at 4 + 10
					// + 5 = 19.
					depth++;
				}
			}
			// Add sound scripts
			if( noOfSounds > 0 && strSoundDeclarationScript != null && strSoundDeclarationScript != "" )
				flashXMLWriter.AddScriptNode( strSoundDeclarationScript, true );

			// Add first slide thumbnail
			AddFirstSlideThumbnail( ref flashXMLWriter, sFirstSlideThumbMovieName, depth++,  slidePath );

			// Add Preloader
			AddPreloader( ref flashXMLWriter, preloaderInfo, "Preloader1", depth + noOfSlides + 5 );

			// Write informations to presentation 
			int slideId = 100;
			int tranId = 500;
			bool hasTrans = false;
			string strSoundObjectFrameScript = "";
			bool bFoundTrans;

			bFoundTrans = doc.FindFirstNode();
			SlideNotesXmlManip slideNotesXMLManip = new SlideNotesXmlManip();
			slideNotesXMLManip.OpenDoc( slideNotesXmlFileName );
			// Keyed by fileNameForMasterSlide, so each master swf is embedded once and later
			// slides with the same key only place it. That key must not be null, because
			// SortedList.IndexOfKey throws ArgumentNullException on a null key.
			SortedList sSortedMasterSlide = new SortedList(); // No duplicate master movie files
			for( int i = 1; i <= noOfSlides; i++ )
			{
				//Retrieve slideInfo
				SlideInfo slideInfo = new SlideInfo();
				// Slide info is taken by position, so the list order must match the slide numbers.
				slideInfo = (SlideInfo) slideInfoList.GetByIndex( i - 1 );

				strSoundObjectFrameScript = "";
				hasTrans = false;
				bool bCurrentNode = bFoundTrans;
				bFoundTrans = doc.FindNextNode( ref Node );
					
				// Check available transition attributes
				if( bCurrentNode == true )
				{
					transName = XMLDocReader.GetAttributeValue( Node, "EffectName" );
					sndPath   = XMLDocReader.GetAttributeValue( Node, "SoundFile" );
					// As in CreatePresXml2, the attribute values persist into later slides whose
					// nodes are not read.
					if( transName != "" && transName != null )
					{
						speed = XMLDocReader.GetAttributeValue( Node, "Speed" );
						if( sndPath != "" && System.IO.File.Exists( sndPath ) )
						{
							strSoundObjectFrameScript = "export_trans" + (i.ToString()) + "_sound";
							flashXMLWriter.AddSoundNode( "trans" + (i.ToString()) + "_sound",
															sndPath, strSoundObjectFrameScript );
						}
						string transFilename = transName + ".swf";
						// In this method a missing effect swf falls back to Fade Smoothly.
						if( !System.IO.File.Exists( transitionFilePath + "\\" + transFilename ) )
							transFilename = "Fade Smoothly.swf";
						flashXMLWriter.AddExtSpriteNode( tranId, transitionFilePath + "\\" + transFilename );
						// The transition itself is placed under the name Slide{i} and carries the
						// notes, so it acts as the slide holder, and no separate mask instance is
						// created.
						flashXMLWriter.AddPlaceObjectNode( tranId.ToString(), "Slide" + (i.ToString()),
															depth.ToString(), "Sprite", true );
						flashXMLWriter.AddSpriteScriptNode( "onClipEvent(load){"
															+ "var nSpeed= " + speed + ";"
															+ "var maskWidth =" + right + ";"
															+ "var maskHeight =" + bottom + ";"
															+ " var exportSoundName=\"" + strSoundObjectFrameScript + "\";"
															+ "var slideNotes=\"" + slideNotesXMLManip.GetSlideNotesByNodeIndex( i ) + "\";"
															+ "}", true );
						tranId++;
						// depth is not advanced here, so a transition occupies the same single
						// depth a blank holder would.
						hasTrans = true;
					}
						//Following can be there without Transition as well
					else if( sndPath != "" && System.IO.File.Exists( sndPath ) )
					{
						// A sound can be exported for a slide without a transition, and its name
						// then reaches the blank holder's load script below.
						strSoundObjectFrameScript = "export_trans" + (i.ToString()) + "_sound";
						flashXMLWriter.AddSoundNode( "trans" + (i.ToString()) + "_sound",
							sndPath, strSoundObjectFrameScript );
					}
				}
				// As in CreatePresXml2, a plain slide after the first removes the object one depth
				// below before its own placement.
				if( i > 1 && hasTrans != true )
				{
					flashXMLWriter.AddRemoveObjectNode( (depth-1), true );
				}
				// No linkage name is given here; the slide content is instead wrapped in the
				// sprite Sld{slideId} below.
				flashXMLWriter.AddExtSpriteNode( slideId, slidePath  +"\\Slide" + (i.ToString()) + ".swf" );

				// The key tested is fileNameForMasterSlide, while the embedded id and path come
				// from languageIndependentFileNameForMaster, so slides sharing the first reuse one
				// embedded master.
				if(sSortedMasterSlide.IndexOfKey( slideInfo.fileNameForMasterSlide) == -1)
				{
					// add Master movie for slide
					if( slideInfo.languageIndependentFileNameForMaster != null &&
						slideInfo.languageIndependentFileNameForMaster != "" )
					{
						string sourceMasterFile = slidePath + "\\" + slideInfo.languageIndependentFileNameForMaster + ".swf";
						flashXMLWriter.AddExtSpriteNode( slideInfo.languageIndependentFileNameForMaster, sourceMasterFile );
						sSortedMasterSlide.Add( slideInfo.fileNameForMasterSlide , slideInfo.fileNameForMasterSlide);
					}
				}

				// Add sprite
				flashXMLWriter.AddSpriteNode( "Sld" + slideId, "Slide" + (i.ToString()) );

				// Add Master movie
				int tempDepth = 0;
				// Inside the slide sprite, the master, when present, sits at depth 0 and the slide
				// content at depth 1; without a master the content sits at depth 0.
				if( slideInfo.languageIndependentFileNameForMaster != null &&
					slideInfo.languageIndependentFileNameForMaster != "" )
				{
					flashXMLWriter.AddPlaceObjectNode( slideInfo.languageIndependentFileNameForMaster, tempDepth.ToString(),"Sprite",  false  );
					tempDepth++;
				}

				// add presentation Sprite
				flashXMLWriter.AddPlaceObjectNode( slideId.ToString(), "Slide" + (i.ToString()), tempDepth.ToString(), "Sprite", false );

				// add Sprite
				if( hasTrans != true )
				{
					// A slide without a transition gets a blank holder named Slide{i}. Because
					// strSoundObjectFrameScript is reset every slide, a non-empty sndPath whose
					// file is missing yields an empty exportSoundName.
					flashXMLWriter.AddPlaceObjectNode( "BlnkSprite99", "Slide" + (i.ToString()),
						depth.ToString(), "Sprite", true );
					
					if( sndPath != "" )
						flashXMLWriter.AddSpriteScriptNode( "onClipEvent(load){ var exportSoundName=\"" + strSoundObjectFrameScript
															+ "\";  var slideNotes = \""
															+ slideNotesXMLManip.GetSlideNotesByNodeIndex( i ) + "\"; }", true );
					else
						flashXMLWriter.AddSpriteScriptNode( "onClipEvent(load){ var slideNotes = \""
															+ slideNotesXMLManip.GetSlideNotesByNodeIndex( i ) + "\"; }", true );

				}
				string movieSpriteName = "Slide" + (i.ToString());
				string frameSriptStr = "";
				// Flags the previous slide's holder; for slide 4 this is "Slide3.stopTrans =
				// true;", and for slide 1 it names Slide0.
				string stopTransSriptStr = "Slide" + ((i-1).ToString()) + ".stopTrans = true;";
				if( jpegQuality == 100 )
					frameSriptStr = "if( _global.playerVer >= 6 ) {";
				else
					frameSriptStr = "if( _global.playerVer >= 8 ) {";
				
				frameSriptStr += movieSpriteName + ".sld." + movieSpriteName + ".removeMovieClip();"  +
								movieSpriteName + ".sld.attachMovie( \"" + movieSpriteName + "\",\""+ movieSpriteName + "\",1);" +
								"stop();"+ stopTransSriptStr;

				if( i == 1 )
					frameSriptStr += "presLoaded = true;}";
				else
					frameSriptStr += "}";

				// The call is appended after the version block closes, so it runs on any player
				// version; with quiz support g_pfpOnEnterSlideQuiz is emitted instead further
				// down.
				if(!bConvertWithQuizSupport)
				{
	              frameSriptStr += "_global.g_pfpOnEnterSlide(" + i.ToString() + ");";
				}	
				flashXMLWriter.AddScriptNode( frameSriptStr, true );

				// With a transition, the previous slide one depth below stays visible under it,
				// and from the third slide on the object two depths below is removed.
				if( hasTrans == true && i > 2)
				{
					flashXMLWriter.AddRemoveObjectNode( (depth-2), true );
				}
				
				if(bConvertWithQuizSupport) 
				{
					// The visited check keyed by _currentframe makes a revisited frame add its
					// marks or question only once.
					if(slideInfo.pqpSlideType == PqpSlideType.eScore)
					{
						flashXMLWriter.AddScriptNode( "if( vistedframeStatusArray[_currentframe] != true ){ vistedframeStatusArray[_currentframe] = true; "+
							"iTotalScore += iMarkPerQ;}", true);
					}
					else if( slideInfo.pqpSlideType == PqpSlideType.eMCQ)
					{
						flashXMLWriter.AddScriptNode( "if( vistedframeStatusArray[_currentframe] != true ){ vistedframeStatusArray[_currentframe] = true; "+
							"iTotalQs += 1;}", true);
					}
					else if(slideInfo.pqpSlideType == PqpSlideType.eScoreMovie)//Add score movie
					{
						// The score movie is looked for under the system temp folder. GetTempPath
						// ends with a separator, so the subfolder can be appended directly, and
						// nothing is placed when the file is missing.
						String tempFilePath = Path.GetTempPath();
						String ScoreMovieFileName =  "";
						String moveScriptString = "";
						tempFilePath += @"PowerFlashPoint\";
						ScoreMovieFileName = tempFilePath + "Output\\PQPScoreMovie.swf";
						if(System.IO.File.Exists(ScoreMovieFileName))
						{
							// On load, the score movie copies the parent's score, marks per
							// question and question total into its own variables.
							moveScriptString = "onClipEvent(load){ var  iTotalScore = _parent.iTotalScore; var iScorePreQ =_parent.iMarkPerQ; var iTotalQs = _parent.iTotalQs; }";
							// The score movie takes a new depth before placement, and the loop's
							// own increment follows, so every later slide shifts up by one depth.
							depth+=1;
							flashXMLWriter.AddExtSpriteNode( "PQP_ScoreSlide", ScoreMovieFileName );
							flashXMLWriter.AddPlaceObjectNode( "PQP_ScoreSlide", depth.ToString(), "Sprite", true );
							flashXMLWriter.AddSpriteScriptNode( moveScriptString, true );
						}
					}
					// The second argument is a one-letter slide type: C for score, Q for MCQ, W
					// for information, B for branch, S for score movie and _ for any other type.
					String sTemp = "";
					sTemp = "_global.g_pfpOnEnterSlideQuiz(" + i.ToString();
					if(slideInfo.pqpSlideType == PqpSlideType.eScore)
					{
						sTemp += ",\"C\");";
					}
					else if(slideInfo.pqpSlideType == PqpSlideType.eMCQ)
					{
						sTemp += ",\"Q\");";
					}
					else if(slideInfo.pqpSlideType == PqpSlideType.eInformation)
					{
						sTemp += ",\"W\");";
					}
					else if(slideInfo.pqpSlideType == PqpSlideType.eBranchHere)
					{
						sTemp += ",\"B\");";
						//Reset quiz state so questions after each branch are counted afresh
						flashXMLWriter.AddScriptNode("vistedframeStatusArray = new Array();"+
													 "iTotalScore = 0;"+
													 "iTotalQs = 0;",true);
					}
					else if(slideInfo.pqpSlideType == PqpSlideType.eScoreMovie)//Added Score Movie
					{
						sTemp +=",\"S\");";
					}
					else
					{
					   sTemp +=",\"_\");";
					}
					flashXMLWriter.AddScriptNode(sTemp,true);
				}
				// Closes this slide's frame; every node above for slide i belongs to it.
				flashXMLWriter.AddShowFrameNode( 1, true );
				depth++;
				slideId ++;
			}
			// As in the other Create methods, the demo frame goes at the first depth left unused.
			if( addDemoSlide )
				AddDemoSlide( ref flashXMLWriter, depth );

			// Save out put xml file
			flashXMLWriter.SaveDocument( outPutFilePath );
		}
		
		/// <summary>
		/// Emits the same sequence of nodes as CreatePresXml, but takes its sounds from
		/// SoundInfoManip2007 and SoundInfo2007.
		/// </summary>
		public void CreatePresXmlForPPT2007( string transInfoFilePathname, string transitionFilePath,
			string slidePath, string slideNotesXmlFileName,
			ref SoundInfoManip2007 soundInfoManip2007,
			ref PreloaderInfo preloaderInfo,
			string outPutFilePath, string fontSWFFile,
			ref SortedList slideInfoList, string sFirstSlideThumbMovieName )
		{
			// Read transitions information file
			XMLDocReader doc = new XMLDocReader();
			doc.LoadDocument( transInfoFilePathname );
			XmlNode Node	 = null;
			Node			 = doc.CurrentNode;

			// Set Default Value for tranisition
			string transName = "ppEffectNone";
			string sndPath   = "Null"; 
			string speed     = "0";

			// Sound sript declaration
			string strSoundDeclarationScript = "";

			// Set default singleSWFPerSlide
			singleSWFPerSlide = false;

			// Reassigned whenever a score movie is found, so a value from an earlier slide is
			// never reused without being set again.
			string strScoringMovieInitialiseScript = "";
			// Read sound invformation
			SoundInfo2007 sndInfo = new SoundInfo2007();
			int noOfSounds = soundInfoManip2007.GetSoundsCount();

			// Create Flash XMl file
			MovieAttributes movieAttributes = new MovieAttributes();
			movieAttributes.SetAttributes( 0, 0, right, bottom, frameRate, version, true, 100 );
			FlashXMLDocWriter flashXMLWriter = new FlashXMLDocWriter();
			flashXMLWriter.CreateMovieHeaderNode( movieAttributes );

			// Add Movie backgound
			flashXMLWriter.AddBackgroundNode( R, G, B );

			if( bConvertWithQuizSupport )
				flashXMLWriter.AddScriptNode( "var vistedframeStatusArray:Array = new Array(); var iMarkPerQ = 10; var iTotalScore = 0; var iTotalQs = 0;", true);

			if( LMSCourseType != CourseType.Type.ePFP_COURSE_NONE )
			{
				// Add total no of slides information
				string temp = "if( _global.pfp_iSlideCount == undefined) _global.pfp_iSlideCount = " +
					noOfSlides.ToString() + ";";
				flashXMLWriter.AddScriptNode( temp, true );

				// Add Max time allowed
				if( strLMSMaxTimeAllowed != null && strLMSMaxTimeAllowed != string.Empty )
				{
					temp = "if( _global.pfp_strMaxTimeAllowed == undefined)_global.pfp_strMaxTimeAllowed = \"";
					temp += strLMSMaxTimeAllowed + "\";";
					flashXMLWriter.AddScriptNode( temp, true );
				}
				if( bConvertWithQuizSupport )
					{
						//Number of questions from slideInfoList
						int iQuestCount = 0;
						for( int i = 1; i <= noOfSlides; i++ )
						{
							SlideInfo slideInfo1 = new SlideInfo();
							slideInfo1 = (SlideInfo)slideInfoList.GetByIndex( i - 1 );
							if( slideInfo1.pqpSlideType == PqpSlideType.eMCQ )
								iQuestCount++;
						}

						flashXMLWriter.AddScriptNode( "_global.pfpTotalQstns=" + iQuestCount.ToString() + ";", true );
					}
			}
			
			string blankTranstionPath = transitionFilePath + "\\blankTrans.swf";
			flashXMLWriter.AddExtSpriteNode( "BlnkSprite99", blankTranstionPath );

			if( System.IO.File.Exists( fontSWFFile ) )
				flashXMLWriter.AddExtSpriteNode( "fontSWFID", fontSWFFile, "seimResource" );

			int depth = 1;
			for( int i = 1; i <= noOfSounds; i++ )
			{
				sndInfo = soundInfoManip2007.GetSoundInfo( i );
				string str = sndInfo.soundObjectNameForACScript;
				// As in CreatePresXml, mainSequanceIndex rather than srcShapeID decides whether a
				// sound gets a holder.
				if( sndInfo.mainSequanceIndex != -1 )
				{
					flashXMLWriter.AddPlaceObjectNode( "BlnkSprite99", "Sprt" + str, depth.ToString(),
						"Sprite", true );
					// Create Declaration Script for sound
					strSoundDeclarationScript += "var " + str + ";" + str + "=new Sound(Sprt" + str + ");";
					depth++;
				}
			}
			
			// Add sound scripts
			if( noOfSounds > 0 && strSoundDeclarationScript != null && strSoundDeclarationScript != "" )
				flashXMLWriter.AddScriptNode( strSoundDeclarationScript, true );

			// Add first slide thumbnail
			AddFirstSlideThumbnail( ref flashXMLWriter, sFirstSlideThumbMovieName, depth++,  slidePath );

			// Add Preloader
			AddPreloader( ref flashXMLWriter, preloaderInfo, "Preloader1", depth + noOfSlides + 5 );

			// Write informations to presentation 
			int slideId = 100;
			// The id ranges, thumbnail depth and preloader depth rules are the same as in
			// CreatePresXml.
			int tranId = 500;
			bool hasTrans = false;
			string strSoundObjectFrameScript = "";
			bool bFoundTrans;
			
			bFoundTrans = doc.FindFirstNode();
			SlideNotesXmlManip slideNotesXMLManip = new SlideNotesXmlManip();
			slideNotesXMLManip.OpenDoc( slideNotesXmlFileName );

			//Added for No Duplicate Master Movie Files
			SortedList sSortedMasterSlide  = new SortedList(); 
			for( int i = 1; i <= noOfSlides; i++ )
			{
				//Retrive Slide Info From SlideInfoList
				SlideInfo slideInfo = new SlideInfo();
				slideInfo = (SlideInfo) slideInfoList.GetByIndex( i - 1 );

				strSoundObjectFrameScript = "";
				hasTrans = false;
				bool bCurrentNode = bFoundTrans;
				bFoundTrans = doc.FindNextNode( ref Node );
					
				// Check available transition attributes
				if( bCurrentNode == true )
				{
					transName = XMLDocReader.GetAttributeValue( Node, "EffectName" );
					sndPath   = XMLDocReader.GetAttributeValue( Node, "SoundFile" );
					if( transName != "" && transName != null )
					{
						speed = XMLDocReader.GetAttributeValue( Node, "Speed" );
						if( sndPath != "" && System.IO.File.Exists( sndPath ) )
						{
							strSoundObjectFrameScript = "export_trans" + (i.ToString()) + "_sound";
							flashXMLWriter.AddSoundNode( "trans" + (i.ToString()) + "_sound",
								sndPath, strSoundObjectFrameScript );
						}
						string transFilename = transName + ".swf";
						if( !System.IO.File.Exists( transitionFilePath + "\\" + transFilename ) )
							transFilename = "Fade Smoothly.swf";
						flashXMLWriter.AddExtSpriteNode( tranId, transitionFilePath + "\\" + transFilename );
						flashXMLWriter.AddPlaceObjectNode( tranId.ToString(), "Slide" + (i.ToString()),
							depth.ToString(), "Sprite", true );
						flashXMLWriter.AddSpriteScriptNode( "onClipEvent(load){"
							+ "var nSpeed= " + speed + ";"
							+ "var maskWidth =" + right + ";"
							+ "var maskHeight =" + bottom + ";"
							+ " var exportSoundName=\"" + strSoundObjectFrameScript + "\";" 
							+ "var slideNotes=\"" + slideNotesXMLManip.GetSlideNotesByNodeIndex( i ) + "\";"
							+ "}", true );
						tranId++;
						hasTrans = true;
					}
					else if( sndPath != "" && System.IO.File.Exists( sndPath ) )
					{
						strSoundObjectFrameScript = "export_trans" + (i.ToString()) + "_sound";
						flashXMLWriter.AddSoundNode( "trans" + (i.ToString()) + "_sound",
							sndPath, strSoundObjectFrameScript );
					}
				}
				if( i > 1 && hasTrans != true )
				{
					flashXMLWriter.AddRemoveObjectNode( (depth-1), true );
				}
				flashXMLWriter.AddExtSpriteNode( slideId, slidePath  +"\\Slide" + (i.ToString()) + ".swf" );

				// Master swfs are deduplicated by fileNameForMasterSlide, as in CreatePresXml.
				if(sSortedMasterSlide.IndexOfKey( slideInfo.fileNameForMasterSlide) == -1)
				{
					// add Master movie for slide
					if( slideInfo.languageIndependentFileNameForMaster != null &&
						slideInfo.languageIndependentFileNameForMaster != "" )
					{
						string sourceMasterFile = slidePath + "\\" + slideInfo.languageIndependentFileNameForMaster + ".swf";
						flashXMLWriter.AddExtSpriteNode( slideInfo.languageIndependentFileNameForMaster, sourceMasterFile );
						sSortedMasterSlide.Add( slideInfo.fileNameForMasterSlide , slideInfo.fileNameForMasterSlide);
					}
				}

				// Add sprite
				flashXMLWriter.AddSpriteNode( "Sld" + slideId, "Slide" + (i.ToString()) );

				// Add Master movie
				int tempDepth = 0;
				if( slideInfo.languageIndependentFileNameForMaster != null &&
					slideInfo.languageIndependentFileNameForMaster != "" )
				{
					flashXMLWriter.AddPlaceObjectNode( slideInfo.languageIndependentFileNameForMaster, tempDepth.ToString(),"Sprite",  false  );
					tempDepth++;
				}

				// add presentation Sprite
				flashXMLWriter.AddPlaceObjectNode( slideId.ToString(), "Slide" + (i.ToString()), tempDepth.ToString(), "Sprite", false );

				// add Sprite
				if( hasTrans != true )
				{
					flashXMLWriter.AddPlaceObjectNode( "BlnkSprite99", "Slide" + (i.ToString()),
						depth.ToString(), "Sprite", true );
					if( sndPath != "" )
						flashXMLWriter.AddSpriteScriptNode( "onClipEvent(load){ var exportSoundName=\"" + strSoundObjectFrameScript
															+ "\";  var slideNotes = \""
															+ slideNotesXMLManip.GetSlideNotesByNodeIndex( i ) + "\"; }", true );
					else
						flashXMLWriter.AddSpriteScriptNode( "onClipEvent(load){ var slideNotes = \""
															+ slideNotesXMLManip.GetSlideNotesByNodeIndex( i ) + "\"; }", true );

				}
				string movieSpriteName = "Slide" + (i.ToString());
				string frameSriptStr = "";
				// Slide 1 names Slide0 here, as in CreatePresXml.
				string stopTransSriptStr = "Slide" + ((i-1).ToString()) + ".stopTrans = true;";
				if( jpegQuality == 100 )
					frameSriptStr = "if( _global.playerVer >= 6 ) {";
				else
					frameSriptStr = "if( _global.playerVer >= 8 ) {";
				
					frameSriptStr += movieSpriteName + ".sld." + movieSpriteName + ".removeMovieClip();"  +
									movieSpriteName + ".sld.attachMovie( \"" + movieSpriteName + "\",\""+ movieSpriteName + "\",1);" +
									"stop();"+ stopTransSriptStr;

				if( i == 1 )
					frameSriptStr += "presLoaded = true;}";
				else
					frameSriptStr += "}";

				// Appended after the version block, so it runs on any player version when quiz
				// support is off.
				if(!bConvertWithQuizSupport)
				{
				frameSriptStr += "_global.g_pfpOnEnterSlide(" + i.ToString() + ");";
				}	
				flashXMLWriter.AddScriptNode( frameSriptStr, true );
				if( hasTrans == true && i >2)
				{
					flashXMLWriter.AddRemoveObjectNode( (depth-2), true );
				}
				if(bConvertWithQuizSupport) 
				{
					if(slideInfo.pqpSlideType == PqpSlideType.eScore)
					{
						flashXMLWriter.AddScriptNode( "if( vistedframeStatusArray[_currentframe] != true ){ vistedframeStatusArray[_currentframe] = true; iTotalScore += iMarkPerQ;}", true);

					}
					else if( slideInfo.pqpSlideType == PqpSlideType.eMCQ)
					{
						flashXMLWriter.AddScriptNode( "if( vistedframeStatusArray[_currentframe] != true ){ vistedframeStatusArray[_currentframe] = true; iTotalQs += 1;}", true);
					}

					else if(slideInfo.pqpSlideType == PqpSlideType.eScoreMovie)//Add score movie
					{
						String tempFilePath = Path.GetTempPath();
						String ScoreMovieFileName =  "";
						tempFilePath += @"PowerFlashPoint\";
						ScoreMovieFileName = tempFilePath + "Output\\PQPScoreMovie.swf";
						if(System.IO.File.Exists(ScoreMovieFileName))
						{
							strScoringMovieInitialiseScript = "onClipEvent(load){ var  iTotalScore = _parent.iTotalScore; var iScorePreQ =_parent.iMarkPerQ; var iTotalQs = _parent.iTotalQs; }";
							// The score movie raises depth by one for every later slide.
							depth+=1;
							flashXMLWriter.AddExtSpriteNode( "PQP_ScoreSlide", ScoreMovieFileName );
							flashXMLWriter.AddPlaceObjectNode( "PQP_ScoreSlide", depth.ToString(), "Sprite", true );
							flashXMLWriter.AddSpriteScriptNode( strScoringMovieInitialiseScript, true );
						}
					}
					String sTemp = "";
					sTemp = "_global.g_pfpOnEnterSlideQuiz(" + i.ToString();
					if(slideInfo.pqpSlideType == PqpSlideType.eScore)
					{
						sTemp += ",\"C\");";
					}
					else if(slideInfo.pqpSlideType == PqpSlideType.eMCQ)
					{
						sTemp += ",\"Q\");";
					}
					else if(slideInfo.pqpSlideType == PqpSlideType.eInformation)
					{
						sTemp += ",\"W\");";
					}
					else if(slideInfo.pqpSlideType == PqpSlideType.eBranchHere)
					{
						sTemp += ",\"B\");";
						//Reset quiz state so questions after each branch are counted afresh
						flashXMLWriter.AddScriptNode(  
							"vistedframeStatusArray = new Array();"+
							"iTotalScore = 0;"+
							"iTotalQs = 0;",true);
					}
					else if(slideInfo.pqpSlideType == PqpSlideType.eScoreMovie)//Added Score Movie
					{
						sTemp +=",\"S\");";
					}
					else
					{
						sTemp +=",\"_\");";
					}
					flashXMLWriter.AddScriptNode(sTemp,true);
				}

				flashXMLWriter.AddShowFrameNode( 1, true );
				depth++;
				slideId ++;				
			}
			// The demo frame goes at the first unused depth before the document is saved.
			if( addDemoSlide )
				AddDemoSlide( ref flashXMLWriter, depth );

			// Save out put xml file
			flashXMLWriter.SaveDocument( outPutFilePath );
		}

		///<summary>
		///	Create Flash XMl file ratatinf information about presentaton				
		///</summary>
		public void CreateLoadslideOneByOnePresXml(	string outPutFilePath, string slideNotesXmlFileName,PreloaderInfo preloaderInfo, ref SoundInfoManip soundInfoManip)
		{
			// Create Flash XMl file
			MovieAttributes movieAttributes = new MovieAttributes();
			// Add Default Values
			FillStyleNodeInfo		fillStyleInfo= new FillStyleNodeInfo();
			ShapeNodeInfo			rectShapeInfo = new ShapeNodeInfo();
			FlashXMLDocWriter flashXMLWriter = new FlashXMLDocWriter();

			// Set before AddPreloader so the preloader receives IsSingleSWFPerSlide = true.
			singleSWFPerSlide = true;

			movieAttributes.SetAttributes( 0, 0, right, bottom, frameRate, version, true, 100);
			flashXMLWriter.CreateMovieHeaderNode( movieAttributes );

			// Add Movie backgound
			flashXMLWriter.AddBackgroundNode( R, G, B );

			// Add Blank shape
			Rectangle rect = Rectangle.FromLTRB( 0, 0, right, bottom );
			// The three-argument FromArgb gives alpha 255, so this rectangle is opaque white,
			// unlike the transparent blank in CreatePresXml2.
			Color color = Color.FromArgb( 255, 255, 255 );
			fillStyleInfo.SetColorFillInfo( color, true );
			rectShapeInfo.SetRectangleShapeInfo( "shp99", rect, fillStyleInfo );
			flashXMLWriter.AddRectangleShapeNode( rectShapeInfo );

			// This path publishes only slide count and time limit; it has no quiz or
			// question-count scripts.
			if( LMSCourseType != CourseType.Type.ePFP_COURSE_NONE )
			{
				// Add total no of slides information
				string temp = "if( _global.pfp_iSlideCount == undefined) _global.pfp_iSlideCount = " +
								noOfSlides.ToString() + ";";
				flashXMLWriter.AddScriptNode( temp, true );

				// Add Max time allowed
				if( strLMSMaxTimeAllowed != null && strLMSMaxTimeAllowed != string.Empty )
				{
					temp = "if( _global.pfp_strMaxTimeAllowed == undefined)_global.pfp_strMaxTimeAllowed = \"";
					temp += strLMSMaxTimeAllowed + "\";";
					flashXMLWriter.AddScriptNode( temp, true );
				}
			}

			// Add sound applciation
			flashXMLWriter.AddSpriteNode( "spriteSound" );
			// spriteSound contains only the white rectangle and serves as the holder for each
			// sound object.
			flashXMLWriter.AddPlaceObjectNode( "shp99", " 0", "Shape", false );

			int slideId = 100;

			// Apply sounds
			int depth = 1;
			SoundInfo sndInfo = new SoundInfo();
			int noOfSounds = soundInfoManip.GetSoundsCount();
			string declarationScript = "";
			for( int i = 1; i <= noOfSounds; i++ )
			{
				sndInfo = soundInfoManip.GetSoundInfo( i );
				string str = sndInfo.soundObjectNameForACScript;
				if( sndInfo.srcShapeID != "" && sndInfo.srcShapeID != null )
				{
					flashXMLWriter.AddPlaceObjectNode( "spriteSound", "Sprt" + str, depth.ToString(), "Sprite", true );
					// Create Declaration Script for sound
					declarationScript += "var " + str + ";" + str + "=new Sound(Sprt" + str + ");";
					// After the loop the declaration script is added whenever noOfSounds is above
					// zero, even if no sound had a source shape. The preloader then takes the
					// current depth and depth advances by one.
					depth++;
				}
			}
			// Add sound scripts
			if( noOfSounds > 0 )
				flashXMLWriter.AddScriptNode( declarationScript, true );

			// Add Preloader
			AddPreloader( ref flashXMLWriter, preloaderInfo, "Preloader1", depth++ );

			// Create script node for slides
			SlideNotesXmlManip slideNotesXMLManip = new SlideNotesXmlManip();
			slideNotesXMLManip.OpenDoc( slideNotesXmlFileName );
			for( int i = 1; i <= noOfSlides; i++ )
			{
				// Add sprite shape along with placement
				flashXMLWriter.AddSpriteNode( slideId.ToString() );
				// Each slide gets its own sprite, with id slideId, that holds the white rectangle;
				// the slide content is loaded into its instance at runtime.
				flashXMLWriter.AddPlaceObjectNode( "shp99", "0", "Shape", false );
				if( i > 1)
				{
					// From the second slide on, the previous slide's instance one depth below is
					// removed in the new frame.
					flashXMLWriter.AddRemoveObjectNode( ( depth - 1 ), true );
				}

				// Apply ontent sprite
				flashXMLWriter.AddPlaceObjectNode( slideId.ToString(), "Slide"+ i.ToString(),
													depth.ToString(), "Sprite", true );
				// Add Slide notes
				flashXMLWriter.AddSpriteScriptNode( "onClipEvent(load){ var slideNotes = \"" +
													slideNotesXMLManip.GetSlideNotesByNodeIndex( i ) + "\"; }", true );

				// Apply frame scrip
				string frameSriptStr = "";
				if( jpegQuality == 100 )
					frameSriptStr = "if( _global.playerVer >= 6 ) {";
				else
					frameSriptStr = "if( _global.playerVer >= 8 ) {";
				// The C# literal with four backslashes writes two into the script source, which
				// ActionScript reads as one; slide 2 gives Slide2.loadMovie("Slides\\Slide2.swf",
				// Slide2 ) with a path relative to the movie. Every slide frame sets presLoaded.
				frameSriptStr += "Slide" + i + ".loadMovie(\"Slides\\\\Slide"+i+".swf\", Slide"+i+" );" +
								"_parent.play();stop();presLoaded=true;}";

				// Here the slide-enter callback depends on an LMS course being set, not on the
				// quiz flag.
				if( LMSCourseType != CourseType.Type.ePFP_COURSE_NONE )
					frameSriptStr += "_global.g_pfpOnEnterSlide(" + i.ToString() + ");";

				flashXMLWriter.AddScriptNode( frameSriptStr, true );
				// Each slide uses one frame and one depth, so slide i sits at the preloader depth
				// plus i.
				flashXMLWriter.AddShowFrameNode( 1, true );
				slideId ++;
				depth ++;
			}
			if( addDemoSlide )
				AddDemoSlide( ref flashXMLWriter, depth );
			// Save out put xml file
			flashXMLWriter.SaveDocument( outPutFilePath );
		}

		///<summary>
		///	Create Flash XMl file ratatinf information about presentaton				
		///</summary>
		public void CreateLoadslideOneByOnePresXmlForPPT2007(string outPutFilePath,
			string slideNotesXmlFileName,
			PreloaderInfo preloaderInfo, ref SoundInfoManip2007 soundInfoManip2007)
		{
			// Create Flash XMl file
			MovieAttributes movieAttributes = new MovieAttributes();
			// Add Default Values
			FillStyleNodeInfo fillStyleInfo = new FillStyleNodeInfo();
			ShapeNodeInfo rectShapeInfo = new ShapeNodeInfo();
			FlashXMLDocWriter flashXMLWriter = new FlashXMLDocWriter();

			// Matches CreateLoadslideOneByOnePresXml step for step, except that sounds come from
			// SoundInfoManip2007.
			singleSWFPerSlide = true;

			movieAttributes.SetAttributes( 0, 0, right, bottom, frameRate, version, true, 100 );
			flashXMLWriter.CreateMovieHeaderNode( movieAttributes );

			// Add Movie backgound
			flashXMLWriter.AddBackgroundNode( R, G, B );

			// Add Blank shape
			Rectangle rect = Rectangle.FromLTRB( 0, 0, right, bottom );
			Color color = Color.FromArgb( 255, 255, 255 );
			fillStyleInfo.SetColorFillInfo( color, true );
			rectShapeInfo.SetRectangleShapeInfo( "shp99", rect, fillStyleInfo );
			flashXMLWriter.AddRectangleShapeNode( rectShapeInfo );

			if( LMSCourseType != CourseType.Type.ePFP_COURSE_NONE )
			{
				// Add total no of slides information
				string temp = "if( _global.pfp_iSlideCount == undefined) _global.pfp_iSlideCount = " +
					noOfSlides.ToString() + ";";
				flashXMLWriter.AddScriptNode( temp, true );

				// Add Max time allowed
				if( strLMSMaxTimeAllowed != null && strLMSMaxTimeAllowed != string.Empty )
				{
					temp = "if( _global.pfp_strMaxTimeAllowed == undefined)_global.pfp_strMaxTimeAllowed = \"";
					temp += strLMSMaxTimeAllowed + "\";";
					flashXMLWriter.AddScriptNode( temp, true );
				}
			}

			// Add sound applciation
			flashXMLWriter.AddSpriteNode( "spriteSound" );
			flashXMLWriter.AddPlaceObjectNode( "shp99", " 0", "Shape", false );

			int slideId = 100;

			// Apply sounds
			int depth = 1;
			SoundInfo2007 sndInfo = new SoundInfo2007();
			int noOfSounds = soundInfoManip2007.GetSoundsCount();
			string declarationScript = "";
			for( int i = 1; i <= noOfSounds; i++ )
			{
				sndInfo = soundInfoManip2007.GetSoundInfo( i );
				string str = sndInfo.soundObjectNameForACScript;
				// Unlike the 2007 embedding method, this path tests srcShapeID to decide which
				// sounds get a holder.
				if( sndInfo.srcShapeID != "" && sndInfo.srcShapeID != null )
				{
					flashXMLWriter.AddPlaceObjectNode( "spriteSound", "Sprt" + str, depth.ToString(), "Sprite", true );
					// Create Declaration Script for sound
					declarationScript += "var " + str + ";" + str + "=new Sound(Sprt" + str + ");";
					depth++;
				}
			}
			// Add sound scripts
			if( noOfSounds > 0 )
				flashXMLWriter.AddScriptNode( declarationScript, true );

			// Add Preloader
			AddPreloader( ref flashXMLWriter, preloaderInfo, "Preloader1", depth++ );

			// Create script node for slides
			SlideNotesXmlManip slideNotesXMLManip = new SlideNotesXmlManip();
			slideNotesXMLManip.OpenDoc( slideNotesXmlFileName );
			for( int i = 1; i <= noOfSlides; i++ )
			{
				// Add sprite shape along with placement
				flashXMLWriter.AddSpriteNode( slideId.ToString() );
				flashXMLWriter.AddPlaceObjectNode( "shp99", "0", "Shape", false );
				if( i > 1 )
				{
					flashXMLWriter.AddRemoveObjectNode( ( depth - 1 ), true );
				}

				// Apply ontent sprite
				flashXMLWriter.AddPlaceObjectNode( slideId.ToString(), "Slide" + i.ToString(),
					depth.ToString(), "Sprite", true );
				// Add Slide notes
				flashXMLWriter.AddSpriteScriptNode( "onClipEvent(load){ var slideNotes = \"" +
					slideNotesXMLManip.GetSlideNotesByNodeIndex( i ) + "\"; }", true );

				// Apply frame scrip
				string frameSriptStr = "";
				if( jpegQuality == 100 )
					frameSriptStr = "if( _global.playerVer >= 6 ) {";
				else
					frameSriptStr = "if( _global.playerVer >= 8 ) {";
				// The relative path and backslash escaping match CreateLoadslideOneByOnePresXml.
				frameSriptStr += "Slide" + i + ".loadMovie(\"Slides\\\\Slide" + i + ".swf\", Slide" + i + " );" +
					"_parent.play();stop();presLoaded=true;}";

				if( LMSCourseType != CourseType.Type.ePFP_COURSE_NONE )
					frameSriptStr += "_global.g_pfpOnEnterSlide(" + i.ToString() + ");";

				flashXMLWriter.AddScriptNode( frameSriptStr, true );
				flashXMLWriter.AddShowFrameNode( 1, true );
				slideId++;
				depth++;
			}
			if( addDemoSlide )
				AddDemoSlide( ref flashXMLWriter, depth );
			// Save out put xml file
			flashXMLWriter.SaveDocument( outPutFilePath );
		}

		/// <summary>
		/// Turns the demo frame on and replaces slideWidth and slideHeight, which AddDemoSlide uses
		/// to centre the demo movie.
		/// </summary>
		public void SetDemoSlideInformations( string demoMovieFileName_in, int demoMovieWidth_in,
											  int demoMovieHeight_in, int sldWidth_in,
											  int sldHeight_in, bool autoAdvanceSlide_in )
		{
			addDemoSlide   = true;
            demoMovieFileName = demoMovieFileName_in;
			demoMovieWidth    = demoMovieWidth_in;
			demoMovieHeight   = demoMovieHeight_in;
			slideWidth        = sldWidth_in;
			slideHeight       = sldHeight_in;
			autoAdvanceDemoSlide = autoAdvanceSlide_in;
		}

		/// <summary>
		///  Adds first slide thumbnail
		/// </summary>
		/// <param name="flashXMLWriter_in"></param>
		/// <param name="depth_in"></param>
		private bool AddFirstSlideThumbnail( ref FlashXMLDocWriter flashXMLWriter_in,
											 string sFirstSlideThumbMovieName_in,
											 int depth_in, string sSlidePath_in )
		{
			// Writes two frame scripts after placing the thumbnail: one that hides it, and one
			// that publishes globals and slide file sizes.
			string movFileName = "";
			string strFirstSlideThumbID = "FirstSlideThumb";
			string strFirstSlideThumbPlaceName = "ThumbSprite";
			int i;
			long lSlideSizeTotal = 0;
			// When _global.bThumbCreationFromSlideServe is true, the movie marks itself loaded and
			// stops at this point.
			string temp = strFirstSlideThumbPlaceName +
						  "._visible = false; if(_global.bThumbCreationFromSlideServe == true ) { bMovieLoaded = true; stop();}";
			// Add thumbnail movie
			flashXMLWriter_in.AddExtSpriteNode( strFirstSlideThumbID, sFirstSlideThumbMovieName_in );
			flashXMLWriter_in.AddPlaceObjectNode( strFirstSlideThumbID, strFirstSlideThumbPlaceName,
												  depth_in.ToString(), "Sprite", true );
			flashXMLWriter_in.AddScriptNode( temp, true );
			// Exposes the presentation timeline as _global.PFPPres and starts an empty
			// SizeOfSlides array.
			temp = "_global.PFPPres = this;_global.PFPMovie = true;" +
						"_global.bClickedForNextSlide=true;" +
						" var SizeOfSlides:Array = Array();";
			// Sizes of existing slide files go to index i - 1. Missing files leave a gap and add
			// nothing to the total; slides of 1000 and 2500 bytes give "SizeOfSlides[0] =
			// 1000;SizeOfSlides[1] = 2500;".
			for(i = 1; i <= noOfSlides; i++)
			{
				movFileName = sSlidePath_in +"\\Slide" + i + ".swf";
				if( System.IO.File.Exists( movFileName ) )
				{
					System.IO.FileInfo fileInfo = new System.IO.FileInfo( movFileName );
					long lSlideInfoSize = fileInfo.Length;
					temp += "SizeOfSlides[" + ( i - 1 ) + "] = " + lSlideInfoSize.ToString() + ";";
					lSlideSizeTotal += lSlideInfoSize;
				}
			}
			// After the loop i equals noOfSlides + 1, so the demo size goes to index noOfSlides.
			// TotalSlidesSize is declared only here; continuing the example, a 500-byte demo gives
			// SizeOfSlides[2] = 500 and TotalSlidesSize = 4000.
			if( addDemoSlide )
			{
				if( System.IO.File.Exists( demoMovieFileName ) )
				{
					System.IO.FileInfo fileInfo = new System.IO.FileInfo( demoMovieFileName );
					long lSlideInfoSize = fileInfo.Length;
					lSlideSizeTotal += lSlideInfoSize;
					temp += "SizeOfSlides[" + ( i - 1 ) + "] = " + lSlideInfoSize.ToString() +
								";var TotalSlidesSize =" + lSlideSizeTotal.ToString() + ";";
				}
			}
			flashXMLWriter_in.AddScriptNode( temp, true );
			// The result is always true, and the calls in this class do not read it.
			return true;
		}

		/// <summary>
		/// Adds demo slide background
		/// </summary>
		/// <param name="flashXMLDocWriter"></param>
		private void AddDemoSlideBackground( ref FlashXMLDocWriter flashXMLDocWriter, int depth )
		{
			// Builds an opaque white rectangle of slideWidth by slideHeight at the origin and
			// places it at the given depth.
			ShapeNodeInfo rectShapeInfo = new ShapeNodeInfo();
			FillStyleNodeInfo fillInfo = new FillStyleNodeInfo();
			string shpId = "demoSldBgShpID";
			rectShapeInfo.id = shpId;
			rectShapeInfo.type = "rectangle";
			rectShapeInfo.rectangle.X = 0;
			rectShapeInfo.rectangle.Y = 0;
			rectShapeInfo.rectangle.Width = slideWidth;
			rectShapeInfo.rectangle.Height = slideHeight;
			fillInfo.style = "1";
			fillInfo.hasAlpha = true;
			fillInfo.color = Color.FromArgb( 255, 255, 255, 255 );
			rectShapeInfo.fillInfo = fillInfo;

			flashXMLDocWriter.AddRectangleShapeNode( rectShapeInfo );
			flashXMLDocWriter.AddPlaceObjectNode( shpId, depth.ToString(), "Shape", true );
		}

		/// <summary>
		/// Add demo slide
		/// </summary>
		/// <param name="flashXMLDocWriter"></param>
		private void AddDemoSlide( ref FlashXMLDocWriter flashXMLDocWriter, int depth )
		{
			// The demo movie is centred only along an axis where the slide is larger and stays at
			// 0 otherwise. Integer division applies: a 720-wide slide and a 400-wide movie give
			// 360 - 200 = 160.
			int demoMovieLeft = 0, demoMovieTop = 0;
			string demoMovieId = "demoID";
			string dempMovieInstanceName = "PowerdBySlide";
			// The depth just below the one passed in, removed when the demo movie is shown.
			int preDepth = depth - 1;

			// The background takes the passed depth, and the demo movie or text goes one depth
			// above it.
			if( slideWidth > demoMovieWidth )
				demoMovieLeft = slideWidth / 2 - demoMovieWidth / 2;
			if( slideHeight > demoMovieHeight )
				demoMovieTop = slideHeight / 2 - demoMovieHeight / 2;

			// add background color
			AddDemoSlideBackground( ref flashXMLDocWriter, depth++ );

			// A missing demo file falls back to a red text label placed at the same depth, and in
			// that branch nothing is removed.
			if( System.IO.File.Exists( demoMovieFileName ) )
			{
				// Add demo movie
				flashXMLDocWriter.AddExtSpriteNode( demoMovieId, demoMovieFileName );

				// Remove previous movie object
				flashXMLDocWriter.AddRemoveObjectNode( preDepth, true );

				// The demo movie is placed under the instance name PowerdBySlide.
				flashXMLDocWriter.AddPlaceObjectNode( demoMovieId, dempMovieInstanceName,
														depth.ToString(), "Sprite", true );

				// Add Load Script
				string loadScript = "";
				// Tells the demo movie whether to continue the parent after its animation, written
				// as the lowercase literal true or false.
				loadScript = "onClipEvent(load){var bPlayParentMovieAfterAllAnimation =" +
									autoAdvanceDemoSlide.ToString().ToLower() + "; " +
									"var showDemo = true; }";
				flashXMLDocWriter.AddSpriteScriptNode( loadScript, true );

				// Add Translate
				flashXMLDocWriter.AddTranslateNode( demoMovieLeft, demoMovieTop, true );
				flashXMLDocWriter.AddTranslateNode( demoMovieLeft, demoMovieTop, true );
			}
			else
			{
				// Add Text
				Text2NodeInfo textNodeInfo = new Text2NodeInfo();
				string textNodeID = "demoTextID";
				FontInfo fontInfo = new FontInfo();
				// Arial at size 24; the other font flags are passed to FontInfo as given.
				fontInfo.SetFontInfo( "Arial", 24, false, false, true, true, 0 );
				string fontID     = "demoTextFondID";
				flashXMLDocWriter.AddFontNode( fontInfo, fontID );
				textNodeInfo.alpha = 255;
				// demoVersion chooses which of the two fixed labels is shown.
				if( demoVersion )
					textNodeInfo.contentText = "PowerFlashPoint Demo version";
				else
					textNodeInfo.contentText = "Powered by ZendaVik";
				textNodeInfo.fontID = fontID;
				textNodeInfo.id     = textNodeID;
				textNodeInfo.textAlignment = enumTextAlignment.enumMiddle;
				textNodeInfo.textColor     = Color.FromArgb( 255, 0, 0 );
				textNodeInfo.left   = 0;
				textNodeInfo.top    = 0;
				flashXMLDocWriter.AddText2Node( textNodeInfo );
				flashXMLDocWriter.AddPlaceObjectNode( textNodeID, depth.ToString(), "Text", true );
			}

			// Continues the parent timeline, stops this one, and closes the demo frame.
			flashXMLDocWriter.AddScriptNode( "_parent.play();stop();", true );
			flashXMLDocWriter.AddShowFrameNode( 1, true );
		}

		/// <summary>
		/// Prefixes each double quote with a backslash for use inside a quoted ActionScript string,
		/// so say "hi" becomes say \"hi\"; a null input throws.
		/// </summary>
		private string ConvetToFlashCompilableString( string strIn )
		{
			return strIn.Replace("\"", "\\\"");
		}
    }
}
