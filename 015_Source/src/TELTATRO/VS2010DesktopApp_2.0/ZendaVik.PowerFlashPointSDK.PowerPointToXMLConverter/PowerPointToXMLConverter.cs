/*
 * Converts the open PowerPoint presentation into the node calls of a FlashXMLDocWriter. It copies
 * and publishes the presentation into a PowerFlashPoint temp folder through the ATL automation
 * classes. It then adds the background, a full-movie click button, shape sprites, external
 * sprites, text templates and a preloader to the writer. Each shape is handled according to the
 * ShapeInfo entries held in m_shapeInfoList. The movie size strings, the PowerPoint version read
 * in the constructor and the stopConversion flag are shared by many of these steps. The loops stop
 * early when stopConversion is set.
 */
using System;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Collections; 
using System.IO; 		
using System.Windows.Forms;
using System.Text.RegularExpressions;
using ZendaVik.Utils.GeneralFunctions;
using ZendaVik.FlashLib.FlashConverter;
using ZendaVik.PowerFlashPointSDK.PFPGeneralFunctions;
using ZendaVik.PowerFlashPointSDK.PFPXmlGenerator;
using ZendaVik.PowerFlashPointSdk.Common.PfpXmlGenerator;
using MsoFillType = Microsoft.Office.Core.MsoFillType;
using ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip;
using ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip2007;
using System.Globalization;
namespace ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter
{
	public partial class PPTtoXMLConversion : PowerPointToXMLConverterGlobalObjects 
	{
		/// <summary>
		/// Upper limit on the items in a group shape (shapeType "6") for it to go through the
		/// per-group sprite path in AddSpritForThisShape. Larger groups are drawn as one
		/// image-filled rectangle.
		/// </summary>
		public const int MAX_SHP_COUNT_FOR_GRP_OP = 10;

		private System.Threading.ManualResetEvent m_EventContinueConversion;
		private bool m_bSaveShapeAsEMF;
		private int m_iCurrentSlide;
		private int m_iSlidesCount;
		private int m_iTotalShapesCount;
		/// <summary>
		/// The next two fields are not read by the code shown here.
		/// </summary>
		private float m_fSlideWidth;
		private float m_fSlideHeight;
		private int m_iMaxDepthofCurentSlide;
		private int m_iCurrentSlideNumber;
		public bool MadeAllUnicodesToImage;
		private string m_sPresentationFileNameWithPath;
		private Color m_clrMovieBackgroundColor;
		private bool m_bAutoAdvance;
		private float m_fSlideAutoAdvaceTime;
		private bool m_bNarratedTiming;
		private bool m_bCreateSingleSWFPerSlide;
		private bool m_bTransitionApplied;
		private string m_sCustomAnimationsXMLFilePath;
		private enumCustomAnimationBehavior m_customAnimationBehavior;
		public bool transitionAppliedForFirstSlide;
		private bool stopConversion;
		private int m_followMasterBg;
		public bool demoVersion;
		public string demoSWFFile;
		private int freeLogoSwfLeft;
		private int freeLogoSwfTop;
		public string m_sSettingsXMLfile;
		public SettingsDoc settingsDoc;
		private ATL_PPTAutomation.ShapeMgmtClass theShapeObject;
		private ATL_PPTXAutomation.ShapeMgmtClass thePPTXShapeObject;
		public string m_sNarratedSwfVideoPath;
		public bool m_bVideoNarratedSlide;
		public bool m_bAudioFound;

		public event ElementProcessing OnElementProcessing;
		public event ShapeProcessing OnShapeProcessing;

		/// <summary>
		/// Created once per converter instance by the tracker's own factory.
		/// </summary>
		private ZendaVik.Utils.ErrorTracker.ErrorTrackerBase m_errorTracker = ZendaVik.Utils.ErrorTracker.ErrorTrackerBase.CreateInstance();

		//temp folder name where all the ppt converted files are stored
		private string m_sPFPTempFolder = "";
		
		/// <summary>
		/// Relative path "Modified/ppt/media", built with the platform separator.
		/// </summary>
		private string m_sMediaPath = Path.Combine("Modified", "ppt", "media");
		/// <summary>
		/// Movie settings are kept as strings. Width and height go through int.Parse when the
		/// background, button and preloader are sized, so they must hold plain integers, e.g. "720"
		/// and "540".
		/// </summary>
		private string m_sMovieWidth = "720";
		private string m_sMovieHeight = "540";
		private string m_sMovieVersion = "7";
		private string m_sMovieFrameRate = "24";
		private string m_sMovieCompressed = "true";
		/// <summary>
		/// Written into the preloader script as the jpegQuality value.
		/// </summary>
		private string m_sJpegCompression = "100"; 

		private string m_sPublishedFilesPath = "";
		private string m_sOriginalPresentationName = "";
		private string m_sPresNameInTheTempPublish = "";
		/// <summary>
		/// Strings of digit runs, one run per text paragraph, read by PlaceBlankTemplateForTexts
		/// through GetStringItemAtIndexSeparatedByAnonDigitChar.
		/// </summary>
		private string m_sShapeTranslateLeft = "";
		private string m_sShapeTranslateTop = "";

		/// <summary>
		/// When true, ordinary shapes become image-filled sprites in AddExtSpriteTagsForShapes.
		/// When false, each shape links to its own SWF in Temp/PPTtoXML.
		/// </summary>
		private bool m_bSaveShapeAsPNG = true;
		
		private int m_iShapeTagType = 1; 

		//the character position in the current paragraph
		private int m_iStartingCharPosition = 1;
		private int m_iNumberOfTextParagraphs = 1;

		/// <summary>
		/// PowerPoint major version. It defaults to 10 and is replaced in the constructor. Values
		/// of 12 and above switch to the pptx and Calibri paths, and 14 and above also treat solid
		/// fills as default no-fill.
		/// </summary>
		private int m_iPowerPointVersion	= 10;

		private SlideBackgroundInfo m_theSlideBackgroundInfo = new SlideBackgroundInfo();
		/// <summary>
		/// Holds ShapeInfo values that the loops below read by index in sorted-key order, from
		/// index 0 to Count-1.
		/// </summary>
		private SortedList m_shapeInfoList = new SortedList();
		private TextInfo m_theTextInfo = new TextInfo();
		private SoundInfoManip m_soundInfoManip = new SoundInfoManip();
		private SoundInfoManip2007 m_soundInfoManip2007 = new SoundInfoManip2007();
		private Rect m_currentShapeRect = new Rect();
		private bool m_bShowBgButton = true;
		/// <summary>
		/// Two readers load the same custom animation XML file in the CustomAnimationsXMLFilePath
		/// setter.
		/// </summary>
		private CustomAnimDocReader customAnimDocReader = new CustomAnimDocReader();
		private CustomAnimDocReader customAnimDocReader2 = new CustomAnimDocReader();
		private SortedList m_fontInfoList = new SortedList();
		private bool includeSlideTransition = true;
		public string pfpTargetFolder = "";
		public string sVideoNarrationPosDetails = string.Empty;
		public string m_sBackGroundAudioPath = string.Empty;

		/// <summary>
		/// Sets the temp folder to the system temp path plus "PowerFlashPoint" with a trailing
		/// separator. It then starts PowerPoint automation and records the running version and the
		/// active presentation's full path.
		/// </summary>
		public PPTtoXMLConversion(System.Threading.ManualResetEvent EventContinueConversion)
		{
			m_EventContinueConversion = EventContinueConversion;
			PowerFlashPointGeneralClass.GetPFPTempFolder(ref m_sPFPTempFolder);
			// This result replaces the folder that the previous call wrote into m_sPFPTempFolder.
			m_sPFPTempFolder = Path.GetTempPath();
			ZendaVik.Utils.GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref m_sPFPTempFolder);
			m_sPFPTempFolder = Path.Combine(m_sPFPTempFolder, "PowerFlashPoint") + Path.DirectorySeparatorChar;

			ATL_PPTAutomation.Common theCommon = new ATL_PPTAutomation.CommonClass();
			theCommon.StartAutomation();
			m_iPowerPointVersion = theCommon.PowerPointVersionNumber;
			m_sPresentationFileNameWithPath = theCommon.PresentationNameWithFullPath;
		}

		public string MovieWidth
		{
			get { return m_sMovieWidth; }
			set { m_sMovieWidth = value; }
		}

		public string MovieHeight
		{
			get { return m_sMovieHeight; }
			set { m_sMovieHeight = value; }
		}

		public Color MovieBackgroundColor
		{
			get { return m_clrMovieBackgroundColor; }
			set { m_clrMovieBackgroundColor = value; }
		}

		public string MovieFrameRate
		{
			get { return m_sMovieFrameRate; }
			set { m_sMovieFrameRate = value; }
		}

		public string MovieVersion
		{
			get { return m_sMovieVersion; }
			set { m_sMovieVersion = value; }
		}

		public string MovieCompressed
		{
			get { return m_sMovieCompressed; }
			set { m_sMovieCompressed = value; }
		}

		public string JpegCompression
		{
			get { return m_sJpegCompression; }
			set { m_sJpegCompression = value; }
		}

		public string PublishedFolderPath
		{
			get { return m_sPublishedFilesPath; }
		}

		public string OriginalPresentationPath
		{
			get { return m_sOriginalPresentationName; }
		}

		public string DuplicatePresentationPath
		{
			get { return m_sPresNameInTheTempPublish; }
		}

		/// <summary>
		/// Returns pfpTargetFolder with a separator ensured, followed by the file name. An empty
		/// pfpTargetFolder gives a path relative to whatever AppendSlashIfNecessary leaves.
		/// </summary>
		public string FileTransitionsEffectNames
		{
			get
			{
				string sFilePath = pfpTargetFolder;
				ZendaVik.Utils.GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref sFilePath);
				sFilePath += "transitionidtoeffectnames.txt";
				return sFilePath;
			}
		}

		public string FileCustomAnimationEffectNames
		{
			get
			{
				string sFilePath = pfpTargetFolder;
				ZendaVik.Utils.GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref sFilePath);
				sFilePath += "customanimationidtoeffectnames.txt";
				return sFilePath;
			}
		}

		public bool AutoPlay
		{
			set { m_bAutoAdvance = value; }
		}

		public SoundInfoManip SoundInfoManipObj
		{
			set { m_soundInfoManip = value; }
		}

		public SoundInfoManip2007 SoundInfoManip2007obj
		{
			set { m_soundInfoManip2007 = value; }
		}

		/// <summary>
		/// Setting the path loads the XML into both animation readers right away, so the file must
		/// exist when this is assigned.
		/// </summary>
		public string CustomAnimationsXMLFilePath
		{
			get { return m_sCustomAnimationsXMLFilePath; }
			set
			{
				m_sCustomAnimationsXMLFilePath = value;
				customAnimDocReader.LoadCustomAnimDoc(m_sCustomAnimationsXMLFilePath);
				customAnimDocReader2.LoadCustomAnimDoc(m_sCustomAnimationsXMLFilePath);
			}
		}

		public bool CreateSingleSWFPerSlide
		{
			get { return m_bCreateSingleSWFPerSlide; }
			set { m_bCreateSingleSWFPerSlide = value; }
		}

		public enumCustomAnimationBehavior CustomAnimationBehavior
		{
			set { m_customAnimationBehavior = value; }
		}

		public bool ShowBgButton
		{
			get { return m_bShowBgButton; }
			set { m_bShowBgButton = value; }
		}

		public bool IncludeSlideTransition
		{
			set { includeSlideTransition = value; }
		}

		/// <summary>
		/// Records Temp/Publish as the shared published folder, then publishes the active
		/// presentation as Original.htm directly under the temp folder. The result is 0 on every
		/// path.
		/// </summary>
		public int PublishPresentationToTempFolder()
		{
			int iResult = 0;
			string sPublishPath = "";

			sPublishPath = m_sPFPTempFolder;
			PowerPointToXMLConverterGlobalObjects.publishedFolder = Path.Combine(sPublishPath, "Temp", "Publish");
			// A literal backslash is appended here rather than using Path.Combine, so the file
			// lands beside the Temp folder, not inside Temp/Publish.
			sPublishPath += "\\Original.htm";

			ATL_PPTAutomation.CommonClass theCommon = new ATL_PPTAutomation.CommonClass();
			theCommon.StartAutomation();
			theCommon.PublishPresentationToThePath(sPublishPath);
			return iResult;
		}

		/// <summary>
		/// Prepares the working copy that later steps read. For PowerPoint versions before 12 it
		/// copies the original over Temp/Publish/Modified.ppt. It then attaches it, adds custom
		/// animation where it is missing and removes shape texts on all slides, saves, and
		/// publishes Modified.htm next to it. For version 12 and above it records Modified.pptx as
		/// the duplicate path and strips gfxdata from both published slide folders. It detaches at
		/// the end.
		/// </summary>
		public void CopyTheOriginalPresentationToTempFolderInDifferentNameAndPublishTheSame(string sOrigPresSaveNameWithPath_in)
		{
			string sModifiedPresPath = "";
			string sPublishPath = "";

			m_sOriginalPresentationName = sOrigPresSaveNameWithPath_in;
			sModifiedPresPath = Path.Combine(m_sPFPTempFolder, "Temp", "Publish");
			// CreateDirectory does nothing if the folder already exists, so repeated conversions
			// reuse it.
			Directory.CreateDirectory(sModifiedPresPath);
			ZendaVik.Utils.GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref sModifiedPresPath);
			m_sPublishedFilesPath = sModifiedPresPath + "Modified_files";
			sPublishPath = sModifiedPresPath;
			sModifiedPresPath += "Modified.ppt";
			string sModifiedPresXPath = Path.Combine(m_sPFPTempFolder, "Temp", "Publish", "Modified.pptx");

			if (m_iPowerPointVersion < 12)
			{
				// The copy overwrites any Modified.ppt left by an earlier run.
				File.Copy(sOrigPresSaveNameWithPath_in, sModifiedPresPath, true);
			}

			ATL_PPTAutomation.CommonClass theCommon = new ATL_PPTAutomation.CommonClass();
			theCommon.StartAutomation();
			theCommon.AttachPresentation(sModifiedPresPath);
			theCommon.AddCustAnimIfNotThereAndDeleteShapeTextsFromAllSlides();
			theCommon.Save();

			string sPublishFolder = sPublishPath;
			sPublishPath += "Modified.htm";
			theCommon.PublishPresentationToThePath(sPublishPath);

			if (m_iPowerPointVersion < 12)
			{
				m_sPresNameInTheTempPublish = sModifiedPresPath;
			}
			else
			{
				m_sPresNameInTheTempPublish = sModifiedPresXPath;
				theCommon.Remove_gfxdata_FromAllPublishedHTMSlides(sPublishFolder + "Modified_files");
				theCommon.Remove_gfxdata_FromAllPublishedHTMSlides(sPublishFolder + "Original_files");
			}
			theCommon.DetachPresentation();
		}

		/// <summary>
		/// Returns the iIndex_in-th run of consecutive digits, counting from 1. Example: index 2 in
		/// "12, 34 56" gives "34". Index 0, an index past the last run, or text with no digits all
		/// give "".
		/// </summary>
		public string GetStringItemAtIndexSeparatedByAnonDigitChar(int iIndex_in, string sNuberText_in)
		{
			Match theFirstMatch = null;
			MatchCollection theMatches = null;
			Regex theDigitsRegex = null;
			int iItemCount = 0;
			string sItem = "";

			theDigitsRegex = new Regex("[0-9]+");
			theFirstMatch = theDigitsRegex.Match(sNuberText_in);
			theMatches = theDigitsRegex.Matches(sNuberText_in);
			if (theFirstMatch.Success)
			{
				foreach (Match theMatch in theMatches)
				{
					iItemCount++;
					if (iItemCount == iIndex_in)
					{
						sItem = theMatch.Value;
						break;
					}
				}
			}
			return sItem;
		}

		/// <summary>
		/// Adds a movie-sized rectangle at the origin and places it at depth "1" on the root. A
		/// background type of 0 gets a solid fill with alpha from the stored color. Any other type
		/// gets an image fill from the stored background file name.
		/// </summary>
		public void AddAndPlaceBackground(ref FlashXMLDocWriter theFlashXMLWriter_in)
		{
			ShapeNodeInfo theBackgroundShapeInfo = new ShapeNodeInfo();
			FillStyleNodeInfo theBackgroundFillInfo = new FillStyleNodeInfo();

			theBackgroundShapeInfo.id = "BkgShpID";
			theBackgroundShapeInfo.type = "rectangle";
			theBackgroundShapeInfo.rectangle.X = 0;
			theBackgroundShapeInfo.rectangle.Y = 0;
			theBackgroundShapeInfo.rectangle.Width = int.Parse(m_sMovieWidth);
			theBackgroundShapeInfo.rectangle.Height = int.Parse(m_sMovieHeight);

			if (m_theSlideBackgroundInfo.m_enmBackgroundType == 0)
			{
				theBackgroundFillInfo.style = "1";
				theBackgroundFillInfo.hasAlpha = true;
				theBackgroundFillInfo.color = m_theSlideBackgroundInfo.m_theColor;
			}
			else
			{
				theBackgroundFillInfo.style = "2";
				theBackgroundFillInfo.imageFillMode = 1;
				theBackgroundFillInfo.imageFileName = m_theSlideBackgroundInfo.m_sBackgroundImageFileName;
			}

			theBackgroundShapeInfo.fillInfo = theBackgroundFillInfo;
			theFlashXMLWriter_in.AddRectangleShapeNode(theBackgroundShapeInfo);
			theFlashXMLWriter_in.AddPlaceObjectNode("BkgShpID", "1", "Shape", true);
		}

		/// <summary>
		/// Adds a fully transparent rectangle covering the whole movie as the hit area of a button,
		/// and places the button at depth "2" on the root, just above the background. Clicking
		/// anywhere therefore reaches the button script. The return value is true on every path.
		/// </summary>
		public bool AddAndPlaceBackgroundButton(ref FlashXMLDocWriter theFlashXMLDocWriter_in)
		{
			Color clrTransparent;
			ShapeNodeInfo theButtonShapeInfo = new ShapeNodeInfo();
			FillStyleNodeInfo theButtonFillInfo = new FillStyleNodeInfo();
			ButtonNodeInfo theButtonInfo = new ButtonNodeInfo();

			theButtonShapeInfo.id = "BkBtnShapeID";
			theButtonShapeInfo.type = "rectangle";
			theButtonShapeInfo.rectangle.X = 0;
			theButtonShapeInfo.rectangle.Y = 0;
			theButtonShapeInfo.rectangle.Width = int.Parse(m_sMovieWidth);
			theButtonShapeInfo.rectangle.Height = int.Parse(m_sMovieHeight);

			theButtonFillInfo.style = "1";
			// Alpha 0 keeps the button invisible while it still covers the slide for hit testing.
			clrTransparent = Color.FromArgb(0, 255, 255, 255);
			theButtonFillInfo.color = clrTransparent;
			theButtonFillInfo.hasAlpha = true;
			theButtonShapeInfo.fillInfo = theButtonFillInfo;
			theFlashXMLDocWriter_in.AddRectangleShapeNode(theButtonShapeInfo);

			theButtonInfo.id = "BkBtnID";
			theButtonInfo.hasMenu = "false";
			theButtonInfo.advanceMode = "true";
			theButtonInfo.objectIDUp = theButtonInfo.objectIDDown = theButtonInfo.objectIDOver = "";
			theButtonInfo.objectIDHitTest = "BkBtnShapeID";
			// In one-SWF-per-slide mode a click always resumes playback. Otherwise the script
			// resumes only if more than four frames remain, or if the loaded-slide count several
			// parents up is at least that parent's current frame. If neither holds, it only sets
			// bClickedForNextSlide.
			if (m_bCreateSingleSWFPerSlide)
			{
				theButtonInfo.script = "on(release){_global.transCompleted=true ;_global.btnClicked=true;play(); _global.stopMovie = false;}";
			}
			else
			{
				theButtonInfo.script = "on(release){if( ((this._totalframes-4) >this._currentframe ) or (_parent._parent._parent._parent.NoSlidesLoaded >= _parent._parent._parent._parent._currentframe) ){_global.transCompleted=true ;_global.btnClicked=true;play(); _global.stopMovie = false;}else{_global.bClickedForNextSlide=true;}}";
			}
			theFlashXMLDocWriter_in.AddButtonNode(theButtonInfo);
			theFlashXMLDocWriter_in.AddPlaceObjectNode("BkBtnID", "2", "Button", true);
			return true;
		}

		/// <summary>
		/// Defines one image-filled rectangle per entry in m_shapeInfoList, sized to the shape and
		/// keyed by its XML id. Unlike AddSpritForThisShape, it uses the image file name as stored,
		/// with no ".png" appended, and places nothing.
		/// </summary>
		public void AddShapeTag(ref FlashXMLDocWriter theFlashXMLDocWriter_in)
		{
			ShapeNodeInfo theFlashShapeInfo = new ShapeNodeInfo();
			FillStyleNodeInfo theFlashFillStyleInfo = new FillStyleNodeInfo();
			ShapeInfo theShapeInfo = new ShapeInfo();
			int iCount = 0;

			iCount = m_shapeInfoList.Count;
			for (int i = 1; (i <= iCount) && !stopConversion; i++)
			{
				theShapeInfo = (ShapeInfo)m_shapeInfoList.GetByIndex(i - 1);
				theFlashShapeInfo.id = theShapeInfo.shapeXMLID;
				theFlashShapeInfo.type = "rectangle";
				theFlashShapeInfo.rectangle.X = 0;
				theFlashShapeInfo.rectangle.Y = 0;
				theFlashShapeInfo.rectangle.Width = theShapeInfo.shapeDimension.width;
				theFlashShapeInfo.rectangle.Height = theShapeInfo.shapeDimension.height;

				theFlashFillStyleInfo.style = "2";
				theFlashFillStyleInfo.imageFileName = theShapeInfo.shapeImageFileName;
				theFlashFillStyleInfo.imageFillMode = 1;
				theFlashShapeInfo.fillInfo = theFlashFillStyleInfo;
				theFlashXMLDocWriter_in.AddRectangleShapeNode(theFlashShapeInfo);
			}
		}

		/// <summary>
		/// Returns true when autoShapeType is -2. From version 12 it also returns true for a mixed
		/// fill, and from version 14 also for a solid fill. Only autoShapeType is checked on
		/// earlier versions.
		/// </summary>
		private bool HasThisShapeDefaultNoFill(ShapeInfo shpInfo)
		{
			bool bDefaultNoFill = false;
			if (-2 == shpInfo.autoShapeType)
			{
				bDefaultNoFill = true;
			}
			if (m_iPowerPointVersion >= 12)
			{
				if (MsoFillType.msoFillMixed == shpInfo.fillType)
				{
					bDefaultNoFill = true;
				}
				if (m_iPowerPointVersion >= 14 && MsoFillType.msoFillSolid == shpInfo.fillType)
				{
					bDefaultNoFill = true;
				}
			}
			return bDefaultNoFill;
		}

		/// <summary>
		/// Builds the sprite for one shape. Small groups (type "6" with at most
		/// MAX_SHP_COUNT_FOR_GRP_OP items) are handed to AddSpriteForGroupedShape and nothing else
		/// is done here. Other shapes get a rectangle 2 pixels larger than the shape each way, e.g.
		/// 100x50 becomes 102x52. It is wrapped in a sprite named by shapeXMLID and placed at depth
		/// "0".
		/// </summary>
		private void AddSpritForThisShape(ref FlashXMLDocWriter theFlashXMLDocWriter_in, ShapeInfo theShapeInfo_in)
		{
			if( theShapeInfo_in.shapeType == "6" && theShapeInfo_in.groupedItemsCount <= MAX_SHP_COUNT_FOR_GRP_OP)
			{
				AddSpriteForGroupedShape(ref theFlashXMLDocWriter_in,theShapeInfo_in);
				return;
			}

			ShapeNodeInfo			theFlashShapeInfo;
			FillStyleNodeInfo			theFlashFillStyleInfo;
			theFlashShapeInfo = new ShapeNodeInfo();
			theFlashFillStyleInfo = new FillStyleNodeInfo();

			theFlashShapeInfo.id = theShapeInfo_in.shapeID;
			theFlashShapeInfo.type = "rectangle";
			theFlashShapeInfo.rectangle.X =0;
			theFlashShapeInfo.rectangle.Y = 0;
			theFlashShapeInfo.rectangle.Width = theShapeInfo_in.shapeDimension.width+2;
			theFlashShapeInfo.rectangle.Height = theShapeInfo_in.shapeDimension.height+2;

			// An ungrouped shape whose fill and line are both hidden, and which is not one of the
			// default no-fill cases, gets a fully transparent solid fill instead of its image.
			// Every other shape uses its PNG.
			if((0 == theShapeInfo_in.groupedItemsCount) && (0 == theShapeInfo_in.fillVisible) && (0 == theShapeInfo_in.lineVisible) && !HasThisShapeDefaultNoFill(theShapeInfo_in))
			{
				theFlashFillStyleInfo.style = "1";
				theFlashFillStyleInfo.color = Color.FromArgb(0,255,0,0);
				theFlashFillStyleInfo.SetColorFillInfo(Color.FromArgb(0, 0,0,0), true);
			}
			else
			{
				theFlashFillStyleInfo.style = "2";
                theFlashFillStyleInfo.imageFileName = theShapeInfo_in.shapeImageFileName + ".png";
				theFlashFillStyleInfo.imageFillMode = 1;
			}

			theFlashShapeInfo.fillInfo = theFlashFillStyleInfo;
			theFlashXMLDocWriter_in.AddRectangleShapeNode(theFlashShapeInfo);
			theFlashXMLDocWriter_in.AddSpriteNode(theShapeInfo_in.shapeXMLID);
			theFlashXMLDocWriter_in.AddPlaceObjectNode(theShapeInfo_in.shapeID, "0", "Shape", false);
		}

		/// <summary>
		/// This function is purely meant for "Youtube" movie/video url
		/// </summary>
		private bool IsItYouTubeMovieURL(string sURL)
		{
			bool bIsYTURl = false;
			// A null URL gives false instead of throwing.
			if (sURL != null &&  sURL.Contains("www.youtube.com"))
			{
				bIsYTURl = true;
			}
			return bIsYTURl;
		}

		/// <summary>
		/// Emits one external or inline sprite per shape. The first match in this order applies: a
		/// video SWF path, a GIF SWF path, web content or a Flash OLE object, then the PNG sprite
		/// path or a per-shape SWF in Temp/PPTtoXML. The loop ends early if stopConversion becomes
		/// true.
		/// </summary>
		public void AddExtSpriteTagsForShapes(ref FlashXMLDocWriter theFlashXMLWriter_in)
		{
			ShapeInfo	theShapeInfo;
			theShapeInfo = new ShapeInfo();
			int iCount = 0;
			string sTempFolderPath = "";
			string sSWFFileToBeLinked = "";
		
			sTempFolderPath = Path.Combine(m_sPFPTempFolder, "Temp") + Path.DirectorySeparatorChar;
			sTempFolderPath += "PPTtoXML";
			ZendaVik.Utils.GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref sTempFolderPath);
			iCount = m_shapeInfoList.Count;
			for(int i = 1; (i <= iCount) && !stopConversion ; i++)
			{
				theShapeInfo = (ShapeInfo)m_shapeInfoList.GetByIndex(i-1);
				bool bFlashMovieURL_isYouTubeURL = false;

				// The YouTube check is made only for Shockwave Flash OLE objects. Its result also
				// lets a Flash shape pass the web-content branch when the movie path is a URL and
				// not an existing file.
				if (theShapeInfo.oleFormatProgID != null && theShapeInfo.oleFormatProgID.Contains("ShockwaveFlash"))
				{
					bFlashMovieURL_isYouTubeURL = IsItYouTubeMovieURL(theShapeInfo.flashMoviePath);
				}

				
				if(theShapeInfo.videoSWFFilePath != null)
				{
					// Paths of three characters or fewer are treated as absent. Such a shape then
					// produces no sprite at all, because the other branches are skipped.
					if (theShapeInfo.videoSWFFilePath.Length > 3)
					{
						string sInstanceName = theShapeInfo.shapeXMLID + "_Video";
						string sInstanceNameForTargetObj = "MovieObj";
						theFlashXMLWriter_in.AddExtSpriteNode(sInstanceName, theShapeInfo.videoSWFFilePath);
						theFlashXMLWriter_in.AddSpriteNode(theShapeInfo.shapeXMLID);
						theFlashXMLWriter_in.AddPlaceObjectNode(sInstanceName, sInstanceNameForTargetObj, "1", "Sprite", false);
						// The scripts keep the video stopped on load and expose it as a global.
						// They stop it again on its last frame and restart it from frame 1 on
						// release.
						theFlashXMLWriter_in.AddSpriteScriptNode("onClipEvent(load){this.stop();_global." + sInstanceName + " = this;}", false);
						theFlashXMLWriter_in.AddSpriteScriptNode("onClipEvent(enterFrame){if(this._currentframe == this._totalframes){this.stop();}}", false);
						theFlashXMLWriter_in.AddSpriteScriptNode("onClipEvent(release){this.gotoAndPlay(1);this.bPlaying = true;}", false);
					}
				}
				else if (theShapeInfo.gifSwfPath != null)
				{
					if (theShapeInfo.gifSwfPath.Length > 3)
					{
						string sInstanceName = theShapeInfo.shapeXMLID + "_Video";
						string sInstanceNameForTargetObj = "MovieObj";
						theFlashXMLWriter_in.AddExtSpriteNode(sInstanceName, theShapeInfo.gifSwfPath);
						theFlashXMLWriter_in.AddSpriteNode(theShapeInfo.shapeXMLID);
						theFlashXMLWriter_in.AddPlaceObjectNode(sInstanceName, sInstanceNameForTargetObj, "1", "Sprite", false);
					}
				}
				else if (theShapeInfo.webContent == "true" || (theShapeInfo.oleFormatProgID != null && theShapeInfo.oleFormatProgID.Contains("ShockwaveFlash") && (File.Exists(theShapeInfo.flashMoviePath) || bFlashMovieURL_isYouTubeURL)))
				{
					if (bFlashMovieURL_isYouTubeURL || theShapeInfo.webContent == "true")
					{
						// Web content and YouTube URLs are both shown through the
						// youtubesupporter.swf template from the target folder, not through their
						// own file.
						theFlashXMLWriter_in.AddExtSpriteNode(theShapeInfo.shapeXMLID,Path.Combine(pfpTargetFolder, "Templates", "youtubesupporter.swf"));
					}
					else
					{
						theFlashXMLWriter_in.AddExtSpriteNode(theShapeInfo.shapeXMLID,theShapeInfo.flashMoviePath);
					}
				}
				else if(m_bSaveShapeAsPNG == true)
				{
					AddSpritForThisShape(ref theFlashXMLWriter_in, theShapeInfo);
				}
				else
				{
					sSWFFileToBeLinked = sTempFolderPath + theShapeInfo.shapeXMLID + ".swf";
					theFlashXMLWriter_in.AddExtSpriteNode(theShapeInfo.shapeXMLID,sSWFFileToBeLinked);
				}
			}
		}


		
		/// <summary>
		/// Links Temp/font.swf as the "fontID" external sprite under the "seimResource" label.
		/// </summary>
		public void AddExtSpriteTagForFont(ref FlashXMLDocWriter theFlashXMLWriter_in)
		{
			string sTempFolderPath = "";

			sTempFolderPath = Path.Combine(m_sPFPTempFolder, "Temp") + Path.DirectorySeparatorChar;
			sTempFolderPath += "font.swf";

			theFlashXMLWriter_in.AddExtSpriteNode("fontID", sTempFolderPath, "seimResource");
		}
		
		/// <summary>
		/// Places the template preloader centred on the movie, if the file exists. It is offset by
		/// 108 pixels left and 20 up, so a 720x540 movie gives left 252 and top 250. Its load
		/// script clears _global.slideLoaded. A root script then stops on this frame until
		/// slideLoaded becomes true, and the frame is shown. Without the template file nothing is
		/// added.
		/// </summary>
		private void AddPreloader(ref FlashXMLDocWriter flashXMLWriter_in, string id, string depth)
		{
			PreloaderInfo preloaderInfo = new PreloaderInfo();
			preloaderInfo.preloaderSWFFile = Path.Combine(pfpTargetFolder, "Templates", "preloader.swf");
			preloaderInfo.left= int.Parse(m_sMovieWidth)/2-108;
			preloaderInfo.top = int.Parse(m_sMovieHeight)/2-20;
			preloaderInfo.formatString = "Slide %d loaded";

			if (File.Exists(preloaderInfo.preloaderSWFFile))
			{
				flashXMLWriter_in.AddExtSpriteNode(id, preloaderInfo.preloaderSWFFile);
				flashXMLWriter_in.AddPlaceObjectNode(id, depth, "Sprite", true);
				flashXMLWriter_in.AddTranslateNode(preloaderInfo.left, preloaderInfo.top,true);
				flashXMLWriter_in.AddSpriteScriptNode("onClipEvent(load){ _global.slideLoaded=false; var loadFormatString = \"" + preloaderInfo.formatString + "\";var jpegQuality=" + m_sJpegCompression + ";}", true);
				flashXMLWriter_in.AddScriptNode("if( _global.slideLoaded != true ) {stop();}", true);
				flashXMLWriter_in.AddShowFrameNode(1, true);
			}
		}

		/// <summary>
		/// Registers Templates/TextTemplate.swf under the id "BlnkTmpltz4TxtsID".
		/// PlaceBlankTemplateForTexts places sprites by that same id.
		/// </summary>
		public void AddBlankTemplateForTexts(ref FlashXMLDocWriter theFlashXMLWriter_in)
		{
			string sTempFolderPath = "";
			sTempFolderPath = pfpTargetFolder;
			ZendaVik.Utils.GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref sTempFolderPath);
			sTempFolderPath += "Templates";
			ZendaVik.Utils.GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref sTempFolderPath);
			sTempFolderPath += "TextTemplate.swf";
			theFlashXMLWriter_in.AddExtSpriteNode("BlnkTmpltz4TxtsID", sTempFolderPath);
		}

		/// <summary>
		/// Places the text template at the given depth and translates it by the iPara_in-th number
		/// in the stored left and top strings. Example: left "10 40" and top "5 60" with iPara_in 2
		/// give a translate of (40, 60). iPara_in must name an existing digit run in both strings,
		/// because an empty result cannot be parsed as an int.
		/// </summary>
		public void PlaceBlankTemplateForTexts(ref FlashXMLDocWriter theFlashXMLWriter_in, int iDepth_in, int iPara_in, bool bAddtoRoot_in)
		{
			int iRootTranlateByX = 0;
			int iRootTranlateByY = 0;

			theFlashXMLWriter_in.AddPlaceObjectNode("BlnkTmpltz4TxtsID", iDepth_in.ToString(CultureInfo.InvariantCulture), "Sprite", bAddtoRoot_in);
			iRootTranlateByX = int.Parse(GetStringItemAtIndexSeparatedByAnonDigitChar(iPara_in, m_sShapeTranslateLeft));
			iRootTranlateByY = int.Parse(GetStringItemAtIndexSeparatedByAnonDigitChar(iPara_in, m_sShapeTranslateTop));
			theFlashXMLWriter_in.AddTranslateNode(iRootTranlateByX, iRootTranlateByY,false);
		}

		/// <summary>
		/// The returned text opens an onClipEvent(load) block and leaves it unclosed, so the caller
		/// must append the rest and the closing brace. It sets no letter delay and turns off
		/// char-by-char display.
		/// </summary>
		private string CreateOnClipEventScriptHeaderForBlankTextTemplate()
		{
			string sScriptData = "onClipEvent(load){ ";
			sScriptData += "var nLetterDelay=" + 0;
			sScriptData += ";var bCharByChar = " + "false;";
			return sScriptData;
		}

		/// <summary>
		/// Builds the opening of a custom-animation onClipEvent(load) block, also left unclosed for
		/// the caller. The animation speed is raised to at least 1, so 0.5 becomes 1. When auto
		/// advance is on, bPlayParentMovieAfterAllAnimation is forced to true whatever the caller
		/// passed.
		/// </summary>
		private string CreateOnClipEventScriptHeaderForCATemplate(ref CustomAnimDocReader customAnimDocReader, bool isNextCAafterPrev)
		{
			string sScriptData = "onClipEvent(load){ _global.bStopAnimation = false; _global.bAnimStoped=false;";
			float	fSpeed;

			fSpeed = customAnimDocReader.GetSpeed();
			if( fSpeed < 1 )
			{
				fSpeed = 1;
			}

			int		iDefaultCAWhenCAButtonPressed =1;
			
			iDefaultCAWhenCAButtonPressed = customAnimDocReader.GetAnimateText();

			if(m_bAutoAdvance)
			{
				isNextCAafterPrev = true;
			}

			sScriptData += "var movieWidth= " + MovieWidth;
			sScriptData += ";var movieHeight= " + MovieHeight;
			sScriptData += ";var bPlayParentMovieAfterAllAnimation = " + isNextCAafterPrev.ToString(CultureInfo.InvariantCulture).ToLower();			
			sScriptData += ";var exportSoundName=" + "s1";			
			sScriptData += ";var nLetterDelay=" + customAnimDocReader.GetDelayBetweenLetters();			
			sScriptData += ";var nSpeed =" + fSpeed.ToString(CultureInfo.InvariantCulture);
			sScriptData += ";var animateText = " + customAnimDocReader.GetAnimateText() + ";";

			return sScriptData;
		}


		/// <summary>
		/// Turns the current m_theTextInfo shape bounds and centring value into ActionScript
		/// variable declarations. It ends by starting stringData with an open "&lt;Line&gt;" tag
		/// for the caller to continue.
		/// </summary>
		public string GetSpriteScriptHeaderInfo()
		{
			string sHeaderInfo = "";
			sHeaderInfo = "var shapeLeft=";
			sHeaderInfo = sHeaderInfo + m_theTextInfo.iShapeLeft;
			sHeaderInfo = sHeaderInfo + ";var shapeTop=";
			sHeaderInfo = sHeaderInfo + m_theTextInfo.iShapeTop;
			sHeaderInfo = sHeaderInfo + ";var shapeWidth=";
			sHeaderInfo = sHeaderInfo + m_theTextInfo.iShapeWidth;
			sHeaderInfo = sHeaderInfo + ";var shapeHeight = ";
			sHeaderInfo = sHeaderInfo + m_theTextInfo.iShapeHeight;
			sHeaderInfo = sHeaderInfo + ";var valueTocentreAnimation = ";
			sHeaderInfo = sHeaderInfo + m_theTextInfo.iValueToCenterAnimation;
			sHeaderInfo = sHeaderInfo + ";var stringData =\"<Line>\";";
			return sHeaderInfo;
		}

		/// <summary>
		/// Returns the font's descent scaled to fontSize: descent divided by em height, times the
		/// size. For example, descent 512 over em height 2048 at size 20 gives 5.0. Unknown font
		/// names fall back to Calibri from version 12 and to Arial before that. Any other failure
		/// returns 0.
		/// </summary>
		private float GetDecentPixels(string sFontName, int fontSize)
		{
			int	iDescent=0, iEmHeight = 0;
			float fDecentPixels=0, fDecentPixelScale =0;

			try
			{
				FontFamily theFontFamily = null;
				try
				{
					theFontFamily = new FontFamily(sFontName);
				}
				catch
				{
					if(m_iPowerPointVersion >= 12)
					{
						theFontFamily = new FontFamily("Calibri");
					}
					else
					{
						theFontFamily = new FontFamily("Arial");
					}
				}
				// Metrics are requested for the combined Bold, Italic, Underline and Strikeout
				// style.
				iDescent = theFontFamily.GetCellDescent(FontStyle.Bold|FontStyle.Italic|FontStyle.Underline|FontStyle.Strikeout);
				iEmHeight = theFontFamily.GetEmHeight(FontStyle.Bold|FontStyle.Italic|FontStyle.Underline|FontStyle.Strikeout);
				fDecentPixelScale = (float)iDescent/(float)iEmHeight;
				fDecentPixels = fDecentPixelScale*fontSize;
			}
			catch{
			}
			return fDecentPixels;
		}

		/// <summary>
		/// Same as GetDecentPixels but uses the cell ascent. An em height of 0 gives 0 instead of a
		/// division, and any exception also gives 0.
		/// </summary>
		private float GetAscentPixels(string sFontName, int fontSize)
		{
			int	iAscent=0, iEmHeight = 0;
			float fAscentPixels=0, fAscentPixelScale =0;

			try
			{
				FontFamily theFontFamily = null;
				try
				{
					theFontFamily = new FontFamily(sFontName);
				}
				catch
				{
					if(m_iPowerPointVersion >= 12)
					{
						theFontFamily = new FontFamily("Calibri");
					}
					else
					{
						theFontFamily = new FontFamily("Arial");
					}
				}
				iAscent = theFontFamily.GetCellAscent(FontStyle.Bold|FontStyle.Italic|FontStyle.Underline|FontStyle.Strikeout);
				iEmHeight = theFontFamily.GetEmHeight(FontStyle.Bold|FontStyle.Italic|FontStyle.Underline|FontStyle.Strikeout);
				if(iEmHeight == 0)
				{
					fAscentPixelScale = 0;
				}
				else
				{
					fAscentPixelScale = (float)iAscent/(float)iEmHeight;
				}
				fAscentPixels = fAscentPixelScale*fontSize;
			}
			catch{
			}
			return fAscentPixels;
		}
	}
}
