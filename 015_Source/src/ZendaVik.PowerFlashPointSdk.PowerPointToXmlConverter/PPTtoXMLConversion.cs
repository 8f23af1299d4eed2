/*
 * Renders the first same-format text group of a paragraph's first line as its own small Flash
 * movie, so a bullet paragraph's leading text becomes a separately placed sprite. It reads the
 * group's text, font, colour, underline, hyperlink and position from a PowerPoint automation
 * object, writes a movie XML with a font, a text node and an optional counter-rotation, saves it
 * and converts it to SWF in the temp folder. It then references that SWF from the caller's writer
 * as an extended sprite and fills blockNodeInfo with the sprite's position and sizes. Slide and
 * shape must be set on the automation object before any group query, and paragraph, line and word
 * must be set before a character position is read. Rotated shapes and some text frame orientations
 * move the position to the first letter's rotated location.
 */
using System;
using System.Drawing;
using System.Drawing.Configuration;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Xml.XPath;
using System.Runtime.InteropServices;
using System.Globalization;

using ZendaVik.Utils;
using ZendaVik.FlashLib.FlashConverter;
using ZendaVik.PowerFlashPointSdk.Common;
using Microsoft.Win32;


namespace ZendaVik.PowerFlashPointSdk.PowerPointToXmlConverter
{
    public partial class PPTtoXMLConversion : PowerPointToXMLConverterGlobalObjects
    {
        // Adds the first text group of a bullet paragraph as a separate sprite
        #region AddSpriteForBulllet
        private void AddSpriteForBulllet(ShapeInfo theShapeInfo, ref FlashXMLDocWriter theFlashXMLWriter_in, ref ShapeParagraphsManip paragraphManip, int iParaIndex_in, ref structBlockNodeInfo blockNodeInfo)
        {
            // A fresh automation object is created and started on each call; the slide and shape
            // indexes are cast to short to match its properties.
            ATL_PPTAutomation.ShapeMgmtClass   theShapeMgmtClass = new ATL_PPTAutomation.ShapeMgmtClass();
            theShapeMgmtClass.StartAutomation();
            theShapeMgmtClass.CurrentSlide = (short)m_iCurrentSlide;
            theShapeMgmtClass.CurrentShape = (short)theShapeInfo.shapeIndex;
            ATL_PPTAutomation.IShapeMgmt2      theShapeMgmtIntf2 = (ATL_PPTAutomation.IShapeMgmt2)theShapeMgmtClass;
            int iLineIndex = 1;
            // The return value is unused; the group getters below take only a group index, so they
            // rely on the paragraph and line context the automation object holds after this call.
            theShapeMgmtClass.get_CountOfGroupsHavingSameFormatsInTheLine(iParaIndex_in, iLineIndex);
            // use only the first group having same format in the line
            // remember there may be more than one group in the line
            int iFirstGroupInLine = 1;
            CallElementProcessingEvent("Processing text information for line " + iLineIndex + " of shape " + theShapeInfo.shapeID);

            // Start to write the xml for the line
            FlashXMLDocWriter theFlashXMLDocWriter = new FlashXMLDocWriter();

            MovieAttributes movieAttributes = new MovieAttributes();
            // The frame rate is parsed with the invariant culture so a stored value like "12.5"
            // reads the same on any locale; every Parse here throws if its settings string is
            // malformed.
            movieAttributes.SetAttributes(0, 0, 100, 100, float.Parse(m_sMovieFrameRate, System.Globalization.CultureInfo.InvariantCulture), byte.Parse(m_sMovieVersion), bool.Parse(m_sMovieCompressed), Int32.Parse(m_sJpegCompression));
            theFlashXMLDocWriter.CreateMovieHeaderNode(movieAttributes);

            // Now add the line string as a sprite
            string sLineStr = theShapeMgmtClass.get_GroupStringHavingSameFormatInTheLine(iFirstGroupInLine);
            string sLineHyperLink = theShapeMgmtClass.get_GroupHyperLinkHavingSameFormatInTheLine(iFirstGroupInLine);
            int iFontUnderlinedStatus = theShapeMgmtClass.get_GroupFontUnderlineStatusHavingSameFormatInTheLine(iFirstGroupInLine);
            int iFontSize = (int)theShapeMgmtClass.get_GroupFontSizeHavingSameFormatInTheLine(iFirstGroupInLine);
            bool isBulleted = theShapeMgmtClass.get_IsTheGroupStringHavingSameFormatInTheLineBulleted(iFirstGroupInLine);
            int iLineStrLen = sLineStr.Length;
            if (iLineStrLen > 0)
            {
                // Only one tab or vertical tab (char 9 or 11) is stripped from each end, trailing
                // first and then leading; for example "\tItem\v" becomes "Item", while "\t\tItem"
                // keeps one tab.
                string sLastChar = "";
                sLastChar = sLineStr.Substring(iLineStrLen - 1, 1);
                if (sLastChar.IndexOf((char)11) >= 0 || sLastChar.IndexOf((char)9) >= 0)
                {
                    if (iLineStrLen == 1)
                        sLineStr = "";
                    else
                        sLineStr = sLineStr.Substring(0, iLineStrLen - 1);
                }
                iLineStrLen = sLineStr.Length;
                if (iLineStrLen > 0)
                {
                    sLastChar = sLineStr.Substring(0, 1);
                    if (sLastChar.IndexOf((char)11) >= 0 || sLastChar.IndexOf((char)9) >= 0)
                    {
                        if (iLineStrLen == 1)
                            sLineStr = "";
                        else
                            sLineStr = sLineStr.Substring(1, iLineStrLen - 1);
                    }
                }
            }
            sLineStr = TrimExcludingSpace(sLineStr);
            // Text that is empty after trimming adds nothing to the caller's writer and leaves
            // blockNodeInfo unchanged.
            if (sLineStr == null || sLineStr == "")
                return;

            // For slide 3, shape ID 7 and paragraph 2 this gives "sld3shp7para2line1font0"; the
            // line part is fixed at 1 because only the first line is handled.
            string sFontID = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" + iParaIndex_in + "line1font0";
            int iFirstFontID = 0;
            AddFontIntoMovie(sFontID, theShapeMgmtClass, ref theFlashXMLDocWriter, iFirstGroupInLine, iFirstFontID);

            // The sprite ID also names the temporary XML and SWF files, so it must be unique per
            // slide, shape and paragraph.
            string sSpriteID = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" + iParaIndex_in + "line1word0char0";

            // Check the case if there is underline or hyperlink then add the text as html node
            if (iFontUnderlinedStatus != 0 || (sLineHyperLink != "" && sLineHyperLink != null))
            {
                // Add the text edit node
                TextEditNodeInfo theTxtNode = new TextEditNodeInfo();
                Color textColor = Color.FromArgb(theShapeMgmtClass.get_GroupFontColorHavingSameFormatInTheLine(iFirstGroupInLine));
                // The automation colour holds red in the low byte, as a Windows COLORREF does, so
                // red and blue are swapped and alpha forced to 255; the value 255 becomes opaque
                // red rather than transparent blue.
                theTxtNode.color = Color.FromArgb(255, textColor.B, textColor.G, textColor.R);
                theTxtNode.fontID = sFontID;
                theTxtNode.id = sSpriteID;
                Rectangle bounds = new Rectangle(0, 0, 200, 100);
                theTxtNode.rectangle = bounds;
                theTxtNode.readOnly = true;
                theTxtNode.noSelect = true;
                theTxtNode.autoSize = true;
                theTxtNode.isContentHTML = true;

                // The underline tag is added whenever this branch runs, so hyperlinked text is
                // underlined even when its font is not.
                sLineStr = "<u>" + sLineStr + "</u>";
                // if there is a link then add that also
                if (sLineHyperLink != "" && sLineHyperLink != null)
                {
                    // Linked text gets a fixed colour and opens in a new window; the font size is
                    // copied into the size attribute.
                    sLineStr = "<font color='#009999' size='" + iFontSize + "' ><a href='" + sLineHyperLink + "' target=\"_blank\">" + sLineStr + "</a></font>";
                }
                else
                {
                    sLineStr = "<font size= '" + iFontSize + "' >" + sLineStr + "</font>";
                }
                theTxtNode.contentText = sLineStr;
                theFlashXMLDocWriter.AddHTMLTextEditNode(theTxtNode);
                theFlashXMLDocWriter.AddPlaceObjectNode(theTxtNode.id, "1", "Text", true);
            }
            else
            {
                Text2NodeInfo theText2Node = new Text2NodeInfo();
                theText2Node.alpha = 255;
                theText2Node.contentText = sLineStr;
                theText2Node.fontID = sFontID;
                theText2Node.id = sSpriteID;
                theText2Node.textAlignment = enumTextAlignment.TA_LEFT;
                Color textColor = Color.FromArgb(theShapeMgmtClass.get_GroupFontColorHavingSameFormatInTheLine(iFirstGroupInLine));
                theText2Node.textColor = Color.FromArgb(255, textColor.B, textColor.G, textColor.R);
                theText2Node.left = 0;
                theText2Node.top = 0;
                theFlashXMLDocWriter.AddText2Node(theText2Node);
                theFlashXMLDocWriter.AddPlaceObjectNode(theText2Node.id, "1", "Text", true);
            }


            int rotAngle = (int)theShapeInfo.rotationAngle;
            // Any shape rotation, or text frame orientation 2, 3, 4 or 6, adds a rotate node;
            // orientation 6 uses only the shape's own angle.
            if ((theShapeMgmtClass.RotationAngle != 0) || (theShapeMgmtIntf2.TextFrameOrientation == 4) || (theShapeMgmtIntf2.TextFrameOrientation == 3) || (theShapeMgmtIntf2.TextFrameOrientation == 2) || (theShapeMgmtIntf2.TextFrameOrientation == 6))
            {
                // The sprite is rotated by the negative shape angle plus an orientation offset,
                // while rotAngle tracks the matching positive angle for the later position fix;
                // for a 30 degree shape with orientation 4, the rotate node gets -120 and rotAngle
                // becomes 120.
                int bulletRotAngle = -(int)theShapeInfo.rotationAngle;
                if ((theShapeMgmtIntf2.TextFrameOrientation == 4) || (theShapeMgmtIntf2.TextFrameOrientation == 3))
                {
                    bulletRotAngle = bulletRotAngle - 90;
                    rotAngle = rotAngle + 90;
                }
                else if (theShapeMgmtIntf2.TextFrameOrientation == 2)
                {
                    bulletRotAngle = bulletRotAngle - 270;
                    rotAngle = rotAngle + 270;
                }
                theFlashXMLDocWriter.AddRotateNode(bulletRotAngle, false);
            }

            // The XML must be saved before conversion because the converter works from the file
            // names; the resulting SWF path is what the caller's writer references.
            string sFile = m_sPFPTempFolder + "PPTtoXML\\" + sSpriteID + ".xml";
            string sSwfFile = m_sPFPTempFolder + "PPTtoXML\\" + sSpriteID + ".swf";
            theFlashXMLDocWriter.SaveDocument(sFile);
            XMLToFlashConverter theFlashConverter = new XMLToFlashConverter();
            theFlashConverter.SetFileNames(sFile, sSwfFile);
            theFlashConverter.StartConversion();

            // Add the extended sprite node
            theFlashXMLWriter_in.AddExtSpriteNode(sSpriteID, sSwfFile);
            // The group coordinates are truncated to whole units and written with the invariant
            // culture; the rotation branch below may replace them.
            blockNodeInfo.left = ((int)theShapeMgmtClass.get_GroupCoOrdinateLeftHavingSameFormatInTheLine(iFirstGroupInLine)).ToString(System.Globalization.CultureInfo.InvariantCulture);
            blockNodeInfo.top = ((int)theShapeMgmtClass.get_GroupCoOrdinateTopHavingSameFormatInTheLine(iFirstGroupInLine)).ToString(System.Globalization.CultureInfo.InvariantCulture);
            blockNodeInfo.m_iParagraphIndex = iParaIndex_in;
            blockNodeInfo.m_iLineIndex = 1;
            blockNodeInfo.m_iWordIndex = 1;
            blockNodeInfo.m_iCharHeight = (int)theShapeMgmtClass.get_ParagraphHeight(iParaIndex_in);
            theShapeMgmtClass.CurrentParagraph = (short)iParaIndex_in;
            theShapeMgmtClass.CurrentLine = (short)1;
            theShapeMgmtClass.CurrentWord = (short)1;
            // The width is the gap from the bullet's left edge to the first character; with the
            // character at 142.7 and BulletLeft 120 it is 142 - 120 = 22, and the word width is
            // set to the same value.
            blockNodeInfo.m_iCharWidth = (int)(theShapeMgmtClass.get_CharacterLeftOnParaLineWord(1)) - theShapeMgmtClass.BulletLeft;
            blockNodeInfo.m_iWordWidth = blockNodeInfo.m_iCharWidth;
            blockNodeInfo.m_iLastWord = 0;
            blockNodeInfo.m_sSpriteID = sSpriteID;

            //In case of text roation change the bullet coordinates
            if (rotAngle != 0)
            {
                float newLeft = theShapeMgmtIntf2.get_ParagraphRotatedLeft(iParaIndex_in);
                float newTop = theShapeMgmtIntf2.get_ParagraphRotatedTop(iParaIndex_in);

                float fFirstLetterX = 0.0f;
                float fFirstLetterY = 0.0f;
                float firstLeft = 0.0f;
                float firstBottom = 0.0f;
                float firstWidth = 0.0f;
                float firstHeight = 0.0f;
                float secondLeft = 0.0f;
                float secondTop = 0.0f;

                // The first letter's reference point depends on orientation: its left and bottom
                // for 3 or 4, the second point returned for 2, and its plain position otherwise.
                if (theShapeMgmtIntf2.TextFrameOrientation == 4 || theShapeMgmtIntf2.TextFrameOrientation == 3)
                {
                    theShapeMgmtIntf2.GetFirstLetteBoundInParagraph(iParaIndex_in, out fFirstLetterX, out fFirstLetterY, out firstLeft, out firstBottom, out firstWidth, out firstHeight, out secondLeft, out secondTop);
                    fFirstLetterX = (int)(firstLeft);
                    fFirstLetterY = (int)(firstBottom);
                }
                else if (theShapeMgmtIntf2.TextFrameOrientation == 2)
                {
                    theShapeMgmtIntf2.GetFirstLetteBoundInParagraph(iParaIndex_in, out fFirstLetterX, out fFirstLetterY, out firstLeft, out firstBottom, out firstWidth, out firstHeight, out secondLeft, out secondTop);
                    fFirstLetterX = (int)(secondLeft);
                    fFirstLetterY = (int)(secondTop);
                }
                else
                {
                    theShapeMgmtIntf2.GetFirstLetterPositionInParagraph(iParaIndex_in, out fFirstLetterX, out fFirstLetterY);
                }

                newLeft = Convert.ToInt32(fFirstLetterX);
                newTop = Convert.ToInt32(fFirstLetterY);
                theShapeMgmtClass.CurrentParagraph = (short)iParaIndex_in;
                theShapeMgmtClass.CurrentLine = (short)1;
                theShapeMgmtClass.CurrentWord = (short)1;
                // The bullet-to-text gap is taken as an absolute distance so the direction of the
                // shift comes only from the angle.
                int width = Math.Abs(theShapeMgmtClass.BulletLeft - (int)(theShapeMgmtClass.get_CharacterLeftOnParaLineWord(1)));
                // Despite its name, this variable holds the angle in radians.
                double rotationInDegrees = rotAngle * (Math.PI / 180);
                double height = (Math.Sin(rotationInDegrees) * width);
                double width2 = (Math.Cos(rotationInDegrees) * width);
                // The anchor is moved back from the first letter by the gap along the rotated text
                // direction; at rotAngle 90 with a gap of 20, the cosine is about 0 and the sine
                // is 1, so left stays and top moves up by 20.
                newLeft = newLeft - (int)(width2);
                newTop = newTop - (int)(height);
                // These rotated coordinates replace the unrotated ones written earlier to
                // blockNodeInfo.
                blockNodeInfo.left = newLeft.ToString(CultureInfo.InvariantCulture);
                blockNodeInfo.top = newTop.ToString(CultureInfo.InvariantCulture);
            }

        }
        #endregion
    }
}
