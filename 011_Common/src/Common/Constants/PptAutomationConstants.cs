/*
 * Constants for PowerPoint automation: the COM ProgID of the application, and the tag names, style
 * attribute names and wrapper text for an ImageInfo XML document whose v prefix is bound to the
 * VML namespace, matching the v:shapes tag.
 */
namespace ZendaVik.PowerFlashPointSdk.Common.PfpConstants
{
    public class PptAutomationConstants
    {
        public const string ProgId = "PowerPoint.Application";

        public const string PublishedFilesListFilename = "filelist.xml";
        public const string TagShapes = "v:shapes";
        public const string TagStyle = "style";
        public const string TagLeft = "left";
        public const string TagTop = "top";
        public const string TagWidth = "width";
        public const string TagHeight = "height";
        public const string XmlHeaderTag = "<ImageInfo xmlns:v=\"urn:schemas-microsoft-com:vml\">";
        public const string ImgTagCloser = "</img>";
        public const string XmlHeaderTagCloser = "</ImageInfo>";
    }
}
