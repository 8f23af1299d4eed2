// PowerPoint's part for the narrators (038 audio, 037 video): opens a presentation in the PowerPoint stand-in, selects a
// slide, runs the narrator through its own start (its Program.Main) in this process, where the stand-in lives, and when
// the narrator closes, saves the presentation.
// Usage: Narrators.exe folder audio|video deck.pptx slide
// The narrator takes the first command-line argument as its dialogs folder (AudioNarrator.dat, VideoNarrator.dat).
using System;
using System.IO;
using PPT = Microsoft.Office.Interop.PowerPoint;

static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        if (args.Length < 4 || args[1] != "audio" && args[1] != "video")
        {
            Console.WriteLine("usage: Narrators folder audio|video deck.pptx slide");
            return 1;
        }
        PPT.Presentation pres = new PPT.Application().Presentations.Open(Path.GetFullPath(args[2]));
        pres.Slides[int.Parse(args[3])].Select();
        Type narrator = args[1] == "audio" ? typeof(GardaRia.FrmAudioNarration) : typeof(Html5PointVideoNarrator.FrmVideoNarration);
        narrator.Assembly.EntryPoint.Invoke(null, null);
        pres.Save();
        pres.Close();
        return 0;
    }
}
