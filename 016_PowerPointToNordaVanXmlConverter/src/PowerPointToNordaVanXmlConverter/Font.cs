/*
 * Measures a font in pixels: ascent, descent, line spacing and baseline, for a given name, size
 * and style. If the system cannot create the family by name, the constructor tries an embedded
 * font from XmlConverter.Fonts, then the substitution list, then a default family chosen by
 * PowerPointHandler.PowerPointVersion. It scales each design-unit metric by size over em height.
 * Any exception in this process sets all four pixel metrics to zero, while Size and Style keep the
 * values passed in.
 */
using System;
using System.Drawing;
using ZendaVik.TelneRex;
using ZendaVik.PowerPointToNordaVanXmlConverter;

namespace AnimationConversion
{
    class FontMetrics
    {
        public FontMetrics(string fontName, float fontSize, FontStyle fontStyle = FontStyle.Regular, float dpi = 72)
        {
            Size = fontSize;
            Style = fontStyle;
            try {
              FontFamily ff = null;
              try {
                ff = new FontFamily(fontName);
              } catch (Exception e) {
                // The fallback chain runs only when the system lookup throws, so an installed font
                // always wins over an embedded or substitute one.
                ff = FindEmbeddedFontFamily(fontName, fontStyle, XmlConverter.Fonts);
                if (ff == null)
                {
                    ff = FindSubstituteFontFamily(fontName, XmlConverter.FontSubstitutions);
                    if (ff == null) {
                      // When neither the embedded fonts nor the substitution list give a family,
                      // the default depends on the version number: at least 12 gives Verdana,
                      // otherwise Arial.
                      ff = PowerPointHandler.PowerPointVersion >= 12 ? new FontFamily("Verdana") : new FontFamily("Arial");
                    }
                }
              }
              System.Drawing.Font font = new System.Drawing.Font(ff, fontSize, fontStyle);
              int cellAscent = ff.GetCellAscent(fontStyle);
              int cellDescent = ff.GetCellDescent(fontStyle);
              int lineSpacing = ff.GetLineSpacing(fontStyle);
              int emHeight = ff.GetEmHeight(fontStyle);
              // Each metric is its share of the em height times the size. For example, ascent 1500
              // with em height 2000 at size 10 gives 7.5. A zero em height makes the ascent 0
              // instead of dividing by zero.
              float ratio = emHeight != 0 ? cellAscent / (float)emHeight : 0;
              AscentPixels = ratio * fontSize;
              ratio = cellDescent / (float)emHeight;
              DescentPixels = ratio * fontSize;
              ratio = lineSpacing / (float)emHeight;
              LineSpacingPixels = ratio * fontSize;
              // GetHeight gives the line height at the given dpi, and the ascent's share of the
              // line spacing gives the baseline offset from the top of the line.
              BaseLinePixels = font.GetHeight(dpi) * cellAscent / lineSpacing;
            } catch (Exception e) {
              AscentPixels = DescentPixels = LineSpacingPixels = BaseLinePixels = 0;
            }
        }

        /// <summary>
        /// The first entry whose key equals the name exactly (ordinal, case-sensitive) is used, so
        /// later duplicate keys are ignored. Its comma-separated candidates are tried in order, and
        /// the first one that can be constructed is returned. Candidates are not trimmed, so a
        /// space after a comma stays part of the next name.
        /// </summary>
        private FontFamily FindSubstituteFontFamily(string fontName, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> substitutions)
        {
            if (substitutions == null) return null;
            int index = substitutions.FindIndex(entry => entry.Key == fontName);
            if (index != -1)
            {
                System.Collections.Generic.KeyValuePair<string, string> substitution = substitutions[index];
                foreach (string candidate in substitution.Value.Split(',')) {
                    try {
                      return new FontFamily(candidate);
                    } catch { }
                }
            }
            return null;
        }

        /// <summary>
        /// Looks the font up among the already-known fonts first and loads it from the given
        /// collection only if that returns null. Returns null only when the collection is null.
        /// </summary>
        private FontFamily FindEmbeddedFontFamily(string fontName, FontStyle fontStyle, Fonts fonts)
        {
            if (fonts != null)
            {
                Decoration decoration = 0;
                // Only style values up to Bold|Italic are mapped. A style that includes Underline
                // or Strikeout is looked up with no decoration.
                if ((int)fontStyle <= (int)(FontStyle.Bold | FontStyle.Italic))
                    decoration = (Decoration)fontStyle;
                ZendaVik.TelneRex.Font embeddedFont = 
                    XmlConverter.Fonts.GetFontBy(fontName, decoration, false, true) ?? 
                        FontLoader.LoadFont(fonts, fontName, decoration);
                FontFamily family = FontLoader.GetFontFamily(embeddedFont);
                return family;
            }
            return null;
        }

        private float baseLinePixels;
        public float BaseLinePixels
        {
            get { return baseLinePixels; }
            private set { baseLinePixels = value; }
        }

        private float ascentPixels;
        public float AscentPixels
        {
            get { return ascentPixels; }
            private set { ascentPixels = value; }
        }

        private float descentPixels;
        public float DescentPixels
        {
            get { return descentPixels; }
            private set { descentPixels = value; }
        }
        
        private float lineSpacingPixels;
        public float LineSpacingPixels
        {
            get { return lineSpacingPixels; }
            private set { lineSpacingPixels = value; }
        }

        private float size;
        public float Size
        {
            get { return size; }
            private set { size = value; }
        }

        private FontStyle style;
        public FontStyle Style
        {
            get { return style; }
            private set { style = value; }
        }
    }
}
