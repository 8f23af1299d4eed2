/*
 * Plain data holder for one sound's settings: file, script object name, slide, stop slide, repeat
 * count, volume, sequence index and source shape, with constructor defaults of -1, 1 and 0.
 */
namespace ZendaVik.Utils.SoundInfoManip2007
{
    public class SoundInfo2007
    {
        public int soundIndex;
        public string soundFilename;
        public string soundObjectNameForACScript;
        public int slideIndex;
        public int stopAfterSlide;
        public int repeatCount;
        public int volume;
        public int mainSequanceIndex;
        public string srcShapeID;

        public SoundInfo2007()
        {
            stopAfterSlide = -1;
            repeatCount = 1;
            mainSequanceIndex = -1;
            volume = 0;
        }
    }
}
