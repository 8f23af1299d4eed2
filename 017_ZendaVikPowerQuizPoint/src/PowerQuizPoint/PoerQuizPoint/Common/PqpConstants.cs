/*
 * Holds the fixed strings the quiz code shares: names of shapes and slides in the layout
 * presentation, tag names, temp-folder and file names, extensions, and per-type question slide
 * names. GetQuestionSlideName is the only logic, and it maps a question type to one of those slide
 * name constants.
 */
using PqpQuestionType = ZendaVik.TelneRex.Quiz.PqpQuestionType;
using ZendaVik.PowerQuizPoint.ImportExportUtility;

namespace ZendaVik.PowerQuizPoint.Common
{
    public class PqpConstants
    {
        #region Pqp Shape Names For Laout Slide

        /// <summary>
        /// Shape names looked up in the layout slides; code that finds shapes by name must use
        /// these exact strings, spelling included, or the match fails.
        /// </summary>
        public const  string ShapeStart = "Start";
        public const  string ShapeQuizDescription = "Description";
        public const  string ShapeReview = "Review";

        public const  string ShapeQuestion = "Question";
        public const  string ShapeHeader = "Header";
        public const  string ShapeMessage = "Message";
        public const  string ShapeNext = "Next";
        public const  string ShapeBack = "Back";
        public const  string ShapeIndex = "QuestionIndex";
        public const  string ShapeAnswerPane = "AnswerPane";
        public const  string ShapeWrongMsgPane = "WrongMsgPane";
        public const  string ShapeCorrectMsgPane = "CorrectMsgPane";
        public const  string ShapeResultPane = "ResultPane";
        public const  string ShapeSubmitButton = "SubmitButton";
        public const  string ShapeAnsGroupChecked = "AnsGroupTrue";
        public const  string ShapeAnsGroupUnChecked = "AnsGroupFalse";
        public const  string ShapeAnsGroup = "AnsGroup";
        public const  string ShapeAnsGroupLeft = "AnsGroupLeft";
        public const  string ShapeAnsGroupRight = "AnsGroupRight";
        public const  string ShapeAnsText = "AnsText";

        public const  string ShapeRadioButtonChecked = "RadioButtonChecked";
        public const  string ShapeRadioButtonUnChecked = "RadioButtonUnChecked";
        public const  string ShapeCheckBoxChecked = "CheckBoxChecked";
        public const  string ShapeCheckBoxUnChecked = "CheckBoxUnChecked";

        public const  string ShapeFinishedMessage = "FinishedMessage";
        public const  string ShapePassedMessage = "PassedMessage";
        public const  string ShapeFailedMessage = "FailedMessage";
        public const  string ShapeTotalQuestions = "TotalQuestions";
        public const  string ShapeTotalScore = "TotalScore";
        public const  string ShapePassRate = "PassRate";
        public const  string ShapeQuestionsAttended = "QuestionsAttended";
        public const  string ShapeCorrectAnswers = "CorrectAnswers";
        public const  string ShapeWrongAnswers = "WrongAnswers";
        public const  string ShapeYourScrore = "YourScrore";

        #endregion

        #region  Pqp Slide Names For Laout Slide
        /// <summary>
        /// Short names for the question, correct-feedback and wrong-feedback layout slides.
        /// </summary>
        public const string SlideQuestion = "QSlide";
        public const string SlideCorrect = "CSlide";
        public const string SlideWrong = "WSlide";
        #endregion

        #region Pqp Xml Tag Names
        /// <summary>
        /// Tag names, each starting with PQP_ except the four answer-shape coordinate tags below.
        /// </summary>
        public const  string TagPqp = "PQP_PRESENTATION";

      
        public const  string TagQuestionType = "PQP_QUESTIONTYPE";
        public const  string TagQuestionSlide = "PQP_QUESTIONSLIDE";
        public const  string TagPqpSlide = "PQP_SLIDE";
        public const  string TagQuestionId = "PQP_QUESTION_ID";
        public const  string TagCorrectSlide = "PQP_CORRECTSLIDE";
        public const  string TagWrongSlide = "PQP_WRONGSLIDE";
        public const  string TagQuestionScore = "PQP_QUESTIONSCORE";
      
        public const  string TagSettings = "PQP_SETTINGS";
        public const  string TagAnswers = "PQP_ANSWERS";

        public const  string TagAnsGroup = "PQP_ANSGROUP";

        public const  string TagPqpStaticScript = "PQP_STATIC_SCRIPT";
        public const  string TagPqpDynamicScript = "PQP_DYNAMIC_SCRIPT";

        public const  string TagShapeType= "PQP_SHAPE_TYPE";
        public const string TagQuizInfo = "PQP_QUIZINFO_XML";

        /// <summary>
        /// Tag names for the starting coordinates of the left and right answer shapes. The
        /// right-side names contain a double underscore, so lookups should go through these
        /// constants rather than retyped strings.
        /// </summary>
        public const  string TagInitialLeftAnswerShpTop = "LEFT_ANSWER_SHAPE_TOP";
        public const  string TagInitialLeftAnswerShpLeft = "LEFT_ANSWER_SHAPE_LEFT";
        public const  string TagInitialRightAnswerShpTop = "RIGHT__ANSWER_SHAPE_TOP";
        public const  string TagInitialRightAnswerShpLeft = "RIGHT__ANSWER_SHAPE_LEFT";

        #endregion

        /// <summary>
        /// Name of the working folder, which PqpGneralFunctions appends directly to
        /// Path.GetTempPath() when it creates and deletes the temp layout copy.
        /// </summary>
        public const  string PqpTempFolder = "solvanex.pqp.temp";
        public const  string PqpStatusXmlName = "PQP_Status.XML";

        /// <summary>
        /// Extensions are upper case with a leading dot; ExtensionPpt names the copy that
        /// CreatePQPLayOutAtTemp writes into the temp folder.
        /// </summary>
        public const string ExtensionPpt = ".PPT";
        public const string ExtensionPptx = ".PPTX";
        public const string ExtensionXml = ".XML";
        public const string ExtensionPot = ".POT";

        /// <summary>
        /// XmlNodeNameAtPres and XmlNodeNameAtQuestionSlide hold the same value, so the same node
        /// name is used at presentation level and at question-slide level.
        /// </summary>
        public const string XmlNodeNameAtPres = "QuestionStatusXMLNode";
        public const string XmlNodeArrayNameAtPress = "QuestionStatusXMLNodeArry";
        public const string XmlNodeNameAtQuestionSlide = "QuestionStatusXMLNode";

        public const string WrongSlideName = "SlideWrong";
        public const string CorrectSlideName = "SlideCorrect";
        public const string StartSlideName = "SlideStart";
        public const string FinishSlideName = "SlideFinish";
        public const string FinalResultSlideName = "SlideFinalResult";

        /// <summary>
        /// Per-type question slide names, returned by GetQuestionSlideName.
        /// </summary>
        public const string QuestionTrueOrFalse = "QTrueOrFalse";
        public const string QuestionMultipleChoice = "QMultipleChoice";
        public const string QuestionMultipleResp = "QMultipleResp";
        public const string QuestionMatching = "QMatching";
        public const string QuestionSequence = "QSequence";
        /// <summary>
        /// Default layout and design file names; the layout is a .dat file, the kind of file that
        /// CreatePQPLayOutAtTemp turns into a .PPT copy.
        /// </summary>
        public const string DefaultPqpLayout = "General.dat";
        public const string DefaultDesign = "General.pot";

        public const string QuizTplListFor2003 = "TplListFor2003.xml";


        /// <summary>
        /// PqPSlideInfoTagName is the tag key, and the five constants after it are its values, one
        /// for each slide role.
        /// </summary>
        public const string PqPSlideInfoTagName = "PQP_SLIDE_INFO";
        public const string PqpSlideInfoTagValueQuestion = "PQP_QuestionSlide";
        public const string PqpSlideInfoTagValueWrong = "PQP_WrongSlide";
        public const string PqpSlideInfoTagValueCorrect = "PQP_CorrectSlide";
        public const string PqpSlideInfoTagValueBegin = "PQP_BeginSlide";
        public const string PqpSlideInfoTagValueScore = "PQP_ScoreSlide";

        public const string PqpScoreMovieName = "PQPScoreMovie.swf";
        public const string PqpScoreMovieXmlName = "PQPScoreMovie.xml";

        /// <summary>
        /// Shape names of the value fields for question count, score per question, correct count,
        /// wrong count and total score.
        /// </summary>
        public const string PqpQuestionsCountValShapeName = "ValQuestions";
        public const string PqpScorePerQuestionValShapeName = "ValPerQuestion";
        public const string PqpCorrectAnswerCountValShapeName = "ValCorrect";
        public const string PqpWrongAnswerCountValShapeName = "ValWrong";
        public const string PqpTotalScoreValShapeName = "ValScore";

        /// <summary>
        /// Maps each of the five question types to its slide name constant, so Matching gives
        /// "QMatching". Any other value returns null, so callers must check the result before using
        /// it.
        /// </summary>
        public static string GetQuestionSlideName(PqpQuestionType qType)
        {
            switch (qType)
            {
                case PqpQuestionType.TrueFalse:
                    return PqpConstants.QuestionTrueOrFalse;

                case PqpQuestionType.MultipleChoice:
                    return PqpConstants.QuestionMultipleChoice;

                case PqpQuestionType.MultipleResponse:
                    return PqpConstants.QuestionMultipleResp;

                case PqpQuestionType.Matching:
                    return PqpConstants.QuestionMatching;

                case PqpQuestionType.Sequence:
                    return PqpConstants.QuestionSequence;

                default:
                    return null;
            }
        }
    }
}
