/*
 * Builds Flash movie descriptions as XML and converts them to SWF files. The descriptions cover a
 * first-slide thumbnail movie, grouped shapes rendered as PNG images, and the text runs inside
 * those groups. CollectGroupedShapesInfo fills shpInfo.groupedShapes with each item's image file,
 * position, size and IDs from the PowerPoint automation objects. AddSpriteForGroupedShape first
 * calls AddSpriteForParagraphsInThisGroupedShapes, which writes one small SWF per same-format text
 * run and records block positions in a ShapeParagraphsManip per item. It then places each item's
 * image rectangle in a sprite and lays those sprites out inside a group sprite. The methods share
 * the temp folder path, the movie setting strings, m_iCurrentSlide and the stopConversion flag,
 * which ends the text loops early.
 */
using ZendaVik.FlashLib.FlashConverter;
using ZendaVik.Utils.Xml;

namespace ZendaVik.PowerFlashPointSdk.PowerPointToXmlConverter
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Microsoft.Win32;

    public partial class PPTtoXMLConversion : PowerPointToXMLConverterGlobalObjects
    {
        /// <summary>
        /// Writes a stand-alone movie holding a stretched image of the first slide
        /// (Temp\Thumbnails\Slide1.jpg) and converts it to Output\FirstSlideThumb.swf. The width,
        /// height, version, compression and JPEG settings are stored as strings and parsed here, so
        /// a non-numeric value throws a FormatException before anything is written. The frame rate
        /// is parsed with the invariant culture, so "12.5" reads the same under any regional
        /// setting. The image rectangle covers the full movie size, for example 720x540 when those
        /// are the width and height settings.
        /// </summary>
        private void CreateSeparateMovieForFirstSlide()
        {
            FlashXMLDocWriter theFlashXMLDocWriter = new FlashXMLDocWriter();
            XMLToFlashConverter theConverter = new XMLToFlashConverter();
            MovieAttributes theNewMovieAttributes;
            theNewMovieAttributes = new MovieAttributes();
            theNewMovieAttributes.SetAttributes(0, 0, Int32.Parse(m_sMovieWidth), Int32.Parse(m_sMovieHeight), Single.Parse(m_sMovieFrameRate, CultureInfo.InvariantCulture), Byte.Parse(m_sMovieVersion), Boolean.Parse(m_sMovieCompressed), Int32.Parse(m_sJpegCompression));
            theFlashXMLDocWriter.CreateMovieHeaderNode(theNewMovieAttributes);
            // The background is written straight after the header, so it sits before every
            // thumbnail node in the document.
            this.AddAndPlaceBackground(ref theFlashXMLDocWriter);
            ShapeNodeInfo theShapeNodeInfo;
            theShapeNodeInfo = new ShapeNodeInfo();
            FillStyleNodeInfo theFillStyleInfo;
            theFillStyleInfo = new FillStyleNodeInfo();
            String theThumbShapeID = "ThumbShpID";
            String theSpriteID = "ThumbSpriteID";
            String theFirstSlideFormattedXMLPath = m_sPFPTempFolder + "Temp\\" + "FirstSlideThumb.xml";
            String theSWFPath = m_sPFPTempFolder + "Output\\" + "FirstSlideThumb.swf";
            // ActionScript run in the first frame: it hides the thumbnail instance and shows it
            // again only when _global.bThumbCreationFromSlideServe is exactly true.
            String theFirstSlideThumbScript = "FirstSlideThumb._visible=false; " + "if(_global.bThumbCreationFromSlideServe == true ) " + "{FirstSlideThumb._visible=true;}";
            theFillStyleInfo.style = "2";
            theFillStyleInfo.imageFillMode = 1;//Stretched
            theFillStyleInfo.imageFileName = m_sPFPTempFolder + "Temp\\" + @"Thumbnails\" + "Slide1" + ".jpg";
            theShapeNodeInfo.rectangle = new Rectangle(0, 0, Int32.Parse(m_sMovieWidth), Int32.Parse(m_sMovieHeight));
            theShapeNodeInfo.id = theThumbShapeID;
            theShapeNodeInfo.fillInfo = theFillStyleInfo;
            // The calls keep a set order: the rectangle is defined, then the sprite, then the
            // rectangle is placed at depth "0". After that the sprite is placed under the instance
            // name FirstSlideThumb at depth "2", and the instance name is what the script above
            // refers to.
            theFlashXMLDocWriter.AddRectangleShapeNode(theShapeNodeInfo);
            theFlashXMLDocWriter.AddSpriteNode(theSpriteID);
            theFlashXMLDocWriter.AddPlaceObjectNode(theThumbShapeID, "0", "Shape", false);
            theFlashXMLDocWriter.AddPlaceObjectNode(theSpriteID, "FirstSlideThumb", "2", "Sprite", true);
            theFlashXMLDocWriter.AddScriptNode(theFirstSlideThumbScript, true);
            theFlashXMLDocWriter.AddShowFrameNode(1, true);
            theFlashXMLDocWriter.SaveDocument(theFirstSlideFormattedXMLPath);
            // The SWF is produced only when the XML file exists on disk after saving. Otherwise
            // the method returns without output and without an error.
            if (File.Exists(theFirstSlideFormattedXMLPath) == true)
            {
                theConverter.SetFileNames(theFirstSlideFormattedXMLPath, theSWFPath);
                theConverter.StartConversion();
            }
        }
        /// <summary>
        /// Function will check whether the shape is a rectangle or a round rectangle
        /// </summary>
        /// <param name="theShapeObject"></param>
        /// <returns></returns>
        private bool ReadDimensionOfThisShapeWithotCalculation(ATL_PPTAutomation.ShapeMgmt theShapeObject)
        {
            // Returns true only when ShapeType equals the string "16" or "12". The comparison is
            // exact text, so any other value, including null, gives false.
            bool isRectangleOrRoundRectangle = false;
            if ("16" == theShapeObject.ShapeType ||
                "12" == theShapeObject.ShapeType)
            {
                isRectangleOrRoundRectangle = true;
            }
            return isRectangleOrRoundRectangle;
        }
        /// <summary>
        /// This function will add the sprite for the grouped shape and its grouped items
        /// </summary>
        /// <param name="theFlashXMLDocWriter_in"></param>
        /// <param name="theShapeInfo_in"></param>
        private void AddSpriteForGroupedShape(ref FlashXMLDocWriter theFlashXMLDocWriter_in, ShapeInfo theShapeInfo_in)
        {
            // Paragraph sprites are written before the image sprites below, and that call stores a
            // ShapeParagraphsManip on each grouped shape. The entries read in the loop below then
            // carry that data into AddParagraphSpriteIntoShapeSprite.
            this.AddSpriteForParagraphsInThisGroupedShapes(ref theShapeInfo_in, ref theFlashXMLDocWriter_in);
            // Loop one gives each grouped item a rectangle filled with its PNG, plus a sprite
            // named by shapeXMLID that holds the rectangle at depth "0" and the item's paragraph
            // sprites.
            for (int loopIndex = 0; loopIndex < theShapeInfo_in.groupedItemsCount; loopIndex++)
            {
                ShapeInfo theShpInfo = theShapeInfo_in.groupedShapes[loopIndex];
                ShapeNodeInfo theShapeNodeInfo;
                theShapeNodeInfo = new ShapeNodeInfo();
                FillStyleNodeInfo theFillStyleInfo;
                theFillStyleInfo = new FillStyleNodeInfo();
                theShapeNodeInfo.id = theShpInfo.shapeID;
                theShapeNodeInfo.type = "rectangle";
                theShapeNodeInfo.rectangle.X = 0;
                theShapeNodeInfo.rectangle.Y = 0;
                // The rectangle is two pixels wider and taller than the recorded image size, so a
                // 100x50 image fills a 102x52 rectangle.
                theShapeNodeInfo.rectangle.Width = theShpInfo.shapeDimension.width + 2;
                theShapeNodeInfo.rectangle.Height = theShpInfo.shapeDimension.height + 2;
                theFillStyleInfo.style = "2";
                // shapeImageFileName is stored without an extension by CollectGroupedShapesInfo,
                // so ".png" is added here to match the file that method saved.
                theFillStyleInfo.imageFileName = theShpInfo.shapeImageFileName + ".png";
                theFillStyleInfo.imageFillMode = 1;//Strecthed
                theShapeNodeInfo.fillInfo = theFillStyleInfo;
                theFlashXMLDocWriter_in.AddRectangleShapeNode(theShapeNodeInfo);
                theFlashXMLDocWriter_in.AddSpriteNode(theShpInfo.shapeXMLID);
                this.AddParagraphSpriteIntoShapeSprite(theShpInfo, ref theFlashXMLDocWriter_in);
                theFlashXMLDocWriter_in.AddPlaceObjectNode(theShpInfo.shapeID, "0", "Shape", false);
            }
            // Loop two builds the group's own sprite and places each item sprite at depth equal to
            // its zero-based index. Skipped items therefore leave gaps in the depth numbers.
            theFlashXMLDocWriter_in.AddSpriteNode(theShapeInfo_in.shapeXMLID);
            for (int loopIndex = 0; loopIndex < theShapeInfo_in.groupedItemsCount; loopIndex++)
            {
                ShapeInfo theShpInfo = theShapeInfo_in.groupedShapes[loopIndex];

                // Names are lowercased before comparing, so "CheckBoxChecked" and
                // "checkboxchecked" are both left out of the group sprite.
                if ((theShpInfo.shapeName.ToLower() == "radiobuttonchecked") ||
                    (theShpInfo.shapeName.ToLower() == "radiobuttonunchecked") ||
                    (theShpInfo.shapeName.ToLower() == "checkboxchecked") ||
                    (theShpInfo.shapeName.ToLower() == "checkboxunchecked"))
                {
                    //not to added into the sprite, since button images hav been placed in to the output movie
                }
                else
                {
                    theFlashXMLDocWriter_in.AddPlaceObjectNode(theShpInfo.shapeXMLID, loopIndex.ToString(CultureInfo.InvariantCulture), "Shape", false);
                    // Item positions become offsets from the group's top-left corner. An item at
                    // left 150, top 80 inside a group at left 100, top 50 is translated by (50,
                    // 30).
                    theFlashXMLDocWriter_in.AddTranslateNode(theShpInfo.shapeDimension.left - theShapeInfo_in.shapeDimension.left, theShpInfo.shapeDimension.top - theShapeInfo_in.shapeDimension.top, false);
                }
            }
        }

        /// <summary>
        /// This function will add the sprite for paragraphs in the grouped shape
        /// </summary>
        /// <param name="theShapeInfo"></param>
        /// <param name="theFlashXMLWriter_in"></param>
        private void AddSpriteForParagraphsInThisGroupedShapes(ref ShapeInfo theShapeInfo, ref FlashXMLDocWriter theFlashXMLWriter_in)
        {
            // Opens a separate automation object pointed at the current slide and the group's
            // shape index. Grouped items are selected on it later through CurrentGroupShape, using
            // 1-based indexes.
            ATL_PPTAutomation.IShapeMgmt2 theShapeObject = new ATL_PPTAutomation.ShapeMgmtClass();
            theShapeObject.StartAutomation();
            theShapeObject.CurrentSlide = (Int16)m_iCurrentSlide;
            theShapeObject.CurrentShape = (Int16)theShapeInfo.shapeIndex;
            int iGroupedItemsCount = 1;
            string shapeType =
            theShapeObject.ShapeType;

            // GroupsCount replaces the initial value of 1 and drives the loop. groupedShapes is
            // indexed with groupedShpIndex - 1, so the array must hold at least this many entries.
            iGroupedItemsCount = theShapeObject.GroupsCount;
            theShapeObject.StartGroupShapesOperation();
            int paraCount = 0;
            // Each grouped item gets a fresh ShapeParagraphsManip document that collects paragraph
            // nodes and block nodes. Items flagged as WordArt (IsWordArtApplied == 1) skip text
            // handling and get no paragraphsManip assigned here.
            for (int groupedShpIndex = 1; groupedShpIndex <= iGroupedItemsCount; groupedShpIndex++)
            {
                ShapeParagraphsManip paragraphsManip;
                paragraphsManip = new ShapeParagraphsManip();
                paragraphsManip.CreateShapeParagraphsXML();
                theShapeObject.CurrentGroupShape = (Int16)groupedShpIndex;
                if (theShapeInfo.groupedShapes[groupedShpIndex - 1].IsWordArtApplied != 1)
                {
                    // Rotated items are handed to AddSpriteForRotatedParagraphsInThisGroupedShape.
                    // The rest of this block therefore handles only items whose RotationAngle is
                    // 0.
                    if (theShapeObject.RotationAngle != 0)
                    {
                        AddSpriteForRotatedParagraphsInThisGroupedShape(ref theShapeInfo, theShapeObject, ref theFlashXMLWriter_in, ref paragraphsManip);
                        theShapeInfo.groupedShapes[groupedShpIndex - 1].paragraphsManip = paragraphsManip;
                    }
                    else
                    {
                        // Phase one, for each paragraph: record its size and bounds, then turn
                        // every same-format run in every line into its own SWF and store the run's
                        // position as a block node.
                        paraCount = theShapeObject.ParagraphsCount;
                        for (int paraIndex = 1; (paraIndex <= paraCount) && (!this.stopConversion); paraIndex++)
                        {
                            //para width height info
                            int paraWidth = (int)theShapeObject.get_ParagraphWidth(paraIndex);
                            int paraHeight = (int)theShapeObject.get_ParagraphHeight(paraIndex);
                            float paraRotatedLeft = 0;
                            float paraRotatedTop = 0;
                            float paraRotatedLeft_0 = 0;
                            float paraRotatedTop_0 = 0;
                            float paraRotatedLeft_1 = 0;
                            float paraRotatedTop_1 = 0;
                            float paraRotatedLeft_2 = 0;
                            float paraRotatedTop_2 = 0;
                            float paraRotatedLeft_3 = 0;
                            float paraRotatedTop_3 = 0;
                            // Upward-oriented text records a single rotated left/top pair. Every
                            // other orientation records four left/top pairs from
                            // GetParagraphRotatedBounds. Either way each float is rounded with
                            // Convert.ToInt32, which rounds halves to even (12.5 becomes 12).
                            if (theShapeObject.TextFrameOrientation == ATL_PPTAutomation.MsoTextOrientation.msoTextOrientationUpward)
                            {
                                paraRotatedLeft = theShapeObject.get_ParagraphRotatedLeft(paraIndex);
                                paraRotatedTop = theShapeObject.get_ParagraphRotatedTop(paraIndex);
                                paragraphsManip.CreateParagraphNode(paraIndex, paraWidth, paraHeight, Convert.ToInt32(paraRotatedLeft), Convert.ToInt32(paraRotatedTop));
                            }
                            else
                            {
                                theShapeObject.GetParagraphRotatedBounds(paraIndex, out paraRotatedLeft_0, out paraRotatedTop_0, out paraRotatedLeft_1, out paraRotatedTop_1,
                                        out paraRotatedLeft_2, out paraRotatedTop_2, out paraRotatedLeft_3, out paraRotatedTop_3);
                                paragraphsManip.CreateParagraphNode(paraIndex, paraWidth, paraHeight, Convert.ToInt32(paraRotatedLeft_0), Convert.ToInt32(paraRotatedTop_0),
                                    Convert.ToInt32(paraRotatedLeft_1), Convert.ToInt32(paraRotatedTop_1), Convert.ToInt32(paraRotatedLeft_2), Convert.ToInt32(paraRotatedTop_2),
                                    Convert.ToInt32(paraRotatedLeft_3), Convert.ToInt32(paraRotatedTop_3));
                            }


                            //keep the method second Line
                            int secondLineCnt = theShapeObject.get_LinesCountInTheParagraph(paraIndex);

                            for (int SecndLneCnt = 1; (SecndLneCnt <= secondLineCnt) && (!this.stopConversion); SecndLneCnt++)
                            {
                                // The group getters below take only the group index. They are
                                // called after this count for the current paragraph and line, and
                                // they use it as the bound.
                                int thirdLineCount = theShapeObject.get_CountOfGroupsHavingSameFormatsInTheLine(paraIndex, SecndLneCnt);
                                int maxtexttopfrmbttmlne = 0, maxfontsize = 0, maxascentfrmtoplne = 0;
                                //Text Part
                                // Find Max Font Size
                                for (int thrdLneIndx = 1; (thrdLneIndx <= thirdLineCount) && (!this.stopConversion); thrdLneIndx++)
                                {
                                    int texttopfrmbttmlne = 0, theAscentPixels = 0;
                                    String fontName =
                                                theShapeObject.get_GroupFontNameHavingSameFormatInTheLine(thrdLneIndx);
                                    int fontsize =
                                                (int)theShapeObject.get_GroupFontSizeHavingSameFormatInTheLine(thrdLneIndx);

                                    texttopfrmbttmlne = (int)this.GetDecentPixels(fontName, (int)fontsize);
                                    if (texttopfrmbttmlne > maxtexttopfrmbttmlne)
                                        maxtexttopfrmbttmlne = texttopfrmbttmlne;
                                    theAscentPixels = (int)this.GetAscentPixels(fontName, (int)fontsize);

                                    if (theAscentPixels > maxascentfrmtoplne)
                                        maxascentfrmtoplne = theAscentPixels;

                                    if (fontsize > maxfontsize)
                                        maxfontsize = fontsize;
                                }

                                // Second pass: each run with text becomes a separate 100x100 movie
                                // document with its own font, text, optional underline and script.
                                // It is saved and converted on its own, then referenced from the
                                // outer writer as an external sprite.
                                for (int thrdLneIndx = 1; (thrdLneIndx <= thirdLineCount) && (!this.stopConversion); thrdLneIndx++)
                                {
                                    CallElementProcessingEvent("Processing text information for line " + SecndLneCnt + " of shape " + theShapeInfo.shapeID);
                                    FlashXMLDocWriter theFlashXMLWriter;
                                    theFlashXMLWriter = new FlashXMLDocWriter();
                                    MovieAttributes theNewMovieAttributes;
                                    theNewMovieAttributes = new MovieAttributes();

                                    int defId = -1;
                                    theNewMovieAttributes.SetAttributes(0, 0, 100, 100, Single.Parse(m_sMovieFrameRate, CultureInfo.InvariantCulture), Byte.Parse(m_sMovieVersion), Boolean.Parse(m_sMovieCompressed), Int32.Parse(m_sJpegCompression));
                                    theFlashXMLWriter.CreateMovieHeaderNode(theNewMovieAttributes);

                                    string theStringHavingSameFormat =
                                        theShapeObject.get_GroupStringHavingSameFormatInTheLine(thrdLneIndx);

                                    //Position the slide if the shape has any Exteranl Hyperlink SubAddress
                                    string theEHyperlinkSubAddress =
                                        theShapeObject.get_GroupHyperLinkHavingSameFormatInTheLine(thrdLneIndx);
                                    // defId is -1 when the hyperlink gives no slide index. Further
                                    // down, -1 selects a getURL call and any other value selects a
                                    // jump to frame defId + 1.
                                    defId = GetSldIndexFromHyperlinkSubAddress(theEHyperlinkSubAddress, m_iCurrentSlide, m_iSlidesCount);

                                    int fontUnderLine =
                                        theShapeObject.get_GroupFontUnderlineStatusHavingSameFormatInTheLine(thrdLneIndx);


                                    int fontSize =
                                        (int)theShapeObject.get_GroupFontSizeHavingSameFormatInTheLine(thrdLneIndx);


                                    int IsBulleted =
                                        theShapeObject.get_IsTheGroupStringHavingSameFormatInTheLineBulleted(thrdLneIndx);

                                    int heightTillSpan =
                                        (int)theShapeObject.get_GroupHeightHavingSameFormat(thrdLneIndx);

                                    float coOrdinateLeft =
                                        (float)theShapeObject.get_GroupCoOrdinateLeftHavingSameFormatInTheLine(thrdLneIndx);

                                    int groupWidth =
                                            (int)theShapeObject.get_GroupWidthHavingSameFormat(thrdLneIndx);

                                    //PowerPoint stores ASCII codes for forward slash and bullet and add at the starting and ending of the strings..
                                    //This will remove the front slash in the front and the unwanted bullets in the Bulleted text
                                    int pptStringLen = 0;
                                    // Removes at most one trailing and then at most one leading
                                    // vertical tab or tab. For example "\tItem\v" becomes "Item",
                                    // and a lone "\v" becomes empty. A null string skips this
                                    // block and later produces no output.
                                    if (theStringHavingSameFormat != null)
                                    {
                                        pptStringLen = theStringHavingSameFormat.Length;
                                    }
                                    if (pptStringLen > 0)
                                    {
                                        string theTempPPTString = "";
                                        theTempPPTString = theStringHavingSameFormat.Substring(pptStringLen - 1, 1);
                                        if ((theTempPPTString.IndexOf('\v') >= 0) || (theTempPPTString.IndexOf('\t') >= 0))
                                        {
                                            if (pptStringLen == 1)
                                            {
                                                theStringHavingSameFormat = "";
                                            }
                                            else
                                            {
                                                theStringHavingSameFormat = theStringHavingSameFormat.Substring(0, pptStringLen - 1);
                                            }
                                        }
                                        pptStringLen = theStringHavingSameFormat.Length;
                                        if (pptStringLen > 0)
                                        {
                                            theTempPPTString = theStringHavingSameFormat.Substring(0, 1);
                                            if ((theTempPPTString.IndexOf('\v') >= 0) || (theTempPPTString.IndexOf('\t') >= 0))
                                            {
                                                if (pptStringLen == 1)
                                                {
                                                    theStringHavingSameFormat = "";
                                                }
                                                else
                                                {
                                                    theStringHavingSameFormat = theStringHavingSameFormat.Substring(1, pptStringLen - 1);
                                                }
                                            }
                                        }
                                    }

                                    if (theStringHavingSameFormat != null)
                                    {
                                        // Carriage returns and line feeds become spaces rather
                                        // than being removed, so the run keeps its character
                                        // count.
                                        theStringHavingSameFormat = theStringHavingSameFormat.Replace('\r', ' ');
                                        theStringHavingSameFormat = theStringHavingSameFormat.Replace('\n', ' ');
                                    }

                                    // Runs that are null or empty after cleaning produce no font,
                                    // text, SWF or block node.
                                    if ((theStringHavingSameFormat != null) && (theStringHavingSameFormat != ""))
                                    {
                                        // The font ID combines slide, shape, paragraph, line and
                                        // run indexes. The font only has to be unique inside this
                                        // run's own movie document.
                                        string theFontID = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" + paraIndex + "line" + SecndLneCnt + "font" + thrdLneIndx;


                                        int nonASCIIFontExists = 0;
                                        // The pattern matches any character above U+00FF. For
                                        // unbulleted text, the curly quotes, em/en dashes and
                                        // ellipsis are blanked out on a copy first. "“Hi”"
                                        // therefore leaves the flag at 0, while any CJK character
                                        // sets it to 1. Bulleted runs always keep 0.
                                        if (System.Text.RegularExpressions.Regex.IsMatch(theStringHavingSameFormat, @".*[^\x00-\xFF].*") == true
                                            && IsBulleted == 0)
                                        {
                                            string myStringCopy = theStringHavingSameFormat;
                                            myStringCopy = myStringCopy.Replace('‘', ' ');
                                            myStringCopy = myStringCopy.Replace('’', ' ');
                                            myStringCopy = myStringCopy.Replace('“', ' ');
                                            myStringCopy = myStringCopy.Replace('”', ' ');
                                            myStringCopy = myStringCopy.Replace('—', ' ');
                                            myStringCopy = myStringCopy.Replace("…", " ");
                                            myStringCopy = myStringCopy.Replace("–", " ");

                                            if (System.Text.RegularExpressions.Regex.IsMatch(myStringCopy, @".*[^\x00-\xFF].*") == true)
                                            {
                                                nonASCIIFontExists = 1;
                                            }
                                        }
                                        this.AddFontIntoMovie(
                                            theFontID,
                                            (ATL_PPTAutomation.ShapeMgmtClass)theShapeObject,
                                            ref theFlashXMLWriter,
                                            thrdLneIndx,
                                            nonASCIIFontExists
                                            );


                                        // The text ID also names the run's XML and SWF files and
                                        // its external sprite. Unlike the font ID, it includes the
                                        // grouped item index.
                                        String theTextID = "sld" + m_iCurrentSlide + "shp" + theShapeObject.ID + "grp" + groupedShpIndex + "para" + paraIndex + "line" + SecndLneCnt + "group" + thrdLneIndx;

                                        Text2NodeInfo theTextInfo;

                                        theTextInfo = new Text2NodeInfo();


                                        bool isExternalHyperlinkSubAddressPresent;
                                        // A hyperlink counts as present only when the address is
                                        // neither null nor empty. The flag drives the colour
                                        // override, the underline and the click script.
                                        isExternalHyperlinkSubAddressPresent = (theEHyperlinkSubAddress != "") && (theEHyperlinkSubAddress != null);

                                        theTextInfo.alpha = 255;
                                        theTextInfo.contentText = theStringHavingSameFormat;
                                        theTextInfo.fontID = theFontID;
                                        theTextInfo.id = theTextID;
                                        theTextInfo.textAlignment = enumTextAlignment.eTextLeft;
                                        Color theFontColor = Color.FromArgb(theShapeObject.get_GroupFontColorHavingSameFormatInTheLine(thrdLneIndx));

                                        //if true set the text color to dark yellow
                                        if (isExternalHyperlinkSubAddressPresent == true)
                                            theFontColor = Color.FromArgb(153, 153, 000);

                                        // Color.FromArgb(int) reads the value as AARRGGBB. Passing
                                        // the channels back as B, G, R with alpha 255 makes the
                                        // integer's lowest byte the red channel. The hyperlink
                                        // colour set just above goes through the same swap.
                                        theTextInfo.textColor = Color.FromArgb(255, theFontColor.B, theFontColor.G, theFontColor.R);
                                        theTextInfo.left = 0;
                                        theTextInfo.top = 0;
                                        // The text is moved vertically inside its run movie only
                                        // for non-zero rotation or for the listed orientations.
                                        // Plain horizontal text stays at top 0.
                                        if (theShapeObject.RotationAngle != 0 || theShapeObject.TextFrameOrientation == ATL_PPTAutomation.MsoTextOrientation.msoTextOrientationDownward || theShapeObject.TextFrameOrientation == ATL_PPTAutomation.MsoTextOrientation.msoTextOrientationUpward || theShapeObject.TextFrameOrientation == ATL_PPTAutomation.MsoTextOrientation.msoTextOrientationVertical || theShapeObject.TextFrameOrientation == ATL_PPTAutomation.MsoTextOrientation.msoTextOrientationVerticalFarEast || theShapeObject.TextFrameOrientation == ATL_PPTAutomation.MsoTextOrientation.msoTextOrientationHorizontalRotatedFarEast)
                                        {
                                            if (theShapeObject.TextFrameOrientation == ATL_PPTAutomation.MsoTextOrientation.msoTextOrientationDownward || theShapeObject.TextFrameOrientation == ATL_PPTAutomation.MsoTextOrientation.msoTextOrientationVertical)
                                            {
                                                int fontsize = (int)theShapeObject.CharacterFontSize;
                                                string fontName = theShapeObject.CharacterFontName;

                                                int theAscentPixels = (int)this.GetAscentPixels(fontName, (int)fontsize);
                                                // Lines the run's ascent up with the tallest ascent
                                                // in the line. With a line maximum of 20 and an
                                                // ascent of 15 for the shape's character font, top
                                                // becomes 5. The far-east vertical branch uses -5
                                                // instead.
                                                int texttop = maxascentfrmtoplne - theAscentPixels;
                                                theTextInfo.top = texttop;
                                            }
                                            else if (theShapeObject.TextFrameOrientation == ATL_PPTAutomation.MsoTextOrientation.msoTextOrientationVerticalFarEast)
                                            {
                                                //only for japanese and chinese
                                                int fontsize = (int)theShapeObject.CharacterFontSize;
                                                string fontName = theShapeObject.CharacterFontName;

                                                int theAscentPixels = (int)this.GetAscentPixels(fontName, (int)fontsize);
                                                int texttop = maxascentfrmtoplne - theAscentPixels;
                                                theTextInfo.top = -texttop;
                                            }
                                            else
                                            {
                                                // Starts from the largest descent minus 0.2685 times
                                                // the largest font size, scaled by the cosine of the
                                                // rotation angle. Positive results are halved and
                                                // the rest are multiplied by 1.5. For example, max
                                                // descent 12 and font size 20 at angle 0 give 6.63,
                                                // halved to 3.315, so top is -3. Max descent 2 gives
                                                // -3.37 times 1.5, which is -5.055, so top is 5.
                                                double adjustmentfactor = 0.2685;
                                                double textoffset = adjustmentfactor * maxfontsize;
                                                double texttopfrombottom = maxtexttopfrmbttmlne - textoffset;
                                                double roffsety = 0;
                                                double angleInDegree = theShapeObject.RotationAngle * (Math.PI / 180);
                                                // The variable named sine holds the cosine of the
                                                // angle and the one named cosine holds its sine.
                                                // Only the first one feeds the offset.
                                                double sine = Math.Cos(angleInDegree);
                                                double cosine = Math.Sin(angleInDegree);
                                                roffsety = texttopfrombottom * sine;
                                                if (texttopfrombottom > 0)
                                                {
                                                    roffsety /= 2;
                                                }
                                                else
                                                {
                                                    roffsety = (roffsety * 3) / 2;
                                                }
                                                theTextInfo.top = -((int)roffsety);
                                            }
                                        }
                                        theFlashXMLWriter.AddText2Node(theTextInfo);


                                        //Underline
                                        if ((fontUnderLine != 0) || (isExternalHyperlinkSubAddressPresent == true))
                                        {
                                            FillStyleNodeInfo theFillStyleInfo;
                                            theFillStyleInfo = new FillStyleNodeInfo();

                                            ShapeNodeInfo theShapeNodeInfo;
                                            theShapeNodeInfo = new ShapeNodeInfo();

                                            theShapeNodeInfo.id = "idUnderline";
                                            // The underline is one pixel high and one pixel wider
                                            // than the run. Its colour is the swapped font colour
                                            // with alpha left opaque.
                                            theShapeNodeInfo.rectangle = new Rectangle(0, 0, groupWidth + 1, 1);


                                            Color theUnderLineColor = Color.FromArgb(theFontColor.B, theFontColor.G, theFontColor.R);

                                            theFillStyleInfo.SetColorFillInfo(theUnderLineColor, false);
                                            theShapeNodeInfo.fillInfo = theFillStyleInfo;

                                            theFlashXMLWriter.AddRectangleShapeNode(theShapeNodeInfo);

                                            string theBlankShapeID = "shpBlankID";
                                            if (isExternalHyperlinkSubAddressPresent == true)
                                            {
                                                FillStyleNodeInfo theBlankFillStyleInfo;
                                                theBlankFillStyleInfo = new FillStyleNodeInfo();

                                                ShapeNodeInfo theBlankShapeNodeInfo;
                                                theBlankShapeNodeInfo = new ShapeNodeInfo();

                                                // Alpha 0 makes the hyperlink rectangle invisible
                                                // while it still covers the run's full width and
                                                // heightTillSpan height beneath the text.
                                                Color theBlankColor = Color.FromArgb(0, 255, 255, 255);

                                                theBlankShapeNodeInfo.id = theBlankShapeID;
                                                theBlankShapeNodeInfo.rectangle = new Rectangle(0, 0, groupWidth, heightTillSpan);

                                                theBlankFillStyleInfo.SetColorFillInfo(theBlankColor, true);
                                                theBlankShapeNodeInfo.fillInfo = theBlankFillStyleInfo;

                                                theFlashXMLWriter.AddRectangleShapeNode(theBlankShapeNodeInfo);
                                            }

                                            string theSpriteID = "sprtTxtWithUnderlineID";
                                            theFlashXMLWriter.AddSpriteNode(theSpriteID);
                                            if (isExternalHyperlinkSubAddressPresent == true)
                                            {
                                                theFlashXMLWriter.AddPlaceObjectNode(theBlankShapeID, "0", "Shape", false);
                                            }
                                            theFlashXMLWriter.AddPlaceObjectNode(theTextInfo.id, "1", "Text", false);
                                            theFlashXMLWriter.AddPlaceObjectNode(theShapeNodeInfo.id, "2", "Shape", false);
                                            // This translate follows the underline placement and
                                            // moves the rule down by heightTillSpan, the run's
                                            // height, so it sits under the text.
                                            theFlashXMLWriter.AddTranslateNode(0, heightTillSpan, false);
                                            theFlashXMLWriter.AddPlaceObjectNode(theSpriteID, "1", "Sprite", true);

                                            //for DynamicQuizPool and DynamicQuestionPool and in future for DynamicRandomParagraph
                                            if (theShapeInfo.PQP_ShapeType > 0)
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


                                            if (isExternalHyperlinkSubAddressPresent == true)
                                            {
                                                if (defId == -1)
                                                {
                                                    // Backslashes are doubled so a path such as C:\docs
                                                    // keeps them inside the quoted ActionScript string.
                                                    // The address then opens in a new "_blank" window on
                                                    // release.
                                                    theEHyperlinkSubAddress = theEHyperlinkSubAddress.Replace("\\", "\\\\");
                                                    theFlashXMLWriter.AddSpriteScriptNode("onClipEvent(release){ getURL(\"" + theEHyperlinkSubAddress + "\",\"_blank\"); }", true);
                                                }
                                                else
                                                {
                                                    // Frames are 1-based while defId is a 0-based slide
                                                    // index, so a defId of 4 produces gotoAndStop(5).
                                                    theFlashXMLWriter.AddSpriteScriptNode("onClipEvent(release){" + "_global.PFPPres.gotoAndStop(" + (defId + 1) + "); " + "}", false);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A plain run places its text directly at depth 1 with
                                            // no wrapper sprite.
                                            theFlashXMLWriter.AddPlaceObjectNode(theTextInfo.id, "1", "Text", true);
                                        }

                                        string theXMLFile = this.m_sPFPTempFolder + "PPTtoXML\\" + theTextID + ".xml";
                                        string theSWFFile = this.m_sPFPTempFolder + "PPTtoXML\\" + theTextID + ".swf";

                                        //for SuperScript suscript
                                        if (theShapeObject.get_GroupFontSubScriptStatusHavingSameFormatInTheLine(thrdLneIndx) == -1)
                                        {
                                            //Lower the location by (S)
                                            int thePPTSizeInt = 76;
                                            int theYOffsetInt = 5;
                                            thePPTSizeInt = (int)theShapeObject.get_GroupFontSizeHavingSameFormatInTheLine(thrdLneIndx);
                                            theYOffsetInt = thePPTSizeInt / 2;
                                            theFlashXMLWriter.AddTranslateNode(0, theYOffsetInt, true);
                                        }
                                        // The run's XML is written to the PPTtoXML temp folder and
                                        // converted to a SWF of the same name. That SWF is then
                                        // registered in the outer movie under theTextID, which the
                                        // paragraph sprites place later.
                                        theFlashXMLWriter.SaveDocument(theXMLFile);

                                        XMLToFlashConverter theConverter;
                                        theConverter = new XMLToFlashConverter();
                                        theConverter.SetFileNames(theXMLFile, theSWFFile);
                                        theConverter.StartConversion();

                                        theFlashXMLWriter_in.AddExtSpriteNode(theTextID, theSWFFile);

                                        structBlockNodeInfo theBlockInfo;
                                        theBlockInfo = new structBlockNodeInfo();

                                        int lft = Convert.ToInt32(coOrdinateLeft);
                                        int tp = 0;
                                        // Unbulleted runs get a baseline-aligned top: the run's
                                        // top, plus its height less the line's largest descent,
                                        // minus this font's ascent. With top 100, height 30, max
                                        // descent 6 and ascent 18, tp is 100 + 24 - 18 = 106.
                                        // Bulleted runs take the top reported by the automation
                                        // object as is.
                                        if (IsBulleted == 0)
                                        {
                                            int fSizeforyCalc = (int)theShapeObject.get_GroupFontSizeHavingSameFormatInTheLine(thrdLneIndx);
                                            int heightForyCalc = (int)theShapeObject.get_GroupHeightHavingSameFormat(thrdLneIndx);
                                            int tpHavingSameFormat = (int)theShapeObject.get_GroupCoOrdinateTopValHavingSameFormatInTheLine(thrdLneIndx);
                                            string fontName = theShapeObject.get_GroupFontNameHavingSameFormatInTheLine(thrdLneIndx);


                                            heightForyCalc = heightForyCalc - maxtexttopfrmbttmlne; // fixed the wrong left right alignment

                                            int theAscentPixels = (int)this.GetAscentPixels(fontName, (int)fSizeforyCalc);
                                            tp = tpHavingSameFormat + heightForyCalc - theAscentPixels;

                                        }
                                        else
                                        {
                                            tp = (int)theShapeObject.get_GroupCoOrdinateTopHavingSameFormatInTheLine(thrdLneIndx);
                                        }
                                        theBlockInfo.SetBlockInfo(lft.ToString(CultureInfo.InvariantCulture), tp.ToString(CultureInfo.InvariantCulture), thrdLneIndx.ToString(CultureInfo.InvariantCulture), theTextID, "Text", "");

                                        // The block keeps left and top as invariant-culture
                                        // strings, the run index as its depth and theTextID as the
                                        // sprite it refers to. Phase two reads these back.
                                        paragraphsManip.CreateBlockNode(theBlockInfo);
                                    }
                                }

                            }

                        }
                        // Phase two re-reads the collected paragraph document. Each paragraph that
                        // has at least one block becomes a sprite exported as "export_" plus its
                        // ID, holding every run sprite at depth equal to its block number.
                        paragraphsManip.InitDocReading();
                        paraCount = paragraphsManip.GetParagraphsCount();
                        for (int paraIndx = 1; (paraIndx <= paraCount) && (!this.stopConversion); paraIndx++)
                        {
                            structBlockNodeInfo theBlockInfo;
                            theBlockInfo = new structBlockNodeInfo();

                            string theSpriteID = "sld" + m_iCurrentSlide + "shp" + theShapeObject.ID + "para" + paraIndx + "sprt";

                            paragraphsManip.CurrentParagraphIndex = paraIndx;
                            if (paragraphsManip.GetBlockNodesCountInCurrentPara() >= 1)
                            {
                                int totalBlocks = paragraphsManip.GetBlockNodesCountInCurrentPara();
                                int paraleft = 0;
                                int paratop = 0;
                                paragraphsManip.GetParagraphPosition(ref paraleft, ref paratop);


                                theFlashXMLWriter_in.AddSpriteNode(theSpriteID, "export_" + theSpriteID);
                                for (int blockCounter = 1; (blockCounter <= totalBlocks) && (!this.stopConversion); blockCounter++)
                                {
                                    theBlockInfo = paragraphsManip.GetBlockNodeInfo(blockCounter);
                                    theFlashXMLWriter_in.AddPlaceObjectNode(theBlockInfo.id, blockCounter.ToString(CultureInfo.InvariantCulture), "Sprite", false);

                                    // Block positions are in shape coordinates and become offsets
                                    // from the paragraph position. A block at left 120, top 60 in
                                    // a paragraph at (100, 40) is translated by (20, 20). The
                                    // strings were written with the invariant culture, so
                                    // int.Parse reads them back.
                                    int relativeleft = int.Parse(theBlockInfo.left) - paraleft;
                                    int relativetop = int.Parse(theBlockInfo.top) - paratop;

                                    theFlashXMLWriter_in.AddTranslateNode(relativeleft, relativetop, false);
                                }
                            }
                        }
                        // The document is stored on the grouped item so the image sprite code can
                        // place these paragraph sprites later.
                        theShapeInfo.groupedShapes[groupedShpIndex - 1].paragraphsManip = paragraphsManip;
                    } // End-of-if (theRotationAngle != 0)
                }//End-of-if(groupShps[i-1].(IsWordArt != 1)

            }
            // The group operation started above is stopped only when the shape's type string is
            // "6".
            if (theShapeObject.ShapeType == "6")
                theShapeObject.StopGroupShapeOperation();
        }
        /// <summary>
        /// This function will save the shapes in the grouped shape as images and collect their information
        /// </summary>
        /// <param name="shpInfo"></param>
        /// <param name="theSlideObject"></param>
        /// <param name="theShapeObject"></param>
        /// <param name="thePPTXShapeObject"></param>

        private void CollectGroupedShapesInfo(ref ShapeInfo shpInfo, ATL_PPTAutomation.SlideMgmtClass theSlideObject, ATL_PPTAutomation.ShapeMgmt2 theShapeObject, ATL_PPTXAutomation.ShapeMgmtClass thePPTXShapeObject)
        {
            // Every grouped item's image path is this prefix followed by the item's automation ID,
            // with no extension. AddSpriteForGroupedShape appends ".png" when it reads the path
            // back.
            String path_without_shape_name = theShapeObject.PathWithNameWhereTheShapeImageIsToBeSaved + "grpshp";

            // On PowerPoint version 12 and above, a second automation object is stepped through
            // the same group indexes and does the measuring and saving. The older object still
            // walks the group to supply IDs and names. Both start their group operation here and
            // stop it at the end.
            if (m_iPowerPointVersion >= 12)
                thePPTXShapeObject.StartGroupShapesOperation();

            theShapeObject.StartGroupShapesOperation();

            int slide_width = (int)theSlideObject.SlideWidth;
            int slide_height = (int)theSlideObject.SlideHeight;

            // The array is sized from groupedItemsCount, and each 1-based automation index n fills
            // slot n - 1.
            shpInfo.groupedShapes = new ShapeInfo[shpInfo.groupedItemsCount];
            for (int loopIndex = 1; loopIndex <= shpInfo.groupedItemsCount; loopIndex++)
            {
                if (m_iPowerPointVersion >= 12)
                    thePPTXShapeObject.CurrentGroupShape = (Int16)loopIndex;

                theShapeObject.CurrentGroupShape = (Int16)loopIndex;
                // Defaults to 1. On version 12 and above it drops to 0 for WordArt items, for type
                // "6" groups holding at least MAX_SHP_COUNT_FOR_GRP_OP items, or when the parent
                // shape is flagged as having non-ASCII contents. Older versions always pass 1.
                int isWordArtPreservationRequired = 1;
                if (m_iPowerPointVersion >= 12)
                {
                    if ((thePPTXShapeObject.IsWordArt == 1) ||
                                    ((shpInfo.shapeType == "6") && (shpInfo.groupedItemsCount >= MAX_SHP_COUNT_FOR_GRP_OP)) ||
                                    (shpInfo.IsNonAsciiCOntents == 1)
                       )
                    {
                        isWordArtPreservationRequired = 0;
                    }
                }

                if (m_iPowerPointVersion >= 12)
                {
                    // The image is saved with the slide's width and height passed in, and the
                    // saved image's left, top, width and height are truncated to integers as the
                    // item's dimensions.
                    thePPTXShapeObject.PathWithNameWhereTheShapeImageIsToBeSaved = path_without_shape_name + theShapeObject.ID;
                    thePPTXShapeObject.SaveShapeAsPNGAndCalcThePNGRectOnSlide(slide_width, slide_height, isWordArtPreservationRequired);
                    shpInfo.groupedShapes[loopIndex - 1].shapeDimension.left = (int)thePPTXShapeObject.LeftAsIMG;
                    shpInfo.groupedShapes[loopIndex - 1].shapeDimension.top = (int)thePPTXShapeObject.TopAsIMG;
                    shpInfo.groupedShapes[loopIndex - 1].shapeDimension.width = (int)thePPTXShapeObject.WidthAsIMG;
                    shpInfo.groupedShapes[loopIndex - 1].shapeDimension.height = (int)thePPTXShapeObject.HeightAsIMG;
                    // Child XML IDs extend the parent's ID with "_grpshp" and the item's ID, so
                    // they stay distinct within one group as long as item IDs differ.
                    shpInfo.groupedShapes[loopIndex - 1].shapeXMLID = shpInfo.shapeXMLID + "_grpshp" + theShapeObject.ID;
                    shpInfo.groupedShapes[loopIndex - 1].shapeID = theShapeObject.ID.ToString(CultureInfo.InvariantCulture);
                    shpInfo.groupedShapes[loopIndex - 1].shapeImageFileName = path_without_shape_name + theShapeObject.ID;
                    // IsWordArtApplied is set only on this path. On the older path it keeps
                    // whatever the new array element already holds, and
                    // AddSpriteForParagraphsInThisGroupedShapes skips text only when it equals 1.
                    shpInfo.groupedShapes[loopIndex - 1].IsWordArtApplied = thePPTXShapeObject.IsWordArt;
                    shpInfo.groupedShapes[loopIndex - 1].shapeName = theShapeObject.ShapeName;
                }
                else
                {
                    // The older path stores the same fields from the older object's own save and
                    // measure call, apart from IsWordArtApplied.
                    theShapeObject.PathWithNameWhereTheShapeImageIsToBeSaved = path_without_shape_name + theShapeObject.ID;
                    theShapeObject.SaveShapeAsPNGAndCalcThePNGRectOnSlide(slide_width, slide_height, isWordArtPreservationRequired);
                    shpInfo.groupedShapes[loopIndex - 1].shapeDimension.left = (int)theShapeObject.LeftAsIMG;
                    shpInfo.groupedShapes[loopIndex - 1].shapeDimension.top = (int)theShapeObject.TopAsIMG;
                    shpInfo.groupedShapes[loopIndex - 1].shapeDimension.width = (int)theShapeObject.WidthAsIMG;
                    shpInfo.groupedShapes[loopIndex - 1].shapeDimension.height = (int)theShapeObject.HeightAsIMG;
                    shpInfo.groupedShapes[loopIndex - 1].shapeXMLID = shpInfo.shapeXMLID + "_grpshp" + theShapeObject.ID;
                    shpInfo.groupedShapes[loopIndex - 1].shapeID = theShapeObject.ID.ToString(CultureInfo.InvariantCulture);
                    shpInfo.groupedShapes[loopIndex - 1].shapeImageFileName = path_without_shape_name + theShapeObject.ID;
                    shpInfo.groupedShapes[loopIndex - 1].shapeName = theShapeObject.ShapeName;
                }
            }
            // The older object's group operation is stopped first and the version 12 one second,
            // the reverse of the order they were started in.
            theShapeObject.StopGroupShapeOperation();
            if (m_iPowerPointVersion >= 12)
                thePPTXShapeObject.StopGroupShapeOperation();
        }
    }
}
