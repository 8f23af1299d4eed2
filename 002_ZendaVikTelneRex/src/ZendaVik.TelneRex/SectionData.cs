/*
 * Bundles a section name, id and slide list; copies of the struct still share one list object.
 */
using System.Collections.Generic;
namespace ZendaVik.TelneRex
{
    public struct SectionData
    {
        public string _sectionName;
        public string _sectionId;
        public List<string> _slides;

        public SectionData(string sectionName, string sectionId, List<string> slides)
        {
            _sectionId = sectionId;
            _sectionName = sectionName;
            _slides = slides;
        }
    }
}
