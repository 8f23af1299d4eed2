/*
 * Loads an XML file and exposes the SpriteScript elements found anywhere under its root, one per
 * paragraph, selected by a zero-based ParagraphIndex. The index may be set before or after
 * LoadXML, because both refresh the selected element. An index past the end selects nothing, so
 * the part count is 0 and GetPart returns an empty string.
 */
using System.Xml.Serialization;
using System.Xml;

namespace ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter
{
    class ParagraphXMLForASManip
    {
        System.Xml.XmlDataDocument xmlParaDoc;
        System.Xml.XmlNodeList spriteScriptNodeList;
        System.Xml.XmlNode spriteScriptNode;
        int paraIndex;

        public ParagraphXMLForASManip()
        {
            xmlParaDoc = new System.Xml.XmlDataDocument();
            // With no resolver, Load does not fetch external resources such as DTDs named in the
            // file.
            xmlParaDoc.XmlResolver = null;
        }
        public void LoadXML(string xmlpath)
        {
            xmlParaDoc.Load(xmlpath);
            spriteScriptNodeList = xmlParaDoc.DocumentElement.GetElementsByTagName("SpriteScript");
            if (spriteScriptNodeList != null)
            {
                spriteScriptNode = spriteScriptNodeList.Item(paraIndex);
            }
        }
        public int ParagraphIndex
        {
            get
            {
                return paraIndex;
            }
            set
            {
                paraIndex = value;
                if (spriteScriptNodeList != null)
                {
                    spriteScriptNode = spriteScriptNodeList.Item(paraIndex);
                }
            }
        }

        public int ParagraphCount
        {
            get
            {
                if (spriteScriptNodeList != null)
                {
                    return spriteScriptNodeList.Count;
                }
                return 0;
            }
        }
        public int GetPartsCount()
        {
            int partsCnt = 0;
            if (spriteScriptNode != null)
            {
                partsCnt = spriteScriptNode.ChildNodes.Count;
            }
            return partsCnt;
        }
        public string GetPart(int index)
        {
            string part = "";
            if (spriteScriptNode != null)
            {
                // The index must be below GetPartsCount, because Item returns null beyond it and
                // reading InnerXml then throws.
                part = spriteScriptNode.ChildNodes.Item(index).InnerXml;
            }
            return part;
        }
    }
}
