namespace ZendaVik.PowerQuizPoint.Interface
{
    partial class FrmGeneralSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtQuizDescription = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.chkEnableReviewQuiz = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkShowFinalResult = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkShowQuestionIndex = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.chkShowQuestionResult = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblPassMsg = new DevComponents.DotNetBar.LabelX();
            this.lblFailMsg = new DevComponents.DotNetBar.LabelX();
            this.txtQuizPassedMessage = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtQuizFailedMessage = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtQuizFinishedMessage = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblQuizCompleteMsg = new DevComponents.DotNetBar.LabelX();
            this.intInptPassrate = new DevComponents.Editors.IntegerInput();
            ((System.ComponentModel.ISupportInitialize)(this.intInptPassrate)).BeginInit();
            this.SuspendLayout();
            // 
            // txtQuizDescription
            // 
            // 
            // 
            // 
            this.txtQuizDescription.Border.Class = "TextBoxBorder";
            this.txtQuizDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtQuizDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(74)))), ((int)(((byte)(147)))));
            this.txtQuizDescription.Location = new System.Drawing.Point(23, 314);
            this.txtQuizDescription.Multiline = true;
            this.txtQuizDescription.Name = "txtQuizDescription";
            this.txtQuizDescription.Size = new System.Drawing.Size(413, 44);
            this.txtQuizDescription.TabIndex = 8;
            // 
            // labelX4
            // 
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.Class = "";
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(23, 295);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(195, 16);
            this.labelX4.TabIndex = 19;
            this.labelX4.Text = "Description of the quiz:";
            // 
            // labelX3
            // 
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX3.Location = new System.Drawing.Point(124, 18);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(20, 25);
            this.labelX3.TabIndex = 17;
            this.labelX3.Text = "%";
            // 
            // chkEnableReviewQuiz
            // 
            // 
            // 
            // 
            this.chkEnableReviewQuiz.BackgroundStyle.Class = "";
            this.chkEnableReviewQuiz.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkEnableReviewQuiz.Location = new System.Drawing.Point(23, 76);
            this.chkEnableReviewQuiz.Name = "chkEnableReviewQuiz";
            this.chkEnableReviewQuiz.Size = new System.Drawing.Size(121, 16);
            this.chkEnableReviewQuiz.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkEnableReviewQuiz.TabIndex = 2;
            this.chkEnableReviewQuiz.Text = "Enable quiz review";
            // 
            // chkShowFinalResult
            // 
            // 
            // 
            // 
            this.chkShowFinalResult.BackgroundStyle.Class = "";
            this.chkShowFinalResult.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkShowFinalResult.Location = new System.Drawing.Point(23, 124);
            this.chkShowFinalResult.Name = "chkShowFinalResult";
            this.chkShowFinalResult.Size = new System.Drawing.Size(395, 16);
            this.chkShowFinalResult.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkShowFinalResult.TabIndex = 4;
            this.chkShowFinalResult.Text = "Show pass/fail message (along with a detailed report) after quiz completion";
            this.chkShowFinalResult.CheckedChanged += new System.EventHandler(this.chkShowFinalResult_CheckedChanged);
            // 
            // chkShowQuestionIndex
            // 
            // 
            // 
            // 
            this.chkShowQuestionIndex.BackgroundStyle.Class = "";
            this.chkShowQuestionIndex.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkShowQuestionIndex.Location = new System.Drawing.Point(23, 52);
            this.chkShowQuestionIndex.Name = "chkShowQuestionIndex";
            this.chkShowQuestionIndex.Size = new System.Drawing.Size(136, 16);
            this.chkShowQuestionIndex.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkShowQuestionIndex.TabIndex = 1;
            this.chkShowQuestionIndex.Text = "Show question index";
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(23, 21);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(51, 16);
            this.labelX1.TabIndex = 11;
            this.labelX1.Text = "Pass rate:";
            // 
            // chkShowQuestionResult
            // 
            // 
            // 
            // 
            this.chkShowQuestionResult.BackgroundStyle.Class = "";
            this.chkShowQuestionResult.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkShowQuestionResult.Location = new System.Drawing.Point(23, 100);
            this.chkShowQuestionResult.Name = "chkShowQuestionResult";
            this.chkShowQuestionResult.Size = new System.Drawing.Size(278, 16);
            this.chkShowQuestionResult.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkShowQuestionResult.TabIndex = 3;
            this.chkShowQuestionResult.Text = "Show pass/fail message on attending each question ";
            // 
            // lblPassMsg
            // 
            // 
            // 
            // 
            this.lblPassMsg.BackgroundStyle.Class = "";
            this.lblPassMsg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPassMsg.Location = new System.Drawing.Point(49, 149);
            this.lblPassMsg.Name = "lblPassMsg";
            this.lblPassMsg.Size = new System.Drawing.Size(237, 16);
            this.lblPassMsg.TabIndex = 23;
            this.lblPassMsg.Text = "Show this message if the user passes the quiz:";
            // 
            // lblFailMsg
            // 
            // 
            // 
            // 
            this.lblFailMsg.BackgroundStyle.Class = "";
            this.lblFailMsg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFailMsg.Location = new System.Drawing.Point(49, 195);
            this.lblFailMsg.Name = "lblFailMsg";
            this.lblFailMsg.Size = new System.Drawing.Size(224, 16);
            this.lblFailMsg.TabIndex = 24;
            this.lblFailMsg.Text = "Show this message if the user fails the quiz:";
            // 
            // txtQuizPassedMessage
            // 
            // 
            // 
            // 
            this.txtQuizPassedMessage.Border.Class = "TextBoxBorder";
            this.txtQuizPassedMessage.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtQuizPassedMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(74)))), ((int)(((byte)(147)))));
            this.txtQuizPassedMessage.Location = new System.Drawing.Point(49, 168);
            this.txtQuizPassedMessage.Name = "txtQuizPassedMessage";
            this.txtQuizPassedMessage.Size = new System.Drawing.Size(387, 20);
            this.txtQuizPassedMessage.TabIndex = 5;
            // 
            // txtQuizFailedMessage
            // 
            // 
            // 
            // 
            this.txtQuizFailedMessage.Border.Class = "TextBoxBorder";
            this.txtQuizFailedMessage.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtQuizFailedMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(74)))), ((int)(((byte)(147)))));
            this.txtQuizFailedMessage.Location = new System.Drawing.Point(49, 214);
            this.txtQuizFailedMessage.Name = "txtQuizFailedMessage";
            this.txtQuizFailedMessage.Size = new System.Drawing.Size(387, 20);
            this.txtQuizFailedMessage.TabIndex = 6;
            // 
            // txtQuizFinishedMessage
            // 
            // 
            // 
            // 
            this.txtQuizFinishedMessage.Border.Class = "TextBoxBorder";
            this.txtQuizFinishedMessage.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtQuizFinishedMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(74)))), ((int)(((byte)(147)))));
            this.txtQuizFinishedMessage.Location = new System.Drawing.Point(49, 259);
            this.txtQuizFinishedMessage.Name = "txtQuizFinishedMessage";
            this.txtQuizFinishedMessage.Size = new System.Drawing.Size(387, 20);
            this.txtQuizFinishedMessage.TabIndex = 7;
            // 
            // lblQuizCompleteMsg
            // 
            // 
            // 
            // 
            this.lblQuizCompleteMsg.BackgroundStyle.Class = "";
            this.lblQuizCompleteMsg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblQuizCompleteMsg.Location = new System.Drawing.Point(49, 240);
            this.lblQuizCompleteMsg.Name = "lblQuizCompleteMsg";
            this.lblQuizCompleteMsg.Size = new System.Drawing.Size(130, 16);
            this.lblQuizCompleteMsg.TabIndex = 27;
            this.lblQuizCompleteMsg.Text = "Quiz complete message:";
            // 
            // intInptPassrate
            // 
            this.intInptPassrate.AutoOverwrite = true;
            // 
            // 
            // 
            this.intInptPassrate.BackgroundStyle.Class = "DateTimeInputBackground";
            this.intInptPassrate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.intInptPassrate.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.intInptPassrate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(74)))), ((int)(((byte)(147)))));
            this.intInptPassrate.Location = new System.Drawing.Point(80, 20);
            this.intInptPassrate.MaxValue = 100;
            this.intInptPassrate.MinValue = 0;
            this.intInptPassrate.Name = "intInptPassrate";
            this.intInptPassrate.ShowUpDown = true;
            this.intInptPassrate.Size = new System.Drawing.Size(40, 20);
            this.intInptPassrate.TabIndex = 0;

            // 
            // FrmGeneralSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(536, 489);
            this.Controls.Add(this.intInptPassrate);
            this.Controls.Add(this.txtQuizFinishedMessage);
            this.Controls.Add(this.lblQuizCompleteMsg);
            this.Controls.Add(this.txtQuizFailedMessage);
            this.Controls.Add(this.txtQuizPassedMessage);
            this.Controls.Add(this.lblFailMsg);
            this.Controls.Add(this.lblPassMsg);
            this.Controls.Add(this.chkShowQuestionResult);
            this.Controls.Add(this.txtQuizDescription);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.chkEnableReviewQuiz);
            this.Controls.Add(this.chkShowFinalResult);
            this.Controls.Add(this.chkShowQuestionIndex);
            this.Controls.Add(this.labelX1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmGeneralSettings";
            this.Text = "FrmSettingsGeneral";
            this.TopLeftCornerSize = 0;
            this.TopRightCornerSize = 0;
            this.Load += new System.EventHandler(this.FrmGeneralSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.intInptPassrate)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevComponents.DotNetBar.Controls.TextBoxX txtQuizDescription;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkEnableReviewQuiz;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkShowFinalResult;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkShowQuestionIndex;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkShowQuestionResult;
        private DevComponents.DotNetBar.LabelX lblPassMsg;
        private DevComponents.DotNetBar.LabelX lblFailMsg;
        private DevComponents.DotNetBar.Controls.TextBoxX txtQuizPassedMessage;
        private DevComponents.DotNetBar.Controls.TextBoxX txtQuizFailedMessage;
        private DevComponents.DotNetBar.Controls.TextBoxX txtQuizFinishedMessage;
        private DevComponents.DotNetBar.LabelX lblQuizCompleteMsg;
        private DevComponents.Editors.IntegerInput intInptPassrate;

    }
}
