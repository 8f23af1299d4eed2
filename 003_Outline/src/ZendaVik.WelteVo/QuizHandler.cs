/*
 * Builds short comma-separated descriptor strings for quiz slides, for use in LMS output. A
 * question slide gives "q:[type,index,[shape ids],submit id]," and a final-result slide gives
 * "q:[0,[id,...]]," listing nine named result shapes. Any other slide type gives an empty string.
 * Shapes are found by matching the name of their PqpShapeType to a fixed string in GetNodeByName.
 * A missing shape or an unknown question type makes the method return "" rather than throw, and
 * all logging runs only when debug logging is enabled.
 */
using System.Collections.Generic;
using ZendaVik.Log;
using ZendaVik.TelneRex;
using Quiz = ZendaVik.TelneRex.Quiz;
using System.Reflection;

namespace ZendaVik.WelteVo
{
    class QuizHandler
    {
        /// <summary>
        /// One logger is shared by all instances and is named after the declaring type, found
        /// through reflection.
        /// </summary>
        private static readonly LogHelper LogHelper = new LogHelper(MethodBase.GetCurrentMethod().DeclaringType.ToString());

        #region Fetch Quiz Info for LMS Server
        /// <summary>
        /// Retrieve formatted quiz information of a slide.
        /// </summary>
        /// <returns>Return quiz information followed by a "|" separator, or an empty string.</returns>
        public string GetFormatedQuizInfoString(Slide slide)
        {
            string strInfo = GetQuizInfoString(slide);
            // An empty result is returned bare, so joining results across slides adds a "|" only
            // after question slides.
            if (strInfo == "")
            {
                return strInfo;
            }

            return strInfo + "|";
        }

        /// <summary>
        /// Returns data string in short form of a slide of type QUESTION, assoicated with some quiz question.
        /// </summary>
        private string GetQuizInfoString(Slide slide)
        {
            if (LogHelper.Logger.IsDebugEnabled)
                LogHelper.Logger.Info("START");

            // Final-result slides also end here; only StringFromQuestionTag handles them.
            if (slide.PqpSlideType != Quiz.PqpSlideType.PqpQuestionSlide)
            {
                if (LogHelper.Logger.IsDebugEnabled)
                    LogHelper.Logger.Info("END. Returns because of PqpSlideType:" + slide.PqpSlideType);
                return "";
            }

            Quiz.QuizDetails quiz = slide.QuizDetails;
            Quiz.Question question = quiz.CurrentQuestion;
            if (LogHelper.Logger.IsDebugEnabled)
                LogHelper.Logger.Info("END returns: " + question.DataStringInShortForm);
            return question.DataStringInShortForm;
        }

        /// <summary>
        /// Returns string for Question tag data. Returns empty string in case of parsing error.
        /// </summary>
        public string StringFromQuestionTag(Slide slide)
        {
            if (LogHelper.Logger.IsDebugEnabled)
                LogHelper.Logger.Info("START");

            // For example, a multiple-choice question at index 3 with option shapes 11, 12 and 13
            // and a submit shape 20 yields "q:[2,3,[11,12,13],20],".
            if (slide.PqpSlideType == Quiz.PqpSlideType.PqpQuestionSlide)
            {
                string data = DataFromQuestionTag(slide);
                if (data != "")
                {
                    if (LogHelper.Logger.IsDebugEnabled)
                        LogHelper.Logger.Info("END. Process Successful. DataFromQuestionTag() returns: " + data);
                    return "q:[" + data + "],";
                }
                else
                {
                    if (LogHelper.Logger.IsDebugEnabled)
                        LogHelper.Logger.Info("END. Returns because of empty string returned from DataFromQuestionTag()");
                    return "";
                }
            }

            else if (slide.PqpSlideType == Quiz.PqpSlideType.PqpFinalResultSlide)
            {
                if (LogHelper.Logger.IsDebugEnabled)
                    LogHelper.Logger.Info("Got PqpFinalResultSlide");
                // The result-slide string already carries its own "q:[" wrapper and trailing
                // comma, or is "" if any result shape is missing, so it is passed through
                // unchanged.
                string data = DataFromShowResultSlide(slide);
                if (LogHelper.Logger.IsDebugEnabled)
                    LogHelper.Logger.Info("DataFromShowResultSlide. Returns: " + data);
                return data;
            }

            if (LogHelper.Logger.IsDebugEnabled)
                LogHelper.Logger.Info("END. Returns because of PqpSlideType:" + slide.PqpSlideType);
            return "";
        } 

        /// <summary>
        /// Builds "type,index,[option ids],submit id" without the outer "q:[...]," wrapper, and
        /// returns "" whenever a part cannot be produced.
        /// </summary>
        private string DataFromQuestionTag(Slide slide)
        {
            string data = "";
            Quiz.QuizDetails quiz = slide.QuizDetails;
            Quiz.Question question = (Quiz.Question)quiz.CurrentQuestion;

            // The numeric codes 1 to 5 identify the question type in the output, and 0 is used by
            // DataFromShowResultSlide for the result slide. An unhandled type drops the whole
            // descriptor.
            switch (question.Type)
            {
                case Quiz.PqpQuestionType.TrueFalse:
                    data += "1";
                    break;
                case Quiz.PqpQuestionType.MultipleChoice:
                    data += "2";
                    break;
                case Quiz.PqpQuestionType.FillInTheBlank:
                    data += "3";
                    break;
                case Quiz.PqpQuestionType.MultipleResponse:
                    data += "4";
                    break;
                case Quiz.PqpQuestionType.Matching:
                    data += "5";
                    break;
                default:
                    if (LogHelper.Logger.IsDebugEnabled)
                        LogHelper.Logger.Error("currentQuestion.Type: " + question.Type);
                    return "";
            }

            data += "," + question.Index;
            data += "," + GetShapeIdFromQusetionTag(quiz);

            // The submit shape is found by its shape type "AnswerSubmit". Without it, the partly
            // built data is discarded and "" is returned.
            Shape submitButton = GetNodeByName(slide, "AnswerSubmit");
            if (submitButton != null)
            {
                data += "," + submitButton.Id;
            }
            else
            {
                if (LogHelper.Logger.IsDebugEnabled)
                    LogHelper.Logger.Error("submitButton not found");
                return "";
            }

            return data;
        }

        /// <summary>
        /// For non-matching questions this lists each option's ShapeId in order, so 11, 12, 13
        /// gives "[11,12,13]". For matching questions the right-hand ids come first, followed by a
        /// nested list of the option ids. RightShapeIds 21, 22 and ShapeIds 11, 12 trace as
        /// "21,22," then "21,22,[11,12" and finally "[21,22,[11,12]]". With no options the result
        /// is "[]", or "[[]]" for a matching question.
        /// </summary>
        private string GetShapeIdFromQusetionTag(Quiz.QuizDetails quiz)
        {
            string qTag = "";
            Quiz.Question question = quiz.CurrentQuestion;
            List<Quiz.Option> opts = question.AnserOptions;

            if (question.Type == Quiz.PqpQuestionType.Matching)
            {
                for (int i = 0; i < opts.Count; i++)
                {
                    // Every option of a matching question must be a MatchingOption, or this cast
                    // throws InvalidCastException.
                    Quiz.MatchingOption option = (Quiz.MatchingOption)opts[i];
                    qTag += option.RightShapeId + ",";
                }

                if (question.Type == Quiz.PqpQuestionType.Matching)
                {
                    qTag += "[";
                    for (int i = 0; i < opts.Count; i++)
                    {
                        qTag += opts[i].ShapeId + ",";
                    }

                    // Strips the comma after the last id so the inner list closes as "[11,12]" and
                    // not "[11,12,]".
                    qTag = qTag.TrimEnd(',');
                    qTag += "]";
                }
            }
            else
            {
                for (int i = 0; i < opts.Count; i++)
                {
                    qTag += opts[i].ShapeId + ",";
                }
            }

            return "[" + qTag.TrimEnd(',') + "]";
        } 

        #region Data string from  Final Result PowerPoint Slide
        /// <summary>
        /// Collects the ids of nine result shapes in a fixed order, and each id is followed by a
        /// comma. Each shape is identified in the output only by its position, so reordering these
        /// blocks changes the meaning of the string. If any shape is absent, "" is returned and the
        /// ids already gathered are dropped.
        /// </summary>
        private string DataFromShowResultSlide(Slide slide)
        {
            string data = ""; ;
            Shape node = new Shape();

            node = GetNodeByName(slide, "PqpTotalQuestions");
            if (node == null)
            {
                if (LogHelper.Logger.IsDebugEnabled)
                    LogHelper.Logger.Error("No shape found with name PqpTotalQuestions");
                return "";
            }
            data += node.Id + ",";

            node = GetNodeByName(slide, "PqpTotalScore");
            if (node == null)
            {
                if (LogHelper.Logger.IsDebugEnabled)
                    LogHelper.Logger.Error("No shape found with name PqpTotalScore");
                return "";
            }
            data += node.Id + ",";


            node = GetNodeByName(slide, "PqpPassRate");
            if (node == null)
            {
                if (LogHelper.Logger.IsDebugEnabled)
                    LogHelper.Logger.Error("No shape found with name PqpPassRate");
                return "";
            }
            data += node.Id + ",";



            node = GetNodeByName(slide, "PqpQuestionsAttended");
            if (node == null)
            {
                if (LogHelper.Logger.IsDebugEnabled)
                    LogHelper.Logger.Error("No shape found with name PqpQuestionsAttended");
                return "";
            }
            data += node.Id + ",";


            node = GetNodeByName(slide, "PqpCorrectAnswers");
            if (node == null)
            {
                if (LogHelper.Logger.IsDebugEnabled)
                    LogHelper.Logger.Error("No shape found with name PqpCorrectAnswers");
                return "";
            }
            data += node.Id + ",";


            // The lookup compares against the enum member's name exactly, so this string must
            // match PqpShapeType's spelling character for character.
            node = GetNodeByName(slide, "PqpWronAnswers");
            if (node == null)
            {
                if (LogHelper.Logger.IsDebugEnabled)
                    LogHelper.Logger.Error("No shape found with name PqpWronAnswers");
                return "";
            }
            data += node.Id + ",";

            node = GetNodeByName(slide, "PqpYourScore");
            if (node == null)
            {
                if (LogHelper.Logger.IsDebugEnabled)
                    LogHelper.Logger.Error("No shape found with name PqpYourScore");
                return "";
            }
            data += node.Id + ",";


            node = GetNodeByName(slide, "PqpPassedMsg");
            if (node == null)
            {
                if (LogHelper.Logger.IsDebugEnabled)
                    LogHelper.Logger.Error("No shape found with name PqpPassedMsg");
                return "";
            }
            data += node.Id + ",";

            node = GetNodeByName(slide, "PqpFailedMsg");
            if (node == null)
            {
                if (LogHelper.Logger.IsDebugEnabled)
                    LogHelper.Logger.Error("No shape found with name PqpFailedMsg");
                return "";
            }
            data += node.Id + ",";


            // Unlike the question string, the trailing comma stays inside the brackets. Ids 5 to
            // 13 give "q:[0,[5,6,7,8,9,10,11,12,13,]],".
            return "q:[0,[" + data + "]],";
        }
        #endregion

        #region Support Functions for creation of data string for Final Result PowerPoint Slide
        /// <summary>
        /// Scans the slide's shapes in order and returns the first whose PqpShapeType name equals
        /// strName, using case-sensitive ordinal string equality. If several shapes share a type,
        /// the first one wins, and null means no match.
        /// </summary>
        private Shape GetNodeByName(Slide slide, string strName)
        {
            Shapes lstNode = slide.Shapes;
            for (int i = 0; i < lstNode.Count; i++)
            {
                if (strName == lstNode[i].PqpShapeType.ToString())
                    return lstNode[i];
            }

            return null;
        } 
        #endregion

        #endregion
    }
}
