/*
 * Defines the playback command names Play, Pause and Stop as string constants.
 */
namespace AnimationConversion
{
    internal class PlaybackCommands
    {
        public const string PlayCommand = "Play";
        public const string PauseCommand = "Pause";
        public const string StopCommand = "Stop";
    }
}
