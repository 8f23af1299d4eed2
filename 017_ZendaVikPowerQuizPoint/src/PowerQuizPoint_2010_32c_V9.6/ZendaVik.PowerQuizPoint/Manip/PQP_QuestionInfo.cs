/*
 * Wraps a quiz question with per-question data: a settings object, a presentation name, an index
 * and a signalling event. The copying constructor takes each field from an existing
 * PQP_QuizQuestion and records its index, while the parameterless one leaves the question fields
 * at their defaults. The event starts unsignalled, and SetManulalEvent releases any thread waiting
 * on ManulalEvent; it stays signalled until reset, which nothing in this class does.
 */
using System;
using System.Threading;

namespace ZendaVik.PowerQuizPoint.Manip
{
    public class PQP_QuestionInfo : PQP_QuizQuestion
    {
        /// <summary>
        /// Each instance starts with its own new settings object, which the Settings setter can
        /// replace.
        /// </summary>
        private PQP_QuizSettings _mPQPQuizSettings = new PQP_QuizSettings();


        /// <summary>
        /// Set properties according to passed argument of PQP_QuizQuestion object.
        /// </summary>
        /// <param name="quizQuestion"></param>
        public PQP_QuestionInfo(PQP_QuizQuestion quizQuestion, int iIndex)
        {
            PresentationName = null;
            IdField = quizQuestion.Id;
            TypeField = quizQuestion.Type;
            FlagField = quizQuestion.Flag;
            ScoreField = quizQuestion.Score;
            HeaderField = quizQuestion.Header;
            TextField = quizQuestion.Text;
            CorrectMsgField = quizQuestion.CorrectMSG;
            CorrectMsgDescripField = quizQuestion.CorrectMSGDescrip;
            WrongMsgField = quizQuestion.WrongMSG;
            WrongMSGDescripField = quizQuestion.WrongMSGDescrip;
            AnswersField = quizQuestion.Answers;
            QuestionIndex = iIndex;
        }
        /// <summary>
        /// Creates an Instance of PQP_QuestionInfo
        /// </summary>
        public PQP_QuestionInfo()
        {
            PresentationName = null;
        }
        public PQP_QuizSettings Settings
        {
            get
            {
                return _mPQPQuizSettings;
            }
            set
            {
                _mPQPQuizSettings = value;
            }
        }

        public string PresentationName { get; set; }

        /// <summary>
        /// Created unsignalled (false), so a WaitOne on it blocks until SetManulalEvent is called.
        /// </summary>
        private ManualResetEvent m_manualEvent = new ManualResetEvent(false);
        public ManualResetEvent ManulalEvent
        {
            get
            {
                return m_manualEvent;
            }
        }
        public void SetManulalEvent()
        {
            m_manualEvent.Set();
        }
        /// <summary>
        /// Question index
        /// </summary>
        public int QuestionIndex { get; set; }
    }

}
