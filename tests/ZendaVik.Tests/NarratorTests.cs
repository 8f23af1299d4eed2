extern alias video;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GardaRia;
using GardaRia.DialogXmlWriter;
using Microsoft.Office.Core;
using PFPVideoNarrator;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using FrmVideoNarration = video::Html5PointVideoNarrator.FrmVideoNarration;
using VideoDialogs = video::GardaRia.DialogXmlWriter.Dialogs;

namespace ZendaVik.Tests
{
    // The narrators write to the one running PowerPoint (the stand-in): these run in its process, one at a time.
    [Collection("PowerPoint")]
    public class NarratorTests
    {
        // A presentation of two slides open in the stand-in, the second one current.
        static PowerPoint.Presentation TwoSlidesSecondCurrent()
        {
            PowerPoint.Presentation pres = new PowerPoint.Application().Presentations.Add(MsoTriState.msoTrue);
            pres.Slides.Add(1, PowerPoint.PpSlideLayout.ppLayoutBlank);
            pres.Slides.Add(2, PowerPoint.PpSlideLayout.ppLayoutBlank).Select();
            return pres;
        }

        static void Click(Form form, string button, int thenWaitMs = 0)
        {
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
            System.Windows.Forms.Application.DoEvents();
            Thread.Sleep(thenWaitMs);
        }

        static double Timing(PowerPoint.Slide slide) => double.Parse(slide.Tags["TIMING"], CultureInfo.InvariantCulture);

        [Fact]
        public void AudioNarrationRecordedWithAPauseGoesOnTheCurrentSlideWithItsTiming()
        {
            PowerPoint.Presentation pres = TwoSlidesSecondCurrent();
            DateTime start = DateTime.UtcNow.AddSeconds(-1);
            using (var form = new FrmAudioNarration(new Dialogs("MelnevikAudioNarration")["FrmAudioNarration"], ""))
            {
                form.Show();
                for (int take = 0; take < 2; take++)
                {
                    Click(form, "BtnRecord", 600);
                    Click(form, "BtnPause", 500);
                    Click(form, "BtnPause", 400);
                    Click(form, "BtnStop");
                }
            }

            PowerPoint.Slide slide = pres.Slides[2];
            Assert.Equal(1, slide.Shapes.Count);
            Assert.Equal("ZENNARRATEDAUDIO" + slide.Shapes[1].Id, slide.Shapes[1].Name);
            Assert.InRange(Timing(slide), 0.9, 1.6);
            Assert.Equal(0, pres.Slides[1].Shapes.Count);
            Assert.Equal("", pres.Slides[1].Tags["TIMING"]);

            FileInfo[] wavs = new DirectoryInfo(Path.GetTempPath()).GetFiles("ZENNARRATEDAUDIO*.wav").Where(f => f.LastWriteTimeUtc >= start).OrderBy(f => f.LastWriteTimeUtc).ToArray();
            Assert.Equal(2, wavs.Length);
            byte[] d = File.ReadAllBytes(wavs[1].FullName);
            Assert.Equal("RIFFWAVEfmt data", Encoding.ASCII.GetString(d, 0, 4) + Encoding.ASCII.GetString(d, 8, 8) + Encoding.ASCII.GetString(d, 36, 4));
            Assert.Equal(new short[] { 1, 1, 16 }, new[] { BitConverter.ToInt16(d, 20), BitConverter.ToInt16(d, 22), BitConverter.ToInt16(d, 34) });
            Assert.Equal(24000, BitConverter.ToInt32(d, 24));
            Assert.Equal(d.Length - 44, BitConverter.ToInt32(d, 40));
            Assert.InRange((d.Length - 44) / 48000.0, Timing(slide) - 0.15, Timing(slide) + 0.15);
            foreach (FileInfo wav in wavs) wav.Delete();
        }

        // Opens the narrator's position dialog and answers it; gives the slide it showed.
        static int PositionDialog(Form form, string answer)
        {
            int shown = 0;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                VideoNarrationOptions dialog = System.Windows.Forms.Application.OpenForms.OfType<VideoNarrationOptions>().FirstOrDefault();
                if (dialog == null || !dialog.Visible) return;
                timer.Stop();
                if (((PictureBox)dialog.Controls.Find("pictureBoxBackGround", true)[0]).Image != null)
                    shown = dialog.iCurrentSlideIndex;
                Click(dialog, answer);
            };
            timer.Start();
            Click(form, "BtnPosition");
            timer.Dispose();
            return shown;
        }

        [Fact]
        public void VideoNarrationAndItsPositionGoOnTheCurrentSlideAndCancelLeavesIt()
        {
            PowerPoint.Presentation pres = TwoSlidesSecondCurrent();
            PowerPoint.Slide slide = pres.Slides[2];
            string position;
            using (var form = new FrmVideoNarration(new VideoDialogs("MelnevikVideoNarration"), null))
            {
                form.Show();
                Assert.Equal(2, PositionDialog(form, "buttonCancel"));
                Assert.Equal("", slide.Tags["VIDEONARRATIONPOS"]);
                Assert.Equal(2, PositionDialog(form, "buttonOK"));
                position = slide.Tags["VIDEONARRATIONPOS"];
                Assert.Equal(2, PositionDialog(form, "buttonCancel"));

                Click(form, "BtnRecord", 600);
                Click(form, "BtnPause", 500);
                Click(form, "BtnPause", 400);
                Click(form, "BtnStop");
            }

            string[] pos = position.Split('|');
            Assert.Equal(6, pos.Length);
            Assert.Equal(new[] { "", "2", "120", "90" }, new[] { pos[0], pos[1], pos[3], pos[4] });
            Assert.Equal(position, slide.Tags["VIDEONARRATIONPOS"]);
            Assert.InRange(Timing(slide), 0.9, 1.6);
            byte[] avi = File.ReadAllBytes(slide.Tags["ZENNARRATEDVIDEOPATH"]);
            Assert.Equal("RIFFAVI ", Encoding.ASCII.GetString(avi, 0, 4) + Encoding.ASCII.GetString(avi, 8, 4));
            Assert.InRange(BitConverter.ToInt32(avi, 48), Timing(slide) * 5 - 1, Timing(slide) * 5 + 1);
            Assert.Equal("", pres.Slides[1].Tags["VIDEONARRATIONPOS"] + pres.Slides[1].Tags["ZENNARRATEDVIDEOPATH"]);
            File.Delete(slide.Tags["ZENNARRATEDVIDEOPATH"]);
        }
    }
}
