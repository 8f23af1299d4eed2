using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace ZendaVik.PowerQuizPoint.ImportExportUtility
{
    #region Seq. Type answers.
    [XmlTypeAttribute(AnonymousType = true)]
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DesignerCategoryAttribute("code")]
    public class SequenceTypeAnswer
    {
        private string _textField;

        [XmlAttributeAttribute]
        public string Text
        {
            get { return _textField; }
            set { _textField = value; }
        }
    }

    #endregion
    #region Question.
    [XmlTypeAttribute(AnonymousType = true)]
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DesignerCategoryAttribute("code")]
    public  class Question
    {
        #region Fields
        private string _questionHeaderField;
        private string _questionTextField;
        private CorrectFeedback _correctField;
        private WrongFeedback _wrongField;
        private MatchTypeAnswers _answersField;
        private SequenceTypeAnswers _sequenceInOrderField;
        private ObjectiveTypeAnswers _optionsField;
        protected TelneRex.Quiz.PqpQuestionType TypeField;
        private byte _scoreField;
        #endregion
        #region Methods.
        private void SetAnswerType()
        {
            switch (TypeField)
            {
                case TelneRex.Quiz.PqpQuestionType.TrueFalse:
                case TelneRex.Quiz.PqpQuestionType.MultipleChoice:
                case TelneRex.Quiz.PqpQuestionType.MultipleResponse:
                    _optionsField = new ObjectiveTypeAnswers();
                    _answersField = null;
                    _sequenceInOrderField = null;
                    break;
                case TelneRex.Quiz.PqpQuestionType.Matching:
                    _optionsField = null;
                    _answersField = new MatchTypeAnswers();
                    _sequenceInOrderField = null;
                    break;
                case TelneRex.Quiz.PqpQuestionType.Sequence:
                    _optionsField = null;
                    _answersField = null;
                    _sequenceInOrderField = new SequenceTypeAnswers();
                    break;
            }

        }
#endregion
        #region Properties
        public string QuestionHeader
        {
            get { return _questionHeaderField; }
            set { _questionHeaderField = value; }
        }

        public string QuestionText
        {
            get { return _questionTextField; }
            set { _questionTextField = value; }
        }

        public CorrectFeedback Correct
        {
            get { return _correctField; }
            set { _correctField = value; }
        }
       
        public WrongFeedback Wrong
        {
            get { return _wrongField; }
            set { _wrongField = value; }
        }

        [XmlArrayItem("Answer", IsNullable = false)]
        public MatchTypeAnswers Answers
        {
            get { return _answersField; }
            set { _answersField = value; }
        }

        [XmlArrayItem("Sequence", IsNullable = false)]
        public SequenceTypeAnswers SequenceInOrder
        {
            get { return _sequenceInOrderField; }
            set { _sequenceInOrderField = value; }
        }

        [XmlArrayItem("Option", IsNullable = false)]
        public ObjectiveTypeAnswers Options
        {
            get { return _optionsField; }
            set { _optionsField = value; }
        }

        [XmlAttributeAttribute]
        public TelneRex.Quiz.PqpQuestionType Type
        {
            get { return TypeField; }
            set
            {
                TypeField = value;
                SetAnswerType();
             }
        }

        [XmlAttributeAttribute]
        public byte Score
        {
            get { return _scoreField; }
            set { _scoreField = value; }
        }
        #endregion
    }
    #endregion
}
