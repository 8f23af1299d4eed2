// Written from the callers (PQP_Quiz.Export/Import, Question): the quiz XML of the import/export utility.
using System.Collections;
using System.Xml.Serialization;
using ZendaVik.PowerQuizPoint.Common;

namespace ZendaVik.PowerQuizPoint.ImportExportUtility
{
    /// <summary>
    /// XmlSerializer treats this as a collection of Question, typed by the indexer and filled
    /// through Add.
    /// </summary>
    [XmlRoot("Questions")]
    public class Questions : CollectionBase
    {
        /// <summary>
        /// The cast and List lookup throw for an index outside 0..Count-1.
        /// </summary>
        public Question this[int index]
        {
            get { return (Question)List[index]; }
        }

        public void Add(Question value)
        {
            List.Add(value);
        }

        public void Export(string sFilePath)
        {
            // Writes every question currently held in one document.
            PqpXmlHandler.SerializeAndSaveAsXml(sFilePath, typeof(Questions), this);
        }

        public void Import(string sFilePath)
        {
            // Adds the loaded questions after the existing ones rather than replacing them, so a
            // second import duplicates entries.
            foreach (Question question in (Questions)PqpXmlHandler.DeSerializeAndLoadFromXml(sFilePath, typeof(Questions)))
                Add(question);
        }
    }

    public class ObjectiveTypeAnswers : CollectionBase
    {
        public ObjectiveTypeAnswer this[int index]
        {
            get { return (ObjectiveTypeAnswer)List[index]; }
        }

        public void Add(ObjectiveTypeAnswer value)
        {
            List.Add(value);
        }
    }

    public class SequenceTypeAnswers : CollectionBase
    {
        public SequenceTypeAnswer this[int index]
        {
            get { return (SequenceTypeAnswer)List[index]; }
        }

        public void Add(SequenceTypeAnswer value)
        {
            List.Add(value);
        }

        /// <summary>
        /// Wraps the text in a new answer, so callers need not build one.
        /// </summary>
        public void Add(string text)
        {
            List.Add(new SequenceTypeAnswer { Text = text });
        }
    }

    /// <summary>
    /// Both values are written as attributes, not child elements.
    /// </summary>
    public class MatchTypeAnswer
    {
        [XmlAttribute]
        public string Text { get; set; }

        [XmlAttribute]
        public string Match { get; set; }
    }

    /// <summary>
    /// CorrectFeedback and WrongFeedback have the same fields but stay separate types, so their XML
    /// names differ.
    /// </summary>
    public class CorrectFeedback
    {
        [XmlAttribute]
        public string Message { get; set; }

        [XmlAttribute]
        public string Description { get; set; }
    }

    public class WrongFeedback
    {
        [XmlAttribute]
        public string Message { get; set; }

        [XmlAttribute]
        public string Description { get; set; }
    }
}
