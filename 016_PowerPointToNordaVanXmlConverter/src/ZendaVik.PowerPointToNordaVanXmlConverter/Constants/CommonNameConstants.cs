/*
 * Defines the element type names Shape and Text as string constants.
 */
namespace AnimationConversion
{
    internal class ElementTypeNames
    {
        public const string ShapeElement = "Shape";
        public const string TextElement = "Text";
    }
}
