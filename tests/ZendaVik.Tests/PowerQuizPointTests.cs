/*
 * Builds an eight-question quiz in a new PowerPoint presentation, checks the slides and tags it
 * produces, then saves, loads, exports and imports it and compares the questions. Add creates the
 * questions, and Describe reduces each one to a string so that lists of questions can be compared
 * in order. The general settings form copies its controls into quiz.Settings before the progress
 * window applies the quiz. Counting the conversion events shows that every question was handled.
 * The last checks cover saving and exporting into a folder that does not exist.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZendaVik.PowerQuizPoint.Common;
using ZendaVik.PowerQuizPoint.Interface;
using ZendaVik.PowerQuizPoint.Manip;
using ZendaVik.TelneRex.Quiz;
using Core = Microsoft.Office.Core;
using PPT = Microsoft.Office.Interop.PowerPoint;

namespace ZendaVik.Tests
{
    // PowerPoint's stand-in is one running instance: PowerPoint tests run one at a time.
    [Collection("PowerPoint")]
    public class PowerQuizPointTests
    {
        /// <summary>
        /// Example: the first question gives "TrueFalse|TrueFalse|The sun is a
        /// star.|5|True=True;False=False"; CorrectMSG and WrongMSG are not included.
        /// </summary>
        static string Describe(PQP_QuizQuestion q) =>
            q.Type + "|" + q.Header + "|" + q.Text + "|" + q.Score + "|" + string.Join(";", q.Answers.Cast<PQP_QuizQuestionAnswer>().Select(a => a.Key1 + "=" + a.Key2));

        /// <summary>
        /// Keys come in pairs of Key1 then Key2; an odd count fails at keys[i + 1].
        /// </summary>
        static void Add(PQP_Quiz quiz, PqpQuestionType type, string text, params string[] keys)
        {
            var q = new PQP_QuizQuestion { Type = type, Header = type.ToString(), Text = text, Score = 5, CorrectMSG = "Correct", WrongMSG = "Wrong" };
            // For multiple choice each pair is a "True"/"False" flag then the answer text, e.g.
            // "False", "4".
            for (int i = 0; i < keys.Length; i += 2) q.Answers.Add(keys[i], keys[i + 1]);
            quiz.Questions.Add(q);
        }

        [Fact]
        public void QuizIsBuiltInThePresentationLoadedBackAndExported()
        {
            // Walks up from the test binaries until a folder holding install/PowerQuizPoint is
            // found.
            string install = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(install, "install", "PowerQuizPoint"))) install = Path.GetDirectoryName(install);
            install = Path.Combine(install, "install", "PowerQuizPoint");
            string dir = Path.Combine(Path.GetTempPath(), "pqp-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string deck = Path.Combine(dir, "quiz.pptx");

            var app = new PPT.Application();
            // Saving gives the new presentation the name "quiz.pptx", which the later lookups by
            // name rely on.
            app.Presentations.Add(Core.MsoTriState.msoTrue).SaveAs(deck, PPT.PpSaveAsFileType.ppSaveAsDefault, Core.MsoTriState.msoFalse);
            var quiz = new PQP_Quiz();
            quiz.Settings.Template.PQPLayout = Path.Combine(install, "General.dat");
            quiz.Settings.Template.Design = Path.Combine(install, "General.pot");
            // Enough questions, with their correct and wrong slides, that one lost by PQP's pool threads shows.
            for (int i = 0; i < 2; i++)
            {
                Add(quiz, PqpQuestionType.TrueFalse, "The sun is a star.", "True", "True", "False", "False");
                Add(quiz, PqpQuestionType.MultipleChoice, "Which is prime?", "False", "4", "True", "7", "False", "9");
                Add(quiz, PqpQuestionType.Matching, "Match the capitals.", "France", "Paris", "Italy", "Rome");
                Add(quiz, PqpQuestionType.Sequence, "Order them.", "1", "one", "2", "two", "3", "three");
            }

            // The form is shown so its controls exist; UpdateSettingsFromForm copies their values
            // into quiz.Settings before the using block disposes the form.
            using (var settings = new FrmGeneralSettings { Quiz = quiz })
            {
                settings.Show();
                settings.Controls["txtQuizDescription"].Text = "Eight questions.";
                ((CheckBox)settings.Controls["chkShowQuestionIndex"]).Checked = true;
                ((CheckBox)settings.Controls["chkShowQuestionResult"]).Checked = true;
                settings.UpdateSettingsFromForm();
            }
            int converted = 0;
            // Incremented atomically because questions are converted on pool threads.
            quiz.OnQuestionConverted += id => Interlocked.Increment(ref converted);
            // Application.Run blocks until the progress window closes itself after applying the
            // quiz.
            Application.Run(new FrmQuizApplyProgress { PQPQuiz = quiz, InterfaceSettings = new PQPInterfaceSettings() });

            // Four question types added twice gives 8.
            Assert.Equal(8, converted);
            var slides = app.Presentations["quiz.pptx"].Slides.Cast<PPT.Slide>().ToList();
            // Expected order: one start slide, then each question's question, correct and wrong
            // slides, then one finish slide, which is 1 + 8 × 3 + 1 = 26 slides.
            Assert.Equal(new[] { "SlideStart" }.Concat(quiz.Questions.Cast<PQP_QuizQuestion>().SelectMany(q => new[] { q.Id + "QSlide", q.Id + "CSlide", q.Id + "WSlide" }))
                .Concat(new[] { "SlideFinish" }), slides.Select(s => s.Name));
            Assert.Equal("Eight questions.", slides[0].Shapes["Description"].TextFrame.TextRange.Text);
            // The first four question slides follow Add's order: true/false, multiple choice,
            // matching, sequence.
            var questions = slides.Where(s => s.Name.EndsWith("QSlide")).Take(4).ToList();
            Assert.Equal(new[] { PqpQuestionType.TrueFalse, PqpQuestionType.MultipleChoice, PqpQuestionType.Matching, PqpQuestionType.Sequence },
                questions.Select(s => (PqpQuestionType)Enum.Parse(typeof(PqpQuestionType), s.Tags["PQP_QUESTIONTYPE"])).ToArray());
            // Answer-group shapes expected: 2 and 3 for the two and three answers, and 4 and 6 for
            // matching and sequence, which have two shapes per answer pair.
            Assert.Equal(new[] { 2, 3, 4, 6 }, questions.Select(s => s.Shapes.Cast<PPT.Shape>().Count(x => x.Tags["PQP_ANSGROUP"] == "True")));
            // questions[2] is the matching slide.
            Assert.Equal("4", questions[2].Shapes.Cast<PPT.Shape>().First(x => x.Name.StartsWith("AnsGroupRight")).Tags["PQP_SHAPE_TYPE"]);

            var done = new ManualResetEvent(false);
            // Subscribed before SaveAs so that the end event cannot be missed.
            quiz.OnQuestionConversionEnd += () => done.Set();
            Assert.True(quiz.SaveAs(Path.Combine(dir, "saved.pptx"), PqpFileType.Pptx));
            Assert.True(done.WaitOne(TimeSpan.FromMinutes(2)));
            // Saving a copy must leave the open presentation's path unchanged.
            Assert.Equal(deck, app.Presentations["quiz.pptx"].FullName);
            var loaded = new PQP_Quiz();
            Assert.True(loaded.Load(Path.Combine(dir, "saved.pptx")));
            var expected = quiz.Questions.Cast<PQP_QuizQuestion>().Select(Describe).ToList();
            // The loaded questions must match the originals field for field and in the same order.
            Assert.Equal(expected, loaded.Questions.Cast<PQP_QuizQuestion>().Select(Describe));

            quiz.Export(Path.Combine(dir, "quiz.xml"), PqpFileType.Xml);
            var imported = new PQP_Quiz();
            Assert.True(imported.Import(Path.Combine(dir, "quiz.xml"), PqpFileType.Xml));
            Assert.Equal(expected, imported.Questions.Cast<PQP_QuizQuestion>().Select(Describe));
            // CorrectMSG is not part of Describe, so it is checked on its own.
            Assert.Equal("Correct", imported.Questions[0].CorrectMSG);

            string missing = Path.Combine(dir, "missing", "quiz.pptx");
            // A target in a folder that does not exist is refused with PqpQuizException, for both
            // SaveAs and Export.
            Assert.Equal("Invalid directory.", Assert.Throws<PqpQuizException>(() => quiz.SaveAs(missing, PqpFileType.Pptx)).Message);
            Assert.Equal("Invalid directory.", Assert.Throws<PqpQuizException>(() => quiz.Export(missing, PqpFileType.Xml)).Message);
            // Reached only when every assertion passed.
            Directory.Delete(dir, true);
        }
    }
}
