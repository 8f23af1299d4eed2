/*
 * Drives the PowerFlashPoint publish window end to end, with a two-slide deck open in PowerPoint.
 * Each test copies the sample deck into its own temporary folder, then calls Publish with a tab
 * index, a form-filling action and optional follow-up steps. Publish writes the settings where the
 * window reads them and hands a list of polled steps to TestWindows.Run. Run shows the window on
 * its own thread, closes message boxes and records their texts in _shown. The test then checks the
 * files written under its folder, or the messages that were shown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Xunit;
using ZendaVik.PowerFlashPoint.PowerFlashPointInterface;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace ZendaVik.Tests
{
    /// <summary>
    /// The PowerFlashPoint add-in (009) as PowerPoint calls it: a two-slide deck is open in the PowerPoint stand-in; the publish
    /// window is shown and, on OK, StartPublishing runs (here through PowerFlashPoint.exe, 035).
    /// </summary>
    [Collection("PowerPoint")]
    public class PowerFlashPointAddinTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test gets its own
        /// unique output folder here.
        /// </summary>
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pfpaddin" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly string _installFolder;
        private readonly PowerFlashPointSettings _settings;
        private readonly PowerPoint.Presentation _presentation;
        // The texts of the add-in's message boxes, each closed as it shows.
        private readonly List<string> _shown = new List<string>();

        public PowerFlashPointAddinTests()
        {
            // Runs the registry setup script and returns the repository folder, which holds the
            // install tree.
            string dir = TestWindows.SetupRegistry();
            _installFolder = Path.Combine(dir, "install", "PowerFlashPoint");
            // The install folder's settings are loaded once per test and changed by individual
            // tests; Publish then saves them where the window reads them, so any change must come
            // before Publish.
            _settings = (PowerFlashPointSettings)XmlHandler.DeSerializeAndLoadFromXml(Path.Combine(_installFolder, "SupportFiles", "Settings.xml"), typeof(PowerFlashPointSettings));
            string deck = Path.Combine(_dir, "deck.pptx");
            // The deck is copied so that PowerPoint opens and may change the test's own copy,
            // never the data file.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "deck.pptx"), deck);
            _presentation = new PowerPoint.Application().Presentations.Open(deck);
        }

        public void Dispose()
        {
            // Closes the deck so the next test in the serialised collection starts with no
            // presentation open.
            _presentation.Close();
        }

        [Fact]
        public void PublishToComputerWritesTheSwfAndItsHtmlWrapper()
        {
            // Tab 0 is Computer; with nothing extra filled in, the output lands in a "deck" folder
            // inside the test folder.
            Publish(0, form => { });
            // An uncompressed SWF file starts with the three ASCII bytes "FWS".
            Assert.Equal("FWS", Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(_dir, "deck", "deck.swf")), 0, 3));
            Assert.Contains("deck.swf", File.ReadAllText(Path.Combine(_dir, "deck", "deck.html")));
            // The success text is one of the message boxes that TestWindows.Run closed and
            // recorded.
            Assert.Contains("Conversion has been completed successfully.", _shown);
        }

        [Fact]
        public void PublishToCdWritesTheFolderWithAutoRun()
        {
            // Tab 1 is CD, which writes an executable and an AutoRun.inf whose open entry names
            // it.
            Publish(1, form => { });
            Assert.Contains("open=deck", File.ReadAllText(Path.Combine(_dir, "deck", "AutoRun.inf")));
            Assert.True(File.Exists(Path.Combine(_dir, "deck", "deck.exe")));
        }

        [Fact]
        public void PublishToLmsWritesTheScormZip()
        {
            _settings.LmsSupport.LessonDuration = true; // with the saved time allowed, 00:30:00; the LMS panel stays folded
            Publish(2, form => { });
            // Unlike the Computer and CD tabs, the LMS tab writes a single zip straight into the
            // output folder, not a "deck" subfolder.
            using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(Path.Combine(_dir, "deck.zip")))
            {
                // The lesson duration set above must appear in the SCORM manifest as the maximum
                // time allowed.
                Assert.Contains("<adlcp:maxtimeallowed>00:30:00</adlcp:maxtimeallowed>", new StreamReader(zip.GetInputStream(zip.GetEntry("imsmanifest.xml"))).ReadToEnd());
                Assert.NotNull(zip.GetEntry("pres.swf"));
            }
        }

        [Fact]
        public void PublishToFtpUploadsTheOutput()
        {
            // The FTP server's Root folder is where uploads land, so the "upload" folder named in
            // the form appears beneath it.
            using (var server = new LocalFtpServer())
            {
                // Publish with the FTP details empty: the message unfolds the FTP panel, where they are typed; Publish again.
                Publish(4, form => { }, () => _shown.Contains("Please complete the FTP details.")
                    && ((ExpandablePanel)TestWindows.Find(Open<FlashConverterForm>(), "expandFTPSettings")).Expanded
                    && Type("txtFtpHostName", "127.0.0.1:" + server.Port) && Type("txtFtpFolderName", "upload")
                    && Type("txtFtpUserName", "anonymous") && Type("txtFtpPassword", "guest") && Click(Open<FlashConverterForm>(), "btnPublish"));
                // The files uploaded over FTP are checked on disk in the server's folder.
                string uploaded = Path.Combine(server.Root, "upload");
                Assert.Equal("FWS", Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(uploaded, "deck.swf")), 0, 3));
                Assert.True(File.Exists(Path.Combine(uploaded, "deck.html")));
            }
        }

        [Fact]
        public void PublishToSlideServeShowsTheRefusedSignIn()
        {
            // The SlideServe process listens on a free loopback port and is killed when the using
            // block ends.
            using (var slideServe = new SlideServeStandIn())
            {
                // Must be set before Publish, which serialises _settings for the window to read.
                _settings.SlideServeSettings.ServiceAddress = slideServe.Address;
                // Tab 3 is SlideServe; the member login is chosen and credentials typed, then the
                // refused login is awaited and the window cancelled so ShowDialog returns without
                // OK and StartPublishing never runs.
                Publish(3, form =>
                {
                    ((RadioButton)TestWindows.Find(form, "rbtnAsMember")).Checked = true;
                    TestWindows.Find(form, "txtSlideServeUserName").Text = "someone";
                    TestWindows.Find(form, "txtSlideServePassWord").Text = "secret";
                }, () => _shown.Contains("Login Failed.") && Click(Open<FlashConverterForm>(), "btnCancel"));
            }
        }

        [Fact]
        public void PublishWithoutOutputFolderShowsTheValidationMessage()
        {
            // Clearing the output path makes Publish fail validation; Cancel then closes the
            // window, because Run needs the window closed before all steps can count as done.
            Publish(0, form => TestWindows.Find(form, "txtOutputPath").Text = "",
                () => _shown.Contains("Please enter a valid output path.") && Click(Open<FlashConverterForm>(), "btnCancel"));
        }

        // The settings the window reads (the install folder's, the output in this test's folder), then the window: choose the
        // tab (0 Computer, 1 CD, 2 LMS, 3 SlideServe, 4 FTP), name the output "deck", fill in the rest and press Publish
        // (once the button is enabled); then the steps that follow.
        private void Publish(int tab, Action<FlashConverterForm> fill, params Func<bool>[] after)
        {
            // Points the output at this test's folder before the settings are saved.
            _settings.General.OutputFolder = _dir;
            // CreateDirectory returns the existing folder if it is already there, so this works on
            // repeated runs.
            string settingsFolder = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PowerFlashPoint")).FullName;
            // The window reads its settings from this file under the user's application data, not
            // from the install folder.
            XmlHandler.SerializeAndSaveAsXml(Path.Combine(settingsFolder, "Settings.xml"), typeof(PowerFlashPointSettings), _settings);
            // The steps are polled by Run's timer; each one is retried every tick until it returns
            // true.
            var steps = new List<Func<bool>>
            {
                () =>
                {
                    // Returns false until the dialog is visible, so the first step waits for the
                    // window to appear.
                    var form = Open<FlashConverterForm>();
                    if (form == null) return false;
                    // Setting SelectedTabIndex alone would not run the tab's click handler, so
                    // RaiseClick follows it.
                    var tabs = (SuperTabStrip)TestWindows.Find(form, "tabCtrlMainButtons");
                    tabs.SelectedTabIndex = tab;
                    tabs.Tabs[tab].RaiseClick();
                    TestWindows.Find(form, "txtOutputFileName").Text = "deck";
                    fill(form);
                    return true;
                },
                () => TestWindows.Find(Open<FlashConverterForm>(), "btnPublish").Enabled && Click(Open<FlashConverterForm>(), "btnPublish")
            };
            // Caller steps run only after the Publish click has been posted.
            steps.AddRange(after);
            // Message boxes captioned "PowerFlashPoint" are closed and their texts added to
            // _shown.
            TestWindows.Run("PowerFlashPoint", _shown, () =>
            {
                // ShowDialog blocks this thread's message loop, where Run's timer ticks;
                // publishing starts only on OK, and the thread ends once it returns, which lets
                // Run's Join finish.
                using (var form = new FlashConverterForm { InstallFolder = _installFolder })
                    if (form.ShowDialog() == DialogResult.OK)
                        form.StartPublishing();
            }, steps.ToArray());
        }

        private static T Open<T>() where T : Form
        {
            // Returns null when no visible form of that type is open; the first Publish step
            // relies on this null.
            return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        }

        // Types into a box the user sees.
        private static bool Type(string box, string text)
        {
            // A failed assert throws inside the timer tick, where Run catches it, closes every
            // window and rethrows it on the test thread.
            Control control = TestWindows.Find(Open<FlashConverterForm>(), box);
            Assert.True(control.Visible && control.Enabled, box + " is out of the user's reach");
            control.Text = text;
            // Always true, so calls can be chained with && inside a step.
            return true;
        }

        private static bool Click(Form form, string button)
        {
            // The click is queued rather than run in place, so the step returns true and Run
            // advances before any message box opened by the click starts a nested loop that would
            // tick this step again.
            form.BeginInvoke((Action)((Button)TestWindows.Find(form, button)).PerformClick);
            return true;
        }
    }
}
