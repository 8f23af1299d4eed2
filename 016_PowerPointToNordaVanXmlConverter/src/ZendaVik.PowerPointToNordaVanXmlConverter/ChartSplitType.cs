/*
 * Six values, numbered 0 to 5 in order; Non is the zero default.
 */
namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    public enum ChartSplitType
    {
        Non,
        Bg,
        BySeries,
        ByCategory,
        ByElementInSeries,
        ByElementInCategory
    }
}
