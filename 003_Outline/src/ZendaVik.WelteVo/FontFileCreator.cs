using System.IO;

namespace ZendaVik.WelteVo
{
    /// <summary>Writes the font file that the page embeds under the name its CSS gives it.</summary>
    internal class FontFileCreator
    {
        public void Createfont(string sourcePath, string destinationPath, string fontName)
        {
            // The page's @font-face rule names the family, so the file goes over as it is.
            File.Copy(sourcePath, destinationPath, true);
        }
    }

    /// <summary>
    /// Character tables of the symbol fonts (Webdings, Wingdings 1-3): each code 0-255 of the font goes to
    /// the symbol area U+F000-U+F0FF, where these fonts keep their glyphs.
    /// </summary>
    internal class FontCharacterStructrue
    {
        public readonly int[] Webdings = SymbolArea(256);
        public readonly int[] Wingdings = SymbolArea(256);
        public readonly int[] Wingdings2 = SymbolArea(250);
        public readonly int[] Wingdings3 = SymbolArea(241);

        private static int[] SymbolArea(int count)
        {
            int[] table = new int[count];
            for (int i = 0; i < count; i++)
                table[i] = 0xF000 + i;
            return table;
        }
    }
}
