/*
 * Non is 0, so an unset DiagramSplitType reads as Non.
 */
namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    public enum DiagramSplitType
    {
        Non,
        ByElement
    }
}
