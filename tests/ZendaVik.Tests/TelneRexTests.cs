/*
 * Builds a slide with one shape of nested text, from paragraph to word to text field, saves it as
 * XML, opens it back and checks the name, the text and the format.
 */
using System.IO;
using Xunit;
using ZendaVik.TelneRex;

namespace ZendaVik.Tests
{
    public class TelneRexTests
    {
        [Fact]
        public void SlideWithShapesAndTextIsSavedAndOpenedBack()
        {
            var slide = new Slide { Id = "256", Name = "Slide1", Width = 720, Height = 540 };
            var shape = new Shape { Id = "2", Name = "Title 1" };
            var field = new TextField { Text = "Hello", Format = new Format { Font = "Arial", Size = 24, Bold = true } };
            var word = new Word();
            word.TextFields.Add(field);
            var para = new Paragraph();
            para.Words.Add(word);
            shape.TextFrame = new TextFrame();
            shape.TextFrame.TextRange.Paragraphs.Add(para);
            slide.Shapes.Add(shape);
            // A random name in the temp folder keeps runs apart.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            Assert.True(slide.Save(path));

            var back = new Slide();
            Assert.True(back.Open(path));
            Assert.Equal("Slide1", back.Name);
            // Follows the same nesting that was built above.
            var backField = back.Shapes[0].TextFrame.TextRange.Paragraphs[0].Words[0].TextFields[0];
            Assert.Equal("Hello", backField.Text);
            // Compares the formats with Format's == operator.
            Assert.True(backField.Format == field.Format);
        }
    }
}
