using System.Xml.Serialization;

// Members marked XmlIgnore are other names of a member, kept for the callers that use them; XML keeps the first name.
namespace ZendaVik.TelneRex.Quiz
{
    public enum PqpQuestionType
    {
        /// <summary>
        /// True/False type of question
        /// </summary>
        TrueFalse = 2,
        /// <summary>
        /// Select one answer out of said number of answers
        /// </summary>
        MultipleChoice = 3,
        /// <summary>
        /// Select more than one answer out of said number of answers
        /// </summary>
        MultipleResponse = 4,
        /// <summary>
        /// Question has left shapes and right shapes 
        /// User has to match predefined shapes by clicking and draging them gradually
        /// </summary>
        Matching = 5,
        Sequence = 6,
        FillInTheBlank = 7,
        [XmlIgnore] TRUEFALSE = TrueFalse,
        [XmlIgnore] MULTIPLECHOICE = MultipleChoice,
        [XmlIgnore] MULIPLERESPONSE = MultipleResponse,
        [XmlIgnore] MATCHMAKINGGAME = Matching
    }

    public enum PqpShapeType
    {
        None = 0,
        AnsGroupRadioButton = 1,
        AnsGroupCheckBox = 2,
        AnsGroupMatchingLeft = 3,
        AnsGroupMatchingRight = 4,
        AnsGroupSequenceLeft = 5,
        AnsGroupSequenceRight = 6,
        AnswerSubmit = 7,
        PqpFinish = 8,
        PqpReview = 9,
        PqpStart = 10,
        PqpResultSupporter,
        PqpTotalQuestions,
        PqpTotalScore,
        PqpPassRate,
        PqpQuestionsAttended,
        PqpCorrectAnswers,
        PqpWronAnswers,
        PqpYourScore,
        PqpPassedMsg,
        PqpFailedMsg
    }

    public enum PqpSlideType
    {
        None = 0,
        PqpStartSlide = 1,
        PqpQuestionSlide = 2,
        PqpWrongSlide = 3,
        PqpCorrectSlide = 4,
        PqpFinalResultSlide = 5,
        PqpFinishSlide = 6,
        [XmlIgnore] QUESTION = PqpQuestionSlide,
        [XmlIgnore] FINALRESULT = PqpFinalResultSlide
    }

    /// <summary>
    /// Contains information about an answer option
    /// </summary>
    public enum PqpAnsOption
    {
        /// <summary>
        /// Option is correct option
        /// </summary>
        Correct,
        /// <summary>
        /// Option is wrong option
        /// </summary>
        Wrong
    }
}
