namespace ZendaVik.PowerQuizPoint.Interface
{
    partial class FrmQuizApplyProgress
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
            this.components = new System.ComponentModel.Container();
            this.progressApplyQuiz = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.timerStartLoadingQuiz = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // progressApplyQuiz
            // 
            // 
            // 
            // 
            this.progressApplyQuiz.BackgroundStyle.Class = "";
            this.progressApplyQuiz.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressApplyQuiz.Location = new System.Drawing.Point(12, 35);
            this.progressApplyQuiz.Name = "progressApplyQuiz";
            this.progressApplyQuiz.Size = new System.Drawing.Size(357, 18);
            this.progressApplyQuiz.Step = 2;
            this.progressApplyQuiz.TabIndex = 0;
            // 
            // timerStartLoadingQuiz
            // 
            this.timerStartLoadingQuiz.Interval = 500;
            this.timerStartLoadingQuiz.Tick += new System.EventHandler(this.timerStartLoadingQuiz_Tick);
            // 
            // FrmQuizApplyProgress
            // 

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(381, 85);
            this.ControlBox = false;
            this.Controls.Add(this.progressApplyQuiz);
            this.TopMost = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmQuizApplyProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Applying";
            this.Load += new System.EventHandler(this.FrmQuizApplyProgress_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmQuizApplyProgress_FormClosed);
            this.ResumeLayout(false);

        }

        #endregion

        public DevComponents.DotNetBar.Controls.ProgressBarX progressApplyQuiz;
        private System.Windows.Forms.Timer timerStartLoadingQuiz;
    }
}
