/*
 * Loads the list of transition entries and finds one by name. Open replaces Transitions with the
 * deserialized list, and the string indexer returns the entry whose Name matches.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    /// <summary>
    /// Reads the support file TransInfo.xml: PowerPoint's transition names and the slide XML's effect names.
    /// </summary>
    public class TransitionXmlReader
    {
        /// <summary>
        /// Starts with an empty list, so the indexer returns null rather than throwing before Open.
        /// </summary>
        public TransitionXmlReader() { Transitions = new TransitionList(); }

        public TransitionList Transitions { get; set; }

        public void Open(string path)
        {
            Transitions = (TransitionList)XmlHandler.DeSerializeAndLoadFromXml(path, typeof(TransitionList));
        }
    }

    [XmlRoot("Transitions")]
    public class TransitionList : List<TransitionInfo>
    {
        public TransitionInfo this[string name]
        {
            // Find returns the first entry with that exact, case-sensitive Name, or null when
            // there is none.
            get { return Find(t => t.Name == name); }
        }
    }

    [XmlType("Transition")]
    public class TransitionInfo
    {
        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public string EffectName { get; set; }
        [XmlAttribute] public int Direction { get; set; }
    }
}
