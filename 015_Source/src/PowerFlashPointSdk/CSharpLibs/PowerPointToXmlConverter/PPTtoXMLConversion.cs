/*
 * Turns the open PowerPoint presentation into the node stream of a FlashXMLDocWriter for building
 * a Flash movie. The constructor starts PowerPoint automation and records the PowerPoint version
 * and the presentation path. The copy-and-publish step saves a modified copy under the temp
 * folder's Temp\Publish and publishes it as HTML. The Add* methods then emit background, button,
 * shape, sprite, font, preloader and text-template nodes, mostly from the shapes queued in
 * m_shapeInfoList. The script-header helpers build the opening of ActionScript load handlers from
 * movie size, text metrics and custom-animation settings. The version number read at construction
 * picks between PowerPoint 2003 and 2007+ paths, and a stop flag ends the shape loops early.
 */
using System;
using ZendaVik.Utils.BitArrayOperations;
using System.Globalization;
using System.Collections;
using System.Threading;
using System.Resources;
using System.Runtime.CompilerServices;
using ZendaVik.PowerFlashPointSdk.Common;
using ZendaVik.PowerFlashPointSdk.Common.PfpGeneralFunctions;
using ZendaVik.PowerFlashPointSdk.Common.PfpXmlGenerator;
using System.Windows.Forms;
using System.IO;
using ZendaVik.FlashLib.Fonts;
using ZendaVik.FlashLib.FlashConverter;
using ZendaVik.Utils.SoundInfoManip;
using ZendaVik.Utils.SoundInfoManip2007;
using ATL_PPTAutomation;
using ATL_PPTXAutomation;
using System.Drawing;
using ZendaVik.Utils.ErrorTracker;
using System.Text.RegularExpressions;
using GeneralFunctions = ZendaVik.Utils.GeneralFunctions;

namespace ZendaVik.PowerFlashPointSdk.PowerPointToXmlConverter
{
    public partial class PPTtoXMLConversion : PowerPointToXMLConverterGlobalObjects
    {
        #region Fields

        /// <summary>
        /// Groups with this many items or fewer go through AddSpriteForGroupedShape; larger groups
        /// are drawn as one flattened image like any other shape.
        /// </summary>
        public const int MAX_SHP_COUNT_FOR_GRP_OP = 10;
        private ManualResetEvent m_EventContinueConversion;
        private bool m_bSaveShapeAsEMF;
        private int m_iCurrentSlide;
        private int m_iSlidesCount;
        private int m_iTotalShapesCount;
        private float m_fSlideWidth;
        private float m_fSlideHeight;
        private int m_iMaxDepthofCurentSlide;
        private int m_iCurrentSlideNumber;
        private string m_sPresentationFileNameWithPath;
        private System.Drawing.Color m_clrMovieBackgroundColor;
        private bool m_bAutoAdvance;
        private float m_fSlideAutoAdvaceTime;
        private bool m_bNarratedTiming;
        private bool m_bCreateSingleSWFPerSlide;
        private bool m_bTransitionApplied;
        private string m_sCustomAnimationsXMLFilePath;
        private enumCustomAnimationBehavior m_customAnimationBehavior;
        /// <summary>
        /// Checked at every step of the per-shape loops, so setting it ends a conversion pass after
        /// the current shape.
        /// </summary>
        private bool stopConversion;
        private int m_followMasterBg;
        public bool demoVersion;
        public string demoSWFFile;
        private int freeLogoSwfLeft;
        private int freeLogoSwfTop;
        public string m_sSettingsXMLfile;
        public SettingsDoc settingsDoc;
        /// <summary>
        /// Automation objects for the legacy and the OOXML object models respectively.
        /// </summary>
        private ATL_PPTAutomation.ShapeMgmtClass theShapeObject;
        private ATL_PPTXAutomation.ShapeMgmtClass thePPTXShapeObject;
        public string m_sNarratedSwfVideoPath;
        public bool m_bVideoNarratedSlide;
        public bool m_bAudioFound;

        public event ElementProcessing OnElementProcessing;
        public event ShapeProcessing OnShapeProcessing;

        /// <summary>
        /// Created when the object is built, before the constructor body runs, so it is available
        /// to every method.
        /// </summary>
        private ErrorTrackerBase m_errorTracker = ErrorTrackerBase.CreateInstance();
        /// <summary>
        /// Set by the constructor to the system temp path plus "PowerFlashPoint\"; all Temp\...
        /// paths below are built on it.
        /// </summary>
        private string m_sPFPTempFolder = "";
        private string m_sPublishedFilesPath = "";
        private string m_sOriginalPresentationName = "";
        private string m_sPresNameInTheTempPublish = "";
        private string m_sShapeTranslateLeft = "";
        private string m_sShapeTranslateTop = "";
        private string m_sMediaPath = "\\Modified\\ppt\\media";
        /// <summary>
        /// Movie size is kept as text but parsed with int.Parse by the background, button and
        /// preloader methods, so it must stay a plain integer string. The defaults give a 720 by
        /// 540 stage.
        /// </summary>
        private string m_sMovieWidth = "720";
        private string m_sMovieHeight = "540";
        private string m_sMovieVersion = "7";
        private string m_sMovieFrameRate = "24";
        private string m_sMovieCompressed = "true";
        private string m_sJpegCompression = "100";
        /// <summary>
        /// When true, shapes with no more specific media are emitted as PNG-filled rectangles; when
        /// false, a per-shape SWF from Temp\PPTtoXML is referenced instead.
        /// </summary>
        private bool m_bSaveShapeAsPNG = true;
        private int m_iShapeTagType = 1;
        private int m_iStartingCharPosition = 1;
        private int m_iNumberOfTextParagraphs = 1;
        /// <summary>
        /// Starts at 10 and is replaced in the constructor by the running PowerPoint's version. The
        /// code compares it against 12 (2007 file handling, Calibri fallback font) and 14 (extra
        /// fill types treated as no default fill).
        /// </summary>
        private int m_iPowerPointVersion = 10;
        private SlideBackgroundInfo m_theSlideBackgroundInfo = new SlideBackgroundInfo();
        /// <summary>
        /// SortedList of ShapeInfo records; the loops read it by position with GetByIndex, so
        /// shapes come out in key order, not in the order they were added.
        /// </summary>
        private SortedList m_shapeInfoList = new SortedList();
        private TextInfo m_theTextInfo = new TextInfo();
        private SoundInfoManip m_soundInfoManip = new SoundInfoManip();
        private SoundInfoManip2007 m_soundInfoManip2007 = new SoundInfoManip2007();
        private Rect m_currentShapeRect = default(Rect);
        private bool m_bShowBgButton = true;
        /// <summary>
        /// Both readers are loaded from the same custom-animation XML whenever
        /// CustomAnimationsXMLFilePath is set.
        /// </summary>
        private CustomAnimDocReader customAnimDocReader = new CustomAnimDocReader();
        private CustomAnimDocReader customAnimDocReader2 = new CustomAnimDocReader();
        private SortedList m_fontInfoList = new SortedList();
        private bool includeSlideTransition = true;
        public string pfpTargetFolder = "";
        public string sVideoNarrationPosDetails = string.Empty;
        public string m_sBackGroundAudioPath = string.Empty;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// PPTtoXMLConversion
        /// </summary>
        public PPTtoXMLConversion(ManualResetEvent EventContinueConversion) : base()
        {
            // Only stored here; the shown methods never wait on or signal it.
            m_EventContinueConversion = EventContinueConversion;

            // The value written by this call is replaced on the next line, so the working folder
            // always comes from Path.GetTempPath.
            PowerFlashPointGeneralClass.GetPFPTempFolder(ref m_sPFPTempFolder);
            // take same path for Pfp11 test PPT
            m_sPFPTempFolder = Path.GetTempPath();
            GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref m_sPFPTempFolder);
            m_sPFPTempFolder += @"PowerFlashPoint\";

            // A separate automation session is started just to query the running PowerPoint. Both
            // the version and the active presentation's full path are read once here and not
            // refreshed later.
            ATL_PPTAutomation.CommonClass commonObj = new ATL_PPTAutomation.CommonClass();
            ((ATL_PPTAutomation.ICommon)commonObj).StartAutomation();
            m_iPowerPointVersion = ((ATL_PPTAutomation.ICommon)commonObj).PowerPointVersionNumber;

            m_sPresentationFileNameWithPath = ((ATL_PPTAutomation.ICommon)commonObj).PresentationNameWithFullPath;
        }

        #endregion Constructors

        #region Properties

        #region Movie

        /// <summary>
        /// MovieWidth
        /// </summary>
        public string MovieWidth
        {
            // Returned exactly as stored; no validation happens on set, so a non-numeric value
            // only fails later when int.Parse runs in AddAndPlaceBackground,
            // AddAndPlaceBackgroundButton or AddPreloader.
            get
            {
                return (m_sMovieWidth);
            }
            set
            {
                m_sMovieWidth = value;
            }
        }
        /// <summary>
        /// Public flag with no reader among the methods here; it is simply exposed to callers.
        /// </summary>
        public bool MadeAllUnicodesToImage = false;
        /// <summary>
        /// MovieHeight
        /// </summary>
        public string MovieHeight
        {
            // Same rules as MovieWidth: stored as text and parsed to int where the stage rectangle
            // or preloader position is computed.
            get
            {
                return (m_sMovieHeight);
            }
            set
            {
                m_sMovieHeight = value;
            }
        }

        /// <summary>
        /// Plain pass-through for the movie background colour; nothing shown here reads it.
        /// </summary>
        public System.Drawing.Color MovieBackgroundColor
        {
            get
            {
                return (m_clrMovieBackgroundColor);
            }
            set
            {
                m_clrMovieBackgroundColor = value;
            }
        }

        /// <summary>
        /// MovieFrameRate
        /// </summary>
        public string MovieFrameRate
        {
            // Stored as text and not parsed by the shown code; the default is "24".
            get
            {
                return (m_sMovieFrameRate);
            }
            set
            {
                m_sMovieFrameRate = value;
            }
        }

        /// <summary>
        /// MovieVersion
        /// </summary>
        public string MovieVersion
        {
            get
            {
                return (m_sMovieVersion);
            }
            set
            {
                m_sMovieVersion = value;
            }
        }

        /// <summary>
        /// MovieCompressed
        /// </summary>
        public string MovieCompressed
        {
            get
            {
                return (m_sMovieCompressed);
            }
            set
            {
                m_sMovieCompressed = value;
            }
        }

        /// <summary>
        /// JpegCompression
        /// </summary>
        public string JpegCompression
        {
            get
            {
                return (m_sJpegCompression);
            }
            set
            {
                m_sJpegCompression = value;
            }
        }

        #endregion Movie

        #region Published folder
        /// <summary>
        /// PublishedFolderPath
        /// </summary>
        public string PublishedFolderPath
        {
            // Read-only; it stays empty until
            // CopyTheOriginalPresentationToTempFolderInDifferentNameAndPublishTheSame sets it to
            // the Temp\Publish\Modified_files folder.
            get
            {
                return (m_sPublishedFilesPath);
            }
        }
        #endregion Published folder

        #region Details regarding the PowerPoint presentation that is converted
        /// <summary>
        /// OriginalPresentationPath
        /// </summary>
        public string OriginalPresentationPath
        {
            // Holds whatever path was passed to the copy-and-publish method, and is empty before
            // that call.
            get
            {
                return (m_sOriginalPresentationName);
            }
        }

        /// <summary>
        /// DuplicatePresentationPath
        /// </summary>
        public string DuplicatePresentationPath
        {
            // Set by the copy-and-publish method to Modified.ppt for versions below 12 and to
            // Modified.pptx otherwise.
            get
            {
                return (m_sPresNameInTheTempPublish);
            }
        }
        #endregion Details regarding the PowerPoint presentation that is converted

        #region Slide Transition
        /// <summary>
        /// Built fresh on each read from pfpTargetFolder, with a separator added only if missing.
        /// For example, a target of "C:\PFP" gives "C:\PFP\transitionidtoeffectnames.txt".
        /// </summary>
        public string FileTransitionsEffectNames
        {
            get
            {
                String sTransitionsEffectNamesInfoFile = pfpTargetFolder;
                GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref sTransitionsEffectNamesInfoFile);
                sTransitionsEffectNamesInfoFile += "transitionidtoeffectnames.txt";
                return (sTransitionsEffectNamesInfoFile);
            }
        }
        #endregion Slide Transition

        #region Custome Animation
        public string FileCustomAnimationEffectNames
        {
            get
            {
                // Same construction as FileTransitionsEffectNames, pointing to
                // customanimationidtoeffectnames.txt in pfpTargetFolder.
                String sCustomAnimationsEffectNamesInfoFile = pfpTargetFolder;
                GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref sCustomAnimationsEffectNamesInfoFile);
                sCustomAnimationsEffectNamesInfoFile += "customanimationidtoeffectnames.txt";
                return (sCustomAnimationsEffectNamesInfoFile);
            }
        }
        #endregion Custome Animation

        /// <summary>
        /// AutoPlay
        /// </summary>
        public bool AutoPlay
        {
            // Write-only. When true, CreateOnClipEventScriptHeaderForCATemplate forces
            // bPlayParentMovieAfterAllAnimation to true.
            set
            {
                m_bAutoAdvance = value;
            }
        }

        #region Audio

        /// <summary>
        /// SoundInfoManipObj
        /// </summary>
        public SoundInfoManip SoundInfoManipObj
        {
            set
            {
                m_soundInfoManip = value;
            }
        }

        /// <summary>
        /// SoundInfoManip2007obj
        /// </summary>
        public SoundInfoManip2007 SoundInfoManip2007obj
        {
            set
            {
                m_soundInfoManip2007 = value;
            }
        }
        #endregion Audio

        #region Custom Animation
        public string CustomAnimationsXMLFilePath
        {
            get
            {
                return (m_sCustomAnimationsXMLFilePath);
            }
            set
            {
                // Each assignment reloads both animation readers from the new file, so setting the
                // same path twice parses it twice.
                m_sCustomAnimationsXMLFilePath = value;
                customAnimDocReader.LoadCustomAnimDoc(m_sCustomAnimationsXMLFilePath);
                customAnimDocReader2.LoadCustomAnimDoc(m_sCustomAnimationsXMLFilePath);
            }
        }
        #endregion

        /// <summary>
        /// CreateSingleSWFPerSlide
        /// </summary>
        public bool CreateSingleSWFPerSlide
        {
            get
            {
                // Chooses between the two background-button scripts in
                // AddAndPlaceBackgroundButton.
                return (m_bCreateSingleSWFPerSlide);
            }
            set
            {
                m_bCreateSingleSWFPerSlide = value;
            }
        }

        /// <summary>
        /// CustomAnimationBehavior
        /// </summary>
        public enumCustomAnimationBehavior CustomAnimationBehavior
        {
            // Write-only; the value is kept in m_customAnimationBehavior and nothing shown here
            // reads it.
            set
            {
                m_customAnimationBehavior = value;
            }
        }

        public bool transitionAppliedForFirstSlide = false;
        /// <summary>
        /// ShowBgButton
        /// </summary>
        public bool ShowBgButton
        {
            get
            {
                return (m_bShowBgButton);
            }
            set
            {
                // Exposed for callers; the button itself is always emitted when
                // AddAndPlaceBackgroundButton is called.
                m_bShowBgButton = value;
            }
        }

        /// <summary>
        /// IncludeSlideTransition
        /// </summary>
        public bool IncludeSlideTransition
        {
            set
            {
                // Write-only switch stored in includeSlideTransition.
                includeSlideTransition = value;
            }
        }

        #endregion Properties

        #region Member functions

        #region High level methods

        #region Publish to temp folder
        /// <summary>
        /// PublishPresentationToTempFolder
        /// </summary>
        public int PublishPresentationToTempFolder()
        {
            // Always returns 0; the result of the publish call is not inspected.
            int iPubRes = 0;
            string sTempPptPublishHtmFile = "";

            // Publish the presentation as Original.htm in the temporary folder
            sTempPptPublishHtmFile = m_sPFPTempFolder;
            // The shared publishedFolder is pointed at Temp\Publish under the working folder,
            // while the HTML itself is written as Original.htm directly in the working folder.
            PowerPointToXMLConverterGlobalObjects.publishedFolder = sTempPptPublishHtmFile + "Temp\\Publish";
            sTempPptPublishHtmFile += @"\Original.htm";

            // Starts its own automation session and publishes whatever presentation that session
            // is working on.
            ATL_PPTAutomation.CommonClass comObj = new ATL_PPTAutomation.CommonClass();
            comObj.StartAutomation();
            comObj.PublishPresentationToThePath(sTempPptPublishHtmFile);

            return iPubRes;
        }
        #endregion Publish to temp folder

        #region Copy to temp folder and publish

        /// <summary>
        /// CopyTheOriginalPresentationToTempFolderInDifferentNameAndPublishTheSame
        /// </summary>
        /// <param name="sOrigPresSaveNameWithPath_in"></param>
        public void CopyTheOriginalPresentationToTempFolderInDifferentNameAndPublishTheSame(string sOrigPresSaveNameWithPath_in)
        {
            string sTempPptPublishHtmFile = "";
            string pubFolder = "";

            // Remembered so OriginalPresentationPath can report it afterwards.
            m_sOriginalPresentationName = sOrigPresSaveNameWithPath_in;

            // Copy the presentation to the temporary folder (this copy is modified and published)
            sTempPptPublishHtmFile = m_sPFPTempFolder;
            sTempPptPublishHtmFile += "Temp\\Publish";
            // CreateDirectory does nothing if the folder already exists, so repeated conversions
            // reuse Temp\Publish.
            Directory.CreateDirectory(sTempPptPublishHtmFile);
            GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref sTempPptPublishHtmFile);

            // PowerPoint's HTML publishing places slide files in a "<name>_files" folder next to
            // the .htm, which is why Modified.htm pairs with Modified_files.
            m_sPublishedFilesPath = sTempPptPublishHtmFile + "Modified_files";

            pubFolder = sTempPptPublishHtmFile;

            sTempPptPublishHtmFile += "Modified.ppt";
            string pptxTempFile = m_sPFPTempFolder + "Temp\\Publish\\Modified.pptx";

            // Only for versions below 12 is the original copied, overwriting any earlier
            // Modified.ppt. For 12 and later no copy is made here and the .ppt path is still the
            // one attached below.
            if (m_iPowerPointVersion < 12)
            {
                File.Copy(sOrigPresSaveNameWithPath_in, sTempPptPublishHtmFile, true);
            }

            #region Adding Custom Animation and doing few other modifications in the presentation copy.
            ATL_PPTAutomation.CommonClass comObj = new ATL_PPTAutomation.CommonClass();
            comObj.StartAutomation();
            // All following edits and the save act on the attached copy, so the user's original
            // file is not changed by these calls.
            comObj.AttachPresentation(sTempPptPublishHtmFile);

            // This must come before Save and publish so the published HTML reflects the added
            // animations and the deleted shape texts.
            comObj.AddCustAnimIfNotThereAndDeleteShapeTextsFromAllSlides();
            comObj.Save();

            string FoldeToPublish = pubFolder;
            pubFolder += "Modified.htm";

            // Publishing here writes Modified.htm and its Modified_files folder inside
            // Temp\Publish.
            comObj.PublishPresentationToThePath(pubFolder);

            if (m_iPowerPointVersion < 12)//2003
            {
                m_sPresNameInTheTempPublish = sTempPptPublishHtmFile;
            }
            else
            {
                // For 2007 and later the duplicate is recorded as the .pptx name, and gfxdata is
                // stripped from both the Modified_files and Original_files folders of the publish
                // folder.
                m_sPresNameInTheTempPublish = pptxTempFile;

                comObj.Remove_gfxdata_FromAllPublishedHTMSlides(FoldeToPublish + "Modified_files");
                comObj.Remove_gfxdata_FromAllPublishedHTMSlides(FoldeToPublish + "Original_files");
            }

            #endregion

            // Detach only after publishing and cleanup, since those calls need the attached
            // presentation.
            comObj.DetachPresentation();
        }

        #endregion  Copy to temp folder and publish

        #region Get string value separated by number

        /// <summary>
        /// GetStringItemAtIndexSeparatedByAnonDigitChar
        /// </summary>
        /// <param name="iIndex_in"></param>
        /// <param name="sNuberText_in"></param>
        /// <returns></returns>
        public string GetStringItemAtIndexSeparatedByAnonDigitChar(int iIndex_in, string sNuberText_in)
        {
            System.Text.RegularExpressions.Match match = null;
            System.Text.RegularExpressions.MatchCollection mColl = null;
            System.Text.RegularExpressions.Regex numberRegex = null;
            int ictr = 0;
            string strRet = "";
            // Each run of digits counts as one item and anything else is a separator. With
            // "12,340,5" index 1 gives "12", index 2 gives "340" and index 4 gives "". An index of
            // 0 or below, or text with no digits, returns "". Null text makes Regex.Match throw
            // ArgumentNullException.
            numberRegex = new System.Text.RegularExpressions.Regex("[0-9]+");
            match = numberRegex.Match(sNuberText_in);
            mColl = numberRegex.Matches(sNuberText_in);
            // The first match only tells whether any digits exist; the counting walks the full
            // collection.
            if (match.Success)
            {
                foreach (System.Text.RegularExpressions.Match item in mColl)
                {
                    ictr++;
                    // The index is 1-based, matching the counter that is incremented before the
                    // comparison.
                    if (ictr == iIndex_in)
                    {
                        strRet = item.Value;
                        break;
                    }
                }
            }
            return (strRet);
        }
        #endregion Get string value separated by number

        #region Background Button

        /// <summary>
        /// AddAndPlaceBackground
        /// </summary>
        /// <param name="theFlashXMLWriter_in"></param> 
        public void AddAndPlaceBackground(ref FlashXMLDocWriter theFlashXMLWriter_in)
        {
            ShapeNodeInfo theShapeNodeInfo;
            theShapeNodeInfo = new ShapeNodeInfo();
            FillStyleNodeInfo theFillStyleNodeInfo;
            theFillStyleNodeInfo = new FillStyleNodeInfo();

            // The fixed id "BkgShpID" is referenced by the place-object call below, so the two
            // strings must stay equal.
            theShapeNodeInfo.id = "BkgShpID";
            theShapeNodeInfo.type = "rectangle";

            theShapeNodeInfo.rectangle.X = 0;
            theShapeNodeInfo.rectangle.Y = 0;
            // Covers the whole stage from the origin; with the defaults that is a 720 by 540
            // rectangle.
            theShapeNodeInfo.rectangle.Width = int.Parse(m_sMovieWidth);
            theShapeNodeInfo.rectangle.Height = int.Parse(m_sMovieHeight);

            // Only the SolidFore background type gets a colour fill (style "1"); every other type
            // is treated as an image fill (style "2") using the stored background image file.
            if (m_theSlideBackgroundInfo.m_enmBackgroundType == enumBackgroundType.SolidFore)
            {
                theFillStyleNodeInfo.style = "1";
                theFillStyleNodeInfo.hasAlpha = true;
                theFillStyleNodeInfo.color = m_theSlideBackgroundInfo.m_theColor;
            }
            else
            {
                theFillStyleNodeInfo.style = "2";
                theFillStyleNodeInfo.imageFillMode = 1;
                theFillStyleNodeInfo.imageFileName = m_theSlideBackgroundInfo.m_sBackgroundImageFileName;
            }
            theShapeNodeInfo.fillInfo = theFillStyleNodeInfo;

            theFlashXMLWriter_in.AddRectangleShapeNode(theShapeNodeInfo);
            // Placed at depth "1" on the root, beneath the background button placed at depth "2".
            theFlashXMLWriter_in.AddPlaceObjectNode("BkgShpID", "1", "Shape", true);
        }

        /// <summary>
        /// AddAndPlaceBackgroundButton
        /// </summary>
        /// <param name="theFlashXMLDocWriter_in"></param> 
        public bool AddAndPlaceBackgroundButton(ref FlashXMLDocWriter theFlashXMLDocWriter_in)
        {
            Color TrasparentColor = default(Color);
            ShapeNodeInfo theShapeNodeInfo;
            theShapeNodeInfo = new ShapeNodeInfo();
            FillStyleNodeInfo theFillStyleNodeInfo;
            theFillStyleNodeInfo = new FillStyleNodeInfo();
            ButtonNodeInfo theButtonNodeInfo;
            theButtonNodeInfo = new ButtonNodeInfo();

            theShapeNodeInfo.id = "BkBtnShapeID";
            theShapeNodeInfo.type = "rectangle";

            theShapeNodeInfo.rectangle.X = 0;
            theShapeNodeInfo.rectangle.Y = 0;
            theShapeNodeInfo.rectangle.Width = int.Parse(m_sMovieWidth);
            theShapeNodeInfo.rectangle.Height = int.Parse(m_sMovieHeight);


            theFillStyleNodeInfo.style = "1";
            // Alpha 0 makes the rectangle invisible while still giving the button a full-stage hit
            // area.
            TrasparentColor = Color.FromArgb(0, 255, 255, 255);
            theFillStyleNodeInfo.color = TrasparentColor;
            theFillStyleNodeInfo.hasAlpha = true;
            theShapeNodeInfo.fillInfo = theFillStyleNodeInfo;

            theFlashXMLDocWriter_in.AddRectangleShapeNode(theShapeNodeInfo);

            theButtonNodeInfo.id = "BkBtnID";
            theButtonNodeInfo.hasMenu = "false";
            theButtonNodeInfo.advanceMode = "true";
            // The up, down and over states are left empty, so only the hit-test shape exists and
            // nothing is drawn.
            theButtonNodeInfo.objectIDUp = theButtonNodeInfo.objectIDDown = theButtonNodeInfo.objectIDOver = "";
            theButtonNodeInfo.objectIDHitTest = "BkBtnShapeID";

            if (true == m_bCreateSingleSWFPerSlide)
            {
                // When this background button is hit, the movie continues playing
                theButtonNodeInfo.script = "on(release){_global.transCompleted=true ;_global.btnClicked=true;play(); _global.stopMovie = false;}";
            }
            else
            {
                // execute context menu normal click event handler
                theButtonNodeInfo.script = "on(release){if( ((this._totalframes-4) >this._currentframe ) or (_parent._parent._parent._parent.NoSlidesLoaded >= _parent._parent._parent._parent._currentframe) ){_global.transCompleted=true ;_global.btnClicked=true;play(); _global.stopMovie = false;}else{_global.bClickedForNextSlide=true;}}";
            }

            theFlashXMLDocWriter_in.AddButtonNode(theButtonNodeInfo);
            // Depth "2" puts the button above the background placed at depth "1", so clicks
            // anywhere on the stage reach it.
            theFlashXMLDocWriter_in.AddPlaceObjectNode("BkBtnID", "2", "Button", true);
            return (true);
        }
        #endregion Background Button

        #region Shape Tags

        /// <summary>
        /// AddShapeTag
        /// </summary>
        /// <param name="theFlashXMLDocWriter_in"></param>
        public void AddShapeTag(ref FlashXMLDocWriter theFlashXMLDocWriter_in)
        {
            ShapeNodeInfo theShapeNodeInfo;
            theShapeNodeInfo = new ShapeNodeInfo();
            FillStyleNodeInfo theFillStyleNodeInfo;
            theFillStyleNodeInfo = new FillStyleNodeInfo();
            ShapeInfo objShapeInfo;
            objShapeInfo = new ShapeInfo();
            int icount = 0;

            // The count is read once. The loop then runs from 1 to the count and reads position i
            // - 1, and it stops early if stopConversion is set.
            icount = m_shapeInfoList.Count;
            for (int i = 1; i <= icount && false == stopConversion; i++)
            {
                objShapeInfo = (ShapeInfo)m_shapeInfoList.GetByIndex(i - 1);

                theShapeNodeInfo.id = objShapeInfo.shapeXMLID;
                theShapeNodeInfo.type = "rectangle";
                theShapeNodeInfo.rectangle.X = 0;
                theShapeNodeInfo.rectangle.Y = 0;
                // The rectangle starts at 0,0 and takes the shape's own size; placement on the
                // slide is not set here.
                theShapeNodeInfo.rectangle.Width = objShapeInfo.shapeDimension.width;
                theShapeNodeInfo.rectangle.Height = objShapeInfo.shapeDimension.height;

                // Style "2" is an image fill. Here the stored file name is used as is, while
                // AddSpritForThisShape appends ".png".
                theFillStyleNodeInfo.style = "2";
                theFillStyleNodeInfo.imageFileName = objShapeInfo.shapeImageFileName;
                theFillStyleNodeInfo.imageFillMode = 1;
                theShapeNodeInfo.fillInfo = theFillStyleNodeInfo;

                theFlashXMLDocWriter_in.AddRectangleShapeNode(theShapeNodeInfo);
            }
        }

        /// <summary>
        /// Check auto shape types for which we need to use shape tags
        /// Check Mix type of fills we need to use shape tags
        /// Check solid type and image type shapes, this will check mostly Text boxes and placeholders
        /// </summary>
        /// <param name="shpInfo"></param>
        bool HasThisShapeDefaultNoFill(ShapeInfo shpInfo)
        {
            // An autoShapeType of -2 is always treated as having no default fill. From version 12
            // a mixed fill also counts, and from version 14 solid and picture fills count too. So
            // a solid fill returns true under version 14 but false under version 12 unless the
            // type is -2.
            bool stat = (-2 == shpInfo.autoShapeType);
            if (m_iPowerPointVersion >= 12)
            {
                if (MsoFillType.msoFillMixed == shpInfo.fillType)
                {
                    stat = true;
                }

                if (m_iPowerPointVersion >= 14)
                {
                    if ((MsoFillType.msoFillSolid == shpInfo.fillType) || (MsoFillType.msoFillPicture == shpInfo.fillType))
                    {
                        stat = true;
                    }
                }
            }
            return stat;
        }
        /// <summary>
        /// Adds a sprite for the shape: a transparent fill when the shape shows no fill or line, else the shape's image
        /// </summary>
        /// <param name="theFlashXMLDocWriter_in"></param>
        /// <param name="theShapeInfo_in"></param>
        private void AddSpritForThisShape(ref FlashXMLDocWriter theFlashXMLDocWriter_in, ShapeInfo theShapeInfo_in)
        {
            // Only shape type "6" with at most MAX_SHP_COUNT_FOR_GRP_OP items goes through the
            // grouped-sprite path. A type "6" group with 11 items falls through and is drawn as a
            // single image.
            if (theShapeInfo_in.shapeType == "6" && theShapeInfo_in.groupedItemsCount <= MAX_SHP_COUNT_FOR_GRP_OP)
            {
                AddSpriteForGroupedShape(ref theFlashXMLDocWriter_in, theShapeInfo_in);
                return;
            }
            ShapeNodeInfo theShapeNodeInfo;
            theShapeNodeInfo = new ShapeNodeInfo();
            FillStyleNodeInfo theFillStyleNodeInfo;
            theFillStyleNodeInfo = new FillStyleNodeInfo();

            theShapeNodeInfo.id = theShapeInfo_in.shapeID;
            theShapeNodeInfo.type = "rectangle";
            theShapeNodeInfo.rectangle.X = 0;
            theShapeNodeInfo.rectangle.Y = 0;
            // Two pixels are added to each side length, so a 100 by 40 shape gets a 102 by 42
            // rectangle.
            theShapeNodeInfo.rectangle.Width = theShapeInfo_in.shapeDimension.width + 2;
            theShapeNodeInfo.rectangle.Height = theShapeInfo_in.shapeDimension.height + 2;
            // The transparent fill is used only for an ungrouped shape whose fill and line are
            // both hidden and which HasThisShapeDefaultNoFill does not flag. Any other combination
            // uses the shape's exported PNG.
            if (theShapeInfo_in.groupedItemsCount == 0 && theShapeInfo_in.fillVisible == 0 && theShapeInfo_in.lineVisible == 0 && !HasThisShapeDefaultNoFill(theShapeInfo_in))
            {
                // As shape has no fill or line visible, create a transparent fill
                theFillStyleNodeInfo.style = "1";
                theFillStyleNodeInfo.color = Color.FromArgb(0, 255, 0, 0);
                theFillStyleNodeInfo.SetColorFillInfo(Color.FromArgb(0, 0, 0, 0), true);
            }
            else
            {
                theFillStyleNodeInfo.style = "2";
                // The ".png" extension is appended here, so shapeImageFileName is expected without
                // it.
                theFillStyleNodeInfo.imageFileName = theShapeInfo_in.shapeImageFileName + ".png";
                theFillStyleNodeInfo.imageFillMode = 1;
            }
            theShapeNodeInfo.fillInfo = theFillStyleNodeInfo;

            theFlashXMLDocWriter_in.AddRectangleShapeNode(theShapeNodeInfo);
            // The rectangle is wrapped in a sprite named by shapeXMLID and placed inside it at
            // depth "0" by its shapeID. The rectangle and the sprite therefore carry two different
            // ids.
            theFlashXMLDocWriter_in.AddSpriteNode(theShapeInfo_in.shapeXMLID);
            theFlashXMLDocWriter_in.AddPlaceObjectNode(theShapeInfo_in.shapeID, "0", "Shape", false);
        }


        #endregion Shape Tags

        bool IsItYouTubeMovieURL(String sURL)
        {
            bool stat = sURL != null && sURL.Contains("www.youtube.com");
            return stat;
        }

        #region External Swf Files

        /// <summary>
        /// AddExtSpriteTagsForShapes
        /// </summary>
        /// <param name="theFlashXMLWriter_in"></param>
        public void AddExtSpriteTagsForShapes(ref FlashXMLDocWriter theFlashXMLWriter_in)
        {
            ShapeInfo objShapeInfo;
            objShapeInfo = new ShapeInfo();
            int icount = 0;
            String sTempPath = "";
            String sSWFFile = "";

            // Per-shape SWFs used in the non-PNG branch are expected in Temp\PPTtoXML under the
            // working folder.
            sTempPath = m_sPFPTempFolder + "Temp\\";
            sTempPath += "PPTtoXML";
            GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref sTempPath);

            icount = m_shapeInfoList.Count;
            for (int i = 1; i <= icount && false == stopConversion; i++)
            {
                objShapeInfo = (ShapeInfo)m_shapeInfoList.GetByIndex(i - 1);
                bool webContent = false;

                // The YouTube test is applied only to Shockwave Flash OLE objects, so webContent
                // stays false for every other shape.
                if (objShapeInfo.oleFormatProgID != null && objShapeInfo.oleFormatProgID.Contains("ShockwaveFlash"))
                {
                    webContent = IsItYouTubeMovieURL(objShapeInfo.flashMoviePath);
                }
                // Video case
                if (null != objShapeInfo.videoSWFFilePath)
                {
                    // A video path of three characters or fewer is ignored. Because of the else-if
                    // chain, such a shape also skips the GIF, Flash and image branches and gets no
                    // node at all.
                    if (objShapeInfo.videoSWFFilePath.Length > 3)
                    {
                        String SpriteID = objShapeInfo.shapeXMLID + "_Video";
                        String MovieObjReferencedName = "MovieObj";

                        theFlashXMLWriter_in.AddExtSpriteNode(SpriteID, objShapeInfo.videoSWFFilePath);
                        theFlashXMLWriter_in.AddSpriteNode(objShapeInfo.shapeXMLID);
                        theFlashXMLWriter_in.AddPlaceObjectNode(SpriteID, MovieObjReferencedName, "1", "Sprite", false);
                        // The load handler stops the clip and publishes it as
                        // _global.<shapeXMLID>_Video. The enter-frame handler stops at the last
                        // frame, and release restarts from frame 1.
                        theFlashXMLWriter_in.AddSpriteScriptNode(@"onClipEvent(load){this.stop();_global." + SpriteID + " = this;}", false);
                        theFlashXMLWriter_in.AddSpriteScriptNode(@"onClipEvent(enterFrame){if(this._currentframe == this._totalframes){this.stop();}}", false);
                        theFlashXMLWriter_in.AddSpriteScriptNode(@"onClipEvent(release){this.gotoAndPlay(1);this.bPlaying = true;}", false);
                    }
                }
                else if (null != objShapeInfo.gifSwfPath)
                {
                    // Animated GIFs converted to SWF are embedded the same way as video but get no
                    // control scripts, so they play on their own.
                    if (objShapeInfo.gifSwfPath.Length > 3)
                    {
                        String SpriteID = objShapeInfo.shapeXMLID + "_Video";
                        String MovieObjReferencedName = "MovieObj";

                        theFlashXMLWriter_in.AddExtSpriteNode(SpriteID, objShapeInfo.gifSwfPath);
                        theFlashXMLWriter_in.AddSpriteNode(objShapeInfo.shapeXMLID);
                        theFlashXMLWriter_in.AddPlaceObjectNode(SpriteID, MovieObjReferencedName, "1", "Sprite", false);
                    }
                }
                else if (objShapeInfo.webContent == "true" || (objShapeInfo.oleFormatProgID != null && objShapeInfo.oleFormatProgID.Contains("ShockwaveFlash") && (System.IO.File.Exists(objShapeInfo.flashMoviePath) || webContent)))
                {
                    if (webContent || objShapeInfo.webContent == "true")
                    {
                        // Web content is played through the youtubesupporter.swf template from
                        // pfpTargetFolder rather than the shape's own movie path.
                        theFlashXMLWriter_in.AddExtSpriteNode(objShapeInfo.shapeXMLID, pfpTargetFolder + @"Templates\youtubesupporter.swf");
                    }
                    else
                    {
                        theFlashXMLWriter_in.AddExtSpriteNode(objShapeInfo.shapeXMLID, objShapeInfo.flashMoviePath);
                    }
                }
                else if (this.m_bSaveShapeAsPNG == true)
                {
                    AddSpritForThisShape(ref theFlashXMLWriter_in, objShapeInfo);
                }
                else
                {
                    sSWFFile = sTempPath + objShapeInfo.shapeXMLID + ".swf";
                    theFlashXMLWriter_in.AddExtSpriteNode(objShapeInfo.shapeXMLID, sSWFFile);
                }
            }
        }
        #endregion External Swf Files

        #region FONT

        /// <summary>
        /// AddExtSpriteTagForFont
        /// </summary>
        /// <param name="theFlashXMLWriter_in"></param>
        public void AddExtSpriteTagForFont(ref FlashXMLDocWriter theFlashXMLWriter_in)
        {
            string sTempPath = "";
            sTempPath = m_sPFPTempFolder + "Temp\\";
            // The font SWF is taken from the Temp folder under the working folder, not from
            // pfpTargetFolder.
            sTempPath += "font.swf";

            theFlashXMLWriter_in.AddExtSpriteNode("fontID", sTempPath, "seimResource");

        }
        #endregion FONT

        #region Loader
        /// <summary>
        /// AddPreloader
        /// </summary>
        /// <param name="flashXMLWriter_in"></param>
        /// <param name="id"></param>
        /// <param name="depth"></param>
        private void AddPreloader(ref FlashXMLDocWriter flashXMLWriter_in, string id, string depth)
        {
            PreloaderInfo theLoaderInfo = new PreloaderInfo();
            theLoaderInfo.preloaderSWFFile = pfpTargetFolder + "Templates\\preloader.swf";
            // Centres a 216 by 40 preloader on the stage. With the default 720 by 540 movie, left
            // is 360 - 108 = 252 and top is 270 - 20 = 250. Integer division truncates odd sizes.
            theLoaderInfo.left = (int.Parse(m_sMovieWidth) / 2) - (216 / 2);
            theLoaderInfo.top = (int.Parse(m_sMovieHeight) / 2) - (40 / 2);
            theLoaderInfo.formatString = "Slide %d loaded";

            // If the template file is missing, nothing is added, including the stop script and the
            // first frame.
            if (File.Exists(theLoaderInfo.preloaderSWFFile))
            {
                flashXMLWriter_in.AddExtSpriteNode(id, theLoaderInfo.preloaderSWFFile);
                flashXMLWriter_in.AddPlaceObjectNode(id, depth, "Sprite", true);
                flashXMLWriter_in.AddTranslateNode(theLoaderInfo.left, theLoaderInfo.top, true);
                // The load handler resets _global.slideLoaded and passes the "Slide %d loaded"
                // format and the JPEG quality string to the preloader clip.
                flashXMLWriter_in.AddSpriteScriptNode(@"onClipEvent(load){ _global.slideLoaded=false; var loadFormatString = """ +
                    theLoaderInfo.formatString + @""";var jpegQuality=" + m_sJpegCompression + @";}", true);
                // The root timeline stops on this frame until something sets _global.slideLoaded
                // to true, so the slide content after it waits for loading.
                flashXMLWriter_in.AddScriptNode(@"if( _global.slideLoaded != true ) {stop();}", true);
                flashXMLWriter_in.AddShowFrameNode(1, true);
            }
        }
        #endregion Loader

        #region Blank Template For Texts
        /// <summary>
        /// Defines the shared text template sprite under the id "BlnkTmpltz4TxtsID". It must be
        /// added before PlaceBlankTemplateForTexts places that id.
        /// </summary>
        public void AddBlankTemplateForTexts(ref FlashXMLDocWriter theFlashXMLWriter_in)
        {
            string sTempPath = "";
            sTempPath = pfpTargetFolder;
            GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref sTempPath);
            sTempPath += @"Templates";
            GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref sTempPath);
            sTempPath += "TextTemplate.swf";

            theFlashXMLWriter_in.AddExtSpriteNode("BlnkTmpltz4TxtsID", sTempPath);
        }
        #endregion Blank Template For Texts

        #region Place Blank Template For Texts
        /// <summary>
        /// Places one copy of the text template per paragraph at the given depth, optionally on the
        /// root timeline.
        /// </summary>
        public void PlaceBlankTemplateForTexts(ref FlashXMLDocWriter theFlashXMLWriter_in, int iDepth_in, int iPara_in, bool bAddtoRoot_in)
        {
            int iX = 0;
            int iY = 0;

            theFlashXMLWriter_in.AddPlaceObjectNode("BlnkTmpltz4TxtsID", iDepth_in.ToString(CultureInfo.InvariantCulture), "Sprite", bAddtoRoot_in);

            // The paragraph number selects the matching number in the translate strings, so
            // "10,250" with paragraph 2 gives 250. If no such number exists the helper returns ""
            // and int.Parse throws a FormatException.
            iX = int.Parse(GetStringItemAtIndexSeparatedByAnonDigitChar(iPara_in, m_sShapeTranslateLeft));
            iY = int.Parse(GetStringItemAtIndexSeparatedByAnonDigitChar(iPara_in, m_sShapeTranslateTop));
            theFlashXMLWriter_in.AddTranslateNode(iX, iY, false);
        }
        #endregion

        #region Script Header Creation
        /// <summary>
        /// CreateOnClipEventScriptHeaderForBlankTextTemplate
        /// </summary>
        /// <returns></returns>
        private string CreateOnClipEventScriptHeaderForBlankTextTemplate()
        {
            // Produces "onClipEvent(load){ var nLetterDelay=0;var bCharByChar = false;". The
            // handler's brace is left open, so a closing brace must be appended before the script
            // is complete.
            string strRes = "onClipEvent(load){ ";
            strRes += "var nLetterDelay=";
            strRes += 0;
            strRes += ";var bCharByChar = ";
            strRes += "false;";
            return strRes;
        }



        /// <summary>
        /// CreateOnClipEventScriptHeaderForCATemplate
        /// </summary>
        /// <returns></returns>
        private string CreateOnClipEventScriptHeaderForCATemplate(ref CustomAnimDocReader customAnimDocReader, bool isNextCAafterPrev)
        {
            string strRes = "onClipEvent(load){ _global.bStopAnimation = false; _global.bAnimStoped=false;";
            // Speeds below 1 are raised to 1, so 0.5 becomes 1.0 while 2.5 stays 2.5.
            float iSpeed = customAnimDocReader.GetSpeed();
            if (iSpeed < 1)
            {
                iSpeed = 1.0f;
            }

            string animateText = customAnimDocReader.GetAnimateText();

            // Auto-advance overrides the caller's flag, so every animation then lets the parent
            // movie play on after it ends.
            if (m_bAutoAdvance == true)
            {
                isNextCAafterPrev = true;
            }

            strRes += "var movieWidth= ";
            strRes += MovieWidth;
            strRes += ";var movieHeight= ";
            strRes += MovieHeight;

            strRes += ";var bPlayParentMovieAfterAllAnimation = ";
            // Boolean.ToString gives "True" or "False"; lowercasing turns it into an ActionScript
            // literal.
            strRes += isNextCAafterPrev.ToString(CultureInfo.InvariantCulture).ToLower();

            strRes += ";var exportSoundName=";
            strRes += "s1";
            // The sound name is fixed, as each template holds a single sound

            strRes += ";var nLetterDelay=";
            // The letter delay is concatenated as returned by the reader, with no
            // invariant-culture formatting, unlike the speed below.
            strRes += customAnimDocReader.GetDelayBetweenLetters();

            strRes += ";var nSpeed =";
            strRes += iSpeed.ToString(CultureInfo.InvariantCulture);

            strRes += ";var animateText = ";
            // The animate-text value is inserted raw, followed by a semicolon. Like the other
            // header, the load handler's brace is left open for the caller to finish.
            strRes += customAnimDocReader.GetAnimateText() + ";";

            return strRes;
        }

        /// <summary>
        /// GetSpriteScriptHeaderInfo
        /// </summary>
        /// <returns></returns>
        public string GetSpriteScriptHeaderInfo()
        {
            string strRes = "";
            // Builds ActionScript declarations from the current m_theTextInfo. With left 10, top
            // 20, width 300, height 50 and centre value 0, it reads "var shapeLeft=10;var
            // shapeTop=20;var shapeWidth=300;var shapeHeight = 50;var valueTocentreAnimation =
            // 0;var stringData ="<Line>";".
            strRes = "var shapeLeft=";
            strRes += m_theTextInfo.iShapeLeft;
            strRes += ";var shapeTop=";
            strRes += m_theTextInfo.iShapeTop;
            strRes += ";var shapeWidth=";
            strRes += m_theTextInfo.iShapeWidth;
            strRes += ";var shapeHeight = ";
            strRes += m_theTextInfo.iShapeHeight;
            strRes += ";var valueTocentreAnimation = ";
            strRes += m_theTextInfo.iValueToCenterAnimation;
            strRes += ";var stringData =\"<Line>\";";

            return strRes;
        }
        #endregion 

        #region Font

        /// <summary>
        /// GetDecentPixels
        /// </summary>
        /// <param name="sFontName"></param>
        /// <param name="fontSize"></param>
        /// <returns></returns>
        private float GetDecentPixels(string sFontName, int fontSize)
        {
            int iDecentMetric = 0;
            int iEmHeightMetric = 0;
            float fDecent = 0;
            float fSizeRatio = 0;
            try
            {
                FontFamily theFontFamily = null;
                try
                {
                    // If the family cannot be created (for example, the font is not installed), it
                    // falls back to Calibri for version 12 and later and to Arial for earlier
                    // versions.
                    theFontFamily = new FontFamily(sFontName);
                }
                catch
                {
                    if (m_iPowerPointVersion >= 12)
                    {
                        theFontFamily = new FontFamily("Calibri");//no such type of file found
                    }
                    else
                    {
                        theFontFamily = new FontFamily("Arial");//no such type of file found
                    }


                }
                // Descent and em height are read for one combined style, and their ratio scales
                // the point size. A descent of 512 in a 2048-unit em at size 20 gives 0.25 * 20 =
                // 5.
                iDecentMetric = theFontFamily.GetCellDescent(FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout);
                iEmHeightMetric = theFontFamily.GetEmHeight(FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout);
                fSizeRatio = (float)iDecentMetric / (float)iEmHeightMetric;
                fDecent = fSizeRatio * fontSize;
            }
            catch
            {

            }
            return (fDecent);

        }

        /// <summary>
        /// GetAscentPixels
        /// </summary>
        /// <param name="sFontName"></param>
        /// <param name="fontSize"></param>
        /// <returns></returns>
        private float GetAscentPixels(string sFontName, int fontSize)
        {
            int iAscentMetric = 0;
            int iEmHeightMetric = 0;
            float fAscent = 0;
            float fSizeRatio = 0;
            try
            {
                FontFamily theFontFamily = null;
                try
                {
                    // Uses the same version-based fallback families as GetDecentPixels when the
                    // named font cannot be created.
                    theFontFamily = new FontFamily(sFontName);
                }
                catch
                {
                    if (m_iPowerPointVersion >= 12)
                    {
                        theFontFamily = new FontFamily("Calibri");//no such type of file found
                    }
                    else
                    {
                        theFontFamily = new FontFamily("Arial");//no such type of file found
                    }


                }
                // An ascent of 1536 in a 2048-unit em gives a ratio of 0.75, so size 20 yields 15.
                iAscentMetric = theFontFamily.GetCellAscent(FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout);
                iEmHeightMetric = theFontFamily.GetEmHeight(FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout);

                // Avoid division by zero
                if (iEmHeightMetric == 0)
                {
                    fSizeRatio = 0;
                }
                else
                {
                    fSizeRatio = (float)iAscentMetric / (float)iEmHeightMetric;
                }

                fAscent = fSizeRatio * fontSize;
            }
            catch
            {

            }
            return (fAscent);

        }
        #endregion Font

        #endregion High level methods
        #endregion Member functions

    }
}
