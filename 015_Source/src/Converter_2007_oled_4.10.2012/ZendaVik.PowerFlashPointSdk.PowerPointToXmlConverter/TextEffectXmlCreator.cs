/*
 * Holds, as public fields with no logic of their own, the settings for one text effect: template
 * paths, per-item speed and delay arrays, movie size, sound name, repeat count and the shape it
 * applies to, plus three string constants used as identifiers.
 */
using System.Xml.XPath;
using ZendaVik.FlashLib;
using ZendaVik.PowerFlashPointSdk.Common;

namespace ZendaVik.PowerFlashPointSdk.PowerPointToXmlConverter
{
    class TextEffectXmlCreatorInfo
    {
       
        public string customAnimTemplatePath;
        public string[] customAnimTemplatePathArray;
        public float[] aSpeed;
        public float[] aDelay;
        public float[] aDelayBetweenBlocks;
        public float[] currentDelay;
        public bool isMultiCustomAnimation;
        public int iSeqCountWithPrevious;
        public bool bIsFirstAnimMovingType;
        public string charSpritesSavedFolder;
        public string delaySWFFile;
        public bool playParentMovieAfterAllCustomAnim;
        public string effectType;
        public bool letterByLetter;
        public int movieWidth;
        public int movieHeight;
        public string exportSoundName;
        /// <summary>
        /// Starts at 1, so an instance that never sets it still has a repeat count of one.
        /// </summary>
        public int repeatCount = 1;
        public float nSpeed;
        public int afterCustomAnim;
        public int paraIndex;
        public int delayBetweenLetters;
        public float delay;
        public ShapeInfo theShapeInfo;

        public const string effectTemplateID = "effectTemplateID";
        public const string delayTemplateID = "delayTemplateID";
        public const string wordSpritePrefix = "word";
    }
}
