/*
 * Numbering starts at 1, so default(ImageType), which is 0, names no member.
 */
namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    public enum ImageType
    {
        Png = 1,
        Jpg = 2,
        WebP = 3,
        BothWebPAndPng = 4,
        BothWebPAndJpg = 5,
        Bmp = 6
    }
}
