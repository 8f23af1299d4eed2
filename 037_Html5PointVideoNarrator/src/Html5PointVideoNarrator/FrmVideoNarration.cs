/*
 * Runs a small always-on-top toolbar that records camera video to a temporary AVI while a
 * Stopwatch times only the unpaused stretches. Record starts both, Pause toggles both, and Stop
 * ends them and writes the video path and timed seconds into tags on the slide selected in
 * PowerPoint at that moment. Position opens VideoNarrationOptions with the slide's current
 * placement tag and stores the edited value on OK. The enabled states allow Pause and Stop only
 * between Record and Stop.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Camera;
using GardaRia.DialogXmlWriter;
using PFPVideoNarrator;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Html5PointVideoNarrator
{
    /// <summary>
    /// Records a video narration of PowerPoint's current slide from the camera: Record, Pause (again to resume), Stop
    /// puts the video's path in the slide's ZENNARRATEDVIDEOPATH tag and its length in TIMING; Position places the
    /// narrator on the slide (VIDEONARRATIONPOS, through 036's dialog).
    /// </summary>
    public class FrmVideoNarration : Form
    {
        /// <summary>
        /// Replaced by a new capture on each Record; Pause and Stop act on whichever one is
        /// current.
        /// </summary>
        VideoCapture camera;
        /// <summary>
        /// Runs only while recording and stops during pauses, so the TIMING tag excludes paused
        /// time.
        /// </summary>
        Stopwatch watch = new Stopwatch();
        string videoPath;
        DialogsDialog dialogControls;
        Button btnRecord, btnPause, btnStop;

        public FrmVideoNarration(Dialogs dialogs, string productName)
        {
            // Every caption comes from this dialog entry, looked up by control name; BtnResume is
            // read as well, for Pause's second state.
            dialogControls = dialogs["FrmVideoNarration"];
            Text = dialogControls.Text;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            TopMost = true;
            BackgroundImage = Properties.Resources.BackGround;
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new Size(342, 40);
            btnRecord = AddButton("BtnRecord", Properties.Resources._1298111319_krec_record, 6, Record);
            btnPause = AddButton("BtnPause", Properties.Resources._1298111707_control_pause, 90, Pause);
            btnStop = AddButton("BtnStop", Properties.Resources._1298111763_control_stop, 174, Stop);
            AddButton("BtnPosition", Properties.Resources.avatar_btn, 258, Position);
            btnPause.Enabled = btnStop.Enabled = false;
        }

        Button AddButton(string name, Image image, int left, EventHandler click)
        {
            // Buttons sit 84 pixels apart, 78 wide plus a gap of 6, starting at 6: lefts 6, 90,
            // 174 and 258.
            Button button = new Button { Name = name, Text = dialogControls[name].Text, Image = image, Bounds = new Rectangle(left, 8, 78, 24),
                ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleRight };
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        static PowerPoint.Slide CurrentSlide()
        {
            // PowerPoint runs as a single instance, so this attaches to the running application;
            // the slide is the one selected in its active window.
            PowerPoint.Application app = new PowerPoint.Application();
            return app.ActivePresentation.Slides[app.ActiveWindow.Selection.SlideRange.SlideIndex];
        }

        void Record(object sender, EventArgs e)
        {
            // Ticks in the name keep each recording's file distinct within the temp folder.
            videoPath = Path.Combine(Path.GetTempPath(), "ZENNARRATEDVIDEO" + DateTime.Now.Ticks + ".avi");
            camera = new VideoCapture(videoPath);
            camera.Start();
            // Reset before Start, so a second recording does not add the first one's time.
            watch.Reset();
            watch.Start();
            btnRecord.Enabled = false;
            btnPause.Enabled = btnStop.Enabled = true;
        }

        void Pause(object sender, EventArgs e)
        {
            // The stopwatch's running state tells recording from paused, keeping the toggle in
            // step with the camera.
            if (watch.IsRunning)
            {
                camera.Pause();
                watch.Stop();
                btnPause.Text = dialogControls["BtnResume"].Text;
            }
            else
            {
                camera.Resume();
                watch.Start();
                btnPause.Text = dialogControls["BtnPause"].Text;
            }
        }

        void Stop(object sender, EventArgs e)
        {
            watch.Stop();
            camera.Stop();
            btnRecord.Enabled = true;
            btnPause.Enabled = btnStop.Enabled = false;
            // Restores the Pause caption in case recording was stopped while paused.
            btnPause.Text = dialogControls["BtnPause"].Text;

            PowerPoint.Slide slide = CurrentSlide();
            // Tags.Add replaces the value of an existing tag, so recording again on the same slide
            // overwrites the earlier path and timing.
            slide.Tags.Add("ZENNARRATEDVIDEOPATH", videoPath);
            // Seconds with one decimal and a dot in every locale: 12.34 elapsed seconds gives
            // 12.3.
            slide.Tags.Add("TIMING", watch.Elapsed.TotalSeconds.ToString("0.0", CultureInfo.InvariantCulture));
        }

        void Position(object sender, EventArgs e)
        {
            PowerPoint.Slide slide = CurrentSlide();
            VideoNarrationOptions options = new VideoNarrationOptions();
            options.iCurrentSlideIndex = slide.SlideIndex;
            // A slide without this tag gives an empty string, which the dialog receives as its
            // starting value.
            options.sVideoNarrationPosDetails = slide.Tags["VIDEONARRATIONPOS"];
            // Only OK stores the edited placement; cancelling leaves the tag unchanged.
            if (options.ShowDialog(this) == DialogResult.OK)
                slide.Tags.Add("VIDEONARRATIONPOS", options.sVideoNarrationPosDetails);
        }
    }
}
