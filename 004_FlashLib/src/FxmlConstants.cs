/*
 * Holds the fixed strings used for FXML markup: element names, attribute names, a few attribute
 * values and default attribute values. The class has only public const strings and no state or
 * methods, so other code reads them as FxmlConstants.Name. The groups follow a set order: element
 * names, then attribute names, then attribute values, then defaults. Because they are const, C#
 * copies each value into any assembly that uses it, so changing a value needs those assemblies
 * rebuilt.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Collections;          //to use Hashtable
namespace ZendaVik.FlashLib.FlashConverter
{
// Summary:
//     As a container for FXML markups , will be used as a reference by the conversion procedures.
////////////////////////////////////////
//                                    //
//         定义 一些常量字符         //
//                                   //
///////////////////////////////////////
public  class  FxmlConstants
{
    //
    // Summary:
    //     标签
    public const string NodeBackground = "Background";
    /// <summary>
    /// Each value is the element name as written in the markup. Some values differ from their
    /// constant names: NodeImage is "Img", NodeReomeObject is "RemoveObject", and
    /// NodeBackgroundSound is "BackGroundSound" with a capital G, so markup must use these exact
    /// spellings wherever names are compared exactly.
    /// </summary>
    public const string NodeMovie = "Movie";
    public const string NodeText = "Text";
    public const string NodeText2 = "Text2";
    public const string NodeTextEdit = "TextEdit";
    public const string NodeChars = "Chars";
    public const string NodeShape = "Shape";
    public const string NodePlaceObject = "PlaceObject";
    public const string NodeRectangle = "Rectangle";
    public const string NodeImage = "Img";
    public const string NodeShowFrame = "ShowFrame";
    public const string NodeTranslate = "Translate";
    public const string NodeRotate = "Rotate";
    public const string NodeSprite = "Sprite";
    public const string NodeScript = "Script";
    public const string NodeReomeObject = "RemoveObject";
    public const string NodeExtSprite = "ExtSprite";
    public const string NodeFont = "Font";
    public const string NodeName = "Name";
    public const string NodeSize = "Size";
    public const string NodeContent = "Content";
    public const string NodeColor = "Color";
    public const string NodeButton = "Button";
    public const string NodeSpriteScript = "SpriteScript";
    public const string NodeUp = "Up";
    public const string NodeDown = "Down";
    public const string NodeOver = "Over";
    public const string NodeHitTest = "HitTest";
    public const string NodeSound = "Sound";
    public const string NodeStartSound = "StartSound"; 
    public const string NodePress = "Press";
    public const string NodeRelease = "Release";
    public const string NodeRollOut = "RollOut";
    public const string NodeRollOver = "RollOver";
    public const string NodeFillStyle = "FillStyle";
    public const string NodeVideo = "Video";
    public const string NodeShowVideo = "ShowVideo";
    public const string NodePreloader = "Preloader";
    public const string NodeLoadString = "LoadString";
    public const string NodeHTMLTextEdit = "HTMLTextEdit";
    public const string NodeLine = "Line";
    public const string NodeLineStyle = "LineStyle";
    public const string NodeBackgroundSound = "BackGroundSound";
    public const string NodeFrameLabel = "FrameLabel";
    //
    /////////////////////////////////////
    //
    //  属性
    public const string AttribLeft = "left";
    /// <summary>
    /// Attribute names start in lower case and use camel case, unlike the element names, which
    /// start with a capital.
    /// </summary>
    public const string AttribTop = "top";
    public const string AttribRight = "right";
    public const string AttribBottom = "bottom";
    public const string AttribFrameRate = "framerate";
    public const string AttribVersion = "version";
    public const string AttribCompressed = "compressed";
    public const string AttribID = "id";
    public const string AttribType = "type";
    public const string AttribSrc = "src";
    public const string AttribMode = "mode";
    public const string AttribStyle = "style";
    public const string AttribObjectID = "objectID";
    public const string AttribDepth = "depth";
    public const string AttribObjectType = "objectType";
    public const string AttribAlpha = "alpha";
    public const string AttribHasAlpha = "hasAlpha";
    /// <summary>
    /// The colour channel attributes are single letters, so a colour is written with attributes r,
    /// g and b, not with the full words.
    /// </summary>
    public const string AttribRed = "r";
    public const string AttribGreen = "g";
    public const string AttribBlue = "b";
    public const string AttribCount = "count";
    public const string AttribIncludeMode = "includeMode";
    public const string AttribBold = "bold";
    public const string AttribItalic = "italic";
    public const string AttribAntialias = "antialias";
    public const string AttribEmbedded = "embedded";
    public const string AttribCharset = "charset";
    public const string AttribHasMenu = "hasMenu";
    public const string AttribAdvanceMode = "advanceMode";
    public const string AttribName = "name";
    public const string AttribExportName = "exportName"; 
    public const string AttribFontID = "fontID";
    public const string AttribSoundID = "soundID";
    public const string AttribAutoLoop = "autoLoop";
    public const string AttribLoopCount = "loopCount";
    public const string AttribSyncNoMultiple = "syncNoMultiple";
    public const string AttribSyncStop = "syncStop";
    public const string AttribAlign = "align";
    public const string AttribReadOnly = "readOnly"; 
    public const string AttribNoSelect = "noSelect";
    public const string AttribWordWrap = "wordWrap";
    public const string AttribAutoSize = "autoSize";
    public const string AttribIsHTML = "isHTML";
    public const string AttribJpegCompress = "jpegCompress";
    public const string AttribWidth = "width";
    /// <summary>
    /// These name two coordinate pairs, (x1, y1) and (x2, y2), given as separate attributes rather
    /// than one combined value.
    /// </summary>
    public const string AttribX1 = "x1";
    public const string AttribY1 = "y1";
    public const string AttribX2 = "x2";
    public const string AttribY2 = "y2";
    public const string AttribAngle = "angle";

    //
    public const string AttribValRectangle = "rectangle";
    public const string AttribValLine = "line";
    /// <summary>
    /// The fill types are kept as numeric strings, "2" for image and "1" for colour, so they can be
    /// compared with attribute text without parsing it to a number.
    /// </summary>
    public const string AttribValFillTypeImage = "2";
    public const string AttribValFillTypeColor = "1";
    /// <summary>
    /// These are lower case, while bool.ToString() in .NET gives "True" and "False", so a
    /// case-sensitive check against these constants fails on that output.
    /// </summary>
    public const string AttribValTrue = "true";
    public const string AttribValFalse = "false";
    //
    /////////////////////////////////////
    //
    //Default Values
    public const string DefaultMovieVersion = "7";
    public const string DefaultFrameRate = "12";
    public const string DefaultShape = "rectangle";
    public const string DefaultFont = "Arial";

    }
}
