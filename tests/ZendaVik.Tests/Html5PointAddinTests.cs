/*
 * Calls the Html5Point add-in's handler entry points while a copy of the sample deck is open in
 * PowerPoint, and drives the windows they show. Each test gets its own temp folder and open
 * presentation from the constructor, and Dispose closes the presentation again. TestWindows.Run
 * takes the action to call, the list that gathers the message texts shown and a chain of steps;
 * each step here returns false while what it waits for is not there yet. Publish builds the common
 * first step for the publish window and appends the test's own steps. The PowerPoint collection,
 * shared with NarratorTests, keeps xUnit from running these tests at the same time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Xunit;
using ZendaVik.Html5Point.Interface;
using ZendaVik.Utils.ProductActivator.Interface;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace ZendaVik.Tests
{
    /// <summary>
    /// The Html5Point add-in (026) as PowerPoint calls it: a two-slide deck is open in the PowerPoint stand-in.
    /// </summary>
    [Collection("PowerPoint")]
    public class Html5PointAddinTests : IDisposable
    {
        /// <summary>
        /// A new GUID-named folder per test, since xUnit builds one instance of the class for each
        /// test.
        /// </summary>
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "addin" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly PowerPoint.Presentation _presentation;
        // The texts of the add-in's message boxes, each closed as it shows.
        private readonly List<string> _shown = new List<string>();

        public Html5PointAddinTests()
        {
            TestWindows.SetupRegistry();
            string deck = Path.Combine(_dir, "deck.pptx");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "deck.pptx"), deck);
            // The presentation is opened from the copy, so publishing never touches
            // Data/deck.pptx.
            _presentation = new PowerPoint.Application().Presentations.Open(deck);
        }

        public void Dispose()
        {
            _presentation.Close();
        }

        [Fact]
        public void PublishToMyComputerWritesTheHtml5Page()
        {
            string output = Directory.CreateDirectory(Path.Combine(_dir, "out")).FullName;
            // The pre-publish check must pass before DoPublish is started.
            Assert.True(Html5PointHandler.CheckAndDoPrePublishProcess());
            // Tab 0 keeps My Computer; the one extra step closes the preview window once it is
            // visible and returns false until then.
            Publish(0, form => TestWindows.Find(form, "TextBoxXOutputPath").Text = output, () => Close(Open<Preview>()));
            string html = File.ReadAllText(Path.Combine(output, "deck.html"));
            Assert.Contains("Slide 1 text", html);
            Assert.Contains("Slide 2 text", html);
            Assert.True(Directory.Exists(Path.Combine(output, "deck")));
        }

        [Fact]
        public void PublishToLmsWritesTheScormZip()
        {
            string output = Directory.CreateDirectory(Path.Combine(_dir, "lms")).FullName;
            // The LMS tab needs a course title and a keyword; the run ends once the success
            // message has been shown.
            Publish(1, form =>
            {
                TestWindows.Find(form, "TextBoxXOutputPath").Text = output;
                TestWindows.Find(form, "TextBoxXLmsCourseTitle").Text = "Deck course";
                TestWindows.Find(form, "TextBoxXLmsKeyword").Text = "deckwords";
            }, () => _shown.Contains(GeneralConstants.MsgConversionSuccess));
            // The output named deck gives deck.zip, whose manifest must carry the keyword.
            using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(Path.Combine(output, "deck.zip")))
            {
                Assert.Contains("deckwords", new StreamReader(zip.GetInputStream(zip.GetEntry("imsmanifest.xml"))).ReadToEnd());
                Assert.Contains(zip.Cast<ICSharpCode.SharpZipLib.Zip.ZipEntry>(), e => e.Name.EndsWith(".html"));
            }
        }

        [Fact]
        public void PublishToFtpUploadsTheOutputFolder()
        {
            // The server is disposed only after the checks, so the uploaded files can still be
            // read from its root.
            using (var server = new LocalFtpServer())
            {
                Publish(2, form =>
                {
                    // Host and port go into one field as host:port.
                    TestWindows.Find(form, "TextBoxXFtpHostName").Text = "127.0.0.1:" + server.Port;
                    TestWindows.Find(form, "TextBoxXFtpFolderName").Text = "upload";
                    TestWindows.Find(form, "TextBoxXFtpUserName").Text = "anonymous";
                    TestWindows.Find(form, "TextBoxXFtpPassword").Text = "guest";
                }, () => _shown.Contains("Uploading has been completed successfully."));
                // The upload folder starts empty, so no prompt about an existing folder should
                // have appeared.
                Assert.DoesNotContain(_shown, m => m.StartsWith("The remote folder already contains a folder"));
                string uploaded = Path.Combine(server.Root, "upload");
                Assert.Contains("Slide 1 text", File.ReadAllText(Path.Combine(uploaded, "deck.html")));
                Assert.NotEmpty(Directory.GetFiles(Path.Combine(uploaded, "deck"), "*", SearchOption.AllDirectories));
            }
        }

        [Fact]
        public void PublishWithoutOutputFolderShowsTheValidationMessage()
        {
            // An empty output path must raise the validation message; the step then cancels the
            // publish window so that DoPublish can return.
            Publish(0, form => TestWindows.Find(form, "TextBoxXOutputPath").Text = "", () =>
            {
                if (!_shown.Contains("Please enter a valid output path.")) return false;
                Click(Open<Html5PointInterface>(), "ButtonXCancel");
                return true;
            });
        }

        [Fact]
        public void ShowAboutInterfaceOpensTheAboutBox()
        {
            FormAbout about = null;
            // The first step stores the visible about box once it shows; the second clicks OK on
            // it.
            TestWindows.Run("HTML5Point", _shown, Html5PointHandler.ShowAboutInterface, () => (about = Open<FormAbout>()) != null, () =>
            {
                Click(about, "buttonOk");
                return true;
            });
            Assert.Equal("About HTML5Point", about.Text);
        }

        [Fact]
        public void CheckAndDoActivationShowsTheWizardAndStaysUnactivated()
        {
            // Starts as true, so the assert shows that CheckAndDoActivation itself returned false
            // after the wizard was cancelled.
            bool activated = true;
            TestWindows.Run("HTML5Point", _shown, () => activated = Html5PointHandler.CheckAndDoActivation(), () =>
            {
                var wizard = Open<ActivationWizardForm>();
                if (wizard == null) return false;
                Click(wizard, "buttonCancel");
                return true;
            });
            Assert.False(activated);
        }

        // DoPublish: on the settings window, choose the tab (1 LMS, 2 FTP; 0 keeps the one it opens on, My Computer),
        // name the output "deck", fill in the rest and press Publish; then the steps that follow.
        private void Publish(int tab, Action<Html5PointInterface> fill, params Func<bool>[] after)
        {
            // This first step returns false until the publish window is visible, then fills it in
            // and presses Publish.
            var steps = new List<Func<bool>>
            {
                () =>
                {
                    var form = Open<Html5PointInterface>();
                    if (form == null) return false;
                    var tabs = (SuperTabStrip)TestWindows.Find(form, "SuperTabStripPublishType");
                    // Tab 0 leaves the tab strip on the tab it opened with.
                    if (tab > 0)
                    {
                        tabs.SelectedTabIndex = tab;
                        tabs.Tabs[tab].RaiseClick();
                    }
                    // The output name deck is what the deck.html, deck.zip and deck folder checks
                    // in the tests rely on.
                    TestWindows.Find(form, "TextBoxXOutputFileName").Text = "deck";
                    fill(form);
                    Click(form, "ButtonXPublish");
                    return true;
                }
            };
            steps.AddRange(after);
            TestWindows.Run("HTML5Point", _shown, Html5PointHandler.DoPublish, steps.ToArray());
        }

        private static T Open<T>() where T : Form
        {
            // Only visible forms count; returns null when none is open yet.
            return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        }

        private static void Click(Form form, string button)
        {
            // BeginInvoke posts the click to the form's thread and returns at once, so a modal
            // window opened by the click cannot block the step.
            form.BeginInvoke((Action)((Button)TestWindows.Find(form, button)).PerformClick);
        }

        private static bool Close(Form form)
        {
            // Returns false for a form that is not open yet, so Close can serve directly as a
            // waiting step.
            if (form == null) return false;
            form.BeginInvoke((Action)form.Close);
            return true;
        }
    }
}
