/*
 * Reads quiz data stored in PowerPoint tags on the presentation, its slides and its shapes, and
 * turns it into quiz model objects: slide and shape kinds, quiz info, settings and per-slide
 * questions with their answer options. Tag values are either "True" flags, integer codes or XML
 * strings, and the XML is parsed with XmlDocument with its resolver set to null. GetQuestion
 * numbers questions from a static counter that lasts across calls; InitConversion resets it to
 * zero, so the first question read afterwards gets index 1. CancelConversion sets a shared flag
 * that GetQuestion checks while reading options. The install folder comes from a registry key
 * built from the static ProductName.
 */
using AnimationConversion;
using ZendaVik.TelneRex.Quiz;
using ZendaVik.Log;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace ZendaVik.PowerPointToNordaVanXmlConverter.Quiz
{
    /// <summary>
    /// Every member is static, so the cancel flag and the question counter are shared by all
    /// callers in the process.
    /// </summary>
    public class QuizHandler
    {
        /// <summary>
        /// The logger is named after the declaring type, found through reflection.
        /// </summary>
        private static readonly LogHelper _log = new LogHelper(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString());

        /// <summary>
        /// Volatile, so a cancel written from another thread is seen by the option loop in
        /// GetQuestion on its next check.
        /// </summary>
        private volatile static bool _cancelFlag = false;

        /// <summary>
        /// Question counter that GetQuestion advances and stores as Question.Index. GetPqpShapeType
        /// takes a parameter with the same name that hides this field.
        /// </summary>
        private static int shapeIndex = 0;
        /// <summary>
        /// Must be set before GetProductRegKey is called; if it is null, the concatenation leaves
        /// an empty product segment in the key path.
        /// </summary>
        public static string ProductName;

        /// <summary>
        /// GetQuestion returns null at its next per-option check once this flag is set. The counter
        /// is reset here as well.
        /// </summary>
        public static void CancelConversion()
        {
            _cancelFlag = true;
            shapeIndex = 0;
        }
        /// <summary>
        /// Clears a previous cancel and restarts question numbering, so call it before reading the
        /// slides of a new conversion.
        /// </summary>
        public static void InitConversion()
        {
            _cancelFlag = false;
            shapeIndex = 0;
        }
        /// <summary>
        /// Checks the Question, Evaluation and Results tags in that order, and the first one equal
        /// to "True" decides the type. For example, a slide carrying both the Question and Results
        /// flags is a question slide. bool.ToString gives "True" and the comparison is
        /// case-sensitive, so a tag value of "true" does not match.
        /// </summary>
        public static PqpSlideType GetPqpSlideType(Microsoft.Office.Interop.PowerPoint.Presentation presentation, int slideIndex)
        {
            string slideTag = PowerPointHandler.GetSlideTagValue(presentation, slideIndex, QuizTags.Slide.Tag_Question);
            if (slideTag == true.ToString(CultureInfo.InvariantCulture))
            {
                return PqpSlideType.PqpQuestionSlide;
            }
            else
            {
                slideTag = PowerPointHandler.GetSlideTagValue(presentation, slideIndex, QuizTags.Slide.Tag_Evaluation);
                if (slideTag == true.ToString(CultureInfo.InvariantCulture))
                {
                    return PqpSlideType.PqpCorrectSlide;
                }
                else
                {
                    slideTag = PowerPointHandler.GetSlideTagValue(presentation, slideIndex, QuizTags.Slide.Tag_Results);
                    if (slideTag == true.ToString(CultureInfo.InvariantCulture))
                    {
                        return PqpSlideType.PqpFinalResultSlide;
                    }
                    else
                    {
                        // Slides without any of the flags are classified by their name alone; a
                        // name that matches none of the three cases yields None.
                        string slideName = PowerPointHandler.GetSlideName(presentation, slideIndex);
                        switch (slideName)
                        {
                            case QuizTags.Slide.SlideName_ObjectivequestionSlide:
                                return PqpSlideType.PqpStartSlide;
                            case QuizTags.Slide.SlideName_SubjectiveQuestionSlide:
                                return PqpSlideType.PqpQuestionSlide;
                            case QuizTags.Slide.SlideName_ConclusionSlide:
                                return PqpSlideType.PqpFinishSlide;
                            default:
                                return PqpSlideType.None;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The PQPType tag holds an integer code. Codes 1 to 10 map straight to the enum, 11 means
        /// the kind is taken from the shape name, and any other number gives None. For example, "3"
        /// gives enum value 3, "11" on a shape named ShapeName_LabFooter gives
        /// PqpShapeType_LabFooter, and "0" or "12" give None. A non-numeric tag makes int.Parse
        /// throw.
        /// </summary>
        public static PqpShapeType GetPqpShapeType(Microsoft.Office.Interop.PowerPoint.Presentation presentation, int slideIndex, int shapeIndex)
        {
            string text = presentation.Slides[slideIndex].Shapes[shapeIndex].Tags[QuizTags.Shape.Tag_PQPType];
            // An empty tag, which is what an unset tag returns, means the shape has no quiz role.
            if (string.IsNullOrEmpty(text) || text.Length < 1) return PqpShapeType.None;
            int shapePqpType = int.Parse(text, CultureInfo.InvariantCulture);
            if (shapePqpType <= 0 || shapePqpType >= 11)
            {
                PqpShapeType tmpType = PqpShapeType.None;
                // For code 11, a null name or a name that matches no known shape name leaves the
                // result as None.
                if (shapePqpType == 11)
                {
                    string shapeName = PowerPointHandler.GetShapeName(presentation, slideIndex, shapeIndex);
                    if (shapeName != null)
                    {
                        if (shapeName == QuizTags.Shape.ShapeName_TextBoxQuestion)
                            tmpType = PqpShapeType.PqpShapeType_QuestionTextBox;
                        else if (shapeName == QuizTags.Shape.ShapeName_CorrectIndicator)
                            tmpType = PqpShapeType.PqpShapeType_CorrectIndicator;
                        else if (shapeName == QuizTags.Shape.ShapeName_TextBoxOption)
                            tmpType = PqpShapeType.PqpShapeType_AnsTextBox;
                        else if (shapeName == QuizTags.Shape.ShapeName_TextToMatch)
                            tmpType = PqpShapeType.PqpShapeType_TextToMatch;
                        else if (shapeName == QuizTags.Shape.ShapeName_PQPCorrectIndicator)
                            tmpType = PqpShapeType.PqpShapeType_PQPCorrectIndicator;
                        else if (shapeName == QuizTags.Shape.ShapeName_FeedbackTxtProperties)
                            tmpType = PqpShapeType.PqpShapeType_FeedbackTextBox;
                        else if (shapeName == QuizTags.Shape.ShapeName_LabFooter)
                            tmpType = PqpShapeType.PqpShapeType_LabFooter;
                        else if (shapeName == QuizTags.Shape.ShapeName_TimeLimitBankground)
                            tmpType = PqpShapeType.PqpShapeType_TimeLimitBackGround;
                        else if (shapeName == QuizTags.Shape.ShapeName_TextToBeMatched)
                            tmpType = PqpShapeType.PqpShapeType_TextToBeMatched;
                    }
                }
                return tmpType;
            }
            // Enum.Parse given a numeric string returns that value even if no named member has it.
            return (PqpShapeType)Enum.Parse(typeof(PqpShapeType), shapePqpType.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Any exception from the text lookup, for example when no shape has the description name,
        /// becomes an empty string.
        /// </summary>
        public static string GetQuizDescription(Microsoft.Office.Interop.PowerPoint.Presentation presentation, int slideIndex)
        {
            try
            {
                return PowerPointHandler.GetShapeText(presentation, slideIndex, QuizTags.Shape.ShapeName_QuizDescriptionTextBox);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns null unless both XML strings are non-empty. QuizInfo is first built from the
        /// info XML, then pass rate, attempts and description are overwritten from the settings XML
        /// wherever those elements exist. Only the first element of each name is used. If the
        /// information element is present, both attributes must exist too, or the Value access
        /// throws. The pass rate is parsed with the current thread culture.
        /// </summary>
        private static QuizInfo GetQuizInfoFromStr(string quizInfoInnerXmlStr, string quizSettingsInnerXmlStr)
        {
            if (string.IsNullOrEmpty(quizInfoInnerXmlStr) || quizInfoInnerXmlStr.Length < 1 || string.IsNullOrEmpty(quizSettingsInnerXmlStr) || quizSettingsInnerXmlStr.Length < 1) return null;
            QuizInfo result = new QuizInfo(quizInfoInnerXmlStr);
            XmlDocument doc = new XmlDocument() { XmlResolver = null };
            doc.LoadXml(quizSettingsInnerXmlStr);
            // XmlNodeList's indexer returns null when nothing matched, so a missing element skips
            // its block instead of throwing.
            XmlNode quizParam = doc.GetElementsByTagName(QuizTags.Elements.QuizInformation)[0];
            if (null != quizParam)
            {
                if (null != quizParam.Attributes)
                {
                    string quizPassRate = quizParam.Attributes.GetNamedItem(QuizTags.Attributes.PassRate).Value.ToString(CultureInfo.InvariantCulture);
                    string quizAttempts = quizParam.Attributes.GetNamedItem(QuizTags.Attributes.AttemptCount).Value.ToString(CultureInfo.InvariantCulture);
                    result.PassRate = Convert.ToSingle(quizPassRate);
                    result.AttemptsCount = Convert.ToInt32(quizAttempts);
                }
            }

            XmlNode quizDescriptionNode = doc.GetElementsByTagName(QuizTags.Elements.QuizDescription)[0];
            if (null != quizDescriptionNode)
            {
                result.QuizDescription = quizDescriptionNode.InnerText;
            }
            if (_log.Logger.IsDebugEnabled) _log.Logger.Debug("quizInfo:");
            return result;
        }

        /// <summary>
        /// Both tags are read from the presentation itself; if either one is unset, the result is
        /// null.
        /// </summary>
        public static QuizInfo GetQuizInfo(Microsoft.Office.Interop.PowerPoint.Presentation presentation)
        {
            string quizInfoStr = presentation.Tags[QuizTags.Presentation.Tag_QuizInfo];
            string quizSettingsStr = presentation.Tags[QuizTags.Presentation.Tag_QuizSettings];
            return GetQuizInfoFromStr(quizInfoStr, quizSettingsStr);
        }

        /// <summary>
        /// Builds Settings from the settings XML. Each section is optional, but a section that is
        /// present must carry every attribute it reads, or a null Value access throws.
        /// Convert.ToBoolean accepts "True" or "False" in any letter case and throws on other text.
        /// </summary>
        private static Settings GetSettingsFromSttr(string quizSettingsInnerXmlStr)
        {
            if (string.IsNullOrEmpty(quizSettingsInnerXmlStr) || quizSettingsInnerXmlStr.Length < 1) return null;
            Settings result = new Settings();
            XmlDocument doc = new XmlDocument() { XmlResolver = null };
            doc.LoadXml(quizSettingsInnerXmlStr);

            XmlNode emailFeedBack = doc.GetElementsByTagName(QuizTags.Elements.EmailFeedBack)[0];

            if (null != emailFeedBack)
            {
                if (null != emailFeedBack.Attributes)
                {
                    result.FeedBack.SendToUserName = emailFeedBack.Attributes.GetNamedItem(QuizTags.Attributes.Email_UserName).Value.ToString(CultureInfo.InvariantCulture);
                    result.FeedBack.SendToEmailAddress = emailFeedBack.Attributes.GetNamedItem(QuizTags.Attributes.Email_Address).Value.ToString(CultureInfo.InvariantCulture);
                    string emailFeedBackValue = emailFeedBack.Attributes.GetNamedItem(QuizTags.Attributes.sendEmailFeedBack).Value.ToString(CultureInfo.InvariantCulture);
                    string detailedFeedBack = emailFeedBack.Attributes.GetNamedItem(QuizTags.Attributes.sendDetailedFeedBack).Value.ToString(CultureInfo.InvariantCulture);
                    result.FeedBack.EmailFeedBack = Convert.ToBoolean(emailFeedBackValue);
                    result.FeedBack.DetailedFeedBack = Convert.ToBoolean(detailedFeedBack);
                }
            }

            XmlNode template = doc.GetElementsByTagName(QuizTags.Elements.QuizTemplate)[0];
            if (null != template)
            {
                if (null != template.Attributes)
                {
                    // Only the file name of the stored layout path is kept, and it is placed under
                    // the reference directory of the install folder. For example, a stored
                    // "C:\old\layout.xml" becomes install folder + Dir_Reference + "layout.xml".
                    // If the install folder lookup returns null, Path.Combine throws. Design is
                    // set only on this path.
                    string tempPqpLayoutFileName = Path.GetFileName(template.Attributes.GetNamedItem(QuizTags.Attributes.PqpLayout).Value.ToString(CultureInfo.InvariantCulture));
                    if (tempPqpLayoutFileName != null)
                    {
                        string layoutDir = Path.Combine(GetProductInstallFolderPath(), QuizTags.Template.Dir_Reference);
                        result.Template.PqpLayout = Path.Combine(layoutDir, tempPqpLayoutFileName);
                        result.Template.Design = template.Attributes.GetNamedItem(QuizTags.Attributes.Design).Value.ToString(CultureInfo.InvariantCulture);
                    }
                }
            }

            // These three flags are optional elements whose inner text is parsed as a boolean; an
            // absent element leaves the value Settings already has.
            XmlNode quickResultOnEachSubmitNode = doc.GetElementsByTagName(QuizTags.Elements.QuickResultOnEachSubmit)[0];
            if (quickResultOnEachSubmitNode != null)
            {
                result.QuickResultOnEachSubmit = Convert.ToBoolean(quickResultOnEachSubmitNode.InnerText);
            }

            XmlNode isResultConfigurable = doc.GetElementsByTagName(QuizTags.Elements.ShowFinalResult)[0];
            if (null != isResultConfigurable)
            {
                result.ShowFinalResult = Convert.ToBoolean(isResultConfigurable.InnerText);
            }

            XmlNode showReviewNode = doc.GetElementsByTagName(QuizTags.Elements.ShowReview)[0];
            if (null != showReviewNode)
            {
                result.ShowReview = Convert.ToBoolean(showReviewNode.InnerText);
            }
            return result;
        }

        /// <summary>
        /// Reads the settings stored on the presentation as a whole.
        /// </summary>
        public static Settings GetSettings(Microsoft.Office.Interop.PowerPoint.Presentation presentation)
        {
            string quizSettingsStr = presentation.Tags[QuizTags.Presentation.Tag_QuizSettings];
            return GetSettingsFromSttr(quizSettingsStr);

        }

        /// <summary>
        /// Uses the same tag name on a single slide, so a slide's own settings are read; a slide
        /// without the tag yields null.
        /// </summary>
        public static Settings GetSettings(Microsoft.Office.Interop.PowerPoint.Presentation presentation, int slideIndex)
        {
            string quizSettingsStr = presentation.Slides[slideIndex].Tags[QuizTags.Presentation.Tag_QuizSettings];
            return GetSettingsFromSttr(quizSettingsStr);
        }

        /// <summary>
        /// Settings and CurrentQuestion come from the slide, so both may be null for a slide that
        /// is not a question. Calling this on a question slide advances the shared question
        /// counter.
        /// </summary>
        public static QuizDetails GetQuizDetails(Microsoft.Office.Interop.PowerPoint.Presentation presentation, int slideIndex, QuizInfo quizInfo)
        {
            QuizDetails quizDetails = new QuizDetails
            {
                QuizInfo = quizInfo,
                Settings = GetSettings(presentation, slideIndex),
                CurrentQuestion = GetQuestion(presentation, slideIndex)
            };
            return quizDetails;
        }

        /// <summary>
        /// Returns null unless the slide's Question tag is exactly "True". Otherwise it reads the
        /// type, score and options XML from slide tags and builds one option per AnswerOption
        /// element, in XML order. The type tag goes through Enum.Parse, which accepts a member name
        /// or a number. The score is parsed with the current culture.
        /// </summary>
        public static Question GetQuestion(Microsoft.Office.Interop.PowerPoint.Presentation presentation, int slideIndex)
        {
            string isQuestion = presentation.Slides[slideIndex].Tags[QuizTags.Slide.Tag_Question];
            if (string.IsNullOrEmpty(isQuestion) || isQuestion != true.ToString(CultureInfo.InvariantCulture))
            {
                return null;
            }
            // The counter moves before any parsing, so a later exception or a cancel still uses up
            // that index. For example, the third question slide read after InitConversion gets
            // Index 3.
            shapeIndex++;
            string questionType = presentation.Slides[slideIndex].Tags[QuizTags.Slide.Tag_QuestionType];
            string questionScore = presentation.Slides[slideIndex].Tags[QuizTags.Slide.Tag_QuestionScore];
            string innerXml = presentation.Slides[slideIndex].Tags[QuizTags.Slide.Tag_AnsweroptionsXml];

            Question result = new Question();
            PqpQuestionType type = (PqpQuestionType)Enum.Parse(typeof(PqpQuestionType), questionType);
            result.Score = Convert.ToSingle(questionScore);
            result.Type = type;
            result.Index = shapeIndex;
            try
            {
                result.Text = PowerPointHandler.GetShapeText(presentation, slideIndex, QuizTags.Shape.ShapeName_TextBoxQuestion);
            }
            catch (Exception)
            {
                result.Text = string.Empty;
            }
            List<SequenceOption> sequenceOptions = new List<SequenceOption>();
            List<MatchingOption> matchingOptions = new List<MatchingOption>();
            XmlDocument xmlDocument = new XmlDocument() { XmlResolver = null };
            xmlDocument.LoadXml(innerXml);
            XmlNodeList nodeList = xmlDocument.GetElementsByTagName(QuizTags.Elements.AnswerOption);
            // i is the option's position in the XML. Sequence and matching options store it as
            // CorrectIndex, the position the answer should end up in.
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlNode xmlOption = nodeList[i];
                if (xmlOption.Attributes != null)
                {
                    // Cancel is checked once per option, and the partly built question is dropped.
                    if (_cancelFlag)
                    {
                        _log.Logger.Info(CancelAlertMessages.ConversionAbortedOnError);
                        return null;
                    }

                    if (_log.Logger.IsDebugEnabled) _log.Logger.Debug("GetQuestion:QuestionIndex:" + i);

                    // Objective options find their indicator shape by a tag made of the enum
                    // member name, the option index and the correctness text. For example, index
                    // "2" marked correct gives "PqpShapeType_CorrectIndicator2True".
                    if (type == PqpQuestionType.MultipleChoice || type == PqpQuestionType.MultipleResponse || type == PqpQuestionType.TrueFalse)
                    {
                        ObjectiveTypeOption option = new ObjectiveTypeOption();
                        string matchingOptionIndex = xmlOption.Attributes.GetNamedItem(QuizTags.Attributes.index).Value.ToString(CultureInfo.InvariantCulture);
                        bool isCorrect = Convert.ToBoolean(xmlOption.Attributes.GetNamedItem(QuizTags.Attributes.isCorrect).Value.ToString(CultureInfo.InvariantCulture));
#pragma warning disable RCS1155 // Use StringComparison when comparing strings.
                        string shapeTag = string.Concat(PqpShapeType.PqpShapeType_CorrectIndicator.ToString(),
                            matchingOptionIndex,
                            isCorrect.ToString(CultureInfo.InvariantCulture));
                        option.Value = isCorrect ? PqpAnsOption.Correct : PqpAnsOption.Wrong;
                        option.ShapeId = PowerPointHandler.GetShapeId(presentation, slideIndex, shapeTag);
#pragma warning restore RCS1155 // Use StringComparison when comparing strings.

                        // The answer text is read from the option text box inside the group that
                        // has that tag.
                        option.AnswerText = PowerPointHandler.GetInnerShapeTextFromGroupItem(presentation, slideIndex,
                            shapeTag,
                            QuizTags.Shape.ShapeName_TextBoxOption);

                        result.AnserOptions.Add(option);
                    }
                    else if (type == PqpQuestionType.Sequence ||
                             type == PqpQuestionType.Matching)
                    {
                        // Left and right shapes are found by their base names plus the option
                        // index, so index "1" looks up ShapeName_TextBoxOption + "1" and
                        // ShapeName_TextToMatch + "1".
                        string matchingOptionIndex = xmlOption.Attributes.GetNamedItem(QuizTags.Attributes.index).Value.ToString(CultureInfo.InvariantCulture);
#pragma warning disable RCS1155 // Use StringComparison when comparing strings.
                        string leftShapeTag = QuizTags.Shape.ShapeName_TextBoxOption + matchingOptionIndex;
#pragma warning restore RCS1155 // Use StringComparison when comparing strings.
                        string leftShapeId = PowerPointHandler.GetShapeId(presentation, slideIndex, leftShapeTag);
#pragma warning disable RCS1155 // Use StringComparison when comparing strings.
                        string rightShapeTag = QuizTags.Shape.ShapeName_TextToMatch + matchingOptionIndex;
#pragma warning restore RCS1155 // Use StringComparison when comparing strings.
                        string rightShapeId = PowerPointHandler.GetShapeId(presentation, slideIndex, rightShapeTag);
                        if (type == PqpQuestionType.Sequence)
                        {
                            // A sequence option is built only from the right-hand shape: its id,
                            // its text and its top position.
                            SequenceOption option = new SequenceOption { CorrectIndex = i };
                            option.ShapeId = rightShapeId;
                            option.AnswerText = PowerPointHandler.GetShapeText(presentation, slideIndex, rightShapeTag);
                            option.ShapeTop = PowerPointHandler.GetShapeTop(presentation, slideIndex, rightShapeTag);
                            sequenceOptions.Add(option);
                            result.AnserOptions.Add(option);
                        }
                        if (type == PqpQuestionType.Matching)
                        {
                            // A matching option uses the left shape as its own id and text, and
                            // keeps the right shape as its pair. Its vertical position comes from
                            // the right shape.
                            MatchingOption option = new MatchingOption { CorrectIndex = i };
                            option.ShapeId = leftShapeId;
                            option.AnswerText = PowerPointHandler.GetShapeText(presentation, slideIndex, leftShapeTag);
                            option.RightShapeId = rightShapeId;
                            option.RightShapeAnswerText = PowerPointHandler.GetShapeText(presentation, slideIndex, rightShapeTag);
                            option.ShapeTop = PowerPointHandler.GetShapeTop(presentation, slideIndex, rightShapeTag);
                            matchingOptions.Add(option);
                            result.AnserOptions.Add(option);
                        }
                    }
                }
            }

            // Sorting by top position makes CurrentIndex the on-slide order counted from the top,
            // while CorrectIndex keeps the XML order. For example, XML options A (top 300), B (top
            // 100) and C (top 200) get CorrectIndex 0, 1, 2 and CurrentIndex 2, 0, 1. Only the
            // local list is reordered, so AnserOptions stays in XML order. Options with equal tops
            // have no guaranteed relative order.
            if (type == PqpQuestionType.Sequence)
            {
                sequenceOptions.Sort((option, option1) => option.ShapeTop.CompareTo(option1.ShapeTop));
                int idx = 0;
                while (idx < sequenceOptions.Count)
                {
                    sequenceOptions[idx].CurrentIndex = idx;
                    idx++;
                }
            }
            // The same positional numbering is applied to matching options.
            if (type == PqpQuestionType.Matching)
            {
                matchingOptions.Sort((option, option1) => option.ShapeTop.CompareTo(option1.ShapeTop));
                int idx = 0;
                while (idx < matchingOptions.Count)
                {
                    matchingOptions[idx].CurrentIndex = idx;
                    idx++;
                }
            }
            if (_log.Logger.IsDebugEnabled) _log.Logger.Debug("GetQuestionReturn:AnsOptionCount:");
            return result;
        }

        /// <summary>
        /// IntPtr.Size is 4 in a 32-bit process. A 64-bit process reads the Wow6432Node branch of
        /// HKLM instead. For example, ProductName "X" gives "SOFTWARE\X\" or
        /// "SOFTWARE\Wow6432Node\X\".
        /// </summary>
        public static string GetProductRegKey()
        {
            if (IntPtr.Size == 4)
            {
                return @"SOFTWARE\" + ProductName + @"\";
            }

            return @"SOFTWARE\Wow6432Node\" + ProductName + @"\";
        }

        /// <summary>
        /// Reads the ProdInstallPath value under HKLM. It returns null when the key or the value is
        /// missing, and also on any exception such as denied access. Callers that pass the result
        /// to Path.Combine will throw on null.
        /// </summary>
        public static string GetProductInstallFolderPath()
        {
            try
            {
                string prodPath = GetProductRegKey();
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(prodPath))
                {
                    if (null != key)
                    {
                        object prodInstallPathValue = key.GetValue("ProdInstallPath");
                        string result = null != prodInstallPathValue ? prodInstallPathValue.ToString() : null;
                        key.Close();
                        return result;
                    }
                }
            }
            catch
            {
                return null;
            }
            return null;
        }


    }
}
