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
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pfpaddin" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly string _installFolder;
        private readonly PowerFlashPointSettings _settings;
        private readonly PowerPoint.Presentation _presentation;
        // The texts of the add-in's message boxes, each closed as it shows.
        private readonly List<string> _shown = new List<string>();

        public PowerFlashPointAddinTests()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "install", "setup-registry.sh")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            using (Process setup = Process.Start(new ProcessStartInfo("sh", "\"" + Path.Combine(dir, "install", "setup-registry.sh") + "\"") { UseShellExecute = false }))
                setup.WaitForExit();
            _installFolder = Path.Combine(dir, "install", "PowerFlashPoint");
            _settings = (PowerFlashPointSettings)XmlHandler.DeSerializeAndLoadFromXml(Path.Combine(_installFolder, "SupportFiles", "Settings.xml"), typeof(PowerFlashPointSettings));
            string deck = Path.Combine(_dir, "deck.pptx");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "deck.pptx"), deck);
            _presentation = new PowerPoint.Application().Presentations.Open(deck);
        }

        public void Dispose()
        {
            _presentation.Close();
        }

        [Fact]
        public void PublishToComputerWritesTheSwfAndItsHtmlWrapper()
        {
            Publish(0, form => { });
            Assert.Equal("FWS", Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(_dir, "deck", "deck.swf")), 0, 3));
            Assert.Contains("deck.swf", File.ReadAllText(Path.Combine(_dir, "deck", "deck.html")));
            Assert.Contains("Conversion has been completed successfully.", _shown);
        }

        [Fact]
        public void PublishToCdWritesTheFolderWithAutoRun()
        {
            Publish(1, form => { });
            Assert.Contains("open=deck", File.ReadAllText(Path.Combine(_dir, "deck", "AutoRun.inf")));
            Assert.True(File.Exists(Path.Combine(_dir, "deck", "deck.exe")));
        }

        [Fact]
        public void PublishToLmsWritesTheScormZip()
        {
            Publish(2, form => { });
            using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(Path.Combine(_dir, "deck.zip")))
            {
                Assert.NotNull(zip.GetEntry("imsmanifest.xml"));
                Assert.NotNull(zip.GetEntry("pres.swf"));
            }
        }

        [Fact]
        public void PublishToFtpUploadsTheOutput()
        {
            using (var server = new LocalFtpServer())
            {
                Publish(4, form =>
                {
                    Find(form, "txtFtpHostName").Text = "127.0.0.1:" + server.Port;
                    Find(form, "txtFtpFolderName").Text = "upload";
                    Find(form, "txtFtpUserName").Text = "anonymous";
                    Find(form, "txtFtpPassword").Text = "guest";
                });
                string uploaded = Path.Combine(server.Root, "upload");
                Assert.Equal("FWS", Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(uploaded, "deck.swf")), 0, 3));
                Assert.True(File.Exists(Path.Combine(uploaded, "deck.html")));
            }
        }

        [Fact]
        public void PublishToSlideServeShowsTheRefusedSignIn()
        {
            using (var slideServe = new SlideServeStandIn())
            {
                _settings.SlideServeSettings.ServiceAddress = slideServe.Address;
                Publish(3, form =>
                {
                    ((RadioButton)Find(form, "rbtnAsMember")).Checked = true;
                    Find(form, "txtSlideServeUserName").Text = "someone";
                    Find(form, "txtSlideServePassWord").Text = "secret";
                }, () => _shown.Contains("Login Failed.") && Click(Open<FlashConverterForm>(), "btnCancel"));
            }
        }

        [Fact]
        public void PublishWithoutOutputFolderShowsTheValidationMessage()
        {
            Publish(0, form => Find(form, "txtOutputPath").Text = "",
                () => _shown.Contains("Please enter a valid output path.") && Click(Open<FlashConverterForm>(), "btnCancel"));
        }

        // The settings the window reads (the install folder's, the output in this test's folder), then the window: choose the
        // tab (0 Computer, 1 CD, 2 LMS, 3 SlideServe, 4 FTP), name the output "deck", fill in the rest and press Publish
        // (once the button is enabled); then the steps that follow.
        private void Publish(int tab, Action<FlashConverterForm> fill, params Func<bool>[] after)
        {
            _settings.General.OutputFolder = _dir;
            string settingsFolder = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PowerFlashPoint")).FullName;
            XmlHandler.SerializeAndSaveAsXml(Path.Combine(settingsFolder, "Settings.xml"), typeof(PowerFlashPointSettings), _settings);
            var steps = new List<Func<bool>>
            {
                () =>
                {
                    var form = Open<FlashConverterForm>();
                    if (form == null) return false;
                    var tabs = (SuperTabStrip)Find(form, "tabCtrlMainButtons");
                    tabs.SelectedTabIndex = tab;
                    tabs.Tabs[tab].RaiseClick();
                    Find(form, "txtOutputFileName").Text = "deck";
                    fill(form);
                    return true;
                },
                () => Find(Open<FlashConverterForm>(), "btnPublish").Enabled && Click(Open<FlashConverterForm>(), "btnPublish")
            };
            steps.AddRange(after);
            RunWindow(() =>
            {
                using (var form = new FlashConverterForm { InstallFolder = _installFolder })
                    if (form.ShowDialog() == DialogResult.OK)
                        form.StartPublishing();
            }, steps.ToArray());
        }

        private static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        }

        private static Control Find(Form form, string name)
        {
            return form.Controls.Find(name, true).Single();
        }

        private static bool Click(Form form, string button)
        {
            form.BeginInvoke((Action)((Button)Find(form, button)).PerformClick);
            return true;
        }

        // Shows a window on its own thread; a timer there closes the add-in's message boxes (keeping their texts) and
        // runs the steps in turn, each until it answers true.
        private void RunWindow(Action show, params Func<bool>[] steps)
        {
            Exception error = null;
            int next = 0;
            var thread = new Thread(() =>
            {
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        try
                        {
                            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Text == "PowerFlashPoint" && f.Visible).ToArray())
                            {
                                string text = box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string))
                                    .Select(f => (string)f.GetValue(box)).FirstOrDefault(t => t != null && t != "PowerFlashPoint");
                                if (box.Tag == null) lock (_shown) _shown.Add(text);
                                box.Tag = "closed";
                                box.BeginInvoke((Action)box.Close);
                            }
                            if (next < steps.Length && steps[next]()) next++;
                        }
                        catch (Exception ex)
                        {
                            error = ex;
                            next = steps.Length;
                            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.BeginInvoke((Action)f.Close);
                        }
                    };
                    timer.Start();
                    try { show(); }
                    catch (Exception ex) { error = error ?? ex; }
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(300)), "the window did not close; messages: " + string.Join(" | ", _shown));
            if (error != null) throw error;
            Assert.True(next == steps.Length, "the window closed before step " + (next + 1) + "; messages: " + string.Join(" | ", _shown));
        }
    }
}
