/*
 * Process-wide static state: a published folder path, parsed data text and current slide number.
 */
namespace ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter
{
    public class PowerPointToXMLConverterGlobalObjects
    {
        public static string publishedFolder = "";
        public static string parsedData = "";
        public static int currentSlide = 0;
    }
}
