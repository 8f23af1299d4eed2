/*
 * Tests the shared libraries without any window. They cover SCORM course packaging for two
 * versions, writing and reading the XML document helpers, logging set up from a log4net config
 * file, and saving and reopening a warnings list. Each test works in its own temporary folder from
 * NewFolder.
 */
using System.IO;
using System.Linq;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;
using ZendaVik.Html5PointSdk.Warnings;
using ZendaVik.PowerFlashPointSDK.LMSsupport;
using ZendaVik.Utils.Xml;

namespace ZendaVik.Tests
{
    public class SharedLayersTests
    {
        /// <summary>
        /// Each call creates a new random folder under the temp path; it is internal so that other
        /// test classes can share it.
        /// </summary>
        internal static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "zv-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Each SCORM version must add its own schema file and use its own manifest namespace.
        /// </summary>
        [Theory]
        [InlineData(CourseType.Type.Scorm1_2, "adlcp_rootv1p2.xsd", "http://www.imsproject.org/xsd/imscp_rootv1p1p2")]
        [InlineData(CourseType.Type.Scorm2004_3, "imsss_v1p0.xsd", "http://www.imsglobal.org/xsd/imscp_v1p1")]
        public void ScormCourseIsZippedFromAFolderWithItsManifestAndSupportFiles(CourseType.Type type, string schema, string manifestNs)
        {
            string content = NewFolder(), work = NewFolder();
            File.WriteAllText(Path.Combine(content, "index.html"), "<html></html>");
            Directory.CreateDirectory(Path.Combine(content, "media"));
            File.WriteAllText(Path.Combine(content, "media", "slide1.png"), "png");
            string zipPath = Path.Combine(work, "course.zip");

            // The author is given the work folder; the zip is written there too.
            var author = new LMSCourseAuthor(type, work);
            author.AddNewCourseItem(new LMSCourseItemDetails { LessonTitle = "Deck" });
            author.SetMainResourse(Path.Combine(content, "index.html"), "");
            // The zip entry "media/slide1.png" checked below shows that the added folder's name is
            // kept as a path prefix.
            author.AddResourceFromFolderRecursive(Path.Combine(content, "media"), true);
            Assert.True(author.CreateCourse(zipPath));

            using (var zip = new ZipFile(zipPath))
            {
                var names = zip.Cast<ZipEntry>().Select(e => e.Name).ToList();
                Assert.Contains("index.html", names);
                Assert.Contains("media/slide1.png", names);
                Assert.Contains(schema, names);
                Assert.Contains("APIWrapper.js", names);
                var manifest = new XmlDocument();
                // The manifest is read straight from the zip entry.
                manifest.Load(zip.GetInputStream(zip.GetEntry("imsmanifest.xml")));
                Assert.Equal(manifestNs, manifest.DocumentElement.NamespaceURI);
                var ns = new XmlNamespaceManager(manifest.NameTable);
                // XPath 1.0 needs a prefix to match elements in a namespace, so "m" is bound to
                // the manifest namespace.
                ns.AddNamespace("m", manifestNs);
                Assert.Equal("index.html", manifest.SelectSingleNode("//m:resource", ns).Attributes["href"].Value);
            }
        }

        [Fact]
        public void XmlDocWriterDocumentIsReadBackByXmlDocReader()
        {
            string path = Path.Combine(NewFolder(), "doc.xml");
            // The reader's lookups below expect each AddAttribute to land on the node added just
            // before it.
            var writer = new XMLDocWriter();
            writer.CreateRootNode("Movie");
            writer.AddChildNode("Frame", true);
            writer.AddAttribute("index", "1");
            writer.AddChildNode("Shape", true);
            writer.AddAttribute("id", "7");
            writer.SaveDocument(path);

            var reader = new XMLDocReader();
            reader.LoadDocument(path);
            // Finds the Shape whose id is "7" and returns its id attribute.
            Assert.Equal("7", reader.GetNodeAttributeValue("Shape", "id", "7", "id"));
            Assert.NotNull(reader.GetNode("Frame", "index", "1"));
            // A lookup with no matching attribute value returns null.
            Assert.Null(reader.GetNode("Frame", "index", "2"));
        }

        [Fact]
        public void LogHelperWritesWhereTheConfigFileSays()
        {
            string dir = NewFolder();
            string config = Path.Combine(dir, "log.config");
            // The FileAppender writes "%logger %message", so logger "Converter" and message "slide
            // 1 written" give the line "Converter slide 1 written".
            File.WriteAllText(config, "<log4net><appender name=\"File\" type=\"log4net.Appender.FileAppender\">\n" +
                "<param name=\"File\" type=\"log4net.Util.PatternString\" value=\"" + Path.Combine(dir, "conv.log") + "\" />\n" +
                "<layout type=\"log4net.Layout.PatternLayout\"><conversionPattern value=\"%logger %message%newline\" /></layout>\n" +
                "</appender><root><level value=\"DEBUG\" /><appender-ref ref=\"File\" /></root></log4net>");
            ZendaVik.Log.LogHelper.InitializeLogger(dir, config);
            new ZendaVik.Log.LogHelper("Converter").Debug("slide 1 written");
            // Shutdown flushes and closes the appenders so the log file is complete when it is
            // read.
            log4net.LogManager.Shutdown();
            Assert.Contains("Converter slide 1 written", File.ReadAllText(Path.Combine(dir, "conv.log")));
        }

        [Fact]
        public void WarningsAreSavedAsXmlAndOpenedBack()
        {
            var warnings = new Warnings();
            warnings.Add(new Warning { Type = WarningType.AudioFileMissing, FilePath = "narration.wav" });
            string path = Path.Combine(NewFolder(), "warn.xml");
            warnings.Save(path);

            var back = new Warnings();
            back.Open(path);
            // One warning was saved, so exactly one must come back, with its type and path.
            Assert.Single(back.Warning);
            Assert.Equal(WarningType.AudioFileMissing, back.Warning[0].Type);
            Assert.Equal("narration.wav", back.Warning[0].FilePath);
        }
    }
}
