/*
 * Reads a custom-animation XML file and answers questions about one slide and one animation
 * sequence at a time. Callers load the file, pick a slide with SlideIndex, pick a sequence with
 * SequanceIndex, and then call the getters. Each getter reads one named child element of the
 * selected sequence and returns a fixed default when there is no sequence or no such element.
 * Slide-wide queries reparse the selected slide's XML and scan all its Sequence elements, or run a
 * regex over its text. The class also builds SWF template paths, drives the motion path template
 * creator and keeps shape positions from before and after a motion path.
 */
using System;
using MotionPathTemplateXMLCreator = ZendaVik.PowerFlashPointSdk.PowerPointToXmlConverter.MotionPathCreator.MotionPathTemplateXmlCreator;
using ZendaVik.Utils.XML;
using ZendaVik.Utils.GeneralFunctions;
using System.Xml;
using System.IO;
using System.Globalization;
namespace ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter
{
    public class CustomAnimDocReader
    {
        /// <summary>
        /// Holds the loaded document; SlideIndex walks it to find slideNode, and SetAndSaveDelay
        /// saves it back to disk.
        /// </summary>
        XMLDocReader customAnimXmlDocReader;
        /// <summary>
        /// slideNode is set only by the SlideIndex setter. sequanceNode is set by the SequanceIndex
        /// setter and also, as a side effect, by the two shape scans further down; every
        /// per-sequence getter reads it.
        /// </summary>
        XmlNode slideNode, sequanceNode ;
        /// <summary>
        /// Both indexes are 1-based.
        /// </summary>
        int slideIndex, sequanceIndex;
        /// <summary>
        /// Filled by CreateMotionPathSWFTemplatesXMLAndReturnOutputFilePath; until it runs, these
        /// keep their default values.
        /// </summary>
        public ShapeInfo shapeInfoBeforeAnimation;
        public ShapeInfo shapeInfoAfterAnimation;
        public int shapeCurrentLeft;
        public int shapeCurrentTop;

        public CustomAnimDocReader()
        {
            customAnimXmlDocReader = new XMLDocReader();
            // sequanceIndex starts at 1, but sequanceNode stays null until the SequanceIndex
            // setter runs, so getters return their defaults until then.
            this.slideIndex = 0;
            this.sequanceIndex = 1;
        }

        /// <summary>
        /// The result shows only whether the file existed; it is true once LoadDocument has been
        /// called, whatever that call did.
        /// </summary>
        public bool LoadCustomAnimDoc(string xmlFile)
        {
            bool status = false;
            if (File.Exists(xmlFile) == true)
            {
                customAnimXmlDocReader.LoadDocument(xmlFile);
                status = true;
            }
            return status;

        }

        /// <summary>
        /// Counts FindNextNode calls on a parsed copy of the slide XML and keeps the node returned
        /// on call number sequanceIndex_in. On every other pass nodeLocal is cleared. If the walk
        /// ends first, no node is kept and the default of 1 is returned.
        /// </summary>
        public int GetEffect(int sequanceIndex_in)
        {
            int retVal = 1;
            int seqCount = 1;
            bool flag;
            XMLDocReader xmlDocReaderLocal = new XMLDocReader();
            XmlNode nodeLocal = null;
            xmlDocReaderLocal.LoadDocumentXML(this.slideNode.OuterXml);
            flag = xmlDocReaderLocal.FindFirstNode();
            while (flag == true)
            {
                flag = xmlDocReaderLocal.FindNextNode(ref nodeLocal);
                if (seqCount == sequanceIndex_in)
                {
                    break;
                }
                nodeLocal = null;
                seqCount++;
            }
            if (nodeLocal != null)
            {
                XmlNode nodeEffect = XMLDocReader.GetChildNode (nodeLocal, "Effect");
                if (nodeEffect != null)
                {
                    // int.Parse is not guarded here, so non-numeric Effect text throws to the
                    // caller.
                    retVal = int.Parse(nodeEffect.InnerText);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Same default (1) as the indexed overload, but reads the sequence already selected
        /// through SequanceIndex.
        /// </summary>
        public int GetEffect()
        {
            int retVal = 1;
            if (this.sequanceNode != null)
            {
                XmlNode nodeEffect = XMLDocReader.GetChildNode(this.sequanceNode, "Effect");
                if (nodeEffect != null)
                {
                    retVal = int.Parse(nodeEffect.InnerText);
                }
            }
            return retVal;
        }

        /// <summary>
        /// -1 means no sequence or no Direction element; CreateSWFTemplateNameWithPathForThisEffect
        /// treats any value of 0 or less as having no direction.
        /// </summary>
        public int GetDirection()
        {
            int iRetVal = -1;
            if (this.sequanceNode != null)
            {
                XmlNode nodeEffect = XMLDocReader.GetChildNode(this.sequanceNode, "Direction");
                if (nodeEffect != null)
                {
                    iRetVal = int.Parse(nodeEffect.InnerText);
                }
            }
            return iRetVal;
        }

        public int GetTriggerType()
        {
            int iRetVal = -1;
            if (this.sequanceNode != null)
            {
                XmlNode nodeEffect = XMLDocReader.GetChildNode(this.sequanceNode, "TriggerType");
                if (nodeEffect != null)
                {
                    iRetVal = int.Parse(nodeEffect.InnerText);
                }
            }
            return iRetVal;
        }

        public int GetShapeID()
        {
            int iRetVal = -1;
            if (this.sequanceNode != null)
            {
                XmlNode nodeEffect = XMLDocReader.GetChildNode(this.sequanceNode, "Shape");
                if (nodeEffect != null)
                {
                   // Unlike the neighbouring integer getters, a parse failure here is swallowed,
                   // so empty or non-numeric Shape text gives -1.
                   try
                    {
                      iRetVal = int.Parse(nodeEffect.InnerText);
                    }
                    catch { }
                }
            }
            return iRetVal;
        }
        /// <summary>
        /// Returns 0 when the element is missing or the text fails to parse, because the exception
        /// skips the assignment.
        /// </summary>
        public float GetSpeed()
        {
            float iRetVal = 0;
            try
            {
                if (this.sequanceNode != null)
                {
                    XmlNode nodeEffect = XMLDocReader.GetChildNode(this.sequanceNode, "Speed");
                    if (nodeEffect != null)
                    {
                        iRetVal = float.Parse(nodeEffect.InnerText, CultureInfo.InvariantCulture);
                        // Example: "2.5" gives 2.5, but "1500" gives 1.
                        if (iRetVal > 1000) // this will be true incase of very high speed
                            iRetVal = 1;    // then return 1.
                    }
                }
            }
            catch { }
            return iRetVal;
        }
        /// <summary>
        /// Any conversion failure is swallowed and gives -1, the same as a missing element.
        /// </summary>
        public int GetPauseAnimation()
        {
            int iRetVal = -1;
            try
            {
                if (this.sequanceNode != null)
                {
                    XmlNode nodeEffect = XMLDocReader.GetChildNode(this.sequanceNode, "PauseAnimation");
                    if (nodeEffect != null)
                    {
                        iRetVal = Convert.ToInt32(nodeEffect.InnerText, CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (Exception) { }
            return iRetVal;
        }

        /// <summary>
        /// Returns 0 on a missing element or a parse failure; the text is parsed with the invariant
        /// culture, so "0.5" is read the same way on every machine locale.
        /// </summary>
        public float GetDelay()
        {
            float iRetVal = 0;
            try
            {
                if (this.sequanceNode != null)
                {
                    XmlNode nodeEffect = XMLDocReader.GetChildNode(this.sequanceNode, "Delay");
                    if (nodeEffect != null)
                    {
                        iRetVal = float.Parse(nodeEffect.InnerText, CultureInfo.InvariantCulture);
                    }
                }
            }
            catch { }
            return iRetVal;
        }
        /// <summary>
        /// Returns true only when a Delay element was found, rewritten and the document saved; any
        /// exception gives false. It goes through slideNode, not sequanceNode, so that the change
        /// lands in the document held by customAnimXmlDocReader, which is the one SaveDocument
        /// writes.
        /// </summary>
        public bool SetAndSaveDelay(float fdelay, string xmlFile)
        {
            bool status = false;
            try
            {
                if (this.sequanceNode != null)
                {
                    // ChildNodes.Item counts every child of slideNode from zero, so this uses
                    // sequanceIndex directly rather than sequanceIndex - 1 as the SequanceIndex
                    // setter does.
                    XmlNode nodeEffect = this.slideNode.ChildNodes.Item(sequanceIndex);
                    XmlNode nodeDelay = XMLDocReader.GetChildNode(nodeEffect, "Delay");
                    if (nodeDelay != null)
                    {
                        nodeDelay.InnerText = fdelay.ToString(CultureInfo.InvariantCulture);
                        this.customAnimXmlDocReader.SaveDocument(xmlFile);
                        status = true;
                    }
                }
            }
            catch { }
            return status;
        }

        /// <summary>
        /// Returns 0 when there is no sequence, no such element or unparseable text.
        /// </summary>
        public float GetAnimEffectTimingFromPubHTM()// g_animEffectTimingFromPubHTM
        {
            float fRetVal = 0;
            try
            {
                if (this.sequanceNode != null)
                {
                    XmlNode nodeEffect = XMLDocReader.GetChildNode(this.sequanceNode, "g_animEffectTimingFromPubHTM");
                    if (nodeEffect != null)
                    {
                        fRetVal = float.Parse(nodeEffect.InnerText, CultureInfo.InvariantCulture);
                    }
                }
            }
            catch { }
            return fRetVal;
        }

        /// <summary>
        /// Text with a decimal point is read as seconds and scaled to milliseconds, and text
        /// without one is taken as milliseconds already. Example: "0.05" becomes 50, "1.5" becomes
        /// 1500 and "50" stays 50. The cast truncates, so "0.0333" gives 33.
        /// </summary>
        public int GetDelayBetweenLetters()
        {
            int iRetVal = 0;
            try
            {
                if (this.sequanceNode != null)
                {
                    XmlNode nodeEffect = XMLDocReader.GetChildNode(this.sequanceNode, "DelayBetLetters");
                    if (nodeEffect != null)
                    {
                        if (nodeEffect.InnerText.Contains("."))
                        {
                            iRetVal = (int)(float.Parse(nodeEffect.InnerText, CultureInfo.InvariantCulture) * 1000);
                        }
                        else
                        {
                            iRetVal = (int)float.Parse(nodeEffect.InnerText, CultureInfo.InvariantCulture);
                        }
                    }
                }
            }
            catch { }
            return iRetVal;
        }

        /// <summary>
        /// A missing element or a parse failure gives 0, while a present value of 0 or less becomes
        /// 1. Example: "-3" gives 1 and "4" gives 4.
        /// </summary>
        public int GetRepeatCount()
        {
            int iRetVal = 0;
            try
            {
                if (this.sequanceNode != null)
                {
                    XmlNode nodeEffect = XMLDocReader.GetChildNode(this.sequanceNode, "Repeat");
                    if (nodeEffect != null)
                    {
                        iRetVal = int.Parse(nodeEffect.InnerText);
                        if (iRetVal <= 0)
                        {
                            iRetVal = 1;
                        }
                    }
                }
            }
            catch { }
            return iRetVal;
        }

        /// <summary>
        /// Defaults to "Shape" so that GetAppearEffectTemplateNameWithPath still builds a path when
        /// the element is absent.
        /// </summary>
        public string GetEffectAppliedTo()
        {
            string strRetVal = "Shape";
            if (this.sequanceNode != null)
            {
                XmlNode nodeEffect = XMLDocReader.GetChildNode(this.sequanceNode, "EffectAppliedTo");
                if (nodeEffect != null)
                {
                    strRetVal = nodeEffect.InnerText;
                }
            }
            return strRetVal;
        }
        public string GetEffectName()
        {
            string strRetVal = "";
            if (this.sequanceNode != null)
            {
                XmlNode nodeEffect = XMLDocReader.GetChildNode(this.sequanceNode, "EffectName");
                if (nodeEffect != null)
                {
                    strRetVal = nodeEffect.InnerText;
                }
            }
            return strRetVal;
        }
        public string GetEffectMainGroup()
        {
            string strRetVal = "";
            if (this.sequanceNode != null)
            {
                XmlNode nodeEffect = XMLDocReader.GetChildNode(this.sequanceNode, "EffectMainGroup");
                if (nodeEffect != null)
                {
                    strRetVal = nodeEffect.InnerText;
                }
            }
            return strRetVal;
        }
        public string GetMotionPathData()
        {
            string strRetVal = "";
            if (this.sequanceNode != null)
            {
                XmlNode nodeEffect = XMLDocReader.GetChildNode(this.sequanceNode, "MotionPathData");
                if (nodeEffect != null)
                {
                    strRetVal = nodeEffect.InnerText;
                }
            }
            return strRetVal;
        }

        /// <summary>
        /// Reads motion path data, effect name and speed from the selected sequence and combines
        /// them with the shape's initial position and size to write a template XML. The file goes
        /// to &lt;pFpTempFolder&gt;/Temp/MotionPathTemplates/, and that folder path is what the
        /// method returns, not the file path. Exceptions are swallowed: if one occurs before the
        /// folder is built, the caller gets back the temp folder it passed in.
        /// </summary>
        public string CreateMotionPathSWFTemplatesXMLAndReturnOutputFilePath(ShapeInfo shpInfo,
						float masterSlideHeight, float masterSlideWidth, float frameRate,
						string pFpTempFolder, string pFpTargetFolder, string outXmlFileName)
        {
            try
            {
                MotionPathTemplateXMLCreator mpt = new MotionPathTemplateXMLCreator();
                string motionPathData = this.GetMotionPathData();
                string effectName = this.GetEffectName();
                float speed = this.GetSpeed();

                float shapeInitialTop = shpInfo.Initial_Top;
                float shapeInitialLeft = shpInfo.Initial_Left;
                float shapeHeight = shpInfo.shapeDimension.height;
                float shapeWidth = shpInfo.shapeDimension.width;
                mpt.SetMotionPathInfo(shapeInitialTop,shapeInitialLeft,shapeHeight, shapeWidth,
								masterSlideHeight, masterSlideWidth,speed,effectName,motionPathData , frameRate);
                mpt.SetTargetFolder(pFpTargetFolder);
                // The trailing separator matters because the file name is joined by plain string
                // concatenation two lines below.
                pFpTempFolder = Path.Combine(pFpTempFolder, "Temp", "MotionPathTemplates") + Path.DirectorySeparatorChar;
                // CreateDirectory does nothing if the folder already exists, so repeated calls are
                // harmless.
                Directory.CreateDirectory(pFpTempFolder);
                outXmlFileName = pFpTempFolder + outXmlFileName;
                mpt.CreateMotionPathTemplateXML(outXmlFileName);
                // The current position is read from shpInfo before the fields below overwrite its
                // top and left.
                this.shapeCurrentLeft = shpInfo.shapeDimension.left;
                this.shapeCurrentTop = shpInfo.shapeDimension.top;
                this.shapeInfoBeforeAnimation = shpInfo;
                this.shapeInfoAfterAnimation = shpInfo;
                // The before/after positions come from the template creator, which computes them
                // from the path data given to SetMotionPathInfo.
                this.shapeInfoBeforeAnimation.shapeDimension.top = mpt.GetShapeTopBeforeAnimation();
                this.shapeInfoBeforeAnimation.shapeDimension.left = mpt.GetShapeLeftBeforeAnimation();
                this.shapeInfoAfterAnimation.shapeDimension.top = mpt.GetShapeTopAfterAnimation();
                this.shapeInfoAfterAnimation.shapeDimension.left = mpt.GetShapeLeftAfterAnimation();

            }
            catch { }

            return pFpTempFolder;
        }
        /// <summary>
        /// Returns null or the previous result unless
        /// CreateMotionPathSWFTemplatesXMLAndReturnOutputFilePath has run for the current shape.
        /// </summary>
        public ShapeInfo GetShapeInfoBeforeMotionPathEfect()
        {
            return this.shapeInfoBeforeAnimation;
        }
        public ShapeInfo GetShapeInfoAfterMotionPathEfect()
        {
            return this.shapeInfoAfterAnimation;
        }


        /// <summary>
        /// int.Parse is unguarded here; a missing element gives 0.
        /// </summary>
        public int GetAnimateText()
        {
            int iRetVal = 0;
            if (this.sequanceNode != null)
            {
                XmlNode nodeEffect = XMLDocReader.GetChildNode(this.sequanceNode, "AnimateText");
                if (nodeEffect != null)
                {
                    iRetVal = int.Parse(nodeEffect.InnerText);
                }
            }
            return iRetVal;
        }

        /// <summary>
        /// Scans the slide's Sequence elements from last to first and returns AnimateText from the
        /// first one whose Shape and ParagraphIndex both match. That makes it the last match in
        /// document order. Sequences missing any of the three elements are skipped, and -1 means
        /// none matched.
        /// </summary>
        public int GetAnimateTextFromParagraphIndexAndShapeID(int iShapeID_in, int iParagraphIndex_in)
        {
            XMLDocReader xmlDocReaderLocal = new XMLDocReader();
            XmlNode slideNodeLocal = null;
            int seqCount = 1;
            int iAnimateText = -1;
            if (this.slideNode != null)
            {
                xmlDocReaderLocal.LoadDocumentXML(this.slideNode.OuterXml);
                XmlNodeList lstSequance = xmlDocReaderLocal.xmlDocumentObject.GetElementsByTagName("Sequence");
                // This also moves the current sequence: sequanceNode is set again from the freshly
                // parsed slide copy, so later getters read from that copy.
                this.sequanceNode = lstSequance.Item(this.sequanceIndex - 1);
                if (lstSequance != null)
                {
                    xmlDocReaderLocal.FindFirstNode();
                    seqCount = lstSequance.Count;
                    while (seqCount > 0)
                    {
                        // The pre-decrement turns the count into a zero-based index, so a list of
                        // 3 visits items 2, 1 and 0.
                        slideNodeLocal = lstSequance[--seqCount];
                        XmlNode nodeShape = XMLDocReader.GetChildNode(slideNodeLocal, "Shape");
                        XmlNode nodeAnimateText = XMLDocReader.GetChildNode(slideNodeLocal, "AnimateText");
                        XmlNode nodeParaIndex = XMLDocReader.GetChildNode(slideNodeLocal, "ParagraphIndex");
                        if (nodeShape != null && nodeAnimateText != null && nodeParaIndex != null)
                        {
                            if (iShapeID_in == int.Parse(nodeShape.InnerText)
                                && iParagraphIndex_in == int.Parse(nodeParaIndex.InnerText))
                            {
                                iAnimateText = int.Parse(nodeAnimateText.InnerText);
                                break;
                            }
                        }
                    }
                }

            }
            return iAnimateText;

        }

        /// <summary>
        /// Returns true as soon as any Sequence for the shape has AnimateText 1 or 2. The scan
        /// order therefore does not change the result, and false means none did.
        /// </summary>
        public bool DoesThisShapeContainsLetterByLetterOrWordByWordCustomAnimation(int iShapeID_in)
        {
            XMLDocReader xmlDocReaderLocal = new XMLDocReader();
            XmlNode slideNodeLocal = null;
            int seqCount = 1;
            int iAnimateText = -1;
            if (this.slideNode != null)
            {
                xmlDocReaderLocal.LoadDocumentXML(this.slideNode.OuterXml);
                XmlNodeList lstSequance = xmlDocReaderLocal.xmlDocumentObject.GetElementsByTagName("Sequence");
                // As in GetAnimateTextFromParagraphIndexAndShapeID, this also resets sequanceNode
                // to the sequence at sequanceIndex in a new parse of the slide.
                this.sequanceNode = lstSequance.Item(this.sequanceIndex - 1);
                if (lstSequance != null)
                {
                    xmlDocReaderLocal.FindFirstNode();
                    seqCount = lstSequance.Count;
                    while (seqCount > 0)
                    {
                        slideNodeLocal = lstSequance[--seqCount];
                        XmlNode nodeShape = XMLDocReader.GetChildNode(slideNodeLocal, "Shape");
                        XmlNode nodeAnimateText = XMLDocReader.GetChildNode(slideNodeLocal, "AnimateText");
                        if (nodeShape != null && nodeAnimateText != null)
                        {
                            // AnimateText is parsed before the shape check, so non-numeric
                            // AnimateText in any sequence throws, even one for another shape.
                            iAnimateText = int.Parse(nodeAnimateText.InnerText);
                            // The length check skips sequences with an empty Shape element rather
                            // than letting int.Parse throw.
                            if (nodeShape.InnerText.Length > 0 && iShapeID_in == int.Parse(nodeShape.InnerText))
                            {
                                if( iAnimateText == 1 || iAnimateText == 2)//1-LetterByLetter 2-WordByWord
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



        /// <summary>
        /// Empty or missing text gives 0, so only non-empty, non-numeric text makes int.Parse
        /// throw.
        /// </summary>
        public int GetAfterAnimation()
        {
            int iRetVal = 0;
            if (this.sequanceNode != null)
            {
                XmlNode nodeEffect = XMLDocReader.GetChildNode(this.sequanceNode, "AfterAnimation");
                if(nodeEffect != null && nodeEffect.InnerText != null && nodeEffect.InnerText != "")
                     iRetVal = int.Parse(nodeEffect.InnerText);  
            }
            return iRetVal;
        }

        /// <summary>
        /// Returns 0 when the element is missing; int.Parse is unguarded.
        /// </summary>
        public int GetParagraphIndex()
        {
            int iRetVal = 0;
            if (this.sequanceNode != null)
            {
                XmlNode nodeEffect = XMLDocReader.GetChildNode(this.sequanceNode, "ParagraphIndex");
                if (nodeEffect != null)
                {
                    iRetVal = int.Parse(nodeEffect.InnerText);
                }
            }
            return iRetVal;
        }

        /// <summary>
        /// Walks the loaded document's nodes from FindFirstNode and keeps the node returned on the
        /// value-th FindNextNode call (1-based). slideIndex is stored even when the walk ends
        /// first, and slideNode then keeps its previous value. The sequence selection is not reset
        /// here, so SequanceIndex must be set again after a slide change.
        /// </summary>
        public int SlideIndex
        {
            get
            {
                return this.slideIndex;
            }
            set
            {
                bool flag;
                int count = 1;
                XmlNode nodeLocal = null;
                this.slideIndex = value;
                flag = this.customAnimXmlDocReader.FindFirstNode();
                while (flag == true)
                {
                    flag = this.customAnimXmlDocReader.FindNextNode(ref nodeLocal);
                    if (count == this.slideIndex)
                    {
                        this.slideNode = nodeLocal;
                        break;
                    }
                    count++;
                }
            }
        }
        /// <summary>
        /// Picks the value-th Sequence element (1-based) in a new parse of the slide XML.
        /// GetElementsByTagName matches nested Sequence elements too. When no slide is selected,
        /// the value is dropped and the index is left unchanged. An index past the end makes Item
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
                XMLDocReader xmlDocReaderLocal = new XMLDocReader();
                if (this.slideNode != null)
                {
                    this.sequanceIndex = value;
                    xmlDocReaderLocal.LoadDocumentXML(this.slideNode.OuterXml);
                    XmlNodeList lstSequance = xmlDocReaderLocal.xmlDocumentObject.GetElementsByTagName("Sequence");
                    this.sequanceNode = lstSequance.Item(this.sequanceIndex - 1);

                }

            }
        }
        /// <summary>
        /// Counts every Sequence element under the selected slide, which matches the range
        /// SequanceIndex accepts: 1 to this count. It returns 0 when no slide is selected.
        /// </summary>
        public int GetSequanceCount()
        {
            int iRetVal = 0;
            XMLDocReader xmlDocReaderLocal = new XMLDocReader();
            if (this.slideNode != null)
            {
                xmlDocReaderLocal.LoadDocumentXML(this.slideNode.OuterXml);
                XmlNodeList lstSequance = xmlDocReaderLocal.xmlDocumentObject.GetElementsByTagName("Sequence");
                iRetVal = lstSequance.Count;
            }
            return iRetVal;
        }
        public string GetPublishedSoundFileName()
        {
            string strRetVal = "";
            if (this.sequanceNode != null)
            {
                XmlNode nodePublishedSoundName = XMLDocReader.GetChildNode(this.sequanceNode, "PublishedCASound");
                if (nodePublishedSoundName != null)
                {
                    strRetVal = nodePublishedSoundName.InnerText;
                }
            }
            return strRetVal;
        }
        public string GetPublishedMediaFileName()
        {
            string strRetVal = "";
            if (this.sequanceNode != null)
            {
                XmlNode nodePublishedMediaName = XMLDocReader.GetChildNode(this.sequanceNode, "PublishedMedia");
                if (nodePublishedMediaName != null)
                {
                    strRetVal = nodePublishedMediaName.InnerText;
                }
            }
            return strRetVal;
        }

        /// <summary>
        /// A positive direction is appended to the effect name, except for "spin" in any case.
        /// Example: effect "Fly", direction 4 and group "Entrance" give
        /// &lt;install&gt;/Templates/Shape/Entrance/Fly4.swf, while "Spin" gives .../Spin.swf. Any
        /// exception yields an empty string.
        /// </summary>
        public string CreateSWFTemplateNameWithPathForThisEffect(string installFolderPath)
        {
            string strRetVal = "";
            try
            {
                GeneralFunctions.AppendSlashIfNecessary(ref installFolderPath);
                if (this.GetDirection() > 0)
                {
                    string strTemp = this.GetEffectName();
                    if (strTemp.ToLower() != "spin")
                    {
                        strTemp += this.GetDirection();
                    }
                    strTemp = strTemp + ".swf";
                    strRetVal = Path.Combine(installFolderPath, "Templates", "Shape", this.GetEffectMainGroup(),
                        strTemp);
                }
                else
                {
                    // Covers direction 0 and the -1 returned when there is no sequence or no
                    // Direction element.
                    strRetVal = Path.Combine(installFolderPath, "Templates", "Shape", this.GetEffectMainGroup(),
                       this.GetEffectName() + ".swf");
                }
            }
            catch { }
            return strRetVal;
        }
        /// <summary>
        /// Example: with EffectAppliedTo "Text" this gives
        /// &lt;install&gt;/Templates/Text/Entrance/Appear.swf; without the element, "Shape" is
        /// used.
        /// </summary>
        public string GetAppearEffectTemplateNameWithPath(string installFolderPath)
        {
            string strRetVal = "";
            GeneralFunctions.AppendSlashIfNecessary(ref installFolderPath);
            strRetVal = Path.Combine(installFolderPath, "Templates", this.GetEffectAppliedTo(), "Entrance", "Appear.swf");
            return strRetVal;
        }
        

        /// <summary>
        /// Finds the slide's sequences for the shape with a regex over the slide XML and lets the
        /// first suitable one decide. When checkEffectAppliedToShape is true, sequences applied to
        /// Text are skipped. The result is true only if the deciding sequence's main group is
        /// "Entrance".
        /// </summary>
        public bool IsThisShapeFirstCAEntrance(string sShapeID, bool checkEffectAppliedToShape)
        {
            bool bRetVal_Internal = false;
            // [^~] matches any character except a tilde, line breaks included, and the lazy +?
            // stops at the nearest </Sequence>. Each match therefore runs from the shape's Shape
            // element to the end of its own sequence.
            string sPattern = "<Shape>" + sShapeID + "[^~]+?</Sequence>";
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(sPattern);
            System.Text.RegularExpressions.Match match = reg.Match(this.slideNode.OuterXml);
            while (match.Success)
            {
                // The match begins at <Shape>, so an opening Sequence tag is added to make the
                // fragment parse as one element. Any elements that came before Shape in that
                // sequence are not in the fragment.
                string sNodeData = "<Sequence>" + match.Value;
                XMLDocReader obj = new XMLDocReader();
                obj.LoadDocumentXML(sNodeData);
                XmlNode node = obj.GetNode("EffectMainGroup");
                // Fragments without EffectMainGroup fall through to the next match instead of
                // deciding the result.
                if (node != null)
                {
                    string godekara = node.InnerText;//"Entrance" or "Emphasis" or "ExitEffect"
                    node = obj.GetNode("EffectAppliedTo");
                    string godemara = node.InnerText;//"Shape" or "Text"

                    if (checkEffectAppliedToShape == true)
                    {
                        if (godemara != "Shape")
                        {//if current effect is to apply to Text then check next effect
                            match = match.NextMatch();
                            continue;
                        }

                        if (godekara == "Entrance")
                        {
                            bRetVal_Internal = true;
                        }
                        break;
                    }
                    else
                    {
                        if (godekara == "Entrance")
                        {
                            bRetVal_Internal = true;
                        }
                        break;
                    }
                }
                match = match.NextMatch();
            }

            return bRetVal_Internal;
        }

        /// <summary>
        /// Returns true when any sequence for the shape has EffectAppliedTo "Text", meaning the
        /// animation targets the shape's text rather than the shape itself. The "&lt;" after the ID
        /// in the pattern requires the Shape text to end right there.
        /// </summary>
        public bool IsAnyOneOfParagraphInThisShapeHasCustomAnimation(string sShapeID)
        {
            bool bRetVal_Internal = false;
            string sPattern = "<Shape>" + sShapeID + "<[^~]+?</Sequence>";
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(sPattern);
            System.Text.RegularExpressions.Match match = reg.Match(this.slideNode.OuterXml);
            while (match.Success)
            {

                // As in IsThisShapeFirstCAEntrance, the match starts at <Shape>, so an opening
                // Sequence tag is added to make the fragment parse.
                string sNodeData = "<Sequence>" + match.Value;
                XMLDocReader obj = new XMLDocReader();
                obj.LoadDocumentXML(sNodeData);
                XmlNode node = obj.GetNode("EffectAppliedTo");
                if (node != null)
                {
                    string godemara = node.InnerText;//"Shape" or "Text"
                    if (godemara == "Text")
                    {
                        bRetVal_Internal = true;
                        break;
                    }
                }


                match = match.NextMatch();
            }

            return bRetVal_Internal;
        }
   }
}
