/*
 * Loads an XML file, collects every SpriteScript element, and exposes the one chosen by
 * ParagraphIndex, whose child nodes are returned as parts by count and by position. ParagraphIndex
 * may be set before or after LoadXML, since both re-select the element once the list exists. An
 * index past the end selects null, so GetPartsCount gives 0 and GetPart gives "".
 */
using System.Xml;


namespace ZendaVik.PowerFlashPointSdk.PowerPointToXmlConverter
{
    class ParagraphXMLForASManip
    {
        private XmlDataDocument xmlParaDoc;
        private XmlNodeList spriteScriptNodeList;
        private XmlNode spriteScriptNode;
        /// <summary>
        /// Zero-based and 0 by default, so LoadXML selects the first SpriteScript unless
        /// ParagraphIndex was set earlier.
        /// </summary>
        private int paraIndex;

        public ParagraphXMLForASManip()
        {
            this.xmlParaDoc = new System.Xml.XmlDataDocument();
        }

        public void LoadXML(string xmlpath)
        {
            xmlParaDoc.Load(xmlpath);
            spriteScriptNodeList = xmlParaDoc.DocumentElement.GetElementsByTagName("SpriteScript");

            if (spriteScriptNodeList != null)
            {
                spriteScriptNode = (XmlNode)spriteScriptNodeList.Item(this.paraIndex);
            }
        }

        public int ParagraphIndex
        {
            get
            {
                return this.paraIndex;
            }
            set
            {
                this.paraIndex = value;
                if (spriteScriptNodeList != null)
                {
                    spriteScriptNode = (XmlNode)spriteScriptNodeList.Item(this.paraIndex);
                }
            }
        }

        public int ParagraphCount
        {
            get
            {
                int count =0;
                if (spriteScriptNodeList != null)
                {
                    count=this.spriteScriptNodeList.Count;
                }
                return count;
            }
        }

        public int GetPartsCount()
        {
            int iCount = 0;
            if (spriteScriptNode != null)
            {                
                iCount = spriteScriptNode.ChildNodes.Count;
            }
            return iCount;
        }

        public string GetPart(int index)
        {
            string szRet = "";
            if (spriteScriptNode != null)
            {
                // index must be below GetPartsCount(): past the end Item returns null, and reading
                // InnerXml would then throw.
                szRet = spriteScriptNode.ChildNodes.Item(index).InnerXml;
            }
            return szRet;
        }

    }
}
