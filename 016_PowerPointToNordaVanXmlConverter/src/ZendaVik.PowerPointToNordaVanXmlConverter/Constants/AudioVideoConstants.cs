/*
 * Defines string names for three animation effect categories and two media kinds as compile-time
 * constants.
 */
namespace AnimationConversion
{
    internal class EffectAndMediaNames
    {
        public const string EntranceEffect = "Entrance";
        public const string EmphasisEffect = "Emphasis";
        public const string ExitEffect = "Exit";
        public const string VideoMedia = "Video";
        public const string AudioMedia = "Audio";
    }
}
