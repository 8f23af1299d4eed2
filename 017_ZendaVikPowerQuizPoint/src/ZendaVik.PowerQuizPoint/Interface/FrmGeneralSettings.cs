/*
 * Edits a quiz's general settings: pass rate, which result and review screens are shown, the pass,
 * fail and finished messages, and the description. On load the form takes its settings object from
 * Quiz and copies each value into a control, so Quiz must be set before the form loads. Callers
 * then call UpdateSettingsFromForm to write the controls back into that same PQPSettings object.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Metro;
using ZendaVik.PowerQuizPoint.Manip;
namespace ZendaVik.PowerQuizPoint.Interface
{
    public partial class FrmGeneralSettings : Office2007Form
    {
        public PQP_QuizSettings PQPSettings { get; set; }
        public PQP_Quiz Quiz { get; set; }
        public FrmGeneralSettings()
        {
            InitializeComponent();
        }

        private void FrmGeneralSettings_Load(object sender, EventArgs e)
        {
            UpdateFormFromSettings();
            CheckAndEnableDisableControls();
        }

        /// <summary>
        /// Needs PQPSettings to be non-null, which Load ensures by taking it from Quiz. The byte
        /// cast is lossless because the designer limits intInptPassrate to 0–100.
        /// </summary>
        public void UpdateSettingsFromForm()
        {
            PQPSettings.Quiz.Passrate = (byte)intInptPassrate.Value;
            PQPSettings.Quiz.ShowQuestionIndex = chkShowQuestionIndex.Checked;
            PQPSettings.Quiz.QuickResultOnEachSubmit = chkShowQuestionResult.Checked;
            PQPSettings.Quiz.ShowFinalResult = chkShowFinalResult.Checked;
            PQPSettings.Quiz.ShowReviewOnEndSlide = chkEnableReviewQuiz.Checked;
            PQPSettings.Quiz.QuizPassedMessage = this.txtQuizPassedMessage.Text;
            PQPSettings.Quiz.QuizFailedMessage = this.txtQuizFailedMessage.Text;
            PQPSettings.Quiz.QuizFinishedMessage = this.txtQuizFinishedMessage.Text;
            PQPSettings.Quiz.QuizDescription = this.txtQuizDescription.Text;
        }
        private void UpdateFormFromSettings()
        {
            // Replaces any PQPSettings set before loading, so later writes from
            // UpdateSettingsFromForm go to the quiz's own Settings object.
            PQPSettings = Quiz.Settings;
            intInptPassrate.Value =(int) PQPSettings.Quiz.Passrate;
            chkShowQuestionIndex.Checked = PQPSettings.Quiz.ShowQuestionIndex;
            chkShowQuestionResult.Checked = PQPSettings.Quiz.QuickResultOnEachSubmit;
            chkShowFinalResult.Checked = PQPSettings.Quiz.ShowFinalResult;
            chkEnableReviewQuiz.Checked = PQPSettings.Quiz.ShowReviewOnEndSlide;
            this.txtQuizPassedMessage.Text = PQPSettings.Quiz.QuizPassedMessage;
            this.txtQuizFailedMessage.Text = PQPSettings.Quiz.QuizFailedMessage;
            this.txtQuizFinishedMessage.Text = PQPSettings.Quiz.QuizFinishedMessage;
            this.txtQuizDescription.Text = PQPSettings.Quiz.QuizDescription;

           
        }
        /// <summary>
        /// The pass and fail messages and the finished message are used in opposite cases. When
        /// chkShowFinalResult is checked, the pass and fail fields are enabled and the finished
        /// field is disabled; when it is unchecked, the reverse.
        /// </summary>
        private void CheckAndEnableDisableControls()
        {
            lblPassMsg.Enabled = lblFailMsg.Enabled = txtQuizPassedMessage.Enabled = txtQuizFailedMessage.Enabled = chkShowFinalResult.Checked;
            lblQuizCompleteMsg.Enabled = txtQuizFinishedMessage.Enabled = !chkShowFinalResult.Checked;

        }
        /// <summary>
        /// Keeps the enabled state in step with the checkbox after each change, not just when the
        /// form loads.
        /// </summary>
        private void chkShowFinalResult_CheckedChanged(object sender, EventArgs e)
        {
            CheckAndEnableDisableControls();
        }
    }
}
