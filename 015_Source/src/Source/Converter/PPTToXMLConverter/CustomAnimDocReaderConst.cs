/*
 * Defines the node names for the settings of a custom animation as string constants, covering
 * effect, direction, trigger, shape, speed, repeat, delay, text animation, sound, media, sequence
 * and motion path, so that every lookup uses the same spelling.
 */
namespace ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter
{
    class CustomAnimDocReaderConst
    {
        public const string NodeEffect = "Effect";
        public const string NodeDirection = "Direction";
        public const string NodeTriggerType = "TriggerType";
        public const string NodeShape = "Shape";
        public const string NodeSpeed = "Speed";
        public const string NodeRepeat = "Repeat";
        public const string NodeDelay = "Delay";
        public const string NodeEffectAppliedTo = "EffectAppliedTo";
        public const string NodeEffectName = "EffectName";
        public const string NodeEffectMainGroup = "EffectMainGroup";
        public const string NodeAnimateText = "AnimateText";
        public const string NodeParagraphIndex = "ParagraphIndex";
        public const string NodePauseAnimation = "PauseAnimation";
        public const string NodePublishedCASound = "PublishedCASound";
        public const string NodePublishedMedia = "PublishedMedia";
        public const string NodeDelayBetLetters = "DelayBetLetters";
        public const string NodeSequence = "Sequence";
        public const string NodeAfterAnimation = "AfterAnimation";
        public const string NodeMotionPathData = "MotionPathData";
        /// <summary>
        /// Unlike the other constants, this value is not the constant's name without its Node
        /// prefix, so any match on it uses the value exactly as written.
        /// </summary>
        public const string NodeAnimEffectTiming = "g_animEffectTimingFromPubHTM";
    }
}
