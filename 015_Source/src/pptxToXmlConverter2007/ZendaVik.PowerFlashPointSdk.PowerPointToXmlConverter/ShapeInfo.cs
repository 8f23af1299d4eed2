/*
 * Describes one slide shape as a value type: strings and integers for its ids, position, size,
 * text, fill, animation, media paths and script tags, plus paragraph data and grouped child
 * shapes. Three helper methods classify the shape by comparing the string shapeType together with
 * the PowerPoint placeholder type.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
namespace ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter
{
    /// <summary>
    /// Being a struct, assigning it copies every field, but the groupedShapes array is copied by
    /// reference, so copies share the same child elements.
    /// </summary>
    public struct ShapeInfo
    {
        public string shapeID;
        public string shapeName;
        public string shapeXMLID;
        public string shapeCustomAnimationType;
        public string shapeImageFileName;
        public string shapeFillStyle;
        public string shapeType;
        public string shapeTextXMLFilePath;
        public string Left;
        public string Top;
        public string Width;
        public string Height;
        public string Text;
        public string translateLeft;
        public string translateTop;
        public string shapeHyperLink;
        public string oleFormatProgID;
        public string flashMoviePath;
        public string alternativeText;
        public float rotationAngle;
        public short textOrientation;
        public short wordWrapText;
        public Rect shapeDimension;
        public int shapeIsCustomAnimated; //This field will be used to indicate whether the shape has any
        //shape animation involved
        public int shapeHasText;//This indicates whether the textframe.hasText has returned
        //true or false for the corresponding shape
        public int shapeHyperLinkSubAddressToTheSld;
        public int shapeDepth;
        public int shapeIndex;
        public int numberOfTextParagraphs;
        public int autoShape;
        public int autoShapeType;
        public int shapeTextCustomAnimated;
        public float shapeTransparencyPercentage;
        public int forColor;
        public string webContent;
        public string webContent_delay;
        public string webContent_inSlide;
        public string webContent_Url;

        public ShapeParagraphsManip paragraphsManip;
        public MsoFillType fillType;
        public PpPlaceholderType placeHolderType;
        public int fillVisible;
        public int lineVisible;
        public short PQP_ShapeType;
        public string PQP_StaticScript;
        public string PQP_DynamicScript;

        public int groupedItemsCount;
        /// <summary>
        /// In a default instance IsInitialPositionSet is false and both coordinates are 0, so a 0
        /// alone cannot tell an unset position from a real one.
        /// </summary>
        public int Initial_Top;
        public int Initial_Left;
        public bool IsInitialPositionSet;
        public string videoFilePath;
        public string videoSWFFilePath;
        public int IsWordArtApplied;
        public int IsNonAsciiCOntents;
        public int iWordsCount;
        public int iCharactersCount;
        public string gifSwfPath;
        public string gifFilePath;
        public ShapeInfo[] groupedShapes;
        public int iVisible;

        public bool IsThisPlaceHolderCentreTitle()
        {
            // shapeType is compared as a string, so only exactly "14" matches; null or a padded
            // value such as " 14" gives false.
            bool status = (this.shapeType == "14" && this.placeHolderType == PpPlaceholderType.ppPlaceholderCenterTitle);
            return status;
        }
        public bool IsThisTextBox()
        {
            // default(PpPlaceholderType) is the enum's zero value, so this needs shapeType "17"
            // with placeHolderType left unset or zero.
            bool status = (this.shapeType == "17" && this.placeHolderType == default(PpPlaceholderType));
            return status;
        }
        public bool IsThisPlaceHolderTitle()
        {
            // Same test as the centre-title check but for the plain title placeholder; a centre
            // title returns false here.
            bool status = (this.shapeType == "14" && this.placeHolderType == PpPlaceholderType.ppPlaceholderTitle);
            return status;
        }
    }
}
