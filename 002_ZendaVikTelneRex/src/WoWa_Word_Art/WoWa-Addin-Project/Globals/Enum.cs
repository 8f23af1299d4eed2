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
        FillInTheBlank = 7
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
        PqpFailedMsg,
        PqpShapeType_QuestionTextBox,
        PqpShapeType_CorrectIndicator,
        PqpShapeType_AnsTextBox,
        PqpShapeType_TextToMatch,
        PqpShapeType_TextToBeMatched,
        PqpShapeType_PQPCorrectIndicator,
        PqpShapeType_FeedbackTextBox,
        PqpShapeType_LabFooter,
        PqpShapeType_TimeLimitBackGround
    }

    public enum PqpSlideType
    {
        None = 0,
        PqpStartSlide = 1,
        PqpQuestionSlide = 2,
        PqpWrongSlide = 3,
        PqpCorrectSlide = 4,
        PqpFinalResultSlide = 5,
        PqpFinishSlide = 6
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
