/*
 * Builds an XML document with a SlideList root and one child per slide. Create must run first to
 * make the root, then AddSlideListInfo once per slide, then SaveFile.
 */
using ZendaVik.Utils.Xml;

namespace ZendaVik.PowerFlashPointSdk.Common.PfpXmlGenerator
{
    public class SlideListXmlCreator
    {
        private const string NodeSlideList = "SlideList";
        XMLDocWriter xmlDocwriter = new XMLDocWriter();

        /// <summary>
        /// create xml for slidelist  
        /// </summary>
        public void Create()
        {
            xmlDocwriter.CreateRootNode(NodeSlideList);
        }
        public void AddSlideListInfo(string slidetitle, string slideIndex)
        {
            // Index "3" with title "Intro" gives element slide3 with text "3. Intro"; the index
            // becomes part of the element name, so it must be valid in an XML name.
            string strNodeName = "slide" + slideIndex;
            xmlDocwriter.AddChildNodeToRoot(strNodeName, true);
            string strInnerText = slideIndex + ". " + slidetitle;
            xmlDocwriter.AddInnerText(strInnerText);
        }
        public void SaveFile(string outPutFilePath)
        {
            // save the xml 
            xmlDocwriter.SaveDocument(outPutFilePath);
        }
    }
}
