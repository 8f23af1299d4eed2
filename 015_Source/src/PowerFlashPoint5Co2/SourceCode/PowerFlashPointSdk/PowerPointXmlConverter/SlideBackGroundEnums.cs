namespace ZendaVik.PowerFlashPointSdk.PowerPointToXmlConverter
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
