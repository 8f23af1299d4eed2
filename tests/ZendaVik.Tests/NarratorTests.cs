/*
 * Runs the Narrators example's entry point for audio or video narration on a copy of the sample
 * deck, drives the narrator window through step functions, then reopens the saved copy and checks
 * what landed on slide 2 and what stayed off slide 1. Narrate hands the steps to TestWindows.Run
 * and adds a last step that closes the narrator, which is when the deck is saved. The audio test
 * checks the new shape, the TIMING tag and the WAV headers. The video test also drives the
 * position dialog and checks the position tag and the AVI header.
 */
extern alias video;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GardaRia;
using Microsoft.Office.Core;
using PFPVideoNarrator;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using FrmVideoNarration = video::Html5PointVideoNarrator.FrmVideoNarration;

namespace ZendaVik.Tests
{
    // The narrators write to the one running PowerPoint (the stand-in): examples/Narrators plays its part in this process.
    [Collection("PowerPoint")]
    public class NarratorTests
    {
        // Through the example: it opens a copy of Data/deck.pptx (two slides), selects slide 2, runs the narrator's own
        // start (its Program.Main) and saves the deck when the narrator closes; the steps drive the narrator's window.
        static PowerPoint.Presentation Narrate(string narrator, params Func<bool>[] steps)
        {
            // A GUID-named copy for each run, so narration never lands in the sample deck.
            string deck = Path.Combine(Path.GetTempPath(), "narrated" + Guid.NewGuid().ToString("N") + ".pptx");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "deck.pptx"), deck);
            TestWindows.Run(null, new List<string>(), () => Assembly.Load("Narrators").EntryPoint.Invoke(null, new object[] { new[] { "", narrator, deck, "2" } }),
                steps.Concat(new Func<bool>[] { () => { Narrator().Close(); return true; } }).ToArray());
            // The deck is opened again from its file, so only what the narrator saved is checked.
            return new PowerPoint.Application().Presentations.Open(deck);
        }

        /// <summary>
        /// Returns the first visible audio or video narrator window, or null while none is shown.
        /// </summary>
        static Form Narrator() => System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => (f is FrmAudioNarration || f is FrmVideoNarration) && f.Visible);

        // Clicks the narrator's button once its window shows, then waits.
        static Func<bool> Click(string button, int thenWaitMs = 0) => () =>
        {
            // Returns false until the narrator window is visible.
            if (Narrator() == null) return false;
            ((Button)Narrator().Controls.Find(button, true)[0]).PerformClick();
            Thread.Sleep(thenWaitMs);
            return true;
        };

        /// <summary>
        /// TIMING is parsed with the invariant culture, so a value such as 1.2 reads the same on
        /// any locale.
        /// </summary>
        static double Timing(PowerPoint.Slide slide) => double.Parse(slide.Tags["TIMING"], CultureInfo.InvariantCulture);

        [Fact]
        public void AudioNarrationRecordedWithAPauseGoesOnTheCurrentSlideWithItsTiming()
        {
            // WAV files written since one second before the test are the ones this test counts.
            DateTime start = DateTime.UtcNow.AddSeconds(-1);
            // One take records for 600 ms, pauses for 500 ms, resumes for 400 ms and stops, so
            // about 1.0 s is recorded, which the 0.9 to 1.6 range below allows; the take runs
            // twice.
            Func<bool>[] take = { Click("BtnRecord", 600), Click("BtnPause", 500), Click("BtnPause", 400), Click("BtnStop") };
            PowerPoint.Presentation pres = Narrate("audio", take.Concat(take).ToArray());

            PowerPoint.Slide slide = pres.Slides[2];
            // After both takes the slide has three shapes, with the narration as the third, named
            // after its own shape id.
            Assert.Equal(3, slide.Shapes.Count);
            Assert.Equal("ZENNARRATEDAUDIO" + slide.Shapes[3].Id, slide.Shapes[3].Name);
            Assert.Equal(MsoShapeType.msoMedia, slide.Shapes[3].Type);
            Assert.InRange(Timing(slide), 0.9, 1.6);
            Assert.Equal(2, pres.Slides[1].Shapes.Count);
            // Slide 1 was not the current slide, so it keeps its two shapes and has no TIMING tag.
            Assert.Equal("", pres.Slides[1].Tags["TIMING"]);

            FileInfo[] wavs = new DirectoryInfo(Path.GetTempPath()).GetFiles("ZENNARRATEDAUDIO*.wav").Where(f => f.LastWriteTimeUtc >= start).OrderBy(f => f.LastWriteTimeUtc).ToArray();
            // Each take wrote a WAV file; the later one is checked.
            Assert.Equal(2, wavs.Length);
            byte[] d = File.ReadAllBytes(wavs[1].FullName);
            // RIFF at 0, WAVE at 8 and fmt at 12 open the file, and the data chunk id sits at 36
            // in a 44-byte header.
            Assert.Equal("RIFFWAVEfmt data", Encoding.ASCII.GetString(d, 0, 4) + Encoding.ASCII.GetString(d, 8, 8) + Encoding.ASCII.GetString(d, 36, 4));
            // The format is PCM (1), with one channel and 16 bits a sample, at 24000 samples a
            // second.
            Assert.Equal(new short[] { 1, 1, 16 }, new[] { BitConverter.ToInt16(d, 20), BitConverter.ToInt16(d, 22), BitConverter.ToInt16(d, 34) });
            Assert.Equal(24000, BitConverter.ToInt32(d, 24));
            Assert.Equal(d.Length - 44, BitConverter.ToInt32(d, 40));
            // 24000 samples of 2 bytes make 48000 data bytes a second, so 1.0 s of audio is 48000
            // bytes; the length must agree with TIMING within 0.15 s.
            Assert.InRange((d.Length - 44) / 48000.0, Timing(slide) - 0.15, Timing(slide) + 0.15);
            foreach (FileInfo wav in wavs) wav.Delete();
        }

        // Position opens 036's dialog (modal: clicked once this step ends); the next step answers it, keeping the slide it showed.
        static Func<bool>[] Position(string answer, List<int> shown) => new Func<bool>[]
        {
            () => Narrator() is Form form && form.BeginInvoke((Action)((Button)form.Controls.Find("BtnPosition", true)[0]).PerformClick) != null,
            () =>
            {
                // The first step turns the posted click into true through != null; this step then
                // waits for the visible options dialog.
                VideoNarrationOptions dialog = System.Windows.Forms.Application.OpenForms.OfType<VideoNarrationOptions>().FirstOrDefault(d => d.Visible);
                if (dialog == null) return false;
                // Only a dialog showing a slide preview adds its slide index to shown.
                if (((PictureBox)dialog.Controls.Find("pictureBoxBackGround", true)[0]).Image != null)
                    shown.Add(dialog.iCurrentSlideIndex);
                ((Button)dialog.Controls.Find(answer, true)[0]).PerformClick();
                return true;
            }
        };

        [Fact]
        public void VideoNarrationAndItsPositionGoOnTheCurrentSlideAndCancelLeavesIt()
        {
            var shown = new List<int>();
            string afterCancel = null;
            // Reads the position tag from the running PowerPoint right after the first Cancel.
            Func<bool> keep = () => { afterCancel = new PowerPoint.Application().ActivePresentation.Slides[2].Tags["VIDEONARRATIONPOS"]; return true; };
            // The order is Cancel, read the tag, OK, Cancel again, then one recorded take; the
            // later Cancel must leave the position set by OK in place.
            PowerPoint.Presentation pres = Narrate("video", Position("buttonCancel", shown).Append(keep).Concat(Position("buttonOK", shown)).Concat(Position("buttonCancel", shown))
                .Concat(new[] { Click("BtnRecord", 600), Click("BtnPause", 500), Click("BtnPause", 400), Click("BtnStop") }).ToArray());

            // Each of the three dialogs showed slide 2.
            Assert.Equal(new[] { 2, 2, 2 }, shown);
            Assert.Equal("", afterCancel);
            PowerPoint.Slide slide = pres.Slides[2];
            // The tag holds six fields separated by |; the first, second, fourth and fifth are
            // checked.
            string[] pos = slide.Tags["VIDEONARRATIONPOS"].Split('|');
            Assert.Equal(6, pos.Length);
            Assert.Equal(new[] { "", "2", "120", "90" }, new[] { pos[0], pos[1], pos[3], pos[4] });
            Assert.InRange(Timing(slide), 0.9, 1.6);
            byte[] avi = File.ReadAllBytes(slide.Tags["ZENNARRATEDVIDEOPATH"]);
            Assert.Equal("RIFFAVI ", Encoding.ASCII.GetString(avi, 0, 4) + Encoding.ASCII.GetString(avi, 8, 4));
            // Offset 48 is the total frame count in the AVI main header, expected at five frames a
            // second of TIMING give or take one, so 1.0 s allows 4 to 6 frames.
            Assert.InRange(BitConverter.ToInt32(avi, 48), Timing(slide) * 5 - 1, Timing(slide) * 5 + 1);
            // Slide 1 must carry neither video tag.
            Assert.Equal("", pres.Slides[1].Tags["VIDEONARRATIONPOS"] + pres.Slides[1].Tags["ZENNARRATEDVIDEOPATH"]);
            File.Delete(slide.Tags["ZENNARRATEDVIDEOPATH"]);
        }
    }
}
