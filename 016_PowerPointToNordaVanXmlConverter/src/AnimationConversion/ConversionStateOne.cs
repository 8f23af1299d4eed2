/*
 * Builds a TextFrame of paragraphs, words and text fields from the ATL shape manager. Each
 * same-format group in each line becomes one Word; position comes from the manager, width is
 * measured with GDI+ in points, and height comes from FontMetrics2. When any of the shape's
 * effects animates text, CreateTextFrame then splits every group into word or letter pieces, each
 * offset along the text's rotation. A static cancel flag makes GetTextFrame return null partway
 * through. Only ResetCancel clears that flag, so it must be called before a new conversion.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ZendaVik.PowerPointToNordaVanXmlConverter;
using ZendaVik.TelneRex;
using CA = ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader;
using MsoTriState = Microsoft.Office.Core.MsoTriState;

namespace AnimationConversion
{
    /// <summary>
    /// Builds the slide XML text frame of a shape from the ATL shape manager's text (TextHandler's successor):
    /// text of one format per line, placed where PowerPoint draws it.
    /// </summary>
    internal class ConversionStateOne
    {
        /// <summary>
        /// The flag is volatile so that a cancel set from another thread is seen by the group loop.
        /// Because it is static, it applies to every conversion at once.
        /// </summary>
        private static volatile bool cancelRequested;

        internal class TextFrameArgs
        {
            public List<CA.Effect> ShapeEffects;
            public Microsoft.Office.Interop.PowerPoint.Shape pptShp;
            public ATL_PPTAutomation.IShapeMgmt4 shapeMgmt4;
            public PresentationSlideShape shape_in_xml;
        }

        internal static void RequestCancel()
        {
            cancelRequested = true;
        }

        internal static void ResetCancel()
        {
            cancelRequested = false;
        }

        /// <summary>
        /// The text frame of a slide shape; text that its effects animate by word or by letter comes in words or letters.
        /// </summary>
        internal static TextFrame CreateTextFrame(TextFrameArgs args)
        {
            TextFrame textFrame = GetTextFrame(args);
            // The last effect with a non-"0" AnimateText decides. For example, "1" followed by "2"
            // gives "2".
            string animateText = null;
            foreach (CA.Effect effect in args.ShapeEffects)
            {
                if (!string.IsNullOrEmpty(effect.AnimateText) && effect.AnimateText != "0") animateText = effect.AnimateText;
            }
            // A cancelled frame (null) or a shape with no text animation is returned without
            // splitting.
            if (textFrame == null || animateText == null) return textFrame;

            foreach (Paragraph paragraph in textFrame.TextRange.Paragraphs)
            {
                List<Word> words = new List<Word>();
                foreach (Word group in paragraph.Words)
                {
                    // Each word from GetTextFrame holds exactly one text field. "2" splits it into
                    // letters, and any other non-"0" value splits it into words.
                    words.AddRange(SplitGroup(group.TextFields[0], animateText == "2"));
                }
                paragraph.Words = words;
            }
            return textFrame;
        }

        /// <summary>
        /// The text frame of a shape, one text field for each run of one format in a line.
        /// </summary>
        internal static TextFrame GetTextFrame(TextFrameArgs args)
        {
            ATL_PPTAutomation.IShapeMgmt4 shapeMgmt = args.shapeMgmt4;
            TextFrame textFrame = new TextFrame
            {
                RotationAngle = shapeMgmt.RotationAngle,
                TextOrientation = (SolvanexTextOrientation)shapeMgmt.TextFrameOrientation,
                BulletType = shapeMgmt.BulletType != 0
            };

            int paragraphsCount = shapeMgmt.ParagraphsCount;
            for (short paraIndex = 1; paraIndex <= paragraphsCount; paraIndex++)
            {
                // The manager is stateful: CurrentParagraph, and CurrentLine below, must be set
                // before the per-index getters are called.
                shapeMgmt.CurrentParagraph = paraIndex;
                ParagraphState state = new ParagraphState();
                PowerPointHandler.ApplyParagraphFormat(args.pptShp, paraIndex, state);
                // ApplyParagraphFormat fills in the state's IndentLevel, which is used for both
                // Level and IndentLevel.
                Paragraph paragraph = new Paragraph { Level = state.IndentLevel, IndentLevel = state.IndentLevel };

                int linesCount = shapeMgmt.get_LinesCountInTheParagraph(paraIndex);
                for (short lineIndex = 1; lineIndex <= linesCount; lineIndex++)
                {
                    shapeMgmt.CurrentLine = lineIndex;
                    int groupsCount = shapeMgmt.get_CountOfGroupsHavingSameFormatsInTheLine(paraIndex, lineIndex);
                    for (int groupIndex = 1; groupIndex <= groupsCount; groupIndex++)
                    {
                        // The flag is checked before each group. A cancel drops the partly built
                        // frame and returns null.
                        if (cancelRequested)
                        {
                            return null;
                        }

                        Word word = new Word();
                        // The frame's rotation is copied into each field so that SplitGroup can
                        // offset the pieces along the rotated line.
                        word.TextFields.Add(GetGroupTextField(shapeMgmt, groupIndex, textFrame.RotationAngle));
                        paragraph.Words.Add(word);
                    }
                }

                paragraph.Bulleted = shapeMgmt.get_ParagraphBulletType(paraIndex) != 0;
                textFrame.TextRange.Paragraphs.Add(paragraph);
            }

            return textFrame;
        }

        private static TextField GetGroupTextField(ATL_PPTAutomation.IShapeMgmt4 shapeMgmt, int groupIndex, float rotationAngle)
        {
            // The colour int is read as ARGB and written as "#RRGGBB" with alpha dropped, so
            // 0x00FF0000 gives "#FF0000". Bold, italic and underline are true only for msoTrue;
            // every other tri-state value counts as false.
            TextField textField = new TextField
            {
                Text = shapeMgmt.get_GroupStringHavingSameFormatInTheLine(groupIndex),
                HyperLink = shapeMgmt.get_GroupHyperLinkHavingSameFormatInTheLine(groupIndex),
                Left = shapeMgmt.get_GroupCoOrdinateLeftHavingSameFormatInTheLine(groupIndex),
                Top = shapeMgmt.get_GroupCoOrdinateTopHavingSameFormatInTheLine(groupIndex),
                RotationAngle = rotationAngle,
                Format = new Format
                {
                    Font = shapeMgmt.get_GroupFontNameHavingSameFormatInTheLine(groupIndex),
                    Size = shapeMgmt.get_GroupFontSizeHavingSameFormatInTheLine(groupIndex),
                    Color = ColorTranslator.ToHtml(Color.FromArgb(shapeMgmt.get_GroupFontColorHavingSameFormatInTheLine(groupIndex))),
                    Bold = shapeMgmt.get_GroupFontBoldStatusHavingSameFormatInTheLine(groupIndex) == (int)MsoTriState.msoTrue,
                    Italic = shapeMgmt.get_GroupFontItalicStatusHavingSameFormatInTheLine(groupIndex) == (int)MsoTriState.msoTrue,
                    Underline = shapeMgmt.get_GroupFontUnderlineStatusHavingSameFormatInTheLine(groupIndex) == (int)MsoTriState.msoTrue
                }
            };
            textField.Width = MeasureWidth(textField.Text, textField.Format);
            // The font size is truncated to an int before the line spacing is looked up.
            textField.Height = FontMetrics2.GetLineSpacingPixels(textField.Format.Font, (int)textField.Format.Size);
            return textField;
        }

        // The words (or letters) of a text field, each placed after the text before it.
        private static IEnumerable<Word> SplitGroup(TextField group, bool byLetter)
        {
            List<Word> words = new List<Word>();
            // A null text gives no pieces.
            string text = group.Text ?? string.Empty;
            int start = 0;
            while (start < text.Length)
            {
                int end = start + 1;
                if (!byLetter)
                {
                    while (end < text.Length && !(char.IsWhiteSpace(text[end - 1]) && !char.IsWhiteSpace(text[end]))) end++;
                }

                // The width of the text before the piece is projected along the rotation. At 90°,
                // a 20-point prefix leaves Left unchanged and adds 20 to Top.
                float left = MeasureWidth(text.Substring(0, start), group.Format);
                double angle = group.RotationAngle * Math.PI / 180;
                // WordIndex counts from 1 within this group only, so it starts again for each
                // group.
                TextField part = new TextField
                {
                    Text = text.Substring(start, end - start),
                    HyperLink = group.HyperLink,
                    Format = group.Format,
                    RotationAngle = group.RotationAngle,
                    Left = group.Left + (float)(left * Math.Cos(angle)),
                    Top = group.Top + (float)(left * Math.Sin(angle)),
                    Height = group.Height,
                    WordIndex = words.Count + 1
                };
                part.Width = MeasureWidth(part.Text, group.Format);
                Word word = new Word();
                word.TextFields.Add(part);
                words.Add(word);
                start = end;
            }
            return words;
        }

        private static float MeasureWidth(string text, Format format)
        {
            if (string.IsNullOrEmpty(text)) return 0;
            // Underline is not part of the style, so it does not affect the measured width.
            FontStyle style = (format.Bold ? FontStyle.Bold : FontStyle.Regular) | (format.Italic ? FontStyle.Italic : FontStyle.Regular);
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (System.Drawing.Font font = new System.Drawing.Font(format.Font ?? "Arial", format.Size > 0 ? format.Size : 18, style, GraphicsUnit.Point))
            {
                // Measuring in points with GenericTypographic gives the width without GDI+'s extra
                // padding, in the same unit as the font size.
                graphics.PageUnit = GraphicsUnit.Point;
                return graphics.MeasureString(text, font, PointF.Empty, StringFormat.GenericTypographic).Width;
            }
        }
    }
}
