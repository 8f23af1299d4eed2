/*
 * Shows a progress dialog while a quiz is converted into the active presentation. On load it
 * disables a control supplied by the caller, subscribes to the quiz's start, per-question and end
 * events, and starts the conversion. The handlers set the bar's size, advance it by one for each
 * question and close the form, using Invoke when an event arrives off the UI thread. Closing
 * re-enables the control, selects SlideTobeSelected and detaches the handlers. PQPQuiz and
 * InterfaceSettings must be set before the form loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Metro;
using ZendaVik.PowerQuizPoint.Manip;

namespace ZendaVik.PowerQuizPoint.Interface
{
    public partial class FrmQuizApplyProgress : Office2007Form
    {
        public delegate void FormMessageInvoker(); 
        public FrmQuizApplyProgress()
        {
            InitializeComponent();
            QuizLoadProcess=false;
        }

        public PQP_Quiz PQPQuiz { get; set; }
        public bool QuizLoadProcess { get; set; }

        public PQPInterfaceSettings InterfaceSettings { get; set; }

        public string SlideTobeSelected { get; set; }

        /// <summary>
        /// InterfaceSettings itself must be non-null; only the control it names may be null, and
        /// then nothing is toggled.
        /// </summary>
        private void EnableDisableControl(bool bEnable)
        {
            if(InterfaceSettings.ControlTobeEnableDisable!=null)
            {
                InterfaceSettings.ControlTobeEnableDisable.Enabled = bEnable;
            }
        }
        private void FrmQuizApplyProgress_Load(object sender, EventArgs e)
        {
            EnableDisableControl(false);
            // The handlers are attached before the conversion starts, so the start event that sets
            // the bar's Maximum is not missed.
            PQPQuiz.OnQuestionConverted += new PQP_Quiz.ConversionHandler(PQPQuiz_onQuestionConverted);
            PQPQuiz.OnQuestionConversionStart += new PQP_Quiz.ConversionStartHandler(PQPQuiz_onQuestionConversionStart);
            PQPQuiz.OnQuestionConversionEnd += new PQP_Quiz.ConversionEndHandler(PQPQuiz_onQuestionConversionEnd);
            progressApplyQuiz.ProgressType = eProgressItemType.Standard;

            PQPQuiz.ConvertToActivePQPPresentation();
            this.Icon = InterfaceSettings.DialogIcon;
        }


        void PQPQuiz_onQuestionLoaded(PQP_QuizQuestion Question)
        {
            this.Refresh();
        }

        void PQPQuiz_onQuestionLoadEnd()
        {
          
        }
        private void CloseForm()
        {
            this.Close();
        }

        /// <summary>
        /// Invoke runs CloseForm on the UI thread and waits until it finishes. The return stops the
        /// worker thread from also calling Close directly.
        /// </summary>
        void PQPQuiz_onQuestionConversionEnd()
        { 
            if (this.InvokeRequired)
            {

                this.Invoke(new FormMessageInvoker(CloseForm));
                return;
            }
            else
            {
            this.Close(); 
			}
        }

        public delegate void ProgressBarInvoker(int value); 

        /// <summary>
        /// Maximum is the question count plus one. For example, 5 questions give Maximum 6, and
        /// each converted question adds 1 to Value.
        /// </summary>
        void PQPQuiz_onQuestionConversionStart(int iTotalQuestions)
        {
            if (progressApplyQuiz.InvokeRequired)
            {
                this.Invoke(new ProgressBarInvoker(SetConversionProgressBarMaxVal), new object[] { (iTotalQuestions + 1) });

            }
            else
            {
            progressApplyQuiz.Maximum = (iTotalQuestions+1); 
            }
        }

        /// <summary>
        /// Receives the value already incremented by the caller, so it must not add one again.
        /// </summary>
        void SetConversionProgressBarMaxVal(int iVal)
        {
            progressApplyQuiz.Maximum = (iVal);
        }

        void SetConversionProgressBarVal(int iVal)
        {

            progressApplyQuiz.Value += iVal;

        }
        /// <summary>
        /// The id is not used; each event moves the bar forward by exactly one step, whichever
        /// question it was.
        /// </summary>
        void PQPQuiz_onQuestionConverted(string iQuestionId)
        {
            if (progressApplyQuiz.InvokeRequired)
            {
                this.Invoke(new ProgressBarInvoker(SetConversionProgressBarVal), new object[] { 1 });
                return;
            }
            progressApplyQuiz.Value += 1;
        }

        private void FrmQuizApplyProgress_FormClosed(object sender, FormClosedEventArgs e)
        {
            EnableDisableControl(true);
            PQP_Presentation.SelectSlide(SlideTobeSelected);
            // The delegates created here match the ones added in Load because delegate equality
            // compares target and method, so these lines detach them and the quiz stops calling
            // into a closed form.
            PQPQuiz.OnQuestionConverted -= new PQP_Quiz.ConversionHandler(PQPQuiz_onQuestionConverted);
            PQPQuiz.OnQuestionConversionStart -= new PQP_Quiz.ConversionStartHandler(PQPQuiz_onQuestionConversionStart);
            PQPQuiz.OnQuestionConversionEnd -= new PQP_Quiz.ConversionEndHandler(PQPQuiz_onQuestionConversionEnd);
            PQPQuiz.OnQuestionLoadEnd -= new PQP_Quiz.LoadEndHandler(PQPQuiz_onQuestionLoadEnd);
        }

        private void timerStartLoadingQuiz_Tick(object sender, EventArgs e)
        {
            // Turns the timer off before loading, so each time the timer is enabled the load runs
            // only once.
            timerStartLoadingQuiz.Enabled = false;
            PQPQuiz.LoadFromActivePQPPresentaion();
        }
    }
}
