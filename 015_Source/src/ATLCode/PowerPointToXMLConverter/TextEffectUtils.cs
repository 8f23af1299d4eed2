using ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter;
using ZendaVik.PowerFlashPointSDK.PFPGeneralFunctions;

namespace ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter
{
    internal class TextEffectXmlCreatorInfo
    {
        //================================
        // following are referenced by other objects
        public const string effectTemplateID = "effectTemplateID";
        public const string delayTemplateID = "delayTemplateID";
        public const string wordSpritePrefix = "word";
        //================================

        public string          customAnimTemplatePath  = null;
        public string[]        customAnimTemplatePathArray  = null;
        public int             repeatCount     = 1;
        public float[]         aSpeed          = null; 
        public float[]         aDelay          = null; 
        public float[]         aDelayBetweenBlocks = null; 
        public float[]         currentDelay    = null;
        public bool            isMultiCustomAnimation = false; // when no FFFC
        public int             iSeqCountWithPrevious  = 0; 
        public bool            bIsFirstAnimMovingType = false; // is moving type(fly, custom path, ...?)
        public string          charSpritesSavedFolder = null;  // save LBL movie clips if needed.
		public string		   delaySWFFile = null; // the delay swf file needed to load for Automation 
        public bool            playParentMovieAfterAllCustomAnim = false; 
        public string          effectType      = null;
        public bool            letterByLetter  = false;
        public int             movieWidth;
        public int             movieHeight;
        public string          exportSoundName;
        public float           nSpeed;
        public int             afterCustomAnim = 0;
        public int             paraIndex       = 0;  // start from 0.
        public int             delayBetweenLetters = 0;
        public float           delay = 0; // this is the delay before this animation starts on the slide

        public ShapeInfo theShapeInfo;
    }
}
