/*
 * Converts the sample deck to SWF by showing the converter window directly on an STA thread,
 * bypassing the add-in. Settings are written to XML and read back first, so the converter receives
 * them as deserialised. The test then checks the output SWF, the per-slide SWF and the temporary
 * slide XML. SwfText turns a possibly compressed SWF into a string, so plain text can be searched
 * for. PowerPointCollection sets up the serialised "PowerPoint" collection that the other test
 * classes join.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZendaVik.PowerFlashPoint.PowerFlashPointInterface;

namespace ZendaVik.Tests
{
    // Windows on two threads at once upset Mono's WinForms: the PowerPoint collection runs alone.
    [CollectionDefinition("PowerPoint", DisableParallelization = true)]
    public class PowerPointCollection { }

    // Needs the install folder's registry keys (install/setup-registry.sh).
    [Collection("PowerPoint")]
    public class PowerFlashPointTests
    {
        [Fact]
        public void PptToFlashConverterConvertsBothSlidesIntoTheOutputSwf()
        {
            // A fresh random folder holds the settings file and the "out" folder.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string settingsFile = Path.Combine(folder, "settings.xml"), output = Path.Combine(folder, "out", "deck.swf");
            // Only the general, output and LMS sections are filled; the round trip below makes the
            // converter see them exactly as deserialised.
            XmlHandler.SerializeAndSaveAsXml(settingsFile, typeof(PowerFlashPointSettings), new PowerFlashPointSettings
            {
                General = new PowerFlashPointSettingsGeneral { Version = 8, FrameRate = 12, JpegQuality = 100, BackColor = new PowerFlashPointSettingsGeneralBackColor { R = 255, G = 255, B = 255 },
                    SlideShowOption = new PowerFlashPointSettingsGeneralSlideShowOption { IncludeHiddenSlides = true, IncludeTransition = true } },
                Output = new PowerFlashPointSettingsOutput { PlayerType = "lite" },
                LmsSupport = new PowerFlashPointSettingsLmsSupport()
            });
            var settings = (PowerFlashPointSettings)XmlHandler.DeSerializeAndLoadFromXml(settingsFile, typeof(PowerFlashPointSettings));

            DialogResult result = DialogResult.None;
            // WinForms windows need an STA thread; the converter window closes itself when it is
            // done, and result is read only after Join.
            var thread = new Thread(() =>
            {
                using (var form = new PptToFlashConverter { PresentationPath = Path.GetFullPath(Path.Combine("Data", "deck.pptx")), PfpSettings = settings, DemoVersion = true, OutputFileName = output, OutputType = PptToFlashConverter.OutPutType.Computer })
                    result = form.ShowDialog();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Allows up to three minutes for the conversion.
            Assert.True(thread.Join(TimeSpan.FromSeconds(180)), "the conversion window did not close");

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("FWS", Encoding.ASCII.GetString(File.ReadAllBytes(output), 0, 3));
            // The per-slide SWFs land in the system temp folder, while Pres.swf is written beside
            // the output file.
            string slides = Path.Combine(Path.GetTempPath(), "PowerFlashPoint", "Output", "Slides"), pres = SwfText(Path.Combine(folder, "out", "Pres.swf"));
            Assert.Contains("Slide 1 title", pres);
            Assert.Contains("Slide 2 text", pres);
            Assert.Contains("Slide 2 text", SwfText(Path.Combine(slides, "Slide2.swf")));
            // the demo's trial mark
            Assert.Contains("FreeLogoID", File.ReadAllText(Path.Combine(Path.GetTempPath(), "PowerFlashPoint", "Temp", "Slides", "Slide1.xml")));
        }

        /// <summary>
        /// Returns the SWF body as text so slide strings can be found with Contains.
        /// </summary>
        static string SwfText(string file)
        {
            byte[] d = File.ReadAllBytes(file);
            var m = new MemoryStream();
            // A compressed SWF starts with 'C' ("CWS"); after its 8-byte header come 2 zlib header
            // bytes, so skipping 10 bytes leaves the raw deflate stream that DeflateStream reads.
            if (d[0] == 'C') using (var z = new DeflateStream(new MemoryStream(d, 10, d.Length - 10), CompressionMode.Decompress)) z.CopyTo(m);
            // Uncompressed files are decoded as they are; compressed ones from the inflated bytes.
            return Encoding.UTF8.GetString(d[0] == 'C' ? m.ToArray() : d);
        }
    }
}
