/*
 * Drives the Converter assembly's Program.Main through reflection, in process, both from the
 * command line and through its settings window. Run swaps Console.Out for a StringWriter around
 * each call, so the exit code and the printed text can both be checked. The first test changes a
 * copy of the sample deck through PowerPoint automation and then runs Main several times against
 * that same copy with different options. The settings test starts Main with no arguments on its
 * own STA thread and edits the window from the test thread.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ZendaVik.Tests
{
    public class ConverterProgramTests
    {
        [Fact]
        public void CommandLineConvertsTheDeckToAnHtml5Page()
        {
            TestWindows.SetupRegistry();
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string deck = Path.Combine(dir, "deck.pptx");
            // The deck is copied so that the colour change below lands in the temp copy and
            // Data/deck.pptx stays as it was.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "deck.pptx"), deck);
            var pres = new Microsoft.Office.Interop.PowerPoint.Application().Presentations.Open(deck);
            pres.Slides[2].Shapes[2].TextFrame.TextRange.Font.Color.RGB = 0x64381F; // 1F3864 in PowerPoint's 0x00BBGGRR
            // The deck is saved and closed before the conversion, so Main reads the changed colour
            // from the file.
            pres.Save();
            pres.Close();
            string settings = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "settings.xml");
            // The out folder does not exist yet; Main is expected to create it and to put the
            // asset folder deck, named after the page, beside the page.
            string page = Path.Combine(dir, "out", "deck.html");
            string log = Path.Combine(dir, "conv.log"), status = Path.Combine(dir, "status.log"), warnings = Path.Combine(dir, "warn.xml");

            string output;
            // Exit code 0 marks success; every log option is given so that each file's content can
            // be checked below.
            Assert.Equal(0, Run(out output, "-input", deck, "-output", page, "-xml", settings, "-log", log, "-statusLog", status, "-warnings", warnings));
            string html = File.ReadAllText(page);
            Assert.Contains("Slide 1 text", html);
            Assert.Contains("Slide 2 text", html);
            // The colour set on slide 2 must reach the page as CSS in RRGGBB order.
            Assert.Contains("color:#1F3864", html);
            Assert.DoesNotContain(",a:1,", html); // no slide advances on its own
            Assert.True(Directory.Exists(Path.Combine(dir, "out", "deck")));
            Assert.Contains("Conversion status Success", File.ReadAllText(log));
            Assert.Contains("status:\"success\"", File.ReadAllText(status));
            Assert.True(File.Exists(warnings));

            // A missing input gives exit code 1 and a console message, which Run captures in
            // output.
            Assert.Equal(1, Run(out output, "-input", Path.Combine(dir, "none.pptx"), "-output", page));
            Assert.Contains("input file does not exist", output);
            string second = Path.Combine(dir, "second", "deck.html");
            // A start and end index of 2 convert only the second slide; the page goes to its own
            // folder so the first page is not overwritten.
            Assert.Equal(0, Run(out output, "-input", deck, "-output", second, "-xml", settings, "-slidestartindex", "2", "-slideendindex", "2"));
            Assert.Contains("Slide 2 text", File.ReadAllText(second));
            Assert.DoesNotContain("Slide 1 text", File.ReadAllText(second));
            // A range of 5 to 6 lies past the two slides seen above and gives exit code 2.
            Assert.Equal(2, Run(out output, "-input", deck, "-output", Path.Combine(dir, "range", "deck.html"), "-xml", settings,
                "-slidestartindex", "5", "-slideendindex", "6"));
        }

        [Fact]
        public void SettingsWindowSavesTheFileThatXmlReads()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            int rc = -1;
            // Main with no arguments opens the settings window; it runs on an STA thread, as
            // Windows Forms needs, and its exit code is kept in rc.
            var thread = new Thread(() => rc = (int)Main.Invoke(null, new object[] { new string[0] }));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Form form = null;
            // Polls Application.OpenForms every 100 ms, up to 300 times (about 30 seconds),
            // looking for the window by its type name.
            for (int i = 0; i < 300 && form == null; i++)
            {
                Thread.Sleep(100);
                form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "FormCreateXml");
            }
            Assert.NotNull(form);
            // Invoke runs the edits on the window's own thread and waits for them; closing the
            // window is what lets Main return.
            form.Invoke((Action)(() =>
            {
                form.Controls.Find("textBoxPath", true)[0].Text = path;
                ((CheckBox)form.Controls.Find("Output.LoopPresentation", true)[0]).Checked = true;
                form.Controls.Find("Lms.CourseTitle", true)[0].Text = "Course one";
                ((Button)form.Controls.Find("buttonSave", true)[0]).PerformClick();
                form.Close();
            }));
            // Main gets 30 seconds to exit after the window is closed.
            Assert.True(thread.Join(30000));
            Assert.Equal(0, rc);

            // Reading the file back with Settings.DeserializeObject checks that the checkbox and
            // the text box both reached the saved file.
            var read = new Converter.Settings.Settings().DeserializeObject(path, typeof(Converter.Settings.Settings));
            Assert.True(read.outputSettings.LoopPresentation);
            Assert.Equal("Course one", read.lmsSettings.CourseTitle);
        }

        private static MethodInfo Main
        {
            // Loads the Converter assembly by name on each access and returns its non-public
            // static Main.
            get { return Assembly.Load("Converter").GetType("Converter.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static); }
        }

        // Converter.exe's Main with args; its console output in output.
        private static int Run(out string output, params string[] args)
        {
            // The previous writer is restored in finally, so a throwing Main does not leave
            // Console.Out redirected, and output is filled either way.
            TextWriter console = Console.Out;
            var writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                return (int)Main.Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(console);
                output = writer.ToString();
            }
        }
    }
}
