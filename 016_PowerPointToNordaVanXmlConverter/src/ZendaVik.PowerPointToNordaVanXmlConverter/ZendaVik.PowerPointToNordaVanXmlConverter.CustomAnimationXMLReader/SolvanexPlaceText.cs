/*
 * Default is 0, which is the value of an unset SolvanexPlaceText.
 */
namespace ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader
{
    public enum SolvanexPlaceText
    {
        Default,
        ByLetter,
        ByWord
    }
}
