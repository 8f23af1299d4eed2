// Stands in for DevComponents DotNetBar: the enums the forms set, with the members they use.
namespace DevComponents.DotNetBar
{
    /// <summary>
    /// Only the members used are declared, so a member's integer value need not match the
    /// same-named member in DotNetBar, whose enums hold more members.
    /// </summary>
    public enum eDotNetBarStyle { OfficeXP, Office2003, Office2007, Office2010, StyleManagerControlled }
    public enum eCornerType { Square, Rounded }
    public enum eCheckBoxStyle { CheckBox, RadioButton }
    public enum eStyleTextAlignment { Near, Center, Far }
    public enum eProgressItemType { Standard, Marquee }
    public enum eColorSchemePart { None, BarCaptionText, BarDockedBorder, ItemText, MenuUnusedSide, PanelBackground, PanelBackground2, PanelBorder, PanelText }
    public enum eButtonColor { BlueOrb, OrangeWithBackground }
    public enum eBorderType { None, SingleLine }
    public enum eStyleBorderType { None, Solid }
    public enum eSuperTabStyle { Office2013, VisualStudio2008Document, WinMediaPlayer12 }
    public enum eSuperTabLayoutType { SingleLine, SingleLineFit, MultiLine }
    public enum eTabStripAlignment { Top, Left }
    public enum eHotTrackingStyle { Default, Image }
    public enum eStyle { Office2010Blue }
    public enum eOrientation { Horizontal, Vertical }
    public enum eShortcut { None, F2 }
    public enum eBallonStyle { Office2007Alert }
    public enum eSliderLabelPosition { Left }
    public enum eItemAlignment { Near }
}
