/*
 * A small always-on-top window keeps a SoundManip recording and a Stopwatch in step, so the
 * elapsed time counts only the periods spent recording and leaves out pauses. The button states
 * enforce the call order: at first and after Stop only Record is enabled, and Pause and Stop are
 * enabled only between Record and Stop. Every caption comes from the dialog text entry keyed by
 * the button's name, and while paused the Pause button shows the BtnResume entry instead.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using GardaRia.DialogXmlWriter;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace GardaRia
{
    /// <summary>
    /// Records the narration of PowerPoint's current slide: Record, Pause (again to resume), Stop saves it as a WAV
    /// and puts it on the slide as ZENNARRATEDAUDIO&lt;shape id&gt;, its length in seconds in the slide's TIMING tag.
    /// </summary>
    public class FrmAudioNarration : Form
    {
        SoundManip sound = new SoundManip();
        /// <summary>
        /// Stopped during pauses and restarted on resume, so at Stop its Elapsed time is the
        /// recorded length that goes into the TIMING tag.
        /// </summary>
        Stopwatch watch = new Stopwatch();
        DialogsDialog dialogControls;
        Button btnRecord, btnPause, btnStop;

        public FrmAudioNarration(DialogsDialog dialogControls, string productName)
        {
            this.dialogControls = dialogControls;
            Text = dialogControls.Text;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            TopMost = true;
            BackgroundImage = Properties.Resources.BackGround;
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new Size(258, 40);
            btnRecord = AddButton("BtnRecord", Properties.Resources._1298111319_krec_record, 6, Record);
            btnPause = AddButton("BtnPause", Properties.Resources._1298111707_control_pause, 90, Pause);
            btnStop = AddButton("BtnStop", Properties.Resources._1298111763_control_stop, 174, Stop);
            btnPause.Enabled = btnStop.Enabled = false;
        }

        /// <summary>
        /// Places a 78x24 button 8 pixels from the top at the given left edge; with lefts 6, 90 and
        /// 174 the three buttons sit 6 pixels apart and leave 6 pixels at each side of the 258-wide
        /// client area.
        /// </summary>
        Button AddButton(string name, Image image, int left, EventHandler click)
        {
            Button button = new Button { Name = name, Text = dialogControls[name].Text, Image = image, Bounds = new Rectangle(left, 8, 78, 24),
                ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleRight };
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        void Record(object sender, EventArgs e)
        {
            sound.StartRecording();
            watch.Reset();
            watch.Start();
            btnRecord.Enabled = false;
            btnPause.Enabled = btnStop.Enabled = true;
        }

        void Pause(object sender, EventArgs e)
        {
            // IsRunning tells a pause from a recording in progress, because Pause is enabled only
            // after Record has started the watch.
            if (watch.IsRunning)
            {
                sound.PauseRecording();
                watch.Stop();
                btnPause.Text = dialogControls["BtnResume"].Text;
            }
            else
            {
                sound.ResumeRecording();
                watch.Start();
                btnPause.Text = dialogControls["BtnPause"].Text;
            }
        }

        void Stop(object sender, EventArgs e)
        {
            watch.Stop();
            // The current tick count keeps each saved file name distinct from earlier recordings
            // in the temp folder.
            string wav = Path.Combine(Path.GetTempPath(), "ZENNARRATEDAUDIO" + DateTime.Now.Ticks + ".wav");
            sound.SaveRecording(wav);
            btnRecord.Enabled = true;
            btnPause.Enabled = btnStop.Enabled = false;
            btnPause.Text = dialogControls["BtnPause"].Text;

            // The slide taken is the one holding the selection in PowerPoint's active window, so a
            // slide must be selected when Stop is pressed.
            PowerPoint.Application app = new PowerPoint.Application();
            PowerPoint.Slide slide = app.ActivePresentation.Slides[app.ActiveWindow.Selection.SlideRange.SlideIndex];
            // Counting down from the last shape keeps the remaining indexes valid while deleting,
            // so every earlier narration shape goes and the slide ends with only the new one.
            for (int i = slide.Shapes.Count; i >= 1; i--)
                if (slide.Shapes[i].Name.StartsWith("ZENNARRATEDAUDIO"))
                    slide.Shapes[i].Delete();
            PowerPoint.Shape narration = slide.Shapes.AddMediaObject(wav, 10, 10, 32, 32);
            // The name prefix is what the next Stop searches for when it replaces this narration.
            narration.Name = "ZENNARRATEDAUDIO" + narration.Id;
            // The invariant culture and the "0.0" format give one decimal with a dot in every
            // locale, so 12.34 seconds is stored as "12.3".
            slide.Tags.Add("TIMING", watch.Elapsed.TotalSeconds.ToString("0.0", CultureInfo.InvariantCulture));
        }
    }
}
