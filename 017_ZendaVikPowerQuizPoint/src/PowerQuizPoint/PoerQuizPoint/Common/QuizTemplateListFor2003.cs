// Written from its caller (PQP_Presentation.UseDefaultSettingsIfNecessary): the layouts allowed for PowerPoint 2003, read from TplListFor2003.xml.
using System.Collections;
using System.Xml.Serialization;

namespace ZendaVik.PowerQuizPoint.Common
{
    public class Tpl
    {
        [XmlAttribute]
        public string Name { get; set; }
    }

    /// <summary>
    /// XmlSerializer treats this as a collection, taking the item type from the int indexer and
    /// adding items through Add(Tpl).
    /// </summary>
    [XmlRoot("TplListFor2003")]
    public class QuizTemplateListFor2003 : CollectionBase
    {
        public Tpl this[int index]
        {
            get { return (Tpl)List[index]; }
        }

        public void Add(Tpl value)
        {
            List.Add(value);
        }

        public void Open(string sFilePath)
        {
            // Appends the loaded entries to the ones already held, so calling Open twice
            // duplicates them.
            foreach (Tpl tpl in (QuizTemplateListFor2003)PqpXmlHandler.DeSerializeAndLoadFromXml(sFilePath, typeof(QuizTemplateListFor2003)))
                Add(tpl);
        }
    }
}
