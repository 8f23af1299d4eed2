
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace ZendaVik.TelneRex
{
    /// <summary>
    /// File extension string holder
    /// </summary>
    class FileExtension
    {
        /// <summary>
        /// xml extension string
        /// </summary>
        public const string Xml = ".XML";
    }

    /// <summary>
    /// Helps to manage the list of effects used in a deck
    /// </summary>
    class EffectHandler
    {
        internal static float GetSolvanexDurationFromEffect(Effect effect)
        {
            float duration = 0;
            switch (effect.EffectAppliedTo)
            {
                case EffectAppliedTo.Shape:
                    /* Duration of an effect is fixed for the object it is applied to
                     in case of shape, duration is as it is */
                    duration = effect.Speed;
                    break;

                case EffectAppliedTo.Paragraph:
                    // Get the animation type of the paragraph
                    switch (effect.TextAnimation)
                    {
                        case TextAnimation.AllAtOnce:
                            {
                                // In this case, the duration is as it is
                                duration = effect.Speed;
                            }
                            break;
                        case TextAnimation.ByLetter:
                            {
                                if (effect.Shape.TextFrame.TextRange.Paragraphs.Count > 0)
                                {
                                    // Get the paragraph the effect is applied to
                                    int paragraphIndex = effect.ParagarphIndex - 1;
                                    Paragraph paragraph = effect.Shape.TextFrame.TextRange.Paragraphs[paragraphIndex];
                                    // Get how many number of letters forming the paragraph to calculate the duration
                                    int numberOfLetters = paragraph.Characters.Length;
                                    if (numberOfLetters > 0)
                                    {
                                        duration = (numberOfLetters * effect.DelayBetWeenLettersOrWords) + effect.Speed;
                                    }
                                    else
                                    {
                                        duration = effect.Speed;
                                    }
                                }
                                else
                                {
                                    duration = effect.Speed;
                                }
                            }
                            break;
                        case TextAnimation.ByWord:
                            {
                                if (effect.Shape.TextFrame.TextRange.Paragraphs.Count > 0)
                                {
                                    // Get the paragraph the effect is applied to
                                    int paragraphIndex = effect.ParagarphIndex - 1;
                                    Paragraph paragraph = effect.Shape.TextFrame.TextRange.Paragraphs[paragraphIndex];
                                    // Get how many number of words forming the paragraph to calculate the duration
                                    int numberOfWords = paragraph.Words.Count;
                                    if (numberOfWords > 0)
                                    {
                                        duration = (numberOfWords * effect.DelayBetWeenLettersOrWords) + effect.Speed;
                                    }
                                    else
                                    {
                                        duration = effect.Speed;
                                    }
                                }
                                else
                                {
                                    duration = effect.Speed;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    break;

                case EffectAppliedTo.WholeText:
                    // Get the shape from the effect and get the animation type
                    switch (effect.TextAnimation)
                    {
                        case TextAnimation.AllAtOnce:
                            {
                                // In this case, the duration is as it is
                                duration = effect.Speed;
                            }
                            break;
                        case TextAnimation.ByLetter:
                            {
                                // Get how many number of letters forming the entire text to calculate the duration
                                int numberOfLetters = effect.Shape.TextFrame.TextRange.Characters.Length;
                                // the duration of the shape animations = number of letters * dely (between letter) + effect speed(time for finish the single text animation)
                                if (numberOfLetters > 0)
                                {
                                    duration = (numberOfLetters * effect.DelayBetWeenLettersOrWords) + effect.Speed;
                                }
                                else
                                {
                                    duration = effect.Speed;
                                }
                            }
                            break;
                        case TextAnimation.ByWord:
                            {
                                // Get how many number of words forming the entire text to calculate the duration
                                int numberOfWords = effect.Shape.TextFrame.TextRange.Words.Count;
                                // the duration of the shape animations = number of words * dely (between words) + effect speed(time for finish the single text animation)
                                if (numberOfWords > 0)
                                {
                                    duration = (numberOfWords * effect.DelayBetWeenLettersOrWords) + effect.Speed;
                                }
                                else
                                {
                                    duration = effect.Speed;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case EffectAppliedTo.ShapeAndWholeText:
                    // Get the shape from the effect and get the animation type
                    switch (effect.TextAnimation)
                    {
                        case TextAnimation.AllAtOnce:
                            {
                                // In this case, the duration = effect duration
                                duration = effect.Speed;
                            }
                            break;
                        case TextAnimation.ByLetter:
                            {
                                // Get how many number of letters forming the entire text to calculate the duration
                                int numberOfLetters = effect.Shape.TextFrame.TextRange.Characters.Length;
                                /* the duration of the shape animations = 
                                number of letters * dely (between letter) 
                                effect speed(time for finish the single text animation) 
                                effect delay */
                                if (numberOfLetters > 0)
                                {
                                    duration = (numberOfLetters * effect.DelayBetWeenLettersOrWords) + effect.Speed + effect.Delay;
                                }
                                // Finally add the duration of the shape animation
                                duration += effect.Speed;
                            }
                            break;
                        case TextAnimation.ByWord:
                            {
                                // Get how many number of words forming the entire text to calculate the duration
                                int numberOfWords = effect.Shape.TextFrame.TextRange.Words.Count;
                                /* the duration of the shape animations = 
                                selected number of words * dely (between words) 
                                effect speed(time for finish the single text animation) 
                                effect delay */
                                if (numberOfWords > 0)
                                {
                                    duration = (numberOfWords * effect.DelayBetWeenLettersOrWords) + effect.Speed + effect.Delay;
                                }
                                // Finally add the duration of the shape animation
                                duration = duration + effect.Speed;
                            }
                            break;
                        default:
                            break;
                    }

                    break;
                default:
                    break;
            }

            if (effect.RepeatCount > 1)
            {
                duration = duration * effect.RepeatCount;
            }
            return duration;
        }
    }
}
