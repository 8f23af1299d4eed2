/*
 * Generates the Flash XML for a vertical strip of slide thumbnail buttons. SetInstallPathFolder
 * fixes the temp folder, and LoadButtonStripInfo reads sizes, colours and an image subfolder from
 * an info XML into buttonStripInfo; CreateButtonStripXml needs both first and throws otherwise. It
 * counts the .jpg files in that subfolder, sizes the movie from the count, defines shared frame
 * shapes and two highlight sprites, then adds one image button per slide with ActionScript that
 * jumps the presentation to that slide and moves the highlights.
 */
using System;
using System.Drawing;
using ZendaVik.FlashLib.FlashConverter;
using ZendaVik.Utils.GeneralFunctions;
using ZendaVik.Utils.Xml;
using System.Xml;
using System.IO;
using ZendaVik.PowerFlashPointSdk.Common.PfpConstants;

namespace ZendaVik.PowerFlashPointSdk.Common.PfpXmlGenerator
{
    public class ThumbnailButtonStripFlashXmlCreator
    {
        public int jpegCompression = 100;
        public string InstallFolderPath ;
        public string sTempFolderPath;
        public string buttonInfoXmlPath;
        private ButtonStripInfo buttonStripInfo;
        /// <summary>
        /// it 's mandatory member
        /// </summary>
        /// <param name="installFolderPath"></param>
        public void SetInstallPathFolder(string installFolderPath)
        {
            InstallFolderPath = installFolderPath;
            // The temp folder is the system temp path plus PowerFlashPoint with no trailing
            // separator, so the Directory value read from the info XML is appended directly and
            // has to begin with one.
            sTempFolderPath = System.IO.Path.GetTempPath();
            GeneralFunctions.AppendSlashIfNecessary(ref sTempFolderPath);
            sTempFolderPath += "PowerFlashPoint";
        }
        /// <summary>
        /// Reads attributes r, g and b as bytes, so each must be a whole number from 0 to 255 or
        /// byte.Parse throws; the resulting colour is fully opaque.
        /// </summary>
        private Color GetColorFromXmlNode(XmlNode xml_node)
        {
            string colorPart;
            byte red, green, blue;
            colorPart = XMLDocReader.GetAttributeValue(xml_node, "r");
            red = byte.Parse(colorPart);

            colorPart = XMLDocReader.GetAttributeValue(xml_node, "g");
            green = byte.Parse(colorPart);

            colorPart = XMLDocReader.GetAttributeValue(xml_node, "b");
            blue = byte.Parse(colorPart);
            
            return Color.FromArgb(red, green, blue);
        }
        public void LoadButtonStripInfo(string buttonStripInfoXmlPath)
        {
            XMLDocReader reader = new XMLDocReader();
            XmlNode node = null;

            // The path is stored before loading, so the null check in CreateButtonStripXml passes
            // even if the load or a parse below then fails.
            buttonInfoXmlPath = buttonStripInfoXmlPath;
            reader.LoadDocument(buttonInfoXmlPath);

            node = reader.CurrentNode;
            {
                string attr;
                attr = XMLDocReader.GetAttributeValue(node, "width");
                // int.Parse throws if the attribute text is not a whole number; the same holds for
                // every size read below.
                buttonStripInfo.Width = int.Parse(attr);

                attr = XMLDocReader.GetAttributeValue(node, "spaceBetweenButtons");
                buttonStripInfo.SpaceBetweenButtons = int.Parse(attr);
            }
            node = reader.GetNode("Button");
            {
                string attr;
                attr = XMLDocReader.GetAttributeValue(node, "width");
                buttonStripInfo.ButtonWidth = int.Parse(attr);

                attr = XMLDocReader.GetAttributeValue(node, "height");
                buttonStripInfo.ButtonHeight = int.Parse(attr);
            }
            node = reader.GetNode("Background");
            buttonStripInfo.BackgroundColor = GetColorFromXmlNode(node);
            node = reader.GetNode("SelColor");
            buttonStripInfo.SelColor = GetColorFromXmlNode(node);
            node = reader.GetNode("MouseOverColor");
            buttonStripInfo.MouseOverColor = GetColorFromXmlNode(node);
            node = reader.GetNode("ImageborderColor");
            buttonStripInfo.ImageborderColor = GetColorFromXmlNode(node);
            node = reader.GetNode("Directory");
            {
                string dir;
                dir = node.InnerText;
                buttonStripInfo.Directory = dir;
            }
        }
        public void CreateButtonStripXml(string outPutFile)
        {
            if (InstallFolderPath == null)
            {
                throw new ApplicationException("Set InstallPathFolder");
            }
            if (buttonInfoXmlPath == null)
            {
                throw new ApplicationException("Set ButtonStripInfoXmlPath");
            }

            MovieAttributes movieAttributes = new MovieAttributes();
            FillStyleNodeInfo fillNodeInfo = new FillStyleNodeInfo();
            ShapeNodeInfo shapeNodeInfo = new ShapeNodeInfo();
            //input file list
            String[] flashImageFiles;
            int slideCount = 0;
            string tempSlideFaderDir = sTempFolderPath + buttonStripInfo.Directory;
            // N is the count of every .jpg in the folder, but the loop below opens Slide1.jpg to
            // SlideN.jpg, so the folder must hold exactly those files.
            flashImageFiles = System.IO.Directory.GetFiles(tempSlideFaderDir, "*.jpg");
            slideCount = flashImageFiles.Length;

            // Each button takes ButtonHeight + 8 plus SpaceBetweenButtons, with 8 more at the end;
            // e.g. ButtonHeight 75, spacing 10 and 3 slides give 83*3 + 30 + 8 = 287.
            int height = (buttonStripInfo.ButtonHeight + 8) * slideCount + (buttonStripInfo.SpaceBetweenButtons * slideCount) + 8;
            // Frame rate 24 and version 0x07 are fixed here, in the positions SetAttributes takes
            // for frame rate and version.
            movieAttributes.SetAttributes(0, 0, buttonStripInfo.Width, height, 24, 0x07, true, jpegCompression);
            FlashXMLDocWriter writer = new FlashXMLDocWriter();
            writer.CreateMovieHeaderNode(movieAttributes);
            //#################### add background ##############

            Color clr = Color.FromArgb(buttonStripInfo.BackgroundColor.R,
                                buttonStripInfo.BackgroundColor.G,
                                buttonStripInfo.BackgroundColor.B);

            writer.AddBackgroundNode((int)clr.R, (int)clr.G, (int)clr.B);

            //#############  add background Shape  ################
            Color colorFrom;
            Rectangle rect = Rectangle.FromLTRB(0, 0, 4, 4);
            // Alpha 0 makes this 4 by 4 corner shape fully transparent; it is placed at depth 0,
            // under everything else.
            colorFrom = Color.FromArgb(0, buttonStripInfo.BackgroundColor.R,
                                    buttonStripInfo.BackgroundColor.G,
                                        buttonStripInfo.BackgroundColor.B);
            // fillNodeInfo and shapeNodeInfo are reused for every shape, so each Set call must
            // come right before the Add that uses it.
            fillNodeInfo.SetColorFillInfo(colorFrom, true);
            shapeNodeInfo.SetRectangleShapeInfo("99", rect, fillNodeInfo);
            writer.AddRectangleShapeNode(shapeNodeInfo);
            writer.AddPlaceObjectNode("99", "0", "Shape", true);
            writer.AddTranslateNode(0, 0, true);

            //############### add selection shape #########
            colorFrom = Color.FromArgb(buttonStripInfo.SelColor.R,
                                    buttonStripInfo.SelColor.G,
                                        buttonStripInfo.SelColor.B);
            fillNodeInfo.SetColorFillInfo(colorFrom, false);
            rect = Rectangle.FromLTRB(0, 0, buttonStripInfo.ButtonWidth + 8, buttonStripInfo.ButtonHeight + 8);
            shapeNodeInfo.SetRectangleShapeInfo("selShp1", rect, fillNodeInfo);
            writer.AddRectangleShapeNode(shapeNodeInfo);

            //############## selection inner shape ###########
            fillNodeInfo.SetColorFillInfo(clr, false);
            // This inner rectangle in the background colour covers selShp1 except for 1 unit at
            // left and top and 2 at right and bottom, leaving a coloured frame; both highlight
            // sprites lay it over their own outer shape.
            rect = Rectangle.FromLTRB(1, 1, buttonStripInfo.ButtonWidth + 6, buttonStripInfo.ButtonHeight + 6);
            shapeNodeInfo.SetRectangleShapeInfo("selShp2", rect, fillNodeInfo);
            writer.AddRectangleShapeNode(shapeNodeInfo);

            //##############   Add MouseOverShape   ############
            colorFrom = Color.FromArgb(buttonStripInfo.MouseOverColor.R,
                                    buttonStripInfo.MouseOverColor.G,
                                        buttonStripInfo.MouseOverColor.B);
            fillNodeInfo.SetColorFillInfo(colorFrom, false);
            rect = Rectangle.FromLTRB(0, 0, buttonStripInfo.ButtonWidth + 8, buttonStripInfo.ButtonHeight + 8);
            shapeNodeInfo.SetRectangleShapeInfo("mouseOverShp", rect, fillNodeInfo);
            writer.AddRectangleShapeNode(shapeNodeInfo);

            //############## imageborder shape #########
            colorFrom = Color.FromArgb(buttonStripInfo.ImageborderColor.R,
                                    buttonStripInfo.ImageborderColor.G,
                                        buttonStripInfo.ImageborderColor.B);
            fillNodeInfo.SetColorFillInfo(colorFrom, false);
            // The slide image spans 1 to ButtonWidth - 2, so this border shape shows 1 unit at
            // left and top and 2 at right and bottom.
            rect = Rectangle.FromLTRB(0, 0, buttonStripInfo.ButtonWidth, buttonStripInfo.ButtonHeight);
            shapeNodeInfo.SetRectangleShapeInfo("imageborderShp", rect, fillNodeInfo);
            writer.AddRectangleShapeNode(shapeNodeInfo);

            //##### selection sprite #######
            writer.AddSpriteNode("SelSprite");
            writer.AddPlaceObjectNode("selShp1", " 1", "Shape", false);
            writer.AddPlaceObjectNode("selShp2", " 2", "Shape", false);
            writer.AddShowFrameNode(1, false);
            //##### mouseOver Sprite #######
            writer.AddSpriteNode("mouseOverSprite");
            writer.AddPlaceObjectNode("mouseOverShp", " 1", "Shape", false);
            writer.AddPlaceObjectNode("selShp2", " 2", "Shape", false);
            writer.AddShowFrameNode(1, false);
            //##### buttons sprite ########
            int border;
            // Half the spacing when it exceeds 3, else 2; e.g. spacing 10 gives 5, 7 gives 3 and 3
            // gives 2.
            border = (buttonStripInfo.SpaceBetweenButtons > 3) ?
                        buttonStripInfo.SpaceBetweenButtons / 2 : 2;
            int x = 0, y = 0;
            int xTotal;
            xTotal = buttonStripInfo.ButtonWidth + 8;
            // When it fits, the framed button is placed midway in a span of 136 that starts at 15:
            // e.g. ButtonWidth 100 gives xTotal 108 and x = 15 + 28 / 2 = 29, while ButtonWidth
            // 130 falls to the fixed 17.
            if (xTotal + 2 < 136)
            {
                x = 15 + (136 - xTotal) / 2;
            }
            else
            {
                x = 17;
            }
            y = border + 4;
            // The instance names mouseOversel and sel, at depths 3 and 4, are the ones the button
            // scripts move; both start 4 left of and 4 above the first button.
            writer.AddPlaceObjectNode("mouseOverSprite", "mouseOversel", "3", "Sprite", true);
            writer.AddTranslateNode(x, y, true);
            writer.AddPlaceObjectNode("SelSprite", "sel", "4", "Sprite", true);
            writer.AddTranslateNode(x, y, true);

            int depth = 5, resID = 103;


            y += 4;
            for (int i = 1; i <= slideCount; i++)
            {
                string path = Path.Combine(tempSlideFaderDir, "Slide" + i + ".jpg");
                fillNodeInfo.SeImageFillInfo(path, 1);

                rect = Rectangle.FromLTRB(1, 1, buttonStripInfo.ButtonWidth - 2, buttonStripInfo.ButtonHeight - 2);

                shapeNodeInfo.SetRectangleShapeInfo(resID.ToString(), rect, fillNodeInfo);
                writer.AddRectangleShapeNode(shapeNodeInfo);
                writer.AddSpriteNode("imgSprite" + resID);
                writer.AddPlaceObjectNode("imageborderShp", " 1", "Shape", false);
                writer.AddPlaceObjectNode(resID.ToString(), " 2", "Shape", false);
                writer.AddShowFrameNode(1, false);
                // Each button is an imgSprite sprite holding the border shape and the image shape,
                // placed as btn1, btn2 and so on at depths from 5; the release script reads its y
                // back through this name.
                writer.AddPlaceObjectNode("imgSprite" + resID, "btn" + i,
                                            depth.ToString(), "Sprite", true);
                // Clicking button i sends frame i + 1 to the presentation, e.g. btn1 goes to frame
                // 2; it picks the pres child when _global.IsPlayerForEXE, set by the player's
                // preloader script, is true, and moves sel to 4 above the button.
                writer.AddSpriteScriptNode("onClipEvent(release){if(_global.IsPlayerForEXE==true){_root.template.dummy.pres.gotoAndStop("+ (i + 1) +");}else{_root.template.dummy.gotoAndStop(" + (i + 1) + ");}sel._y = btn"+i + "._y-4 ;}", false);
                writer.AddSpriteScriptNode("onClipEvent(rollOver){_parent.mouseOversel._y = this._y-4; _parent.mouseOversel._visible=true;}", false);
                writer.AddSpriteScriptNode("onClipEvent(rollOut){_parent.mouseOversel._visible=false;}", false);
                writer.AddTranslateNode(x + 4, y, true);
                // For an even spacing above 3 this step equals ButtonHeight + 8 + spacing, the
                // same per-button term used in the movie height.
                y += buttonStripInfo.ButtonHeight + (border) * 2 + 8;
                ++depth;
                ++resID;
            }
            // After the last button, a 2 by 2 shape in the background colour takes the next id and
            // depth and sits at x 0, 2 above the running y.
            colorFrom = clr;
            fillNodeInfo.SetColorFillInfo(colorFrom, false);
            rect = Rectangle.FromLTRB(0, 0, 2, 2);
            shapeNodeInfo.SetRectangleShapeInfo(resID.ToString(), rect,  fillNodeInfo);
            writer.AddRectangleShapeNode(shapeNodeInfo);
            writer.AddPlaceObjectNode(resID.ToString(), depth.ToString(), "Shape", true);
            writer.AddTranslateNode(0, y - 2, true);
          
            writer.AddShowFrameNode(1, false);
            //now save xml file
            writer.SaveDocument(outPutFile);
        }
    }
}
