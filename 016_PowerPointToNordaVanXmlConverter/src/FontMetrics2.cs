/*
 * Turns a font family's design-unit metrics (cell ascent, cell descent and line spacing) into
 * pixel values for a given size by dividing each by the em height and scaling by the size. The
 * constructor fills all three properties in one pass, while the static helpers each compute a
 * single value. Every path resolves the family through GetFontFamily, which falls back to one of
 * two table-stored family names, chosen by PowerPointHandler.PowerPointVersion, when the requested
 * name can't be built. Any exception during measurement gives zero instead of propagating.
 */
namespace AnimationConversion
{
    using System;
    using System.Drawing;
    using ZendaVik.PowerPointToNordaVanXmlConverter;

    /// <summary>
    /// Font metrics in pixels for a font at a given size.
    /// </summary>
    internal class FontMetrics2
    {
        /// <summary>
        /// One style value shared by every metric query, so the constructor and the static helpers
        /// read the same numbers.
        /// </summary>
        private const FontStyle MetricsStyle = FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout;

        /// <summary>
        /// Leaves all three properties at 0, the same values a failed measurement produces.
        /// </summary>
        public FontMetrics2()
        {
        }

        public FontMetrics2(string fontName, int size)
        {
            try
            {
                FontFamily family = GetFontFamily(fontName);
                int ascent = family.GetCellAscent(MetricsStyle);
                int descent = family.GetCellDescent(MetricsStyle);
                int lineSpacing = family.GetLineSpacing(MetricsStyle);
                int emHeight = family.GetEmHeight(MetricsStyle);

                // The ratio is computed in float so integer division can't truncate it; for
                // example, ascent 1536 over em height 2048 at size 16 gives 0.75 × 16 = 12.
                AscentPixels = (emHeight != 0 ? (float)ascent / emHeight : 0f) * size;
                DecentPixels = (float)descent / emHeight * size;
                LineSpacingPixel = (float)lineSpacing / emHeight * size;
            }
            catch (Exception)
            {
                // Resets all three values, so a failure partway through never leaves a mix of
                // computed and zero values.
                AscentPixels = 0f;
                DecentPixels = 0f;
                LineSpacingPixel = 0f;
            }
        }

        /// <summary>
        /// Gets the ascent in pixels.
        /// </summary>
        public float AscentPixels { get; private set; }

        /// <summary>
        /// Gets the descent in pixels.
        /// </summary>
        public float DecentPixels { get; private set; }

        /// <summary>
        /// Gets the line spacing in pixels.
        /// </summary>
        public float LineSpacingPixel { get; private set; }

        /// <summary>
        /// Takes a float size, unlike the constructor, and resolves the family again on every call.
        /// </summary>
        public static float GetAscentPixels(string fontName, float size)
        {
            try
            {
                FontFamily family = GetFontFamily(fontName);
                int ascent = family.GetCellAscent(MetricsStyle);
                int emHeight = family.GetEmHeight(MetricsStyle);
                return (emHeight == 0 ? 0f : (float)ascent / emHeight) * size;
            }
            catch (Exception)
            {
                return 0f;
            }
        }

        public static float GetDescentPixels(string fontName, float size)
        {
            try
            {
                FontFamily family = GetFontFamily(fontName);
                int descent = family.GetCellDescent(MetricsStyle);
                int emHeight = family.GetEmHeight(MetricsStyle);
                return (float)descent / emHeight * size;
            }
            catch (Exception)
            {
                return 0f;
            }
        }

        public static float GetLineSpacingPixels(string fontName, int size)
        {
            try
            {
                FontFamily family = GetFontFamily(fontName);
                int lineSpacing = family.GetLineSpacing(MetricsStyle);
                int emHeight = family.GetEmHeight(MetricsStyle);
                return (float)lineSpacing / emHeight * size;
            }
            catch (Exception)
            {
                return 0f;
            }
        }

        /// <summary>
        /// A fallback family is built outside any try, so if that construction throws, the
        /// exception reaches the caller's own catch and becomes a zero result there.
        /// </summary>
        private static FontFamily GetFontFamily(string fontName)
        {
            try
            {
                return new FontFamily(fontName);
            }
            catch (Exception)
            {
                // The version threshold of 12 selects which of the two table strings is used as
                // the fallback family name.
                return PowerPointHandler.PowerPointVersion >= 12f
                    ? new FontFamily(StringTable.ReadEncodedString(194))
                    : new FontFamily(StringTable.ReadEncodedString(183));
            }
        }
    }
}
