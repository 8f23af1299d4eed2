using System.Drawing;
using System.Drawing.Text;
using System.IO;
using ZendaVik.TelneRex;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    /// <summary>
    /// Reads the presentation's embedded fonts (through FontExtractor) and loads their files for measuring text.
    /// </summary>
    class FontLoader
    {
        public static Fonts ReadFontsFromXml(string presentationFolderPath)
        {
            return FontExtractor.GetFontInfo2007(presentationFolderPath);
        }

        public static Fonts ReadFontsFromTextFile(string publishedFolderPath)
        {
            return FontExtractor.GetFontInfo2003(publishedFolderPath);
        }

        // Loads the file of the embedded font of that name and decoration; null if there is none.
        public static ZendaVik.TelneRex.Font LoadFont(Fonts fonts, string fontName, Decoration decoration)
        {
            ZendaVik.TelneRex.Font font = fonts[fontName, decoration, true];
            if (font == null || font.FontFamilyObject != null || !File.Exists(font.FilePath))
            {
                return font;
            }
            PrivateFontCollection collection = new PrivateFontCollection();
            collection.AddFontFile(font.FilePath);
            if (collection.Families.Length > 0)
            {
                font.FontFamilyObject = collection.Families[0];
            }
            return font;
        }

        public static FontFamily GetFontFamily(ZendaVik.TelneRex.Font font)
        {
            return font == null ? null : font.FontFamilyObject as FontFamily;
        }
    }
}
