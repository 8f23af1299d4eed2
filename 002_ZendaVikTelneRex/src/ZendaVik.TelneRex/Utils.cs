using System.Drawing;

namespace ZendaVik.TelneRex
{
    internal static class Utils
    {
        /* PowerPoint colour (0x00BBGGRR) as an HTML hex colour */
        internal static string GetHexFromColor(int color)
        {
            Color c = ColorTranslator.FromOle(color);
            return string.Format("#{0:X2}{1:X2}{2:X2}", c.R, c.G, c.B);
        }
    }
}
