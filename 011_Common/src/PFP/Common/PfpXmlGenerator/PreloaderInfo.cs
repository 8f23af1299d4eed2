/*
 * Settings for the optional preloader clip: its SWF, the load-progress text and its position. A
 * null preloaderSWFFile, the constructor default, tells AddPreloader to add nothing; SetInfo sets
 * file, text and position together.
 */
namespace ZendaVik.PowerFlashPointSdk.Common.PfpXmlGenerator
{
    public class PreloaderInfo
    {
        public string formatString;
        public string preloaderSWFFile;
        public int left;
        public int top;
        public string preloaderPlaceName;

        public PreloaderInfo()
        {
            formatString = "%d Loaded";
            preloaderSWFFile = null;
            preloaderPlaceName = "PreLoader";
        }
        public void SetInfo(string preloaderSWFFile, string formatString, int left, int top)
        {
            this.preloaderSWFFile = preloaderSWFFile;
            this.formatString = formatString;
            this.left = left;
            this.top = top;
        }
    }
}
