/*
 * Fixed names for tagging and recognizing quiz content, grouped by where they apply: presentation
 * tags, slide tags and slide names, shape tags and shape names, XML element and attribute names, a
 * template folder name, and an abort message. Each value is a compile-time constant, so it is
 * copied into every place that uses it, and the string is what gets matched, not the constant's
 * identifier.
 */
namespace ZendaVik.PowerPointToNordaVanXmlConverter.Quiz
{
    /// <summary>
    /// Tag, shape, element and attribute names that PowerQuizPoint leaves in a quiz presentation.
    /// </summary>
    internal static class QuizTags
    {
        internal static class Presentation
        {
            /// <summary>
            /// Both presentation tags are looked up by these exact strings.
            /// </summary>
            internal const string Tag_QuizInfo = "PQP_QUIZINFO_XML";
            internal const string Tag_QuizSettings = "PQP_SETTINGS";
        }

        internal static class Slide
        {
            /// <summary>
            /// Tag names set on individual slides; a lookup will not find a tag whose name differs
            /// in any character.
            /// </summary>
            internal const string Tag_Question = "PQP_QUESTIONSLIDE";
            internal const string Tag_Evaluation = "PQP_EVALUATIONSLIDE";
            internal const string Tag_Results = "PQP_RESULTSLIDE";
            internal const string Tag_QuestionType = "PQP_QUESTIONTYPE";
            internal const string Tag_QuestionScore = "PQP_QUESTIONSCORE";
            internal const string Tag_AnsweroptionsXml = "PQP_ANSWERS";
            /// <summary>
            /// Slide names, kept apart from the tag names above.
            /// </summary>
            internal const string SlideName_ObjectivequestionSlide = "ObjectiveQuestionSlide";
            internal const string SlideName_SubjectiveQuestionSlide = "SubjectiveQuestionSlide";
            internal const string SlideName_ConclusionSlide = "ConclusionSlide";
        }

        internal static class Shape
        {
            /// <summary>
            /// Tag on a shape; the names below identify shapes by their Name.
            /// </summary>
            internal const string Tag_PQPType = "PQP_SHAPE_TYPE";
            internal const string ShapeName_TextBoxQuestion = "TextBoxQuestion";
            internal const string ShapeName_CorrectIndicator = "CorrectIndicator";
            internal const string ShapeName_TextBoxOption = "TextBoxOption";
            internal const string ShapeName_TextToMatch = "TextToMatch";
            internal const string ShapeName_TextToBeMatched = "TextToBeMatched";
            internal const string ShapeName_PQPCorrectIndicator = "PQPCorrectIndicator";
            internal const string ShapeName_FeedbackTxtProperties = "FeedbackTxtProperties";
            internal const string ShapeName_LabFooter = "LabFooter";
            internal const string ShapeName_TimeLimitBankground = "TimeLimitBackground";
            internal const string ShapeName_QuizDescriptionTextBox = "QuizDescriptionTextBox";
        }

        /// <summary>
        /// Element names in the quiz XML; XML names are case-sensitive, so the casing here must
        /// match the documents.
        /// </summary>
        internal static class Elements
        {
            internal const string QuizInformation = "QuizInformation";
            internal const string QuizDescription = "QuizDescription";
            internal const string EmailFeedBack = "EmailFeedBack";
            internal const string QuizTemplate = "QuizTemplate";
            internal const string QuickResultOnEachSubmit = "QuickResultOnEachSubmit";
            internal const string ShowFinalResult = "ShowFinalResult";
            internal const string ShowReview = "ShowReview";
            internal const string AnswerOption = "AnswerOption";
        }

        internal static class Attributes
        {
            /// <summary>
            /// Attribute names. The constant identifiers differ from their values in places, for
            /// example Email_UserName is "UserName" and sendEmailFeedBack is "SendEmailFeedBack";
            /// the value is what the XML must contain.
            /// </summary>
            internal const string PassRate = "PassRate";
            internal const string AttemptCount = "AttemptCount";
            internal const string Email_UserName = "UserName";
            internal const string Email_Address = "EmailAddress";
            internal const string sendEmailFeedBack = "SendEmailFeedBack";
            internal const string sendDetailedFeedBack = "SendDetailedFeedBack";
            internal const string PqpLayout = "PqpLayout";
            internal const string Design = "Design";
            /// <summary>
            /// Both values are lower-case or camel-case, and they match only attributes written
            /// with exactly that case.
            /// </summary>
            internal const string index = "index";
            internal const string isCorrect = "isCorrect";
        }

        internal static class Template
        {
            /// <summary>
            /// A bare folder name with no path, so it must be combined with a base directory before
            /// use.
            /// </summary>
            internal const string Dir_Reference = "Templates";
        }
    }

    internal static class CancelAlertMessages
    {
        /// <summary>
        /// Text shown when a conversion stops on an error.
        /// </summary>
        internal const string ConversionAbortedOnError = "Conversion aborted.";
    }
}
