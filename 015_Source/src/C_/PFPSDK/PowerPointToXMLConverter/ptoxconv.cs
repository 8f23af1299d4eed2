/*
 * Builds the XML scene descriptions that XMLToFlashConverter turns into SWF movies for parts of a
 * PowerPoint slide. One routine makes a standalone movie of the first slide's thumbnail JPEG,
 * shown only when a global flag is set. CollectGroupedShapesInfo fills groupedShapes with each
 * grouped item's PNG image, rectangle, IDs and name, and AddSpriteForGroupedShape later reads that
 * array. AddSpriteForGroupedShape first has the paragraph routine render every text run of each
 * grouped item into its own small SWF and store a ShapeParagraphsManip on the item. It then emits
 * item shapes and sprites and a group sprite that places them. All of them share m_iCurrentSlide,
 * m_sPFPTempFolder, the movie setting strings and the stopConversion flag.
 */
using System;
using System.Globalization;
using System.IO;
using ZendaVik.FlashLib.FlashConverter;
using ZendaVik.Utils.XML;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using ZendaVik.Utils.ErrorTracker;
using ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip;
using ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip2007;
using ATL_PPTAutomation;
using ATL_PPTXAutomation;
using ATL_VideoProcessor;
using System.Windows.Forms;

using ZendaVik.PowerFlashPointSDK.PFPGeneralFunctions;
using ZendaVik.Utils.GeneralFunctions;

using System.Text.RegularExpressions;
using ZendaVik.PowerFlashPointSDK.PFPXmlGenerator;

using ZendaVik.FlashLib.SwfScoutSupporter;

namespace ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter
{
    /// <summary>
    /// PowerPoint To XML Conversion
    /// </summary>
    public partial class PPTtoXMLConversion : PowerPointToXMLConverterGlobalObjects
    {
        #region Create Separate Movie For first Slide
        /// <summary>
        /// Creates a separate movie for first slide thumbnail
        /// </summary>
        private void CreateSeparateMovieForFirstSlide()
        {
            // A fresh writer and converter are used, so the thumbnail movie shares no nodes with
            // the slide being converted.
            FlashXMLDocWriter theFlashDocWriter = new FlashXMLDocWriter();
            XMLToFlashConverter theXMLToFlashConverter = new XMLToFlashConverter();

            MovieAttributes theMovieAttributes = new MovieAttributes();
            // The movie setting strings are parsed here, and any that is not a valid number or
            // boolean throws a FormatException. Only the frame rate is parsed with the invariant
            // culture, so a value such as "12.5" reads the same on every machine; the integer,
            // byte and boolean parses use the current culture.
            theMovieAttributes.SetAttributes(0, 0, System.Int32.Parse(this.m_sMovieWidth), System.Int32.Parse(this.m_sMovieHeight),
                float.Parse(this.m_sMovieFrameRate, System.Globalization.CultureInfo.InvariantCulture), System.Byte.Parse(this.m_sMovieVersion), System.Boolean.Parse(this.m_sMovieCompressed), System.Int32.Parse(this.m_sJpegCompression));
            // The header node is written before the background and the thumbnail shape, so it
            // comes first in the document.
            theFlashDocWriter.CreateMovieHeaderNode(theMovieAttributes);

            AddAndPlaceBackground(ref theFlashDocWriter);

            ShapeNodeInfo theShapeNodeInfo = new ShapeNodeInfo();
            FillStyleNodeInfo fill1 = new FillStyleNodeInfo();
            string strShapeID = "ThumbShpID";
            string strSpriteID = "ThumbSpriteID"; ;
            // The XML goes under Temp and the SWF under Output, both inside the PFP temp folder.
            string strXMLFilePath = Path.Combine(this.m_sPFPTempFolder, "Temp", "FirstSlideThumb.xml");
            string strSWFFilePath = Path.Combine(this.m_sPFPTempFolder, "Output", "FirstSlideThumb.swf");
            // The script hides the FirstSlideThumb instance and shows it again only when
            // _global.bThumbCreationFromSlideServe is true.
            string strScriptNode = @"FirstSlideThumb._visible=false; if(_global.bThumbCreationFromSlideServe == true ) {FirstSlideThumb._visible=true;}";
            // Style "2" with imageFillMode 1 and an image file is the same fill set-up used for
            // grouped item images below; here the bitmap is the slide 1 JPEG in Temp/Thumbnails.
            fill1.style = "2";
            fill1.imageFillMode = 1;
            fill1.imageFileName = Path.Combine(this.m_sPFPTempFolder, "Temp", "Thumbnails", "Slide1.jpg");

            // The rectangle covers the whole movie, for example 720 by 540 when those are the
            // movie width and height.
            theShapeNodeInfo.rectangle = new Rectangle(0, 0, System.Int32.Parse(this.m_sMovieWidth), System.Int32.Parse(this.m_sMovieHeight));
            theShapeNodeInfo.id = strShapeID;
            theShapeNodeInfo.fillInfo = fill1;
            theFlashDocWriter.AddRectangleShapeNode(theShapeNodeInfo);
            theFlashDocWriter.AddSpriteNode(strSpriteID);
            theFlashDocWriter.AddPlaceObjectNode(strShapeID, "0", "Shape", false);
            // The instance name FirstSlideThumb given here is the name the script node toggles.
            theFlashDocWriter.AddPlaceObjectNode(strSpriteID, "FirstSlideThumb", "2", "Sprite", true);
            theFlashDocWriter.AddScriptNode(strScriptNode, true);
            theFlashDocWriter.AddShowFrameNode(1, true);
            theFlashDocWriter.SaveDocument(strXMLFilePath);

            // Conversion runs only if SaveDocument produced the XML file; otherwise the method
            // returns without an SWF and without an error.
            if (System.IO.File.Exists(strXMLFilePath))
            {
                theXMLToFlashConverter.SetFileNames(strXMLFilePath, strSWFFilePath);
                theXMLToFlashConverter.StartConversion();
            }

        }
        #endregion


        #region Read Dimenstion of this shape
        /// <summary>
        /// If the Shape Type is Rectangle and Autoshape then the Height and Width should be read from the PPT file.
        /// </summary>
        private bool ReadDimensionOfThisShapeWithotCalculation(ATL_PPTAutomation.ShapeMgmt theShapeObject)
        {
            bool isDirectRead = false;
            // The literal is on the left, so a null ShapeType compares false instead of throwing.
            // Only the strings "16" and "12" give true; every other value gives false.
            if (("16" == theShapeObject.ShapeType) || ("12" == theShapeObject.ShapeType))
            {
                isDirectRead = true;
            }

            return isDirectRead;
        }


        #endregion

        #region Add Sprite For Group Shape

        /// <summary>
        /// The first loop adds, for each grouped item, a rectangle shape filled with the item's PNG
        /// and a sprite named by shapeXMLID that holds the item's paragraph sprites and that shape.
        /// The second pass adds the group sprite, which places each item sprite offset from the
        /// group's top-left corner. groupedShapes must already be filled by
        /// CollectGroupedShapesInfo with at least groupedItemsCount entries.
        /// </summary>
        private void AddSpriteForGroupedShape(ref FlashXMLDocWriter theFlashXMLDocWriter_in, ShapeInfo theShapeInfo_in)
        {
            // This runs first so that each grouped item's paragraphsManip is set before the loop
            // below reaches AddParagraphSpriteIntoShapeSprite.
            AddSpriteForParagraphsInThisGroupedShapes(ref theShapeInfo_in, ref theFlashXMLDocWriter_in);
            for (int i = 0; i < theShapeInfo_in.groupedItemsCount; i++)
            {
                ShapeInfo theIndiShapeInfo = theShapeInfo_in.groupedShapes[i];

                ShapeNodeInfo theGroupItemNodeInfo = new ShapeNodeInfo();
                FillStyleNodeInfo theGroupItemFillNodeInfo = new FillStyleNodeInfo();


                theGroupItemNodeInfo.id = theIndiShapeInfo.shapeID;
                theGroupItemNodeInfo.type = "rectangle";
                theGroupItemNodeInfo.rectangle.X = 0;
                theGroupItemNodeInfo.rectangle.Y = 0;
                // Two pixels are added to each side length, so a 100 by 40 item image gets a 102
                // by 42 rectangle.
                theGroupItemNodeInfo.rectangle.Width = theIndiShapeInfo.shapeDimension.width + 2;
                theGroupItemNodeInfo.rectangle.Height = theIndiShapeInfo.shapeDimension.height + 2;
                theGroupItemFillNodeInfo.style = "2";
                // The stored image name has no extension, so ".png" is appended to match the file
                // written for the item.
                theGroupItemFillNodeInfo.imageFileName = theIndiShapeInfo.shapeImageFileName + ".png";
                theGroupItemFillNodeInfo.imageFillMode = 1;
                theGroupItemNodeInfo.fillInfo = theGroupItemFillNodeInfo;
                theFlashXMLDocWriter_in.AddRectangleShapeNode(theGroupItemNodeInfo);
                theFlashXMLDocWriter_in.AddSpriteNode(theIndiShapeInfo.shapeXMLID);

                AddParagraphSpriteIntoShapeSprite(theIndiShapeInfo, ref theFlashXMLDocWriter_in);

                // The item's image shape is placed after its paragraph sprites have been added, at
                // "0".
                theFlashXMLDocWriter_in.AddPlaceObjectNode(theIndiShapeInfo.shapeID, "0", "Shape", false);
            }

            theFlashXMLDocWriter_in.AddSpriteNode(theShapeInfo_in.shapeXMLID);

            for (int i = 0; i < theShapeInfo_in.groupedItemsCount; i++)
            {
                ShapeInfo theIndiShapeInfo = theShapeInfo_in.groupedShapes[i];
                // Items named radiobuttonchecked, radiobuttonunchecked, checkboxchecked or
                // checkboxunchecked, in any letter case, still get shapes and sprites above but
                // are not placed in the group sprite.
                if (!((theIndiShapeInfo.shapeName.ToLower() == "radiobuttonchecked") ||
                    (theIndiShapeInfo.shapeName.ToLower() == "radiobuttonunchecked") ||
                    (theIndiShapeInfo.shapeName.ToLower() == "checkboxchecked") ||
                    (theIndiShapeInfo.shapeName.ToLower() == "checkboxunchecked")))
                {
                    // The placement uses the loop index i, so skipped items leave gaps; with item
                    // 1 skipped, the placed items use 0 and 2.
                    theFlashXMLDocWriter_in.AddPlaceObjectNode(theIndiShapeInfo.shapeXMLID, i.ToString(System.Globalization.CultureInfo.InvariantCulture), "Shape", false);
                    // The offset is relative to the group's corner. An item at left 150, top 80 in
                    // a group at left 100, top 60 is translated by 50 and 20.
                    theFlashXMLDocWriter_in.AddTranslateNode(theIndiShapeInfo.shapeDimension.left - theShapeInfo_in.shapeDimension.left, theIndiShapeInfo.shapeDimension.top - theShapeInfo_in.shapeDimension.top, false);
                }
            }
        }

        /// <summary>
        /// A new ShapeMgmt2 automation is opened on the current slide and the group's shape, and
        /// every grouped item that is not WordArt is visited. Rotated items are passed to the
        /// rotated-paragraph routine. For other items, each formatted text run becomes its own SWF,
        /// and each run's position is stored as a block in a per-item ShapeParagraphsManip. Each
        /// paragraph then gets a sprite that places its blocks relative to the paragraph's
        /// position. The manipulator is stored on groupedShapes[k - 1] for the caller to use.
        /// </summary>
        private void AddSpriteForParagraphsInThisGroupedShapes(ref ShapeInfo theShapeInfo, ref FlashXMLDocWriter theFlashXMLWriter_in)
        {
            ATL_PPTAutomation.ShapeMgmt2 theShapeObj = new ATL_PPTAutomation.ShapeMgmt2();
            // Automation must be started before the current slide and shape are set, and the slide
            // and shape must be set before any shape property is read.
            theShapeObj.StartAutomation();

            //Set the current slide
            theShapeObj.CurrentSlide = (short)this.m_iCurrentSlide;
            //Set the current shape
            theShapeObj.CurrentShape = (short)theShapeInfo.shapeIndex;
            // This starting value is replaced by GroupsCount, which drives the loop over grouped
            // items.
            int iGroupCount = 1;

            String tmpShapeType = theShapeObj.ShapeType;
            //Get the shapes count
            iGroupCount = theShapeObj.GroupsCount;
            //Start group shape operation
            theShapeObj.StartGroupShapesOperation();
            int paraCount = 0;

            // The automation index k starts at 1 while groupedShapes starts at 0, so GroupsCount
            // must not exceed the array length set by CollectGroupedShapesInfo, or the k - 1
            // access throws IndexOutOfRangeException.
            for (int k = 1; k <= iGroupCount; k++)
            {
                //Initialise the shape paragraph manipulator
                ShapeParagraphsManip theShapeParagraphsManip = new ShapeParagraphsManip();
                //Create the shape node
                theShapeParagraphsManip.CreateShapeParagraphsXML();

                //Cause PPT to consider the specified Grouped Shape
                theShapeObj.CurrentGroupShape = (short)k;

                //Check whether word art appled for this shape
                if (theShapeInfo.groupedShapes[k - 1].IsWordArtApplied != 1)
                {
                    //Check whether rotation applied for this shape
                    if (theShapeObj.RotationAngle != 0)
                    {
                        // The rotated routine fills the same manipulator by reference, and
                        // continue skips the unrotated path for this item.
                        AddSpriteForRotatedParagraphsInThisGroupedShape(ref theShapeInfo, theShapeObj, ref theFlashXMLWriter_in, ref theShapeParagraphsManip);
                        theShapeInfo.groupedShapes[k - 1].paragraphsManip = theShapeParagraphsManip;
                        continue;
                    }//For Rotation
                    //Get paragraphs count
                    paraCount = theShapeObj.ParagraphsCount;
                    // Every loop checks stopConversion, so a cancel stops at the next iteration;
                    // the manipulator built so far is still stored at the end of the item.
                    for (int iPara = 1; iPara <= paraCount && !stopConversion; iPara++)
                    {
                        //Get width of the paragraph
                        int paraWidth = (int)theShapeObj.get_ParagraphWidth(iPara);
                        //Get height of the paragraph
                        int paraHeight = (int)theShapeObj.get_ParagraphHeight(iPara);
                        //Get left of the paragraph
                        float paraLeft = 0;
                        //Get top of the paragraph
                        float paraTop = 0;

                        float paraRotatedLeft = 0;
                        float paraRotatedTop = 0;
                        float paraRotatedWidth = 0;
                        float paraRotatedHeight = 0;
                        float paraRotatedAngle = 0;

                        float paraRotatedLeft90 = 0;
                        float paraRotatedTop90 = 0;
                        float paraRotatedWidth90 = 0;
                        float paraRotatedHeight90 = 0;
                        float paraRotatedAngle90 = 0;



                        // Orientation 1 uses only the paragraph's rotated left and top. Any other
                        // value asks for the full rotated bounds, including the second set with
                        // the 90 suffix, and passes all of them to the node.
                        if (theShapeObj.TextFrameOrientation == 1)
                        {
                            paraLeft = theShapeObj.get_ParagraphRotatedLeft(iPara);
                            paraTop = theShapeObj.get_ParagraphRotatedTop(iPara);
                            // Convert.ToInt32 on a float rounds to the nearest integer and sends
                            // halves to the even neighbour, so 12.5 becomes 12 and 13.5 becomes
                            // 14.
                            theShapeParagraphsManip.CreateParagraphNode(iPara, paraWidth, paraHeight, Convert.ToInt32(paraLeft), Convert.ToInt32(paraTop));

                        }
                        else
                        {
                            theShapeObj.GetParagraphRotatedBounds(iPara, out paraRotatedLeft, out paraRotatedTop, out paraRotatedWidth, out paraRotatedHeight, out  paraRotatedAngle, out paraRotatedLeft90, out paraRotatedTop90, out  paraRotatedWidth90, out  paraRotatedHeight90, out  paraRotatedAngle90);
                            theShapeParagraphsManip.CreateParagraphNode(iPara, paraWidth, paraHeight, Convert.ToInt32(paraRotatedLeft), Convert.ToInt32(paraRotatedTop),
                                                                        Convert.ToInt32(paraRotatedWidth), Convert.ToInt32(paraRotatedHeight),
                                                                        Convert.ToInt32(paraRotatedAngle), Convert.ToInt32(paraRotatedLeft90), Convert.ToInt32(paraRotatedTop90),
                                                                        Convert.ToInt32(paraRotatedWidth90), Convert.ToInt32(paraRotatedHeight90), Convert.ToInt32(paraRotatedAngle90));
                        }

                        //Collect para info for putting blocks into Para sprite
                        //This loop collects para info for putting Text blocks into Para sprite
                        ///Create seperate SWF Movies for each FONT!
                        String strGroupItemTextContents;
                        int groupItemBold = 0;
                        int isGroupItemBulleted;
                        int groupItemTextWidth;
                        int thtDecentHeight;
                        int thtAscentHeight;
                        int lineHeight;
                        int groupItemLeftPosition;
                        int groupItemTopPosition;
                        string groupFontName;
                        int groupFontSize = 0;
                        int lineCount = 0;
                        int groupItemsCount = 0;
                        int groupHyperlinkSldIndex = -1;

                        int isArabicString;

                        // Each line gets two passes over its same-format runs. The first finds the
                        // largest descent, ascent and font size in the line, and the second emits
                        // each run using those maxima, so runs of different sizes are aligned
                        // against the same line values.
                        lineCount = theShapeObj.get_LinesCountInTheParagraph(iPara);
                        for (int iLine = 1; (iLine <= lineCount && !stopConversion); iLine++)
                        {
                            groupItemsCount = theShapeObj.get_CountOfGroupsHavingSameFormatsInTheLine(iPara, iLine);
                            // The maxima are reset for each line, so a large font on one line does
                            // not shift the next.
                            int thtMaxDecentHeight = 0;
                            int lineMaxFontSize = 0;
                            int thtMaxAscentHeight = 0;
                            for (int iGroupItem = 1; (iGroupItem <= groupItemsCount && !stopConversion); iGroupItem++)
                            {
                                thtDecentHeight = 0;
                                thtAscentHeight = 0;
                                groupFontName = theShapeObj.get_GroupFontNameHavingSameFormatInTheLine(iGroupItem);
                                groupFontSize = (int)theShapeObj.get_GroupFontSizeHavingSameFormatInTheLine(iGroupItem);
                                thtDecentHeight = (int)GetDecentPixels(groupFontName, groupFontSize);
                                if (thtDecentHeight > thtMaxDecentHeight)
                                {
                                    thtMaxDecentHeight = thtDecentHeight;
                                }
                                thtAscentHeight = (int)GetAscentPixels(groupFontName, groupFontSize);
                                if (thtAscentHeight > thtMaxAscentHeight)
                                {
                                    thtMaxAscentHeight = thtAscentHeight;
                                }
                                if (groupFontSize > lineMaxFontSize) lineMaxFontSize = groupFontSize;
                            }
                            for (int iGroupItem = 1; (iGroupItem <= groupItemsCount && !stopConversion); iGroupItem++)
                            {
                                //indicate that current block processing is started
                                object[] args;
                                args = new Object[4];
                                args[0] = "Processing text information for line ";
                                args[1] = iLine;
                                args[2] = " of shape ";
                                args[3] = theShapeInfo.shapeID;
                                CallElementProcessingEvent(String.Concat(args));

                                FlashXMLDocWriter theFlashXMLDocWriterFoeBlockText = new FlashXMLDocWriter();
                                MovieAttributes theMovieAttribs = new MovieAttributes();
                                // Every run gets its own 100 by 100 movie that uses the main
                                // movie's frame rate, version, compression and JPEG setting.
                                theMovieAttribs.SetAttributes(0, 0, 100, 100, float.Parse(this.m_sMovieFrameRate, CultureInfo.InvariantCulture), System.Byte.Parse(this.m_sMovieVersion), System.Boolean.Parse(this.m_sMovieCompressed), System.Int32.Parse(this.m_sJpegCompression));
                                theFlashXMLDocWriterFoeBlockText.CreateMovieHeaderNode(theMovieAttribs);



                                // -1 means the run has no slide target; it stays -1 when the run's
                                // hyperlink does not resolve to a slide, and the link is then
                                // treated as an external URL.
                                groupHyperlinkSldIndex = -1;

                                //Group items collect
                                strGroupItemTextContents = theShapeObj.get_GroupStringHavingSameFormatInTheLine(iGroupItem);
                                String hypLinkAddress = theShapeObj.get_GroupHyperLinkHavingSameFormatInTheLine(iGroupItem);
                                groupHyperlinkSldIndex = GetSldIndexFromHyperlinkSubAddress(hypLinkAddress, m_iCurrentSlide, m_iSlidesCount);
                                // groupItemBold receives the run's underline status; a nonzero
                                // value leads to the underline bar built further down.
                                groupItemBold = theShapeObj.get_GroupFontUnderlineStatusHavingSameFormatInTheLine(iGroupItem);
                                groupFontSize = (int)theShapeObj.get_GroupFontSizeHavingSameFormatInTheLine(iGroupItem);
                                isGroupItemBulleted = theShapeObj.get_IsTheGroupStringHavingSameFormatInTheLineBulleted(iGroupItem);
                                lineHeight = (int)theShapeObj.get_GroupHeightHavingSameFormat(iGroupItem);
                                groupItemLeftPosition = (int)theShapeObj.get_GroupCoOrdinateLeftHavingSameFormatInTheLine(iGroupItem);
                                groupItemTextWidth = (int)theShapeObj.get_GroupWidthHavingSameFormat(iGroupItem);


                                // At most one tab or vertical tab is removed from the end and then
                                // at most one from the start. "\tHello\v" becomes "Hello", but
                                // "\t\tA" becomes "\tA".
                                int nlength = 0;
                                if (strGroupItemTextContents != null)
                                    nlength = strGroupItemTextContents.Length;
                                if (nlength > 0)
                                {
                                    string str = "";
                                    str = strGroupItemTextContents.Substring(nlength - 1, 1);
                                    if (str.IndexOf((char)0x0B) >= 0 || str.IndexOf((char)0x09) >= 0)
                                    {
                                        if (nlength == 1)
                                        {
                                            strGroupItemTextContents = "";
                                        }
                                        else
                                            strGroupItemTextContents = strGroupItemTextContents.Substring(0, nlength - 1);
                                    }
                                    nlength = strGroupItemTextContents.Length;
                                    if (nlength > 0)
                                    {
                                        str = strGroupItemTextContents.Substring(0, 1);
                                        if (str.IndexOf((char)0x0B) >= 0 || str.IndexOf((char)0x09) >= 0)
                                        {
                                            if (nlength == 1)
                                            {
                                                strGroupItemTextContents = "";
                                            }
                                            else
                                                strGroupItemTextContents = strGroupItemTextContents.Substring(1, nlength - 1);
                                        }
                                    }
                                }
                                if (strGroupItemTextContents != null)
                                {
                                    strGroupItemTextContents = TrimExcludingSpace(strGroupItemTextContents);
                                }
                                // A null or empty run produces nothing: no font, no SWF and no
                                // block.
                                if (strGroupItemTextContents != null && strGroupItemTextContents != "")
                                {


                                    // The font ID joins slide, group shape, paragraph, line and
                                    // run numbers, for example "sld2shp5para1line3font2".
                                    string strFontID = "sld" + this.m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" + iPara + "line" + iLine + "font" + iGroupItem;
                                    isArabicString = 0;
                                    // The flag is set only for runs that are not bulleted and that
                                    // still contain a character above U+00FF after curly quotes,
                                    // dashes and the ellipsis are replaced with spaces. "“Hi”"
                                    // gives 0, while text in a non-Latin script gives 1.
                                    if (Regex.IsMatch(strGroupItemTextContents, ".*[^\u0000-\u00FF].*") && (isGroupItemBulleted == 0))
                                    {
                                        String strTempGroupItemTextContents = strGroupItemTextContents;
                                        strTempGroupItemTextContents = strTempGroupItemTextContents.Replace('“', ' ');
                                        strTempGroupItemTextContents = strTempGroupItemTextContents.Replace('”', ' ');
                                        strTempGroupItemTextContents = strTempGroupItemTextContents.Replace('’', ' ');
                                        strTempGroupItemTextContents = strTempGroupItemTextContents.Replace('‘', ' ');
                                        strTempGroupItemTextContents = strTempGroupItemTextContents.Replace('—', ' ');
                                        strTempGroupItemTextContents = strTempGroupItemTextContents.Replace("…", " ");
                                        strTempGroupItemTextContents = strTempGroupItemTextContents.Replace("–", " ");
                                        if (Regex.IsMatch(strTempGroupItemTextContents, ".*[^\u0000-\u00FF].*"))
                                        {
                                            isArabicString = 1;
                                        }
                                    }
                                    // The cast to ShapeMgmtClass throws InvalidCastException if
                                    // the automation object is not of that class.
                                    AddFontIntoMovie(strFontID, (ATL_PPTAutomation.ShapeMgmtClass)theShapeObj, ref theFlashXMLDocWriterFoeBlockText, iGroupItem, isArabicString);
                                    // The text ID includes the group item number k, and it also
                                    // names the run's XML and SWF files in the PPTtoXML folder.
                                    string strTextID = "sld" + this.m_iCurrentSlide + "shp" + theShapeObj.ID + "grp" + k + "para" + iPara + "line" + iLine + "group" + iGroupItem;
                                    Text2NodeInfo theText2NodeInfo = new Text2NodeInfo();
                                    bool bVarMultiColorHyperLinkApplied = false;
                                    // Any non-empty hyperlink forces the link color and the
                                    // underline and blank-area sprite below.
                                    bVarMultiColorHyperLinkApplied = (hypLinkAddress != "" && hypLinkAddress != null);
                                    theText2NodeInfo.alpha = 255;
                                    theText2NodeInfo.contentText = strGroupItemTextContents;
                                    theText2NodeInfo.fontID = strFontID;
                                    theText2NodeInfo.id = strTextID;
                                    theText2NodeInfo.textAlignment = enumTextAlignment.staCenter;
                                    // A hyperlink run is always drawn in the fixed color built
                                    // from 153, 153, 0, whatever its font color.
                                    Color thtColor = Color.FromArgb(theShapeObj.get_GroupFontColorHavingSameFormatInTheLine(iGroupItem));
                                    if (bVarMultiColorHyperLinkApplied)
                                        thtColor = Color.FromArgb(153, 153, 0);
                                    // The red and blue bytes are swapped and alpha is set to 255.
                                    // A read value of 0x0000FF becomes a red text color, and the
                                    // link color 153, 153, 0 becomes red 0, green 153, blue 153.
                                    theText2NodeInfo.textColor = Color.FromArgb(0xFF, thtColor.B, thtColor.G, thtColor.R);
                                    theText2NodeInfo.left = 0;
                                    theText2NodeInfo.top = 0;

                                    // The vertical offset is adjusted only when the item is
                                    // rotated or its text frame orientation is 2, 3, 4 or 6;
                                    // otherwise top stays 0.
                                    if (theShapeObj.RotationAngle != 0 || theShapeObj.TextFrameOrientation == 4 || theShapeObj.TextFrameOrientation == 3 || theShapeObj.TextFrameOrientation == 2 || theShapeObj.TextFrameOrientation == 3 || theShapeObj.TextFrameOrientation == 6)
                                    {
                                        if (theShapeObj.TextFrameOrientation == 4 || theShapeObj.TextFrameOrientation == 3)
                                        {
                                            int t_lineMaxFontSize = (int)theShapeObj.CharacterFontSize;
                                            string t_fontName = theShapeObj.CharacterFontName;
                                            int t_thtAscentHeight = (int)GetAscentPixels(t_fontName, t_lineMaxFontSize);
                                            // The offset is the line's largest ascent minus the
                                            // ascent of the shape's character font. For example,
                                            // 20 minus 14 gives a top of 6, and orientation 2
                                            // below uses -6.
                                            int offsetAdjusted = thtMaxAscentHeight - t_thtAscentHeight;

                                            theText2NodeInfo.top = offsetAdjusted;
                                        }
                                        else if (theShapeObj.TextFrameOrientation == 2)
                                        {
                                            int t_lineMaxFontSize = (int)theShapeObj.CharacterFontSize;
                                            string t_fontName = theShapeObj.CharacterFontName;
                                            int t_thtAscentHeight = (int)GetAscentPixels(t_fontName, t_lineMaxFontSize);
                                            int offsetAdjusted = thtMaxAscentHeight - t_thtAscentHeight;

                                            theText2NodeInfo.top = (-1 * offsetAdjusted);
                                        }
                                        else
                                        {
                                            double dAdjustIConst = 0.2685;
                                            double dAdjustVal = dAdjustIConst * lineMaxFontSize;
                                            double thtMaxDecAsAdjustVal = thtMaxDecentHeight - dAdjustVal;
                                            double cosinus = 0;
                                            double sinus = 0;
                                            // The angle is converted from degrees to radians.
                                            double dangle = theShapeObj.RotationAngle * 0.017453292519943295;
                                            cosinus = Math.Cos(dangle);
                                            sinus = Math.Sin(dangle);
                                            cosinus = thtMaxDecAsAdjustVal * cosinus;
                                            // The descent is reduced by 0.2685 times the line's
                                            // largest font size, scaled by the cosine, then halved
                                            // if positive or multiplied by 1.5 otherwise. At angle
                                            // 0, descent 4 and size 20 give 4 - 5.37 = -1.37, then
                                            // -2.055, which truncates to -2, so top is 2.
                                            if (thtMaxDecAsAdjustVal > 0)
                                                cosinus = cosinus / 2;
                                            else
                                                cosinus = cosinus * 3 / 2;
                                            theText2NodeInfo.top = -(int)cosinus;
                                        }
                                    }


                                    theFlashXMLDocWriterFoeBlockText.AddText2Node(theText2NodeInfo);
                                    // Underlined or linked runs are wrapped in a sprite with a bar
                                    // and, for links, a blank area; other runs are placed directly
                                    // as text at "1".
                                    if (groupItemBold != 0 || bVarMultiColorHyperLinkApplied)
                                    {
                                        FillStyleNodeInfo theLineFillStyleInfo = new FillStyleNodeInfo();
                                        ShapeNodeInfo theLineShapeNodeInfo = new ShapeNodeInfo();

                                        //Create underline under text block with X that line
                                        theLineShapeNodeInfo.id = "idUnderline";
                                        // The bar is one pixel taller than nothing and one pixel
                                        // wider than the run, so a run 80 wide gets an 81 by 1
                                        // bar.
                                        theLineShapeNodeInfo.rectangle = new Rectangle(0, 0, groupItemTextWidth + 1, 1);
                                        // The bar uses the same swapped red and blue bytes as the
                                        // text, so they match.
                                        Color toColor = Color.FromArgb(thtColor.B, thtColor.G, thtColor.R);
                                        theLineFillStyleInfo.SetColorFillInfo(toColor, false);
                                        theLineShapeNodeInfo.fillInfo = theLineFillStyleInfo;
                                        theFlashXMLDocWriterFoeBlockText.AddRectangleShapeNode(theLineShapeNodeInfo);

                                        string shapeBlankID = "shpBlankID";
                                        if (bVarMultiColorHyperLinkApplied)
                                        {
                                            FillStyleNodeInfo theblankFillInfo = new FillStyleNodeInfo();
                                            ShapeNodeInfo theFormTitleNodeInfo = new ShapeNodeInfo();

                                            // The fill is fully transparent and spans the run's
                                            // width and line height, so the link sprite covers the
                                            // run's whole box and not only its glyphs.
                                            Color blankColor = Color.FromArgb(0, 0xFF, 0xFF, 0xFF);
                                            theFormTitleNodeInfo.id = shapeBlankID;
                                            theFormTitleNodeInfo.rectangle = new Rectangle(0, 0, groupItemTextWidth, lineHeight);
                                            theblankFillInfo.SetColorFillInfo(blankColor, true);
                                            theFormTitleNodeInfo.fillInfo = theblankFillInfo;
                                            theFlashXMLDocWriterFoeBlockText.AddRectangleShapeNode(theFormTitleNodeInfo);
                                        }

                                        //Create Sprite for Text
                                        string strTextWithUnderlineID = "sprtTxtWithUnderlineID";
                                        theFlashXMLDocWriterFoeBlockText.AddSpriteNode(strTextWithUnderlineID);
                                        if (bVarMultiColorHyperLinkApplied)
                                            theFlashXMLDocWriterFoeBlockText.AddPlaceObjectNode(shapeBlankID, "0", "Shape", false);
                                        theFlashXMLDocWriterFoeBlockText.AddPlaceObjectNode(theText2NodeInfo.id, "1", "Text", false);



                                        theFlashXMLDocWriterFoeBlockText.AddPlaceObjectNode(theLineShapeNodeInfo.id, "2", "Shape", false);

                                        //Adding Y translation will be fisrt shapeID height
                                        theFlashXMLDocWriterFoeBlockText.AddTranslateNode(0, lineHeight, false);

                                        //Place Sprite
                                        theFlashXMLDocWriterFoeBlockText.AddPlaceObjectNode(strTextWithUnderlineID, "1", "Sprite", true);


                                        // These scripts go to the outer writer, not to the run's
                                        // document. They are added only when PQP_ShapeType is
                                        // positive and the script is not null, once for each
                                        // underlined or linked run.
                                        if (0 < theShapeInfo.PQP_ShapeType)
                                        {
                                            if (theShapeInfo.PQP_DynamicScript != null)
                                                theFlashXMLWriter_in.AddSpriteScriptNode(theShapeInfo.PQP_DynamicScript, false);
                                            if (theShapeInfo.PQP_StaticScript != null)
                                                theFlashXMLWriter_in.AddSpriteScriptNode(theShapeInfo.PQP_StaticScript, false);
                                        }

                                        if (bVarMultiColorHyperLinkApplied)
                                        {
                                            if (groupHyperlinkSldIndex == -1)
                                            {
                                                // Backslashes and double quotes are escaped for the
                                                // script string literal, so a\b"c becomes a\\b\"c
                                                // before getURL opens it in a new window.
                                                hypLinkAddress = hypLinkAddress.Replace("\\", "\\\\").Replace("\"", "\\\"");
                                                theFlashXMLDocWriterFoeBlockText.AddSpriteScriptNode("onClipEvent(release){ getURL(\"" + hypLinkAddress + "\",\"_blank\"); }", true);
                                            }
                                            else
                                                theFlashXMLDocWriterFoeBlockText.AddSpriteScriptNode("onClipEvent(release){_global.PFPPres.gotoAndStop(" + (groupHyperlinkSldIndex + 1) + "); }", false);

                                        }


                                    }
                                    else
                                        theFlashXMLDocWriterFoeBlockText.AddPlaceObjectNode(theText2NodeInfo.id, "1", "Text", true);

                                    string strBlockTextXMLPath = Path.Combine(this.m_sPFPTempFolder, "PPTtoXML", strTextID + ".xml");
                                    string strBlockTextSWFPath = Path.Combine(this.m_sPFPTempFolder, "PPTtoXML", strTextID + ".swf");
                                    // A status of -1 shifts the run down by half its font size, so
                                    // size 18 moves it 9 pixels; the two starting values are
                                    // always overwritten first.
                                    if (theShapeObj.get_GroupFontSubScriptStatusHavingSameFormatInTheLine(iGroupItem) == -1)
                                    {
                                        int subscriptHeight = MAX_SHP_COUNT_FOR_GRP_OP;
                                        int subscriptAdjust = 5;
                                        subscriptHeight = (int)theShapeObj.get_GroupFontSizeHavingSameFormatInTheLine(iGroupItem);
                                        subscriptAdjust = subscriptHeight / 2;
                                        theFlashXMLDocWriterFoeBlockText.AddTranslateNode(0, subscriptAdjust, true);
                                    }
                                    // Each run's XML is saved and converted right away, and the
                                    // outer writer gets an external sprite node under the text ID
                                    // that the paragraph sprites place later.
                                    theFlashXMLDocWriterFoeBlockText.SaveDocument(strBlockTextXMLPath);

                                    //Create block text SWF
                                    XMLToFlashConverter theXTFC;
                                    theXTFC = new XMLToFlashConverter();
                                    theXTFC.SetFileNames(strBlockTextXMLPath, strBlockTextSWFPath);
                                    theXTFC.StartConversion();
                                    //Add external sprite info
                                    theFlashXMLWriter_in.AddExtSpriteNode(strTextID, strBlockTextSWFPath);

                                    //Collect block info for putting Text blocks into Para sprite
                                    structBlockNodeInfo theTextBlock = new structBlockNodeInfo();
                                    int blkLeft = (int)theShapeObj.get_GroupCoOrdinateLeftHavingSameFormatInTheLine(iGroupItem);
                                    int blkTop = 0;
                                    // For runs that are not bulleted, the top is the run's top
                                    // coordinate plus its height less the line's largest descent,
                                    // less the run font's ascent. Top 100, height 30, descent 6
                                    // and ascent 18 give 100 + 24 - 18 = 106.
                                    if (isGroupItemBulleted == 0)
                                    {
                                        int groupfontsize = (int)theShapeObj.get_GroupFontSizeHavingSameFormatInTheLine(iGroupItem);
                                        int groupHtAll = (int)theShapeObj.get_GroupHeightHavingSameFormat(iGroupItem);
                                        int blkTopVar = (int)theShapeObj.get_GroupCoOrdinateTopValHavingSameFormatInTheLine(iGroupItem);
                                        String ft_name = theShapeObj.get_GroupFontNameHavingSameFormatInTheLine(iGroupItem);
                                        groupHtAll = groupHtAll - thtMaxDecentHeight;
                                        int alert = (int)GetAscentPixels(ft_name, groupfontsize);
                                        blkTop = blkTopVar + groupHtAll - alert;
                                    }
                                    else
                                    {
                                        // Bulleted runs take their top straight from the
                                        // automation object, with no font adjustment.
                                        blkTop = (int)theShapeObj.get_GroupCoOrdinateTopHavingSameFormatInTheLine(iGroupItem);
                                    }
                                    // Left and top are stored as strings and parsed back to
                                    // integers when the blocks are placed.
                                    theTextBlock.SetBlockInfo(blkLeft.ToString(System.Globalization.CultureInfo.InvariantCulture), blkTop.ToString(System.Globalization.CultureInfo.InvariantCulture), iGroupItem.ToString(System.Globalization.CultureInfo.InvariantCulture), strTextID, "Text", "");
                                    //Add Block into para manipulator object
                                    theShapeParagraphsManip.CreateBlockNode(theTextBlock);

                                }//for strGroupItemTextContents == ""
                            }
                        }
                    }//for(int iPara = 1;iPara<=paraCount && !stopConversion;iPara++)
                    // The second phase reads the manipulator back; only paragraphs with at least
                    // one block get a sprite, whose export name is "export_" followed by the
                    // sprite ID.
                    theShapeParagraphsManip.InitDocReading();
                    paraCount = theShapeParagraphsManip.GetParagraphsCount();
                    int nPos = 0, yPos = 0;

                    for (int i = 1; i <= paraCount && !stopConversion; i++)
                    {
                        structBlockNodeInfo theBlockNode = new structBlockNodeInfo();
                        string paraSpriteID = "sld" + this.m_iCurrentSlide + "shp" + theShapeObj.ID + "para" + i + "sprt";
                        theShapeParagraphsManip.CurrentParagraphIndex = i;
                        if (theShapeParagraphsManip.GetBlockNodesCountInCurrentPara() >= 1)
                        {
                            int blkCount = theShapeParagraphsManip.GetBlockNodesCountInCurrentPara();
                            int paraLeftInGraphics = 0;
                            int paraTopInGraphics = 0;
                            theShapeParagraphsManip.GetParagraphPosition(ref paraLeftInGraphics, ref paraTopInGraphics);

                            theFlashXMLWriter_in.AddSpriteNode(paraSpriteID, "export_" + paraSpriteID);

                            for (int j = 1; (j <= blkCount && !stopConversion); j++)
                            {
                                theBlockNode = theShapeParagraphsManip.GetBlockNodeInfo(j);
                                theFlashXMLWriter_in.AddPlaceObjectNode(theBlockNode.id, j.ToString(System.Globalization.CultureInfo.InvariantCulture), "Sprite", false);
                                // Blocks are placed at depth j and moved relative to the
                                // paragraph's position, so a block at left 120 in a paragraph at
                                // left 100 is moved by 20.
                                nPos = int.Parse(theBlockNode.left) - paraLeftInGraphics;
                                yPos = int.Parse(theBlockNode.top) - paraTopInGraphics;
                                theFlashXMLWriter_in.AddTranslateNode(nPos, yPos, false);
                            }
                        }
                    }
                    // The manipulator is stored only after its paragraph sprites are written, and
                    // it replaces any earlier value on the item.
                    theShapeInfo.groupedShapes[k - 1].paragraphsManip = theShapeParagraphsManip;

                }//to check word art
            }
            // The group operation is closed only when ShapeType reads "6" at this point; the start
            // call above has no such condition.
            if (theShapeObj.ShapeType == "6")
                theShapeObj.StopGroupShapeOperation();
        }
        #endregion

        #region Collect Grouped Shapes Info

        /// <summary>
        /// groupedShapes gets a new array of groupedItemsCount entries, and each item is saved as a
        /// PNG. Geometry, IDs, file name and shape name are then recorded for the item. When
        /// m_iPowerPointVersion is 12 or more, the PPTX automation object does the export and also
        /// supplies the WordArt flag; otherwise ShapeMgmt2 does it. Start and stop group operations
        /// are paired, and the PPTX object is started first and stopped last.
        /// </summary>
        private void CollectGroupedShapesInfo(ref ShapeInfo shpInfo, ATL_PPTAutomation.SlideMgmtClass theSlideObject, ATL_PPTAutomation.ShapeMgmt2 theShapeObject, ATL_PPTXAutomation.ShapeMgmtClass thePPTXShapeObject)
        {
            string strTempShpImageFile;
            // Each item's file name is this base plus the item's ID, such as X + "grpshp" + "12"
            // for item 12; ".png" is added where the name is used.
            strTempShpImageFile = theShapeObject.PathWithNameWhereTheShapeImageIsToBeSaved + "grpshp";

            if (m_iPowerPointVersion >= 12) thePPTXShapeObject.StartGroupShapesOperation();

            theShapeObject.StartGroupShapesOperation();
            int slideWidthVal = (int)theSlideObject.SlideWidth;
            int slideHeightVal = (int)theSlideObject.SlideHeight;
            // A count of zero gives an empty array and no loop iterations, and any earlier array
            // on shpInfo is replaced.
            shpInfo.groupedShapes = new ShapeInfo[shpInfo.groupedItemsCount];
            for (int k = 1; k <= shpInfo.groupedItemsCount; k++)
            {
                if (m_iPowerPointVersion >= 12)
                {
                    thePPTXShapeObject.CurrentGroupShape = (short)k;
                }
                // Both automation objects are moved to the same item k, because the PPTX branch
                // still reads the ID and name from theShapeObject.
                theShapeObject.CurrentGroupShape = (short)k;
                // The single-resolution flag starts at 1 and is cleared only in the PPTX case, for
                // WordArt, for a type "6" group with at least MAX_SHP_COUNT_FOR_GRP_OP items, or
                // for non-ASCII contents; the other branch always passes 1.
                int iEnableSingleResol_in = 1;

                if (m_iPowerPointVersion >= 12)
                {

                    if (thePPTXShapeObject.IsWordArt == 1 || ((shpInfo.shapeType == "6" && shpInfo.groupedItemsCount >= MAX_SHP_COUNT_FOR_GRP_OP) || shpInfo.IsNonAsciiCOntents == 1))
                    {
                        iEnableSingleResol_in = 0;
                    }//to check word art and MAX_SHP_COUNT_FOR_GRP_OP and IsNonAsciiCOntents
                }

                if (m_iPowerPointVersion >= 12)
                {
                    thePPTXShapeObject.PathWithNameWhereTheShapeImageIsToBeSaved = strTempShpImageFile + theShapeObject.ID;
                    // The image rectangle is read after this save call, so LeftAsIMG and the other
                    // values describe the PNG just written.
                    thePPTXShapeObject.SaveShapeAsPNGAndCalcThePNGRectOnSlide(slideWidthVal, slideHeightVal, iEnableSingleResol_in);

                    //Collecting Shape Information For Grouped Shape Item
                    shpInfo.groupedShapes[k - 1].shapeDimension.left = (int)thePPTXShapeObject.LeftAsIMG;
                    shpInfo.groupedShapes[k - 1].shapeDimension.top = (int)thePPTXShapeObject.TopAsIMG;
                    shpInfo.groupedShapes[k - 1].shapeDimension.width = (int)thePPTXShapeObject.WidthAsIMG;
                    shpInfo.groupedShapes[k - 1].shapeDimension.height = (int)thePPTXShapeObject.HeightAsIMG;
                    // The XML ID is the group's ID plus "_grpshp" plus the item ID, for example
                    // "shp3_grpshp12".
                    shpInfo.groupedShapes[k - 1].shapeXMLID = shpInfo.shapeXMLID + "_grpshp" + theShapeObject.ID;
                    shpInfo.groupedShapes[k - 1].shapeID = theShapeObject.ID.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    shpInfo.groupedShapes[k - 1].shapeImageFileName = strTempShpImageFile + theShapeObject.ID;
                    shpInfo.groupedShapes[k - 1].IsWordArtApplied = thePPTXShapeObject.IsWordArt;
                    // AddSpriteForGroupedShape uses this name to leave radio-button and checkbox
                    // items out of the group sprite.
                    shpInfo.groupedShapes[k - 1].shapeName = theShapeObject.ShapeName;
                }
                else
                {
                    theShapeObject.PathWithNameWhereTheShapeImageIsToBeSaved = strTempShpImageFile + theShapeObject.ID;
                    theShapeObject.SaveShapeAsPNGAndCalcThePNGRectOnSlide(slideWidthVal, slideHeightVal, iEnableSingleResol_in);

                    //Collecting Shape Information For Grouped Shape Item
                    shpInfo.groupedShapes[k - 1].shapeDimension.left = (int)theShapeObject.LeftAsIMG;
                    shpInfo.groupedShapes[k - 1].shapeDimension.top = (int)theShapeObject.TopAsIMG;
                    shpInfo.groupedShapes[k - 1].shapeDimension.width = (int)theShapeObject.WidthAsIMG;
                    shpInfo.groupedShapes[k - 1].shapeDimension.height = (int)theShapeObject.HeightAsIMG;
                    shpInfo.groupedShapes[k - 1].shapeXMLID = shpInfo.shapeXMLID + "_grpshp" + theShapeObject.ID;
                    shpInfo.groupedShapes[k - 1].shapeID = theShapeObject.ID.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    shpInfo.groupedShapes[k - 1].shapeImageFileName = strTempShpImageFile + theShapeObject.ID;
                    // This branch does not set IsWordArtApplied, so the item keeps the value the
                    // new array entry started with.
                    shpInfo.groupedShapes[k - 1].shapeName = theShapeObject.ShapeName;
                }
            }
            // The objects are stopped in reverse order of starting, with the PPTX object last,
            // matching the start order above.
            theShapeObject.StopGroupShapeOperation();

            if (m_iPowerPointVersion >= 12) thePPTXShapeObject.StopGroupShapeOperation();
        }
        #endregion //End of region - Collect Grouped Shapes Info
    }
}
