/*
 * Turns the first formatted text group of one paragraph into a stand-alone Flash sprite and
 * records where that sprite sits. An automation object is pointed at the current slide and shape,
 * and the text, font, colour, hyperlink and coordinates are read from it. A small movie
 * description is built from these, saved as XML in the temp folder and converted to SWF. The SWF
 * is then registered as an external sprite in the caller's writer, and blockNodeInfo is filled
 * with its position and size. When the shape or its text frame is rotated, a rotate node is added
 * and the position is recomputed from the bullet offset along that angle.
 */
using System;
using System.IO;
using System.Drawing;
using System.Globalization;
using ZendaVik.Utils.XML;
using ZendaVik.Utils.GeneralFunctions;
using ZendaVik.FlashLib.FlashConverter;
using ZendaVik.Utils.ErrorTracker;

using ZendaVik.PowerFlashPointSDK.PFPGeneralFunctions;
using ZendaVik.PowerFlashPointSDK.PFPXmlGenerator;
using ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip;
using ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip2007;
using ZendaVik.FlashLib.SwfScoutSupporter;

namespace ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter
{
	/// <summary>
	/// Class implements main conversion functions for powerpoint to xml
	/// </summary>
	public partial class PPTtoXMLConversion : PowerPointToXMLConverterGlobalObjects
	{
		/// <summary>
		/// Function to add sprite for bullet item
		/// </summary>
		private void AddSpriteForBulllet(ShapeInfo theShapeInfo, ref FlashXMLDocWriter theFlashXMLWriter_in, ref ShapeParagraphsManip paragraphManip, int iParaIndex_in, ref structBlockNodeInfo blockNodeInfo)
		{
			ATL_PPTAutomation.ShapeMgmtClass theShapeMgmt = new ATL_PPTAutomation.ShapeMgmtClass();
			// Automation has to be started and the slide and shape selected before any of the
			// group, bullet or paragraph queries below, since they all read from this selection.
			theShapeMgmt.StartAutomation();

			theShapeMgmt.CurrentSlide = (short)m_iCurrentSlide;
			theShapeMgmt.CurrentShape = (short)theShapeInfo.shapeIndex;


			// The same automation object is cast to the second interface to reach text frame
			// orientation and the rotated paragraph positions.
			ATL_PPTAutomation.IShapeMgmt2 theShapeMgmt2 = (ATL_PPTAutomation.IShapeMgmt2)theShapeMgmt;

			// Only the first formatted group of the line (iLineIndex = 1) is processed, so the
			// sprite holds just the leading run of text.
			int iGroupIndex = 1;
			theShapeMgmt.get_CountOfGroupsHavingSameFormatsInTheLine(iParaIndex_in, iGroupIndex);
			int iLineIndex = 1;


			CallElementProcessingEvent("Processing text information for line " + iGroupIndex + " of shape " + theShapeInfo.shapeID);

			FlashXMLDocWriter theFlashXMLDocWriter = new FlashXMLDocWriter();
			MovieAttributes theMovieAttributes = new MovieAttributes();
			// These string settings are parsed on every call. A malformed value makes Parse throw
			// before anything is written. Only the frame rate is parsed with the invariant
			// culture.
			theMovieAttributes.SetAttributes(0, 0, 100, 100, float.Parse(m_sMovieFrameRate, CultureInfo.InvariantCulture), byte.Parse(m_sMovieVersion), bool.Parse(m_sMovieCompressed), int.Parse(m_sJpegCompression));
			theFlashXMLDocWriter.CreateMovieHeaderNode(theMovieAttributes);

			string strTextToBeProcessed;
			string strHyperlink;
			int iHyperlinkUnderlineStatus;
			int iFontSize;
			int iLength;
			string strLastCharInLine;

			strTextToBeProcessed = theShapeMgmt.get_GroupStringHavingSameFormatInTheLine(iLineIndex);
			strHyperlink = theShapeMgmt.get_GroupHyperLinkHavingSameFormatInTheLine(iLineIndex);
			iHyperlinkUnderlineStatus = theShapeMgmt.get_GroupFontUnderlineStatusHavingSameFormatInTheLine(iLineIndex);
			iFontSize = (int)theShapeMgmt.get_GroupFontSizeHavingSameFormatInTheLine(iLineIndex);
			theShapeMgmt.get_IsTheGroupStringHavingSameFormatInTheLineBulleted(iLineIndex);

			iLength = strTextToBeProcessed.Length;
			// At most one tab or vertical tab is stripped from each end. For example, "\tItem\v"
			// becomes "Item", while "\t\tItem" keeps one leading tab.
			if (iLength > 0)
			{
				//trim the last character if it is vertical tab or tab
				strLastCharInLine = "";
				strLastCharInLine = strTextToBeProcessed.Substring(iLength - 1, 1);
				if (strLastCharInLine.IndexOf((char)11) >= 0 || strLastCharInLine.IndexOf((char)9) >= 0)
				{
					if (iLength == 1)
						strTextToBeProcessed = "";
					else
						strTextToBeProcessed = strTextToBeProcessed.Substring(0, iLength - 1);
				}
				iLength = strTextToBeProcessed.Length;
				//trim the first character if it is vertical tab or tab
				if (iLength > 0)
				{
					strLastCharInLine = strTextToBeProcessed.Substring(0, 1);
					if (strLastCharInLine.IndexOf((char)11) >= 0 || strLastCharInLine.IndexOf((char)9) >= 0)
					{
						if (iLength == 1)
							strTextToBeProcessed = "";
						else
							strTextToBeProcessed = strTextToBeProcessed.Substring(1, iLength - 1);
					}
				}

			}
			// If the trimmed text is empty, the method returns here. Nothing has been added to
			// theFlashXMLWriter_in, and blockNodeInfo keeps its incoming values.
			strTextToBeProcessed = TrimExcludingSpace(strTextToBeProcessed);

			if (strTextToBeProcessed == null || strTextToBeProcessed == "")
				return;

			//set font tag value
			string strFontID;
			// The font and sprite IDs are built from slide, shape and paragraph. For slide 3,
			// shape 7, paragraph 2, the sprite ID is "sld3shp7para2line1word0char0". That ID is
			// also the temp file name, so a different paragraph gives a different file.
			strFontID = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" + iParaIndex_in + "line1font0";
			Int32 iFontStyleIndex;
			iFontStyleIndex = 0;
			AddFontIntoMovie(strFontID, theShapeMgmt, ref theFlashXMLDocWriter, iLineIndex, iFontStyleIndex);

			//set other values for text node
			string strSpriteContentNodeID;
			strSpriteContentNodeID = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" + iParaIndex_in + "line1word0char0";

			// Text that is underlined or hyperlinked becomes an HTML text edit node, because the
			// plain text node below has no way to carry underline or a link. When there is a
			// hyperlink, the text is wrapped in an anchor with a fixed link colour that opens a
			// new window.
			if (iHyperlinkUnderlineStatus != 0 || (strHyperlink != "" && strHyperlink != null))
			{
				TextEditNodeInfo theTextEditNodeInfo = new TextEditNodeInfo();
				theTextEditNodeInfo.color = Color.FromArgb(theShapeMgmt.get_GroupFontColorHavingSameFormatInTheLine(iLineIndex));
				theTextEditNodeInfo.color = Color.FromArgb(255, theTextEditNodeInfo.color.B, theTextEditNodeInfo.color.G, theTextEditNodeInfo.color.R);
				theTextEditNodeInfo.fontID = strFontID;
				theTextEditNodeInfo.id = strSpriteContentNodeID;
				Rectangle theRect;
				theRect = new Rectangle(0, 0, 200, 100);
				theTextEditNodeInfo.rectangle = theRect;
				theTextEditNodeInfo.readOnly = true;
				theTextEditNodeInfo.noSelect = true;
				theTextEditNodeInfo.autoSize = true;
				theTextEditNodeInfo.isContentHTML = true;
				strTextToBeProcessed = "<u>" + strTextToBeProcessed  + "</u>";
				if (strHyperlink != "" && strHyperlink != null)
					theTextEditNodeInfo.contentText = "<font color='#009999' size='" + iFontSize + "' ><a href='" + strHyperlink + "' target=\"_blank\">" + strTextToBeProcessed + "</a></font>";
				else
					theTextEditNodeInfo.contentText = "<font size= '" + iFontSize + "' >" + strTextToBeProcessed + "</font>";
				theFlashXMLDocWriter.AddHTMLTextEditNode(theTextEditNodeInfo);
				theFlashXMLDocWriter.AddPlaceObjectNode(theTextEditNodeInfo.id, "1", "Text", true);
			}
			else
			{
				// Plain text is placed left aligned at the sprite origin. The sprite itself is
				// positioned later through blockNodeInfo.
				Text2NodeInfo theText2NodeInfo = new Text2NodeInfo();
				theText2NodeInfo.alpha = 255;
				theText2NodeInfo.contentText = strTextToBeProcessed;
				theText2NodeInfo.fontID = strFontID;
				theText2NodeInfo.id = strSpriteContentNodeID;
				theText2NodeInfo.textAlignment = enumTextAlignment.staLeft;
				Color theTextColor;
				theTextColor = Color.FromArgb(theShapeMgmt.get_GroupFontColorHavingSameFormatInTheLine(iLineIndex));
				theText2NodeInfo.textColor = Color.FromArgb(255, theTextColor.B, theTextColor.G, theTextColor.R);
				theText2NodeInfo.left = 0;
				theText2NodeInfo.top = 0;
				theFlashXMLDocWriter.AddText2Node(theText2NodeInfo);
				theFlashXMLDocWriter.AddPlaceObjectNode(theText2NodeInfo.id, "1", "Text", true);
			}
			int iRotationAngle;

			// iRotationAngle starts from the shape angle and is later raised by the text frame
			// orientation. It decides whether the rotated position block at the end runs.
			iRotationAngle = (int)theShapeInfo.rotationAngle;
			if (theShapeMgmt.RotationAngle != 0 || theShapeMgmt2.TextFrameOrientation == (int)ATL_PPTXAutomation.MsoTextOrientation.msoTextOrientationDownward ||
                theShapeMgmt2.TextFrameOrientation == (int)ATL_PPTXAutomation.MsoTextOrientation.msoTextOrientationUpward ||
                theShapeMgmt2.TextFrameOrientation == (int)ATL_PPTXAutomation.MsoTextOrientation.msoTextOrientationUpwardEastAsian ||
                theShapeMgmt2.TextFrameOrientation == (int)ATL_PPTXAutomation.MsoTextOrientation.msoTextOrientationDownwardEastAsian)
			{
				int iTextRotationAngle;
				// The text inside the sprite is rotated opposite to the shape. Downward
				// orientations subtract a further 90 and upward subtracts 270. UpwardEastAsian
				// enters this block but gets only the negated shape angle.
				iTextRotationAngle = -(int)theShapeInfo.rotationAngle;
                if (theShapeMgmt2.TextFrameOrientation == (int)ATL_PPTXAutomation.MsoTextOrientation.msoTextOrientationDownward ||
                    theShapeMgmt2.TextFrameOrientation == (int)ATL_PPTXAutomation.MsoTextOrientation.msoTextOrientationDownwardEastAsian)
				{
					iTextRotationAngle -= 90;
					iRotationAngle += 90;
				}
                else if (theShapeMgmt2.TextFrameOrientation == (int)ATL_PPTXAutomation.MsoTextOrientation.msoTextOrientationUpward)
				{
					iTextRotationAngle -= 270;
					iRotationAngle += 270;
				}
				theFlashXMLDocWriter.AddRotateNode(iTextRotationAngle, false);
			}




			string strInFileName;
			string strOutFileName;

			strInFileName = Path.Combine(m_sPFPTempFolder, "PPTtoXML", strSpriteContentNodeID + ".xml");
			strOutFileName = Path.Combine(m_sPFPTempFolder, "PPTtoXML", strSpriteContentNodeID + ".swf");
			// The XML must be saved before conversion, because the converter reads the file named
			// here and writes the SWF next to it.
			theFlashXMLDocWriter.SaveDocument(strInFileName);
			XMLToFlashConverter theXMLToFlashConverter;
			theXMLToFlashConverter = new XMLToFlashConverter();
			theXMLToFlashConverter.SetFileNames(strInFileName, strOutFileName);
			theXMLToFlashConverter.StartConversion();

			// The caller's writer references the SWF by path, so the file created above must stay
			// in the temp folder.
			theFlashXMLWriter_in.AddExtSpriteNode(strSpriteContentNodeID, strOutFileName);

			string strTextMaskSpriteContentNodeID;
			strTextMaskSpriteContentNodeID = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" + iParaIndex_in  + "sprt";

			// These coordinates are the default position for an unrotated sprite. They are
			// overwritten when iRotationAngle is not zero.
			blockNodeInfo.left = ((int)theShapeMgmt.get_GroupCoOrdinateLeftHavingSameFormatInTheLine(iLineIndex)).ToString(CultureInfo.InvariantCulture);
			blockNodeInfo.top = ((int)theShapeMgmt.get_GroupCoOrdinateTopHavingSameFormatInTheLine(iLineIndex)).ToString(CultureInfo.InvariantCulture);

			blockNodeInfo.m_iParagraphIndex = iParaIndex_in;
			blockNodeInfo.m_iLineIndex = 1;
			blockNodeInfo.m_iWordIndex = 1;

			blockNodeInfo.m_iCharHeight = (int)theShapeMgmt.get_ParagraphHeight(iParaIndex_in);

			theShapeMgmt.CurrentParagraph = (short)iParaIndex_in;
			theShapeMgmt.CurrentLine = (short)1;
			theShapeMgmt.CurrentWord = (short)1;
			blockNodeInfo.m_iCharWidth = (int)theShapeMgmt.get_CharacterLeftOnParaLineWord(1) - theShapeMgmt.BulletLeft;

			blockNodeInfo.m_iWordWidth = blockNodeInfo.m_iCharWidth;
			blockNodeInfo.m_iLastWord = 0;

			blockNodeInfo.m_sSpriteID = strSpriteContentNodeID;

			// Only iRotationAngle is tested here. A nonzero shape angle alone, with horizontal
			// text, still enters this block.
			if (iRotationAngle != 0)
			{
				float fLeft;
				float fTop;
				fLeft = theShapeMgmt2.get_ParagraphRotatedLeft(iParaIndex_in);
				fTop = theShapeMgmt2.get_ParagraphRotatedTop(iParaIndex_in);

				//calculate the bullet space w.r.t bullet rotation angle
				float fInLeft=0;
				float fInTop=0;
				float fOutLeft=0;
				float fOutTop=0;
				float fOutWidth = 0;
				float fOutHeight = 0;
				float fOutRotatedLeft = 0;
				float fOutRotatedTop = 0;
				float fOutRotatedWidth = 0;
				float fOutRotatedHeight = 0;


				// For downward frames the first letter's unrotated bounds are used, and for upward
				// frames its rotated bounds. Every other orientation uses the first letter
				// position directly.
				if (theShapeMgmt2.TextFrameOrientation == (int)ATL_PPTXAutomation.MsoTextOrientation.msoTextOrientationDownward ||
					theShapeMgmt2.TextFrameOrientation == (int)ATL_PPTXAutomation.MsoTextOrientation.msoTextOrientationDownwardEastAsian )
				{
					theShapeMgmt2.GetFirstLetteBoundInParagraph(iParaIndex_in, out fInLeft, out fInTop, out fOutLeft, out fOutTop, out fOutWidth, out fOutHeight, out fOutRotatedLeft, out fOutRotatedTop);
					fInLeft = (int)fOutLeft;
					fInTop = (int)fOutTop;
				}
                else if (theShapeMgmt2.TextFrameOrientation == (int)ATL_PPTXAutomation.MsoTextOrientation.msoTextOrientationUpward)
				{
					theShapeMgmt2.GetFirstLetteBoundInParagraph(iParaIndex_in, out fInLeft, out fInTop, out fOutLeft, out fOutTop, out fOutWidth, out fOutHeight, out fOutRotatedLeft, out fOutRotatedTop);
					fInLeft = (int)fOutRotatedLeft;
					fInTop = (int)fOutRotatedTop;
				}
				else
					theShapeMgmt2.GetFirstLetterPositionInParagraph(iParaIndex_in, out fInLeft, out fInTop);

				
				// Convert.ToInt32 rounds the position to a whole number before the bullet offset
				// is applied.
				fLeft = Convert.ToInt32(fInLeft);
				fTop = Convert.ToInt32(fInTop);

				theShapeMgmt.CurrentParagraph = (short)iParaIndex_in;
				theShapeMgmt.CurrentLine = (short)1;
				theShapeMgmt.CurrentWord = (short)1;

				int iBulletLeftSpace;
				// Math.Abs keeps the bullet space positive whichever of the bullet and the first
				// character is further left.
				iBulletLeftSpace = Math.Abs(theShapeMgmt.BulletLeft - (int)theShapeMgmt.get_CharacterLeftOnParaLineWord(1));

				double dAngleInRadians;
				double leftDiff;
				double topDiff;
				dAngleInRadians = iRotationAngle * (Math.PI / 180);
				leftDiff = (Math.Sin(dAngleInRadians) * iBulletLeftSpace);
				topDiff = (Math.Cos(dAngleInRadians) * iBulletLeftSpace);

				// The cosine part moves left and the sine part moves top. With angle 90 and bullet
				// space 20, cos casts to 0 and sin gives 20, so left is unchanged and top moves up
				// by 20.
				fLeft -=(int)topDiff;
				fTop -=(int)leftDiff;

				blockNodeInfo.left = fLeft.ToString(CultureInfo.InvariantCulture);
				blockNodeInfo.top = fTop.ToString(CultureInfo.InvariantCulture);
			}
		}
	}
}
