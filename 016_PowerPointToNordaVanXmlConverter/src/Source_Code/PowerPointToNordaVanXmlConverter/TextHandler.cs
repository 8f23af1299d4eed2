/*
 * Builds a TextFrame of paragraphs, words and positioned, formatted text fields from one
 * PowerPoint shape read through IShapeMgmt3. GetTextFrame reads the shape's rotation and
 * orientation, then checks custom-animation entries for the slide at CurrentSlideIndex. From these
 * it picks, per paragraph, one field per same-format group (Default) or fields per character
 * (ByWord, ByLetter). Both paths read font, shadow and hyperlink data and place each field through
 * GetTextPosition or GetBulletPosition, which measure with GetTextRect. The code steers shapeMgmt3
 * by setting its current paragraph, line, word and character, so call order matters. A static
 * cancel flag makes the builders return null mid-run.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using ZendaVik.TelneRex;
using ZendaVik.Log;
using ATL_PPTAutomation;
using MsoTriState = Microsoft.Office.Core.MsoTriState;
using Paragraph = ZendaVik.TelneRex.Paragraph;
using TextRange = ZendaVik.TelneRex.TextRange;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    internal class TextHandler
    {
        /// <summary>
        /// One logger for the class, named after the declaring type found by reflection; each debug
        /// message below is guarded by IsDebugEnabled, so its string is only built when debug
        /// logging is on.
        /// </summary>
        private static readonly LogHelper LogHelper =
             new LogHelper(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString());
        /// <summary>
        /// Process-wide cancel flag, shared by every shape and thread. It is volatile so that a
        /// CancelConversion call from another thread is seen by the loops, which check it between
        /// paragraphs, lines, groups, words and characters. Once set, it stays set until
        /// InitConversion clears it.
        /// </summary>
        private static volatile bool _cancelConversion = false;

        #region Public Properties

        /// <summary>
        /// One-based slide number. GetTextFrame subtracts 1 from it to index CustomAnimXmlReader,
        /// so it must be set for the current slide before each shape is converted.
        /// </summary>
        public static int CurrentSlideIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Custom-animation data for the presentation, indexed by zero-based slide and then by
        /// shape ID, applied-to kind, build key and, optionally, paragraph number. GetTextFrame
        /// indexes it without a null check, so it must be assigned before conversion starts.
        /// </summary>
        public static Presentation CustomAnimXmlReader
        {
            get;
            set;
        }

        #endregion


        /// <summary>
        /// Requests cancellation. Running paragraph builders stop at their next check and return
        /// null, and GetTextFrame returns null at its next paragraph.
        /// </summary>
        public static void CancelConversion()
        {
            _cancelConversion = true;
        }

        /// <summary>
        /// Clears the cancel flag. Call it before a new conversion, otherwise an earlier
        /// cancellation makes later calls return null at their first check.
        /// </summary>
        public static void InitConversion()
        {
            _cancelConversion = false;
        }

        // Format text 
        /// <summary>
        /// Used when Place text is By Word or By Letter
        /// </summary>
        private static Paragraph GetParagraphForByWordOrByLetterPlaceText(IShapeMgmt3 shapeMgmt3,
         SolvanexTextOrientation textOrientation, float rotationAngle,
         SolvanexPlaceText placeText,
         int paraIndex) {
            // Builds one Word per PowerPoint word, walking line, then word, then character. Each
            // character gets a TextField with its own format, shadow, hyperlink and position; in
            // ByWord mode, a character whose Format equals the previous field's is merged into
            // that field. A bullet on the first word of the first line is emitted as an extra
            // leading field. Returns null as soon as cancellation is seen.
            if (LogHelper.Logger.IsDebugEnabled) {
                LogHelper.Logger.Debug("Start, GetTextFrameForWordbyWordOrLetterByLetter()," +
                "Para index: " + paraIndex);
            }
            var paragraph = new Paragraph();

            var linesCount = shapeMgmt3.get_LinesCountInTheParagraph(paraIndex);
            if (LogHelper.Logger.IsDebugEnabled) {
                LogHelper.Logger.Debug("linesCount: " + linesCount);
            }

            for (var lineIndex = 1; lineIndex <= linesCount; lineIndex++) {

                // The word count takes the line index directly. CurrentLine is then set so that
                // later calls taking only a word or character index read from this line.
                var wordsCount = shapeMgmt3.get_WordsCountInTheLine(lineIndex);
                shapeMgmt3.CurrentLine = (short)lineIndex;
                if (LogHelper.Logger.IsDebugEnabled) {
                    LogHelper.Logger.Debug("wordsCount: " + wordsCount);
                }

                for (var wordIndex = 1; wordIndex <= wordsCount; wordIndex++) {
                    var word = new Word();

                    // Index of the last field added to this word; -1 means none yet. The first
                    // character therefore starts a new field, unless a bullet field already took
                    // index 0 and has an equal format.
                    var textFieldIndex = -1;
                    var charCount = shapeMgmt3.get_CharactersCountOnParaLineWord(paraIndex, lineIndex, wordIndex);
                    shapeMgmt3.CurrentWord = (short)wordIndex;

                    if (_cancelConversion) {
                        LogHelper.Logger.Info("Conversion cancelled.");
                        return null;
                    }

                    if (LogHelper.Logger.IsDebugEnabled) {
                        LogHelper.Logger.Debug("wordIndex: " + wordIndex);
                    }
                    // to process bullets
                    var isBulletSlideObject = false;
                    var groupIndex = shapeMgmt3.get_CountOfGroupsHavingSameFormatsInTheLine(paraIndex, lineIndex);
                    var groupValue = string.Empty;
                    if (groupIndex > 0) {
                        groupValue = shapeMgmt3.get_GroupStringHavingSameFormatInTheLine(1);
                    }
                    if ((1 == lineIndex) && (1 == wordIndex) && !String.IsNullOrEmpty(groupValue)) {
                        shapeMgmt3.GetBulletInfo(paraIndex);
                        isBulletSlideObject = !(0 == shapeMgmt3.BulletType);
                    }
                    if (isBulletSlideObject) {
                        // groupValue is known to be non-empty here, so Substring(0, 1) always has
                        // a character to take. The bullet field keeps only that first character
                        // and takes group 1's format.
                        var mTextField = new TextField { Text = groupValue.Substring(0, 1) };
                        var fontColor = shapeMgmt3.get_GroupFontColorHavingSameFormatInTheLine(1);
                        mTextField.Format = new Format {
                            Font = shapeMgmt3.get_GroupFontNameHavingSameFormatInTheLine(1),
                            Size = shapeMgmt3.get_GroupFontSizeHavingSameFormatInTheLine(1),
                            Spacing = shapeMgmt3.get_GroupFontSpacingHavingSameFormatInTheLine(1),
                            Bold = (shapeMgmt3.get_GroupFontBoldStatusHavingSameFormatInTheLine(1) == (int)MsoTriState.msoTrue),
                            Italic = (shapeMgmt3.get_GroupFontItalicStatusHavingSameFormatInTheLine(1) == (int)MsoTriState.msoTrue),
                            Underline = (shapeMgmt3.get_GroupFontUnderlineStatusHavingSameFormatInTheLine(1) == (int)MsoTriState.msoTrue),
                            StrikeThrough = (shapeMgmt3.get_GroupFontStrikethroughStatusHavingSameFormatInTheLine(1) == (int)MsoTriState.msoTrue),
                            Color = ColorTranslator.ToHtml(Color.FromArgb(fontColor))
                        };
                        var posPoint = GetBulletPosition(shapeMgmt3, textOrientation, rotationAngle, 1, placeText);
                        mTextField.Left = posPoint.X;
                        mTextField.Top = posPoint.Y;
                        mTextField.RotationAngle = rotationAngle;
                        mTextField.WordIndex = 1;
                        word.TextFields.Add(mTextField);
                        ++textFieldIndex;
                    }

                    for (var charIndex = 1; charIndex <= charCount; charIndex++) {
                        shapeMgmt3.CurrentCharacter = (short)charIndex;
                        if (_cancelConversion) {
                            LogHelper.Logger.Info("Conversion cancelled.");
                            return null;
                        }
                        if (LogHelper.Logger.IsDebugEnabled) {
                            LogHelper.Logger.Debug("charIndex: " + charIndex);
                        }
                        var textField = new TextField {
                            Text =
                              shapeMgmt3.get_CharacterTextOnParaLineWord(paraIndex, lineIndex,
                                    wordIndex, charIndex)
                        };


                        // process hyperlinks
                        var hyperlink = shapeMgmt3.get_CharHyperLinkOnParaLineWord(charIndex);
                        // A hyperlink that resolves to a slide is rewritten as # followed by that
                        // slide index, so index 3 becomes #3. A result of -1 means no slide
                        // matched, and the raw link is kept.
                        int index = SlideHandler.GetSldIndexFromHyperlinkSubAddress(hyperlink,
                            shapeMgmt3.CurrentSlide);
                        if (index != -1) {
                            hyperlink = "#" + index;
                        }
                        textField.HyperLink = hyperlink;
                        // Font info for this charIndex is loaded here, before the Character*
                        // properties below are read, so those properties describe this character.
                        shapeMgmt3.RetrieveFontInfoForTheCharacterOnParaLineWord(charIndex);
                        int fontColor = shapeMgmt3.CharacterFontColor;
                        // Color.FromArgb reads the packed int as 0xAARRGGBB, and
                        // ColorTranslator.ToHtml writes it as #RRGGBB, dropping the alpha byte.
                        textField.Format = new Format {
                            Font = shapeMgmt3.CharacterFontName,
                            Size = shapeMgmt3.CharacterFontSize,
                            Spacing = shapeMgmt3.CharacterFontSpacing,
                            Color = ColorTranslator.ToHtml(Color.FromArgb(fontColor)),
                            Bold = (shapeMgmt3.CharacterFontBoldStatus == (int)MsoTriState.msoTrue),
                            Italic = (shapeMgmt3.CharacterFontItalicStatus == (int)MsoTriState.msoTrue),
                            Underline = (shapeMgmt3.CharacterFontUnderlineStatus == (int)MsoTriState.msoTrue),
                            StrikeThrough = (shapeMgmt3.CharacterFontStrikethroughStatus == (int)MsoTriState.msoTrue)
                        };

                        // process character format 
                        if (PowerPointHandler.PowerPointVersion < 12.0f) {
                            // Versions before 12 report only a shadow on/off flag, so a default
                            // Shadow is attached. From version 12 on, the detail call supplies
                            // transparency, size, blur, color and offsets.
                            if (shapeMgmt3.get_CharacterFontShadowStatusOnParaLineWord(charIndex) == 1) {
                                textField.Format.Shadow = new Shadow();
                            }
                        }
                        else {
                            float transparency;
                            int size;
                            int blur;
                            float offsetX;
                            float offsetY;
                            int shadowColor;
                            shapeMgmt3.GetCharacterFontShadowDetailsOnParaLineWord2007(charIndex,
                                                                                                   out transparency,
                                                                                                     out size,
                                                                                                     out blur,
                                                                                                     out offsetX,
                                                                                                       out offsetY,
                                                                                                     out shadowColor);
                            // A negative transparency leaves Shadow unset. Offsets are rounded to
                            // whole units: 2.6 becomes 3, and because Math.Round rounds halves to
                            // even, 2.5 becomes 2.
                            if (transparency >= 0.0) {
                                textField.Format.Shadow = new Shadow {
                                    Transparency = transparency,
                                    Size = size,
                                    Blur = blur,
                                    Color = ColorTranslator.ToHtml(Color.FromArgb(shadowColor)),
                                    OffsetX = (float)Math.Round(offsetX),
                                    OffsetY = (float)Math.Round(offsetY)
                                };
                            }
                        }


                        // Character Position           
                        var point = GetTextPosition(shapeMgmt3, textOrientation, rotationAngle, charIndex, placeText);
                        // Every character is positioned on its own. When ByWord later merges a
                        // character into the previous field, that field keeps the position of its
                        // first character.
                        textField.Left = point.X;
                        textField.Top = point.Y;
                        textField.RotationAngle = rotationAngle;
                        textField.WordIndex = wordIndex;


                        // super script and sub script
                        if (shapeMgmt3.CharacterFontSuperScriptStatus == (int)MsoTriState.msoTrue) {
                            // other wise the height will overlap the line above
                            textField.Format.Size = textField.Format.Size * 2 / 3;
                        }
                        // The downward move is computed from the full size before the shrink, so
                        // size 18 drops Top by 9 and then becomes 12. Superscript text above only
                        // shrinks, and its Top is unchanged.
                        if (shapeMgmt3.CharacterFontSubScriptStatus == (int)MsoTriState.msoTrue) {
                            // other wise the height will overlap the below line
                            var downMove = (int)textField.Format.Size / 2;
                            textField.Top += downMove;
                            textField.Format.Size = textField.Format.Size * 2 / 3;
                        }


                        // Only ByWord merges: a character whose Format compares equal (==) to the
                        // previous field's has its text appended to that field. ByLetter always
                        // adds one field per character.
                        if ((textFieldIndex != -1) && (textField.Format == word.TextFields[textFieldIndex].Format) && (placeText == SolvanexPlaceText.ByWord)) {
                            word.TextFields[textFieldIndex].Text += textField.Text;
                        }
                        else {
                            word.TextFields.Add(textField);
                            ++textFieldIndex;
                        }
                    }
                    // The word is added even when it has no fields, for example when charCount is
                    // 0.
                    paragraph.Words.Add(word);
                }
            }

            if (LogHelper.Logger.IsDebugEnabled) {
                LogHelper.Logger.Debug("End, GetTextFrameForWordbyWordOrLetterByLetter()");
            }
            return paragraph;
        }

        /// <summary>
        /// used when Place text is By Default
        /// </summary>
        public static Paragraph GetParagraphForDefaultPlaceText(IShapeMgmt3 shapeMgmt3,
         SolvanexTextOrientation textOrientation, float rotationAngle,
         SolvanexPlaceText placeText,
         int paraIndex) {
            // linesCount starts from 1
            var linesCount = shapeMgmt3.get_LinesCountInTheParagraph(paraIndex);
            // Builds one Word per same-format group in each line. Each Word holds a single
            // TextField with the group's whole string, format, hyperlink and position, so the text
            // is not split by word or character. Returns null as soon as cancellation is seen.
            var paragraph = new Paragraph();

            if (LogHelper.Logger.IsDebugEnabled) {
                LogHelper.Logger.Debug("for (var lineIndex = 1; lineIndex <= linesCount; lineIndex++), linesCount: " + linesCount);
            }

            // same format groups can span into multiple lines
            // so it is better to loop through each line first to get the format groups in the line
            for (var lineIndex = 1; lineIndex <= linesCount; lineIndex++) {
                // The group getters below take only a group index, so CurrentLine is set first to
                // point them at this line.
                shapeMgmt3.CurrentLine = (short)lineIndex;
                var groupsCount = shapeMgmt3.get_CountOfGroupsHavingSameFormatsInTheLine(paraIndex, lineIndex);
                if (_cancelConversion) {
                    LogHelper.Logger.Info("Conversion cancelled.");
                    return null;
                }
                if (LogHelper.Logger.IsDebugEnabled) {
                    LogHelper.Logger.Debug("for (var groupIndex = 1; groupIndex <= groupsCount; groupIndex++), groupsCount: " + groupsCount);
                }
                for (var groupIndex = 1; groupIndex <= groupsCount; groupIndex++) {
                    // One Word per group: Default mode keeps a group's text together in one field.
                    var word = new Word();
                    var textField = new TextField { Text = shapeMgmt3.get_GroupStringHavingSameFormatInTheLine(groupIndex) };
                    if (_cancelConversion) {
                        LogHelper.Logger.Info("Conversion cancelled.");
                        return null;
                    }

                    // process hyperlinks
                    var hyperlink = shapeMgmt3.get_GroupHyperLinkHavingSameFormatInTheLine(groupIndex);
                    // The same slide-link rewrite as in the per-character path: when a slide index
                    // is found, the link becomes # followed by that index.
                    int index = SlideHandler.GetSldIndexFromHyperlinkSubAddress(hyperlink,
                        shapeMgmt3.CurrentSlide);
                    if (index != -1) {
                        hyperlink = "#" + index;
                    }
                    textField.HyperLink = hyperlink;
                    // process fonts
                    int fontColor = shapeMgmt3.get_GroupFontColorHavingSameFormatInTheLine(groupIndex);
             
                    textField.Format = new Format {
                        Font = shapeMgmt3.get_GroupFontNameHavingSameFormatInTheLine(groupIndex),
                        Size = shapeMgmt3.get_GroupFontSizeHavingSameFormatInTheLine(groupIndex),
                        Spacing = shapeMgmt3.get_GroupFontSpacingHavingSameFormatInTheLine(groupIndex),
                        Bold = (shapeMgmt3.get_GroupFontBoldStatusHavingSameFormatInTheLine(groupIndex) == (int)MsoTriState.msoTrue),
                        Italic = (shapeMgmt3.get_GroupFontItalicStatusHavingSameFormatInTheLine(groupIndex) == (int)MsoTriState.msoTrue),
                        Underline = (shapeMgmt3.get_GroupFontUnderlineStatusHavingSameFormatInTheLine(groupIndex) == (int)MsoTriState.msoTrue),
                        StrikeThrough = (shapeMgmt3.get_GroupFontStrikethroughStatusHavingSameFormatInTheLine(groupIndex) == (int)MsoTriState.msoTrue),
                        Color =
                          ColorTranslator.ToHtml(Color.FromArgb(fontColor)),
                       
                    };
                    // process shadows
                    if (shapeMgmt3.get_GroupFontShadowStatusHavingSameFormatInTheLine(groupIndex) == 1) {
                        // A shadow flag of 1 attaches a default Shadow. Only version 12 and later
                        // then fill in its transparency, size, blur, color and rounded offsets
                        // from the detail call.
                        textField.Format.Shadow = new Shadow();
                        if (LogHelper.Logger.IsDebugEnabled) {
                            LogHelper.Logger.Debug("Inside if (shapeMgmt3.get_GroupFontShadowStatusHavingSameFormatInTheLine(groupIndex) == 1) ");
                        }
                        if (PowerPointHandler.PowerPointVersion >= 12.0f) {
                            var shadow = textField.Format.Shadow;
                            float transparency;
                            int size;
                            int blur;
                            float offsetX;
                            float offsetY;
                            int shadowColor;
                            shapeMgmt3.GetGroupFontShadowDetailsHavingSameFormatInTheLine2007
                                                                                     (groupIndex, out transparency,
                                                                                      out size, out blur, out offsetX,
                                                                                      out offsetY, out shadowColor);
                            shadow.Transparency = transparency;
                            shadow.Size = size;
                            shadow.Blur = blur;
                            shadow.Color = ColorTranslator.ToHtml(Color.FromArgb(shadowColor));
                            shadow.OffsetX = (float)Math.Round(offsetX);
                            shadow.OffsetY = (float)Math.Round(offsetY);
                        }
                    }




                    // Group Position                        
                    var point = GetSingleGroupPosition(shapeMgmt3, paraIndex, lineIndex, textOrientation, rotationAngle, groupIndex);
                    textField.Left = point.X;
                    textField.Top = point.Y;
                    textField.RotationAngle = rotationAngle;
                    // super script and sub script

                    if (shapeMgmt3.get_GroupFontSuperScriptStatusHavingSameFormatInTheLine(groupIndex) == (int)MsoTriState.msoTrue) {
                        // other wise the height will overlap the line above
                        textField.Format.Size = textField.Format.Size * 2 / 3;
                    }

                    // As in the per-character path, the drop uses the size before the 2/3 shrink:
                    // size 18 gives a drop of 9 and a final size of 12.
                    if (shapeMgmt3.get_GroupFontSubScriptStatusHavingSameFormatInTheLine(groupIndex) == (int)MsoTriState.msoTrue) {
                        // other wise the height will overlap the below line
                        var downMove = (int)textField.Format.Size / 2;

                        textField.Top += downMove;
                        textField.Format.Size = textField.Format.Size * 2 / 3;
                    }

                    word.TextFields.Add(textField);
                    paragraph.Words.Add(word);
                }
            }

            return paragraph;
        }

        /// <summary>
        /// Converts the current shape's text into a TextFrame. It returns an empty TextFrame when
        /// the shape has no paragraphs and null when cancelled. CurrentSlideIndex and
        /// CustomAnimXmlReader must be set beforehand, and the paragraph loop sets CurrentParagraph
        /// before building each paragraph.
        /// </summary>
        public static TextFrame GetTextFrame(IShapeMgmt3 shapeMgmt3) {
            if (LogHelper.Logger.IsDebugEnabled) {
                LogHelper.Logger.Debug("Start, GetTextFrame()," +
                "Shape index: " + shapeMgmt3.CurrentShape);
            }
            var textFrame = new TextFrame {
                RotationAngle = shapeMgmt3.RotationAngle,
                TextOrientation = (SolvanexTextOrientation)shapeMgmt3.TextFrameOrientation,
                BulletType = !(shapeMgmt3.BulletType == 0)
            };

            // paragraph starts from 1
            var paragraphsCount = shapeMgmt3.ParagraphsCount;
            // A fresh TextFrame is returned instead of textFrame, so for a shape without
            // paragraphs the rotation, orientation and bullet values read above are dropped.
            if (paragraphsCount <= 0) {
                return new TextFrame();
            }

            // adjust the rotation angle here
            switch (textFrame.TextOrientation) {
                // Vertical orientations are expressed as extra rotation. A shape at 30 degrees
                // gets 120 for vertical text and 300 for TextVertical270. The sum is not wrapped,
                // so 100 plus 270 gives 370.
                case SolvanexTextOrientation.TextVertical:
                case SolvanexTextOrientation.TextVerticalFarEast:
                    textFrame.RotationAngle += 90;
                    break;
                case SolvanexTextOrientation.TextVertical270:
                    textFrame.RotationAngle += 270;
                    break;
            }

            // Stays Default unless the shape-level lookup below finds a by-letter or by-word
            // entry. A shape-level result applies to every paragraph.
            var placeText = SolvanexPlaceText.Default;
            #region Identifying Animation Type

            {
                var slide = CustomAnimXmlReader[CurrentSlideIndex - 1];
                var shapeIndex = shapeMgmt3.ID.ToString(CultureInfo.InvariantCulture);
                var shape = SolvanexEffectAppliedTo.Shape.ToString();
                var text = SolvanexEffectAppliedTo.Text.ToString();

                // Build keys for the lookups: with the Shape kind, key 1 selects ByLetter and key
                // 2 selects ByWord, as the checks below show. A null lookup result means there is
                // no entry.
                var wordIndex = ((short)1).ToString(CultureInfo.InvariantCulture);
                var letterIndex = ((short)2).ToString(CultureInfo.InvariantCulture);

                // TextHorizontalRotatedFarEast always forces ByLetter, and ByLetter wins when both
                // shape-level entries exist.
                var isAnimationByLetterShape = (slide[shapeIndex, shape, wordIndex] != null) || (textFrame.TextOrientation == SolvanexTextOrientation.TextHorizontalRotatedFarEast);
                var isAnimationByWordShape = (slide[shapeIndex, shape, letterIndex] != null);

                // Identifying the text animation type first
                if (isAnimationByLetterShape) {
                    placeText = SolvanexPlaceText.ByLetter;
                }
                else if (isAnimationByWordShape) {
                    placeText = SolvanexPlaceText.ByWord;
                }

                for (var paraIndex = 1; paraIndex <= paragraphsCount; paraIndex++) {
                    shapeMgmt3.CurrentParagraph = (short)paraIndex;
                    if (_cancelConversion) {
                        LogHelper.Logger.Info("Conversion cancelled.");
                        return null;
                    }

                    // Per-paragraph lookups, keyed additionally by the paragraph number, run only
                    // when no shape-level entry was found. Each paragraph can therefore get its
                    // own mode.
                    var tempPlaceText = placeText;
                    var paragraphIndex = paraIndex.ToString(CultureInfo.InvariantCulture);
                    if (tempPlaceText == SolvanexPlaceText.Default) {
                        var isAnimationByLetterText = (slide[shapeIndex, text, wordIndex, paragraphIndex] != null);
                        var isAnimationByWordText = (slide[shapeIndex, text, letterIndex, paragraphIndex] != null);
                        // Identify text animation type for each paragraph
                        if (isAnimationByLetterText) {
                            tempPlaceText = SolvanexPlaceText.ByLetter;
                        }
                        else if (isAnimationByWordText) {
                            tempPlaceText = SolvanexPlaceText.ByWord;
                        }
                    }

                    if (LogHelper.Logger.IsDebugEnabled) {
                        LogHelper.Logger.Debug("Text animation " + tempPlaceText + " Applied Shape");
                    }

                    // Default goes to the group-based builder. ByWord and ByLetter share the
                    // per-character builder, which merges equal-format characters only for ByWord.
                    Paragraph paragraph = tempPlaceText == SolvanexPlaceText.Default ? (GetParagraphForDefaultPlaceText(shapeMgmt3, textFrame.TextOrientation, textFrame.RotationAngle, tempPlaceText, paraIndex)) : (GetParagraphForByWordOrByLetterPlaceText(shapeMgmt3, textFrame.TextOrientation, textFrame.RotationAngle, tempPlaceText, paraIndex));
                    textFrame.TextRange.Paragraphs.Add(paragraph);
                }

                // Runs once over the whole TextRange, after every paragraph has been added.
                textFrame.TextRange.DeletUnwantedTextFields();
            }

            #endregion

            if (LogHelper.Logger.IsDebugEnabled) {
                LogHelper.Logger.Debug("End GetTextFrame()");
            }
            return textFrame;
        }
        #region Private Members

        /// <summary>
        /// Gets the Text boundary rectangle
        /// </summary>
        private static RectF GetTextRect(IShapeMgmt3 shapeMgmt3, int textIndex, SolvanexTextOrientation textOrientation, SolvanexPlaceText placeText) {
            // Reads the four rotated corners of a group (Default) or of a character on the current
            // word (ByWord, ByLetter). It returns one anchor corner in X and Y, plus a height in
            // Height; Width is never set and stays 0. textIndex is a group index in Default mode
            // and a character index otherwise.
            RectF rect = new RectF();

            float topLeftX;
            float topLeftY;
            float bottomRightX;
            float bottomRightY;
            float topRightX;
            float topRightY;
            float bottomLeftX;
            float bottomLeftY;

            if (placeText == SolvanexPlaceText.Default) {
                shapeMgmt3.GetGroupRotatedBoundsHavingSameFormatInTheLine(textIndex, out topLeftX, out topLeftY, out bottomRightX,
                    out bottomRightY, out topRightX, out topRightY, out bottomLeftX,
                  out bottomLeftY);
            }
            else {
                shapeMgmt3.GetCharacterRotatedBoundsOnParaLineWord(textIndex, out topLeftX, out topLeftY, out bottomRightX,
                                                                              out bottomRightY, out topRightX, out topRightY,
                                                                               out bottomLeftX, out bottomLeftY);
            }

            // The anchor corner depends on orientation: top-left for horizontal text, bottom-right
            // for vertical, and bottom-left for 270. Any other orientation falls back to the
            // horizontal case.
            switch (textOrientation) {
                case SolvanexTextOrientation.TextHorizontal:
                    rect.Y = topLeftY;
                    rect.X = topLeftX;
                    // Height is the length of the left edge, which remains the text height when
                    // the shape is rotated. Corners (10,20) and (13,24) give sqrt(9 + 16) = 5.
                    rect.Height = (float)Math.Sqrt(Math.Pow(Math.Abs(bottomLeftY - topLeftY), 2) + Math.Pow(Math.Abs(bottomLeftX - topLeftX), 2));
                    break;
                case SolvanexTextOrientation.TextVertical:
                case SolvanexTextOrientation.TextVerticalFarEast:
                    // The vertical cases measure the top-left to bottom-right diagonal instead of
                    // an edge.
                    rect.Y = bottomRightY;
                    rect.X = bottomRightX;
                    rect.Height = (float)Math.Sqrt(Math.Pow(Math.Abs(bottomRightY - topLeftY), 2) + Math.Pow(Math.Abs(bottomRightX - topLeftX), 2));
                    break;
                case SolvanexTextOrientation.TextVertical270:
                    rect.Y = bottomLeftY;
                    rect.X = bottomLeftX;
                    rect.Height = (float)Math.Sqrt(Math.Pow(Math.Abs(bottomRightY - topLeftY), 2) + Math.Pow(Math.Abs(bottomRightX - topLeftX), 2));
                    break;
                default:
                    rect.Y = topLeftY;
                    rect.X = topLeftX;
                    rect.Height = (float)Math.Sqrt(Math.Pow(Math.Abs(bottomLeftY - topLeftY), 2) + Math.Pow(Math.Abs(bottomLeftX - topLeftX), 2));
                    break;
            }
            return rect;
        }

        /// <summary>
        /// Returns the GetTextRect anchor shifted along the shape's rotated downward direction. The
        /// shift is 3/4 of the gap between the measured height and the font's line spacing. Outside
        /// Default mode it reads CharacterFontSize and CharacterFontName, so the character's font
        /// info must be loaded first. The font size is truncated to int before FontFormat is built.
        /// </summary>
        private static PointF GetTextPosition(IShapeMgmt3 shapeMgmt3,
         SolvanexTextOrientation textOrientation, float rotateAngle, int textIndex, SolvanexPlaceText placeTex) {

            RectF textRect = GetTextRect(shapeMgmt3, textIndex, textOrientation, placeTex);

            var top = textRect.Y;
            var left = textRect.X;
            var height = textRect.Height;

            var textSize = (placeTex == SolvanexPlaceText.Default) ?
            (int)shapeMgmt3.get_GroupFontSizeHavingSameFormatInTheLine(textIndex) : (int)shapeMgmt3.CharacterFontSize;
            var fontName = (placeTex == SolvanexPlaceText.Default) ? shapeMgmt3.get_GroupFontNameHavingSameFormatInTheLine(textIndex) : shapeMgmt3.CharacterFontName;
            var fontFormat = new FontFormat(fontName, textSize);
            // The default spacing in Pt between lines within a paragraph.
            var diff = (height - fontFormat.LineSpacingPixel) * 3 / 4;

            // Differences within 0.05 are ignored. For example, height 30 and line spacing 22 give
            // a diff of (30 - 22) * 3 / 4 = 6. At rotation 0, alpha is 90 degrees, so Top grows by
            // 6, and Left changes by (int)(6 * cos 90°), where the tiny floating cosine truncates
            // to 0.
            if (Math.Abs(diff - 0.0) > 0.05) {
                var alpha = (90 - rotateAngle) * (Math.PI / 180);
                var sin = Math.Sin(alpha);
                var ySin = diff * sin;

                top += (int)ySin;

                var cos = Math.Cos(alpha);
                var xCos = diff * cos;
                // Both offsets are truncated toward zero, so 5.9 shifts by 5 and -5.9 shifts by
                // -5. At rotation 90, alpha is 0, and the whole diff moves Left instead of Top.
                left -= (int)xCos;
            }

            var point = new PointF(left, top);
            return point;
        }

        /// <summary>
        /// Places a bullet before the first text that follows it. It starts from that text's
        /// position and steps back by the horizontal gap between BulletLeft and character 1's left
        /// edge. That step is tilted by the shape rotation plus the angle whose sine is the ascent
        /// difference over the gap. The ascent difference compares group 1's font with the first
        /// character on the paragraph line.
        /// </summary>
        private static PointF GetBulletPosition(IShapeMgmt3 shapeMgmt3,
            SolvanexTextOrientation textOrientation, float rotationAngle,
            int textIndex, SolvanexPlaceText placeTex) {

            // In Default mode, the position is measured from group textIndex + 1, so a call for
            // group 1 measures group 2. In character mode, character textIndex of the current word
            // is used.
            var innerTextIndex = placeTex == SolvanexPlaceText.Default ? textIndex + 1 : textIndex;

            // Character mode loads font info for character 1 before GetTextPosition reads
            // CharacterFontSize and CharacterFontName.
            if (placeTex != SolvanexPlaceText.Default) {
                shapeMgmt3.CurrentCharacter = 1;
                shapeMgmt3.RetrieveFontInfoForTheCharacterOnParaLineWord(1);
            }

            var point = GetTextPosition(shapeMgmt3, textOrientation, rotationAngle, innerTextIndex, placeTex);

            var ascentPixelNotBullet = (int)shapeMgmt3.get_GroupFontSizeHavingSameFormatInTheLine(1);

            var fontName01 = shapeMgmt3.get_GroupFontNameHavingSameFormatInTheLine(1);
            var ascentPixel1 = (int)FontFormat.GetAscentPixels(fontName01, ascentPixelNotBullet);

            var ascentPixelBullet = (int)shapeMgmt3.FirstCharacterFontSizeOnParaLine;
            var fontName02 = shapeMgmt3.FirstCharacterFontNameOnParaLine;
            var ascentPixel2 = (int)FontFormat.GetAscentPixels(fontName02, ascentPixelBullet);

            shapeMgmt3.CurrentLine = 1;
            shapeMgmt3.CurrentWord = 1;
            var diff1 = Math.Abs(shapeMgmt3.BulletLeft - (int)shapeMgmt3.get_CharacterLeftOnParaLineWord(1));

            var angle = rotationAngle * (Math.PI / 180);
            var diff2 = ascentPixel1 - ascentPixel2;
            // Example at rotation 0: ascents 12 and 9 over a gap of 40 give alpha = asin(3/40) and
            // a hypotenuse of sqrt(1600 + 9) ≈ 40.11. So Y moves up about 3.0 and X moves left
            // about 40.0. With equal ascents, alpha is 0 and X moves left by exactly the gap.
            var alpha = Math.Asin((double)diff2 / diff1);
            angle += alpha;

            diff1 = (float)Math.Sqrt(Math.Pow(diff1, 2) + Math.Pow(diff2, 2));


            var yHeight = Math.Sin(angle) * diff1;
            var xWidth = Math.Cos(angle) * diff1;

            point.X -= (float)xWidth;
            point.Y -= (float)yHeight;
            return point;
        }

        private static PointF GetSingleGroupPosition(IShapeMgmt3 shapeMgmt3, int paraIndex,
             int lineIndex, SolvanexTextOrientation textOrientation, float rotationAngle, int groupIndex) {

            var isBulletApplicable = false;
            if ((1 == lineIndex) && (1 == groupIndex)) {
                shapeMgmt3.GetBulletInfo(paraIndex);
                isBulletApplicable = !(0 == shapeMgmt3.BulletType);
            }
            if (!isBulletApplicable) {
                return GetTextPosition(shapeMgmt3, textOrientation, rotationAngle, groupIndex, SolvanexPlaceText.Default);
            }
            return GetBulletPosition(shapeMgmt3, textOrientation, rotationAngle, groupIndex, SolvanexPlaceText.Default);
        }
        #endregion

        /// <summary>
        /// Small float rectangle used by GetTextRect, which fills only X, Y and Height.
        /// </summary>
        internal struct RectF
        {

            /// <summary>
            /// Chains to this() so that the struct is fully initialized before its auto-properties
            /// are assigned.
            /// </summary>
            public RectF(float x, float y, float width, float height)
                : this() {
                X = x;
                Y = y;
                Width = width;
                Height = height;
            }

            public float X { get; set; }

            public float Y { get; set; }

            public float Width { get; set; }

            public float Height { get; set; }
        }
    }
}
