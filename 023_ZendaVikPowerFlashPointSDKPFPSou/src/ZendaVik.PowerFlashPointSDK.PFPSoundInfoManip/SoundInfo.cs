/*
 * Holds one sound's settings read from a published slide: source file, script object name, slide,
 * source shape, playback rules and sequence positions.
 */
namespace ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip
{
    public class SoundInfo
    {
        public int soundIndex;
        public string soundFilename;
        public string soundObjectNameForACScript; 
        public int slideIndex;
        public int stopAfterSlide;
        public int repeatCount;
        public int volume;
        public int mainSequanceIndex;
        public int interactiveSequanceIndex;
        public string srcShapeID;

        /// <summary>
        /// -1 marks an unset stop slide or sequence position, and repeatCount starts at one play.
        /// </summary>
        public SoundInfo()
        { 
            stopAfterSlide = -1;
            repeatCount = 1;
            mainSequanceIndex = -1;
            interactiveSequanceIndex = -1;
            volume = 0;
        }
    }
}
