/*
 * Builds the trial notice in code: Continue closes with OK, Cancel or the window's close box with
 * Cancel, and Buy Now opens the purchase page through Html5PointHandler without closing the
 * window. The caller therefore only ever reads OK or Cancel from ShowDialog.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace ZendaVik.Html5Point.Interface
{
    /// <summary>
    /// Tells the user this is the trial version: Continue (OK), Buy Now, or Cancel.
    /// </summary>
    public class FormDemoWarning : Office2007Form
    {
        public FormDemoWarning()
        {
            Text = Constants.ProductName + Constants.TextTrialVersion;
            ClientSize = new Size(372, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            var buttonContinue = new ButtonX { Name = "ButtonXContinue", Text = "Continue", DialogResult = DialogResult.OK, Location = new Point(123, 64), Size = new Size(75, 25) };
            var buttonBuyNow = new ButtonX { Name = "ButtonXBuyNow", Text = "Buy Now", Location = new Point(204, 64), Size = new Size(75, 25) };
            var buttonCancel = new ButtonX { Name = "ButtonXCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(285, 64), Size = new Size(75, 25) };
            // Buy Now has no DialogResult, so clicking it leaves the dialog open and the user
            // still has to choose Continue or Cancel.
            buttonBuyNow.Click += (sender, e) => Html5PointHandler.ShowHtml5PointWebBuyNow();
            Controls.Add(new LabelX { Text = "This is the trial version of HTML5Point. Do you want to continue?", Location = new Point(12, 15), Size = new Size(348, 36) });
            Controls.AddRange(new Control[] { buttonContinue, buttonBuyNow, buttonCancel });
            // Enter acts as Continue and Escape as Cancel.
            AcceptButton = buttonContinue;
            CancelButton = buttonCancel;
        }
    }
}
