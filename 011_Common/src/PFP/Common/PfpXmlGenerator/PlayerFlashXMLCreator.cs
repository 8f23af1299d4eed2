/*
 * Writes the Flash XML for the player shell that loads a presentation. CreateXML builds the full
 * player: background, an optional preloader, an optional thumbnail strip, the slide list strip,
 * the presentation sprite when the player is for an EXE, and the template clip with a load script
 * carrying PlayerInfo settings. CreateWithoutPlayerXml builds a reduced shell with only the
 * preloader, presentation and template. Both return false and write nothing when the output path
 * is null or empty, and write booleans with ToString().ToLower(), giving the ActionScript literals
 * true and false.
 */
using System;
using ZendaVik.Utils.Xml;
using ZendaVik.FlashLib.FlashConverter;
using ZendaVik.PowerFlashPointSdk.Common.PfpConstants;


namespace ZendaVik.PowerFlashPointSdk.Common.PfpXmlGenerator
{
    public class PlayerFlashXMLCreator
    {
        public int jpegQuality;
        /// <summary>
        /// Place names become ActionScript instance names; template is the clip the strip scripts
        /// address as _root.template.
        /// </summary>
        private const string ThumbnailExportName = "thumbs";
        private const string SlideListExportName = "slideList";
        private const string ThumbsPlaceName = "strip";
        private const string SlideListPlaceName = "SlideStrip";
        private const string TemplatePlaceName = "template";
        public PlayerFlashXMLCreator()
        {
        }
        /// <summary>
        /// Adds some script to the flashXMLwriter for playing the preloader movie
        /// which is played while swf presentation is loaded.
        /// </summary>
        /// <param name="flashXMLWriter"></param>
        /// <param name="playerInfo"></param>
        /// <param name="id"></param>
        /// <param name="depth"></param>
        private void AddPreloader(ref FlashXMLDocWriter flashXMLWriter, PlayerInfo playerInfo, string id, int depth)
        {
            string script = "";

            // Nothing is added when preloaderSWFFile is null, which is the PreloaderInfo default
            // until SetInfo is called.
            if (playerInfo.preloaderInfo.preloaderSWFFile != null)
            {
                //add external sprite node
                flashXMLWriter.AddExtSpriteNode(id, playerInfo.preloaderInfo.preloaderSWFFile);
                //add placeobject node
                flashXMLWriter.AddPlaceObjectNode(id, depth.ToString(), "Sprite", true);
                //add translate node
                flashXMLWriter.AddTranslateNode(playerInfo.preloaderInfo.left, playerInfo.preloaderInfo.top, true);

                //prepare string to be used as script
                script = "onClipEvent(load){ var jpegQuality =" + jpegQuality + "; var loadFormatString = \"";
                // formatString is written between double quotes without escaping, so it must not
                // contain a double quote or a backslash.
                script += playerInfo.preloaderInfo.formatString;
                script += "\";";
                // Sets _global.IsPlayerForEXE, which the thumbnail strip's click script reads to
                // choose between the pres child and the template's dummy clip.
                script += "_global.IsPlayerForEXE= " + playerInfo.playerForEXE.ToString().ToLower() + ";";
                script += "}";
                //add sprite script
                flashXMLWriter.AddSpriteScriptNode(script, true);
                //add dummy script for the background movie
                flashXMLWriter.AddScriptNode("stop();", true);
                flashXMLWriter.AddShowFrameNode(1, true);
            }
        }
        public bool CreateXML(string outputXMLFile, ref PlayerInfo playerInfo)
        {
            // Depth 0 goes to the preloader, and the counter advances even when no preloader is
            // added; with the thumb strip the others take 1, 2 and 3, and without it the slide
            // list takes 1 and the template 2.
            int nLastDepth = 0;
            if (outputXMLFile == "" || outputXMLFile == null)
            {
                return false;
            }
            FlashXMLDocWriter flashXMLWriter = new FlashXMLDocWriter();

            // add movie header node
            flashXMLWriter.CreateMovieHeaderNode(playerInfo.movieAttributes);
            {
                // adding background nodes.
                flashXMLWriter.AddBackgroundNode((int)playerInfo.bgColor.R,
                    (int)playerInfo.bgColor.G,
                        (int)playerInfo.bgColor.B);
            }
            //adding preloaderInformation
            AddPreloader(ref flashXMLWriter, playerInfo, "PlayerPreloader", nLastDepth);
            nLastDepth++;
            if (playerInfo.inculdeThumbStrip)
            {
                // Ids 100 to 105 are fixed; the strip SWFs become sprites 100 and 102, while
                // sprites 101 and 103, added right before AddAttribute, carry the export names
                // thumbs and slideList.
                flashXMLWriter.AddExtSpriteNode(100, playerInfo.thumbStripSWFFileName);


                flashXMLWriter.AddSpriteNode("101");
                flashXMLWriter.AddAttribute("exportName", ThumbnailExportName);
                flashXMLWriter.AddPlaceObjectNode("100", ThumbsPlaceName,nLastDepth.ToString(), "Sprite", false);
                nLastDepth++;
            }
            {
                flashXMLWriter.AddExtSpriteNode(102, playerInfo.slideListStripSWFFileName);
               

                flashXMLWriter.AddSpriteNode("103");
                flashXMLWriter.AddAttribute("exportName", SlideListExportName);
                flashXMLWriter.AddPlaceObjectNode("102", SlideListPlaceName, nLastDepth.ToString(), "Sprite", false);
                nLastDepth++;
            }
            if (playerInfo.playerForEXE)
            {
                // The presentation is defined as sprite 104 named pres but is not placed; only EXE
                // output includes it.
                flashXMLWriter.AddExtSpriteNode(104, playerInfo.presentationSWFFileName, "pres");
            }
            flashXMLWriter.AddExtSpriteNode(105, playerInfo.templateSWFFileName);
            flashXMLWriter.AddPlaceObjectNode("105", TemplatePlaceName, nLastDepth.ToString(), "Sprite", true);

            //add script node
            string script = CreateScript(playerInfo);
            // Attached to the template placement, so its load event sets presWidth, presHeight and
            // the other variables on that clip.
            flashXMLWriter.AddSpriteScriptNode(script, true);

            flashXMLWriter.SaveDocument(outputXMLFile);

            return true;
        }
        public bool CreateWithoutPlayerXml(string outputXMLFile, ref PlayerInfo playerInfo)
        {

            // Starts at 1, so the preloader, when present, sits at depth 1, and the template takes
            // 2 either way.
            int nLastDepth = 1;
            if (outputXMLFile == "" || outputXMLFile == null)
            {
                return false;
            }
            FlashXMLDocWriter flashXMLWriter = new FlashXMLDocWriter();
            // add movie header node
            flashXMLWriter.CreateMovieHeaderNode(playerInfo.movieAttributes);
            {
                // adding background nodes.
                flashXMLWriter.AddBackgroundNode((int)playerInfo.bgColor.R,
                    (int)playerInfo.bgColor.G,
                        (int)playerInfo.bgColor.B);

                //adding preloaderInformation
                AddPreloader(ref flashXMLWriter, playerInfo, "PlayerPreloader", nLastDepth);
                nLastDepth++;
            }
            // Unlike CreateXML, this always adds the presentation sprite, using ids 500 and 501.
            flashXMLWriter.AddExtSpriteNode(500, playerInfo.presentationSWFFileName, "pres");
            flashXMLWriter.AddExtSpriteNode(501, playerInfo.templateSWFFileName);
            flashXMLWriter.AddPlaceObjectNode("501", TemplatePlaceName, nLastDepth.ToString(), "Sprite", true);
            //add script node
            string script;
            // Only the size and showNavigationButtons reach this clip; the thumbnail, EXE and
            // caption settings are not written.
            script = "onClipEvent(load) {var presWidth = " + playerInfo.presentationSize.Width;
            script += "; var presHeight =" + playerInfo.presentationSize.Height + ";";
            script += "var showNavigationButtons =" + playerInfo.showNavigationButtons.ToString().ToLower()+";}";
            flashXMLWriter.AddSpriteScriptNode(script, true);
            flashXMLWriter.SaveDocument(outputXMLFile);
            return true;
        }
        private string CreateScript(PlayerInfo playerInfo)
        {
            string script;

            script = "onClipEvent(load) {var presWidth = " + playerInfo.presentationSize.Width;
            script += "; var presHeight =" + playerInfo.presentationSize.Height + ";";

            script += "var includeThumbnailStrip = " + playerInfo.inculdeThumbStrip.ToString().ToLower()+"; ";
            script += "_global.IsPlayerForEXE = " + playerInfo.playerForEXE.ToString().ToLower()+";";
            script += " var showPoweredLogo = " + playerInfo.showPoweredLog.ToString().ToLower() + ";";
            // The caption goes in without quotes or escaping, so it is read as ActionScript source
            // rather than as text.
            script += " var presentationCaption = " + playerInfo.presentationCaption + ";";
            script += "};";
            return script;
        }
    }
}
