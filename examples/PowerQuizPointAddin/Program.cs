// PowerPoint's part for the PowerQuizPoint add-in (017): opens a presentation in the PowerPoint stand-in, fills a quiz
// and calls PQP_Quiz through its windows (settings, progress); then SaveAs/Load, Export/Import and a missing folder.
// Usage: PowerQuizPointAddin.exe deck.pptx   (writes deck.pptx, deck-saved.pptx and deck.xml beside it)
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ZendaVik.PowerQuizPoint.Common;
using ZendaVik.PowerQuizPoint.Interface;
using ZendaVik.PowerQuizPoint.Manip;
using ZendaVik.TelneRex.Quiz;
using Core = Microsoft.Office.Core;
using PPT = Microsoft.Office.Interop.PowerPoint;

static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        // With no argument the deck is quiz.pptx in the current folder; stem drops the extension,
        // so deck.pptx in folder q gives q\deck, from which q\deck-saved.pptx and q\deck.xml are
        // named.
        string deck = Path.GetFullPath(args.Length > 0 ? args[0] : "quiz.pptx");
        string stem = Path.Combine(Path.GetDirectoryName(deck), Path.GetFileNameWithoutExtension(deck));
        // The quiz template files are looked up in a PowerQuizPoint folder beside the running
        // executable.
        string install = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PowerQuizPoint");

        // PowerPoint: the running instance, with the presentation open.
        var app = new PPT.Application();
        // A new presentation is saved under the deck's name at once, because after the conversion
        // it is looked up by that file name.
        if (File.Exists(deck)) app.Presentations.Open(deck, Core.MsoTriState.msoFalse, Core.MsoTriState.msoFalse, Core.MsoTriState.msoTrue);
        else app.Presentations.Add(Core.MsoTriState.msoTrue).SaveAs(deck, PPT.PpSaveAsFileType.ppSaveAsDefault, Core.MsoTriState.msoFalse);

        var quiz = new PQP_Quiz();
        quiz.Settings.Template.PQPLayout = Path.Combine(install, "General.dat");
        quiz.Settings.Template.Design = Path.Combine(install, "General.pot");
        var slideDefault = quiz.Settings.QuestionDefault.QuestionSlide;
        slideDefault.NextButtonVisible = slideDefault.BackButtonVisible = true;
        slideDefault.NextButtonText = "Next";
        slideDefault.BackButtonText = "Back";
        // The keys go in pairs as Key1 then Key2, so this question gets the answers (True, True)
        // and (False, False), and the matching question gets (France, Paris), (Italy, Rome) and
        // (Spain, Madrid).
        AddQuestion(quiz, PqpQuestionType.TrueFalse, "True or false", "The sun is a star.", "True", "True", "False", "False");
        AddQuestion(quiz, PqpQuestionType.MultipleChoice, "Multiple choice", "Which is a prime number?", "False", "4", "True", "7", "False", "9");
        AddQuestion(quiz, PqpQuestionType.Matching, "Matching", "Match each country to its capital.", "France", "Paris", "Italy", "Rome", "Spain", "Madrid");
        AddQuestion(quiz, PqpQuestionType.Sequence, "Sequence", "Put the numbers in order.", "1", "one", "2", "two", "3", "three");

        // The settings window, as the user fills it in.
        using (var settings = new FrmGeneralSettings { Quiz = quiz })
        {
            settings.Show();
            ((NumericUpDown)settings.Controls["intInptPassrate"]).Value = 60;
            ((CheckBox)settings.Controls["chkShowQuestionIndex"]).Checked = true;
            ((CheckBox)settings.Controls["chkEnableReviewQuiz"]).Checked = true;
            settings.Controls["txtQuizDescription"].Text = "A short quiz of four questions.";
            settings.Controls["txtQuizFinishedMessage"].Text = "Thank you for taking the quiz.";
            // The values typed into the controls reach the quiz only through this call, so it must
            // come before the window closes.
            settings.UpdateSettingsFromForm();
            settings.Close();
        }

        // The progress window converts the quiz into the active presentation and closes at the end.
        var progress = new FrmQuizApplyProgress { PQPQuiz = quiz, InterfaceSettings = new PQPInterfaceSettings { DialogIcon = SystemIcons.Application } };
        // Printing the bar's value against its maximum when the window closes shows how far the
        // conversion got.
        progress.FormClosing += (s, e) => Console.WriteLine("Progress: " + progress.progressApplyQuiz.Value + "/" + progress.progressApplyQuiz.Maximum);
        // Blocks until the progress window closes, so the slides below are read only after the
        // conversion.
        Application.Run(progress);

        var pres = app.Presentations[Path.GetFileName(deck)];
        foreach (PPT.Slide slide in pres.Slides)
        {
            // Lists each shape tagged PQP_ANSGROUP "True" as its name followed by its
            // PQP_SHAPE_TYPE tag in brackets, after the slide's index, name and question type.
            var answers = slide.Shapes.Cast<PPT.Shape>().Where(s => s.Tags["PQP_ANSGROUP"] == "True").Select(s => s.Name + "[" + s.Tags["PQP_SHAPE_TYPE"] + "]");
            Console.WriteLine(slide.SlideIndex + " " + slide.Name + " " + slide.Tags["PQP_QUESTIONTYPE"] + " " + string.Join(" ", answers));
        }

        // SaveAs a new presentation, then Load it back.
        var done = new ManualResetEvent(false);
        // The handler is attached before SaveAs so that a signal raised during the call is not
        // lost; if the event never fires, WaitOne blocks for good.
        quiz.OnQuestionConversionEnd += () => done.Set();
        quiz.SaveAs(stem + "-saved.pptx", PqpFileType.Pptx);
        done.WaitOne();
        var loaded = new PQP_Quiz();
        loaded.Load(stem + "-saved.pptx");
        // The loaded quiz is compared without the feedback messages, while the imported one at the
        // Import step is compared with them.
        bool ok = Report("Load", quiz, loaded, false);

        // Export the quiz XML, then Import it.
        quiz.Export(stem + ".xml", PqpFileType.Xml);
        var imported = new PQP_Quiz();
        imported.Import(stem + ".xml", PqpFileType.Xml);
        ok &= Report("Import", quiz, imported, true);

        // A folder that does not exist.
        string missing = Path.Combine(Path.GetDirectoryName(deck), "missing", "quiz.pptx");
        // Reaching the line after the call means no exception was thrown, which counts as a
        // failure; an exception of any other type ends the program.
        try { quiz.SaveAs(missing, PqpFileType.Pptx); ok = false; } catch (PqpQuizException e) { Console.WriteLine("SaveAs: " + e.Message); }
        try { quiz.Export(missing, PqpFileType.Xml); ok = false; } catch (PqpQuizException e) { Console.WriteLine("Export: " + e.Message); }
        // The exit code is 0 only when both comparisons matched and both calls into the missing
        // folder threw PqpQuizException.
        return ok ? 0 : 1;
    }

    static void AddQuestion(PQP_Quiz quiz, PqpQuestionType type, string header, string text, params string[] keys)
    {
        var q = new PQP_QuizQuestion { Type = type, Header = header, Text = text, Score = 10, CorrectMSG = "Correct", CorrectMSGDescrip = "Well done.", WrongMSG = "Wrong", WrongMSGDescrip = "Try again." };
        // An odd number of keys makes keys[i + 1] run past the end of the array and throw.
        for (int i = 0; i < keys.Length; i += 2) q.Answers.Add(keys[i], keys[i + 1]);
        quiz.Questions.Add(q);
    }

    /// <summary>
    /// Flattens a question into one comparable line, for example "TrueFalse|True or false|The sun
    /// is a star.|10|True=True;False=False", adding the four messages when feedback is true.
    /// </summary>
    public static string Describe(PQP_QuizQuestion q, bool feedback) =>
        q.Type + "|" + q.Header + "|" + q.Text + "|" + q.Score + "|" + string.Join(";", q.Answers.Cast<PQP_QuizQuestionAnswer>().Select(a => a.Key1 + "=" + a.Key2))
        + (feedback ? "|" + q.CorrectMSG + "|" + q.CorrectMSGDescrip + "|" + q.WrongMSG + "|" + q.WrongMSGDescrip : "");

    static bool Report(string what, PQP_Quiz expected, PQP_Quiz actual, bool feedback)
    {
        var a = expected.Questions.Cast<PQP_QuizQuestion>().Select(q => Describe(q, feedback)).ToList();
        var b = actual.Questions.Cast<PQP_QuizQuestion>().Select(q => Describe(q, feedback)).ToList();
        b.ForEach(s => Console.WriteLine(what + ": " + s));
        // SequenceEqual needs the same count and the same order of questions, so a reordered but
        // otherwise equal quiz still reports DIFFERENT.
        bool same = a.SequenceEqual(b);
        Console.WriteLine(what + (same ? ": same questions" : ": DIFFERENT questions"));
        return same;
    }
}
