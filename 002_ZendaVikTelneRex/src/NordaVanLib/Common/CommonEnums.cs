/*
 * Enumerations shared by the shape, text, animation, media and fill code. XmlSerializer writes and
 * reads enum values by member name, so renaming a member changes the XML text, and existing XML
 * that uses the old name will no longer read back.
 */
using System.Xml.Serialization;

// Members marked XmlIgnore are other names of a member, kept for the callers that use them; XML keeps the first name.
namespace ZendaVik.TelneRex
{
    public enum SolvanexTriState
    {
        /// <summary>
        /// SolvanexFalse and SolvanexTrue take 0 and 1 implicitly after the -1, so a field that is
        /// never set reads as SolvanexFalse, not SolvanexNone.
        /// </summary>
        SolvanexNone=-1,SolvanexFalse,SolvanexTrue,
        [XmlIgnore] False = SolvanexFalse
    }
    public enum SolvanexTextOrientation
    {
        /// <summary>
        /// No member is 0, so a field that is never set holds a value with no name to serialize.
        /// </summary>
        Mixed = -2,
        Horizontal = 1,
        Upward = 2,
        Downward = 3,
        VerticalFarEast = 4,
        Vertical = 5,
        HorizontalRotatedFarEast = 6,
    }
    public enum SolvanexSpecialShapeType
    {
        None = 0,
        WordArt = 1,
        SmartArt=2,
        Chart=3,
        Equation=4,
        Unicode=5,
        Gif=6,
        VideoGroup=7,
        SlideNumber=8,
        Empty=9,
        Title=10,
        Table=11,
        TableContainer=12,
        GroupContainer=13,
        shape_rotated_chaos_fix=14
    }
    public enum ShapeType
    {
        /// <summary>
        /// Values run from 18 to 27 with no 0 member, so an unset field has no name.
        /// </summary>
        Group=18,
        Audio=19,
        Video=20,
        Flash=21,
        Image=22,
        ImageWithText=23,
        TextOnly=24,
        WebContent=25,
        YouTube=26,
        Vector=27
    }
    public enum Decoration
    {
        Regular = 0,
        Bold = 1,
        Italic = 2,
        /// <summary>
        /// BoldItalic is 3, which equals Bold | Italic numerically, even though the enum is not
        /// marked Flags.
        /// </summary>
        BoldItalic = 3,
        [XmlIgnore] Normal = Regular
    }

    public enum SolvanexAlignment { None, LeftAlign, CenterAlign, RightAlign, JustifyAlign, DistributedAlign }

    public enum TextAnimation
    {
        AllAtOnce, ByLetter, ByWord
    }

    public enum StartType
    {
        OnClick=1,
        WithPrevious=2,
        AfterPreviouss=3,
        Trigger=4
    }
    public enum AnimType
    {
        None=9,
        Entrance=10,
        Emphasis=11,
        Exit=12,
        MotionPath=13,
        VideoPlay=14,
        VideoPause=15,
        VideoStop=16,
        AudioPlay=17,
        AudioPause=18,
        AudioStop=19,
        ViewPlayer=20
    }
    public enum StartPlaying
    {
        FromBegining=10,
        FromLastPosition=11,
        FromTime=12 
    }

    public enum StopPlaying
    {
        OnClick = 10,
        AfterCurrentSlide = 11,
        AfterNthSlide = 12
    }

    public enum EffectAppliedTo
    {
        Paragraph=10,
        Shape=11,
        ShapeAndWholeText=12,
        WholeText=13
    }

    public enum AfterAnimation
    {
        DontDim =10,
        /// <summary>
        /// The next three members take 11, 12 and 13 in turn.
        /// </summary>
        Color,
        HideAfterAnimation,
        HideOnNextMouseClick
    }

    public enum FillType
    {
        None=0,
        /// <summary>
        /// The members that follow are numbered 1, 2 and 3.
        /// </summary>
        Img,
        Gradient,
        Color
    }
}
