/*
 * Names the kinds of slide background fill, numbered implicitly from zero.
 */
namespace ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter
{
    public enum enumSlideBackgroundType : int
    {
        FillColor,
        Pattern,
        Gradient,
        Texture,
        Unknown,
        Picture
    }
}
