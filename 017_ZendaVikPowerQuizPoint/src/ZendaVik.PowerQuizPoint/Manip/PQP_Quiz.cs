/*
 * PQP_Quiz keeps one _PQP_Quiz object holding the quiz settings and questions, and moves it
 * between XML files and PowerPoint presentations through static PQP_Presentation calls. Writing a
 * presentation runs CreateOrUpdatePQPPresentation on a new thread. That method raises a start
 * event, builds the start slide, then the question slides in thread-pool batches of up to 50, then
 * the end slide, saves, and raises an end event. Loading from a presentation runs on the caller's
 * thread and forwards each loaded question through OnQuestionLoaded. While either runs,
 * PQP_Presentation's static per-question event is relayed to this instance's events. Export and
 * Import map questions to and from the ImportExportUtility XML model.
 */
using System;
using System.Threading;
using System.IO;

namespace ZendaVik.PowerQuizPoint.Manip
{
    public class PQP_Quiz
    {
        #region Define delegates and events
        /// <summary>
        /// Conversion event signatures: one call per converted question id, a start call with the
        /// question count, and an end call.
        /// </summary>
        public delegate void ConversionHandler(string iQuestionId);
        public delegate void ConversionStartHandler(int iTotalQuestions);
        public delegate void ConversionEndHandler();

        /// <summary>
        /// Load event signatures; LoadFromPresentation always passes 0 to the start handler.
        /// </summary>
        public delegate void LoadHandler(PQP_QuizQuestion question);
        public delegate void LoadStartHandler(int iTotalQuestions);
        public delegate void LoadEndHandler();

        /// <summary>
        /// Raised from CreateOrUpdatePQPPresentation, so the start and end handlers run on the
        /// background thread that method is started on, not on the caller's thread.
        /// </summary>
        public event ConversionHandler OnQuestionConverted;
        public event ConversionStartHandler OnQuestionConversionStart;
        public event ConversionEndHandler OnQuestionConversionEnd;

        public event LoadHandler OnQuestionLoaded;
        public event LoadStartHandler OnQuestionLoadStart;
        public event LoadEndHandler OnQuestionLoadEnd;
        #endregion

        #region Event Handlers

        /// <summary>
        /// Relays PQP_Presentation's static conversion event to this instance's subscribers. It is
        /// attached only for the duration of CreateOrUpdatePQPPresentation, and the null check
        /// skips raising when nobody subscribed.
        /// </summary>
        public void PQP_Presentation_onQuestionConverted(string questionId)
        {
            if (OnQuestionConverted != null)
            {
                OnQuestionConverted(questionId);
            }
        }
        /// <summary>
        /// Relays PQP_Presentation's static load event; it is attached only while
        /// LoadFromPresentation runs.
        /// </summary>
        public void PQP_Presentation_onQuestionLoaded(PQP_QuizQuestion question)
        {
            if (OnQuestionLoaded != null)
            {
                OnQuestionLoaded(question);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// value is a file path, or null as passed by LoadFromActivePQPPresentaion. With null,
        /// OpenPQPPresentation is skipped, so PowerPoint is neither opened nor closed here, and
        /// LoadQuiz receives null.
        /// </summary>
        private void LoadFromPresentation(object value)
        {
            PQP_Presentation.onQuestionLoaded += new PQP_Presentation.LoadHandler(PQP_Presentation_onQuestionLoaded);
            if (OnQuestionLoadStart != null)
            {
                OnQuestionLoadStart(0);
            }

            string sPresentationName = (string)value;
            bool bPowerPntAppOpen = false;
            if (sPresentationName != null)
            {
                // The returned flag decides whether ClosePowerPntApp is called after loading.
                bPowerPntAppOpen = PQP_Presentation.OpenPQPPresentation(sPresentationName);
            }

            // Clearing first makes a load replace the current questions instead of appending to
            // them.
            _pqpQuiz.Questions.Clear();
            PQP_Presentation.LoadQuiz(sPresentationName, _pqpQuiz);
            if (bPowerPntAppOpen)
            {
                PQP_Presentation.ClosePowerPntApp();
            }
            if (OnQuestionLoadEnd != null)
            {
                OnQuestionLoadEnd();
            }

            // Removing a freshly created delegate works because delegate equality compares target
            // and method, so this detaches the handler added at the start.
            PQP_Presentation.onQuestionLoaded -= new PQP_Presentation.LoadHandler(PQP_Presentation_onQuestionLoaded);
        }
        /// <summary>
        /// Value is the target presentation path. It is started on a new thread by
        /// ConvertToActivePQPPresentation, UpdateToActivePQPPresentation and SaveAs, so callers
        /// learn of completion only through OnQuestionConversionEnd.
        /// </summary>
        private void CreateOrUpdatePQPPresentation(object Value) 
        { 
            PQP_Presentation.onQuestionConverted += new PQP_Presentation.ConversionHandler(PQP_Presentation_onQuestionConverted);
            
            if (OnQuestionConversionStart != null)
            {
                // Subscribers get the total up front, which lets them relate each later
                // per-question event to the whole run.
                OnQuestionConversionStart(_pqpQuiz.Questions.Count);
            }

            string sPresentationName = (string)Value;
            bool bClosePowerPntApp = false;
            // A new presentation is created only for a non-null path whose folder exists. A bare
            // name with no folder gives an empty directory string, for which Directory.Exists is
            // false, so nothing is created and later steps work on the name as given.
            if (sPresentationName != null && Directory.Exists(Path.GetDirectoryName(sPresentationName)))
            {
               
                    // True only when no PowerPoint instance was active before creation, so the app
                    // is closed at the end only in that case.
                    bClosePowerPntApp = !PQP_Presentation.IsThereExistActivePowerPntApp();

                    PQP_Presentation.CreatePQPPresentation(sPresentationName);
                
            }
            PQP_QuizSettings settings = _pqpQuiz.Settings;
            PQP_Presentation.UseDefaultSettingsIfNecessary(ref settings);

            // The layout is written to a temp location before any slide is built, and the temp
            // folder is deleted at the end of the run.
            ZendaVik.PowerQuizPoint.Common.PqpGneralFunctions.CreatePQPLayOutAtTemp(_pqpQuiz.Settings.Template.PQPLayout);
            Thread.Sleep(100); 
            PQP_Presentation.CreateOrUpdateStartSlide(_pqpQuiz.Settings, sPresentationName);

            PQP_Presentation.SetPQPTags(_pqpQuiz.Settings, sPresentationName);

            // The design is applied here and again after the question slides and RepairQuiz.
            PQP_Presentation.ApplyDesign(_pqpQuiz.Settings.Template.Design,sPresentationName);
            int iTotalQuestions = _pqpQuiz.Questions.Count;
            // Number of batches of at most 50, rounded up: 120 questions give 3 batches of 50, 50
            // and 20. With 0 questions the loop is skipped and only the start and end slides are
            // handled.
            int iPiceOf50 = (int)Math.Ceiling((double)iTotalQuestions / 50);
            int iCounter = 0;
            int iMaxNumPerPice=0; 


            for (int iThreadCounter1 = 0; iThreadCounter1 < iPiceOf50; iThreadCounter1++)
            {
                // Size of this batch, so the event array below has no empty slots; for the last
                // batch of 120 questions it is 120 - 100 = 20.
                if (iTotalQuestions-iCounter < 50)
                    iMaxNumPerPice = iTotalQuestions - iCounter;
                else
                    iMaxNumPerPice = 50;

                // One event per queued slide job in this batch.
                ManualResetEvent[] manulalEvents = new ManualResetEvent[iMaxNumPerPice];
                // iCounter is not reset, so it carries on across batches as the question's overall
                // index.
                for (int iThreadCounter = 0; iThreadCounter < 50 && iCounter < iTotalQuestions; iThreadCounter++, iCounter++)
                {
                    // Each work item gets its question, its index, the settings and the target
                    // path. WaitAll returns only after every item's ManulalEvent is set, so a job
                    // that never sets it blocks this thread.
                    PQP_QuestionInfo questionInfo = new PQP_QuestionInfo(_pqpQuiz.Questions[iCounter], iCounter);
                    questionInfo.Settings = _pqpQuiz.Settings;
                    questionInfo.PresentationName = sPresentationName;
                    manulalEvents[iThreadCounter] = questionInfo.ManulalEvent;
                    ThreadPool.QueueUserWorkItem(new WaitCallback(PQP_Presentation.CreateOrUpdateQuizSlides), questionInfo);
                }
                // WaitHandle.WaitAll accepts at most 64 handles, so batches of 50 keep each wait
                // within that limit. Each batch also finishes before the next is queued.
                WaitHandle.WaitAll(manulalEvents);
            }  
          
            // The end slide is written only after every question batch has completed.
            PQP_Presentation.CreateOrUpdateEndSlide(_pqpQuiz.Settings, sPresentationName);

            PQP_Presentation.RepairQuiz(sPresentationName, _pqpQuiz);
            PQP_Presentation.ApplyDesign(_pqpQuiz.Settings.Template.Design, sPresentationName);
            // Same condition as creation: a file created at the start is saved and closed;
            // otherwise it is only saved.
            if (sPresentationName != null && Directory.Exists(Path.GetDirectoryName(sPresentationName)))
            {
                PQP_Presentation.SaveAndClose(sPresentationName);
            }
            else
            {
                PQP_Presentation.Save(sPresentationName);
            }
            // PowerPoint is quit only if none was active before this run created the presentation.
            if (bClosePowerPntApp)
            {
                PQP_Presentation.ClosePowerPntApp();
            }

            if (OnQuestionConversionEnd != null)
            {
                OnQuestionConversionEnd();
            }

            // The temp layout folder is removed after the end event has been raised.
            ZendaVik.PowerQuizPoint.Common.PqpGneralFunctions.DeleteTempFolder();
            PQP_Presentation.onQuestionConverted -= new PQP_Presentation.ConversionHandler(PQP_Presentation_onQuestionConverted);
        }
        #endregion

        #region Public Members
        /// <summary>
        /// Load from XML replaces this whole object, so Settings or Questions references fetched
        /// earlier keep pointing at the old data.
        /// </summary>
        private _PQP_Quiz _pqpQuiz = new _PQP_Quiz();

        public PQP_QuizSettings Settings
        {
            get { return _pqpQuiz.Settings; }
            set { _pqpQuiz.Settings = value; }
        }

        public PQP_QuizQuestions Questions
        {
            get { return _pqpQuiz.Questions; }
            set { _pqpQuiz.Questions = value; }
        }   

        /// <summary>
        /// Returns at once; the conversion continues on the new thread for the active
        /// presentation's name.
        /// </summary>
        public void ConvertToActivePQPPresentation()
        {
            Thread CreateNewPQPPresentationThread = new Thread(new ParameterizedThreadStart(CreateOrUpdatePQPPresentation));
            string sPresentationName =PQP_Presentation.GetActivePresentationName();
            CreateNewPQPPresentationThread.Start(sPresentationName);
        }

        /// <summary>
        /// Same steps as ConvertToActivePQPPresentation; CreateOrUpdatePQPPresentation both creates
        /// and updates.
        /// </summary>
        public void UpdateToActivePQPPresentation()
        {
            Thread CreateNewPQPPresentationThread = new Thread(new ParameterizedThreadStart(CreateOrUpdatePQPPresentation));
            string sPresentationName = PQP_Presentation.GetActivePresentationName();
            CreateNewPQPPresentationThread.Start(sPresentationName);
        }

        public void ChangeActivePQPPresentationDesign(string sFilePath)
        {
            // The extension check ignores case through ToUpper, so ".pot" and ".POT" are both
            // refused. A missing file is ignored without an error.
            if (File.Exists(sFilePath) && ".POT" != Path.GetExtension(sFilePath).ToUpper())
            {
                PQP_Presentation.ApplyDesign(sFilePath, null);
            }
        }

        /// <summary>
        /// Throws PqpQuizException when the folder does not exist. A bare name such as "quiz" has
        /// an empty directory string and also throws. Xml is written synchronously. Pptx and Ppt
        /// start a background conversion and return true before it finishes. Any other file type
        /// returns false.
        /// </summary>
        public bool SaveAs(string sFilePath, ZendaVik.PowerQuizPoint.Common.PqpFileType pqpFileType)
        {
            if (!Directory.Exists(Path.GetDirectoryName(sFilePath)))
                throw new PqpQuizException("Invalid directory.");

            switch (pqpFileType)
            {
                case ZendaVik.PowerQuizPoint.Common.PqpFileType.Xml:             
                    ZendaVik.PowerQuizPoint.Common.PqpXmlHandler.SerializeAndSaveAsXml(sFilePath, typeof(_PQP_Quiz), _pqpQuiz);
                    return true;
                case ZendaVik.PowerQuizPoint.Common.PqpFileType.Pptx:
                    // Appends the extension when it differs in any case: "quiz" becomes
                    // "quiz.PPTX", and "quiz.ppt" becomes "quiz.ppt.PPTX".
                    if (Path.GetExtension(sFilePath).ToUpper() != ".PPTX")
                        sFilePath += ".PPTX";
                    Thread CreateNewPQPPresentationThreadPptx = new Thread(new ParameterizedThreadStart(CreateOrUpdatePQPPresentation));
                    CreateNewPQPPresentationThreadPptx.Start(sFilePath);
                    return true;
                case ZendaVik.PowerQuizPoint.Common.PqpFileType.Ppt:
                    if (Path.GetExtension(sFilePath).ToUpper() != ".PPT")
                        sFilePath += ".PPT";
                    Thread CreateNewPQPPresentationThreadPpt = new Thread(new ParameterizedThreadStart(CreateOrUpdatePQPPresentation));
                    CreateNewPQPPresentationThreadPpt.Start(sFilePath);
                    return true;
            }
            
            return false;
        }

        /// <summary>
        /// Returns false for a missing file or an unknown extension. The extension is matched
        /// case-insensitively. XML replaces the whole quiz object, while .PPT and .PPTX load
        /// synchronously through LoadFromPresentation.
        /// </summary>
        public bool Load(string sFilePath)
        {
            if (!File.Exists(sFilePath))
                return false;

            string sExtention = Path.GetExtension(sFilePath).ToUpper();
            switch (sExtention)
            {
                case ".XML":
                    _pqpQuiz = (_PQP_Quiz)ZendaVik.PowerQuizPoint.Common.PqpXmlHandler.DeSerializeAndLoadFromXml(sFilePath, typeof(_PQP_Quiz));
                    return true;
                case ".PPT":
                case ".PPTX":
                    LoadFromPresentation(sFilePath);
                    return true;
                
            }

            return false;

        }
        public bool LoadFromActivePQPPresentaion()
        { 
            // Any exception, from the check or from loading, is turned into a false result.
            try
            {
                bool isItPqp = PQP_Presentation.IsItPQP_QuizPresentation(null);
                if (isItPqp)
                    LoadFromPresentation(null);
                return isItPqp;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Throws PqpQuizException for a missing folder. Only the Xml type writes anything; other
        /// types return without output.
        /// </summary>
        public void Export(string sFilePath, ZendaVik.PowerQuizPoint.Common.PqpFileType pqpFileType)
        {
            if (!Directory.Exists(Path.GetDirectoryName(sFilePath)))
                throw new PqpQuizException("Invalid directory.");

            switch (pqpFileType)
            {
                case ZendaVik.PowerQuizPoint.Common.PqpFileType.Xml:

                #region XML File
                ZendaVik.PowerQuizPoint.ImportExportUtility.PqpXmlQuiz pqpQuiz = new ZendaVik.PowerQuizPoint.ImportExportUtility.PqpXmlQuiz();
                foreach (PQP_QuizQuestion pqpQuestion in _pqpQuiz.Questions)
                {
                    ZendaVik.PowerQuizPoint.ImportExportUtility.Question question = new ZendaVik.PowerQuizPoint.ImportExportUtility.Question();
                    question.QuestionHeader = pqpQuestion.Header;
                    question.QuestionText = pqpQuestion.Text;
                    question.Type = pqpQuestion.Type;
                    question.Score = pqpQuestion.Score;
                    
                    // A feedback object is created only when its message or description is set, so
                    // a question with neither keeps Correct or Wrong null.
                    if (pqpQuestion.CorrectMSG!=null || pqpQuestion.CorrectMSGDescrip!=null)
                    {
                        question.Correct = new ZendaVik.PowerQuizPoint.ImportExportUtility.CorrectFeedback();
                        question.Correct.Message = pqpQuestion.CorrectMSG;
                        question.Correct.Description = pqpQuestion.CorrectMSGDescrip;
                    }
                   if (pqpQuestion.WrongMSG!=null || pqpQuestion.WrongMSGDescrip!=null )
                    {
                        question.Wrong = new ZendaVik.PowerQuizPoint.ImportExportUtility.WrongFeedback();
                        question.Wrong.Message = pqpQuestion.WrongMSG;
                        question.Wrong.Description = pqpQuestion.WrongMSGDescrip;
                    }

                    for (int iAnswerCounter = 0; iAnswerCounter < pqpQuestion.Answers.Count; iAnswerCounter++)
                    {
                        // Key1 and Key2 are read per question type: objective types store a
                        // correctness string and the option text, Matching stores a pair, and
                        // Sequence keeps only Key2 in stored order.
                        switch (pqpQuestion.Type)
                        {
                            case ZendaVik.TelneRex.Quiz.PqpQuestionType.TrueFalse:
                            case ZendaVik.TelneRex.Quiz.PqpQuestionType.MultipleChoice:
                            case ZendaVik.TelneRex.Quiz.PqpQuestionType.MultipleResponse:
                                ZendaVik.PowerQuizPoint.ImportExportUtility.ObjectiveTypeAnswer answerInfo = new ZendaVik.PowerQuizPoint.ImportExportUtility.ObjectiveTypeAnswer();
                                answerInfo.Text = pqpQuestion.Answers[iAnswerCounter].Key2;
                                // Key1 holds a bool string compared case-insensitively: "True" or
                                // "TRUE" gives "yes", while "False" gives null.
                                answerInfo.Correct = pqpQuestion.Answers[iAnswerCounter].Key1.ToLower() == bool.TrueString.ToLower() ? "yes" : null;
                                question.Options.Add(answerInfo);
                                break;
                            case ZendaVik.TelneRex.Quiz.PqpQuestionType.Matching:
                                question.Answers.Add(pqpQuestion.Answers[iAnswerCounter].Key1, pqpQuestion.Answers[iAnswerCounter].Key2);
                                break;
                            case ZendaVik.TelneRex.Quiz.PqpQuestionType.Sequence:
                                question.SequenceInOrder.Add(pqpQuestion.Answers[iAnswerCounter].Key2);
                                break;
                        } 
                    }
                    pqpQuiz.Questions.Add(question);
                }
                pqpQuiz.Questions.Export(sFilePath);
                break;
                #endregion

            }
            
        }

        /// <summary>
        /// Imported questions are appended to the existing ones, not swapped in. The method returns
        /// false for a missing file or any exception, and questions added before the exception
        /// stay. Non-Xml types return true with nothing imported.
        /// </summary>
        public bool Import(string sFilePath, ZendaVik.PowerQuizPoint.Common.PqpFileType pqpFileType)
        {
            if (!File.Exists(sFilePath))
                return false;
            try
            {
                switch (pqpFileType)
                {
                    case ZendaVik.PowerQuizPoint.Common.PqpFileType.Xml:
                        #region XML File
                        ZendaVik.PowerQuizPoint.ImportExportUtility.PqpXmlQuiz pqpQuiz = new ZendaVik.PowerQuizPoint.ImportExportUtility.PqpXmlQuiz();
                    pqpQuiz.Questions.Import(sFilePath);
                    foreach (ZendaVik.PowerQuizPoint.ImportExportUtility.Question question in pqpQuiz.Questions)
                    {
                        PQP_QuizQuestion pqpQuestion = new PQP_QuizQuestion();
                        // Set when the question gets at least one usable answer; only such
                        // questions are added.
                        bool bRightAnswerExists = false;

                        pqpQuestion.Type = question.Type;
                        pqpQuestion.Score = question.Score;
                        pqpQuestion.Header = question.QuestionHeader;
                        pqpQuestion.Text = question.QuestionText;
                        if (question.Correct != null)
                        {
                            pqpQuestion.CorrectMSG = question.Correct.Message;
                            pqpQuestion.CorrectMSGDescrip = question.Correct.Description;
                        }
                        if (question.Wrong != null)
                        {
                            pqpQuestion.WrongMSG = question.Wrong.Message;
                            pqpQuestion.WrongMSGDescrip = question.Wrong.Description;
                        }
                        switch (question.Type)
                        {
                            case ZendaVik.TelneRex.Quiz.PqpQuestionType.TrueFalse:
                            case ZendaVik.TelneRex.Quiz.PqpQuestionType.MultipleChoice:
                            case ZendaVik.TelneRex.Quiz.PqpQuestionType.MultipleResponse:
                                for (int iOptionCounter = 0; iOptionCounter < question.Options.Count; iOptionCounter++)
                                {
                                    PQP_QuizQuestionAnswer pqpAnswerInfo = new PQP_QuizQuestionAnswer();
                                    pqpAnswerInfo.Key2 =question.Options[iOptionCounter].Text;
                                    // "yes" or "true" in any case marks the option correct. Null
                                    // marks it "False". Any other value, such as "no", leaves Key1
                                    // at its default and does not count as correct.
                                    if (question.Options[iOptionCounter].Correct != null)
                                    {
                                        if (question.Options[iOptionCounter].Correct.ToLower() == "yes" || question.Options[iOptionCounter].Correct.ToLower() == bool.TrueString.ToLower())
                                        {
                                            pqpAnswerInfo.Key1 = bool.TrueString;
                                            bRightAnswerExists = true;
                                        }
                                    }
                                    else
                                    {
                                        pqpAnswerInfo.Key1 = bool.FalseString;
                                    }
                                    pqpQuestion.Answers.Add(pqpAnswerInfo);
                                }
                                break;

                            // Every matching pair counts as a right answer, so a matching question
                            // with at least one pair is kept.
                            case ZendaVik.TelneRex.Quiz.PqpQuestionType.Matching:
                               for(int iMatchCounter=0;iMatchCounter<question.Answers.Count;iMatchCounter++)
                                {
                                    PQP_QuizQuestionAnswer pqpAnswerInfo = new PQP_QuizQuestionAnswer();                                   
                                    pqpAnswerInfo.Key1 =question.Answers[iMatchCounter].Text;
                                    pqpAnswerInfo.Key2 = question.Answers[iMatchCounter].Match;
                                    bRightAnswerExists = true;
                                    pqpQuestion.Answers.Add(pqpAnswerInfo);
                                }
                                break;                          

                            case ZendaVik.TelneRex.Quiz.PqpQuestionType.Sequence:
                                for (int iSeqCounter = 0; iSeqCounter < question.SequenceInOrder.Count; iSeqCounter++)
                                {
                                    PQP_QuizQuestionAnswer pqpAnswerInfo = new PQP_QuizQuestionAnswer();
                                    // The position is 1-based: the third item in SequenceInOrder
                                    // gets Key1 "3".
                                    pqpAnswerInfo.Key1 =(iSeqCounter+1).ToString();
                                    pqpAnswerInfo.Key2 = question.SequenceInOrder[iSeqCounter].Text;
                                    bRightAnswerExists = true;
                                    pqpQuestion.Answers.Add(pqpAnswerInfo);
                                }
                                break;

                        }
                        // Questions with no answers, or objective questions with no option marked
                        // correct, are dropped silently.
                        if (bRightAnswerExists)
                            _pqpQuiz.Questions.Add(pqpQuestion);
                    }
                    break;
                        #endregion

                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        #endregion

    }
}
