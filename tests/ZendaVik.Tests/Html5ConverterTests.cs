/*
 * Builds two slide description files with the TelneRex model types, feeds them to Html5Converter
 * and then checks the page and asset folder it produces. InitializeConversion is given the page
 * path and the slide count first, then ConvertSlide is called once per slide in order, and the
 * OnConversionCompletion handler records the final status. The page is loaded as XML, so it must
 * be well formed. Its div ids follow the pattern s, slide index, s, shape id.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;
using Xunit;
using ZendaVik.HTML5PointConverter;
using ZendaVik.TelneRex;

namespace ZendaVik.Tests
{
    public class Html5ConverterTests
    {
        [Fact]
        public void TwoSlideXmlFilesBecomeOnePageWithItsFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "HTML5Point")); // the SDK's temp folder
            // The white background is 720 by 540, the same size as the slides; the red picture is
            // 100 by 80, matching the picture shape's box.
            string background = Picture(dir, "back.png", Color.White, 720, 540);
            string picture = Picture(dir, "pic.png", Color.Red, 100, 80);

            var converter = new Html5Converter(InstallFolder());
            // Stays null unless the completion event fires; the check right after the loop relies
            // on the event firing during the last ConvertSlide.
            Html5Converter.ConversionStatus? status = null;
            converter.OnConversionCompletion += s => status = s;
            string page = Path.Combine(dir, "deck.html");
            converter.InitializeConversion(page, 2, new Fonts());
            for (int n = 1; n <= 2; n++)
                converter.ConvertSlide(SlideXml(dir, n, background, picture));

            // LastError is shown as the failure message when the status is not Success.
            Assert.True(status == Html5Converter.ConversionStatus.Success, converter.LastError);
            string folder = Path.Combine(dir, "deck");
            // Assets go to a folder named after the page without its extension; s1s3.png and
            // s2s3.png belong to the picture shape, id 3, on each slide.
            foreach (string file in new[] { "script.js", "animation.js", "pre.gif", "sb1.png", "s1s3.png", "s2s3.png", "info.html" })
                Assert.True(File.Exists(Path.Combine(folder, file)), file);

            var html = new XmlDocument();
            html.Load(page);
            Assert.Equal("html", html.DocumentElement.Name);
            for (int n = 1; n <= 2; n++)
            {
                // The text shape, id 2, becomes div s1s2 or s2s2, holding just its text.
                Assert.Equal("Slide " + n + " text", html.SelectSingleNode("//div[@id='s" + n + "s2']").InnerText);
                Assert.NotNull(html.SelectSingleNode("//div[@id='s" + n + "s3']//img"));
            }
            // The body's script element must hold the anima data, starting with slide s1.
            Assert.Contains("var anima={s1:", html.SelectSingleNode("/html/body/script").InnerText);
        }

        private static string SlideXml(string dir, int n, string background, string picture)
        {
            // Slide n gets id 25n and index n; its size matches the background image.
            var slide = new Slide { Id = "25" + n, Index = n, Width = 720, Height = 540, BackgroundImgPath = background };
            // An ImageWithText shape carries its text as positioned TextFields inside paragraphs
            // and words, and its Image gives the shape's box.
            var text = new Shape { Id = "2", Name = "Title 1", Type = ShapeType.ImageWithText };
            text.Image = new ZendaVik.TelneRex.Image { Left = 40, Top = 30, Width = 640, Height = 60 };
            var word = new Word();
            word.TextFields.Add(new TextField { Text = "Slide " + n + " text", Left = 50, Top = 40, Format = new Format { Font = "Arial", Size = 32, Color = "#000000" } });
            var para = new Paragraph();
            para.Words.Add(word);
            text.TextFrame.TextRange.Paragraphs.Add(para);
            var pic = new Shape { Id = "3", Name = "Picture 2", Type = ShapeType.Image };
            pic.Image = new ZendaVik.TelneRex.Image { Left = 300, Top = 200, Width = 100, Height = 80, FileName = picture };
            slide.Shapes.Add(text);
            slide.Shapes.Add(pic);
            string path = Path.Combine(dir, "slide" + n + ".xml");
            // Each slide is saved to its own slide{n}.xml, and that path is what ConvertSlide
            // takes.
            slide.Save(path);
            return path;
        }

        private static string Picture(string dir, string name, Color color, int width, int height)
        {
            string path = Path.Combine(dir, name);
            using (var bitmap = new Bitmap(width, height))
            {
                // The Graphics is disposed before Save, so the drawing is finished when the PNG is
                // written.
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(color);
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        // The repo's folder that plays the install folder.
        private static string InstallFolder()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs the parent folders from the test binaries until one holds install; TrimEnd
            // makes GetDirectoryName return the parent rather than the same folder.
            while (!Directory.Exists(Path.Combine(dir, "install")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return Path.Combine(dir, "install", "Html5Point");
        }
    }
}
