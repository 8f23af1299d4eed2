// PowerFlashPointAboutForm: the add-in's about box (FlashConverterForm.ShowAboutBox), written from its caller.
using System.Drawing;
using System.Windows.Forms;

namespace ZendaVik.PowerFlashPoint.PowerFlashPointInterface
{
    public class PowerFlashPointAboutForm : Form
    {
        /// <summary>
        /// Public field read only when the form loads, so set it before ShowDialog; it defaults to
        /// true, which shows the demo line.
        /// </summary>
        public bool DemoVersion = true;
        private readonly Label _lbVersion = new Label { Location = new Point(12, 12), Size = new Size(260, 40) };

        public PowerFlashPointAboutForm()
        {
            Text = "About PowerFlashPoint";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(284, 100);
            var btnOk = new Button { Text = "OK", Name = "btnOk", Location = new Point(197, 65), DialogResult = DialogResult.OK };
            Controls.Add(_lbVersion);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
            // The label text is built at Load, not in the constructor, so a DemoVersion set after
            // construction still takes effect; with false, only the product name shows.
            Load += (s, e) => _lbVersion.Text = "PowerFlashPoint" + (DemoVersion ? "\nDemo version" : "");
        }
    }
}
