// Stands in for PowerPoint's interop assembly: the enumerations (Microsoft.Office.Interop.PowerPoint and
// Microsoft.Office.Core) with the members the project and the stand-in use, at Office's values.
namespace Microsoft.Office.Core
{
    public enum MsoShapeType
    {
        msoShapeTypeMixed = -2, msoAutoShape = 1, msoCallout = 2, msoChart = 3, msoComment = 4, msoFreeform = 5, msoGroup = 6,
        msoEmbeddedOLEObject = 7, msoFormControl = 8, msoLine = 9, msoLinkedOLEObject = 10, msoLinkedPicture = 11, msoOLEControlObject = 12,
        msoPicture = 13, msoPlaceholder = 14, msoTextEffect = 15, msoMedia = 16, msoTextBox = 17, msoScriptAnchor = 18, msoTable = 19,
        msoCanvas = 20, msoDiagram = 21, msoInk = 22, msoInkComment = 23, msoSmartArt = 24, msoSlicer = 25, msoWebVideo = 26,
        msoContentApp = 27, msoGraphic = 28, msoLinkedGraphic = 29, mso3DModel = 30, msoLinked3DModel = 31
    }

    /// <summary>
    /// Many Office shapes, such as those numbered 15 to 20 and 22 to 32, have no member here,
    /// unlike the interop enum that names them. Such values can still be cast to this enum and
    /// compared, but they print as bare numbers.
    /// </summary>
    public enum MsoAutoShapeType
    {
        msoShapeMixed = -2, msoShapeRectangle = 1, msoShapeParallelogram = 2, msoShapeTrapezoid = 3, msoShapeDiamond = 4,
        msoShapeRoundedRectangle = 5, msoShapeOctagon = 6, msoShapeIsoscelesTriangle = 7, msoShapeRightTriangle = 8, msoShapeOval = 9,
        msoShapeHexagon = 10, msoShapeCross = 11, msoShapeRegularPentagon = 12, msoShapeCan = 13, msoShapeCube = 14, msoShapeHeart = 21,
        msoShapeRightArrow = 33, msoShapeLeftArrow = 34, msoShapeUpArrow = 35, msoShapeDownArrow = 36, msoShapePentagon = 51,
        msoShape5pointStar = 92, msoShapeNotPrimitive = 138
    }

    public enum MsoTextOrientation
    {
        msoTextOrientationMixed = -2, msoTextOrientationHorizontal = 1, msoTextOrientationUpward = 2, msoTextOrientationDownward = 3,
        msoTextOrientationVerticalFarEast = 4, msoTextOrientationVertical = 5, msoTextOrientationHorizontalRotatedFarEast = 6
    }

    public enum MsoColorType { msoColorTypeMixed = -2, msoColorTypeRGB = 1, msoColorTypeScheme = 2 }
    public enum MsoFillType { msoFillMixed = -2, msoFillSolid = 1, msoFillPatterned = 2, msoFillGradient = 3, msoFillTextured = 4, msoFillBackground = 5, msoFillPicture = 6 }
    public enum MsoAutoSize { msoAutoSizeMixed = -2, msoAutoSizeNone = 0, msoAutoSizeShapeToFitText = 1, msoAutoSizeTextToFitShape = 2 }
    public enum MsoVerticalAnchor { msoVerticalAnchorMixed = -2, msoAnchorTop = 1, msoAnchorTopBaseline = 2, msoAnchorMiddle = 3, msoAnchorBottom = 4, msoAnchorBottomBaseLine = 5 }
    public enum MsoFlipCmd { msoFlipHorizontal = 0, msoFlipVertical = 1 }
    public enum MsoReflectionType { msoReflectionTypeMixed = -2, msoReflectionTypeNone = 0 }

    /// <summary>
    /// Only four languages have names here, while the interop enum names many more. PptxRead casts
    /// any culture's LCID into this enum, so a value without a member is still held but prints as
    /// its number.
    /// </summary>
    public enum MsoLanguageID
    {
        msoLanguageIDEnglishUS = 1033, msoLanguageIDHebrew = 1037, msoLanguageIDKhmer = 1107, msoLanguageIDSimplifiedChinese = 2052
    }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpSlideLayout
    {
        ppLayoutMixed = -2, ppLayoutTitle = 1, ppLayoutText = 2, ppLayoutTwoColumnText = 3, ppLayoutTable = 4, ppLayoutTextAndChart = 5,
        ppLayoutChartAndText = 6, ppLayoutOrgchart = 7, ppLayoutChart = 8, ppLayoutTextAndClipart = 9, ppLayoutClipartAndText = 10,
        ppLayoutTitleOnly = 11, ppLayoutBlank = 12, ppLayoutTextAndObject = 13, ppLayoutObjectAndText = 14, ppLayoutLargeObject = 15,
        ppLayoutObject = 16, ppLayoutTextAndMediaClip = 17, ppLayoutMediaClipAndText = 18, ppLayoutObjectOverText = 19,
        ppLayoutTextOverObject = 20, ppLayoutTextAndTwoObjects = 21, ppLayoutTwoObjectsAndText = 22, ppLayoutTwoObjectsOverText = 23,
        ppLayoutFourObjects = 24, ppLayoutVerticalText = 25, ppLayoutClipArtAndVerticalText = 26, ppLayoutVerticalTitleAndText = 27,
        ppLayoutVerticalTitleAndTextOverChart = 28, ppLayoutTwoObjects = 29, ppLayoutObjectAndTwoObjects = 30, ppLayoutTwoObjectsAndObject = 31,
        ppLayoutCustom = 32, ppLayoutSectionHeader = 33, ppLayoutComparison = 34, ppLayoutContentWithCaption = 35, ppLayoutPictureWithCaption = 36
    }

    public enum PpPlaceholderType
    {
        ppPlaceholderMixed = -2, ppPlaceholderTitle = 1, ppPlaceholderBody = 2, ppPlaceholderCenterTitle = 3, ppPlaceholderSubtitle = 4,
        ppPlaceholderVerticalTitle = 5, ppPlaceholderVerticalBody = 6, ppPlaceholderObject = 7, ppPlaceholderChart = 8, ppPlaceholderBitmap = 9,
        ppPlaceholderMediaClip = 10, ppPlaceholderOrgChart = 11, ppPlaceholderTable = 12, ppPlaceholderSlideNumber = 13, ppPlaceholderHeader = 14,
        ppPlaceholderFooter = 15, ppPlaceholderDate = 16, ppPlaceholderVerticalObject = 17, ppPlaceholderPicture = 18
    }

    public enum PpEntryEffect
    {
        ppEffectMixed = -2, ppEffectNone = 0, ppEffectCut = 257, ppEffectRandom = 513, ppEffectDissolve = 1537, ppEffectFade = 1793,
        ppEffectWipeLeft = 2817, ppEffectSplitHorizontalOut = 3585, ppEffectPushLeft = 3853, ppEffectCoverLeft = 1281, ppEffectFadeSmoothly = 3849
    }

    public enum PpParagraphAlignment { ppAlignmentMixed = -2, ppAlignLeft = 1, ppAlignCenter = 2, ppAlignRight = 3, ppAlignJustify = 4, ppAlignDistribute = 5 }
    public enum PpAutoSize { ppAutoSizeMixed = -2, ppAutoSizeNone = 0, ppAutoSizeShapeToFitText = 1 }
    public enum PpChangeCase { ppCaseSentence = 1, ppCaseLower = 2, ppCaseUpper = 3, ppCaseTitle = 4, ppCaseToggle = 5 }
    public enum PpShapeFormat { ppShapeFormatGIF = 0, ppShapeFormatJPG = 1, ppShapeFormatPNG = 2, ppShapeFormatBMP = 3, ppShapeFormatWMF = 4, ppShapeFormatEMF = 5 }
    public enum PpExportMode { ppRelativeToSlide = 1, ppClipRelativeToSlide = 2, ppScaleToFit = 3, ppScaleXY = 4 }
    public enum PpSelectionType { ppSelectionNone = 0, ppSelectionSlides = 1, ppSelectionShapes = 2, ppSelectionText = 3 }
    public enum PpMouseActivation { ppMouseClick = 1, ppMouseOver = 2 }

    public enum PpActionType
    {
        ppActionMixed = -2, ppActionNone = 0, ppActionNextSlide = 1, ppActionPreviousSlide = 2, ppActionFirstSlide = 3, ppActionLastSlide = 4,
        ppActionLastSlideViewed = 5, ppActionEndShow = 6, ppActionHyperlink = 7, ppActionRunMacro = 8, ppActionRunProgram = 9
    }

    public enum PpMediaType { ppMediaTypeMixed = -2, ppMediaTypeOther = 1, ppMediaTypeSound = 2, ppMediaTypeMovie = 3 }
    public enum PpMediaTaskStatus { ppMediaTaskStatusNone = 0, ppMediaTaskStatusInProgress = 1, ppMediaTaskStatusQueued = 2, ppMediaTaskStatusDone = 3, ppMediaTaskStatusFailed = 4 }
    public enum PpTransitionSpeed { ppTransitionSpeedMixed = -2, ppTransitionSpeedSlow = 1, ppTransitionSpeedMedium = 2, ppTransitionSpeedFast = 3 }
    public enum PpSlideShowAdvanceMode { ppSlideShowManualAdvance = 1, ppSlideShowUseSlideTimings = 2, ppSlideShowRehearseNewTimings = 3 }
    public enum PpFixedFormatType { ppFixedFormatTypeXPS = 1, ppFixedFormatTypePDF = 2 }
    public enum PpFixedFormatIntent { ppFixedFormatIntentScreen = 1, ppFixedFormatIntentPrint = 2 }
    public enum PpPrintHandoutOrder { ppPrintHandoutVerticalFirst = 1, ppPrintHandoutHorizontalFirst = 2 }
    /// <summary>
    /// Only the slides output is named here; the interop enum also names handout, notes and outline
    /// outputs.
    /// </summary>
    public enum PpPrintOutputType { ppPrintOutputSlides = 1 }
    public enum PpPrintRangeType { ppPrintAll = 1, ppPrintSelection = 2, ppPrintCurrent = 3, ppPrintSlideRange = 4 }

    public enum PpPasteDataType
    {
        ppPasteDefault = 0, ppPasteBitmap = 1, ppPasteEnhancedMetafile = 2, ppPasteMetafilePicture = 3, ppPasteGIF = 4, ppPasteJPG = 5, ppPastePNG = 6,
        ppPasteText = 7, ppPasteHTML = 8, ppPasteRTF = 9, ppPasteOLEObject = 10, ppPasteShape = 11
    }

    public enum PpColorSchemeIndex
    {
        ppSchemeColorMixed = -2, ppNotSchemeColor = 0, ppBackground = 1, ppForeground = 2, ppShadow = 3, ppTitle = 4, ppFill = 5,
        ppAccent1 = 6, ppAccent2 = 7, ppAccent3 = 8
    }

    public enum PpSoundEffectType { ppSoundEffectsMixed = -2, ppSoundNone = 0, ppSoundStopPrevious = 1, ppSoundFile = 2 }

    public enum MsoAnimEffect
    {
        msoAnimEffectCustom = 0, msoAnimEffectAppear = 1, msoAnimEffectFly = 2, msoAnimEffectBlinds = 3, msoAnimEffectBox = 4,
        msoAnimEffectCheckerboard = 5, msoAnimEffectCircle = 6, msoAnimEffectCrawl = 7, msoAnimEffectDiamond = 8, msoAnimEffectDissolve = 9,
        msoAnimEffectFade = 10, msoAnimEffectFlashOnce = 11, msoAnimEffectPeek = 12, msoAnimEffectPlus = 13, msoAnimEffectRandomBars = 14,
        msoAnimEffectSpiral = 15, msoAnimEffectSplit = 16, msoAnimEffectStretch = 17, msoAnimEffectStrips = 18, msoAnimEffectSwivel = 19,
        msoAnimEffectWedge = 20, msoAnimEffectWheel = 21, msoAnimEffectWipe = 22, msoAnimEffectZoom = 23, msoAnimEffectRandomEffects = 24,
        msoAnimEffectBoomerang = 25, msoAnimEffectBounce = 26, msoAnimEffectColorReveal = 27, msoAnimEffectCredits = 28, msoAnimEffectEaseIn = 29,
        msoAnimEffectFloat = 30, msoAnimEffectGrowAndTurn = 31,
        msoAnimEffectMediaPlay = 83, msoAnimEffectMediaPause = 84, msoAnimEffectMediaStop = 85
    }

    public enum MsoAnimTriggerType
    {
        msoAnimTriggerMixed = -1, msoAnimTriggerNone = 0, msoAnimTriggerOnPageClick = 1, msoAnimTriggerWithPrevious = 2,
        msoAnimTriggerAfterPrevious = 3, msoAnimTriggerOnShapeClick = 4, msoAnimTriggerOnMediaBookmark = 5
    }

    public enum MsoAnimAfterEffect { msoAnimAfterEffectMixed = -1, msoAnimAfterEffectNone = 0, msoAnimAfterEffectDim = 1, msoAnimAfterEffectHide = 2, msoAnimAfterEffectHideOnNextClick = 3 }

    public enum MsoAnimateByLevel
    {
        msoAnimateLevelMixed = -1, msoAnimateLevelNone = 0, msoAnimateTextByAllLevels = 1, msoAnimateTextByFirstLevel = 2,
        msoAnimateTextBySecondLevel = 3, msoAnimateTextByThirdLevel = 4, msoAnimateTextByFourthLevel = 5, msoAnimateTextByFifthLevel = 6
    }

    public enum MsoAnimTextUnitEffect { msoAnimTextUnitEffectMixed = -1, msoAnimTextUnitEffectByParagraph = 0, msoAnimTextUnitEffectByCharacter = 1, msoAnimTextUnitEffectByWord = 2 }

    public enum MsoAnimDirection
    {
        msoAnimDirectionNone = 0, msoAnimDirectionUp = 1, msoAnimDirectionRight = 2, msoAnimDirectionDown = 3, msoAnimDirectionLeft = 4,
        msoAnimDirectionIn = 19, msoAnimDirectionOut = 20
    }

    public enum XlAxisType { xlCategory = 1, xlValue = 2, xlSeriesAxis = 3 }
    public enum XlAxisGroup { xlPrimary = 1, xlSecondary = 2 }
}
