/*
 * Shows the conversion-success message after publishing, where View opens the generated HTML page
 * through Html5PointHandler.OpenWithShell and Close ends the dialog with OK.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace ZendaVik.Html5Point.Interface
{
    /// <summary>
    /// Shown after publishing to My Computer: the conversion is done; View opens the HTML5 page.
    /// </summary>
    public class Preview : Office2007Form
    {
        private readonly string _htmlFile;

        public Preview(string outputFolder, string presentationName)
        {
            // The page path is the output folder plus the presentation name and .html: C:\Out and
            // Deck give C:\Out\Deck.html; the file's existence is not checked here.
            _htmlFile = Path.Combine(outputFolder, presentationName + ".html");
            Text = GeneralConstants.ProductName;
            ClientSize = new Size(360, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            var buttonView = new ButtonX { Name = "ButtonXView", Text = "View", Location = new Point(192, 64), Size = new Size(75, 25) };
            var buttonClose = new ButtonX { Name = "ButtonXClose", Text = "Close", DialogResult = DialogResult.OK, Location = new Point(273, 64), Size = new Size(75, 25) };
            // View leaves the dialog open, so the page can be opened again.
            buttonView.Click += (sender, e) => Html5PointHandler.OpenWithShell(_htmlFile);
            Controls.Add(new LabelX { Text = GeneralConstants.MsgConversionSuccess, Location = new Point(12, 15), Size = new Size(336, 36) });
            Controls.Add(buttonView);
            Controls.Add(buttonClose);
            // Enter and Escape both act as Close and end the dialog with OK.
            AcceptButton = CancelButton = buttonClose;
        }
    }
}
