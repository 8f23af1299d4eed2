namespace AnimationConversion
{
/// <summary>
/// A class describing a specified font of a presentation
/// </summary>
internal class TextRun
    {
        private float fontSize;
		private string fontName;
		private ZendaVik.PowerPointToNordaVanXmlConverter.documentPageBlockLineSpan lineSpan;

        public TextRun()
        {

        }

        /// <summary>
        /// font size of the text
        /// </summary>
        public float FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }

        /// <summary>
        /// font name of the text
        /// </summary>
        public string FontName
        {
            get { return fontName; }
            set { fontName = value; }
        }

        public ZendaVik.PowerPointToNordaVanXmlConverter.documentPageBlockLineSpan LineSpan
        {
            get { return lineSpan; }
            set { lineSpan = value; }
        }
    }
} 
