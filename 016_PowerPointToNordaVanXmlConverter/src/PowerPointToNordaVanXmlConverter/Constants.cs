/*
 * Groups string constants into small classes: effect main groups, media effect names, the targets
 * an effect can apply to, and miscellaneous file, shape-type and tag values.
 */
namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
  class EffectMainGroup
  {
    public const string Entrance = "Entrance";
    public const string Emphasis = "Emphasis";
    public const string Exit = "Exit";
    public const string Video = "Video";
    public const string Audio = "Audio";
  }

  class MediaEffectName
  {
    public const string Play = "Play";
    public const string Pause = "Pause";
    public const string Stop = "Stop";
  }

  class EffectAppliedToName
  {
    public const string Shape = "Shape";
    public const string Text = "Text";
  }

  class Constants
  {
    /// <summary>
    /// Includes the leading dot, so it can be appended straight to a file name.
    /// </summary>
    public const string ConstPngFileExtension = ".png";
    public const string ConstShapeTypePicture = "Picture";
    public const string ConstImageFileSubFix = "_original";
    public const string ConstTagZoomSummary = "SUMMARY_ZOOM";
    public const string ZoomSummaryDelimiter = "_";
  }
}
