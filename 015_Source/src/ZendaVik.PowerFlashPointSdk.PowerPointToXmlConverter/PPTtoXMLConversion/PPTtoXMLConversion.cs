/*
 * Turns the text of a PowerPoint shape into Flash XML: font nodes, text nodes, one SWF file per
 * text group, one sprite per paragraph, and XML dumps of paragraph text. A ShapeMgmtClass
 * automation object is pointed at a shape by slide and shape index before anything is read from
 * it. AddSpriteForParagraphsInThisShape walks paragraphs, lines and same-format groups. For each
 * non-empty group it builds a small Flash document, converts it to a SWF in the temp folder and
 * records the group's position in a ShapeParagraphsManip. It then places the recorded blocks into
 * the caller's writer. State shared with the rest of the class includes m_iCurrentSlide,
 * m_theTextInfo, m_fontInfoList, the temp folder, the movie settings and stopConversion, which the
 * paragraph, line, group, block and font-search loops check so that a cancel ends them early.
 */
using System;
using System.IO;
using ATL_PPTAutomation;
using Microsoft.Office.Core;
using MsoTextOrientation = Microsoft.Office.Core.MsoTextOrientation;
using ZendaVik.FlashLib.FlashConverter;
using ZendaVik.PowerFlashPointSDK.PFPXmlGenerator;
using System.Xml;
using ZendaVik.Utils.XML;
using ZendaVik.Utils.GeneralFunctions;
using System.Resources;
using System.Globalization;
using System.Text;
using System.Drawing;
using ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip;
using ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip2007;

namespace ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter
{
    /// <summary>
    /// Class for converting PowerPoint 2000, 2003 or 2007 file to flash 3.0 file
    /// </summary>
    public partial class PPTtoXMLConversion : PowerPointToXMLConverterGlobalObjects
    {
        #region Private Member Functions

        /// <summary>
        /// Adds text edit tag for the specified shape.
        /// </summary>
        /// <param name="theFalshXMLWriter_in">flash XML writer</param>
        /// <param name="iShapeInfoListIndex_in">shape info list index</param>
        public void AddTextEditTag(ref FlashXMLDocWriter theFalshXMLWriter_in, int iShapeInfoListIndex_in)
        {

            // Every value here is a literal, so each call adds the same text edit node: bounds 0,0
            // to 100,500, embedded 30-point non-bold Arial, charset 0, content "Text".
            TextEditNodeInfo textEditInfo = new TextEditNodeInfo();
            textEditInfo.left = 0;
            textEditInfo.top = 0;
            textEditInfo.right = 100;
            textEditInfo.bottom = 500;
            textEditInfo.fontInfo.Bold = false;
            textEditInfo.fontInfo.Italic = false;
            textEditInfo.fontInfo.Antialias = false;
            textEditInfo.fontInfo.Embedded = true;
            textEditInfo.fontInfo.Charset = 0x00;
            textEditInfo.fontInfo.Name = "Arial";
            textEditInfo.fontInfo.Size = 30;
            textEditInfo.contentText = "Text";
            theFalshXMLWriter_in.AddTextEditNode(textEditInfo);
        }

        /// <summary>
        /// Adds the stop action in the root scene.
        /// </summary>
        /// <param name="theFlashWriter_in">Flash XML writer.</param>
        public void AddStopScript(ref FlashXMLDocWriter theFlashWriter_in)
        {
            // The ActionScript stop() call halts the playhead of the timeline that this script
            // node is written to; the second argument is passed as true.
            theFlashWriter_in.AddScriptNode("stop();", true);
        }

        /// <summary>
        /// Adds the character info tag in the root scene of the movie.
        /// </summary>
        /// <param name="theFlashXMLWriter_in">Flash XML writer.</param>
        /// <param name="iShapeInfoListIndex_in">Index of the shape info in the shape info list.</param>
        public void AddCharacterInfoTag(ref FlashXMLDocWriter theFlashXMLWriter_in, int iShapeInfoListIndex_in)
        {
            // The one-based parameter is turned into a zero-based position by subtracting 1, so an
            // index of 1 reads the first entry of m_shapeInfoList.
            ShapeInfo theShapeInfo = (ShapeInfo)m_shapeInfoList.GetByIndex(iShapeInfoListIndex_in - 1);
        }

        private double GetTotalFromTimingTag(ref string[] arrTiming)
        {
            double totalTime = 0.0;
            for(int i=0;i<arrTiming.Length;i++)
                totalTime += Convert.ToDouble(arrTiming[i]);
            return totalTime;
        }

        /// <summary>
        /// Saves the text details of the shape into XML file.
        /// </summary>
        /// <param name="sFilePath_in">The file path to save.</param>
        /// <param name="iIndex_in">The index of the shape.</param>
        public void SaveShapeTextDetailsInXMLFile(string sFilePath_in, int iIndex_in)
        {
            // The output is UTF-8 and indented, with a single Paragraph root element that is
            // opened below.
            XmlTextWriter textFileForShape = new XmlTextWriter(sFilePath_in, System.Text.Encoding.UTF8);
            int iParagraphsCount = 0;
            ShapeMgmtClass theShape2 = new ShapeMgmtClass();

            // Automation is started, then the slide and shape are chosen by index (cast to Int16),
            // before any size or paragraph query is made on the object.
            theShape2.StartAutomation();
            theShape2.CurrentSlide = (Int16)m_iCurrentSlide;
            theShape2.CurrentShape = (Int16)iIndex_in;
            // Left and top come from m_currentShapeRect, while height and width are read from the
            // automation shape; SaveShapeTextDetailsInXMLFile2 takes all four values from the
            // shape.
            m_theTextInfo.iShapeLeft = m_currentShapeRect.left;
            m_theTextInfo.iShapeTop = m_currentShapeRect.top;
            m_theTextInfo.iShapeHeight = (int)theShape2.Height;
            m_theTextInfo.iShapeWidth = (int)theShape2.Width;
            textFileForShape.Formatting = Formatting.Indented;
            textFileForShape.WriteStartDocument();
            //write the root element here..
            textFileForShape.WriteStartElement("Paragraph");
            //Start write the paragraphs
            iParagraphsCount = theShape2.ParagraphsCount;
            // The paragraph count is stored in the field even when no paragraph XML is written
            // below.
            m_iNumberOfTextParagraphs = iParagraphsCount;
            // The animation reader is pointed at the current slide before it is queried with this
            // shape's ID.
            customAnimDocReader.SlideIndex = m_iCurrentSlide;
            // Without a letter-by-letter or word-by-word custom animation nothing is written
            // between the root's start and end, so the file holds an empty Paragraph element.
            if (customAnimDocReader.DoesThisShapeContainsLetterByLetterOrWordByWordCustomAnimation(theShape2.ID) == true)
            {
                //to create the xml for the shape text having letter by letter or word by word custom animation
                for (int i = 1; i <= iParagraphsCount && !stopConversion; i++)
                {
                    // Paragraphs are 1-based, from 1 to iParagraphsCount; setting stopConversion
                    // ends the loop before the next paragraph, and the document is still closed
                    // below with whatever was written.
                    CreateCurrentShapeTextXMLForTheParaWithByLetterByWord(i, ref theShape2, ref textFileForShape);
                }
            }
            // Closes the Paragraph root; WriteEndDocument closes any elements still open, and
            // Close flushes and releases the file.
            textFileForShape.WriteEndElement();
            textFileForShape.WriteEndDocument();
            textFileForShape.Close();
        }

        /// <summary>
        /// Saves the text details of the shape into XML file.
        /// </summary>
        /// <param name="sFilePath_in">The file path to save.</param>
        /// <param name="iIndex_in">The index of the shape.</param>
        public void SaveShapeTextDetailsInXMLFile2(string sFilePath_in, int iIndex_in)
        {
            // Builds the Paragraph document in memory through XMLDocWriter and writes it in one
            // SaveDocument call at the end; here every shape gets paragraph XML, with no check on
            // its animation.
            XMLDocWriter thepptDocWriter = new XMLDocWriter();
            int iParagraphsCount = 0;

            ShapeMgmtClass theShape2 = new ShapeMgmtClass();

            theShape2.StartAutomation();
            theShape2.CurrentSlide = (Int16)m_iCurrentSlide;
            theShape2.CurrentShape = (Int16)iIndex_in;
            // Position is read from the shape itself, and the int casts truncate, so a left of
            // 72.9 becomes 72.
            m_theTextInfo.iShapeLeft = (int)theShape2.Left;
            m_theTextInfo.iShapeTop = (int)theShape2.Top;
            m_theTextInfo.iShapeHeight = (int)theShape2.Height;
            m_theTextInfo.iShapeWidth = (int)theShape2.Width;
            //write the root element here..
            thepptDocWriter.CreateRootNode("Paragraph");
            //Start write the paragraphs
            iParagraphsCount = theShape2.ParagraphsCount;
            m_iNumberOfTextParagraphs = iParagraphsCount;
            // Each 1-based paragraph is appended by CreateCurrentShapeTextXMLForThePara2; a cancel
            // stops the loop, and the paragraphs added so far are still saved.
            for (int i = 1; i <= iParagraphsCount && !stopConversion; i++)
            {
                CreateCurrentShapeTextXMLForThePara2(i, ref theShape2, ref thepptDocWriter);
            }
            thepptDocWriter.SaveDocument(sFilePath_in);
        }

        /// <summary>
        /// Writes a font node for one same-format group into the given writer under fontID without
        /// consulting m_fontInfoList, so repeated calls add repeated nodes. The status getters
        /// return -1 for a set flag, and only -1 counts as set.
        /// </summary>
        private void AddFontIntoMovie(string fontID, ShapeMgmtClass theShapeMgmt, ref FlashXMLDocWriter theFlashXMLWriter_in, int groupIndex,int isunicode)
        {
            string fontName = "";
            int fontSize = MAX_SHP_COUNT_FOR_GRP_OP; 
            bool fontBold = false;
            bool fontItalic = false;
            FontInfo theFontInfo = new FontInfo();

            fontName = theShapeMgmt.get_GroupFontNameHavingSameFormatInTheLine(
                groupIndex);
            // When isunicode is 1, the group's font name is replaced with Arial Unicode MS, while
            // size, bold and italic still come from the group.
            if (isunicode == 1)
            {
                fontName = "Arial Unicode MS";
            }
            fontSize = (int)theShapeMgmt.get_GroupFontSizeHavingSameFormatInTheLine(
                groupIndex);
            if (theShapeMgmt.get_GroupFontBoldStatusHavingSameFormatInTheLine(
                groupIndex) == -1)
                fontBold = true;
            if (theShapeMgmt.get_GroupFontItalicStatusHavingSameFormatInTheLine(
                groupIndex) == -1)
                fontItalic = true;
            theShapeMgmt.get_GroupFontUnderlineStatusHavingSameFormatInTheLine(
                groupIndex);
            //to make flash reads the fonts which require smaller size for superscripts or subscripts
            //	having different size.
            if (theShapeMgmt.get_GroupFontSuperScriptStatusHavingSameFormatInTheLine(
                groupIndex) == -1)
                fontSize = fontSize * 2 / 3;
            // Superscript and subscript each scale the size to two thirds with integer division,
            // so 24 becomes 16 and 20 becomes 13; if both flags are -1 the scaling applies twice,
            // and 24 becomes 10.
            if (theShapeMgmt.get_GroupFontSubScriptStatusHavingSameFormatInTheLine(
                groupIndex) == -1)
                fontSize = fontSize * 2 / 3;
            // The two true arguments and charset 0x00 are the same for every font written by this
            // method.
            theFontInfo.SetFontInfo(fontName, fontSize, fontBold, fontItalic, true, true, 0x00);
            theFlashXMLWriter_in.AddFontNode(theFontInfo, fontID);
        }

        /// <summary>
        /// Adds a font in a movie for shape contains custom animation by letter/word
        /// </summary>
        /// <param name="fontID">id of the font node to add.</param>
        /// <param name="fontName">name of the font.</param>
        /// <param name="iBold">bold status of the font, -1 when bold.</param>
        /// <param name="iItalic">italic status of the font, -1 when italic.</param>
        /// <param name="iUnderline">underline status of the font.</param>
        /// <param name="fontSize">size of the font.</param>
        /// <param name="theFlashXMLWriter_in">Xml Writer for the dynamic file.</param>
        /// <param name="isunicode">1 when the text needs a unicode font.</param>
        private void AddFontIntoMovieForLetterByLetterAndWordByWord(string fontID, string fontName, int iBold, int iItalic, int iUnderline, int fontSize, ref FlashXMLDocWriter theFlashXMLWriter_in,int isunicode)
        {
                // Takes the name, style flags and size from the caller instead of the group
                // getters, and applies no superscript or subscript scaling; only -1 marks bold or
                // italic.
                bool fontBold = false;
                bool fontItalic = false;
                FontInfo theFontInfo = new FontInfo();

                if (-1 == iBold)
                    fontBold = true;
                if (-1 == iItalic)
                    fontItalic = true;

            // As in AddFontIntoMovie, an isunicode of 1 replaces the name with Arial Unicode MS.
            if (isunicode == 1)
            {
                fontName = "Arial Unicode MS";
            }
            theFontInfo.SetFontInfo(fontName, fontSize, fontBold, fontItalic, true, true, 0x00);
            theFlashXMLWriter_in.AddFontNode(theFontInfo, fontID);
        }


        /// <summary>
        /// Checks if the font of the shape is already inserted in the movie, this function avoids insertion of 
        /// duplicate fonts and also if the font is already there the function updates font id given with the already
        /// added font id
        /// </summary>
        /// <param name="fontID">string which will contains the font id if font already added.</param>
        private void CheckAndAddFontIntoMovie(ref string fontID, ShapeMgmtClass theShapeMgmt, ref FlashXMLDocWriter theFlashXMLWriter_in, int groupIndex)
        {
            // Reads the same group properties as AddFontIntoMovie but applies neither the unicode
            // name swap nor the superscript or subscript scaling, so the comparison and the stored
            // entry use the group's raw name and size.
            string fontName = "";
            int fontSize = MAX_SHP_COUNT_FOR_GRP_OP;
            bool fontBold = false;
            bool fontItalic = false;
            FontInfo theFontInfo = new FontInfo();

            fontName = theShapeMgmt.get_GroupFontNameHavingSameFormatInTheLine(
                groupIndex);
            fontSize = (int)theShapeMgmt.get_GroupFontSizeHavingSameFormatInTheLine(
                groupIndex);
            if (theShapeMgmt.get_GroupFontBoldStatusHavingSameFormatInTheLine(
                groupIndex) == -1)
                fontBold = true;
            if (theShapeMgmt.get_GroupFontItalicStatusHavingSameFormatInTheLine(
                groupIndex) == -1)
                fontItalic = true;
            theShapeMgmt.get_GroupFontUnderlineStatusHavingSameFormatInTheLine(
                groupIndex);
            theFontInfo.SetFontInfo(fontName, fontSize, fontBold, fontItalic, true, true, 0x00);
            string alreadyAddedFontID = "";
            // On a match the caller's fontID is overwritten with the earlier ID and nothing is
            // written, so callers must use the returned fontID; e.g. if "f1" holds Arial 24 bold
            // and a later call passes "f7" with the same values, fontID becomes "f1".
            if (GetFontIDIsThisFontAlreadyAdded(theFontInfo, ref alreadyAddedFontID) == true)
            {
                fontID = alreadyAddedFontID;
                return;
            }
            // A new font is both written and recorded under fontID, so later calls with the same
            // name, size, bold and italic find it; underline and the other SetFontInfo values play
            // no part in the match.
            theFlashXMLWriter_in.AddFontNode(theFontInfo, fontID);
            m_fontInfoList.Add(fontID, theFontInfo);
        }

        /// <summary>
        /// Scans m_fontInfoList by index and returns the key of the first entry whose name, bold,
        /// italic and size equal fontInfo's. alreadyAddedFontID is left unchanged when nothing
        /// matches. If stopConversion is already true, the loop does not run and the method reports
        /// no match.
        /// </summary>
        private bool GetFontIDIsThisFontAlreadyAdded(FontInfo fontInfo, ref string alreadyAddedFontID)
        {
            bool fontIsAlreadyAdded = false;

            for (int i = 0; i < m_fontInfoList.Count && stopConversion == false; i++)
            {
                FontInfo theFontInfo = (FontInfo)(m_fontInfoList.GetByIndex(i));
                // The name test uses string ==, which is ordinal and case-sensitive, so "Arial"
                // and "arial" count as different fonts.
                if (theFontInfo.Name == fontInfo.Name && theFontInfo.Bold == fontInfo.Bold && theFontInfo.Italic == fontInfo.Italic && theFontInfo.Size == fontInfo.Size)
                {
                    alreadyAddedFontID = (string)(m_fontInfoList.GetKey(i));
                    fontIsAlreadyAdded = true;
                    break;
                }
            }
            return fontIsAlreadyAdded;
        }

        /// <summary>
        /// Adds the sprites for the paragraphs in this shape in order to make it suitable for animation.
        /// </summary>
        /// <param name="theShapeInfo">The shape info.</param>
        /// <param name="theFlashXMLWriter_in">The flash XML writer.</param>
        /// <param name="paragraphManip">The paragraph manip.</param>
        private void AddSpriteForParagraphsInThisShape(ShapeInfo theShapeInfo, ref FlashXMLDocWriter theFlashXMLWriter_in, ref ShapeParagraphsManip paragraphManip)
        {
            // One automation object serves the whole method; it is cast to IShapeMgmt2 for the
            // paragraph and group getters, and back to ShapeMgmtClass when passed to
            // AddFontIntoMovie.
            IShapeMgmt2 theShapeMgmt = (IShapeMgmt2)(new ShapeMgmtClass());
            theShapeMgmt.StartAutomation();
            theShapeMgmt.CurrentSlide = (Int16)m_iCurrentSlide;
            theShapeMgmt.CurrentShape = (Int16)theShapeInfo.shapeIndex;
            int iParagraphsCount = theShapeMgmt.ParagraphsCount;


            // Phase one: for each 1-based paragraph, record its geometry, then turn each line's
            // non-empty same-format groups into a SWF file and a block node in paragraphManip.
            // Phase two, after InitDocReading, places those blocks into paragraph sprites.
            for (int iCurrentParagraphIndex = 1; iCurrentParagraphIndex <= iParagraphsCount && stopConversion == false; iCurrentParagraphIndex++)
            {
                int theWidth = (int)theShapeMgmt.get_ParagraphWidth(iCurrentParagraphIndex);
                int theHeight = (int)theShapeMgmt.get_ParagraphHeight(iCurrentParagraphIndex);

                float fRotatedLeft = 0f, fRotatedTop = 0f;
                float fLeft1 = 0f, fTop1 = 0f, fLeft2 = 0f, fTop2 = 0f, fLeft3 = 0f, fTop3 = 0f, fLeft4 = 0f, fTop4 = 0f;

                // Value 1 is msoTextOrientationHorizontal. Horizontal text records one rotated
                // left/top point, and any other orientation records all four corners of the
                // rotated bounds. Convert.ToInt32 rounds halves to even, so 2.5 becomes 2 and 3.5
                // becomes 4.
                if (theShapeMgmt.TextFrameOrientation == 1)
                {
                    fRotatedLeft = theShapeMgmt.get_ParagraphRotatedLeft(iCurrentParagraphIndex);
                    fRotatedTop = theShapeMgmt.get_ParagraphRotatedTop(iCurrentParagraphIndex);
                    paragraphManip.CreateParagraphNode(iCurrentParagraphIndex, theWidth, theHeight, Convert.ToInt32(fRotatedLeft), Convert.ToInt32(fRotatedTop));
                }
                else
                {
                    theShapeMgmt.GetParagraphRotatedBounds(iCurrentParagraphIndex, out fLeft1, out fTop1, out fLeft2, out fTop2, out fLeft3, out fTop3, out fLeft4, out fTop4);
                    paragraphManip.CreateParagraphNode(iCurrentParagraphIndex, theWidth, theHeight, Convert.ToInt32(fLeft1), Convert.ToInt32(fTop1), Convert.ToInt32(fLeft2), Convert.ToInt32(fTop2), Convert.ToInt32(fLeft3), Convert.ToInt32(fTop3), Convert.ToInt32(fLeft4), Convert.ToInt32(fTop4));
                }

                int iLinesCount = theShapeMgmt.get_LinesCountInTheParagraph(iCurrentParagraphIndex);

                for (int iLineIndex = 1; iLineIndex <= iLinesCount && stopConversion == false; iLineIndex++)
                {
                    // The group getters below are called with only the group index i; the
                    // paragraph and line are passed only to this count call.
                    int iCountGrps = theShapeMgmt.get_CountOfGroupsHavingSameFormatsInTheLine(iCurrentParagraphIndex, iLineIndex);
                    int iFontMaxDecent = 0, iFontMaxSize = 0, iFontMaxAscent = 0;
                    // First pass: the largest descent, ascent and font size among the line's
                    // groups, later used for the rotated top offset and for each group's y
                    // position; e.g. groups of 18 and 28 points give iFontMaxSize 28. Group 1 is
                    // skipped only when it is bulleted.
                    for (int i = 1; i <= iCountGrps && stopConversion == false; i++)//1st group is blnk string with default format
                    {
                        if (1 == i && 0 < theShapeMgmt.get_IsTheGroupStringHavingSameFormatInTheLineBulleted(i))
                            continue;
                        int iCurFontDecent = 0;
                        int iCurFontAscent = 0;
                        string sFontNm = theShapeMgmt.get_GroupFontNameHavingSameFormatInTheLine(i);
                        int iFontSz = (int)theShapeMgmt.get_GroupFontSizeHavingSameFormatInTheLine(i);
                        iCurFontDecent = (int)GetDecentPixels(sFontNm, iFontSz);
                        if (iFontMaxDecent < iCurFontDecent)
                            iFontMaxDecent = iCurFontDecent;
                        iCurFontAscent = (int)GetAscentPixels(sFontNm, iFontSz);
                        if (iFontMaxAscent < iCurFontAscent)
                            iFontMaxAscent = iCurFontAscent;
                        if (iFontSz > iFontMaxSize)
                            iFontMaxSize = iFontSz;
                    }//for (int i=1;i<=iCountGrps;i++)

                    for (int i = 1; i <= iCountGrps && stopConversion == false; i++)//1st group is blnk string with default format
                    {
                        // Second pass: each group becomes its own small Flash movie with a 100 by
                        // 100 header in theFlashXMLDoc, while theFlashXMLWriter_in receives only
                        // the resulting external sprite and, in the underline branch, the shape's
                        // scripts.
                        CallElementProcessingEvent("Processing text information for line " + iLineIndex + " of shape " + theShapeInfo.shapeID);
                        FlashXMLDocWriter theFlashXMLDoc = new FlashXMLDocWriter();
                        MovieAttributes theMovieAttrs = new MovieAttributes();
                        int iHyperLinkSlidenum = -1;
                        // The frame rate is parsed with the invariant culture, while version,
                        // compressed flag and JPEG compression use the current culture; a version
                        // above 255 or any unparsable value throws here.
                        theMovieAttrs.SetAttributes(0, 0, 100, 100, float.Parse(m_sMovieFrameRate, CultureInfo.InvariantCulture), byte.Parse(m_sMovieVersion), bool.Parse(m_sMovieCompressed), int.Parse(m_sJpegCompression));
                        theFlashXMLDoc.CreateMovieHeaderNode(theMovieAttrs);
                        string theString = theShapeMgmt.get_GroupStringHavingSameFormatInTheLine(i);

                        string groupHyperlink = theShapeMgmt.get_GroupHyperLinkHavingSameFormatInTheLine(i);
                        iHyperLinkSlidenum = GetSldIndexFromHyperlinkSubAddress(groupHyperlink, m_iCurrentSlide, m_iSlidesCount);
                        int iUnderline = theShapeMgmt.get_GroupFontUnderlineStatusHavingSameFormatInTheLine(i);
                        int iFontSize = (int)theShapeMgmt.get_GroupFontSizeHavingSameFormatInTheLine(i);
                        int iBulleted = theShapeMgmt.get_IsTheGroupStringHavingSameFormatInTheLineBulleted(i);
                        int grpHeight = (int)theShapeMgmt.get_GroupHeightHavingSameFormat(i);
                        int iGrpLeft = (int)theShapeMgmt.get_GroupCoOrdinateLeftHavingSameFormatInTheLine(i);
                        int iGrpWidth = (int)theShapeMgmt.get_GroupWidthHavingSameFormat(i);
                        int iTheStrLength = 0;
                        if (null != theString)
                        {
                            iTheStrLength = theString.Length;
                        }
                        // A trailing, then a leading, vertical tab (char 11) or tab is removed,
                        // one character per end; "\tHello\v" becomes "Hello", "\t\tA" becomes
                        // "\tA", and "\v" alone becomes empty.
                        if (iTheStrLength > 0)
                        {
                            string sIdentifySpcNewLn = "";
                            sIdentifySpcNewLn = theString.Substring(iTheStrLength - 1, 1);
                            if (sIdentifySpcNewLn.IndexOf((char)11) >= 0 || sIdentifySpcNewLn.IndexOf('\t') >= 0)
                            {
                                if (iTheStrLength == 1)
                                {
                                    theString = "";
                                }
                                else
                                {
                                    theString = theString.Substring(0, iTheStrLength - 1);
                                }
                            }
                            // The length is recomputed after the trailing strip so the leading
                            // check sees the shortened string; a string that became empty skips
                            // that check.
                            iTheStrLength = theString.Length;
                            if (iTheStrLength > 0)
                            {
                                sIdentifySpcNewLn = theString.Substring(0, 1);
                                if (sIdentifySpcNewLn.IndexOf((char)11) >= 0 || sIdentifySpcNewLn.IndexOf('\t') >= 0)
                                {
                                    if (iTheStrLength == 1)
                                    {
                                        theString = "";
                                    }
                                    else
                                    {
                                        theString = theString.Substring(1, iTheStrLength - 1);
                                    }
                                }
                            }
                        }
                        if (theString != null)
                            theString = TrimExcludingSpace(theString);
                        // Groups whose text is null or empty after trimming produce no font, SWF
                        // or block node.
                        if (theString != null && "" != theString)//to consider the blank string also for other transitions.
                        {
                            string fontID = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" + iCurrentParagraphIndex + "line" + iLineIndex + "font" + i;
                            int iMainCharUnicodeRange = 0; //This flag shows whether the text needs a unicode font
                            // The unicode font is chosen only for non-bulleted groups that contain
                            // a character above U+00FF other than the listed quotes, dashes and
                            // ellipsis, which are replaced by spaces just for the test; “Hi” alone
                            // keeps the group's font.
                            if (System.Text.RegularExpressions.Regex.IsMatch(theString, @".*[^\u0000-\u00FF].*") && 0 == iBulleted)//to consider the unicode characters also
                            {
                                string sTemp = theString;
                                sTemp = sTemp.Replace('“', ' ');
                                sTemp = sTemp.Replace('”', ' ');
                                sTemp = sTemp.Replace('’', ' ');
                                sTemp = sTemp.Replace('‘', ' ');
                                sTemp = sTemp.Replace('—', ' ');
                                sTemp = sTemp.Replace("…", " ");
                                sTemp = sTemp.Replace("–", " ");
                                if (System.Text.RegularExpressions.Regex.IsMatch(sTemp, @".*[^\u0000-\u00FF].*") == true)
                                {
                                    iMainCharUnicodeRange = 1;
                                }//if (System.Text.RegularExpressions.Regex.IsMatch(theString,@".*[^\u0000-\u00FF].*")==true)
                            }//if (System.Text.RegularExpressions.Regex.IsMatch(theString,@".*[^\u0000-\u00FF].*")==true && 0==iBulleted)//to consider the unicode characters also
                            AddFontIntoMovie(fontID, (ShapeMgmtClass)theShapeMgmt, ref theFlashXMLDoc, i, iMainCharUnicodeRange);
                            // This group ID serves as the text node ID, the external sprite ID and
                            // the base name of the temp XML and SWF files.
                            string tempTextsprtID = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" + iCurrentParagraphIndex + "line" + iLineIndex + "group" + i;
                            Text2NodeInfo theTxtInfo = new Text2NodeInfo();
                            bool bIsTheStrHyperLink = false;
                            bIsTheStrHyperLink = (groupHyperlink != "" && groupHyperlink != null);
                            theTxtInfo.alpha = 255;
                            theTxtInfo.contentText = theString;
                            theTxtInfo.fontID = fontID;
                            theTxtInfo.id = tempTextsprtID;
                            theTxtInfo.textAlignment = enumTextAlignment.staLeft;
                            // Color.FromArgb(int) puts the low byte into B, and textColor is built
                            // with B, G and R swapped, so the low byte ends up as red; 0x0000FF
                            // gives opaque pure red. The fixed hyperlink colour comes out as R 0,
                            // G 0x99, B 0x99 after the same swap.
                            Color theBrush = Color.FromArgb(theShapeMgmt.get_GroupFontColorHavingSameFormatInTheLine(i));
                            if (bIsTheStrHyperLink == true)
                                theBrush = Color.FromArgb(0x99, 0x99, 0x00);
                            theTxtInfo.textColor = System.Drawing.Color.FromArgb(255, theBrush.B, theBrush.G, theBrush.R);
                            theTxtInfo.left = 0;
                            theTxtInfo.top = 0;
                            // Offsets apply only when the shape is rotated or the text frame has a
                            // vertical or rotated Far East orientation; unrotated horizontal text
                            // keeps top 0.
                            if (theShapeMgmt.RotationAngle != 0.0f || theShapeMgmt.TextFrameOrientation == (int)MsoTextOrientation.msoTextOrientationVerticalFarEast || theShapeMgmt.TextFrameOrientation == (int)MsoTextOrientation.msoTextOrientationDownward || theShapeMgmt.TextFrameOrientation == (int)MsoTextOrientation.msoTextOrientationUpward || theShapeMgmt.TextFrameOrientation == (int)MsoTextOrientation.msoTextOrientationDownward || theShapeMgmt.TextFrameOrientation == (int)MsoTextOrientation.msoTextOrientationHorizontalRotatedFarEast)
                            {
                                // VerticalFarEast and Downward shift the text by the line's
                                // largest ascent minus the ascent of CharacterFontName at
                                // CharacterFontSize, and Upward uses the same difference negated;
                                // maxima of 30 and a character ascent of 22 give 8 or -8.
                                if (theShapeMgmt.TextFrameOrientation == (int)MsoTextOrientation.msoTextOrientationVerticalFarEast || theShapeMgmt.TextFrameOrientation == (int)MsoTextOrientation.msoTextOrientationDownward)
                                {
                                    int theCharSize = (int)theShapeMgmt.CharacterFontSize;
                                    string theCharName = theShapeMgmt.CharacterFontName;
                                    int theasc = (int)GetAscentPixels(theCharName, theCharSize);
                                    int theToppotision = iFontMaxAscent - theasc;
                                    theTxtInfo.top = theToppotision;
                                }
                                else if (theShapeMgmt.TextFrameOrientation == (int)MsoTextOrientation.msoTextOrientationUpward)
                                {
                                    int theCharSize = (int)theShapeMgmt.CharacterFontSize;
                                    string theCharName = theShapeMgmt.CharacterFontName;
                                    int theasc = (int)GetAscentPixels(theCharName, theCharSize);
                                    int theToppotision = iFontMaxAscent - theasc;
                                    theTxtInfo.top = -theToppotision;
                                }
                                else
                                {
                                    // Other rotated text: (largest descent - 0.2685 * largest
                                    // size) times the cosine of the angle, halved if that
                                    // difference is positive or multiplied by 1.5 otherwise, then
                                    // truncated and negated. Size 24, descent 20 and 60 degrees
                                    // give 13.556, then 6.778, then 3.389, so top becomes -3.
                                    double F_V_0_2685 = 0.2685;
                                    double dExtraHeight = F_V_0_2685 * iFontMaxSize;
                                    double dChHeng = iFontMaxDecent - dExtraHeight;
                                    double dYpos = 0, iSin = 0, iCos = 0;
                                    double dAngle = theShapeMgmt.RotationAngle * (Math.PI / 180.0);

                                    iCos = Math.Cos(dAngle);
                                    iSin = Math.Sin(dAngle);
                                    dYpos = dChHeng * iCos;
                                    if (dChHeng > 0)
                                        dYpos = dYpos / 2.0;
                                    else
                                        dYpos = dYpos * 3.0 / 2.0;
                                    theTxtInfo.top = -(int)dYpos;
                                }
                            }
                            // The text node is added before the underline and hyperlink branch,
                            // which places it by theTxtInfo.id.
                            theFlashXMLDoc.AddText2Node(theTxtInfo);

                            // Underlined or hyperlinked groups are wrapped in a sprite holding the
                            // text and a 1-pixel line one wider than the group, drawn in the same
                            // swapped text colour. Hyperlinks also get a fully transparent white
                            // rectangle the size of the group.
                            if (iUnderline != 0 || bIsTheStrHyperLink == true)
                            {
                                FillStyleNodeInfo theFillInfo = new FillStyleNodeInfo();
                                ShapeNodeInfo theShpNodeInfo = new ShapeNodeInfo();
                                theShpNodeInfo.id = "idUnderline";
                                theShpNodeInfo.rectangle = new System.Drawing.Rectangle(0, 0, iGrpWidth + 1, 1);
                                Color brushToChg = Color.FromArgb(theBrush.B, theBrush.G, theBrush.R);
                                theFillInfo.SetColorFillInfo(brushToChg, false);
                                theShpNodeInfo.fillInfo = theFillInfo;
                                theFlashXMLDoc.AddRectangleShapeNode(theShpNodeInfo);
                                string blankShpID = "shpBlankID";
                                if (bIsTheStrHyperLink == true)
                                {
                                    //to create the blank shpe for hyper link text string
                                    FillStyleNodeInfo theBlkFillInfo = new FillStyleNodeInfo();
                                    ShapeNodeInfo theBlkShp = new ShapeNodeInfo();
                                    Color blankClr = Color.FromArgb(0, 0xff, 0xff, 0xff);
                                    theBlkShp.id = blankShpID;
                                    theBlkShp.rectangle = new System.Drawing.Rectangle(0, 0, iGrpWidth, grpHeight);
                                    theBlkFillInfo.SetColorFillInfo(blankClr, true);
                                    theBlkShp.fillInfo = theBlkFillInfo;
                                    theFlashXMLDoc.AddRectangleShapeNode(theBlkShp);
                                }
                                //add a sprite to show the string and underline the string
                                string txtAndUnderline = "sprtTxtWithUnderlineID";
                                // Depths inside the sprite are: blank shape 0, text 1, underline
                                // 2. The translate node (0, grpHeight) is added right after the
                                // underline's placement, and the sprite is then placed at depth 1
                                // of the group movie.
                                theFlashXMLDoc.AddSpriteNode(txtAndUnderline);
                                if (bIsTheStrHyperLink == true)
                                    theFlashXMLDoc.AddPlaceObjectNode((blankShpID), "0", "Shape", false);
                                theFlashXMLDoc.AddPlaceObjectNode((theTxtInfo.id), "1", "Text", false);
                                theFlashXMLDoc.AddPlaceObjectNode((theShpNodeInfo.id), "2", "Shape", false);
                                theFlashXMLDoc.AddTranslateNode(0, grpHeight, false);
                                theFlashXMLDoc.AddPlaceObjectNode(txtAndUnderline, "1", "Sprite", true);

                                // For a positive PQP_ShapeType, the shape's non-null dynamic and
                                // static scripts are written to theFlashXMLWriter_in, not to the
                                // group movie, once for each underlined or hyperlinked group.
                                if (0 < theShapeInfo.PQP_ShapeType)//to make the animation properties
                                {
                                    if (null != theShapeInfo.PQP_DynamicScript)
                                        theFlashXMLWriter_in.AddSpriteScriptNode(theShapeInfo.PQP_DynamicScript, false);
                                    if (null != theShapeInfo.PQP_StaticScript)
                                        theFlashXMLWriter_in.AddSpriteScriptNode(theShapeInfo.PQP_StaticScript, false);
                                }//if (0<theShapeInfo.PQP_ShapeType)//to make the animation properties
                                if (true == bIsTheStrHyperLink)
                                {
                                    // When the slide lookup returns -1, the address is opened with
                                    // getURL in "_blank"; otherwise the click calls gotoAndStop
                                    // with the returned index plus one.
                                    if (iHyperLinkSlidenum == -1)
                                    {
                                        // Backslashes are escaped before quotes so that the
                                        // backslashes added for quotes are not doubled; a\b"c
                                        // becomes a\\b\"c inside the ActionScript string.
                                        groupHyperlink = groupHyperlink.Replace(@"\", @"\\");
                                        groupHyperlink = groupHyperlink.Replace("\"", "\\\"");
                                        theFlashXMLDoc.AddSpriteScriptNode("onClipEvent(release){ getURL(\"" + groupHyperlink + "\",\"_blank\"); }", true);
                                    }
                                    else
                                        theFlashXMLDoc.AddSpriteScriptNode("onClipEvent(release){_global.PFPPres.gotoAndStop(" + (iHyperLinkSlidenum + 1) + "); }", false);

                                }//if (bIsTheStrHyperLink == true)

                            }//if (iUnderline!=0 || bIsTheStrHyperLink == true)
                            else
                            {
                                // Plain groups place the text node directly at depth 1 of the
                                // group movie.
                                theFlashXMLDoc.AddPlaceObjectNode((theTxtInfo.id), "1", "Text", true);
                            }
                            // Both temp files are named after the group ID, so converting the same
                            // slide, shape, paragraph, line and group again overwrites them.
                            string tempSWFFileName1 = Path.Combine(m_sPFPTempFolder, "PPTtoXML", tempTextsprtID + ".xml");
                            string tempSWFFileName2 = Path.Combine(m_sPFPTempFolder, "PPTtoXML", tempTextsprtID + ".swf");
                            // Subscript groups get a final translate of half the font size with
                            // integer division, so 21 points gives 10.
                            if (-1 == theShapeMgmt.get_GroupFontSubScriptStatusHavingSameFormatInTheLine(i))
                            {
                                int iMediFontSize = MAX_SHP_COUNT_FOR_GRP_OP;
                                int iTopCoor = 5;
                                iMediFontSize = (int)theShapeMgmt.get_GroupFontSizeHavingSameFormatInTheLine(i);
                                iTopCoor = iMediFontSize / 2;
                                theFlashXMLDoc.AddTranslateNode(0, iTopCoor, true);
                            }
                            // The XML is saved first because the converter is given its path; the
                            // outer writer then refers to the produced SWF by path as an external
                            // sprite with the group ID.
                            theFlashXMLDoc.SaveDocument(tempSWFFileName1);

                            XMLToFlashConverter theXMLToFlashConveter = new XMLToFlashConverter();
                            theXMLToFlashConveter.SetFileNames(tempSWFFileName1, tempSWFFileName2);
                            theXMLToFlashConveter.StartConversion();
                            theFlashXMLWriter_in.AddExtSpriteNode(tempTextsprtID, tempSWFFileName2);
                            structBlockNodeInfo blockNode = new structBlockNodeInfo();
                            int xVal = (int)theShapeMgmt.get_GroupCoOrdinateLeftHavingSameFormatInTheLine(i);
                            int yVal = 0;
                            // Non-bulleted y is the group's top value plus its height less the
                            // line's largest descent, minus the group's own ascent; top 100,
                            // height 40, descent 8 and ascent 22 give 110.
                            if (0 == iBulleted)
                            {
                                int fontHt = (int)theShapeMgmt.get_GroupFontSizeHavingSameFormatInTheLine(i);
                                int FullHeight = (int)theShapeMgmt.get_GroupHeightHavingSameFormat(i);
                                int yPos = (int)theShapeMgmt.get_GroupCoOrdinateTopValHavingSameFormatInTheLine(i);
                                string fontName1 = theShapeMgmt.get_GroupFontNameHavingSameFormatInTheLine(i);
                                FullHeight -= iFontMaxDecent;
                                int ascent = (int)GetAscentPixels(fontName1, fontHt);
                                yVal = yPos + FullHeight - ascent;
                            }
                            else
                            {
                                // Bulleted groups use the next group's height less the largest
                                // descent (0 when this is the last group) and a different top
                                // getter; top 100, next height 40, descent 8 and ascent 22 give
                                // 110, or 78 with no next group.
                                int FHCur = 0;
                                if (i + 1 <= iCountGrps)
                                {
                                    FHCur = (int)theShapeMgmt.get_GroupHeightHavingSameFormat(i + 1);
                                    FHCur -= iFontMaxDecent;
                                }
                                string fontName1 = theShapeMgmt.get_GroupFontNameHavingSameFormatInTheLine(i);

                                int FSZCur = (int)theShapeMgmt.get_GroupFontSizeHavingSameFormatInTheLine(i);
                                int ascent = (int)GetAscentPixels(fontName1, FSZCur);
                                yVal = (int)theShapeMgmt.get_GroupCoOrdinateTopHavingSameFormatInTheLine(i);
                                yVal = yVal + FHCur - ascent;
                            }

                            // Coordinates are stored as invariant-culture strings and parsed back
                            // with int.Parse in phase two; the group index i is passed as the
                            // block's third value.
                            blockNode.SetBlockInfo(xVal.ToString(CultureInfo.InvariantCulture), yVal.ToString(CultureInfo.InvariantCulture),
                                i.ToString(CultureInfo.InvariantCulture), tempTextsprtID, "Text", "");
                            paragraphManip.CreateBlockNode(blockNode);
                        }//if (theString!=null && ""!=theString)//to consider the blank string also for other transitions.
                    }//for (int i=1;i<=iCountGrps;i++)//1st group is blnk string with default format
                }//for(int iLineIndex=1;iLineIndex<=iLinesCount;iLineIndex++)
            }//for(int iCurrentParagraphIndex=1;iCurrentParagraphIndex<=iParagraphsCount;iCurrentParagraphIndex++)
            // Phase two starts reading the recorded paragraphs; InitDocReading runs before
            // CurrentParagraphIndex is set and before any block is read.
            paragraphManip.InitDocReading();
            for (int iParaIndex = 1; iParaIndex <= iParagraphsCount && stopConversion == false; iParaIndex++)
            {
                structBlockNodeInfo blockNode = new structBlockNodeInfo();
                string tempSprtID = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" + iParaIndex + "sprt";
                paragraphManip.CurrentParagraphIndex = iParaIndex;
                // Paragraphs without block nodes, for instance ones whose groups were all empty,
                // get no sprite at all.
                if (1 <= paragraphManip.GetBlockNodesCountInCurrentPara())
                {
                    int blocksCountInCurrentPara = paragraphManip.GetBlockNodesCountInCurrentPara();
                    int iDiffLTx = 0, iDiffLTy = 0;//to store the object place in external dynamic text.
                    paragraphManip.GetParagraphPosition(ref iDiffLTx, ref iDiffLTy);
                    // One sprite per paragraph, exported under "export_" plus its ID, such as
                    // "export_sld2shp5para1sprt".
                    theFlashXMLWriter_in.AddSpriteNode(tempSprtID, "export_" + tempSprtID);
                    for (int j = 1; j <= blocksCountInCurrentPara && stopConversion == false; j++)
                    {
                        blockNode = paragraphManip.GetBlockNodeInfo(j);
                        // Blocks are placed at depths 1 to the block count in reading order, each
                        // translated by its stored position minus the paragraph position; a block
                        // at 150, 210 in a paragraph at 100, 200 ends up at 50, 10.
                        theFlashXMLWriter_in.AddPlaceObjectNode(blockNode.id, j.ToString(CultureInfo.InvariantCulture), "Sprite", false);
                        int iTempLeft = int.Parse(blockNode.left) - iDiffLTx;
                        int iTempHeight = int.Parse(blockNode.top) - iDiffLTy;
                        theFlashXMLWriter_in.AddTranslateNode(iTempLeft, iTempHeight, false);
                    }//for(int j=1;j<=blocksCountInCurrentPara;j++)
                }//if( 1<=paragraphManip.GetBlockNodesCountInCurrentPara())
            }//for (int iParaIndex=1;iParaIndex<=iParagraphsCount;iParaIndex++)
        }//private void AddSpriteForParagraphsInThisShape(ShapeInfo theShapeInfo, ref FlashXMLDocWriter theFlashXMLWriter_in,ref ShapeParagraphsManip paragraphManip)

        #endregion //End: Private Member Functions

    }//End:public class PPTtoXMLConversion:PowerPointToXMLConverterGlobalObjects
}
