/*
 * Shows the About dialog. On load, the trial label is replaced with the product version from
 * Html5PointHandler; when the product is not activated, the label is widened to 300 and " (Trial
 * version)" is appended. OK sets DialogResult.OK and closes the dialog.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System;

namespace ZendaVik.Html5Point.Interface
{
    public partial class FormAbout : DevComponents.DotNetBar.Office2007Form
    {
        public FormAbout()
        {
            InitializeComponent();
        }
        private void ButtonOkClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void FormAboutLoad(object sender, EventArgs e)
        {
            labelTrial.Text = Html5PointHandler.GetProductVersion();
            if (!Html5PointHandler.IsActivated())
            {
                labelTrial.Width = 300;
                labelTrial.Text += " (Trial version)";
            }
        }
    }
}
