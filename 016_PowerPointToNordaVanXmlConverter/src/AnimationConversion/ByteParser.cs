using Effect = ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader.Effect;

namespace AnimationConversion
{
    /// <summary>
    /// Tells which effects animate a shape's text by paragraph, word or letter, and so need its text apart from the shape.
    /// </summary>
    internal class ByteParser
    {
        internal static readonly ByteParser Instance = new ByteParser();

        internal bool IsSupportedEffect(Effect effect)
        {
            return effect.EffectAppliedTo == ElementTypeNames.TextElement
                || (!string.IsNullOrEmpty(effect.AnimateText) && effect.AnimateText != "0");
        }
    }
}
