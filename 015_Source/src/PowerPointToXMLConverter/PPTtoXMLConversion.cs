/*
 * Turns the text of PowerPoint shapes, read through a ShapeMgmtClass automation object, into Flash
 * XML nodes: fonts, text, underline and hyperlink shapes, sprites, scripts and stop actions. Every
 * method that reads a shape first starts automation and sets the current slide from
 * m_iCurrentSlide and the current shape, and paragraphs, lines and groups are then addressed by
 * one-based indexes. The main path, AddSpriteForParagraphsInThisShape, writes one small movie XML
 * per text group, converts it to an SWF in the temp folder and registers it as an external sprite.
 * Each group's position is recorded in a ShapeParagraphsManip, and a second pass then builds one
 * sprite per paragraph from those positions. Loops stop early once stopConversion is set, and
 * m_fontInfoList is shared across calls to reuse matching fonts.
 */
using System;
using System.Xml;
using Color = System.Drawing.Color;
using Rectangle = System.Drawing.Rectangle;
using System.Globalization;
using ATL_PPTAutomation;
using System.Xml.XPath;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

using ZendaVik.Utils.Xml;
using ZendaVik.FlashLib.FlashConverter;

namespace ZendaVik.PowerFlashPointSdk.PowerPointToXmlConverter
{
    /// <summary>
    /// This class is responsible to convert the PowerPoint presentation to FLash format
    /// </summary>
    public partial class PPTtoXMLConversion : PowerPointToXMLConverterGlobalObjects
    {
        /// <summary>
        /// Adds a text edit node to the given ShapeInfo
        /// </summary>
        /// <param name="theFalshXMLWriter_in">The Xml Writer</param>
        /// <param name="iShapeInfoListIndex_in">The SheapInfo the text edit node is to be added</param>
        public void AddTextEditTag(ref FlashXMLDocWriter theFalshXMLWriter_in, int iShapeInfoListIndex_in)
        {
            // Builds a text edit node from fixed values only: a 0,0 to 100,500 box, 30-point
            // embedded Arial with bold, italic and antialias off, charset 0 and the word Text as
            // content. It then hands the node to the writer, so nothing from the shape list
            // reaches the output.
            TextEditNodeInfo editNodeInfo = new TextEditNodeInfo();

            //Specifies the position of the text
            editNodeInfo.left = 0;
            editNodeInfo.top = 0;
            editNodeInfo.right = 100;
            editNodeInfo.bottom = 500;

            editNodeInfo.fontInfo.Bold = false;
            editNodeInfo.fontInfo.Italic = false;
            editNodeInfo.fontInfo.Antialias = false;
            editNodeInfo.fontInfo.Embedded = true;
            editNodeInfo.fontInfo.Charset = 0;

            editNodeInfo.fontInfo.Name = "Arial";
            editNodeInfo.fontInfo.Size = 30;

            //Text contents
            editNodeInfo.contentText = "Text";

            theFalshXMLWriter_in.AddTextEditNode(editNodeInfo);
        }

        /// <summary>
        /// Adds a 'stop();' script node in the xml file
        /// This tag is for stopping the movie when the slide reaches end
        /// </summary>
        /// <param name="theFlashWriter_in">Flash xml file Writer object</param>
        public void AddStopScript(ref FlashXMLDocWriter theFlashWriter_in)
        {
            // Passes the ActionScript stop(); to the writer as a script node, so playback halts on
            // the frame where the writer places it.
            string sScriptDetails = "stop();";
            theFlashWriter_in.AddScriptNode(sScriptDetails, true);
        }

        public void AddCharacterInfoTag(ref FlashXMLDocWriter theFlashXMLWriter_in, int iShapeInfoListIndex_in)
        {
            ShapeInfo tempShapeInfo = (ShapeInfo)m_shapeInfoList.GetByIndex(iShapeInfoListIndex_in - 1);
        }

        private double GetTotalFromTimingTag(ref string[] arrTiming)
        {
            double dTotal = 0;
            for (int iIndex = 0; iIndex < arrTiming.Length; iIndex++)
            {
                dTotal += Convert.ToDouble(arrTiming[iIndex]);
            }
            return dTotal;
        }

        /// <summary>
        /// This function retrieves the text details of the currently processed shapes and stores in it an xml file
        /// </summary>
        /// <param name="sFilePath_in">The Xml file name where the information is to be stored</param>
        /// <param name="iIndex_in">Currently processed shape index</param>
        public void SaveShapeTextDetailsInXMLFile(string sFilePath_in, int iIndex_in)
        {

            // Writes the shape's paragraph details as UTF-8, indented XML under a root Paragraph
            // element. Paragraph content is only written when the shape has letter-by-letter or
            // word-by-word custom animation. Otherwise the file holds just the empty root. The
            // method also updates m_theTextInfo and m_iNumberOfTextParagraphs as side effects.
            XmlTextWriter theXmlWriter = new XmlTextWriter(sFilePath_in, System.Text.Encoding.UTF8);
            int iParaCount = 0;

            ShapeMgmtClass theShapeMgmt = new ShapeMgmtClass();
            // Automation has to be started, and the slide and shape selected, before any size or
            // paragraph property is read. The Int16 casts wrap silently in an unchecked context if
            // an index is above 32767.
            theShapeMgmt.StartAutomation();
            theShapeMgmt.CurrentSlide = (Int16)m_iCurrentSlide;
            theShapeMgmt.CurrentShape = (Int16)iIndex_in;

            //set text info
            m_theTextInfo.iShapeLeft = m_currentShapeRect.left;
            // Left and top come from m_currentShapeRect, which must already be set for this shape
            // by the caller. Height and width, by contrast, come from the automation object.
            m_theTextInfo.iShapeTop = m_currentShapeRect.top;
            m_theTextInfo.iShapeHeight = (int)theShapeMgmt.Height;
            m_theTextInfo.iShapeWidth = (int)theShapeMgmt.Width;

            theXmlWriter.Formatting = Formatting.Indented;
            theXmlWriter.WriteStartDocument();
            theXmlWriter.WriteStartElement("Paragraph");

            iParaCount = theShapeMgmt.ParagraphsCount;
            // Keeps the paragraph count in a field so other code can read it after this call.
            m_iNumberOfTextParagraphs = iParaCount;

            // The animation reader must point at the current slide before the shape ID is checked
            // against it, or the check runs against whatever slide it last held.
            customAnimDocReader.SlideIndex = m_iCurrentSlide;

            short sShapeId = theShapeMgmt.ID;

            // The shape ID passed here is the automation ID of the shape, not the index used to
            // select it.
            if (customAnimDocReader.DoesThisShapeContainsLetterByLetterOrWordByWordCustomAnimation(sShapeId))
            {
                int counter;
                // Paragraphs are numbered from 1 up to and including the count. A count of 0
                // writes nothing, and stopConversion ends the loop between paragraphs.
                for (counter = 1; counter <= iParaCount && !this.stopConversion; counter++)
                {
                    CreateCurrentShapeTextXMLForTheParaWithByLetterByWord(counter, ref theShapeMgmt, ref theXmlWriter);
                }
            }

            // The root and document are closed whether or not any paragraph was written, so the
            // file is always well-formed on this path.
            theXmlWriter.WriteEndElement();
            theXmlWriter.WriteEndDocument();

            theXmlWriter.Close();
        }


        /// <summary>
        /// This function retrieves the text details of the currently processed shapes and stores in it an xml file
        /// </summary>
        /// <param name="sFilePath_in">The Xml file name where the information is to be stored</param>
        /// <param name="iIndex_in">Currently processed shape index</param>
        public void SaveShapeTextDetailsInXMLFile2(string sFilePath_in, int iIndex_in)
        {
            // Does the same job as SaveShapeTextDetailsInXMLFile but with an XMLDocWriter DOM that
            // is saved in one step at the end. It writes every paragraph with no animation check.
            // Left and top are also read from the automation object rather than from
            // m_currentShapeRect.
            XMLDocWriter theXmlWriter = new XMLDocWriter();

            int iParaCount = 0;

            ShapeMgmtClass theShapeMgmt = new ShapeMgmtClass();
            theShapeMgmt.StartAutomation();
            theShapeMgmt.CurrentSlide = (Int16)m_iCurrentSlide;
            theShapeMgmt.CurrentShape = (Int16)iIndex_in;


            //set text info
            m_theTextInfo.iShapeLeft = (int)theShapeMgmt.Left;
            // The float position values are cut to whole numbers by the int casts, so 12.9 becomes
            // 12.
            m_theTextInfo.iShapeTop = (int)theShapeMgmt.Top;
            m_theTextInfo.iShapeHeight = (int)theShapeMgmt.Height;
            m_theTextInfo.iShapeWidth = (int)theShapeMgmt.Width;

            // The root must exist before the per-paragraph calls add their children to it.
            theXmlWriter.CreateRootNode("Paragraph");

            iParaCount = theShapeMgmt.ParagraphsCount;
            m_iNumberOfTextParagraphs = iParaCount;
            // One call per paragraph, 1 through iParaCount. Setting stopConversion stops the loop,
            // but the partial document is still saved.
            for (int iCount = 1; iCount <= iParaCount && !this.stopConversion; iCount++)
            {
                CreateCurrentShapeTextXMLForThePara2(iCount, ref theShapeMgmt, ref theXmlWriter);
            }

            ((XMLDocBase)theXmlWriter).SaveDocument(sFilePath_in);
        }

        /// <summary>
        /// new added to set the font in flash movie
        /// use the font which used to display the text in PPT
        /// </summary>
        /// <param name="fontID">Id of the font node</param>
        /// <param name="theShapeMgmt">Shape whose text group is processed</param>
        /// <param name="theFlashXMLWriter_in">Flash xml file Writer object</param>
        /// <param name="groupIndex">Index of the text group in the line</param>
        /// <param name="isunicode">1 if the text needs a unicode font</param>
        private void AddFontIntoMovie(string fontID, ShapeMgmtClass theShapeMgmt, ref FlashXMLDocWriter theFlashXMLWriter_in, int groupIndex, int isunicode)
        {
            // Builds a font node for one same-format group of the current line, using that group's
            // name, size, bold and italic. The node is written under fontID into the given writer.
            // Unlike CheckAndAddFontIntoMovie, it never looks in m_fontInfoList, so every call
            // adds a node.
            string fontName = "";
            int fontSize = 10;
            bool isBold = false;
            bool isItalic = false;

            FontInfo fontInfo = new FontInfo();

            fontName = theShapeMgmt.get_GroupFontNameHavingSameFormatInTheLine(groupIndex);

            // Text with characters outside Latin-1 gets Arial Unicode MS in place of its own font,
            // so the glyphs can be embedded. Size and style still come from the group.
            if (isunicode == 1)
            {
                fontName = "Arial Unicode MS";
            }

            fontSize = (int)theShapeMgmt.get_GroupFontSizeHavingSameFormatInTheLine(groupIndex);

            if (theShapeMgmt.get_GroupFontBoldStatusHavingSameFormatInTheLine(groupIndex) == -1)
            {
                isBold = true;				//only -1 is the true type of return value
            }

            if (theShapeMgmt.get_GroupFontItalicStatusHavingSameFormatInTheLine(groupIndex) == -1)
            {
                isItalic = true;			//only -1 is the true type of return value
            }

            theShapeMgmt.get_GroupFontUnderlineStatusHavingSameFormatInTheLine(groupIndex);

            // Superscript shrinks the size to two thirds with integer division. For example, 30
            // becomes 20 and 11 becomes 7.
            if (theShapeMgmt.get_GroupFontSuperScriptStatusHavingSameFormatInTheLine(groupIndex) == -1)
            {
                fontSize = (fontSize * 2) / 3;	//using 1/3 smaller text for the superscript
            }

            // This is a separate check from superscript, so a group flagged as both is shrunk
            // twice. For example, 30 becomes 20 and then 13.
            if (theShapeMgmt.get_GroupFontSubScriptStatusHavingSameFormatInTheLine(groupIndex) == -1)
            {
                fontSize = (fontSize * 2) / 3;	//using 1/3 smaller text for the subscript
            }

            fontInfo.SetFontInfo(fontName, fontSize, isBold, isItalic, true, true, 0);
            theFlashXMLWriter_in.AddFontNode(fontInfo, fontID);
        }

        /// <summary>
        /// Adds a font node for the letter by letter and word by word texts
        /// </summary>
        /// <param name="fontID">Id of the font node</param>
        /// <param name="fontName">Name of the font</param>
        /// <param name="iBold">-1 if the font is bold</param>
        /// <param name="iItalic">-1 if the font is italic</param>
        /// <param name="iUnderline">Underline status of the font</param>
        /// <param name="fontSize">Size of the font</param>
        /// <param name="theFlashXMLWriter_in">Flash xml file Writer object</param>
        /// <param name="isunicode">1 if the text needs a unicode font</param>
        private void AddFontIntoMovieForLetterByLetterAndWordByWord(string fontID, string fontName,int iBold, int iItalic, int iUnderline,int fontSize, ref FlashXMLDocWriter theFlashXMLWriter_in,int isunicode)
        {
            
            // Performs the same conversion as AddFontIntoMovie, but takes the font values as
            // arguments instead of reading them from a shape. Bold and italic count as set only
            // when their argument is -1; any other value, such as 1, leaves them off.
            bool isBold = false;
            bool isItalic = false;

            if (-1 == iBold)
            {
                isBold = true;				//only -1 is the true type of return value
            }

            if (-1 == iItalic)
            {
                isItalic = true;			//only -1 is the true type of return value
            }


            FontInfo fontInfo = new FontInfo();

            // Overrides the passed font name with Arial Unicode MS when the text needs characters
            // beyond Latin-1.
            if (isunicode == 1)
            {
                fontName = "Arial Unicode MS";
            }
            fontInfo.SetFontInfo(fontName, fontSize, isBold, isItalic, true, true, 0);
            theFlashXMLWriter_in.AddFontNode(fontInfo, fontID);
        }


        /// <summary>
        /// new added to to avoid a problem that fonts will be used again and again in a PPT have be avoid the redundant fonts
        /// In Flash
        /// </summary>
        /// <param name="fontID">Id of the font node; set to the id of an already added matching font</param>
        /// <param name="theShapeMgmt">Shape whose text group is processed</param>
        /// <param name="theFlashXMLWriter_in">Flash xml file Writer object</param>
        /// <param name="groupIndex">Index of the text group in the line</param>
        private void CheckAndAddFontIntoMovie(ref string fontID, ShapeMgmtClass theShapeMgmt, ref FlashXMLDocWriter theFlashXMLWriter_in, int groupIndex)
        {
            // Reads the group's font the same way as AddFontIntoMovie, without the unicode,
            // superscript or subscript changes. It then reuses an already written font when one
            // matches. On reuse, fontID is replaced by that font's key and nothing is written.
            // Otherwise the node is written and recorded under the caller's fontID.
            string fontName = "";
            int fontSize = 10;
            bool isBold = false;
            bool isItalic = false;

            FontInfo fontInfo = new FontInfo();

            fontName = theShapeMgmt.get_GroupFontNameHavingSameFormatInTheLine(groupIndex);
            fontSize = (int)theShapeMgmt.get_GroupFontSizeHavingSameFormatInTheLine(groupIndex);
            if (theShapeMgmt.get_GroupFontBoldStatusHavingSameFormatInTheLine(groupIndex) == -1)
            {
                isBold = true;				//only -1 is the true type of return value
            }
            if (theShapeMgmt.get_GroupFontItalicStatusHavingSameFormatInTheLine(groupIndex) == -1)
            {
                isItalic = true;			//only -1 is the true type of return value
            }
            theShapeMgmt.get_GroupFontUnderlineStatusHavingSameFormatInTheLine(groupIndex);
            fontInfo.SetFontInfo(fontName, fontSize, isBold, isItalic, true, true, 0);

            string sAlreadyAddedFontID = "";
            // Matching compares name, bold, italic and size only. Two fonts that differ only in
            // underline share one node.
            if (GetFontIDIsThisFontAlreadyAdded(fontInfo, ref sAlreadyAddedFontID))
            {
                fontID = sAlreadyAddedFontID;
                return;
            }
            // Recording the new font in m_fontInfoList is what lets later groups with the same
            // font reuse this node instead of adding another.
            theFlashXMLWriter_in.AddFontNode(fontInfo, fontID);
            this.m_fontInfoList.Add(fontID, fontInfo);
        }


        private bool GetFontIDIsThisFontAlreadyAdded(FontInfo fontInfo,
            ref string alreadyAddedFontID)
        {
            // Scans m_fontInfoList in index order and returns the key of the first entry with
            // equal name, bold, italic and size. It returns false for an empty list, and also when
            // stopConversion ends the scan before a match is found.
            bool bReturn = false;
            int iCntFonts = m_fontInfoList.Count;
            for (int iInd = 0; iInd < iCntFonts && !this.stopConversion; iInd++)
            {
                FontInfo tempFontInfo = (FontInfo)m_fontInfoList.GetByIndex(iInd);
                if (tempFontInfo.Name == fontInfo.Name)
                {
                    if (tempFontInfo.Bold == fontInfo.Bold)
                    {
                        if (tempFontInfo.Italic == fontInfo.Italic)
                        {
                            if (tempFontInfo.Size == fontInfo.Size)
                            {
                                // The key is the font ID that was used when the matching font node
                                // was first written.
                                alreadyAddedFontID = (string)m_fontInfoList.GetKey(iInd);
                                bReturn = true;
                                break;
                            }
                        }
                    }
                }
            }
            return bReturn;
        }

        private bool IsJavaScriptCall(string hyperlink)
        {
            // Tests, ignoring case, whether the link starts with javascript:, such as
            // JavaScript:alert(1). The caller uses the answer to choose the browser window target
            // for the link.
            bool blnRetVal = false;
            string tempString = "";

            // Only links longer than the 11-character prefix are checked, so a link that is
            // exactly javascript: with nothing after it returns false.
            if (hyperlink.Length > 11)
            {
                //Because javascript: is only 11 characters long
                tempString = hyperlink.Substring(0, 11);
                if (tempString.ToLower() == "javascript:")
                {
                    blnRetVal = true;
                }
            }

            return blnRetVal;
        }

        private void AddSpriteForParagraphsInThisShape(ShapeInfo theShapeInfo,
            ref FlashXMLDocWriter theFlashXMLWriter_in,
            ref ShapeParagraphsManip paragraphManip)
        {
            // In a first loop over paragraphs, lines and groups, each non-empty group becomes its
            // own SWF, and a block is recorded at the group's position in paragraphManip. In a
            // second loop, each paragraph that has blocks gets a sprite in the main writer. That
            // sprite places the group sprites, translated relative to the paragraph's position.
            // The interface cast gives access to the paragraph and group getters used throughout.
            IShapeMgmt2 theShapeMgmt = (IShapeMgmt2)new ShapeMgmtClass();
            theShapeMgmt.StartAutomation();
            theShapeMgmt.CurrentSlide = (Int16)m_iCurrentSlide;
            theShapeMgmt.CurrentShape = (Int16)theShapeInfo.shapeIndex;
            // The paragraph count taken here is reused by the second pass, so both loops cover the
            // same paragraphs.
            int iPacount = theShapeMgmt.ParagraphsCount;

            int iCntPara = 0;
            for (iCntPara = 1; iCntPara <= iPacount && !stopConversion; iCntPara++)
            {
                int iParaWidth = (int)theShapeMgmt.get_ParagraphWidth(iCntPara);
                int iParaHeight = (int)theShapeMgmt.get_ParagraphHeight(iCntPara);

                float flParaRotatedLeft = 0;
                float flParaRotatedTop = 0;

                float flParaXLeftTop = 0;
                float flParaYLeftTop = 0;
                float flParaXRightTop = 0;
                float flParaYRightTop = 0;
                float flParaXLeftBottom = 0;
                float flParaYLeftBottom = 0;
                float flParaXRightBottom = 0;
                float flParaYRightBottom = 0;

                // For text frame orientation 1, the paragraph node gets only a rotated left and
                // top. All other orientations get the four rotated corner points. Convert.ToInt32
                // rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4.
                if (theShapeMgmt.TextFrameOrientation == 1)
                {
                    flParaRotatedLeft = theShapeMgmt.get_ParagraphRotatedLeft(iCntPara);
                    flParaRotatedTop = theShapeMgmt.get_ParagraphRotatedTop(iCntPara);

                    paragraphManip.CreateParagraphNode(iCntPara, iParaWidth, iParaHeight,
                        Convert.ToInt32(flParaRotatedLeft), Convert.ToInt32(flParaRotatedTop));
                }
                else
                {
                    theShapeMgmt.GetParagraphRotatedBounds(iCntPara, out flParaXLeftTop, out flParaYLeftTop,
                        out flParaXRightTop, out flParaYRightTop, out flParaXLeftBottom, out flParaYLeftBottom,
                        out flParaXRightBottom, out flParaYRightBottom);
                    paragraphManip.CreateParagraphNode(iCntPara, iParaWidth, iParaHeight,
                        Convert.ToInt32(flParaXLeftTop), Convert.ToInt32(flParaYLeftTop),
                        Convert.ToInt32(flParaXRightTop), Convert.ToInt32(flParaYRightTop),
                        Convert.ToInt32(flParaXLeftBottom), Convert.ToInt32(flParaYLeftBottom),
                        Convert.ToInt32(flParaXRightBottom), Convert.ToInt32(flParaYRightBottom));
                }

                //process each line
                int iCntLines = theShapeMgmt.get_LinesCountInTheParagraph(iCntPara);
                for (int iCntLine = 1; iCntLine <= iCntLines && !stopConversion; iCntLine++)
                {
                    // First pass to find the maximum font height in the line.
                    int iGrpCnt = theShapeMgmt.get_CountOfGroupsHavingSameFormatsInTheLine(iCntPara, iCntLine);
                    string fontNameStr;
                    // These three maxima are collected over the whole line before any group is
                    // written. The second loop needs them to line up groups of different fonts on
                    // a common baseline.
                    int fontSize, iMaxDescent = 0, iMaxFontSize = 0, iDecent, iMaxHeight = 0, iFontHeight;
                    for (int iCntGroup = 1; iCntGroup <= iGrpCnt && !stopConversion; iCntGroup++)
                    {
                        if (1 == iCntGroup)
                        {
                            // Only the first group can be a bullet. It is left out of the maxima
                            // so the bullet glyph's font does not move the baseline of the real
                            // text.
                            if (0 < theShapeMgmt.get_IsTheGroupStringHavingSameFormatInTheLineBulleted(iCntGroup))
                            {
                                continue;
                            }
                        }

                        iDecent = 0;
                        iFontHeight = 0;
                        fontNameStr = theShapeMgmt.get_GroupFontNameHavingSameFormatInTheLine(iCntGroup);
                        fontSize = (int)theShapeMgmt.get_GroupFontSizeHavingSameFormatInTheLine(iCntGroup);

                        // Descent and ascent are computed in pixels from the font name and point
                        // size. The largest of each over the line is kept.
                        iDecent = (int)GetDecentPixels(fontNameStr, fontSize);
                        if (iDecent > iMaxDescent)
                            iMaxDescent = iDecent;
                        iFontHeight = (int)GetAscentPixels(fontNameStr, fontSize);
                        if (iFontHeight > iMaxHeight)
                            iMaxHeight = iFontHeight;

                        if (fontSize > iMaxFontSize)
                            iMaxFontSize = fontSize;
                    }
                    // Second loop over the same groups. Each group gets its own FlashXMLDocWriter,
                    // created fresh here, so no node from one group leaks into another group's
                    // movie.
                    for (int iCntGroup = 1; iCntGroup <= iGrpCnt && !stopConversion; iCntGroup++)
                    {
                        CallElementProcessingEvent("Processing text information for line " + iCntLine + " of shape " + theShapeInfo.shapeID);
                        FlashXMLDocWriter theFlashXMLMovieDocWriter2 = new FlashXMLDocWriter();
                        MovieAttributes movieAttrInfo = new MovieAttributes();

                        int iSldCnt = -1;
                        // Every group movie is 100 by 100 at the origin and shares the
                        // presentation's frame rate, version, compression and JPEG quality. The
                        // frame rate is parsed with the invariant culture, while the others are
                        // parsed with the current culture, and a malformed setting throws a
                        // FormatException.
                        movieAttrInfo.SetAttributes(0, 0, 100, 100, Single.Parse(m_sMovieFrameRate, CultureInfo.InvariantCulture), Byte.Parse(m_sMovieVersion), Boolean.Parse(m_sMovieCompressed), Int32.Parse(m_sJpegCompression));
                        theFlashXMLMovieDocWriter2.CreateMovieHeaderNode(movieAttrInfo);

                        string sTxtToWrite = theShapeMgmt.get_GroupStringHavingSameFormatInTheLine(iCntGroup);
                        string sTextHyperLink = theShapeMgmt.get_GroupHyperLinkHavingSameFormatInTheLine(iCntGroup);

                        //To get the target slide number if the link is of type ppLinkSlide.
                        //This is needed to implement "Action Settings" of Call a slide and a Slide show.
                        iSldCnt = GetSldIndexFromHyperlinkSubAddress(sTextHyperLink, m_iCurrentSlide, m_iSlidesCount);

                        int iUnderlineStatus = theShapeMgmt.get_GroupFontUnderlineStatusHavingSameFormatInTheLine(iCntGroup);
                        int iFont = (int)theShapeMgmt.get_GroupFontSizeHavingSameFormatInTheLine(iCntGroup);
                        // A nonzero value marks the group as a bullet. This flag later blocks the
                        // unicode font switch and selects a different vertical placement.
                        int iIsTheText2BeShiftedUp = theShapeMgmt.get_IsTheGroupStringHavingSameFormatInTheLineBulleted(iCntGroup);

                        // Height, left and width are the group's measured box. Width sizes the
                        // underline, and height sizes the transparent hyperlink rectangle and the
                        // underline offset.
                        int Iheight = (int)theShapeMgmt.get_GroupHeightHavingSameFormat(iCntGroup);
                        int Ileft = (int)theShapeMgmt.get_GroupCoOrdinateLeftHavingSameFormatInTheLine(iCntGroup);
                        int Iwidth = (int)theShapeMgmt.get_GroupWidthHavingSameFormat(iCntGroup);

                        //eliminate leading and ending '\v'
                        int iTxtLen = 0;
                        if (sTxtToWrite != null)
                        {
                            iTxtLen = sTxtToWrite.Length;
                        }

                        // Strips at most one vertical tab or tab from the end, and then one from
                        // the start. For example, "\vHello\t" becomes "\vHello" and then "Hello".
                        // A group made of a single such character becomes empty.
                        if (iTxtLen > 0)
                        {
                            string sTmp = "";
                            sTmp = sTxtToWrite.Substring(iTxtLen - 1, 1);

                            if ((sTmp.IndexOf('\v') >= 0) || (sTmp.IndexOf('\t') >= 0))
                            {
                                if (iTxtLen == 1)
                                {
                                    sTxtToWrite = "";
                                }
                                else
                                {
                                    sTxtToWrite = sTxtToWrite.Substring(0, iTxtLen - 1);
                                }
                            }

                            iTxtLen = sTxtToWrite.Length;
                            if (iTxtLen > 0)
                            {
                                sTmp = sTxtToWrite.Substring(0, 1);
                                if ((sTmp.IndexOf('\v') >= 0) || (sTmp.IndexOf('\t') >= 0))
                                {
                                    if (iTxtLen == 1)
                                    {
                                        sTxtToWrite = "";
                                    }
                                    else
                                    {
                                        sTxtToWrite = sTxtToWrite.Substring(1, iTxtLen - 1);
                                    }
                                }
                            }
                        }

                        if (sTxtToWrite != null)
                        {
                            // A null group string stays null here and is skipped by the check
                            // below.
                            sTxtToWrite = TrimExcludingSpace(sTxtToWrite);
                        }

                        // An empty group produces no font, movie, sprite or block. Its paragraph
                        // can then end up with no blocks and no sprite in the second pass.
                        if ((sTxtToWrite != null) && (sTxtToWrite != ""))
                        {
                            string fontID = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID +
                                "para" + iCntPara + "line" + iCntLine + "font" + iCntGroup;

                            //Texts having characters other than typographic punctuation outside Latin-1 use a unicode font
                            int isUnicode = 0;
                            // The regex matches any character above U+00FF. Curly quotes, em and
                            // en dashes and the ellipsis are then turned into spaces and the text
                            // is tested again. So “Hi” keeps its own font, while text with, say,
                            // Greek letters switches to the unicode font. Bullet groups never
                            // switch.
                            if (Regex.IsMatch(sTxtToWrite, ".*[^\\u0000-\\u00FF].*") && iIsTheText2BeShiftedUp == 0)
                            {
                                string sTextWithoutPunctuation = sTxtToWrite;
                                sTextWithoutPunctuation = sTextWithoutPunctuation.Replace('\u201C', ' ');
                                sTextWithoutPunctuation = sTextWithoutPunctuation.Replace('\u201D', ' ');
                                sTextWithoutPunctuation = sTextWithoutPunctuation.Replace('\u2019', ' ');
                                sTextWithoutPunctuation = sTextWithoutPunctuation.Replace('\u2018', ' ');
                                sTextWithoutPunctuation = sTextWithoutPunctuation.Replace('\u2014', ' ');
                                sTextWithoutPunctuation = sTextWithoutPunctuation.Replace("\u2026", " ");
                                sTextWithoutPunctuation = sTextWithoutPunctuation.Replace("\u2013", " ");
                                if (Regex.IsMatch(sTextWithoutPunctuation, ".*[^\\u0000-\\u00FF].*"))
                                {
                                    isUnicode = 1;
                                }
                            }

                            // The font goes into the group's own movie, not the main writer. Each
                            // group movie therefore carries its own copy of its font.
                            AddFontIntoMovie(fontID, (ShapeMgmtClass)theShapeMgmt, ref theFlashXMLMovieDocWriter2, iCntGroup, isUnicode);

                            // This ID names the text node, the temp XML and SWF files, the
                            // external sprite and the block, which ties all of them to the same
                            // group.
                            string objNodeID = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID +
                                "para" + iCntPara + "line" + iCntLine + "group" + iCntGroup;

                            Text2NodeInfo tempTxtNodeInfo = new Text2NodeInfo();
                            bool isHyperLinkAvail = false;
                            // A group counts as a link only when its hyperlink string is neither
                            // null nor empty.
                            isHyperLinkAvail = sTextHyperLink != "" && sTextHyperLink != null;
                            tempTxtNodeInfo.alpha = 255;
                            tempTxtNodeInfo.contentText = sTxtToWrite;
                            tempTxtNodeInfo.fontID = fontID;
                            tempTxtNodeInfo.id = objNodeID;

                            tempTxtNodeInfo.textAlignment = enumTextAlignment.RIGHT;
                            // Color.FromArgb(int) takes blue from the lowest byte, green from the
                            // next and red from the one above. Links override the group's colour
                            // with a fixed 153, 153, 0.
                            Color tempColor = Color.FromArgb(theShapeMgmt.get_GroupFontColorHavingSameFormatInTheLine(iCntGroup));
                            if (isHyperLinkAvail)
                            {
                                tempColor = Color.FromArgb(153, 153, 0);
                            }
                            // Red and blue are swapped and alpha is forced to 255. A value with
                            // red in its lowest byte therefore comes out red. The link colour 153,
                            // 153, 0 is written as red 0, green 153, blue 153.
                            tempTxtNodeInfo.textColor = Color.FromArgb(255, tempColor.B, tempColor.G, tempColor.R);

                            // The text sits at the top-left of its movie by default. Only the
                            // rotated or vertical cases below move it up or down.
                            tempTxtNodeInfo.left = 0;

                            tempTxtNodeInfo.top = 0;

                            if (theShapeMgmt.RotationAngle != 0
                                || theShapeMgmt.TextFrameOrientation == 4
                                || theShapeMgmt.TextFrameOrientation == 3
                                || theShapeMgmt.TextFrameOrientation == 2
                                || theShapeMgmt.TextFrameOrientation == 3
                                || theShapeMgmt.TextFrameOrientation == 6)
                            {
                                // For text frame orientations 4 and 3, the text is pushed down by
                                // the line's largest ascent minus the ascent of the shape's
                                // character font. For example, 30 minus 24 gives a top of 6.
                                if (theShapeMgmt.TextFrameOrientation == 4
                                    || theShapeMgmt.TextFrameOrientation == 3)
                                {
                                    int iFS = (int)theShapeMgmt.CharacterFontSize;
                                    string sFN = theShapeMgmt.CharacterFontName;

                                    int iGAPx = (int)GetAscentPixels(sFN, iFS);
                                    int iTOP = iMaxHeight - iGAPx;
                                    tempTxtNodeInfo.top = iTOP;
                                }
                                else if (theShapeMgmt.TextFrameOrientation == 2)
                                {
                                    // Orientation 2 applies the same difference as orientations 4
                                    // and 3, but upward. For example, 30 minus 24 gives a top of
                                    // -6.
                                    int iFS = (int)theShapeMgmt.CharacterFontSize;
                                    string sFN = theShapeMgmt.CharacterFontName;

                                    int iGAPx = (int)GetAscentPixels(sFN, iFS);
                                    int iTOP = iMaxHeight - iGAPx;
                                    tempTxtNodeInfo.top = -iTOP;
                                }
                                else
                                {
                                    //do calculation based on rotation angle
                                    double offSetFactor = 0.2685;
                                    // Estimates a Latin descent as 0.2685 of the largest font
                                    // size, takes its difference from the real largest descent,
                                    // and scales that by the cosine of the rotation. For example,
                                    // a descent of 10 and a size of 20 give 4.63. At 0 degrees
                                    // this is halved to 2.315, giving a top of -2. A descent of 3
                                    // gives -2.37, scaled by 1.5 to -3.555, giving a top of 3.
                                    double dDecentOfLatin = offSetFactor * iMaxFontSize;
                                    double position = iMaxDescent - dDecentOfLatin;
                                    double dTOP = 0;

                                    // The constant is pi over 180, which turns the automation's
                                    // degree angle into radians for Math.Cos.
                                    double angleRadian = theShapeMgmt.RotationAngle * 0.017453292519943295;
                                    double cosValue = System.Math.Cos(angleRadian);
                                    double sinValue = System.Math.Sin(angleRadian);

                                    dTOP = position * cosValue;
                                    if (position > 0)//IF TEXT RENDER BACKWARD
                                    {
                                        dTOP /= 2;
                                    }
                                    else//If text render towards downword
                                    {
                                        dTOP = dTOP * 3 / 2;
                                    }
                                    tempTxtNodeInfo.top = -(int)dTOP;
                                }
                            }
                            // The text node must be added before the sprite and place nodes below,
                            // because those refer to it by its ID.
                            theFlashXMLMovieDocWriter2.AddText2Node(tempTxtNodeInfo);

                            // Underlined or linked groups are wrapped in a sprite that holds the
                            // text, a one-pixel underline and, for links, a transparent click
                            // area. Other groups place their text directly.
                            if ((iUnderlineStatus != 0)
                                || (isHyperLinkAvail))
                            {
                                FillStyleNodeInfo tempfillStyle = new FillStyleNodeInfo();
                                ShapeNodeInfo tempShapeInfoRec = new ShapeNodeInfo();
                                tempShapeInfoRec.id = "idUnderline";

                                // The underline is one pixel taller than zero, and one pixel wider
                                // than the measured group.
                                tempShapeInfoRec.rectangle = new Rectangle(0, 0,
                                Iwidth + 1, 1);

                                Color tempColor2 = tempColor;

                                // The three-argument FromArgb gives full alpha. Because the
                                // channels are swapped back here, the underline gets the same
                                // colour as the text node.
                                Color tempColor3 = Color.FromArgb(tempColor2.B, tempColor2.G, tempColor2.R);
                                tempfillStyle.SetColorFillInfo(tempColor3, false);
                                tempShapeInfoRec.fillInfo = tempfillStyle;
                                theFlashXMLMovieDocWriter2.AddRectangleShapeNode(tempShapeInfoRec);

                                //add blank rectangle,to make sure the underline equal to text
                                string sampleShpID = "shpBlankID";
                                if (isHyperLinkAvail)
                                {
                                    FillStyleNodeInfo fillInfoBlank = new FillStyleNodeInfo();
                                    ShapeNodeInfo tempShapeInfoRecblank = new ShapeNodeInfo();
                                    // Alpha 0 makes this rectangle invisible. The true argument
                                    // passed with it in SetColorFillInfo differs from the
                                    // underline's false.
                                    Color tempColorForBlank = Color.FromArgb(0, 255, 255, 255);

                                    tempShapeInfoRecblank.id = sampleShpID;

                                    tempShapeInfoRecblank.rectangle = new Rectangle(0, 0,
                                        Iwidth, Iheight);

                                    fillInfoBlank.SetColorFillInfo(tempColorForBlank, true);
                                    tempShapeInfoRecblank.fillInfo = fillInfoBlank;
                                    theFlashXMLMovieDocWriter2.AddRectangleShapeNode(tempShapeInfoRecblank);
                                }
                                //Added the  sprite to make the sprite play for a limited amount of time
                                string objSpriteID = "sprtTxtWithUnderlineID";
                                // The nodes placed after this call at depths 0, 1 and 2 belong to
                                // the underline sprite. The hyperlink area sits at depth 0, below
                                // the text and the underline.
                                theFlashXMLMovieDocWriter2.AddSpriteNode(objSpriteID);
                                if (isHyperLinkAvail)
                                {
                                    theFlashXMLMovieDocWriter2.AddPlaceObjectNode(sampleShpID, "0", "Shape", false);
                                }
                                theFlashXMLMovieDocWriter2.AddPlaceObjectNode(tempTxtNodeInfo.id, "1", "Text", false);
                                theFlashXMLMovieDocWriter2.AddPlaceObjectNode(tempShapeInfoRec.id, "2", "Shape", false);

                                // The vertical offset is the group's measured height, and the node
                                // is added right after the underline is placed.
                                theFlashXMLMovieDocWriter2.AddTranslateNode(0, Iheight, false);

                                // The finished underline sprite is placed once at depth 1 in the
                                // group movie.
                                theFlashXMLMovieDocWriter2.AddPlaceObjectNode(objSpriteID, "1", "Sprite", true);

                                // Shapes with a positive PQP_ShapeType get their dynamic and then
                                // static script added to the main writer, not the group movie.
                                // This happens once for each underlined or linked group.
                                if(0 < theShapeInfo.PQP_ShapeType)
                                {
                                    if (theShapeInfo.PQP_DynamicScript != null)
                                    {
                                        theFlashXMLWriter_in.AddSpriteScriptNode(theShapeInfo.PQP_DynamicScript, false);
                                    }

                                    if (theShapeInfo.PQP_StaticScript != null)
                                    {
                                        theFlashXMLWriter_in.AddSpriteScriptNode(theShapeInfo.PQP_StaticScript, false);
                                    }
                                }
                                if (isHyperLinkAvail)//for the hyperlink
                                {
                                    //sldCnt -1 means no other slide is called
                                    if (iSldCnt == -1)
                                    {
                                        //Escape the "\" and quotes in the hyperlink so that it is recognized in Flash.
                                        sTextHyperLink = sTextHyperLink.Replace("\\", "\\\\");
                                        // This runs after the backslash doubling above, so the
                                        // backslash added here before each quote is not doubled
                                        // again. For example, C:\a"b becomes C:\\a\"b inside the
                                        // getURL string.
                                        sTextHyperLink = sTextHyperLink.Replace("\"", "\\\"");

                                        //if TO DEAL FLASH SCRIPT INSIDE SPRITE
                                        if (IsJavaScriptCall(sTextHyperLink) == true)
                                        {
                                            // javascript: links open in the same window with
                                            // _self. All other links open a new window with
                                            // _blank. The check is done on the escaped string,
                                            // which leaves the prefix unchanged.
                                            theFlashXMLMovieDocWriter2.AddSpriteScriptNode("onClipEvent(release){ getURL(\"" + sTextHyperLink + "\",\"_self\"); }", true);
                                        }
                                        else//otherwise
                                        {
                                            theFlashXMLMovieDocWriter2.AddSpriteScriptNode("onClipEvent(release){ getURL(\"" + sTextHyperLink + "\",\"_blank\"); }", true);
                                        }
                                    }
                                    else
                                    {
                                        // For links to a slide, a click calls gotoAndStop on the
                                        // global presentation with iSldCnt plus one. For example,
                                        // an iSldCnt of 3 goes to frame 4.
                                        theFlashXMLMovieDocWriter2.AddSpriteScriptNode("onClipEvent(release){_global.PFPPres.gotoAndStop(" + (iSldCnt + 1) + "); }", false);
                                    }
                                }

                            }
                            else
                            {
                                // Without an underline or link, the text node itself is placed at
                                // depth 1 with no sprite wrapper.
                                theFlashXMLMovieDocWriter2.AddPlaceObjectNode(tempTxtNodeInfo.id, "1", "Text", true);
                            }

                            // Save the sprite-movie-xml file to the disk
                            string sSaveLoc = m_sPFPTempFolder + @"PPTtoXML\";
                            // The folder path is joined by plain concatenation, so
                            // m_sPFPTempFolder has to end with a separator. Files from a different
                            // group never collide, because objNodeID differs.
                            string sTempMovieXMLDoc = sSaveLoc + objNodeID + ".xml";
                            string tempSwfDocToConvert = sSaveLoc + objNodeID + ".swf";

                            // Subscript text is moved down by half its font size, with integer
                            // division. For example, 18 points moves it 9 and 11 points moves it
                            // 5.
                            if (theShapeMgmt.get_GroupFontSubScriptStatusHavingSameFormatInTheLine(iCntGroup) == -1)//move down half of the font size
                            {
                                int fontSpace = 10;
                                int fontOffset = 5;
                                fontSpace = (int)theShapeMgmt.get_GroupFontSizeHavingSameFormatInTheLine(iCntGroup);
                                fontOffset = fontSpace / 2;
                                theFlashXMLMovieDocWriter2.AddTranslateNode(0, fontOffset, true);
                            }

                            ((XMLDocBase)theFlashXMLMovieDocWriter2).SaveDocument(sTempMovieXMLDoc);

                            // The group movie is saved first and then converted to an SWF at once.
                            // The main writer only records the SWF path, so the file must exist
                            // before the main movie is built.
                            XMLToFlashConverter theConverter = new XMLToFlashConverter();
                            theConverter.SetFileNames(sTempMovieXMLDoc, tempSwfDocToConvert);
                            theConverter.StartConversion();

                            //Add the XML locations as external sprites
                            theFlashXMLWriter_in.AddExtSpriteNode(objNodeID, tempSwfDocToConvert);

                            // Each sprite is wrapped inside block node, having all the details of the texts 
                            // and translations to take.
                            structBlockNodeInfo tempBlockInfo = new structBlockNodeInfo();
                            // The block's horizontal position is the group's left coordinate on
                            // the slide. The second pass later makes it relative to the paragraph.
                            int iXX = (int)theShapeMgmt.get_GroupCoOrdinateLeftHavingSameFormatInTheLine(iCntGroup);
                            int iYY = 0;

                            // Normal text is placed so that baselines line up. For example, a top
                            // of 100, a group height of 40, a largest descent of 8 and an ascent
                            // of 25 give 100 + 32 - 25 = 107.
                            if (iIsTheText2BeShiftedUp == 0)//if none of the text is bulleted then proceed as normal
                            {
                                int MaxFontHeights = (int)theShapeMgmt.get_GroupFontSizeHavingSameFormatInTheLine(iCntGroup);
                                int theFntHeight = (int)theShapeMgmt.get_GroupHeightHavingSameFormat(iCntGroup);
                                int theTopHeight = (int)theShapeMgmt.get_GroupCoOrdinateTopValHavingSameFormatInTheLine(iCntGroup);
                                string fName = theShapeMgmt.get_GroupFontNameHavingSameFormatInTheLine(iCntGroup);
                                theFntHeight -= iMaxDescent;
                                int iAP = (int)GetAscentPixels(fName, MaxFontHeights);
                                iYY = theTopHeight + theFntHeight - iAP;
                            }
                            else
                            {
                                //this block modify the text position that should appear as its previous or next text
                                int MaxFontHeights = 0;
                                // A bullet takes its height from the next group in the line, minus
                                // the largest descent, so it lines up with the text that follows.
                                // If the bullet is the last group, that height is 0. For example,
                                // a top of 100, a next height of 40, a descent of 8 and an ascent
                                // of 20 give 112.
                                if (iCntGroup + 1 <= iGrpCnt)
                                {
                                    MaxFontHeights = (int)theShapeMgmt.get_GroupHeightHavingSameFormat(iCntGroup + 1);
                                    MaxFontHeights = (int)(MaxFontHeights - iMaxDescent);
                                }

                                string fName = theShapeMgmt.get_GroupFontNameHavingSameFormatInTheLine(iCntGroup);
                                int fSize = (int)theShapeMgmt.get_GroupFontSizeHavingSameFormatInTheLine(iCntGroup);
                                int iAP = (int)GetAscentPixels(fName, fSize);
                                iYY = (int)theShapeMgmt.get_GroupCoOrdinateTopHavingSameFormatInTheLine(iCntGroup);
                                iYY = iYY + MaxFontHeights - iAP;
                            }
                            // The group number is passed as the block's line field. Positions are
                            // stored as invariant-culture strings and parsed back as integers in
                            // the second pass.
                            string theFixdLine = iCntGroup.ToString(CultureInfo.InvariantCulture);
                            string id = objNodeID;
                            string type = "Text";
                            string messText = "";

                            //Build block
                            tempBlockInfo.SetBlockInfo(iXX.ToString(CultureInfo.InvariantCulture), iYY.ToString(CultureInfo.InvariantCulture), theFixdLine, id, type, messText);

                            // Add the block details to the list - which will be used later
                            paragraphManip.CreateBlockNode(tempBlockInfo);
                        }

                    }//end of loop each group

                }//end of loop each line

            }//end of loop for paras

            //-------------------------
            // Second pass to place the blocks of each paragraph in a sprite.
            paragraphManip.InitDocReading();
            // InitDocReading must be called before the paragraph index is set and blocks are read.
            // The loop then runs over the same 1-based paragraph range as the first pass.
            for (int iPara = 1; iPara <= iPacount && !stopConversion; iPara++)
            {
                structBlockNodeInfo tempBlockInfo = new structBlockNodeInfo();

                // For example, slide 2, shape 5, paragraph 1 gives sld2shp5para1sprt. It is
                // exported as export_sld2shp5para1sprt.
                string sSpriteID = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID +
                    "para" + iPara + "sprt";

                paragraphManip.CurrentParagraphIndex = iPara;
                // A paragraph with no blocks, for example one whose groups were all empty, gets no
                // sprite at all.
                if (paragraphManip.GetBlockNodesCountInCurrentPara() >= 1)
                {
                    int iBlockNodesCount = paragraphManip.GetBlockNodesCountInCurrentPara();
                    int iStrtingXPos = 0;
                    int iStrtingYPos = 0;
                    // The paragraph's starting position becomes the sprite's origin, and every
                    // block is shifted by it.
                    paragraphManip.GetParagraphPosition(ref iStrtingXPos, ref iStrtingYPos);

                    theFlashXMLWriter_in.AddSpriteNode(sSpriteID, "export_" + sSpriteID);
                    for (int iCntBlock = 1; iCntBlock <= iBlockNodesCount && !stopConversion; iCntBlock++)
                    {
                        structBlockNodeInfo tempBlockStruct = (structBlockNodeInfo)
                            paragraphManip.GetBlockNodeInfo(iCntBlock);

                        // Each group sprite is placed at a depth equal to its block number,
                        // starting at 1, so later groups draw above earlier ones.
                        theFlashXMLWriter_in.AddPlaceObjectNode(tempBlockStruct.id, iCntBlock.ToString(CultureInfo.InvariantCulture), "Sprite", false);
                        // For example, a block at 150, 220 in a paragraph that starts at 100, 200
                        // is translated by 50, 20.
                        int iTranslateX = Int32.Parse(tempBlockStruct.left) - iStrtingXPos;
                        int iTranslateY = Int32.Parse(tempBlockStruct.top) - iStrtingYPos;
                        theFlashXMLWriter_in.AddTranslateNode(iTranslateX, iTranslateY, false);

                    }
                }
            }
            //-------------------------
        }

    }
}
