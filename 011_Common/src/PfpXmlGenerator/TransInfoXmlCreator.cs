/*
 * Builds two kinds of XML output. TransInfoXmlCreator collects slide transition records: Create
 * makes a Transitions root, each AddTransInfo appends one Trans element with four attributes, and
 * SaveFile writes the document. SlideListButtonStripFlashXmlCreator turns the slide texts of one
 * XML file into a Flash movie description for a vertical strip of buttons. It first needs
 * SetSlideListXmlPath and LoadButtonStripSlideListInfo, which fill the layout and colors.
 * CreateButtonStripSlideListXml then measures each text, sizes the movie and emits shapes, text
 * fields, sprites and buttons through FlashXMLDocWriter. Each button's script jumps to its slide's
 * frame and moves a shared highlight instance onto the button.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ZendaVik.Utils.Xml;
using ZendaVik.PowerQuizPoint;
using ZendaVik.FlashLib.FlashConverter;

namespace ZendaVik.PowerFlashPointSdk.Common.PfpXmlGenerator
{
    #region Structures

    /// <summary>
    /// Holds one transition record. Every field is text and is written unchanged as an attribute by
    /// AddTransInfo.
    /// </summary>
    public struct TransInfo
    {        
        public string SlideIndex;
        public string Speed;
        public string SoundFileName;
        public string EffectName;

    }

    #endregion

    public class TransInfoXmlCreator
    {
        /// <summary>
        /// Each instance has one writer, so every record added to the instance goes into the same
        /// document.
        /// </summary>
        XMLDocWriter xmlDocwriter = new XMLDocWriter();

        public const string NodeTransitions = "Transitions";
        public const string NodeTransition = "Trans";

        public const string AttribSlideIndex = "SlideIndex";
        public const string AttribEffectName = "EffectName";
        public const string AttribSoundFile = "SoundFile";
        public const string AttribSpeed = "Speed";               
        /// <summary>
        /// Call this once before any AddTransInfo, because each record is appended under the root
        /// it creates.
        /// </summary>
        public void Create()
        {
            xmlDocwriter.CreateRootNode(NodeTransitions);
        }

        /// <summary>
        /// Appends one Trans element, then adds attributes in the order SlideIndex, EffectName,
        /// Speed, SoundFile.
        /// </summary>
        public void AddTransInfo(TransInfo transInfo)
        {
            xmlDocwriter.AddChildNodeToRoot(NodeTransition, true);
            xmlDocwriter.AddAttribute(AttribSlideIndex, transInfo.SlideIndex);
            xmlDocwriter.AddAttribute(AttribEffectName, transInfo.EffectName);
            xmlDocwriter.AddAttribute(AttribSpeed, transInfo.Speed);
            xmlDocwriter.AddAttribute(AttribSoundFile, transInfo.SoundFileName);            
        }

        /// <summary>
        /// The parameters come in the order slide index, speed, sound file, effect name, which
        /// differs from the order the attributes are written, so positional arguments must follow
        /// the parameter list.
        /// </summary>
        public void AddTransInfo(string SlideIndex, string Speed, string SoundFileName, string EffectName)
        {
            xmlDocwriter.AddChildNodeToRoot(NodeTransition, true);
            xmlDocwriter.AddAttribute(AttribSlideIndex, SlideIndex);
            xmlDocwriter.AddAttribute(AttribEffectName, EffectName);
            xmlDocwriter.AddAttribute(AttribSpeed, Speed);
            xmlDocwriter.AddAttribute(AttribSoundFile, SoundFileName);
        }

        /// <summary>
        /// Call this after the last AddTransInfo. Only records added before this call are in the
        /// written file.
        /// </summary>
        public void SaveFile(string outPutFilePath)
        {
            xmlDocwriter.SaveDocument(outPutFilePath);
        }

 
    }

    #region Slide List Button Strip

    /// <summary>
    /// Layout and color settings for a button strip. Unlike SlideListButtonStripInfo, it has
    /// mouse-over and image border colors and a Directory string, but no button or text color.
    /// </summary>
    public struct ButtonStripInfo
    {
        public int Width;
        public int SpaceBetweenButtons;
        public int ButtonWidth;
        public int ButtonHeight;
        public System.Drawing.Color BackgroundColor;
        public System.Drawing.Color SelColor;
        public System.Drawing.Color MouseOverColor;
        public System.Drawing.Color ImageborderColor;
        public string Directory;
    }

    /// <summary>
    /// Filled by LoadButtonStripSlideListInfo, whose FromArgb(r, g, b) calls make every color fully
    /// opaque.
    /// </summary>
    public struct SlideListButtonStripInfo
    {
        public int Width;
        public int SpaceBetweenButtons;
        public int ButtonWidth;
        public int ButtonHeight;
        public System.Drawing.Color BackgroundColor;
        public System.Drawing.Color SelColor;
        public System.Drawing.Color ButtonColor;
        public System.Drawing.Color TextColor;
    }

    public class SlideListButtonStripFlashXmlCreator
    {
        /// <summary>
        /// Passed unchanged as the last argument of MovieAttributes.SetAttributes for the generated
        /// movie, so set it before CreateButtonStripSlideListXml.
        /// </summary>
        public int jpegCompression = 100;

        public string SlideListXmlPath;
        /// <summary>
        /// CreateButtonStripSlideListXml checks only this path for null, not whether the info was
        /// loaded. Because the field is public, assigning it directly passes the check while
        /// buttonSlideListInfo keeps its zero defaults.
        /// </summary>
        public string ButtonStripSlideListInfoXmlPath;

        private SlideListButtonStripInfo buttonSlideListInfo;

        public void SetSlideListXmlPath(string slideListXmlPath)
        {
            SlideListXmlPath = slideListXmlPath;            
        }


        /// <summary>
        /// Expects the loaded document's current node to carry width and spaceBetweenButtons. It
        /// also expects nodes named Button (with width and height) and Background, SelColor,
        /// ButtonColor and TextColor, each with r, g and b attributes.
        /// </summary>
        public void LoadButtonStripSlideListInfo(string buttonStripSlideListInfoXmlPath)
        {
            XMLDocReader xmlReader = new XMLDocReader();            
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            System.Xml.XmlNode xmlNode = null;

            ButtonStripSlideListInfoXmlPath = buttonStripSlideListInfoXmlPath;
            xmlReader.LoadDocument(ButtonStripSlideListInfoXmlPath);
            xmlNode = xmlReader.CurrentNode;
            string strValue = XMLDocReader.GetAttributeValue(xmlNode, "width");
            // Int32.Parse and Byte.Parse throw on text that is not a number or is out of range,
            // such as a color part above 255. Nothing here catches that, so a failure can leave
            // buttonSlideListInfo partly updated.
            buttonSlideListInfo.Width = Int32.Parse(strValue);
            strValue = XMLDocReader.GetAttributeValue(xmlNode, "spaceBetweenButtons");
            buttonSlideListInfo.SpaceBetweenButtons = Int32.Parse(strValue);
            xmlNode = xmlReader.GetNode("Button");
            strValue = XMLDocReader.GetAttributeValue(xmlNode, "width");
            buttonSlideListInfo.ButtonWidth = Int32.Parse(strValue);
            strValue = XMLDocReader.GetAttributeValue(xmlNode, "height");
            buttonSlideListInfo.ButtonHeight = Int32.Parse(strValue);


            xmlNode = xmlReader.GetNode("Background");          
            strValue = XMLDocReader.GetAttributeValue(xmlNode, "r");
            byte r = Byte.Parse(strValue);
            strValue = XMLDocReader.GetAttributeValue(xmlNode, "g");
            byte g = Byte.Parse(strValue);
            strValue = XMLDocReader.GetAttributeValue(xmlNode, "b");
            byte b = Byte.Parse(strValue);
            buttonSlideListInfo.BackgroundColor = System.Drawing.Color.FromArgb(r, g, b);

            xmlNode = xmlReader.GetNode("SelColor");
            strValue = XMLDocReader.GetAttributeValue(xmlNode, "r");
            r = Byte.Parse(strValue);
            strValue = XMLDocReader.GetAttributeValue(xmlNode, "g");
            g = Byte.Parse(strValue);
            strValue = XMLDocReader.GetAttributeValue(xmlNode, "b");
            b = Byte.Parse(strValue);
            buttonSlideListInfo.SelColor = System.Drawing.Color.FromArgb(r, g, b);
            
            
            xmlNode = xmlReader.GetNode("ButtonColor"); 
            strValue = XMLDocReader.GetAttributeValue(xmlNode, "r");
            r = Byte.Parse(strValue);
            strValue = XMLDocReader.GetAttributeValue(xmlNode, "g");
            g = Byte.Parse(strValue);
            strValue = XMLDocReader.GetAttributeValue(xmlNode, "b");
            b = Byte.Parse(strValue);
            buttonSlideListInfo.ButtonColor = System.Drawing.Color.FromArgb(r, g, b);

            xmlNode = xmlReader.GetNode("TextColor"); 
            strValue = XMLDocReader.GetAttributeValue(xmlNode, "r");
            r = Byte.Parse(strValue);
            strValue = XMLDocReader.GetAttributeValue(xmlNode, "g");
            g = Byte.Parse(strValue);
            strValue = XMLDocReader.GetAttributeValue(xmlNode, "b");
            b = Byte.Parse(strValue);
            buttonSlideListInfo.TextColor = System.Drawing.Color.FromArgb(r, g, b);            
        }

        /// <summary>
        /// Runs in three stages: read and measure every slide text, then emit the movie header,
        /// background, a transparent placeholder, the highlight sprite and one text sprite plus
        /// button per slide, and finally place a closing placeholder below the last button and save
        /// to outPutFile.
        /// </summary>
        public void CreateButtonStripSlideListXml(string outPutFile)
        {
            if (SlideListXmlPath == null)
            {
                throw new ApplicationException("Set SlideListXmlPath");
            }
            if (ButtonStripSlideListInfoXmlPath == null)
            {
                throw new ApplicationException("Set ButtonStripSlideListInfoXmlPath");
            }

            XMLDocReader xmlReader = new XMLDocReader();
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            System.Xml.XmlNode xmlNode;

            string nodeName;
            string nodeValue;
            string slideListTxtFormat="stripFontID";
            List<string> slideTexts = new List<string>();
            #region Calculate Height
            // The slide count is the child count of the node the reader holds after loading. Texts
            // are then fetched by the names slide1, slide2 and so on up to that count, so the
            // children are expected to be named that way.
            xmlReader.LoadDocument(SlideListXmlPath);
            xmlNode = xmlReader.CurrentNode;
            int noOfNodes = xmlNode.ChildNodes.Count;
            int noOfChars = 0;
            int height = 0;
            int totHeight = 0;
            int buttonH = 0;
            int noOfLines = 0;
            int noOfCharsPerLine = 45;
            int strInVerticleSpace = 8;
            int spaceInTop = 5;
            for (int i = 1; i <= noOfNodes; i++)
            {
                nodeName = "slide" + i.ToString();
                xmlNode = xmlReader.GetNode(nodeName);
                nodeValue = xmlNode.InnerText;
                slideTexts.Add(nodeValue);
                noOfChars = nodeValue.Length;
                // Estimates wrapped lines at 45 characters each. A 100-character text gives 100 /
                // 45 = 2, plus 1, which is 3 lines and a height of 3 * 8 + 4 * 5 = 44. A text of
                // exactly 45 characters drops from 2 lines to 1, giving 1 * 8 + 2 * 5 = 18.
                noOfLines = (noOfChars / noOfCharsPerLine) + 1;
                if (noOfChars == noOfCharsPerLine) noOfLines--;
                height = noOfLines * strInVerticleSpace+ (noOfLines+1) * spaceInTop;
                totHeight = totHeight + height + buttonSlideListInfo.SpaceBetweenButtons;               

            }
            // Adds one more spacing and 2 extra units at the bottom. For two slides measuring 18
            // and 44 with spacing 5, the total is 18 + 5 + 44 + 5 + 5 + 2 = 79, which becomes the
            // movie height.
            totHeight = totHeight + buttonSlideListInfo.SpaceBetweenButtons+2;
            #endregion

            #region Flash Create
            MovieAttributes movieAttrib=new MovieAttributes() ;
            FillStyleNodeInfo fillStyle = new FillStyleNodeInfo();
            ShapeNodeInfo shape = new ShapeNodeInfo();
            ButtonNodeInfo btn = new ButtonNodeInfo();
            TextEditNodeInfo textEdit=new TextEditNodeInfo();
            int width = buttonSlideListInfo.Width;
            int height1 = totHeight;
            movieAttrib.SetAttributes(0, 0, width, height1, 24, 7, true, jpegCompression);
            FlashXMLDocWriter flashXmlDocWriter = new FlashXMLDocWriter();
            flashXmlDocWriter.CreateMovieHeaderNode(movieAttrib);

            int r = buttonSlideListInfo.BackgroundColor.R ;
            int g = buttonSlideListInfo.BackgroundColor.G;
            int b = buttonSlideListInfo.BackgroundColor.B;
            flashXmlDocWriter.AddBackgroundNode(r,g,b);

            // The highlight's first size comes from the first slide's text, so slideTexts must
            // hold at least one entry, or this index throws ArgumentOutOfRangeException. The
            // highlight height is that text height plus 4.
            noOfChars = slideTexts[0].Length;
            noOfLines = (noOfChars / noOfCharsPerLine) + 1;
            if (noOfChars == noOfCharsPerLine) noOfLines--;
            height = noOfLines * strInVerticleSpace + (noOfLines+1) * spaceInTop;
            buttonH = height + 4;
            width = width - 1;
            System.Drawing.Rectangle outLineFillArea = System.Drawing.Rectangle.FromLTRB(0, 0, width, buttonH);
            System.Drawing.Rectangle blankShpBound = System.Drawing.Rectangle.FromLTRB(0, 0, 2, 2);
            // Alpha 0 makes this fill fully transparent. The same color fills the 2 by 2
            // placeholder shapes at the top and bottom.
            System.Drawing.Color none = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            fillStyle.SetColorFillInfo(none, true);
            shape.SetRectangleShapeInfo("blnkShp", blankShpBound, fillStyle);
            flashXmlDocWriter.AddRectangleShapeNode(shape);
            flashXmlDocWriter.AddPlaceObjectNode("blnkShp", " 0", "Shape", true);
            flashXmlDocWriter.AddTranslateNode(1, 0, true);
            
            // Shape 101 takes the selection color and is wrapped in sprite 102. The sprite is
            // placed under the instance name sel at x 2, and the button scripts move and resize it
            // by that name.
            System.Drawing.Color fillColor = buttonSlideListInfo.SelColor;
            fillStyle.SetColorFillInfo(fillColor, true);
            shape.SetRectangleShapeInfo("101", outLineFillArea, fillStyle);
            flashXmlDocWriter.AddRectangleShapeNode(shape);            
            flashXmlDocWriter.AddSpriteNode("102");
            flashXmlDocWriter.AddPlaceObjectNode("101", " 1", "Shape", false);
            flashXmlDocWriter.AddShowFrameNode(1, false);
            flashXmlDocWriter.AddPlaceObjectNode("102", "sel", "2", "Sprite", true);
            flashXmlDocWriter.AddTranslateNode(2, 0, true);

            // Counters for the loop: flashObjectCount is the depth, shapeIdCount the last id used,
            // and txtEditIDcount the last text field number. The first slide gets rectangle 103,
            // txtEdit501 inside sprite 104 at depth 3, and button sldListbtn1 at depth 4. The
            // second slide gets 105, txtEdit502, 106, and depths 5 and 6.
            int flashObjectCount = 2;
            int shapeIdCount =102;
            int buttonIndex = 0;
            int txtEditIDcount = 500;
            // Equals the spacing between buttons. The script subtracts it from a button's _y when
            // moving sel.
            int helperButtonYPos = buttonSlideListInfo.SpaceBetweenButtons;
            int buttonWidth = buttonSlideListInfo.ButtonWidth;
            int posX = 2;
            
            int strYPos = buttonSlideListInfo.SpaceBetweenButtons;
            FontInfo fontInfo=new FontInfo() ;
            fontInfo.Bold=false;
            fontInfo.Italic = false;
            fontInfo.Antialias = false;
            fontInfo.Embedded = true;
            fontInfo.Charset = 0;
            fontInfo.Name = "Arial";
            fontInfo.Size = 8;
            // Registers one embedded Arial 8 font under the id stripFontID. Every text field
            // shares it through textEdit.fontID.
            flashXmlDocWriter.AddFontNode(fontInfo, slideListTxtFormat);
            System.Drawing.Color textColor =buttonSlideListInfo.TextColor;
            string isHtml = "false";
            string textEditID = "";
            for (int i = 0; i < noOfNodes; i++)
            {
                flashObjectCount = flashObjectCount + 1;
                shapeIdCount = shapeIdCount + 1;
                buttonIndex = buttonIndex + 1;
                txtEditIDcount = txtEditIDcount + 1;
             
                textEditID = "txtEdit" + txtEditIDcount;
                string strInText = slideTexts[i];
                noOfChars = slideTexts[i].Length;
                noOfLines = (noOfChars / noOfCharsPerLine) + 1;          
                // The button height uses its own formula, ((lines + 1) * 8) + 10. A 30-character
                // text has 1 line, so the button is 2 * 8 + 10 = 26 high.
                buttonH = ((noOfLines+1) * strInVerticleSpace) + 10;
                System.Drawing.Rectangle textBoundArea = System.Drawing.Rectangle.FromLTRB(0, 0, buttonWidth, buttonH);
                outLineFillArea = System.Drawing.Rectangle.FromLTRB(0, 0, buttonWidth, buttonH);
                fillColor = buttonSlideListInfo.ButtonColor;
                fillStyle.SetColorFillInfo(fillColor, true);
                // This rectangle is the button's hit area. Its id is one below the sprite id used
                // for the button's up, down and over states.
                shape.SetRectangleShapeInfo(shapeIdCount.ToString(), outLineFillArea, fillStyle);
                flashXmlDocWriter.AddRectangleShapeNode(shape);
                shapeIdCount = shapeIdCount + 1;

                // The text field is read-only, not selectable and word-wrapped to the button
                // width, and is named TextField plus the button number.
                textEdit.SetTextEditNodeInfo(textEditID, textBoundArea, "TextField" + buttonIndex.ToString(), fontInfo, textColor, isHtml, strInText );
                textEdit.isContentHTML = false;
                textEdit.noSelect = true;
                textEdit.readOnly = true;
                textEdit.fontID = slideListTxtFormat;
                textEdit.wordWrap = true;
                flashXmlDocWriter.AddHTMLTextEditNode(textEdit);

                // The sprite takes the next id, 104 for the first slide, and holds the text field
                // at the current depth, followed by one shown frame.
                flashXmlDocWriter.AddSpriteNode(shapeIdCount.ToString());
                flashXmlDocWriter.AddPlaceObjectNode(textEditID, flashObjectCount.ToString(), "Text", false);
                flashXmlDocWriter.AddShowFrameNode(1, false);
                flashObjectCount = flashObjectCount + 1;
                // Button n stops at frame n + 1, so button 1 goes to frame 2. It uses the path
                // _root.template.dummy.pres when _global.IsPlayerForEXE is true and
                // _root.template.dummy otherwise. It then moves sel to the button's _y minus the
                // spacing and makes sel 4 taller than the button. The parentheses make the + 1 a
                // numeric addition before string concatenation.
                string onRelease = "on(release){if(_global.IsPlayerForEXE==true){_root.template.dummy.pres.gotoAndStop(" + (buttonIndex+1) + ");}else{_root.template.dummy.gotoAndStop(" + (buttonIndex+1) + ");}sel._y = btn" + buttonIndex + "._y-" + helperButtonYPos + ";sel._height=btn" + buttonIndex + "._height+4;}";

                btn.objectIDUp = shapeIdCount.ToString();
                btn.objectIDDown = shapeIdCount.ToString();
                btn.objectIDOver = shapeIdCount.ToString();
                int help = shapeIdCount - 1;
                btn.objectIDHitTest = help.ToString();
                btn.advanceMode = "true";
                btn.hasMenu = "false";
                btn.script = onRelease;
                btn.id = "sldListbtn" + buttonIndex.ToString();
                string sldTst = "sldListbtn" + buttonIndex.ToString();
                flashXmlDocWriter.AddButtonNode(btn);
                flashXmlDocWriter.AddPlaceObjectNode(sldTst, "btn" + buttonIndex.ToString(), flashObjectCount.ToString(), "button", true);
                // Buttons sit at x 2, the same x as sel, and each one advances strYPos by its
                // height plus one spacing. With spacing 5 and 26-high buttons, the first is at y 5
                // and the second at y 36.
                flashXmlDocWriter.AddTranslateNode(posX, strYPos, true);
                strYPos = strYPos + buttonH + helperButtonYPos;
            }
            // A second transparent placeholder goes at the y just past the last button. One frame
            // is then shown, and the document is written to outPutFile.
            flashObjectCount = flashObjectCount + 1;
            fillStyle.SetColorFillInfo(none, false);
            shape.SetRectangleShapeInfo("blnkShp2", blankShpBound, fillStyle);
            flashXmlDocWriter.AddRectangleShapeNode(shape);
            flashXmlDocWriter.AddPlaceObjectNode("blnkShp2", flashObjectCount.ToString(), "Shape", true);
            flashXmlDocWriter.AddTranslateNode(posX, strYPos, true);
            flashXmlDocWriter.AddShowFrameNode(1, false);
            flashXmlDocWriter.SaveDocument(outPutFile);
            #endregion
            
        }
    }

    #endregion

}
