/*
 * Holds everything PlayerFlashXMLCreator needs to write a player movie: background colour, movie
 * attributes, which strips and SWFs to include, the presentation size, display flags, preloader
 * settings and caption.
 */
using System;
using System.Drawing;
using ZendaVik.FlashLib.FlashConverter;
using ZendaVik.Utils.Xml;

namespace ZendaVik.PowerFlashPointSdk.Common.PfpXmlGenerator
{
    public class PlayerInfo
    {
        public Color bgColor;
        public bool inculdeThumbStrip;
        public bool playerForEXE;
        public string thumbStripSWFFileName;
        public string slideListStripSWFFileName;
        public string templateSWFFileName;
        public string presentationSWFFileName;
        public MovieAttributes movieAttributes;
        public Size presentationSize;
        public bool showNavigationButtons;
        public PreloaderInfo preloaderInfo;
        public bool showPoweredLog;
        public String presentationCaption;
        /// <summary>
        /// Initializes the object
        /// by default playerforEXE and IncludeThumNail are false;
        /// </summary>
        public PlayerInfo()
        {
            // bgColor starts as the default Color, whose R, G and B are 0, so the background is
            // black unless set; the SWF file names stay null, and the new PreloaderInfo has no
            // SWF, so no preloader is written until its SetInfo is called.
            playerForEXE = false;
            inculdeThumbStrip = false;
            presentationSize = new Size();
            bgColor = new Color();
            movieAttributes = new MovieAttributes();

            presentationSize.Width = 720;
            presentationSize.Height = 540;
            showNavigationButtons = true;
            showPoweredLog = false;
            preloaderInfo = new PreloaderInfo();
            presentationCaption = ""; 
        }
    }
}
