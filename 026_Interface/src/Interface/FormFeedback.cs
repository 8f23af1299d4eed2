/*
 * Collects a name, e-mail and message, checks them in that order, and sends them by filling the
 * escaped values into the Constants.FeedbackUrl format and fetching that URL with WebClient; the
 * server's reply is discarded. The form closes with OK only after a send that raised no
 * WebException. A validation failure or network error shows a warning and leaves the form open so
 * the user can try again.
 */
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace ZendaVik.Html5Point.Interface
{
    /// <summary>
    /// Sends the user's feedback (name, e-mail, message) to Constants.FeedbackUrl.
    /// </summary>
    public class FormFeedback : Office2007Form
    {
        /// <summary>
        /// Kept as fields so the Send handler can read their text; the constructor adds them to
        /// Controls.
        /// </summary>
        private readonly TextBoxX _textBoxName = new TextBoxX { Name = "TextBoxXName", Location = new Point(90, 12), Size = new Size(270, 20) };
        private readonly TextBoxX _textBoxEmail = new TextBoxX { Name = "TextBoxXEmail", Location = new Point(90, 40), Size = new Size(270, 20) };
        private readonly TextBoxX _textBoxFeedback = new TextBoxX { Name = "TextBoxXFeedback", Location = new Point(90, 68), Size = new Size(270, 100), Multiline = true };

        public FormFeedback()
        {
            Text = "HTML5Point Feedback";
            ClientSize = new Size(372, 212);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            var buttonSend = new ButtonX { Name = "ButtonXSend", Text = "Send", Location = new Point(204, 178), Size = new Size(75, 25) };
            var buttonCancel = new ButtonX { Name = "ButtonXCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(285, 178), Size = new Size(75, 25) };
            buttonSend.Click += ButtonSendClick;
            Controls.Add(new LabelX { Text = "Name", Location = new Point(12, 12), Size = new Size(72, 20) });
            Controls.Add(new LabelX { Text = "E-mail", Location = new Point(12, 40), Size = new Size(72, 20) });
            Controls.Add(new LabelX { Text = "Feedback", Location = new Point(12, 68), Size = new Size(72, 20) });
            Controls.AddRange(new Control[] { _textBoxName, _textBoxEmail, _textBoxFeedback, buttonSend, buttonCancel });
            // Send has no DialogResult, so a click never closes the form by itself;
            // ButtonSendClick sets OK only after a successful send.
            CancelButton = buttonCancel;
        }

        private void ButtonSendClick(object sender, EventArgs e)
        {
            // The first failing check, in the order name, e-mail, e-mail format, feedback, picks
            // the one warning shown; null means all passed. Each value is trimmed first, so a
            // field of spaces counts as empty.
            string message = _textBoxName.Text.Trim() == "" ? Constants.MsgEnterYourName
                : _textBoxEmail.Text.Trim() == "" ? Constants.MsgEnterYourEmail
                : !GeneralFunctions.IsValidEmail(_textBoxEmail.Text.Trim()) ? Constants.MsgEnterValidEmail
                : _textBoxFeedback.Text.Trim() == "" ? Constants.MsgEnterFeedback : null;
            if (message != null)
            {
                MessageBox.Show(message, Constants.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                using (var client = new WebClient())
                {
                    // Each value is escaped with Uri.EscapeDataString, so a message such as a&b=c
                    // is sent as a%26b%3Dc and cannot split into extra query parameters.
                    client.DownloadString(string.Format(Constants.FeedbackUrl, Uri.EscapeDataString(_textBoxName.Text.Trim()),
                        Uri.EscapeDataString(_textBoxEmail.Text.Trim()), Uri.EscapeDataString(_textBoxFeedback.Text.Trim())));
                }
            }
            catch (WebException)
            {
                // Only WebException is caught; the early return keeps the form open, and other
                // exceptions reach the caller.
                MessageBox.Show(Constants.MsgFeedbackSentError, Constants.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            MessageBox.Show(Constants.MsgFeedbackSentSuccessfully, Constants.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }
    }
}
