/*
 * Builds a small PPTX with the Open XML SDK, converts it with XmlConverter, then opens the
 * per-slide XML it writes and checks text, positions, paragraphs, the picture file and the
 * entrance effect. MakePresentation assembles the package from raw XML strings. Ns declares their
 * prefixes; Group, Title and Fade supply the repeated pieces. Relationship ids link the parts, and
 * the slide id list fixes the order of the slides.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using Xunit;
using ZendaVik.PowerPointToNordaVanXmlConverter;
using P = DocumentFormat.OpenXml.Presentation;

namespace ZendaVik.Tests
{
    public class XmlConverterTests
    {
        /// <summary>
        /// Declares the a, r and p prefixes used in every part's XML string below.
        /// </summary>
        private const string Ns = "xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" "
            + "xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" "
            + "xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\"";

        [Fact]
        public void PresentationIsConvertedToSlideXml()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string pptx = Path.Combine(dir, "deck.pptx");
            MakePresentation(pptx);

            // The converter's support files are copied beside the test binaries.
            var converter = new XmlConverter { SupportFolderPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SupportFiles") };
            // The order is open, then initialise for "Html5Point", then convert; each slide is
            // written to out/SlideN/SlideN.xml.
            converter.OpenPresentation(pptx);
            converter.InitConversion("Html5Point");
            converter.Convert(Path.Combine(dir, "out", "deck.xml"), false);

            var slide = new ZendaVik.TelneRex.Slide();
            Assert.True(slide.Open(Path.Combine(dir, "out", "Slide1", "Slide1.xml")));
            // Shapes are keyed by their cNvPr id: "2" is the title from Title.
            Assert.Equal("Title here", slide.Shapes["2"].TextFrame.TextRange.Characters.Trim());
            var box = slide.Shapes["3"];
            // Open XML offsets are in EMUs, 914400 per inch: x 914400 is 72 points and y 1828800
            // is 144 points.
            Assert.Equal(72, box.Left);
            Assert.Equal(144, box.Top);
            Assert.Equal(2, box.TextFrame.TextRange.Paragraphs.Count);
            Assert.Equal("Second paragraph", box.TextFrame.TextRange.Paragraphs[1].Characters.Trim());
            // The picture (id 4) must be exported as an image file on disk.
            Assert.True(File.Exists(slide.Shapes["4"].Image.FileName));
            // The fade built by Fade("3") must come back as an entrance on shape 3.
            var effect = slide.TimeLine.SolvanexSequence.EffectGroups[0].Effects[0];
            Assert.Equal(ZendaVik.TelneRex.AnimType.Entrance, effect.AnimType);
            Assert.Equal("3", effect.ShapeId);

            var second = new ZendaVik.TelneRex.Slide();
            Assert.True(second.Open(Path.Combine(dir, "out", "Slide2", "Slide2.xml")));
            Assert.Equal("Second slide", second.Shapes["2"].TextFrame.TextRange.Characters.Trim());
        }

        // Two slides on one blank layout: a title, a text box of two paragraphs with a fade entrance, a picture.
        private static void MakePresentation(string path)
        {
            // The package is written when the document is disposed at the end of the using block.
            using (PresentationDocument document = PresentationDocument.Create(path, DocumentFormat.OpenXml.PresentationDocumentType.Presentation))
            {
                PresentationPart presentation = document.AddPresentationPart();
                // Relationship ids are scoped to the part that owns them, so "rId1" names the
                // master from the presentation and the layout from the master.
                SlideMasterPart master = presentation.AddNewPart<SlideMasterPart>("rId1");
                SlideLayoutPart layout = master.AddNewPart<SlideLayoutPart>("rId1");
                layout.SlideLayout = new P.SlideLayout("<p:sldLayout " + Ns + "><p:cSld><p:spTree>" + Group + "</p:spTree></p:cSld></p:sldLayout>");
                // The clrMap maps each colour role to its theme slot; the layout id sits at or
                // above 2147483648, as Open XML requires for master and layout ids.
                master.SlideMaster = new P.SlideMaster("<p:sldMaster " + Ns + "><p:cSld><p:spTree>" + Group + "</p:spTree></p:cSld>"
                    + "<p:clrMap bg1=\"lt1\" tx1=\"dk1\" bg2=\"lt2\" tx2=\"dk2\" accent1=\"accent1\" accent2=\"accent2\" accent3=\"accent3\" accent4=\"accent4\" "
                    + "accent5=\"accent5\" accent6=\"accent6\" hlink=\"hlink\" folHlink=\"folHlink\"/>"
                    + "<p:sldLayoutIdLst><p:sldLayoutId id=\"2147483649\" r:id=\"rId1\"/></p:sldLayoutIdLst></p:sldMaster>");

                // AddPart(layout) relates the slide to the shared layout.
                SlidePart first = presentation.AddNewPart<SlidePart>("rId2");
                first.AddPart(layout);
                // "rId2" here belongs to the slide part's own relationships and is the id that the
                // picture's blip r:embed refers to.
                ImagePart image = first.AddImagePart(ImagePartType.Png, "rId2");
                using (var bitmap = new Bitmap(40, 30))
                using (var graphics = Graphics.FromImage(bitmap))
                using (var stream = new MemoryStream())
                {
                    graphics.Clear(Color.SteelBlue);
                    bitmap.Save(stream, ImageFormat.Png);
                    // The stream is rewound so FeedData copies the PNG from its start.
                    stream.Position = 0;
                    image.FeedData(stream);
                }
                // The spTree holds title id 2, text box id 3 at 1 × 2 inches with two Arial runs
                // of 24 pt and 20 pt, and picture id 4; the timing animates shape 3.
                first.Slide = new P.Slide("<p:sld " + Ns + "><p:cSld><p:spTree>" + Group + Title("Title here")
                    + "<p:sp><p:nvSpPr><p:cNvPr id=\"3\" name=\"TextBox 2\"/><p:cNvSpPr txBox=\"1\"/><p:nvPr/></p:nvSpPr>"
                    + "<p:spPr><a:xfrm><a:off x=\"914400\" y=\"1828800\"/><a:ext cx=\"4572000\" cy=\"1371600\"/></a:xfrm><a:prstGeom prst=\"rect\"><a:avLst/></a:prstGeom></p:spPr>"
                    + "<p:txBody><a:bodyPr wrap=\"square\"/><a:lstStyle/><a:p><a:r><a:rPr lang=\"en-US\" sz=\"2400\"><a:latin typeface=\"Arial\"/></a:rPr><a:t>First paragraph</a:t></a:r></a:p>"
                    + "<a:p><a:r><a:rPr lang=\"en-US\" sz=\"2000\" b=\"1\"><a:latin typeface=\"Arial\"/></a:rPr><a:t>Second paragraph</a:t></a:r></a:p></p:txBody></p:sp>"
                    + "<p:pic><p:nvPicPr><p:cNvPr id=\"4\" name=\"Picture 3\"/><p:cNvPicPr/><p:nvPr/></p:nvPicPr>"
                    + "<p:blipFill><a:blip r:embed=\"rId2\"/><a:stretch><a:fillRect/></a:stretch></p:blipFill>"
                    + "<p:spPr><a:xfrm><a:off x=\"6400800\" y=\"1828800\"/><a:ext cx=\"1828800\" cy=\"1371600\"/></a:xfrm><a:prstGeom prst=\"rect\"><a:avLst/></a:prstGeom></p:spPr></p:pic>"
                    + "</p:spTree></p:cSld>" + Fade("3") + "</p:sld>");

                // The second slide holds only a title and has no animation.
                SlidePart second = presentation.AddNewPart<SlidePart>("rId3");
                second.AddPart(layout);
                second.Slide = new P.Slide("<p:sld " + Ns + "><p:cSld><p:spTree>" + Group + Title("Second slide") + "</p:spTree></p:cSld></p:sld>");

                // Slide ids start at 256 as Open XML requires, and their order in sldIdLst sets
                // the slide order; 9144000 × 6858000 EMU is 10 × 7.5 inches, or 720 × 540 points.
                presentation.Presentation = new P.Presentation("<p:presentation " + Ns + ">"
                    + "<p:sldMasterIdLst><p:sldMasterId id=\"2147483648\" r:id=\"rId1\"/></p:sldMasterIdLst>"
                    + "<p:sldIdLst><p:sldId id=\"256\" r:id=\"rId2\"/><p:sldId id=\"257\" r:id=\"rId3\"/></p:sldIdLst>"
                    + "<p:sldSz cx=\"9144000\" cy=\"6858000\"/><p:notesSz cx=\"6858000\" cy=\"9144000\"/></p:presentation>");
            }
        }

        /// <summary>
        /// The group properties that each spTree must start with, with id 1 for the tree itself.
        /// </summary>
        private const string Group = "<p:nvGrpSpPr><p:cNvPr id=\"1\" name=\"\"/><p:cNvGrpSpPr/><p:nvPr/></p:nvGrpSpPr><p:grpSpPr/>";

        /// <summary>
        /// Always id 2 and a title placeholder; sz is in hundredths of a point, so 4400 is 44 pt.
        /// </summary>
        private static string Title(string text)
        {
            return "<p:sp><p:nvSpPr><p:cNvPr id=\"2\" name=\"Title 1\"/><p:cNvSpPr/><p:nvPr><p:ph type=\"title\"/></p:nvPr></p:nvSpPr>"
                + "<p:spPr><a:xfrm><a:off x=\"457200\" y=\"274638\"/><a:ext cx=\"8229600\" cy=\"1143000\"/></a:xfrm></p:spPr>"
                + "<p:txBody><a:bodyPr/><a:lstStyle/><a:p><a:r><a:rPr lang=\"en-US\" sz=\"4400\"/><a:t>" + text + "</a:t></a:r></a:p></p:txBody></p:sp>";
        }

        // The main sequence: a fade entrance of the shape on click.
        private static string Fade(string shapeId)
        {
            // Both behaviours below point at the shape through this target.
            string target = "<p:tgtEl><p:spTgt spid=\"" + shapeId + "\"/></p:tgtEl>";
            // The timing root holds the main sequence, whose click group waits for a click (delay
            // "indefinite") before the entrance effect sets visibility to visible and fades in
            // over 500 ms; bldLst ties the shape to build group 0.
            return "<p:timing><p:tnLst><p:par><p:cTn id=\"1\" dur=\"indefinite\" restart=\"never\" nodeType=\"tmRoot\"><p:childTnLst>"
                + "<p:seq concurrent=\"1\" nextAc=\"seek\"><p:cTn id=\"2\" dur=\"indefinite\" nodeType=\"mainSeq\"><p:childTnLst>"
                + "<p:par><p:cTn id=\"3\" fill=\"hold\"><p:stCondLst><p:cond delay=\"indefinite\"/></p:stCondLst><p:childTnLst>"
                + "<p:par><p:cTn id=\"4\" fill=\"hold\"><p:stCondLst><p:cond delay=\"0\"/></p:stCondLst><p:childTnLst>"
                + "<p:par><p:cTn id=\"5\" presetID=\"10\" presetClass=\"entr\" presetSubtype=\"0\" fill=\"hold\" grpId=\"0\" nodeType=\"clickEffect\">"
                + "<p:stCondLst><p:cond delay=\"0\"/></p:stCondLst><p:childTnLst>"
                + "<p:set><p:cBhvr><p:cTn id=\"6\" dur=\"1\" fill=\"hold\"><p:stCondLst><p:cond delay=\"0\"/></p:stCondLst></p:cTn>" + target
                + "<p:attrNameLst><p:attrName>style.visibility</p:attrName></p:attrNameLst></p:cBhvr><p:to><p:strVal val=\"visible\"/></p:to></p:set>"
                + "<p:animEffect transition=\"in\" filter=\"fade\"><p:cBhvr><p:cTn id=\"7\" dur=\"500\"/>" + target + "</p:cBhvr></p:animEffect>"
                + "</p:childTnLst></p:cTn></p:par></p:childTnLst></p:cTn></p:par></p:childTnLst></p:cTn></p:par>"
                + "</p:childTnLst></p:cTn></p:seq></p:childTnLst></p:cTn></p:par></p:tnLst>"
                + "<p:bldLst><p:bldP spid=\"" + shapeId + "\" grpId=\"0\"/></p:bldLst></p:timing>";
        }
    }
}
