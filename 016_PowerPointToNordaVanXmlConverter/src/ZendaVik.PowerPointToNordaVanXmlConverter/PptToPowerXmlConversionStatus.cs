/*
 * Success is 0, so an unassigned status reads as Success.
 */
namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    public enum PptToPowerXmlConversionStatus
    {
        Success,
        Failed,
        Cancelled
    }
}
