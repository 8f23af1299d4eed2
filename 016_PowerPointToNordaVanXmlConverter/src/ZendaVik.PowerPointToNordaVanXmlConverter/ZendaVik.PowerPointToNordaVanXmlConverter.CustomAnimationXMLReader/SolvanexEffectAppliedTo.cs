/*
 * Shape is 0, so an unset value reads as Shape.
 */
namespace ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader
{
    public enum SolvanexEffectAppliedTo
    {
        Shape,
        Text
    }
}
