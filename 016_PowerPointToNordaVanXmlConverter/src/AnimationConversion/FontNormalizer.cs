/*
 * Records slide fonts under unique text colors and later resolves them from PDF text data.
 * CopySlidesForFontCheck or CopySlidesByIndex duplicate chosen slides to the end of the deck. They
 * paint every paragraph bullet and text span of each copy in its own generated color, and record
 * the original font name against that color in SlideData lists. ApplyPdfFontMapping matches PDF
 * text runs to those records by color and stores resolved names in Tag and SymbolChars, and
 * RestoreSlideFonts writes them onto the original slides found by ID. The remaining methods check
 * font coverage, group adjacent freeform shapes and clamp slide ranges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Microsoft.Office.Core;
using ZendaVik.PowerPointToNordaVanXmlConverter;
using PresentationPreprocessor = ZendaVik.PowerPointToNordaVanXmlConverter.PresentationPreprocessor;
using Ppt = Microsoft.Office.Interop.PowerPoint;
using Color = System.Drawing.Color;
using Decoration = ZendaVik.TelneRex.Decoration;
using FontFamily = System.Windows.Media.FontFamily;
using Fonts = System.Windows.Media.Fonts;
using Typeface = System.Windows.Media.Typeface;
using GlyphTypeface = System.Windows.Media.GlyphTypeface;

#pragma warning disable 1591

namespace AnimationConversion
{
    /// <summary>
    /// Static helpers only, holding no instance state; the two arrays below are the only shared
    /// data. The methods walk PowerPoint COM objects and release them with
    /// Marshal.FinalReleaseComObject as they finish with them. Many wrap their work in empty catch
    /// blocks, so a COM failure ends the current step silently and callers get whatever was
    /// collected up to that point.
    /// </summary>
    internal class FontNormalizer
    {
        /// <summary>
        /// Three names read from the string table and compared with a font name after ToLower, so
        /// only lowercase entries can ever match. A match makes VerifyInFontStore accept the font
        /// as soon as an installed typeface is found, without checking glyphs. It also makes
        /// ApplyPdfFontMapping map every non-whitespace character of the PDF run to that font. The
        /// array is static and not readonly, so any assignment changes the behaviour of both.
        /// </summary>
        internal static string[] SymbolFontNames = new string[] { StringTable.ReadEncodedString(101356), StringTable.ReadEncodedString(101369), StringTable.ReadEncodedString(101386) };
        /// <summary>
        /// A PDF character string containing any of these three characters is never added to
        /// SymbolChars. Only space, carriage return and line feed are listed, so a tab or a
        /// non-breaking space is still treated as an ordinary character.
        /// </summary>
        internal static readonly char[] WhitespaceChars = new char[] { ' ', '\r', '\n' };

        /// <summary>
        /// Resolves, for each recorded paragraph bullet and text span, the font the PDF actually
        /// used. It does this by matching the unique color written on the copied slides against the
        /// color of PDF text runs. Results go into Tag, the name RestoreSlideFonts later applies,
        /// and into SymbolChars, which holds per-character overrides. It expects SlideData from
        /// CopySlidesForFontCheck or CopySlidesByIndex and a PdfPresentation whose slide IDs and
        /// run colors use the same values. The SlideData objects, and in places the PDF TextRun
        /// objects, are changed in place.
        /// </summary>
        internal static void ApplyPdfFontMapping(List<SlideData> editedSlides, PdfPresentation pdfPresentation)
        {
            List<SlideInfo> pdfSlides = pdfPresentation.slides;
            foreach (SlideData edited in editedSlides)
            {
                // The PDF slide is found by SlideId equal to Order, which the copy methods set to
                // the original slide's SlideID. When no PDF slide matches, the whole SlideData is
                // skipped and its Tag and SymbolChars values are left as they were.
                int pdfSlideIndex = pdfSlides.FindIndex(pdf => pdf.SlideId == edited.Order);
                if (pdfSlideIndex != -1)
                {
                    SlideInfo pdfSlide = pdfSlides[pdfSlideIndex];
                    foreach (ShapeTextData shapeData in edited.ShapeGroups)
                    {
                        // A failure anywhere in the paragraph stage abandons the remaining
                        // FontColorStates of this shape. The run stage below still runs, because
                        // it sits outside this try.
                        try
                        {
                            foreach (FontColorState ppSlideFont in shapeData.FontColorStates)
                            {
                                // Tag starts as the bullet font recorded on the copy. A paragraph
                                // whose color is not found in the PDF, or whose PDF font is
                                // unknown, is therefore later restored to that same name.
                                ppSlideFont.Tag = ppSlideFont.Language;
                                // Colors are compared as exact ints, and only the first PDF run
                                // with the color is used for a bullet. Example: a generated color
                                // R=0x12, G=0x34, B=0x56 was stored as TempFontColor 0xFF563412
                                // (see CopySlidesForFontCheck), so LineSpan.Color must hold that
                                // same int for a match.
                                int runIndex = pdfSlide.TextRuns.FindIndex(run => run.LineSpan.Color == ppSlideFont.TempFontColor);
                                if (runIndex != -1)
                                {
                                    string fontName = pdfSlide.TextRuns[runIndex].FontName;
                                    int index = pdfPresentation.fonts.FindIndex(font => font.FontName == fontName);
                                    // If the raw PDF font name is not in the font list, the name
                                    // is passed through FileNameHelper.TrimKnownSuffix and looked
                                    // up once more. If that also fails, Tag keeps its default.
                                    if (-1 == index)
                                    {
                                        fontName = FileNameHelper.TrimKnownSuffix(fontName);
                                        index = pdfPresentation.fonts.FindIndex(font => font.FontName == fontName);
                                    }
                                    if (-1 != index)
                                    {
                                        // The ActualFontName of the matched FontInfo2 entry
                                        // becomes the bullet's Tag, not the PDF run's own name.
                                        fontName = pdfPresentation.fonts[index].ActualFontName;
                                        ppSlideFont.Tag = fontName;
                                    }
                                }
                            }
                        }
                        catch { }

                        // Runs are handled outside the paragraph try block, so an exception here
                        // propagates out of this method to the caller.
                        foreach (SymbolMap ppRun in shapeData.SymbolMaps)
                        {
                            // As with paragraphs, Tag defaults to the font name recorded on the
                            // copy; it is replaced only by the embedded-font branch below.
                            ppRun.Tag = ppRun.Language;
                            // Every PDF run with the span's color is collected, since one recorded
                            // span can match several PDF runs. Each is processed in list order.
                            // When several reach the embedded branch, the last one's font name is
                            // the Tag that remains.
                            List<TextRun> matchingRuns = pdfSlide.TextRuns.FindAll(run => run.LineSpan.Color == ppRun.TempFontColor);
                            if (matchingRuns.Count > 0)
                            {
                                foreach (TextRun textRun in matchingRuns)
                                {
                                    int index = pdfPresentation.fonts.FindIndex(font => font.FontName == textRun.FontName);
                                    if (-1 == index)
                                    {
                                        // The trimmed name is written back into the TextRun
                                        // itself. This alters the PdfPresentation data, and any
                                        // later lookup on the same run sees the shortened name.
                                        textRun.FontName = FileNameHelper.TrimKnownSuffix(textRun.FontName);
                                        index = pdfPresentation.fonts.FindIndex(font => font.FontName == textRun.FontName);
                                    }
                                    if (-1 != index)
                                    {
                                        FontInfo2 fontInfo = pdfPresentation.fonts[index];
                                        // A PDF run whose font is the one already recorded, either
                                        // as FontName or among the font's Names, is left alone:
                                        // nothing is written to Tag or SymbolChars for it.
                                        // Otherwise the run's FontName is overwritten with
                                        // ActualFontName before the checks below.
                                        if (ppRun.Language != fontInfo.FontName && !fontInfo.Names.Contains(ppRun.Language))
                                        {
                                            textRun.FontName = pdfPresentation.fonts[index].ActualFontName;
                                            // With more than one PDF run for the same color,
                                            // characters of this run that char.IsSymbol accepts
                                            // are pinned to its font in SymbolChars. For example
                                            // '+' (a math symbol) or '©' (an other symbol)
                                            // qualify, while 'A', '7' and '.' do not. Only the
                                            // first character of each PDF character string is
                                            // tested and stored.
                                            if (matchingRuns.Count > 1)
                                            {
                                                bool hasSymbols = false;
                                                foreach (documentPageBlockLineSpanChar spanChar in textRun.LineSpan.@char)
                                                {
                                                    if (spanChar.Character.Length > 0
                                                        && spanChar.Character.IndexOfAny(WhitespaceChars) == -1
                                                        && char.IsSymbol(spanChar.Character[0]))
                                                    {
                                                        if (ppRun.SymbolChars == null)
                                                        {
                                                            ppRun.SymbolChars = new List<KeyValuePair<char, string>>();
                                                        }
                                                        ppRun.SymbolChars.Add(new KeyValuePair<char, string>(spanChar.Character[0], textRun.FontName));
                                                        hasSymbols = true;
                                                    }
                                                }
                                                if (hasSymbols)
                                                {
                                                    // When at least one symbol character was recorded,
                                                    // this PDF run is finished. The symbol-font and
                                                    // embedded checks are skipped, so it cannot change
                                                    // Tag.
                                                    continue;
                                                }
                                            }
                                            // A run set in one of the SymbolFontNames maps every
                                            // non-whitespace character to that font, whatever its
                                            // Unicode category. SymbolChars can then hold the same
                                            // character more than once with different fonts;
                                            // RestoreSlideFonts uses the first pair whose key
                                            // matches.
                                            if (Array.FindIndex(SymbolFontNames, name => name == textRun.FontName.ToLower()) >= 0)
                                            {
                                                if (ppRun.SymbolChars == null)
                                                {
                                                    ppRun.SymbolChars = new List<KeyValuePair<char, string>>();
                                                }
                                                foreach (documentPageBlockLineSpanChar spanChar in textRun.LineSpan.@char)
                                                {
                                                    if (spanChar.Character.Length > 0 && spanChar.Character.IndexOfAny(WhitespaceChars) == -1)
                                                    {
                                                        ppRun.SymbolChars.Add(new KeyValuePair<char, string>(spanChar.Character[0], textRun.FontName));
                                                    }
                                                }
                                            }
                                            else if (!FileNameHelper.IsIntegerString(textRun.FontName))
                                            {
                                                // Only a run in an embedded span whose font name is
                                                // not an integer string replaces the whole span's
                                                // Tag. Font names made of digits alone are never
                                                // used as a Tag.
                                                if (textRun.LineSpan.embedded)
                                                {
                                                    ppRun.Tag = textRun.FontName;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For slides endingIdx down to startingIdx, optionally clears automatic advance. On slides
        /// with more than _shapeLimit shapes, it groups runs of adjacent freeform shapes through
        /// GetShapeRange. Shapes that play in the main or interactive sequences, their trigger
        /// shapes and the IDs sourceReader reports for the slide are kept out of any group. One
        /// outer catch covers the whole loop, so the first COM failure stops the pass and slides
        /// already handled keep their changes.
        /// </summary>
        internal static void ApplySlideTimings(Ppt.Presentation presentation, int _shapeLimit, bool bKeepAutomaticDateField, int startingIdx, int endingIdx, XmlSourceReader sourceReader)
        {
            try
            {
                Ppt.Slides pptSlides = presentation.Slides;
                Ppt.SlideRange pptRange = pptSlides.Range();
                // Slides are visited from endingIdx back to startingIdx; both are 1-based
                // positions in the range, as produced by GetSlideBounds.
                for (int i = endingIdx; i >= startingIdx; i--)
                {
                    Ppt.Slide pptSlide = pptRange[i];
                    Ppt.SlideShowTransition pptSlideShowTransition = pptSlide.SlideShowTransition;
                    MsoTriState originaladvanceontime = pptSlideShowTransition.AdvanceOnTime;
                    // Automatic advance is only ever switched off here, and only when
                    // bKeepAutomaticDateField is false. Slides without automatic advance are
                    // untouched.
                    if (originaladvanceontime == MsoTriState.msoTrue && !bKeepAutomaticDateField)
                    {
                        pptSlideShowTransition.AdvanceOnTime = MsoTriState.msoFalse;
                    }
                    Ppt.Shapes pptShape = pptSlide.Shapes;
                    // Slides with _shapeLimit shapes or fewer are left ungrouped. For example,
                    // with a limit of 50, a slide of 50 shapes is skipped and one of 51 is
                    // processed.
                    if (pptShape.Count > _shapeLimit)
                    {
                        Ppt.Hyperlinks pptLinks = pptSlide.Hyperlinks;
                        Ppt.TimeLine timeLine = pptSlide.TimeLine;
                        Ppt.Sequence mainSequence = timeLine.MainSequence;
                        Ppt.Sequences interactiveSequences = timeLine.InteractiveSequences;
                        // A slide with any hyperlink passes true as keepBehaviourTrigger, which
                        // makes GetShapeRange keep freeforms carrying a mouse-click link out of
                        // the groups.
                        bool bIsNavigation = pptLinks.Count > 0;
                        List<int> duplicates = new List<int>();
                        if (mainSequence.Count > 0 | interactiveSequences.Count > 0)
                        {
                            // Sequences are walked from Count down to 1, the collection's 1-based
                            // order. Every animated shape's ID goes into the exclusion list,
                            // repeated once per effect that targets it.
                            for (int k = mainSequence.Count; k >= 1; k--)
                            {
                                Ppt.Effect pptEffect = mainSequence[k];
                                Ppt.Shape pptShapeDeleted = pptEffect.Shape;
                                duplicates.Add(pptShapeDeleted.Id);
                                int _a = Marshal.FinalReleaseComObject(pptShapeDeleted);
                                int _b = Marshal.FinalReleaseComObject(pptEffect);
                            }
                            for (int j = interactiveSequences.Count; j >= 1; j--)
                            {
                                Ppt.Sequence pptSequence = interactiveSequences[j];
                                for (int k = pptSequence.Count; k >= 1; k--)
                                {
                                    Ppt.Effect pptEffect = pptSequence[k];
                                    Ppt.Shape pptShapeDeleted = pptEffect.Shape;
                                    duplicates.Add(pptShapeDeleted.Id);

                                    // For interactive effects the trigger shape is excluded as
                                    // well, so the shape that starts an interactive sequence stays
                                    // an individual shape.
                                    Ppt.Timing pptTiming = pptEffect.Timing;
                                    Ppt.Shape pptTriggerShape = pptTiming.TriggerShape;
                                    duplicates.Add(pptTriggerShape.Id);
                                    int _a = Marshal.FinalReleaseComObject(pptTiming);
                                    int _b = Marshal.FinalReleaseComObject(pptTriggerShape);
                                    int _c = Marshal.FinalReleaseComObject(pptShapeDeleted);
                                    int _d = Marshal.FinalReleaseComObject(pptEffect);
                                }
                            }
                        }
                        // IDs named by sourceReader for this slide are excluded too. The whole
                        // shape collection is then passed to GetShapeRange, whose grouping of the
                        // remaining freeforms changes the slide itself.
                        duplicates.AddRange(sourceReader.GetReferencedIds(pptSlide.SlideID));
                        Ppt.ShapeRange pptShapeRange = GetShapeRange(pptSlide, pptShape.Range(), duplicates, bIsNavigation);

                        int _i = Marshal.FinalReleaseComObject(interactiveSequences);
                        interactiveSequences = null;
                        int _j = Marshal.FinalReleaseComObject(mainSequence);
                        mainSequence = null;
                        int _k = Marshal.FinalReleaseComObject(timeLine);
                        timeLine = null;
                        int _l = Marshal.FinalReleaseComObject(pptLinks);
                        pptLinks = null;
                        int _n = Marshal.FinalReleaseComObject(pptShape);
                        pptShape = null;
                        int _o = Marshal.FinalReleaseComObject(pptSlideShowTransition);
                        pptSlideShowTransition = null;
                    }
                    // Every visited slide is released here, including those at or below the shape
                    // limit.
                    int _p = Marshal.FinalReleaseComObject(pptSlide);
                    pptSlide = null;
                }
                int _q = Marshal.FinalReleaseComObject(pptRange);
                pptRange = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the fonts resolved by ApplyPdfFontMapping onto the original slides. Order finds
        /// the slide and GroupIndex the shape. Level picks the paragraph whose bullet font takes
        /// the FontColorState Tag, and Weight and Position the span whose font takes the SymbolMap
        /// Tag, with SymbolChars overriding single characters. It relies on the original slide
        /// having the copy's shape order and character positions. An exception outside the inner
        /// try blocks ends the whole pass silently.
        /// </summary>
        internal static List<KeyValuePair<string, string>> RestoreSlideFonts(Ppt.Presentation presentation, List<SlideData> editedSlides)
        {
            List<KeyValuePair<string, string>> originalFonts = new List<KeyValuePair<string, string>>();
            Ppt.Slides pptSlides = presentation.Slides;
            try
            {
                foreach (SlideData slide in editedSlides)
                {
                    // Order holds the SlideID of the original slide, so fonts are written to the
                    // source slide and not to the copy that carried the colors.
                    Ppt.Slide pptSlide = pptSlides.FindBySlideID(slide.Order);
                    Ppt.Shapes pptShape = pptSlide.Shapes;
                    foreach (ShapeTextData ppPara in slide.ShapeGroups)
                    {
                        // GroupIndex is a 1-based shape index taken on the copy; it points at the
                        // same shape only if the original keeps the copy's shape order.
                        Ppt.Shape targetShape = pptShape[ppPara.GroupIndex];
                        Ppt.TextFrame2 pptFrame = targetShape.TextFrame2;
                        // A shape sized to fit its text is switched to a fixed size before fonts
                        // change, so the new font cannot grow or shrink the shape.
                        if (pptFrame.AutoSize == MsoAutoSize.msoAutoSizeShapeToFitText)
                        {
                            pptFrame.AutoSize = MsoAutoSize.msoAutoSizeNone;
                        }
                        TextRange2 pptTextRange = pptFrame.TextRange;
                        try
                        {
                            foreach (FontColorState ppSlideFont in ppPara.FontColorStates)
                            {
                                // Paragraphs whose Tag is null or empty keep their bullet font.
                                // Any COM failure abandons the remaining paragraphs of this shape,
                                // while the spans below are still processed.
                                if (!String.IsNullOrEmpty(ppSlideFont.Tag))
                                {
                                    // Level is the 1-based paragraph number recorded by the copy
                                    // methods, which use this same two-argument indexer to reach
                                    // each paragraph.
                                    TextRange2 pptTextRange2 = pptTextRange[ppSlideFont.Level, 1];
                                    ParagraphFormat2 pptParagFormat = pptTextRange2.ParagraphFormat;
                                    BulletFormat2 pptParagBullet = pptParagFormat.Bullet;
                                    Font2 pptParagFont = pptParagBullet.Font;
                                    pptParagFont.Name = ppSlideFont.Tag;
                                    int _c = Marshal.FinalReleaseComObject(pptParagFont);
                                    int _d = Marshal.FinalReleaseComObject(pptParagBullet);
                                    int _e = Marshal.FinalReleaseComObject(pptParagFormat);
                                    int _f = Marshal.FinalReleaseComObject(pptTextRange2);
                                }
                            }
                        }
                        catch
                        {
                        }
                        foreach (SymbolMap ppRun in ppPara.SymbolMaps)
                        {
                            // Weight is the 1-based start character and Position the length, as
                            // recorded by the copy methods. Spans starting before 1 or after the
                            // last character are skipped.
                            if (ppRun.Weight >= 1 && ppRun.Weight <= pptTextRange.get_Characters(-1, -1).Length)
                            {
                                // A span that would run past the end of the text is requested with
                                // length -1 instead of Position. Example: with 10 characters,
                                // Weight 8 and Position 5, 8 + 5 - 1 = 12 exceeds 10, so the call
                                // becomes get_Characters(8, -1). With Position 3 the end is 10 and
                                // the call is get_Characters(8, 3).
                                int length = pptTextRange.get_Characters(-1, -1).Length < ppRun.Position + ppRun.Weight - 1 ? -1 : ppRun.Position;
                                TextRange2 pptTextRange2 = pptTextRange.get_Characters(ppRun.Weight, length);
                                Font2 pptFont = pptTextRange2.Font;
                                // The span font is changed only when Tag is set and differs from
                                // the current name, so an unresolved Tag never blanks a font.
                                if (pptFont.Name != ppRun.Tag && !string.IsNullOrEmpty(ppRun.Tag))
                                {
                                    pptFont.Name = ppRun.Tag;
                                }
                                int _g = Marshal.FinalReleaseComObject(pptFont);
                                pptFont = null;
                                // Each character of the span then gets its own font when
                                // SymbolChars provides one. A listed character takes the font of
                                // its first pair. An unlisted character whose glyph the Tag font
                                // lacks takes the first SymbolChars font that has it; if none has,
                                // it keeps the span font.
                                if (ppRun.SymbolChars != null && ppRun.SymbolChars.Count > 0)
                                {
                                    char[] characters = pptTextRange2.Text.ToCharArray();
                                    for (int charIndex = 0; charIndex < characters.Length; charIndex++)
                                    {
                                        char character = characters[charIndex];
                                        int symbolIndex = ppRun.SymbolChars.FindIndex(pair => pair.Key == character);
                                        if (symbolIndex < 0 && !VerifySymbol(character, ppRun.Tag))
                                        {
                                            for (int candidate = 0; candidate < ppRun.SymbolChars.Count; candidate++)
                                            {
                                                if (VerifySymbol(character, ppRun.SymbolChars[candidate].Value))
                                                {
                                                    symbolIndex = candidate;
                                                    break;
                                                }
                                            }
                                        }
                                        if (symbolIndex >= 0)
                                        {
                                            // charIndex counts from 0 in the span's text while
                                            // get_Characters is 1-based within the span, hence the
                                            // + 1.
                                            TextRange2 pptChar = pptTextRange2.get_Characters(charIndex + 1, 1);
                                            Font2 pptCharFont = pptChar.Font;
                                            pptCharFont.Name = ppRun.SymbolChars[symbolIndex].Value;
                                            int _i = Marshal.FinalReleaseComObject(pptCharFont);
                                            int _j = Marshal.FinalReleaseComObject(pptChar);
                                        }
                                    }
                                }
                                int _h = Marshal.FinalReleaseComObject(pptTextRange2);
                                pptTextRange2 = null;
                            }
                        }
                        int _k = Marshal.FinalReleaseComObject(pptTextRange);
                        pptTextRange = null;

                        int _l = Marshal.FinalReleaseComObject(pptFrame);
                        pptFrame = null;

                        int _o = Marshal.FinalReleaseComObject(targetShape);
                        targetShape = null;
                    }

                    int _m = Marshal.FinalReleaseComObject(pptShape);
                    pptShape = null;
                    int _n = Marshal.FinalReleaseComObject(pptSlide);
                    pptSlide = null;
                }
            }
            catch
            {
            }
            int _p = Marshal.FinalReleaseComObject(pptSlides);
            pptSlides = null;
            return originalFonts;
        }

        /// <summary>
        /// True when an installed family with a localized name equal to fontName, ignoring case,
        /// has a typeface whose character map contains the character. The check is per UTF-16 code
        /// unit, so each half of a surrogate pair is tested on its own. A null or unknown font
        /// name, or any exception, gives false.
        /// </summary>
        private static bool VerifySymbol(char symbol, string fontName)
        {
            try
            {
                ICollection<FontFamily> families = Fonts.SystemFontFamilies;
                int unicodeValue = Convert.ToUInt16(symbol);
                foreach (FontFamily family in families)
                {
                    foreach (KeyValuePair<System.Windows.Markup.XmlLanguage, string> familyName in family.FamilyNames)
                    {
                        if (string.Compare(familyName.Value, fontName, true) == 0)
                        {
                            foreach (Typeface face in family.GetTypefaces())
                            {
                                GlyphTypeface glyph = new GlyphTypeface();
                                if (face.TryGetGlyphTypeface(out glyph) && glyph != null)
                                {
                                    ushort glyphIndex;
                                    if (glyph.CharacterToGlyphMap.TryGetValue(unicodeValue, out glyphIndex))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Duplicates the slides from endingIdx down to startingIdx that need font checking and
        /// moves each copy after the original last slide. It then repaints every bullet and every
        /// run or character span of the copy in its own generated color. For each colored element a
        /// FontColorState or SymbolMap records the color and original font name, grouped per shape
        /// in a ShapeTextData. The result holds one SlideData per copied slide in ascending slide
        /// order; an exception stops the loop and returns the slides done so far.
        /// </summary>
        internal static List<SlideData> CopySlidesForFontCheck(Ppt.Presentation presentation, bool bKeepAutomaticDateField, int startingIdx, int endingIdx)
        {
            List<SlideData> editedSlides = new List<SlideData>();
            PresentationPreprocessor.RGBGen dRGBGen = new PresentationPreprocessor.RGBGen();
            Ppt.SlideRange slideRange = presentation.Slides.Range();
            // The slide count before any copy fixes the target of every copy at that count + 1.
            // With 10 slides, the copies of slides 7 and 3 end as slides 12 and 11, because the
            // later move of the copy of 3 pushes the copy of 7 one place back.
            int dINT_PPT_INIT_SLIDES_COUNT = slideRange.Count;
            try
            {
                for (int slideIndex = endingIdx; slideIndex >= startingIdx; slideIndex--)
                {
                    SlideData slideInformation = new SlideData();
                    Ppt.Slide pptSlide = slideRange[slideIndex];
                    // A slide is copied when it has a hyperlink whose address starts with the
                    // string-table prefix, when CheckUnsupportedFonts reports a problem, or
                    // whenever bKeepAutomaticDateField is true. Otherwise it is released and
                    // skipped.
                    bool isNavigationSlide = CheckIfRunWithUnsupportedFont(pptSlide);
                    bool containsUnsupportedFont = CheckUnsupportedFonts(pptSlide);
                    if (!bKeepAutomaticDateField)
                    {
                        if (!isNavigationSlide && !containsUnsupportedFont)
                        {
                            int _fsz0 = Marshal.FinalReleaseComObject(pptSlide);
                            continue;
                        }
                    }
                    // Order keeps the original SlideID, used later to find the PDF page and the
                    // slide to restore, and Version keeps the copy's SlideID.
                    slideInformation.Order = pptSlide.SlideID;
                    Ppt.Slide duplicateSlide = pptSlide.Duplicate()[1];
                    // Inserting at the front while walking backwards leaves the list in ascending
                    // slide order.
                    editedSlides.Insert(0, slideInformation);
                    duplicateSlide.MoveTo(dINT_PPT_INIT_SLIDES_COUNT + 1);
                    slideInformation.SlideIndex = slideIndex;
                    slideInformation.Version = duplicateSlide.SlideID;

                    try
                    {
                        Ppt.Hyperlinks hyperlinks = duplicateSlide.Hyperlinks;
                        // Hyperlinks are deleted from the copy from the last index down, because
                        // each Delete shrinks the collection. Only links whose address starts with
                        // the string-table prefix remain. A failure here is ignored and the shapes
                        // are processed anyway.
                        for (int k = hyperlinks.Count; k >= 1; k--)
                        {
                            Ppt.Hyperlink link = hyperlinks[k];
                            //KEEP THE CLICKABLE LINKS IN ITS ORIGINAL FORM
                            if (link.Address == null || !link.Address.StartsWith(StringTable.ReadEncodedString(101201)))
                            {
                                link.Delete();
                            }
                            int _i = Marshal.FinalReleaseComObject(link);
                            link = null;
                        }
                        int _j = Marshal.FinalReleaseComObject(hyperlinks);
                        hyperlinks = null;
                    }
                    catch
                    {
                    }

                    Ppt.Shapes pptShapes = duplicateSlide.Shapes;
                    // shapeCount is read once and no shapes are added or removed below, so
                    // shapeIndex stays a valid 1-based index and becomes the GroupIndex used on
                    // the original slide.
                    for (int shapeIndex = 1, shapeCount = pptShapes.Count; shapeIndex <= shapeCount; shapeIndex++)
                    {
                        Ppt.Shape pptShape = pptShapes[shapeIndex];
                        if (pptShape.HasTextFrame == MsoTriState.msoTrue)
                        {
                            Ppt.TextFrame pptTextBox = pptShape.TextFrame;
                            Ppt.TextFrame2 pptTextFrame = pptShape.TextFrame2;

                            // Fit-to-text autosize is turned off on the copy so the text changes
                            // below cannot resize the shape.
                            if (pptTextFrame.AutoSize == MsoAutoSize.msoAutoSizeShapeToFitText)
                            {
                                pptTextFrame.AutoSize = MsoAutoSize.msoAutoSizeNone;
                            }

                            // A ShapeTextData is added for every shape with a text frame, even one
                            // with no text, in which case it holds only the shape index.
                            ShapeTextData pptOddShape = new ShapeTextData();
                            pptOddShape.GroupIndex = shapeIndex;
                            if (pptTextFrame.HasText == MsoTriState.msoTrue)
                            {
                                TextRange2 pptTextRange = pptTextFrame.TextRange;
                                //NOT ALL PARAGRAPH SEPARATORS ARE RECOGNIZED AS TRIMMABLE, SOME NEED LINE CHANGING OPERATIONS
                                while (true)
                                {
                                    string text = pptTextRange.Text;
                                    char ch = '\u2028';
                                    // Each U+2028 line separator is replaced one at a time with a
                                    // string-table value, in the copy and at the same 1-based
                                    // position in the original. Both texts therefore keep the same
                                    // characters, and spans recorded below apply unchanged when
                                    // RestoreSlideFonts edits the original. The text is read again
                                    // after every replacement, and the loop ends once no U+2028 is
                                    // left.
                                    int idx = text.IndexOf(ch);
                                    if (idx == -1)
                                        break;
                                    TextRange2 pptChar = pptTextRange.get_Characters(idx + 1, 1);
                                    pptChar.Text = StringTable.ReadEncodedString(60);
                                    int _f = Marshal.FinalReleaseComObject(pptChar);
                                    //changing the data on the other hand
                                    Ppt.Shapes shapeCollection = pptSlide.Shapes;
                                    // The original shape is taken at the same index as the copy's
                                    // shape, which assumes the duplicate kept the original's shape
                                    // order.
                                    Ppt.Shape targetShapeFurther = shapeCollection[shapeIndex];
                                    Ppt.TextFrame2 tf2 = targetShapeFurther.TextFrame2;
                                    TextRange2 otherTextRange = tf2.TextRange;
                                    TextRange2 indexchar = otherTextRange.get_Characters(idx + 1, 1);
                                    indexchar.Text = StringTable.ReadEncodedString(60);
                                    int _g = Marshal.FinalReleaseComObject(indexchar);
                                    int _h = Marshal.FinalReleaseComObject(otherTextRange);
                                    int _i = Marshal.FinalReleaseComObject(tf2);
                                    int _j = Marshal.FinalReleaseComObject(targetShapeFurther);
                                    int _k = Marshal.FinalReleaseComObject(shapeCollection);
                                }

                                Ppt.TextRange pptTextRange2 = pptTextBox.TextRange;
                                //PARAGRAPH INFORMATION
                                try
                                {
                                    // The paragraph pass has its own try. A failure stops coloring
                                    // the remaining paragraphs of this shape but keeps the
                                    // FontColorStates already added, and the run pass below still
                                    // runs.
                                    TextRange2 pptAllParagraphs = pptTextRange[-1, -1];
                                    for (int paragraphIndex = pptAllParagraphs.Count, paraIndex = 1; paraIndex <= paragraphIndex; paraIndex++)
                                    {
                                        TextRange2 pptParagraph = pptTextRange[paraIndex, 1];
                                        ParagraphFormat2 pptParagFormat = pptParagraph.ParagraphFormat;
                                        BulletFormat2 pptParagBullet = pptParagFormat.Bullet;
                                        // UseTextColor is turned off so the bullet shows its own
                                        // fill color, separate from the color given to its text
                                        // spans.
                                        pptParagBullet.UseTextColor = MsoTriState.msoFalse;

                                        // Red and blue are swapped because the Office RGB property
                                        // reads the low byte as red. Example: generated R=0x12,
                                        // G=0x34, B=0x56 becomes Color R=0x56, G=0x34, B=0x12,
                                        // whose ToArgb is 0xFF563412. The same int is written to
                                        // the fill and stored as TempFontColor.
                                        Color rgb = dRGBGen.NextColor();
                                        rgb = Color.FromArgb(rgb.B, rgb.G, rgb.R);
                                        Font2 pptParagFont = pptParagBullet.Font;
                                        try
                                        {
                                            var pptFill = pptParagFont.Fill;
                                            pptFill.Transparency = 0;
                                            ColorFormat pptFillColor = pptFill.ForeColor;
                                            pptFillColor.RGB = rgb.ToArgb();
                                            int _h = Marshal.FinalReleaseComObject(pptFillColor);
                                            int _i = Marshal.FinalReleaseComObject(pptFill);
                                        }
                                        catch
                                        {
                                            // If the TextFrame2 fill cannot be set, the same color
                                            // goes through the older TextFrame bullet font color
                                            // for paragraph paraIndex. If that fails too, the
                                            // paragraph pass ends for this shape.
                                            Ppt.TextRange pptParagraphRange = pptTextRange2.Paragraphs(paraIndex, 1);
                                            Ppt.ParagraphFormat pptParagFormat2 = pptParagraphRange.ParagraphFormat;
                                            Ppt.BulletFormat pptParagBullet2 = pptParagFormat2.Bullet;
                                            Ppt.Font pptParagFont2 = pptParagBullet2.Font;
                                            Ppt.ColorFormat pptColorFormat = pptParagFont2.Color;
                                            pptColorFormat.RGB = rgb.ToArgb();
                                            int _c1 = Marshal.FinalReleaseComObject(pptColorFormat);
                                            int _c2 = Marshal.FinalReleaseComObject(pptParagFont2);
                                            int _c3 = Marshal.FinalReleaseComObject(pptParagBullet2);
                                            int _c4 = Marshal.FinalReleaseComObject(pptParagFormat2);
                                            int _c5 = Marshal.FinalReleaseComObject(pptParagraphRange);
                                        }

                                        FontColorState pptPara = new FontColorState();
                                        pptPara.Level = paraIndex;
                                        pptPara.TempFontColor = rgb.ToArgb();
                                        // Language holds the bullet font name read after coloring;
                                        // ApplyPdfFontMapping copies it into Tag as the default.
                                        pptPara.Language = pptParagFont.Name;
                                        pptOddShape.FontColorStates.Add(pptPara);
                                        int _l = Marshal.FinalReleaseComObject(pptParagFont);
                                        pptParagFont = null;
                                        int _m = Marshal.FinalReleaseComObject(pptParagBullet);
                                        pptParagBullet = null;
                                        int _n = Marshal.FinalReleaseComObject(pptParagFormat);
                                        pptParagFormat = null;
                                        int _o = Marshal.FinalReleaseComObject(pptParagraph);
                                        pptParagraph = null;
                                    }
                                    int _p = Marshal.FinalReleaseComObject(pptAllParagraphs);
                                    pptAllParagraphs = null;
                                }
                                catch
                                {
                                    //fail to complete the paragraph wise operation
                                }

                                //RUN INFORMATION
                                TextRange2 pptTextRange3 = pptTextRange.get_Runs(-1, -1);
                                // Runs are split into spans recorded as (start, length) pairs with
                                // 1-based starts that continue across runs. Example: a uniform run
                                // of 5 characters followed by a mixed-font run of 3 gives (1,5),
                                // (6,1), (7,1), (8,1).
                                int runCount = pptTextRange3.Count;

                                int startIndex = 1;
                                List<KeyValuePair<int, int>> indexAndLengthList = new List<KeyValuePair<int, int>>();
                                for (int i = 1; i <= runCount; i++)
                                {
                                    TextRange2 run = pptTextRange.get_Runs(i, 1);
                                    TextRange2 pptCharacter = run.get_Characters(-1, -1);
                                    int runChars = pptCharacter.Count;
                                    // A run whose Latin name differs from its other-script or
                                    // far-east name is broken into single characters, so each
                                    // character gets its own color and its own PDF match.
                                    if (ContainsDifferentFonts(pptCharacter))
                                    {
                                        for (int j = 0; j < runChars; j++)
                                        {
                                            indexAndLengthList.Add(new KeyValuePair<int, int>(startIndex, 1));
                                            startIndex++;
                                        }
                                    }
                                    else
                                    {
                                        indexAndLengthList.Add(new KeyValuePair<int, int>(startIndex, runChars));
                                        startIndex += runChars;
                                    }
                                    int _q = Marshal.FinalReleaseComObject(pptCharacter);
                                    pptCharacter = null;
                                    int _r = Marshal.FinalReleaseComObject(run);
                                    run = null;
                                }

                                //INDEX AND LENGTH
                                TextRange2 pptCharacters = pptTextRange3.get_Characters(-1, -1);
                                int charCount = pptCharacters.Count;
                                int _cc = Marshal.FinalReleaseComObject(pptCharacters);

                                foreach (KeyValuePair<int, int> indexAndLength in indexAndLengthList)
                                {
                                    // Spans reaching beyond the character count of all runs are
                                    // skipped, so a mismatch between run lengths and characters
                                    // drops those spans rather than failing.
                                    if (indexAndLength.Key >= 1 && indexAndLength.Key + indexAndLength.Value - 1 <= charCount)
                                    {
                                        TextRange2 pptChars = pptTextRange3.get_Characters(indexAndLength.Key, indexAndLength.Value);
                                        Font2 pptFont = pptChars.Font;
                                        SymbolMap pptRun = new SymbolMap();
                                        // Weight holds the 1-based start and Position the length,
                                        // the pair RestoreSlideFonts passes back to
                                        // get_Characters.
                                        pptRun.Weight = indexAndLength.Key;
                                        pptRun.Position = indexAndLength.Value;
                                        // The recorded name follows the span's language. Hebrew or
                                        // Khmer takes the complex-script name, and Simplified
                                        // Chinese text with characters matching
                                        // ContainsFarEastCharacters takes the far-east name.
                                        // Everything else takes the Latin Name.
                                        if (IsHebrewOrKhmer(pptChars.LanguageID))
                                        {
                                            pptRun.Language = pptFont.NameComplexScript;
                                        }
                                        else if (ShouldUseFarEastFontName(pptChars.LanguageID) && ContainsFarEastCharacters(pptChars))
                                        {
                                            pptRun.Language = pptFont.NameFarEast;
                                        }
                                        else
                                        {
                                            pptRun.Language = pptFont.Name;
                                        }
                                        Color rgb = dRGBGen.NextColor();
                                        rgb = Color.FromArgb(rgb.B, rgb.G, rgb.R);
                                        try
                                        {
                                            var pptFill = pptFont.Fill;
                                            ColorFormat pptColor = pptFill.ForeColor;
                                            pptColor.RGB = rgb.ToArgb();
                                            pptFill.Transparency = 0;
                                            int _s1 = Marshal.FinalReleaseComObject(pptColor);
                                            pptColor = null;
                                            int _s2 = Marshal.FinalReleaseComObject(pptFill);
                                        }
                                        catch
                                        {
                                            // For spans whose TextFrame2 fill fails, the color is
                                            // written through the older TextFrame character range
                                            // with the same start and length. Transparency is not
                                            // reset on this path.
                                            Ppt.TextRange pptRangeAlter = pptTextBox.TextRange;
                                            Ppt.TextRange pptRange = pptRangeAlter.Characters(indexAndLength.Key, indexAndLength.Value);
                                            Ppt.Font pptAlternateFont = pptRange.Font;
                                            Ppt.ColorFormat pptColor = pptAlternateFont.Color;
                                            pptColor.RGB = rgb.ToArgb();
                                            int _s1 = Marshal.FinalReleaseComObject(pptColor);
                                            int _s2 = Marshal.FinalReleaseComObject(pptAlternateFont);
                                            int _s3 = Marshal.FinalReleaseComObject(pptRange);
                                            int _s4 = Marshal.FinalReleaseComObject(pptRangeAlter);
                                        }
                                        pptRun.TempFontColor = rgb.ToArgb();
                                        pptOddShape.SymbolMaps.Add(pptRun);
                                        int _s = Marshal.FinalReleaseComObject(pptFont);
                                        pptFont = null;
                                        int _t = Marshal.FinalReleaseComObject(pptChars);
                                        pptChars = null;
                                    }
                                }
                                int _u = Marshal.FinalReleaseComObject(pptTextRange2);
                                pptTextRange2 = null;
                                int _v = Marshal.FinalReleaseComObject(pptTextRange3);
                                pptTextRange3 = null;
                                int _w = Marshal.FinalReleaseComObject(pptTextRange);
                                pptTextRange = null;
                            }
                            slideInformation.ShapeGroups.Add(pptOddShape);
                            int _x = Marshal.FinalReleaseComObject(pptTextFrame);
                            pptTextFrame = null;

                            int _y = Marshal.FinalReleaseComObject(pptTextBox);
                            pptTextBox = null;
                        }
                        int _z = Marshal.FinalReleaseComObject(pptShape);
                        pptShape = null;

                    }

                    int _0 = Marshal.FinalReleaseComObject(pptShapes);
                    pptShapes = null;
                    int _1 = Marshal.FinalReleaseComObject(duplicateSlide);
                    duplicateSlide = null;
                    int _2 = Marshal.FinalReleaseComObject(pptSlide);
                    pptSlide = null;
                }
            }
            catch
            {
            }
            int _x3 = Marshal.FinalReleaseComObject(slideRange);
            slideRange = null;
            return editedSlides;
        }

        /// <summary>
        /// True when the run's other-script name is set and differs from its Latin name, or when
        /// the language is Simplified Chinese and its far-east name is set and differs. Empty names
        /// never count as different. Any COM failure yields false, so the run is then recorded as
        /// one span.
        /// </summary>
        private static bool ContainsDifferentFonts(TextRange2 textRange)
        {
            Font2 font = null;
            try
            {
                font = textRange.Font;
                string otherFont = font.NameOther;
                string latinFont = font.Name;
                if (!string.IsNullOrEmpty(otherFont)) // Other font exists
                {
                    // Check if Latin font name is different from other font name
                    if (otherFont != latinFont)
                    {
                        return true;
                    }
                }

                if (ShouldUseFarEastFontName(textRange.LanguageID))
                {
                    if (!string.IsNullOrEmpty(font.NameFarEast))
                    {
                        // Far East exist
                        if (font.NameFarEast != latinFont)
                        {
                            return true;
                        }
                    }
                }

            }
            catch
            {
            }
            finally
            {
                if (font != null)
                {
                    int _c = Marshal.FinalReleaseComObject(font);
                }
            }
            return false;
        }

        /// <summary>
        /// True as soon as one of the slide's hyperlinks has an address starting with the
        /// string-table prefix; links with a null address are skipped and the scan stops at the
        /// first match. On a COM failure the value found so far is returned.
        /// </summary>
        private static bool CheckIfRunWithUnsupportedFont(Ppt.Slide pptSlide)
        {
            bool bret = false;
            try
            {
                Ppt.Hyperlinks hyperlinks = pptSlide.Hyperlinks;
                for (int k = hyperlinks.Count; k >= 1 && !bret; k--)
                {
                    Ppt.Hyperlink link = hyperlinks[k];
                    if (link.Address != null)
                    {
                        if (link.Address.StartsWith(StringTable.ReadEncodedString(101201)))
                        {
                            bret = true;
                        }
                    }
                    int _i = Marshal.FinalReleaseComObject(link);
                    link = null;
                }
                int _j = Marshal.FinalReleaseComObject(hyperlinks);
                hyperlinks = null;
            }
            catch
            {
            }

            return bret;
        }

        /// <summary>
        /// Returns true when any text run or bullet on the slide cannot be confirmed by
        /// VerifyInFontStore, and false when all pass. Once one run fails, no further runs are
        /// examined, and bullets are checked only for shapes whose runs all passed so far. Any
        /// exception outside the bullet block returns true, so an unreadable slide is treated as
        /// needing a font check.
        /// </summary>
        private static bool CheckUnsupportedFonts(Ppt.Slide pptSlide)
        {
            Ppt.Shapes pptShapes;
            bool _official_text;
            bool _official_sht;
            int shapeIndex, shapeCount;
            Ppt.Shape pptShape;
            Ppt.TextFrame2 pptTextFrame;
            TextRange2 pptTextRange, pptTextRange2;
            int runCount;
            string runFont;
            string runFont2;
            Font2 font;
            bool bold, italic;
            Decoration decoration;
            TextRange2 pptAllParagraphs;
            int paragraphCount, paraIndex;
            TextRange2 pptParagraph;
            ParagraphFormat2 pptParagFormat;
            BulletFormat2 pptParagBullet;
            Font2 pptParagFont;
            string runFont3;
            bool bold2, italic2;
            Decoration decoration2;
            char bulletChar;
            try
            {
                pptShapes = pptSlide.Shapes;
                _official_text = true;
                _official_sht = true;
                for (shapeIndex = 1, shapeCount = pptShapes.Count; shapeIndex <= shapeCount; shapeIndex++)
                {
                    pptShape = pptShapes[shapeIndex];
                    if (pptShape.HasTextFrame == MsoTriState.msoTrue)
                    {
                        pptTextFrame = pptShape.TextFrame2;
                        if (pptTextFrame.HasText == MsoTriState.msoTrue)
                        {
                            pptTextRange = pptTextFrame.TextRange;
                            runCount = pptTextRange.get_Runs(-1, -1).Count;
                            runFont = "";
                            // The loop condition includes _official_text, so the first failing run
                            // anywhere on the slide ends run checking for this and every later
                            // shape.
                            for (int m = 1; m <= runCount && _official_text; m++)
                            {
                                TextRange2 run = pptTextRange.get_Runs(m, 1);
                                pptTextRange2 = run.get_Characters(-1, -1);
                                font = pptTextRange2.Font;
                                runFont2 = "";
                                if (IsHebrewOrKhmer(pptTextRange2.LanguageID))
                                {
                                    runFont2 = font.NameComplexScript;
                                }
                                else if (ShouldUseFarEastFontName(pptTextRange2.LanguageID) && ContainsFarEastCharacters(pptTextRange2))
                                {
                                    runFont2 = font.NameFarEast;
                                }
                                else
                                {
                                    runFont2 = font.Name;
                                }

                                // The first run's script-dependent font name is kept per shape as
                                // the fallback for bullets that report an empty font name.
                                if (m == 1)
                                {
                                    runFont = runFont2;
                                }
                                // Bold and italic map to one of four Decoration values, used only
                                // by the font-store fallback in VerifyInFontStore.
                                bold = font.Bold == MsoTriState.msoTrue;
                                italic = font.Italic == MsoTriState.msoTrue;
                                decoration = bold ? (italic ? Decoration.BoldItalic : Decoration.Bold)
                                                    : (italic ? Decoration.Italic : Decoration.Regular);

                                // A run passes only when the script-dependent name equals the
                                // Latin Name and VerifyInFontStore accepts the run text in that
                                // font and style. A Hebrew run whose complex-script font differs
                                // from its Latin font therefore fails without a store lookup.
                                if (!(font.Name == runFont2
                                    && VerifyInFontStore(pptTextRange2.Text, runFont2, decoration)))
                                {
                                    _official_text = false;
                                }

                                int _f = Marshal.FinalReleaseComObject(font);
                                font = null;
                                int _g = Marshal.FinalReleaseComObject(pptTextRange2);
                                pptTextRange2 = null;
                                int _h = Marshal.FinalReleaseComObject(run);
                            }

                            if (_official_text)
                            {
                                try
                                {
                                    pptAllParagraphs = pptTextRange[-1, -1];
                                    for (paragraphCount = pptAllParagraphs.Count, paraIndex = 1; paraIndex <= paragraphCount; paraIndex++)
                                    {
                                        pptParagraph = pptTextRange[paraIndex, 1];
                                        pptParagFormat = pptParagraph.ParagraphFormat;
                                        pptParagBullet = pptParagFormat.Bullet;
                                        pptParagFont = pptParagBullet.Font;
                                        runFont3 = pptParagFont.Name;

                                        if (runFont3 == "")
                                        {
                                            runFont3 = runFont;
                                        }
                                        bold2 = pptParagFont.Bold == MsoTriState.msoTrue;
                                        italic2 = pptParagFont.Italic == MsoTriState.msoTrue;
                                        decoration2 = bold2 ? (italic2 ? Decoration.BoldItalic : Decoration.Bold)
                                                                : (italic2 ? Decoration.Italic : Decoration.Regular);
                                        // The bullet character code is converted to a char and
                                        // checked alone against the bullet font and style. A
                                        // failure marks the slide but does not stop the remaining
                                        // bullets.
                                        bulletChar = Convert.ToChar(pptParagBullet.Character);
                                        if (!VerifyInFontStore(bulletChar.ToString(), runFont3, decoration2))
                                        {
                                            _official_sht = false;
                                        }
                                        int _n = Marshal.FinalReleaseComObject(pptParagFont);
                                        pptParagFont = null;
                                        int _o = Marshal.FinalReleaseComObject(pptParagBullet);
                                        int _p = Marshal.FinalReleaseComObject(pptParagFormat);
                                        int _q = Marshal.FinalReleaseComObject(pptParagraph);
                                    }

                                    int _c = Marshal.FinalReleaseComObject(pptAllParagraphs);
                                    pptAllParagraphs = null;
                                }
                                catch
                                {
                                }
                            }

                            int _k = Marshal.FinalReleaseComObject(pptTextFrame);
                            pptTextFrame = null;
                        }

                        int _l = Marshal.FinalReleaseComObject(pptShape);
                        pptShape = null;
                    }
                }

                int _m = Marshal.FinalReleaseComObject(pptShapes);
                pptShapes = null;
                // True when either a run or a bullet failed.
                return !_official_text || !_official_sht;
            }
            catch
            {
            }

            return true;
        }

        /// <summary>
        /// Decides whether text can be rendered in a font. First it looks among installed families
        /// whose reduced name occurs in the reduced requested name and that have a typeface
        /// GetTypefaceMatching accepts, checking every distinct character for a glyph. Then it
        /// tries the XmlConverter.Fonts lookup for the family and decoration. A null or empty
        /// family name, or any exception, gives false.
        /// </summary>
        private static bool VerifyInFontStore(string actualText, string familyName, Decoration dec)
        {
            if (string.IsNullOrEmpty(familyName))
                return false;
            try
            {
                // The two string-table substrings are removed from the requested name here and
                // from each installed name below, so both sides are compared in the same reduced
                // form.
                string observableFontName = familyName.Replace(StringTable.ReadEncodedString(4048), "").Replace(StringTable.ReadEncodedString(60), "");

                // Characters matching the string-table pattern are removed and duplicates dropped,
                // so each remaining character is checked once. If nothing remains, l starts at -1
                // and the first typeface yielding a GlyphTypeface returns true.
                char[] actualTextChars = Regex.Replace(actualText, StringTable.ReadEncodedString(101272), string.Empty).Distinct().ToArray();

                string lowerFamilyName = familyName.ToLower();
                // The symbol-font test uses the unreduced name, lowercased. A match returns true
                // at the first matching typeface without any glyph check.
                bool bUnsupportedFont = Array.FindIndex(SymbolFontNames, s => s == lowerFamilyName) >= 0;

                int l = actualTextChars.Length - 1;
                foreach (FontFamily family in Fonts.SystemFontFamilies)
                {
                    foreach (KeyValuePair<System.Windows.Markup.XmlLanguage, string> kv in family.FamilyNames)
                    {
                        // An installed family qualifies when its reduced name occurs anywhere in
                        // the reduced requested name, ignoring case. A family named Sans would
                        // qualify for a request of SansWide, and GetTypefaceMatching then decides
                        // on the exact name.
                        if (observableFontName.IndexOf(kv.Value.Replace(StringTable.ReadEncodedString(4048), "").Replace(StringTable.ReadEncodedString(60), ""), StringComparison.InvariantCultureIgnoreCase) >= 0)
                        {
                            Typeface typeface = GetTypefaceMatching(family, kv.Value, observableFontName);
                            if (typeface != null)
                            {
                                if (bUnsupportedFont)
                                {
                                    return true;
                                }
                                GlyphTypeface glyphTypeface = new GlyphTypeface();
                                if (typeface.TryGetGlyphTypeface(out glyphTypeface) && glyphTypeface != null)
                                {
                                    // Characters are checked from last to first. The first one
                                    // without an entry in the character-to-glyph map stops the
                                    // scan, and only a scan that reaches -1 returns true.
                                    for (; l >= 0; l--)
                                    {
                                        ushort glyphIndex;
                                        if (!glyphTypeface.CharacterToGlyphMap.TryGetValue(actualTextChars[l], out glyphIndex))
                                        {
                                            break;
                                        }
                                    }

                                    if (l == -1)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }

                // When no installed typeface covers the text, the font store indexed by family
                // name and decoration decides; a non-null entry counts as supported.
                if (XmlConverter.Fonts[familyName, dec, false] != null)
                {
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Case-insensitive, culture-invariant equality of two names after both string-table
        /// substrings are removed from each; for example, Sans and SANS compare equal.
        /// </summary>
        private static bool CompareFamilyNames(string fontFamily, string fontStore)
        {
            return string.Equals(fontFamily.Replace(StringTable.ReadEncodedString(4048), "").Replace(StringTable.ReadEncodedString(60), ""),
                                fontStore.Replace(StringTable.ReadEncodedString(4048), "").Replace(StringTable.ReadEncodedString(60), ""),
                                StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Finds the typeface of an installed family whose full name equals fontName. A typeface
        /// whose face name equals the string-table value matches on the family name alone; any
        /// other matches on family name followed directly by its face name. Example: family value
        /// Sans with face Bold matches a requested SansBold. Returns null when no face matches.
        /// </summary>
        private static Typeface GetTypefaceMatching(FontFamily fontFamily, string value, string fontName)
        {
            foreach (Typeface typeface in fontFamily.GetTypefaces())
            {
                foreach (KeyValuePair<System.Windows.Markup.XmlLanguage, string> faceName in typeface.FaceNames)
                {
                    if (string.Compare(faceName.Value, StringTable.ReadEncodedString(101283), true) == 0)
                    {
                        if (CompareFamilyNames(fontName, value))
                        {
                            return typeface;
                        }
                        continue;
                    }
                    if (CompareFamilyNames(fontName, value + faceName.Value))
                    {
                        return typeface;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// True if any single character of the range's text matches the string-table pattern. Each
        /// character is tested on its own, so the pattern only ever sees one character. Empty text
        /// gives false.
        /// </summary>
        private static bool ContainsFarEastCharacters(TextRange2 textRange)
        {
            // The regex is built anew on every call.
            Regex regex = new Regex(StringTable.ReadEncodedString(6985));
            string text = textRange.Text;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (regex.IsMatch(c.ToString()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Does the same recording as CopySlidesForFontCheck, for an explicit list of 1-based slide
        /// indexes and without any selection. Every listed slide is copied, every hyperlink on the
        /// copy is removed, and each character gets its own SymbolMap of length 1. There is no
        /// fallback color path, so a failed fill on a character ends the whole loop through the
        /// outer catch and returns the slides done so far.
        /// </summary>
        internal static List<SlideData> CopySlidesByIndex(Ppt.Presentation presentation, List<int> slideIndicesToBeEdited)
        {
            List<SlideData> editedSlides = new List<SlideData>();
            PresentationPreprocessor.RGBGen dRGBGen = new PresentationPreprocessor.RGBGen();

            Ppt.SlideRange slideRange = presentation.Slides.Range();
            int dINT_PPT_INIT_SLIDES_COUNT = slideRange.Count;

            try
            {
                // The index list is walked from its end and each SlideData appended, so the result
                // is in reverse input order: for [2, 5, 7] it holds 7, 5, 2. The copies, each
                // moved to the original count + 1, end up in the order 2, 5, 7.
                for (int editedListIndex = slideIndicesToBeEdited.Count - 1; editedListIndex >= 0; editedListIndex--)
                {
                    int slideIndex = slideIndicesToBeEdited[editedListIndex];
                    SlideData slideInformation = new SlideData();
                    Ppt.Slide pptSlide = slideRange[slideIndex];
                    slideInformation.Order = pptSlide.SlideID;

                    Ppt.Slide duplicateSlide = pptSlide.Duplicate()[1];
                    editedSlides.Add(slideInformation);
                    duplicateSlide.MoveTo(dINT_PPT_INIT_SLIDES_COUNT + 1);
                    slideInformation.SlideIndex = slideIndex;
                    slideInformation.Version = duplicateSlide.SlideID;

                    try
                    {
                        Ppt.Hyperlinks hyperlinks = duplicateSlide.Hyperlinks;
                        for (int k = hyperlinks.Count; k >= 1; k--)
                        {
                            Ppt.Hyperlink link = hyperlinks[k];
                            // Every link is deleted, from the last index down, so the shrinking
                            // collection keeps the remaining indexes valid.
                            link.Delete();
                            int _i = Marshal.FinalReleaseComObject(link);
                        }
                        int _j = Marshal.FinalReleaseComObject(hyperlinks);
                        hyperlinks = null;
                    }
                    catch
                    {
                    }
                    Ppt.Shapes pptShapes = duplicateSlide.Shapes;
                    for (int shapeIndex = 1, shapeCount = pptShapes.Count; shapeIndex <= shapeCount; shapeIndex++)
                    {
                        Ppt.Shape pptShape = pptShapes[shapeIndex];
                        if (pptShape.HasTextFrame == MsoTriState.msoTrue)
                        {
                            Ppt.TextFrame2 pptTextFrame = pptShape.TextFrame2;
                            ShapeTextData pptOddShape = new ShapeTextData();
                            pptOddShape.GroupIndex = shapeIndex;
                            if (pptTextFrame.HasText == MsoTriState.msoTrue)
                            {
                                TextRange2 pptTextRange = pptTextFrame.TextRange;
                                //NOT ALL PARAGRAPH SEPARATORS ARE RECOGNIZED AS TRIMMABLE, SOME NEED LINE CHANGING OPERATIONS
                                while (true)
                                {
                                    string text = pptTextRange.Text;
                                    char ch = '\u2028';
                                    int idx = text.IndexOf(ch);
                                    if (idx == -1)
                                        break;
                                    TextRange2 pptChar = pptTextRange.get_Characters(idx + 1, 1);
                                    pptChar.Text = StringTable.ReadEncodedString(60);
                                    int _f = Marshal.FinalReleaseComObject(pptChar);
                                    //changing the data on the other hand
                                    Ppt.Shapes shapeCollection = pptSlide.Shapes;
                                    Ppt.Shape targetShapeFurther = shapeCollection[shapeIndex];
                                    Ppt.TextFrame2 tf2 = targetShapeFurther.TextFrame2;
                                    TextRange2 otherTextRange = tf2.TextRange;
                                    TextRange2 indexchar = otherTextRange.get_Characters(idx + 1, 1);
                                    indexchar.Text = StringTable.ReadEncodedString(60);
                                    int _g = Marshal.FinalReleaseComObject(indexchar);
                                    int _h = Marshal.FinalReleaseComObject(otherTextRange);
                                    int _i = Marshal.FinalReleaseComObject(tf2);
                                    int _j = Marshal.FinalReleaseComObject(targetShapeFurther);
                                    int _k = Marshal.FinalReleaseComObject(shapeCollection);
                                }
                                // Bullets are colored only through TextFrame2. Any failure ends
                                // the paragraph pass for this shape and keeps the states already
                                // added.
                                try
                                {
                                    TextRange2 pptAllParagraphs = pptTextRange[-1, -1];
                                    for (int paragraphCount = pptAllParagraphs.Count, paraIndex = 1; paraIndex <= paragraphCount; paraIndex++)
                                    {
                                        TextRange2 pptParagraph = pptTextRange[paraIndex, 1];
                                        ParagraphFormat2 pptParagFormat = pptParagraph.ParagraphFormat;
                                        BulletFormat2 pptParagBullet = pptParagFormat.Bullet;
                                        pptParagBullet.UseTextColor = MsoTriState.msoFalse;

                                        Color rgb = dRGBGen.NextColor();
                                        rgb = Color.FromArgb(rgb.B, rgb.G, rgb.R);
                                        Font2 pptParagFont = pptParagBullet.Font;
                                        var pptFill = pptParagFont.Fill;
                                        pptFill.Transparency = 0;
                                        ColorFormat pptFillColor = pptFill.ForeColor;
                                        pptFillColor.RGB = rgb.ToArgb();

                                        FontColorState pptPara = new FontColorState();
                                        pptPara.Level = paraIndex;
                                        pptPara.TempFontColor = rgb.ToArgb();
                                        pptPara.Language = pptParagFont.Name;
                                        pptOddShape.FontColorStates.Add(pptPara);
                                        int _g = Marshal.FinalReleaseComObject(pptFill);
                                        int _h = Marshal.FinalReleaseComObject(pptFillColor);
                                        pptFillColor = null;
                                        int _i = Marshal.FinalReleaseComObject(pptParagFont);
                                        pptParagFont = null;
                                        int _j = Marshal.FinalReleaseComObject(pptParagBullet);
                                        pptParagBullet = null;
                                        int _k = Marshal.FinalReleaseComObject(pptParagFormat);
                                        pptParagFormat = null;
                                        int _l = Marshal.FinalReleaseComObject(pptParagraph);
                                        pptParagraph = null;
                                    }
                                    int _m = Marshal.FinalReleaseComObject(pptAllParagraphs);
                                    pptAllParagraphs = null;
                                }
                                catch
                                {
                                }

                                //RUN INFORMATION
                                TextRange2 pptCharacters = pptTextRange.get_Characters(-1, -1);
                                int charCount = pptCharacters.Count;

                                //INDEX AND LENGTH
                                for (int i = 1; i <= charCount; i++)
                                {
                                    // There is one SymbolMap per character: Weight is the 1-based
                                    // character position and Position is always 1. Example: a
                                    // 4-character text yields spans (1,1) to (4,1) with four
                                    // colors.
                                    TextRange2 pptChar = pptTextRange.get_Characters(i, 1);
                                    Font2 pptFont = pptChar.Font;
                                    SymbolMap pptRun = new SymbolMap();
                                    pptRun.Weight = i;
                                    pptRun.Position = 1;
                                    if (IsHebrewOrKhmer(pptChar.LanguageID))
                                    {
                                        pptRun.Language = pptFont.NameComplexScript;
                                    }
                                    else if (ShouldUseFarEastFontName(pptChar.LanguageID))
                                    {
                                        // Unlike CopySlidesForFontCheck, a Simplified Chinese
                                        // character takes the far-east name without testing
                                        // whether it is a far-east character.
                                        pptRun.Language = pptFont.NameFarEast;
                                    }
                                    else
                                    {
                                        pptRun.Language = pptFont.Name;
                                    }

                                    Color rgb = dRGBGen.NextColor();
                                    rgb = Color.FromArgb(rgb.B, rgb.G, rgb.R);

                                    var pptFill = pptFont.Fill;
                                    pptFill.Transparency = 0;
                                    ColorFormat pptColor = pptFill.ForeColor;
                                    pptColor.RGB = rgb.ToArgb();

                                    pptRun.TempFontColor = rgb.ToArgb();
                                    pptOddShape.SymbolMaps.Add(pptRun);

                                    int _v = Marshal.FinalReleaseComObject(pptFill);
                                    int _w = Marshal.FinalReleaseComObject(pptColor);
                                    pptColor = null;
                                    int _x = Marshal.FinalReleaseComObject(pptFont);
                                    pptFont = null;
                                    int _y = Marshal.FinalReleaseComObject(pptChar);
                                    pptChar = null;
                                }
                                int _z = Marshal.FinalReleaseComObject(pptTextRange);
                                pptTextRange = null;
                                int _0 = Marshal.FinalReleaseComObject(pptCharacters);
                                pptCharacters = null;
                            }
                            slideInformation.ShapeGroups.Add(pptOddShape);
                            int _00 = Marshal.FinalReleaseComObject(pptTextFrame);
                            pptTextFrame = null;
                        }
                        int _01 = Marshal.FinalReleaseComObject(pptShape);
                        pptShape = null;
                    }
                    int _02 = Marshal.FinalReleaseComObject(pptShapes);
                    pptShapes = null;
                    int _03 = Marshal.FinalReleaseComObject(duplicateSlide);
                    duplicateSlide = null;
                    int _04 = Marshal.FinalReleaseComObject(pptSlide);
                    pptSlide = null;
                }
            }
            catch
            {
            }
            int _05 = Marshal.FinalReleaseComObject(slideRange);
            slideRange = null;
            return editedSlides;
        }

        /// <summary>
        /// True only for the Khmer and Hebrew language IDs; callers then read the complex-script
        /// font name.
        /// </summary>
        private static bool IsHebrewOrKhmer(MsoLanguageID languageId)
        {
            if (languageId == MsoLanguageID.msoLanguageIDKhmer || languageId == MsoLanguageID.msoLanguageIDHebrew)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only for Simplified Chinese; other language IDs fall through to the Latin font
        /// name.
        /// </summary>
        private static bool ShouldUseFarEastFontName(MsoLanguageID languageId)
        {
            if (MsoLanguageID.msoLanguageIDSimplifiedChinese == languageId)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs MergeShapeInvisibleScreenshots on every slide. There, each qualifying group with a
        /// mouse-click child is copied, the copy ungrouped, and its freeforms regrouped and tagged.
        /// Slides.Count is read on every iteration, so the loop follows the current count.
        /// </summary>
        internal static void UngroupTaggedShapes(Ppt.Presentation presentation)
        {
            Ppt.Slides pptSlides = presentation.Slides;
            for (int slideIndex = 1; slideIndex <= pptSlides.Count; slideIndex++)
            {
                Ppt.Slide pptSlide = pptSlides[slideIndex];
                MergeShapeInvisibleScreenshots(pptSlide);
                int _c = Marshal.FinalReleaseComObject(pptSlide);
            }
            int _x = Marshal.FinalReleaseComObject(pptSlides);
        }

        private static void MergeShapeInvisibleScreenshots(Ppt.Slide pptSlide)
        {
            Ppt.Shapes pptShapes = pptSlide.Shapes;
            // The starting count is read once, so only index positions that existed when the walk
            // began are visited, from highest to 1.
            for (int shapeIndex = pptShapes.Count; shapeIndex > 0; shapeIndex--)
            {
                Ppt.Shape pptShape = pptShapes[shapeIndex];
                CorrectMergedShapesNotProcessed(pptSlide, pptShape);
                int _c = Marshal.FinalReleaseComObject(pptShape);
            }
            int _x = Marshal.FinalReleaseComObject(pptShapes);
        }

        /// <summary>
        /// Handles one shape. A group not tagged by GetShapeRange that has a direct child with a
        /// mouse-click link is duplicated over the original and the copy ungrouped. Nested groups
        /// are handled the same way, and the freeforms are regrouped by GetShapeRange. Each
        /// resulting shape is tagged with the original group's ID and its z-order position, and the
        /// original group stays on the slide. Non-groups, and shapes whose type cannot be read, are
        /// ignored.
        /// </summary>
        private static void CorrectMergedShapesNotProcessed(Ppt.Slide pptSlide, Ppt.Shape pptShape)
        {
            try
            {
                if (pptShape.Type != MsoShapeType.msoGroup)
                {
                    return;
                }
            }
            catch
            {
                return;
            }
            Ppt.Tags pptTags = pptShape.Tags;
            // The tag name and value are the pair GetShapeRange writes on groups it creates, so
            // groups made by this code are not processed again.
            bool isMergedGroup = pptTags[StringTable.ReadEncodedString(101298)] == StringTable.ReadEncodedString(101347);
            Marshal.FinalReleaseComObject(pptTags);
            if (isMergedGroup)
            {
                return;
            }
            bool isMergedShapeVisible = false;
            // Only direct children are checked for a mouse-click link; a link inside a nested
            // group does not by itself qualify the outer group.
            foreach (Ppt.Shape childShape in pptShape.GroupItems)
            {
                if (PowerPointHandler.HasMouseClickLink(childShape))
                {
                    isMergedShapeVisible = true;
                    break;
                }
            }
            if (!isMergedShapeVisible)
            {
                return;
            }
            string shapeId = pptShape.Id.ToString();
            Ppt.ShapeRange pptCopiedShapeGroup = pptShape.Duplicate();
            Ppt.Shape pptCopiedShape = pptCopiedShapeGroup[1];
            try
            {
                // Position and size are copied from the original so the copy covers it exactly. If
                // setting them fails, the copy is deleted and the group left alone.
                pptCopiedShape.Left = pptShape.Left;
                pptCopiedShape.Top = pptShape.Top;
                pptCopiedShape.Width = pptShape.Width;
                pptCopiedShape.Height = pptShape.Height;
            }
            catch
            {
                pptCopiedShapeGroup.Delete();
                return;
            }
            Ppt.ShapeRange pptCopiedGroupShapeRanges = pptCopiedShape.Ungroup();

            // Children are handled from last to first, each passed back to this method, so nested
            // groups with click links are expanded the same way before the regrouping below.
            for (int childIndex = pptCopiedGroupShapeRanges.Count; childIndex > 0; childIndex--)
            {
                Ppt.Shape pptShapeI = pptCopiedGroupShapeRanges[childIndex];
                CorrectMergedShapesNotProcessed(pptSlide, pptShapeI);
                if (pptShapeI != null)
                {
                    int _c = Marshal.FinalReleaseComObject(pptShapeI);
                }
            }
            // With keepBehaviourTrigger true and no fixed IDs, every freeform without a click link
            // can be grouped. The returned range holds the new groups plus the linked freeforms,
            // single freeforms and non-freeform shapes of the ungrouped copy.
            Ppt.ShapeRange pptMergedShapeGroup = GetShapeRange(pptSlide, pptCopiedGroupShapeRanges, new List<int>(), true);
            for (int mergedShapeIndex = pptMergedShapeGroup.Count; mergedShapeIndex > 0; mergedShapeIndex--)
            {
                Ppt.Shape pptMergedShape = pptMergedShapeGroup[mergedShapeIndex];
                // The tag value joins the original group's ID, a string-table separator and the
                // shape's z-order position, linking each piece back to the group it came from.
                pptMergedShape.Tags.Add(StringTable.ReadEncodedString(12190), shapeId + StringTable.ReadEncodedString(60) + pptMergedShape.ZOrderPosition.ToString());
                int _e = Marshal.FinalReleaseComObject(pptMergedShape);
            }
            int _x = Marshal.FinalReleaseComObject(pptMergedShapeGroup);
            int _x1 = Marshal.FinalReleaseComObject(pptCopiedGroupShapeRanges);
            int _y = Marshal.FinalReleaseComObject(pptCopiedShape);
            int _z = Marshal.FinalReleaseComObject(pptCopiedShapeGroup);
        }

        /// <summary>
        /// Collects runs of freeforms with consecutive z-order positions, groups each run of two or
        /// more on the slide and tags the new group. It returns a slide ShapeRange of the new
        /// groups plus every given shape not grouped. Freeforms whose ID is in fixedShapeIds, or
        /// with a mouse-click link when keepBehaviourTrigger is true, are never grouped. Returns
        /// null when nothing qualifies or a COM call fails; groups already made then stay on the
        /// slide.
        /// </summary>
        private static Ppt.ShapeRange GetShapeRange(Ppt.Slide pptSlide, Ppt.ShapeRange pptShapeRange, List<int> fixedShapeIds, bool keepBehaviourTrigger)
        {
            Ppt.ShapeRange retRange = null;
            try
            {
                List<int> shapesToDelete = new List<int>();
                List<KeyValuePair<int, int>> shapesInZIndex = new List<KeyValuePair<int, int>>();
                for (int shapeCount = pptShapeRange.Count, shapeIndex = 1; shapeIndex <= shapeCount; shapeIndex++)
                {
                    Ppt.Shape pptShape = pptShapeRange[shapeIndex];
                    if (pptShape.Type == MsoShapeType.msoFreeform)
                    {
                        if (keepBehaviourTrigger && PowerPointHandler.HasMouseClickLink(pptShape))
                        {
                            shapesToDelete.Add(pptShape.Id);
                        }
                        else if (fixedShapeIds.Count > 0 && fixedShapeIds.FindIndex(shapeId => shapeId == pptShape.Id) > -1)
                        {
                            shapesToDelete.Add(pptShape.Id);
                        }
                        else
                        {
                            shapesInZIndex.Add(new KeyValuePair<int, int>(pptShape.Id, pptShape.ZOrderPosition));
                        }
                    }
                    else
                    {
                        shapesToDelete.Add(pptShape.Id);
                    }

                    int _s = Marshal.FinalReleaseComObject(pptShape);
                    pptShape = null;
                }
                // Sorted by z-order, candidates are split wherever positions are not consecutive.
                // Example: IDs A, B, C, D, E at positions 3, 4, 5, 8, 9 form [A, B, C] and [D, E].
                // Any other shape between them breaks a run, because it holds one of the
                // positions.
                if (shapesInZIndex.Count > 1)
                {
                    shapesInZIndex.Sort((x, y) => { return x.Value.CompareTo(y.Value); });
                    List<List<int>> consecutiveShapes = new List<List<int>>();
                    List<int> shapeList = new List<int>();
                    consecutiveShapes.Add(shapeList);
                    for (int i = 0; i < shapesInZIndex.Count; i++)
                    {
                        shapeList.Add(shapesInZIndex[i].Key);
                        if (shapesInZIndex.Count == i + 1)
                        {
                            break;
                        }
                        if (shapesInZIndex[i + 1].Value != (shapesInZIndex[i].Value + 1))
                        {
                            shapeList = new List<int>();
                            consecutiveShapes.Add(shapeList);
                        }
                    }
                    foreach (List<int> group in consecutiveShapes)
                    {
                        // Shape indexes are recomputed from a fresh Shapes collection for each
                        // run, since grouping the previous run changed the slide's indexes.
                        Ppt.Shapes pptShapes = pptSlide.Shapes;
                        List<int> actualIndextiesToGroup = GetActualShapeIndicies(pptShapes, group);
                        // A run that yields fewer than two top-level indexes is not grouped, and
                        // its first ID is added to the result instead.
                        if (actualIndextiesToGroup.Count > 1)
                        {
                            Ppt.ShapeRange pptShapeGroupRange = pptShapes.Range(actualIndextiesToGroup.ToArray());
                            Ppt.Shape pptShapeGroup = pptShapeGroupRange.Group();
                            Ppt.Tags tags = pptShapeGroup.Tags;
                            tags.Add(StringTable.ReadEncodedString(101298), StringTable.ReadEncodedString(101347));
                            int _ind = Marshal.FinalReleaseComObject(tags);
                            shapesToDelete.Add(pptShapeGroup.Id);

                            int _gp = Marshal.FinalReleaseComObject(pptShapeGroup);
                            int _gc = Marshal.FinalReleaseComObject(pptShapeGroupRange);
                        }
                        else
                        {
                            shapesToDelete.Add(group[0]);
                        }
                        int _sh = Marshal.ReleaseComObject(pptShapes);
                    }
                }
                else if (shapesInZIndex.Count == 1)
                {
                    // A single candidate is returned ungrouped.
                    shapesToDelete.Add(shapesInZIndex[0].Key);
                }
                if (shapesToDelete.Count > 0)
                {
                    Ppt.Shapes presentationAllShapesGroup = pptSlide.Shapes;
                    Ppt.Shapes presentationAllShapes = presentationAllShapesGroup;
                    // The result is rebuilt from the slide's top-level shapes. IDs of shapes now
                    // inside a new group are not found there, so only the group's ID represents
                    // them.
                    retRange = presentationAllShapes.Range(GetActualShapeIndicies(presentationAllShapes, shapesToDelete).ToArray());
                    int _b = Marshal.ReleaseComObject(presentationAllShapesGroup);
                }
            }
            catch
            {

            }
            return retRange;
        }

        /// <summary>
        /// Maps shape IDs to 1-based indexes in pptShapes, in collection order rather than list
        /// order, scanning until as many matches as list entries are found. IDs not present are
        /// left out. Example: shapes with IDs 4, 9, 2 and the list [2, 4] give [1, 3].
        /// </summary>
        private static List<int> GetActualShapeIndicies(Ppt.Shapes pptShapes, List<int> actualShapeIndicies)
        {
            List<int> conseqShapes = new List<int>();

            int shapeCount = pptShapes.Count;
            // deletedCount counts list entries, so a repeated ID in the list keeps the scan going
            // to the end of the collection.
            for (int shapeIndex = 1, deletedCount = actualShapeIndicies.Count; shapeIndex <= shapeCount && deletedCount > 0; shapeIndex++)
            {
                Ppt.Shape pptShape = pptShapes[shapeIndex];
                int shapesPresentationMapShape = pptShape.Id;
                int _c = Marshal.FinalReleaseComObject(pptShape);
                pptShape = null;
                if (actualShapeIndicies.FindIndex(shapeId => shapeId == shapesPresentationMapShape) != -1)
                {
                    deletedCount--;
                    conseqShapes.Add(shapeIndex);
                }
            }
            return conseqShapes;
        }

        /// <summary>
        /// Turns a requested page range into 1-based slide indexes: a start below 1 becomes 1, and
        /// an end below 1 means the last slide. Example: on 12 slides, (0, 0) gives 1 to 12 and (3,
        /// -1) gives 3 to 12. An end above the slide count is passed through unchanged.
        /// </summary>
        internal static void GetSlideBounds(Ppt.Presentation presentation, int pageStart, int pageEnd, out int startingIdx, out int endingIdx)
        {
            Ppt.Slides pptSlides = presentation.Slides;
            startingIdx = pageStart < 1 ? 1 : pageStart;
            endingIdx = pageEnd >= 1 ? pageEnd : pptSlides.Count;
            int _c = Marshal.ReleaseComObject(pptSlides);
        }
    }
}

#pragma warning restore 1591
