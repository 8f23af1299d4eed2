// NotificationFrm: the add-in's "please wait" window (FlashConverterForm, SlideServeUploader), written from its callers.
using System.Drawing;
using System.Windows.Forms;

namespace ZendaVik.PowerFlashPoint.PowerFlashPointInterface
{
    public class NotificationFrm : Form
    {
        private readonly Label _lbStatus = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        public NotificationFrm()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // With a manual start position the window opens at whatever Location is set before
            // Show, not centered on the screen or the owner.
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 50);
            Text = "PowerFlashPoint";
            Controls.Add(_lbStatus);
        }

        /// <summary>
        /// Passes straight through to the fill-docked label, so it must be set on the thread that
        /// created the form.
        /// </summary>
        public string Status
        {
            get { return _lbStatus.Text; }
            set { _lbStatus.Text = value; }
        }
    }
}
