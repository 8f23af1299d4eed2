/*
 * Turns the text of a rotated, vertical or upward shape into one small Flash movie per visible
 * character and then lays those movies out per paragraph. A first pass walks paragraphs, lines,
 * words and characters through the stateful shape manager. For each character it writes a movie
 * description, converts it to SWF, registers it as an external sprite and records a positioned
 * block node in paragraphManip. A second pass reads those nodes back into one sprite per
 * paragraph. Helpers trim whitespace, convert WAV to MP3 with LAME and emit ActionScript that
 * restarts narrated sound or video.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Collections;
using System.Globalization;
using ATL_PPTAutomation;
using ZendaVik.Utils.ErrorTracker;
using ZendaVik.FlashLib.FlashConverter;
using ZendaVik.Utils.XML;

using ZendaVik.PowerFlashPointSDK.PFPXmlGenerator;
using ZendaVik.FlashLib.SwfScoutSupporter;
using ZendaVik.Utils.GeneralFunctions;

using Microsoft.Win32;

using SoundInfoA = ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip.SoundInfo;
using SoundInfoB = ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip2007.SoundInfo2007;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using ZendaVik.PowerFlashPointSDK.PFPGeneralFunctions;

namespace ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter
{
    public partial class PPTtoXMLConversion : PowerPointToXMLConverterGlobalObjects
    {
        /// <summary>
        /// The struct takes eight bytes with no padding, because Pack = 1 keeps the three header
        /// bytes, the version byte and the 32-bit size adjacent in declaration order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct swf
        {
            public byte header1, header2, header3;
            public byte version;
            public UInt32 size;
        }

        #region Private Methods

        #region Paragraph Related Operations

        /// <summary>
        /// This function creats SpriteScripts and BlockNodes for the paragraphs that are 
        /// rotated or whose orientation is not horizontal, because they cannot be justified and 
        /// need movement before or after creation if applied to original texts.
        /// </summary>
        /// <param name="theShapeInfo"></param>
        /// <param name="theShapeMgmt"></param>
        /// <param name="theFlashXMLWriter_in"></param>
        /// <param name="paragraphManip"></param>
        private void AddSpriteForRotatedParagraphsInThisGroupedShape(ref ShapeInfo theShapeInfo, IShapeMgmt2 theShapeMgmt, ref FlashXMLDocWriter theFlashXMLWriter_in, ref ShapeParagraphsManip paragraphManip)
        {
            int iWordsCount = 0;
        
            // Both passes run over paragraphs 1 through this count: the first builds paragraph
            // nodes and character blocks, and the second turns them into paragraph sprites.
            int ParaCount = theShapeMgmt.ParagraphsCount;
            int x = theShapeMgmt.CharactersCount;

            // Every loop in this method also checks stopConversion, so a stop request ends the
            // work at the next paragraph, line, word or character.
            for (int iParaIndex = 1; iParaIndex <= ParaCount && !(this.stopConversion); iParaIndex++)
            {
                // The casts truncate the paragraph size toward zero, while positions below go
                // through Convert.ToInt32, which rounds to the nearest integer with ties to even,
                // so 12.5 becomes 12.
                int iParaWidth = (int)theShapeMgmt.get_ParagraphWidth(iParaIndex);
                int iParaHeight = (int)theShapeMgmt.get_ParagraphHeight(iParaIndex);
                float iParaLeftFloat = 0;
                float iParaTopFloat = 0;
                float iTempLetterWidth = 0;
                float iTempLetterHeight = 0;
                float iTempWordWidth = 0;
                float iTempWordHeight = 0;
                float iTempLineWidth = 0;
                float iTempLineHeight = 0;
                
                //if there are paragraphs rotated, or vertically arranged texts, then the paragraphs are giving correct
                //paragraph positions. but the first character of each of them are not coming in correct positions.
                //because internally it was actually justified, but rotated, as such the first character goes far away.
                if (theShapeInfo.textOrientation == (int)TextFrameOritation.VERTICAL_FAR_EAST || theShapeInfo.textOrientation == (int)TextFrameOritation.VERTICAL || theShapeInfo.textOrientation == (int)TextFrameOritation.UPWARD || theShapeInfo.textOrientation == (int)TextFrameOritation.FAR_EAST_VERTICAL)
                {
                    // For vertical or upward text, the paragraph position comes from the first
                    // letter's bounds, and the letter, word and line sizes are stored with it in
                    // the paragraph node.
                    theShapeMgmt.GetFirstLetteBoundInParagraph(iParaIndex, out iParaLeftFloat, out iParaTopFloat, out iTempLetterWidth, out iTempLetterHeight, out iTempWordWidth, out iTempWordHeight, out iTempLineWidth, out iTempLineHeight);
                    paragraphManip.CreateParagraphNode(iParaIndex, iParaWidth, iParaHeight,
                        Convert.ToInt32(iParaLeftFloat), Convert.ToInt32(iParaTopFloat),
                        Convert.ToInt32(iTempLetterWidth), Convert.ToInt32(iTempLetterHeight),
                        Convert.ToInt32(iTempWordWidth), Convert.ToInt32(iTempWordHeight),
                        Convert.ToInt32(iTempLineWidth), Convert.ToInt32(iTempLineHeight));
                }
                else
                {
                    // Other orientations start from the paragraph's rotated position. When the
                    // shape is rotated, the first letter's position replaces it and is converted
                    // to whole pixels twice.
                    float rotatedLeft = theShapeMgmt.get_ParagraphRotatedLeft(iParaIndex);
                    float rotatedTop = theShapeMgmt.get_ParagraphRotatedTop(iParaIndex);
                    if(theShapeInfo.rotationAngle != 0)
                    {
                        theShapeMgmt.GetFirstLetterPositionInParagraph(iParaIndex, out iParaLeftFloat, out iParaTopFloat);
                        rotatedLeft = Convert.ToInt32(iParaLeftFloat);
                        rotatedTop = Convert.ToInt32(iParaTopFloat);
                    }
                    paragraphManip.CreateParagraphNode(iParaIndex, iParaWidth, iParaHeight, Convert.ToInt32(rotatedLeft), Convert.ToInt32(rotatedTop));
                }
              
                // The shape manager keeps a current paragraph. The getters further down that take
                // fewer indices are called only after this property and the matching CurrentLine,
                // CurrentWord and CurrentCharacter are set, so keep that order.
                theShapeMgmt.CurrentParagraph = (short)iParaIndex;

                // Bullet information for this paragraph is fetched before the bullet type is
                // tested and before AddSpriteForBulllet builds the bullet sprite.
                theShapeMgmt.GetBulletInfo(iParaIndex);

                int iLinesCount = theShapeMgmt.get_LinesCountInTheParagraph(iParaIndex);
                
                // Despite their names, these maxima are not reset per line. After the loop they
                // hold the largest descent, ascent and font size over every formatting group of
                // every line in the paragraph.
                int descentPixels = 0, currLineDescentPixels = 0;
                int ascentPixels = 0, currLineAscentPixels = 0;

                int currLineFontSize = 0; //to know the line height.

                //find the maximum ascent pixels, descent pixels and font size of the lines
                for (int line = 1; line <= iLinesCount && !(this.stopConversion); line++)
                {
                    // A group is a run of characters sharing one format. The group getters take
                    // only the group number and are called right after the count is read for this
                    // paragraph and line.
                    int iCountOfGroupsInLine = theShapeMgmt.get_CountOfGroupsHavingSameFormatsInTheLine(iParaIndex, line);
                    for(int group = 1; group <= iCountOfGroupsInLine && !(this.stopConversion); group++)
                    {
                        string fontName = theShapeMgmt.get_GroupFontNameHavingSameFormatInTheLine(group);
                        int fontSize = (int)theShapeMgmt.get_GroupFontSizeHavingSameFormatInTheLine(group);
                        // Each group's font name and size give its descent and ascent in pixels.
                        // For groups at 18 and 24 points, currLineFontSize ends at 24, while each
                        // pixel maximum is kept independently.
                        currLineDescentPixels = (int)GetDecentPixels(fontName, fontSize);
                        if (currLineDescentPixels > descentPixels)
                        {
                            descentPixels = currLineDescentPixels;
                        }
                        currLineAscentPixels = (int)GetAscentPixels(fontName, fontSize);
                        if (currLineAscentPixels > ascentPixels)
                        {
                            ascentPixels = currLineAscentPixels;
                        }
                        if (fontSize > currLineFontSize)
                        {
                            currLineFontSize = fontSize;
                        }
                    }
                }
                               
                // A bulleted paragraph gets one extra block node for its bullet sprite, and that
                // node is placed like the character blocks in the paragraph sprite built at the
                // end.
                if (theShapeMgmt.get_ParagraphBulletType(iParaIndex) != (int)BULLET_TYPE.msoBulletNone)
                {
                    if (theShapeMgmt.TextFrameOrientation == (int)TextFrameOritation.VERTICAL_FAR_EAST || theShapeMgmt.TextFrameOrientation == (int)TextFrameOritation.VERTICAL)  //if the text is vertical, Adjust the bullet too.
	                {
		                structBlockNodeInfo bulletSpriteInfo = new structBlockNodeInfo();
                        AddSpriteForBulllet(theShapeInfo, ref theFlashXMLWriter_in, ref paragraphManip, iParaIndex, ref bulletSpriteInfo);
                        // Left and top are held as strings and must parse as integers. For
                        // vertical text the bullet moves right and up by the largest font size, so
                        // left 100, top 50 at 24 points becomes 124, 26.
                        int iLeft = int.Parse(bulletSpriteInfo.left);
                        iLeft += currLineFontSize;
                        int iTop = int.Parse(bulletSpriteInfo.top);
                        iTop -= currLineFontSize;
                        bulletSpriteInfo.SetBlockInfo(iLeft.ToString(CultureInfo.InvariantCulture), iTop.ToString(CultureInfo.InvariantCulture), "0", bulletSpriteInfo.m_sSpriteID, "Text", "");
                        paragraphManip.CreateBlockNode(bulletSpriteInfo);
	                }
	                else if (theShapeMgmt.TextFrameOrientation == (int)TextFrameOritation.UPWARD) //if the text is vertical, Adjust the bullet too.
	                {
                        structBlockNodeInfo bulletSpriteInfo = new structBlockNodeInfo();
                        AddSpriteForBulllet(theShapeInfo, ref theFlashXMLWriter_in, ref paragraphManip, iParaIndex, ref bulletSpriteInfo);
                        // Upward text moves the bullet right and down instead, so left 100, top 50
                        // at 24 points becomes 124, 74.
                        int iLeft = int.Parse(bulletSpriteInfo.left);
                        iLeft += currLineFontSize;
                        int iTop = int.Parse(bulletSpriteInfo.top);
                        iTop += currLineFontSize;
                        bulletSpriteInfo.SetBlockInfo(iLeft.ToString(CultureInfo.InvariantCulture), iTop.ToString(CultureInfo.InvariantCulture), "0", bulletSpriteInfo.m_sSpriteID, "Text", "");
                        paragraphManip.CreateBlockNode(bulletSpriteInfo);
	                }
	                else
	                {
                        structBlockNodeInfo bulletSpriteInfo = new structBlockNodeInfo();
                        AddSpriteForBulllet(theShapeInfo, ref theFlashXMLWriter_in, ref paragraphManip, iParaIndex, ref bulletSpriteInfo);

                        // Horizontal text keeps the bullet's own position. The block is only
                        // re-stamped with index 0 and type Text.
                        bulletSpriteInfo.SetBlockInfo(bulletSpriteInfo.left.ToString(CultureInfo.InvariantCulture), bulletSpriteInfo.top.ToString(CultureInfo.InvariantCulture), "0", bulletSpriteInfo.m_sSpriteID, "Text", "");
                        paragraphManip.CreateBlockNode(bulletSpriteInfo);
	                }
                }

                // This second loop over the same lines builds one Flash movie for each visible
                // character.
                for (int line = 1; line <= iLinesCount && !(this.stopConversion); line++)
                {
                    // Only the line number is passed here; the paragraph comes from
                    // CurrentParagraph, which was set above.
                    int iWordsInLine = theShapeMgmt.get_WordsCountInTheLine(line);
                    theShapeMgmt.CurrentLine = (short)line;

                    for (int word = 1; word <= iWordsInLine && !(this.stopConversion); word++)
                    {
                        // The counter is incremented for every word, including words whose
                        // characters all turn out empty.
                        iWordsCount++;
                        
                        int iCharCount = theShapeMgmt.get_CharactersCountOnParaLineWord(iParaIndex, line, word);
                        theShapeMgmt.CurrentWord = (short)word;

                        for (int charIndex = 1; charIndex <= iCharCount && !(this.stopConversion); charIndex++)
                        {
                            theShapeMgmt.CurrentCharacter = (short)charIndex;

                            // Raises a progress message for each character, naming the line and
                            // the shape.
                            CallElementProcessingEvent("Processing text information for line " + line + " of shape " + theShapeInfo.shapeID);

                            //create an swf
                            FlashXMLDocWriter flashXMLDoc = new FlashXMLDocWriter();

                            MovieAttributes movieAttributes = new MovieAttributes();
                            // Each character movie is 100 by 100 at the origin and reuses the
                            // frame rate, version, compression and JPEG settings. These are parsed
                            // from string fields for every character, and the frame rate is parsed
                            // with the invariant culture so a dot is always the decimal separator.
                            movieAttributes.SetAttributes(0, 0, 100, 100, float.Parse(m_sMovieFrameRate, CultureInfo.InvariantCulture), Byte.Parse(m_sMovieVersion), Boolean.Parse(m_sMovieCompressed), Int32.Parse(m_sJpegCompression));
                            flashXMLDoc.CreateMovieHeaderNode(movieAttributes);
                            
                            string text = theShapeMgmt.get_CharacterTextOnParaLineWord(iParaIndex, line, word, charIndex);
                            string hyperlink = theShapeMgmt.get_CharHyperLinkOnParaLineWord(charIndex);

                            int jumpToSlideIndex = -1;
                            // A result of -1 sends a clicked hyperlink to getURL below; any other
                            // value is used as a slide index for gotoAndStop.
                            jumpToSlideIndex = GetSldIndexFromHyperlinkSubAddress(hyperlink, m_iCurrentSlide, m_iSlidesCount);

                            // Loads the font properties for the current character, so the
                            // CharacterFont values read from here on refer to it.
                            theShapeMgmt.RetrieveFontInfoForTheCharacterOnParaLineWord(charIndex);
                            int isUnderlined = theShapeMgmt.CharacterFontUnderlineStatus;
                            int fontSize = (int)theShapeMgmt.CharacterFontSize;
                            int iTextHeight, iLeft;
                            iTextHeight = (int)theShapeMgmt.get_CharacterHeightOnParaLineWord(charIndex);
                            iLeft = (int)theShapeMgmt.get_CharacterLeftOnParaLineWord(charIndex);

                            int iTextWidth;
                            iTextWidth = (int)theShapeMgmt.get_CharacterWidthOnParaLineWord(charIndex);

                            // A status of -1 is the Office true value. Subscript and superscript
                            // each shrink the font to two thirds with integer division, so 24
                            // becomes 16 and 20 becomes 13, and both flags together take 24 to 16
                            // and then to 10.
                            if (theShapeMgmt.CharacterFontSubScriptStatus == -1)
                            {
                                fontSize = fontSize * 2 / 3;
                            }

                            if (theShapeMgmt.CharacterFontSuperScriptStatus == -1)
                            {
                                fontSize = fontSize * 2 / 3;
                            }

                            int iTotalChars = text.Length;
                            
                            //added because the characters are retrieved with first or last char as either a \v or a \t.
                            if (iTotalChars > 0)
                            {
                                string Ctext;
                                Ctext = "";
                                // Only one trailing vertical tab (code 11) or tab (code 9) is
                                // removed, then one leading one. TrimExcludingSpace below removes
                                // any further whitespace at the ends except plain spaces.
                                Ctext = text.Substring(iTotalChars - 1, 1);

                                if (Ctext.IndexOf((char)11) >= 0 || Ctext.IndexOf((char)9) >= 0)
                                {
                                    if (iTotalChars == 1)
                                    {
                                        text = "";
                                    }
                                    else
                                    {
                                        text = text.Substring(0, iTotalChars - 1);
                                    }
                                }

                                iTotalChars = text.Length;
                                // The length is checked again because the trailing strip may have
                                // emptied the text, as it does for a lone vertical tab.
                                if (iTotalChars > 0)
                                {
                                    Ctext = text.Substring(0, 1);
                                    if (Ctext.IndexOf((char)11) >= 0 || Ctext.IndexOf((char)9) >= 0)
                                    {
                                        if (iTotalChars == 1)
                                        {
                                            text = "";
                                        }
                                        else
                                        {
                                            text = text.Substring(1, iTotalChars - 1);
                                        }
                                    }
                                }
                            }

                            // Whitespace other than the plain space is trimmed from both ends, so
                            // a character that is just a space still produces a movie.
                            text = TrimExcludingSpace(text);

                            // Characters that end up empty get no font, movie or block node, but
                            // they still count in iWordsCount and charIndex.
                            if (text != null && text != "")
                            {
                                // The font id includes the slide, shape, paragraph, line and
                                // character index but not the word. It only needs to be unique
                                // within this character's own movie document.
                                string sFontId = "sld" + this.m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" +
                                    iParaIndex + "line" + line + "font" + charIndex;
                                int isUniChar = 0;
                                // The text counts as Unicode only if some character still lies
                                // above U+00FF after typographic quotes, dashes and the ellipsis
                                // are replaced by spaces. Curly-quoted Latin text therefore gives
                                // 0, and a CJK character gives 1.
                                if(System.Text.RegularExpressions.Regex.IsMatch(text, @".*[^\u0000-\u00FF].*"))
                                {
                                    string temp = text;
                                    temp = temp.Replace('“', ' ');
                                    temp = temp.Replace('”', ' ');
                                    temp = temp.Replace('’', ' ');
                                    temp = temp.Replace('‘', ' ');
                                    temp = temp.Replace('—', ' ');
                                    temp = temp.Replace("…", " ");
                                    temp = temp.Replace("–", " ");
                                    if(System.Text.RegularExpressions.Regex.IsMatch(temp, @".*[^\u0000-\u00FF].*"))
                                    {
                                        isUniChar = 1;
                                    }
                                }

                                // The possibly reduced fontSize is used here, so subscript and
                                // superscript glyphs are embedded at their smaller size.
                                AddFontIntoMovieForLetterByLetterAndWordByWord(sFontId, theShapeMgmt.CharacterFontName,
                                    theShapeMgmt.CharacterFontBoldStatus, theShapeMgmt.CharacterFontItalicStatus, theShapeMgmt.CharacterFontUnderlineStatus, fontSize, ref flashXMLDoc, isUniChar);

                                //create id for text
                                string idT = "sld" + this.m_iCurrentSlide + "shp" + theShapeMgmt.ID + "para" + iParaIndex + "line" + line + "word" + word + "char" + charIndex;

                                Text2NodeInfo TextProps = new Text2NodeInfo();

                                bool bHyperlinkExists = false;

                                if (hyperlink != "" && hyperlink != null)
                                {
                                    bHyperlinkExists = true;
                                }

                                // The text sits at 0,0 of its own movie, left aligned and fully
                                // opaque; only TextProps.top may be shifted below.
                                TextProps.alpha = 255;
                                TextProps.contentText = text;
                                TextProps.fontID = sFontId;
                                TextProps.id = idT;
                                TextProps.textAlignment = enumTextAlignment.staLeft;

                                Color theColor = Color.FromArgb(theShapeMgmt.CharacterFontColor);

                                if (bHyperlinkExists)
                                {
                                    theColor = Color.FromArgb(153, 153, 0);
                                }

                                // Red and blue are swapped, so a colour value with red in its low
                                // byte comes out right: 0x0000FF gives red. The hyperlink colour
                                // built as 153,153,0 therefore ends up as red 0, green 153, blue
                                // 153.
                                TextProps.textColor = Color.FromArgb(255, theColor.B, theColor.G, theColor.R);

                                TextProps.left = 0;
                                TextProps.top = 0;

                                //add this node to movie
                                if (theShapeMgmt.RotationAngle != 0 || theShapeMgmt.TextFrameOrientation == (int)TextFrameOritation.VERTICAL_FAR_EAST || theShapeMgmt.TextFrameOrientation == (int)TextFrameOritation.VERTICAL || theShapeMgmt.TextFrameOrientation == (int)TextFrameOritation.UPWARD || theShapeMgmt.TextFrameOrientation == (int)TextFrameOritation.FAR_EAST_VERTICAL)
                                {
                                    // Vertical text drops each character by the paragraph's
                                    // largest ascent minus its own ascent, which lines up
                                    // characters of different sizes. With a maximum of 20 and an
                                    // ascent of 14, top is 6.
                                    if (theShapeMgmt.TextFrameOrientation == (int)TextFrameOritation.VERTICAL_FAR_EAST || theShapeMgmt.TextFrameOrientation == (int)TextFrameOritation.VERTICAL)
                                    {
                                        //text has been rotated 90 deg, place it at right most position of the original place.
                                        int iFontSize = (int)theShapeMgmt.CharacterFontSize;
                                        string iFontName = theShapeMgmt.CharacterFontName;
                                        int ascent = (int)GetAscentPixels(iFontName, iFontSize);
                                        int iLineMaxDelta = ascentPixels - ascent;

                                        //need the difference of difference
                                        TextProps.top = iLineMaxDelta;
                                    }
                                    else if (theShapeMgmt.TextFrameOrientation == (int)TextFrameOritation.UPWARD)
                                    {
                                        //text has been rotated 90 deg in other direction,
                                        int iFontSize = (int)theShapeMgmt.CharacterFontSize;
                                        // Upward text uses the same ascent offset as the vertical
                                        // case.
                                        string iFontName = theShapeMgmt.CharacterFontName;
                                        int ascent = (int)GetAscentPixels(iFontName, iFontSize);
                                        int iLineMaxDelta = ascentPixels - ascent;

                                        //need the difference of difference.
                                        TextProps.top = iLineMaxDelta;
                                    }
                                    else
                                    {
                                        //note - it mostly happens when either of the vertical layout of text is true, or rotation is true.
                                        //rotation is there right now
                                        //need the difference of difference
                                        //in the flash world the rotation is clockwise whereas in powerpoint the rotation
                                        //is anti clockwise, hence we subtract the rotation to get the desired result.
                                        //ppts measurements are correct for the first character, but given the actual cosine on 
                                        //the diff of ascent and everything, we got the right answers.
                                        //anyway, the line height measured in Flash is different from the max line height
                                        //in PPT due to the difference in the linegap values. It has been adjusted by introduing
                                        //26.85% of the font size to get it working correctly.
                                        //this we got by making a few experiments.
                                        double percFontSize = 0.2685;
                                        // This branch also handles FAR_EAST_VERTICAL text. At 24
                                        // points with a largest descent of 5 and a rotation of 60,
                                        // linegap is 6.444 and lineMaxDelta is -1.444. Times cos
                                        // 60 that gives -0.722, the negative case scales it by 1.5
                                        // to -1.083, and top becomes -(int)(-1.083), which is 1.
                                        double linegap = percFontSize * currLineFontSize;
                                        double lineMaxDelta = ((double)descentPixels) - linegap;
                                        double fx = 0;
                                        double theta = ((double)theShapeMgmt.RotationAngle * Math.PI / 180);
                                        double ctheta = Math.Cos(theta);
                                        fx = lineMaxDelta * ctheta;
                                        if (lineMaxDelta > 0)
                                        {
                                            fx /= 2;
                                        }
                                        else
                                        {
                                            fx *= 3;
                                            fx /= 2;
                                        }
                                        TextProps.top = -((int)(fx));
                                    }
                                }

                                // The text node is defined before any sprite or place object that
                                // refers to its id.
                                flashXMLDoc.AddText2Node(TextProps);

                                // Underlined or linked characters are wrapped in a sprite: an
                                // optional hit rectangle at depth 0, the text at depth 1 and a
                                // one-pixel underline at depth 2. Plain characters place the text
                                // directly instead.
                                if (isUnderlined != 0 || bHyperlinkExists)
                                {
                                    FillStyleNodeInfo imgFillInfo = new FillStyleNodeInfo();
                                    ShapeNodeInfo shapeInfo = new ShapeNodeInfo();

                                    shapeInfo.id = "idUnderline";
                                    // The underline is one pixel wider than the character and one
                                    // pixel high. It uses the same swapped colour as the text but
                                    // without an alpha value.
                                    shapeInfo.rectangle = new Rectangle(0, 0, iTextWidth + 1, 1);
                                    Color fillcol = Color.FromArgb(theColor.B, theColor.G, theColor.R);
                                    imgFillInfo.SetColorFillInfo(fillcol, false);

                                    shapeInfo.fillInfo = imgFillInfo;
                                    flashXMLDoc.AddRectangleShapeNode(shapeInfo);

                                    //if it has hyper links then create a transparent block and attach scripts to it
                                    string blankRectId = "shpBlankID";
                                    if (bHyperlinkExists)
                                    {
                                        FillStyleNodeInfo blankRcShp = new FillStyleNodeInfo();
                                        ShapeNodeInfo blankRectShp = new ShapeNodeInfo();
                                        // Alpha 0 makes this rectangle invisible, and it covers
                                        // the character's full width and height.
                                        Color blankRcolor = (Color.FromArgb(0, 255, 255, 255));
                                        blankRectShp.id = blankRectId;
                                        blankRectShp.rectangle = new Rectangle(0, 0, iTextWidth, iTextHeight);
                                        blankRcShp.SetColorFillInfo(blankRcolor, true);
                                        blankRectShp.fillInfo = blankRcShp;
                                        flashXMLDoc.AddRectangleShapeNode(blankRectShp);
                                    }
                                    string spriteID = "sprtTxtWithUnderlineID";
                                    flashXMLDoc.AddSpriteNode(spriteID);
                                    if (bHyperlinkExists)
                                    {
                                        flashXMLDoc.AddPlaceObjectNode(blankRectId, "0", "Shape", false);       //the blank rectangle under the text
                                    }
                                    flashXMLDoc.AddPlaceObjectNode(TextProps.id, "1", "Text", false);
                                    flashXMLDoc.AddPlaceObjectNode(shapeInfo.id, "2", "Shape", false);    //the underline

                                    // This translate follows the underline's place object and
                                    // moves the underline down by the text height. The sprite
                                    // itself is then placed with the last argument true, as plain
                                    // text is further down.
                                    flashXMLDoc.AddTranslateNode(0, iTextHeight, false);
                                    flashXMLDoc.AddPlaceObjectNode(spriteID, "1", "Sprite", true);

                                    //if it has hyperlinks then attach scripts to blankrect shape
                                    if (bHyperlinkExists)
                                    {
                                        if (jumpToSlideIndex == -1)
                                        {
                                            // Existing backslashes are doubled first, and a
                                            // backslash is then put before each double quote, so
                                            // the added escapes are not doubled again. This keeps
                                            // the link a valid string literal inside the getURL
                                            // script.
                                            string escapedHyperlink = hyperlink.Replace("\\", "\\\\").Replace("\"", "\\\"");
                                            flashXMLDoc.AddSpriteScriptNode("onClipEvent(release){ getURL(\"" + escapedHyperlink + "\",\"_blank\"); }", true);
                                        }
                                        else
                                        {
                                            // The slide index is passed plus one, so index 2
                                            // becomes gotoAndStop(3).
                                            flashXMLDoc.AddSpriteScriptNode("onClipEvent(release){_global.PFPPres.gotoAndStop(" + (jumpToSlideIndex + 1) + "); }", false);
                                        }
                                    }
                                }
                                else
                                {
                                    flashXMLDoc.AddPlaceObjectNode(TextProps.id, "1", "Text", true);
                                }

                                if (theShapeMgmt.RotationAngle != 0 || theShapeMgmt.TextFrameOrientation == (int)TextFrameOritation.VERTICAL_FAR_EAST ||
                                    theShapeMgmt.TextFrameOrientation == (int)TextFrameOritation.VERTICAL || theShapeMgmt.TextFrameOrientation == (int)TextFrameOritation.UPWARD ||
                                    theShapeMgmt.TextFrameOrientation == (int)TextFrameOritation.FAR_EAST_VERTICAL)
                                {
                                    // The rotation is the negated shape angle, with a further 90
                                    // degrees taken off for vertical text and 270 for upward text.
                                    // Vertical text at 30 degrees gives -120, and upward text at 0
                                    // gives -270.
                                    int irotVal = -(int)theShapeMgmt.RotationAngle;
                                    if (theShapeMgmt.TextFrameOrientation == (int)TextFrameOritation.VERTICAL_FAR_EAST || theShapeMgmt.TextFrameOrientation == (int)TextFrameOritation.VERTICAL)
                                    {
                                        irotVal -= 90;
                                    }
                                    else if (theShapeMgmt.TextFrameOrientation == (int)TextFrameOritation.UPWARD)
                                    {
                                        irotVal -= 270;
                                    }
                                    flashXMLDoc.AddRotateNode(irotVal, false);
                                }

                                // The temp folder path is concatenated directly, so it must end
                                // with a separator. The subfolder is created the first time it is
                                // missing.
                                string strFolder = m_sPFPTempFolder + "PPTtoXML";
                                if (!Directory.Exists(strFolder))
                                {
                                    Directory.CreateDirectory(strFolder);
                                }

                                // The XML and SWF files are named after idT, so each character has
                                // its own pair of files.
                                string strFileName = m_sPFPTempFolder + "PPTtoXML" + "\\" + idT + ".xml";
                                string outFile = m_sPFPTempFolder + "PPTtoXML" + "\\" + idT + ".swf";

                                //adjustment for the subscript letters.
                                if (theShapeMgmt.CharacterFontSubScriptStatus == -1)
                                {
                                    // Subscript characters are shifted down by half the original
                                    // font size, not the reduced one, so 24 points gives a shift
                                    // of 12. The initial value of 5 is always overwritten.
                                    int y = 0;
                                    int iShift = 5;
                                    y = (int)theShapeMgmt.CharacterFontSize;
                                    iShift = y / 2;
                                    flashXMLDoc.AddTranslateNode(0, iShift, true);
                                }

                                // The movie description is saved and converted to outFile. That
                                // file is then registered in the caller's document as an external
                                // sprite named idT.
                                flashXMLDoc.SaveDocument(strFileName);

                                XMLToFlashConverter XMLConverter = new XMLToFlashConverter();
                                XMLConverter.SetFileNames(strFileName, outFile);
                                XMLConverter.StartConversion();

                                theFlashXMLWriter_in.AddExtSpriteNode(idT, outFile);

                                structBlockNodeInfo FlashSprite = new structBlockNodeInfo();

                                int top;

                                //TextProps.left, iLineTop are the same as characterLeft, top of the char individually in this case
                                iLeft = (int)theShapeMgmt.get_CharacterLeftOnParaLineWord(charIndex);

                                FlashSprite.m_iParagraphIndex = iParaIndex;
                                FlashSprite.m_iLineIndex = line;
                                // The word index is the shape-wide running count, not the word's
                                // position in its line.
                                FlashSprite.m_iWordIndex = iWordsCount;
                                FlashSprite.m_iCharHeight = (int)theShapeMgmt.get_CharacterHeightOnParaLineWord(charIndex);
                                FlashSprite.m_iCharWidth = (int)theShapeMgmt.get_CharacterWidthOnParaLineWord(charIndex);

                                // Word width is the left of the word's last character minus the
                                // left of its first; only the last word of a line adds the last
                                // character's width. Lefts of 10, 16 and 22 with a last width of 6
                                // give 12, or 18 for the line's last word.
                                FlashSprite.m_iWordWidth = (int)theShapeMgmt.get_CharacterLeftOnParaLineWord(iCharCount) - (int)theShapeMgmt.get_CharacterLeftOnParaLineWord(1);
                                FlashSprite.m_iLastWord = 0;
                                if (word == iWordsInLine)
                                {
                                    FlashSprite.m_iWordWidth = FlashSprite.m_iWordWidth + (int)theShapeMgmt.get_CharacterWidthOnParaLineWord(iCharCount);

                                    // m_iLastWord is 1 only for the last word of the last line in
                                    // the paragraph.
                                    if (line == iLinesCount)
                                    {
                                        FlashSprite.m_iLastWord = 1;
                                    }
                                }

                                FlashSprite.m_sSpriteID = idT;

                                // Top is the character top plus its height, minus the paragraph's
                                // largest descent, minus this font's ascent. A top of 100, height
                                // 30, descent 6 and ascent 20 gives 104.
                                int iTempTop = (int)theShapeMgmt.get_CharacterTopOnParaLineWord(charIndex);
                                int iTempHeight = (int)theShapeMgmt.get_CharacterHeightOnParaLineWord(charIndex);
                                int iTempFontSize = (int)theShapeMgmt.CharacterFontSize;
                                string iTempFontName = theShapeMgmt.CharacterFontName;
                                iTempHeight -= descentPixels;
                                int iTempfAscent = (int)GetAscentPixels(iTempFontName, iTempFontSize);
                                top = iTempTop + iTempHeight - iTempfAscent;

                                if (theShapeMgmt.RotationAngle != 0 || theShapeMgmt.TextFrameOrientation == (int)TextFrameOritation.VERTICAL_FAR_EAST || 
                                    theShapeMgmt.TextFrameOrientation == (int)TextFrameOritation.VERTICAL || theShapeMgmt.TextFrameOrientation == (int)TextFrameOritation.UPWARD ||
                                    theShapeMgmt.TextFrameOrientation == (int)TextFrameOritation.FAR_EAST_VERTICAL)
                                {
                                    float fTl = 0, fTt = 0, fBl = 0, fBt = 0, fTr = 0, fTrt = 0, fBr = 0, fBrt = 0;
                                    // The out arguments receive the four corners of the rotated
                                    // character, and the call passes top-right before bottom-left.
                                    theShapeMgmt.GetCharacterRotatedBounds(charIndex, out fTl, out fTt, out fTr, out fTrt, out fBl, out fBt, out fBr, out fBrt);

                                    if (theShapeMgmt.TextFrameOrientation == (int)TextFrameOritation.VERTICAL_FAR_EAST || theShapeMgmt.TextFrameOrientation == (int)TextFrameOritation.VERTICAL)
                                    {
                                        // Vertical text is anchored at the top-right corner of
                                        // these bounds, and upward text at the bottom-right
                                        // corner.
                                        iLeft = (int)fTr;
                                        top = (int)fTrt;
                                    }
                                    else if (theShapeMgmt.TextFrameOrientation == (int)TextFrameOritation.UPWARD)
                                    {
                                        iLeft = (int)fBr;
                                        top = (int)fBrt;
                                    }
                                    else
                                    {
                                        iLeft = (int)theShapeMgmt.get_CharacterRotatedLeft(charIndex);
                                        top = (int)theShapeMgmt.get_CharacterRotatedTop(charIndex);
                                        int isfontSize = (int)theShapeMgmt.CharacterFontSize;
                                        string isfontName = theShapeMgmt.CharacterFontName;
                                        int isfAscent = (int)GetAscentPixels(isfontName, isfontSize);
                                        int isNextLineMaxDelta = ascentPixels - isfAscent;
                                        //in the flash world the rotation is clockwise whereas in powerpoint the rotation
                                        //is anti clockwise, hence we subtract the rotation to get the desired result.
                                        //ppts measurements are correct for the first character, but given the actual cosine on 
                                        //the diff of ascent and everything, we got the right answers.
                                        //this we got by making a few experiments.
                                        double theta = ((double)theShapeMgmt.RotationAngle * Math.PI / 180);
                                        // The ascent gap is projected onto the rotation. A gap of
                                        // 6 at 30 degrees makes top grow by 5 and left shrink by
                                        // 3, both truncated.
                                        double CorrectedLineHeight = isNextLineMaxDelta;

                                        top += (int)(CorrectedLineHeight * Math.Cos(theta));
                                        iLeft -= (int)(CorrectedLineHeight * Math.Sin(theta));
                                    }
                                }

                                // The character index goes in as the block's third value, unlike
                                // the bullet's 0. The sprite id is idT, matching the external
                                // sprite added above.
                                FlashSprite.SetBlockInfo(iLeft.ToString(CultureInfo.InvariantCulture), top.ToString(CultureInfo.InvariantCulture), charIndex.ToString(CultureInfo.InvariantCulture), idT, "Text", "");
                                paragraphManip.CreateBlockNode(FlashSprite);
                            } //if (text != null && text != "")
                        } //character wise
                    } //words wise
                }  //lines wise
            } //paragraphs wise

            //loading the paragraph manipulation xml document
            paragraphManip.InitDocReading();

            // This second pass runs after the paragraph document is opened for reading. Each
            // paragraph with at least one block node becomes a sprite exported as export_ plus its
            // id, and paragraphs with no visible characters or bullet get none.
            for (int paraIndex = 1; paraIndex <= ParaCount && !this.stopConversion; paraIndex++)
            {
                structBlockNodeInfo imgSpriteProp = new structBlockNodeInfo();

                string sSpriteID = "sld" + this.m_iCurrentSlide + "shp" + theShapeMgmt.ID + "para" + paraIndex + "sprt";
                paragraphManip.CurrentParagraphIndex = paraIndex;

                if (paragraphManip.GetBlockNodesCountInCurrentPara() >= 1)
                {
                    int NodeCnt = paragraphManip.GetBlockNodesCountInCurrentPara();
                    //Add a sprite for the paragraph.
                    int startX = 0, startY = 0;
                    paragraphManip.GetParagraphPosition(ref startX, ref startY);
                    theFlashXMLWriter_in.AddSpriteNode(sSpriteID, "export_" + sSpriteID);

                    for (int nodeIndex = 1; nodeIndex <= NodeCnt && !this.stopConversion; nodeIndex++)
                    {
                        // Block nodes are placed at depths 1, 2, 3 and so on, in the order they
                        // were stored.
                        imgSpriteProp = paragraphManip.GetBlockNodeInfo(nodeIndex);
                        theFlashXMLWriter_in.AddPlaceObjectNode(imgSpriteProp.id, nodeIndex.ToString(CultureInfo.InvariantCulture), "Sprite", false);
                        
                        //Move the graphic to the correct position 
                        int idLeft, idTop;
                        // Each block is moved relative to the paragraph position, so a block at
                        // 130, 80 in a paragraph at 100, 60 is translated by 30, 20.
                        idLeft = int.Parse(imgSpriteProp.left) - startX;
                        idTop = int.Parse(imgSpriteProp.top) - startY;
                        theFlashXMLWriter_in.AddTranslateNode(idLeft, idTop, false);
                    }
                }
            }
        }

        #endregion
        
        #region Animation related methods
       
        /// <summary>
        /// This function returns a trimmed version of text where the whitespaces are trimmed
        /// but a single space is not trimmed.
        /// </summary>
        /// <param name="str">string to be trimmed.</param>
        /// <returns></returns>
        private string TrimExcludingSpace(string str)
        {
            //check for valid string
            if (str == null)
            {
                // Null and empty input both give an empty string.
                return string.Empty;
            }

            int length = str.Length;
            int start = 0;

            if (length < 1)
            {
                return string.Empty;
            }

            // Both scans stop at the first character that is not whitespace or is a plain space.
            // Tabs, line breaks and other whitespace are therefore stripped, but spaces stay: tab,
            // space, a, newline gives space, a.
            int i;

            //find non space char
            for (i = 0; i < length; ++i)
            {
                //check for non space
                if (char.IsWhiteSpace(str, i) == false || str[i] == ' ')
                {
                    break;
                }
            }

            //update start non space char
            start = i;

            //find previous non space char
            for (i = length - 1; i > -1; --i)
            {
                //check for non space
                if (char.IsWhiteSpace(str, i) == false || str[i] == ' ')
                {
                    break;
                }
            }

            //update length to proper position
            length = i - start + 1;

            //check length
            if (length > 0)
            {
                // The result runs from the first kept character to the last kept character
                // inclusive.
                return str.Substring(start, length);
            }
            else if (length < 0)
            {
                // All-whitespace input without a plain space gives a negative length. For two
                // tabs, start is 2 and the end scan stops at -1, so the length is -2 and the
                // result is empty.
                return string.Empty;
            }
            else
            {
                return str;
            }
        }

        #region Audio Adjustment Functions (wav to mp3 conversion, adjustment of replay)

        /*converts provided wav file to mp3 by executing LAME utility*/
        void WavToMP3(string sFileName_wav, string sFileName_mp3, bool bWait)
        {
            FileInfo theWavFileInfo = new FileInfo(sFileName_wav);
            string sFolderWav = theWavFileInfo.DirectoryName;
            
            // The encoder executable is taken from a fixed support-files folder under Common
            // Program Files.
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles),"ZendaVikShared\\Converter\\Supportfiles\\");

            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.UseShellExecute = false;
                startInfo.CreateNoWindow = true;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                startInfo.FileName = '"' + path + "lame.exe" + '"';
                // -V9 asks for the lowest variable-bitrate quality, -q0 for the slowest and best
                // encoding algorithm, --resample 44 for a 44 kHz output rate, and -B56 caps the
                // bitrate at 56 kbps. Both paths are quoted so that spaces in them survive.
                startInfo.Arguments = " -V9 -q0 --resample 44 -B56 --verbose " + '"' + sFileName_wav + '"' + " " + '"' + sFileName_mp3 + '"';

                // Any exception from starting or waiting on the process is caught and dropped, so
                // a missing mp3 is the only sign that the conversion failed.
                Process _Process = Process.Start(startInfo);
                // Without bWait, the method returns while LAME may still be writing the mp3.
                if (bWait == true)
                {
                    _Process.WaitForExit();
                }
            }
            catch (Exception e)
            {
            }
        }

        /*adds script to preview flash to stop all narrated audio/video, alternatively, if the button is pressed, then all 
         * these sound shall play in partial manner.*/
        private void AddScriptForSkippingNarratedSound(ref FlashXMLDocWriter theFlashXMLWriter_in, ref ArrayList SoundArray)
        {
            string sScript = "";
            SoundInfoA oSoundInfoA = new SoundInfoA();
            SoundInfoB oSoundInfoB = new SoundInfoB();

            int iSoundScenesCount = SoundArray.Count;
            // All the sound restarts sit inside one check of _global.btnClicked, and an empty list
            // still yields that check with an empty body.
            sScript = "if(_global.btnClicked==true){";
            for (int i = 0; i < iSoundScenesCount; i++)
            {
                // Each entry's ToString is used as the sound object name. The script also reads a
                // variable with that name plus _StartingFrame as the sound's first frame.
                string temp = SoundArray[i].ToString();

                if (m_bCreateSingleSWFPerSlide)
                {
                    // Each sound restarts at the seconds already elapsed, found by dividing the
                    // frame difference by 30. At frame 95 with a starting frame of 35, the sound
                    // starts at 2.
                    sScript = sScript + (temp + ".stop();" + temp + ".start(((_currentframe-" + temp + "_StartingFrame)/30));");
                }
                else
                {
                    // When slides are not one SWF each, the sounds are reached four _parent levels
                    // up.
                    sScript = sScript + ("_parent._parent._parent._parent." + temp + ".stop();" + "_parent._parent._parent._parent." + temp + ".start(((_currentframe-" + temp + "_StartingFrame)/30));");
                }
            }
            sScript += ("}");
            theFlashXMLWriter_in.AddScriptNode(sScript, true);
        }

        /*adds script to preview flash to stop all narrated audio/video, alternatively, if the button is pressed, then all 
         * these sound shall play in partial manner.*/
        private void AddScriptForSkippingNarratedVideo(ref FlashXMLDocWriter theFlashXMLWriter_in)
        {
            string sScript = "";
            SoundInfoA oSoundInfoA = new SoundInfoA();
            SoundInfoB oSoundInfoB = new SoundInfoB();

            string temp = "narratedVideo";
            // The video is touched only if narratedVideo exists. When the button flag is set, it
            // is stopped and then played again from the current frame.
            sScript = "if(narratedVideo!=null){if(_global.btnClicked==true){" + temp + ".stop();" + temp + ".gotoAndPlay(_currentframe);" + "}}";
            theFlashXMLWriter_in.AddScriptNode(sScript, true);
        }

        #endregion

        #endregion

        #endregion
    }
}
