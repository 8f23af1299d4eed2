/*
 * Reads a custom animation XML document and answers questions about one selected slide and one
 * selected sequence within it. One XMLDocReader holds the whole document. Setting SlideIndex walks
 * the nodes that reader yields to pick a slide node. Setting SequanceIndex reparses that slide's
 * outer XML into a separate reader and picks the Nth Sequence element. The per-effect getters then
 * read named child elements of that sequence and return a fixed default when a child is absent, so
 * callers load the file, set SlideIndex, then SequanceIndex, before any getter; several helpers
 * also scan every sequence of the slide by shape ID.
 */
using System;
using System.Linq;
using ZendaVik.Utils.Xml;
using System.Xml;
using System.Text.RegularExpressions;
using System.IO;
using System.Globalization;
using ZendaVik.Utils.GeneralFunctions;
using ZendaVik.PowerFlashPointSdk.PowerPointToXmlConverter.MotionPathCreator;
using ZendaVik.PowerFlashPointSdk.Common;

namespace ZendaVik.PowerFlashPointSdk.PowerPointToXmlConverter
{
    #region CustomAnimDocReaderConst

    /// <summary>
    /// Element names read from each Sequence. IsThisShapeFirstCAEntrance and
    /// IsAnyOneOfParagraphInThisShapeHasCustomAnimation build their regex patterns from literal
    /// "&lt;Shape&gt;" and "&lt;/Sequence&gt;" text, so renaming NodeShape or NodeSequence here
    /// does not change those patterns.
    /// </summary>
    class CustomAnimDocReaderConst
    {
        public const string NodeEffect = "Effect";
        public const string NodeDirection = "Direction";
        public const string NodeTriggerType = "TriggerType";
        public const string NodeShape = "Shape";
        public const string NodeSpeed = "Speed";
        public const string NodeRepeat = "Repeat";
        public const string NodeDelay = "Delay";
        public const string NodeEffectAppliedTo = "EffectAppliedTo";
        public const string NodeEffectName = "EffectName";
        public const string NodeEffectMainGroup = "EffectMainGroup";
        public const string NodeAnimateText = "AnimateText";
        public const string NodeParagraphIndex = "ParagraphIndex";
        public const string NodePauseAnimation = "PauseAnimation";
        public const string NodePublishedCASound = "PublishedCASound";
        public const string NodePublishedMedia = "PublishedMedia";
        public const string NodeDelayBetLetters = "DelayBetLetters";
        public const string NodeSequence = "Sequence";
        public const string NodeAfterAnimation = "AfterAnimation";
        public const string NodeMotionPathData = "MotionPathData";
        public const string NodeAnimEffectTiming  = "g_animEffectTimingFromPubHTM";
    }
    #endregion
 



    /// <summary>
    /// Instances are stateful: getters depend on the last SlideIndex and SequanceIndex assigned,
    /// and two scanning helpers also overwrite the selected sequence node.
    /// </summary>
    public class CustomAnimDocReader
    {
        #region Public functions

        /// <summary>
        /// Starts with no slide selected, because index 0 matches nothing in the 1-based SlideIndex
        /// walk, and with sequence 1. sequanceNode stays null until SequanceIndex is assigned, so
        /// every getter returns its default until then.
        /// </summary>
        public CustomAnimDocReader()
        {   
            this.customAnimXmlDocReader = new XMLDocReader();
            this.slideIndex = 0;
            this.sequanceIndex = 1;
            
        }

        /// <summary>
        /// Returns false without loading when the file does not exist. The slide and sequence
        /// selections are kept either way, so reselect them after loading a new file.
        /// </summary>
        public bool LoadCustomAnimDoc(string xmlFile)
        {
            bool bRet = false;

            if (File.Exists(xmlFile) == true)
            {
                this.customAnimXmlDocReader.LoadDocument(xmlFile);
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// Looks up a sequence by 1-based position without changing the current selection. It
        /// copies the slide's outer XML into a fresh reader and counts the nodes that reader
        /// yields; with sequanceIndex_in = 3 the third node is kept and the loop stops. If the
        /// nodes run out first, the node is null and the default effect 1 is returned.
        /// </summary>
        public int GetEffect(int sequanceIndex_in)
        {
            int ieffect = 1;
            int iseq = 1;
            bool brecFound = false;
            XMLDocReader tempReader = new XMLDocReader();
            XmlNode tempSeqNode = null;

            tempReader.LoadDocumentXML(this.slideNode.OuterXml);

            brecFound = tempReader.FindFirstNode();
            while (brecFound)
            {
                brecFound = tempReader.FindNextNode(ref tempSeqNode);
                if (iseq == sequanceIndex_in)
                    break;
                // Clearing the node here means that when the loop ends without reaching the wanted
                // position, the last node read is not mistaken for a match.
                tempSeqNode = null;
                ++iseq;
            }

            if (tempSeqNode != null)
            {
                XmlNode node = XMLDocReader.GetChildNode(tempSeqNode, CustomAnimDocReaderConst.NodeEffect);
                // There is no try block here, so non-numeric Effect text makes int.Parse throw to
                // the caller.
                if (node != null) ieffect = int.Parse(node.InnerText);
            }
            return ieffect;
        }

        /// <summary>
        /// Reads the same element from the currently selected sequence; returns 1 when no sequence
        /// is selected or the Effect child is missing.
        /// </summary>
        public int GetEffect()
        {
            int ieffect = 1;
            if (this.sequanceNode != null)
            {
                XmlNode node = XMLDocReader.GetChildNode(this.sequanceNode, CustomAnimDocReaderConst.NodeEffect);
                if (node != null) ieffect = int.Parse(node.InnerText);
            }
            return ieffect;
        }

        public int GetDirection()
        {
            // -1 means there is no Direction child; CreateSWFTemplateNameWithPathForThisEffect
            // treats any value not above 0 as having no direction suffix.
            int iDirection = -1;
            if (this.sequanceNode != null)
            {
                XmlNode node = XMLDocReader.GetChildNode(this.sequanceNode, CustomAnimDocReaderConst.NodeDirection);
                if (node != null) iDirection = int.Parse(node.InnerText);
            }
            return iDirection;
        }

        public int GetTriggerType()
        {
            // -1 when no sequence is selected or the TriggerType child is missing; non-numeric
            // text throws.
            int iTriggerType = -1;
            if (this.sequanceNode != null)
            {
                XmlNode node = XMLDocReader.GetChildNode(this.sequanceNode, CustomAnimDocReaderConst.NodeTriggerType);
                if (node != null) iTriggerType = int.Parse(node.InnerText);
            }
            return iTriggerType;
        }

        public int GetShapeID()
        {
            int iShapeID = -1;
            if (this.sequanceNode != null)
            {
                XmlNode node = XMLDocReader.GetChildNode(this.sequanceNode, CustomAnimDocReaderConst.NodeShape);
                if (node != null)
                {
                    // Unparsable Shape text is ignored and reported as -1, the same as a missing
                    // element.
                    try
                    {
                        iShapeID = int.Parse(node.InnerText);
                    }
                    catch
                    { }
                }
            }
            return iShapeID;
        }

        public float GetSpeed()
        {
            // Parsed with the invariant culture, so "2.5" reads as 2.5 on any machine locale; 0
            // when the element is missing or unparsable.
            float Speed = 0.0f;
            try
            {

                if (this.sequanceNode != null)
                {
                    // Example: Speed text "5000" parses to 5000, which the check below turns into
                    // 1, while "1000" is kept as it is.
                    XmlNode node = XMLDocReader.GetChildNode(this.sequanceNode, CustomAnimDocReaderConst.NodeSpeed);
                    if (node != null)
                        Speed = Single.Parse(node.InnerText, CultureInfo.InvariantCulture);

                    // Had to limit the Max Value used to 1000 since fourth motion path effect
                    // was not not running smoothly. This fourth motion path effect was
                    // goes "edge of screen to off screen" with speed set as "5000".
                    // The "Speed" more than 1000 generates unnaturaly fast motion paths. 
                    // Set the value to 1 if more than 1000,

                    if (Speed > 1000)
                        Speed = 1;

                }
            }
            catch
            {
                // The flow will execute here in case of AfterEffects files. For them "Speed" is not used.
            }

            return Speed;
        }

        public int GetPauseAnimation()
        {
            // -1 when the element is missing or Convert.ToInt32 fails, for example on "abc" or a
            // decimal such as "1.5".
            int iPause = -1;
            try
            {
                if (this.sequanceNode != null)
                {
                    XmlNode node = XMLDocReader.GetChildNode(this.sequanceNode, CustomAnimDocReaderConst.NodePauseAnimation);
                    if (node != null)
                        iPause = Convert.ToInt32(node.InnerText, CultureInfo.InvariantCulture);
                }
            }
            catch (System.Exception )
            {
            }
            return iPause;
        }

        public float GetDelay()
        {
            // 0 when the element is missing; parse errors are swallowed and also leave 0.
            float fDelay = 0.0f;
            try
            {
                if (this.sequanceNode != null)
                {
                    XmlNode node = XMLDocReader.GetChildNode(this.sequanceNode, CustomAnimDocReaderConst.NodeDelay);
                    if (node != null)
                        fDelay = Single.Parse(node.InnerText, CultureInfo.InvariantCulture);
                }
            }
            catch
            {
            }
            return fDelay;
        }

        /// <summary>
        /// Writes the new delay into the document held by customAnimXmlDocReader and saves that
        /// document to xmlFile. It reaches the sequence through slideNode's children rather than
        /// through sequanceNode, because sequanceNode belongs to a separate reader's copy, so edits
        /// made through it would not reach the saved file. Returns false when no sequence is
        /// selected, when the chosen child has no Delay element, or when any step throws.
        /// </summary>
        public bool SetAndSaveDelay(float fdelay, string xmlFile)
        {
            bool bSuccess = false;
            try
            {
                if (this.sequanceNode != null)
                {
                    XmlNode slideNode = (XmlNode)this.slideNode.ChildNodes.Item(this.sequanceIndex);
                    XmlNode delayNode = XMLDocReader.GetChildNode(slideNode, CustomAnimDocReaderConst.NodeDelay);

                    if (delayNode != null)
                    {
                        // The invariant culture keeps '.' as the decimal point, matching how
                        // GetDelay parses the value back.
                        delayNode.InnerText = fdelay.ToString(CultureInfo.InvariantCulture);
                        this.customAnimXmlDocReader.SaveDocument(xmlFile);
                        bSuccess = true;
                    }
                }
            }
            catch
            {
                ;
            }
            return bSuccess;
        }

        public float GetAnimEffectTimingFromPubHTM()
        {
            // 0 when no sequence is selected, the element is missing or its text does not parse.
            float fTiming = 0.0f;
            try
            {
                if (this.sequanceNode != null)
                {
                    XmlNode node = XMLDocReader.GetChildNode(this.sequanceNode, CustomAnimDocReaderConst.NodeAnimEffectTiming);
                    if (node != null)
                        fTiming = Single.Parse(node.InnerText, CultureInfo.InvariantCulture);
                }
            }
            catch
            {
            }
            return fTiming;
        }

        public int GetDelayBetweenLetters()
        {
            // 0 when the element is missing or its text does not parse.
            int iDelay = 0;
            try
            {
                if (this.sequanceNode != null)
                {
                    XmlNode node = XMLDocReader.GetChildNode(this.sequanceNode, CustomAnimDocReaderConst.NodeDelayBetLetters);
                    // In files saved under FlexCompile these are in miliseconds.
                    // In file saved by AfterEffects these are in seconds.
                    if (node != null)
                    {
                        // Example: "0.05" is taken as seconds and becomes 50; "50" has no point
                        // and stays 50. The cast truncates, so "0.0015" gives 1.
                        if ((node.InnerText).Contains("."))
                        {
                            iDelay = (int)(Single.Parse(node.InnerText, CultureInfo.InvariantCulture) * 1000);
                        }
                        else
                        {
                            iDelay = (int)Single.Parse(node.InnerText, CultureInfo.InvariantCulture);   
                        }                        
                    }
                }
            }
            catch
            {
            }
            return iDelay;
        }

        public int GetRepeatCount()
        {
            // A missing element gives 0. A present numeric element yields at least 1: "3" stays 3,
            // while "0" or "-2" becomes 1. Unparsable text falls into the catch and leaves 0.
            int iRepeatCount = 0;
            try
            {
                if (this.sequanceNode != null)
                {
                    XmlNode node = XMLDocReader.GetChildNode(this.sequanceNode, CustomAnimDocReaderConst.NodeRepeat);
                    if (node != null)
                    {
                        iRepeatCount = int.Parse(node.InnerText);
                        if (iRepeatCount <= 0)
                            // Per presenter behavior in photo slide show mode,
                            // if "Repeat" tag is not null then animation will play only once regardless of tag vlaue 
                            iRepeatCount = 1;
                    }
                }
            }
            catch
            {
            }
            return iRepeatCount;
        }

        public string GetEffectAppliedTo()
        {
            // Defaults to "Shape" when the element is absent; GetAppearEffectTemplateNameWithPath
            // uses this value as a folder name.
            string szeffect = "Shape";
            if (this.sequanceNode != null)
            {
                XmlNode node = XMLDocReader.GetChildNode(this.sequanceNode, CustomAnimDocReaderConst.NodeEffectAppliedTo);
                if (node != null) szeffect = node.InnerText;
            }
            return szeffect;
        }
        
        public string GetEffectName()
        {
            // Empty string when the element is absent; both the template file name and the motion
            // path template use this name.
            string szEffect = "";

            if (this.sequanceNode != null)
            {
                XmlNode node = XMLDocReader.GetChildNode(this.sequanceNode, CustomAnimDocReaderConst.NodeEffectName);
                if (node != null)
                    szEffect = node.InnerText;
            }
            return szEffect;
        }

        public string GetEffectMainGroup()
        {
            // Empty when the element is absent, which leaves an empty folder segment in the
            // template paths built from it.
            string szEffectMainGroup = "";

            if (this.sequanceNode != null)
            {
                XmlNode node = XMLDocReader.GetChildNode(this.sequanceNode, CustomAnimDocReaderConst.NodeEffectMainGroup);
                if (node != null)
                    szEffectMainGroup = node.InnerText;
            }
            return szEffectMainGroup;
        }

        public string GetMotionPathData()
        {
            // Empty when the element is absent; the text is passed unchanged to the motion path
            // template creator.
            string szData = "";

            if (this.sequanceNode != null)
            {
                XmlNode node = XMLDocReader.GetChildNode(this.sequanceNode, CustomAnimDocReaderConst.NodeMotionPathData);
                if (node != null)
                    szData = node.InnerText;
            }
            return szData;
        }

        /// <summary>
        /// Builds a motion path template XML for the selected sequence and records where the shape
        /// sits before and after the path. The effect name, speed (capped by GetSpeed) and path
        /// data come from the sequence, and position and size come from shpInfo. The output goes
        /// into pFpTempFolder + "Temp\MotionPathTemplates\"; that text is joined directly, so
        /// pFpTempFolder needs a trailing separator. Returns that subfolder, or the unchanged
        /// pFpTempFolder if an exception occurs before it is extended; every exception is
        /// swallowed.
        /// </summary>
        public string CreateMotionPathSWFTemplatesXMLAndReturnOutputFilePath(ShapeInfo shpInfo, float masterSlideHeight, float masterSlideWidth, float frameRate, string pFpTempFolder, string pFpTargetFolder, string outXmlFileName)
        {
            // Creates the motion path template xml that is later used to create motion path swf templates.
            // Reads the motion path effect info of the current sequence and combines it with the entered Shape Info.

            try
            {
                MotionPathTemplateXmlCreator motionPathSWFTempCreator = new MotionPathTemplateXmlCreator();

                string sMtnPathData = this.GetMotionPathData();
                string sMtnPthEffName = this.GetEffectName();
                float fSpeed = this.GetSpeed();

                

                float fShpLgthInPts = shpInfo.Initial_Top;
                float fShpWdthInPts = shpInfo.Initial_Left;
                float fShapeHeight = shpInfo.shapeDimension.height;
                float fShapeWidth = shpInfo.shapeDimension.width;

                    // The creator receives its info first, then writes the XML, and only after
                    // that are the before and after positions read from it.
                    motionPathSWFTempCreator.SetMotionPathInfo(
                        fShpLgthInPts,
                        fShpWdthInPts,
                        fShapeHeight,
                        fShapeWidth,
                        masterSlideHeight,
                        masterSlideWidth,
                        fSpeed,
                        sMtnPthEffName,
                        sMtnPathData,
                        frameRate);

                    motionPathSWFTempCreator.SetTargetFolder(pFpTargetFolder);
                    pFpTempFolder += "Temp\\MotionPathTemplates\\";
                    // CreateDirectory does nothing when the folder already exists, so repeated
                    // calls reuse it.
                    Directory.CreateDirectory(pFpTempFolder);                  
                    // The file name argument is turned into a full path inside the template
                    // folder.
                    outXmlFileName = pFpTempFolder + outXmlFileName;

                    motionPathSWFTempCreator.CreateMotionPathTemplateXML(outXmlFileName);

                    this.shapeCurrentLeft   = shpInfo.shapeDimension.left;
                    this.shapeCurrentTop    = shpInfo.shapeDimension.top;

                    
                    // Both fields start from shpInfo. Only their top and left are then replaced
                    // with the creator's before and after positions; every other member keeps
                    // shpInfo's values.
                    this.shapeInfoBeforeAnimation = shpInfo;
                    this.shapeInfoAfterAnimation = shpInfo;

                    this.shapeInfoBeforeAnimation.shapeDimension.top = motionPathSWFTempCreator.GetShapeTopBeforeAnimation();
                    this.shapeInfoBeforeAnimation.shapeDimension.left = motionPathSWFTempCreator.GetShapeLeftBeforeAnimation();

                    this.shapeInfoAfterAnimation.shapeDimension.top  = motionPathSWFTempCreator.GetShapeTopAfterAnimation();
                    this.shapeInfoAfterAnimation.shapeDimension.left =  motionPathSWFTempCreator.GetShapeLeftAfterAnimation();

            }
            catch
            {
            }

            return pFpTempFolder;
        }


       

        /// <summary>
        /// These return the values recorded by the last
        /// CreateMotionPathSWFTemplatesXMLAndReturnOutputFilePath call that got that far. Before
        /// any such call they hold the field defaults.
        /// </summary>
        public ShapeInfo GetShapeInfoBeforeMotionPathEfect()
        {
            return this.shapeInfoBeforeAnimation;
        }
        public ShapeInfo GetShapeInfoAfterMotionPathEfect()
        {
            return this.shapeInfoAfterAnimation;
        }


        public int GetAnimateText()
        {
            // 0 when the AnimateText element is absent; non-numeric text throws.
            int iAnimateText = 0;
            if (this.sequanceNode != null)
            {
                XmlNode node = XMLDocReader.GetChildNode(this.sequanceNode, CustomAnimDocReaderConst.NodeAnimateText);
                if (node != null) iAnimateText = int.Parse(node.InnerText);
            }
            return iAnimateText;
        }

        /// <summary>
        /// Finds the AnimateText value of the sequence that targets both the given shape ID and the
        /// given paragraph index, or returns -1 if none does. Sequences are scanned from last to
        /// first and the first hit is returned, so the match latest in the slide wins. Example:
        /// (shape 5, paragraph 0, AnimateText 1) followed by (shape 5, paragraph 0, AnimateText 2)
        /// gives 2 for the arguments (5, 0).
        /// </summary>
        public int GetAnimateTextFromParagraphIndexAndShapeID(int iShapeID_in, int iParagraphIndex_in)
        {
            XMLDocReader tempReader = new XMLDocReader();
            XmlNode tempSeqNode = null;
            int iSeq = 1;
            int iAnimateTextVal = -1;

            if (this.slideNode != null)
            {
                tempReader.LoadDocumentXML(this.slideNode.OuterXml);

                XmlNodeList nodeList = tempReader.xmlDocumentObject.GetElementsByTagName(CustomAnimDocReaderConst.NodeSequence);
                // Side effect: the selected sequence node is replaced by the node at the same
                // position in this fresh copy, so later getters read from the copy.
                this.sequanceNode = (XmlNode)nodeList.Item(this.sequanceIndex - 1);

                if (nodeList != null)
                {
                    tempReader.FindFirstNode();
                    
                    // Starting from the count and pre-decrementing makes the indexes run from
                    // Count-1 down to 0.
                    iSeq = nodeList.Count;    
                    while (iSeq > 0)
                    {
                        tempSeqNode = nodeList[--iSeq];

                        XmlNode tempNode_ShapeID = XMLDocReader.GetChildNode(tempSeqNode, CustomAnimDocReaderConst.NodeShape);
                        XmlNode tempNode_AnimateText = XMLDocReader.GetChildNode(tempSeqNode, CustomAnimDocReaderConst.NodeAnimateText);
                        XmlNode tempNode_ParagraphIndex = XMLDocReader.GetChildNode(tempSeqNode, CustomAnimDocReaderConst.NodeParagraphIndex);

                        // All three children must exist before any text is parsed, so a sequence
                        // lacking one is skipped. Non-numeric ShapeID or ParagraphIndex text still
                        // throws.
                        if (tempNode_ShapeID != null && 
                            tempNode_AnimateText != null && 
                            tempNode_ParagraphIndex != null &&
                            iShapeID_in == int.Parse(tempNode_ShapeID.InnerText) && 
                            iParagraphIndex_in == int.Parse(tempNode_ParagraphIndex.InnerText))
                        {
                            iAnimateTextVal = int.Parse(tempNode_AnimateText.InnerText);
                            
                            break;
                        }
                    }
                }
            }
            return iAnimateTextVal;
        }


        /// <summary>
        /// Returns true if any sequence on the slide targets this shape with AnimateText 1 or 2;
        /// scan order does not change the result, since the first hit returns. Like the method
        /// above, it also resets the selected sequence node.
        /// </summary>
        public bool DoesThisShapeContainsLetterByLetterOrWordByWordCustomAnimation(int iShapeID_in)
        {
            XMLDocReader tempReader = new XMLDocReader();
            XmlNode tempSeqNode = null;
            int iSeq = 1;
            int iAnimateTextVal = -1;

            if (this.slideNode != null)
            {
                tempReader.LoadDocumentXML(this.slideNode.OuterXml);

                XmlNodeList nodeList = tempReader.xmlDocumentObject.GetElementsByTagName(CustomAnimDocReaderConst.NodeSequence);
                this.sequanceNode = (XmlNode)nodeList.Item(this.sequanceIndex - 1);

                if (nodeList != null)
                {
                    tempReader.FindFirstNode();

                    iSeq = nodeList.Count;
                    while (iSeq > 0)
                    {
                        tempSeqNode = nodeList[--iSeq];

                        XmlNode tempNode_ShapeID = XMLDocReader.GetChildNode(tempSeqNode, CustomAnimDocReaderConst.NodeShape);
                        XmlNode tempNode_AnimateText = XMLDocReader.GetChildNode(tempSeqNode, CustomAnimDocReaderConst.NodeAnimateText);
                      

                        if (tempNode_ShapeID != null &&
                            tempNode_AnimateText != null)
                        {
                            // AnimateText is parsed before the shape ID is compared, so
                            // non-numeric AnimateText in any sequence that has both children
                            // throws, even in a sequence for another shape.
                            iAnimateTextVal = int.Parse(tempNode_AnimateText.InnerText);

                            // Empty ShapeID text is skipped here instead of reaching int.Parse.
                            if (tempNode_ShapeID.InnerText.Length > 0 && iShapeID_in == int.Parse(tempNode_ShapeID.InnerText))
                            {
                                if (iAnimateTextVal == 1 ||
                                    iAnimateTextVal == 2)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        public int GetAfterAnimation()
        {
            // 0 when the element is missing or empty; only non-empty text is parsed.
            int iAfterAnimation = 0;
            if (this.sequanceNode != null)
            {
                XmlNode node = XMLDocReader.GetChildNode(this.sequanceNode, CustomAnimDocReaderConst.NodeAfterAnimation);
                if (node != null)
                {
                    if (node.InnerText != null && node.InnerText != "")
                    {
                        iAfterAnimation = int.Parse(node.InnerText);
                    }
                }
            }
            return iAfterAnimation;
        }

        public int GetParagraphIndex()
        {
            // 0 when the ParagraphIndex element is absent.
            int iParagraphIndex = 0;
            if (this.sequanceNode != null)
            {
                XmlNode node = XMLDocReader.GetChildNode(this.sequanceNode, CustomAnimDocReaderConst.NodeParagraphIndex);
                if (node != null) iParagraphIndex = int.Parse(node.InnerText);
            }
            return iParagraphIndex;
        }

        /// <summary>
        /// Selects a slide by 1-based position: the setter walks the nodes the document reader
        /// yields and keeps the one at that position in slideNode. The index is stored even when
        /// nothing matches, for example 0 or a value past the last slide, and slideNode then keeps
        /// its previous value. The selected sequence node is not refreshed, so set SequanceIndex
        /// afterwards or the getters keep reading the old slide's sequence.
        /// </summary>
        public int SlideIndex
        {
            get
            {
                return this.slideIndex;
            }
            set
            {
                this.slideIndex = value;
                bool bFound = this.customAnimXmlDocReader.FindFirstNode();

                XmlNode node = null;
                int iIndex = 1;
                
                while (bFound)
                {
                    bFound = this.customAnimXmlDocReader.FindNextNode(ref node);
                    
                    if (iIndex == this.slideIndex)
                    {
                        this.slideNode = node;
                        break;
                    }
                    iIndex++;
                }
            }
        }

        /// <summary>
        /// 1-based position of a Sequence element within the selected slide; value 2 selects
        /// nodeList.Item(1), the second Sequence in document order. With no slide selected the
        /// assignment is ignored entirely. A value past the last sequence makes XmlNodeList.Item
        /// return null, so the getters fall back to their defaults.
        /// </summary>
        public int SequanceIndex
        {
            get
            {
                return this.sequanceIndex;
            }
            set
            {
                XMLDocReader tempReader = new XMLDocReader();  
                if (this.slideNode != null)
                {
                    this.sequanceIndex = value;

                    tempReader.LoadDocumentXML(this.slideNode.OuterXml);
                    XmlNodeList nodeList = tempReader.xmlDocumentObject.GetElementsByTagName(CustomAnimDocReaderConst.NodeSequence);
                    sequanceNode = (XmlNode)nodeList.Item(this.sequanceIndex - 1);                    
                }
            }
        }

        /// <summary>
        /// Counts Sequence elements at any depth under the slide; 0 when no slide is selected.
        /// </summary>
        public int GetSequanceCount()
        {
            int iCount = 0;
            XMLDocReader tempReader = new XMLDocReader();
            if (this.slideNode != null)
            {
                tempReader.LoadDocumentXML(this.slideNode.OuterXml);
                XmlNodeList nodeList = tempReader.xmlDocumentObject.GetElementsByTagName(CustomAnimDocReaderConst.NodeSequence);
                iCount = nodeList.Count;
            }
            return iCount;
        }


        public string GetPublishedSoundFileName()
        {
            // Empty string when the element is absent; GetPublishedMediaFileName below behaves the
            // same way.
            string szPublishedSoundFile = "";
            if (this.sequanceNode != null)
            {
                XmlNode node = XMLDocReader.GetChildNode(this.sequanceNode, CustomAnimDocReaderConst.NodePublishedCASound);
                if (node != null) szPublishedSoundFile = node.InnerText;
            }
            return szPublishedSoundFile;
        }

        public string GetPublishedMediaFileName()
        {
            string szPublishedMediaFile = "";
            if (this.sequanceNode != null)
            {
                XmlNode node = XMLDocReader.GetChildNode(this.sequanceNode, CustomAnimDocReaderConst.NodePublishedMedia);
                if (node != null) szPublishedMediaFile = node.InnerText;
            }
            return szPublishedMediaFile;
        }

        /// <summary>
        /// Builds install\Templates\Shape\&lt;main group&gt;\&lt;name&gt;&lt;direction&gt;.swf. The
        /// direction number is added only when GetDirection is above 0 and the effect name is not
        /// "spin" in any letter case. Example: name "Fly", direction 3 and group "Entrance" give
        /// ...\Templates\Shape\Entrance\Fly3.swf, while "Spin" with direction 2 gives ...\Spin.swf.
        /// Any exception yields an empty string.
        /// </summary>
        public string CreateSWFTemplateNameWithPathForThisEffect(string installFolderPath)
        {
            string szName = "";
            

            try
            {
                GeneralFunctions.AppendSlashIfNecessary(ref installFolderPath);

                if (this.GetDirection() > 0)
                {
                    string szTempName = this.GetEffectName();
                    if (szTempName.ToLower() != "spin")
                    {
                        szTempName = szTempName + this.GetDirection();
                    }

                    szTempName += ".swf";

                    szName = installFolderPath + "Templates\\Shape\\" + GetEffectMainGroup() + "\\" + szTempName;
                }

                else
                {
                    szName = installFolderPath + "Templates\\Shape\\" + GetEffectMainGroup() + "\\" + this.GetEffectName() + ".swf";
                }
            }
            catch
            {
                ;
            }

            return szName;
        }

        
        /// <summary>
        /// Unlike the shape template path, the folder here comes from GetEffectAppliedTo, so "Text"
        /// gives install\Templates\Text\Entrance\Appear.swf. This method has no exception handling.
        /// </summary>
        public string GetAppearEffectTemplateNameWithPath(string installFolderPath) 
        {
            string szName = "";
            GeneralFunctions.AppendSlashIfNecessary(ref installFolderPath);
            szName = installFolderPath + "Templates\\" + 
                this.GetEffectAppliedTo() + "\\" +
                "Entrance\\Appear.swf";


            return szName;
        }


        /// <summary>
        /// Decides from the first sequence for this shape, in document order, that has an
        /// EffectMainGroup, and returns true only if that group is "Entrance". When
        /// checkEffectAppliedToShape is set, sequences whose EffectAppliedTo is not "Shape" are
        /// skipped first. Example: a Text entrance followed by a Shape emphasis gives false when
        /// checking and true when not. slideNode must already be selected.
        /// </summary>
        public bool IsThisShapeFirstCAEntrance(string sShapeID, bool checkEffectAppliedToShape)
        {
            bool bFound = false;
            Match matchPattern;

            // The lazy match runs from the <Shape> tag to the nearest </Sequence>, and [^~]
            // accepts any character except '~', newlines included. Only the elements after <Shape>
            // inside that sequence are captured.
            string szXmlPattern =
                "<Shape>" + sShapeID +
                "[^~]+?</Sequence>";
            Regex r = new Regex(szXmlPattern);

            for (matchPattern = r.Match(this.slideNode.OuterXml); matchPattern.Success;
                       matchPattern = matchPattern.NextMatch())
            {
                /* 
                The first custom animation could be for text also which might create confusion.
                So we are looking for custom animation where text effect is "shape".
                 */
                string szTempXml = "<Sequence>" + matchPattern.Value;

                // The captured text, with a <Sequence> opening tag put in front, parses as a
                // single element.
                XMLDocReader xmlReader = new XMLDocReader();
                xmlReader.LoadDocumentXML(szTempXml);

                /*     
                * Enhanced sample 53 did not work for presenter, so changed 
                * the xpath query to the simple XMLNode query.
                */

                XmlNode xnTemp = xmlReader.GetNode(CustomAnimDocReaderConst.NodeEffectMainGroup);
                // A match without EffectMainGroup is ignored and the next match is tried.
                if (xnTemp != null)
                {
                    string sEffectGroup = xnTemp.InnerText;
                    xnTemp = xmlReader.GetNode(CustomAnimDocReaderConst.NodeEffectAppliedTo);
                    string sTargetEffect = xnTemp.InnerText;

                    // Either branch stops at the first sequence it considers; only the
                    // EffectAppliedTo filter differs.
                    if (checkEffectAppliedToShape)
                    {
                        if (sTargetEffect != "Shape")
                            continue;

                        if (sEffectGroup == "Entrance")
                        {
                            bFound = true;
                            break;
                        }
                        else
                        {
                            break;
                        }

                    }
                    else
                    {
                        if (sEffectGroup == "Entrance")
                        {
                            bFound = true;
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }
                }        
            }
            

            return bFound;
        }

        /// <summary>
        /// Returns true if any sequence for this shape has EffectAppliedTo equal to "Text". The
        /// '&lt;' right after the ID makes the pattern match the whole ID: "4" finds
        /// &lt;Shape&gt;4&lt;/Shape&gt; but not &lt;Shape&gt;42&lt;/Shape&gt;.
        /// </summary>
        public bool IsAnyOneOfParagraphInThisShapeHasCustomAnimation(string sShapeID)
        {
            bool bFound = false;
            Match matchPattern;

            string szXmlPattern =
                "<Shape>" + sShapeID +
                "<[^~]+?</Sequence>";
            Regex r = new Regex(szXmlPattern);

            for (matchPattern = r.Match(this.slideNode.OuterXml); matchPattern.Success;
                       matchPattern = matchPattern.NextMatch())
            {
                /* 
                The first custom animation could be for text also which might create confusion.
                So we are looking for custom animation where text effect is "shape".
                 */
                string szTempXml = "<Sequence>" + matchPattern.Value;

                XMLDocReader xmlReader = new XMLDocReader();
                xmlReader.LoadDocumentXML(szTempXml);

                /*     
                * Enhanced sample 53 did not work for presenter, so changed 
                * the xpath query to the simple XMLNode query.
                */

                XmlNode xnTemp = xmlReader.GetNode(CustomAnimDocReaderConst.NodeEffectAppliedTo);
                if (xnTemp != null)
                {

                    if (xnTemp.InnerText == "Text")
                    {
                        bFound = true;
                        break;
                    }
                }
            }
            return bFound;
        }

        #endregion

        #region Private Member variables

        /// <summary>
        /// Holds the whole loaded document; slideNode is taken from the nodes this reader yields.
        /// </summary>
        private XMLDocReader customAnimXmlDocReader;
        private XmlNode slideNode;
        /// <summary>
        /// Points into a separate copy parsed from slideNode's outer XML, not into
        /// customAnimXmlDocReader's document.
        /// </summary>
        private XmlNode sequanceNode;
        private int slideIndex;
        /// <summary>
        /// 1-based; starts at 1 in the constructor.
        /// </summary>
        private int sequanceIndex;
        /// <summary>
        /// Set by CreateMotionPathSWFTemplatesXMLAndReturnOutputFilePath and returned by the two
        /// GetShapeInfo methods.
        /// </summary>
        public ShapeInfo shapeInfoBeforeAnimation;
        public ShapeInfo shapeInfoAfterAnimation;

        /// <summary>
        /// The shape's left and top as given in the ShapeInfo passed to the motion path method.
        /// </summary>
        public int shapeCurrentLeft;
        public int shapeCurrentTop;

        #endregion Private Member variables


    }
}
