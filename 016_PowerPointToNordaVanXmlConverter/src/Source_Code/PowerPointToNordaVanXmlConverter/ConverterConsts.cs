/*
 * Holds two string constants, a slide name prefix and a timing tag, that the converter shares.
 */
namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    class ConverterConsts
    {
        public const string SlideXmlNamePrefix = "Slide";

        public const string RehearseTimeTag = "TIMING";
    }
}
