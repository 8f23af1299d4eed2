/*
 * Reads ppt/presentation.xml from an unpacked presentation folder and turns each p14 section into
 * a SectionData. Each slide is given as its 1-based position in the slide list. A missing file
 * gives an empty list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ZendaVik.TelneRex;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    /// <summary>
    /// The presentation's sections (p14:sectionLst of ppt/presentation.xml) with the indexes of their slides.
    /// </summary>
    class Section
    {
        private static readonly XNamespace P = "http://schemas.openxmlformats.org/presentationml/2006/main";
        private static readonly XNamespace P14 = "http://schemas.microsoft.com/office/powerpoint/2010/main";

        public static List<SectionData> GetSectionDataFromFolder(string presentationFolderPath)
        {
            List<SectionData> sections = new List<SectionData>();
            string path = Path.Combine(Path.Combine(presentationFolderPath, "ppt"), "presentation.xml");
            if (!File.Exists(path))
            {
                return sections;
            }
            XDocument document = XDocument.Load(path);
            // p:sldId elements appear in slide order, and the namespace keeps the p14:sldId
            // entries inside sections out of this list.
            List<string> slideIds = document.Descendants(P + "sldId").Select(e => (string)e.Attribute("id")).ToList();
            foreach (XElement section in document.Descendants(P14 + "section"))
            {
                List<string> slides = section.Descendants(P14 + "sldId")
                    .Select(e => (slideIds.IndexOf((string)e.Attribute("id")) + 1).ToString()).ToList();
                // A missing name or id attribute casts to null.
                sections.Add(new SectionData((string)section.Attribute("name"), (string)section.Attribute("id"), slides));
            }
            return sections;
        }
    }
}
