/*
 * Works out how long one animation effect in a sequence lasts, as a float in the same units as the
 * effect's Speed. It reads the effect at the given index and branches on what the effect is
 * applied to: a shape (with special rules for video and player media), a chosen paragraph, the
 * whole text, or the shape together with its whole text. Effects that animate text by letter or by
 * word add a per-unit delay to Speed, and a repeat count above 1 multiplies the result at the end.
 * The following effect in the sequence is read only for media effects when the sequence does not
 * auto-advance.
 */
using System;
using ZendaVik.TelneRex;

namespace A
{
    class EffectDurationCalculator
    {
        /// <summary>
        /// Index must be valid for Sequence. Index + 1 is read only after checking that the effect
        /// is not the last one. An EffectAppliedTo value with no case here leaves duration at 0,
        /// and the repeat step cannot raise a 0.
        /// </summary>
        internal static float CalculateEffectDuration(Sequence Sequence, int Index)
        {
            Effect effect = Sequence[Index];
            float duration = 0;
            switch (effect.EffectAppliedTo)
            {
                case EffectAppliedTo.Shape:
                    // Only VideoPlay and ViewPlayer follow the media rules below; every other
                    // shape animation just uses Speed.
                    if ((effect.AnimType == AnimType.VideoPlay)
                          || (effect.AnimType == AnimType.ViewPlayer))
                    {
                        // Without auto-advance, a media effect counts as 0 in two cases: when the
                        // next effect does not start AfterPreviouss, or when it is the last effect
                        // and does not stop OnClick. Otherwise it counts as Speed. For example, a
                        // last effect with Speed 2 that stops OnClick gives b false and a duration
                        // of 2.
                        if (!Sequence.AutoAdvance)
                        {
                            bool b = false;
                            if (Sequence.Count != Index + 1)
                            {
                                if (Sequence[Index + 1].Start != StartType.AfterPreviouss)
                                {
                                    b = true;
                                }
                                else
                                {
                                    b = false;
                                }
                            }
                            else
                            {
                                if (effect.MediaEffect.StopPlaying != StopPlaying.OnClick)
                                {
                                    b = true;
                                }
                                else
                                {
                                    b = false;
                                }
                            }
                            duration = (b == true) ? 0 : effect.Speed;
                        }
                        else//sec adv == true
                        {
                            // With auto-advance, only the AfterNthSlide stop rule sets the
                            // duration to zero.
                            duration = (effect.MediaEffect.StopPlaying == StopPlaying.AfterNthSlide) ? 0 : effect.Speed;
                        }
                    }
                    else //no media effectType
                    {
                        duration = effect.Speed;
                    }
                    break;
                case EffectAppliedTo.Paragraph:
                    // If no text animation is chosen, a paragraph effect falls to default and
                    // keeps a duration of 0.
                    switch (effect.TextAnimation)
                    {
                        case TextAnimation.AllAtOnce:
                            duration = effect.Speed;
                            break;
                        // ParagarphIndex is 1-based. A value of 0 or below, or one larger than the
                        // paragraph count, falls back to plain Speed.
                        case TextAnimation.ByLetter:
                            {
                                //get the Paragraph
                                //if (-1) then use speed for all paragraphs
                                // otherwise calculate the paragraph number of letters times the delay between the letters
                                // make sure the index entered is within the range of the paragraphs
                                if (effect.Shape.TextFrame.TextRange.Paragraphs.Count >= effect.ParagarphIndex)
                                {
                                    if (effect.ParagarphIndex > 0)
                                    {
                                        int nParagraphIndex = effect.ParagarphIndex - 1;		// index is 0-based
                                        // whereas paragraph is 1 based.  (ParagraphIndex+1)
                                        int nLetterCount = effect.Shape.TextFrame.TextRange.Paragraphs[nParagraphIndex].Characters.Length;
                                        if (nLetterCount > 0)
                                        {
                                            // For example, paragraph 2 with 40 characters, a delay
                                            // of 0.05 and Speed 0.5 gives 40 * 0.05 + 0.5 = 2.5.
                                            duration = (nLetterCount * (effect.DelayBetWeenLettersOrWords)) + effect.Speed;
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
                                else
                                {
                                    duration = effect.Speed;
                                }
                            }
                            break;
                        case TextAnimation.ByWord:
                            {
                                //get the Paragraph
                                //if (-1) then use speed for all paragraphs
                                // otherwise calculate the paragraph number of words times the delay between the words
                                // make sure the index entered is within the range of the paragraphs
                                if (effect.Shape.TextFrame.TextRange.Paragraphs.Count >= effect.ParagarphIndex)
                                {
                                    if (effect.ParagarphIndex > 0)
                                    {
                                        int nParagraphIndex = effect.ParagarphIndex - 1;		// index is 0-based
                                        // whereas paragraph is 1 based.  (ParagraphIndex+1)
                                        int nWordCount = effect.Shape.TextFrame.TextRange.Paragraphs[nParagraphIndex].Words.Count;
                                        if (nWordCount > 0)
                                        {
                                            duration = (nWordCount * (effect.DelayBetWeenLettersOrWords)) + effect.Speed;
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
                                else
                                {
                                    duration = effect.Speed;
                                }
                            }
                            break;
                        default:
                            //'NA' i.e. none selected
                            break;
                    }
                    break;
                case EffectAppliedTo.WholeText:
                    switch (effect.TextAnimation)
                    {
                        case TextAnimation.AllAtOnce:
                            duration = effect.Speed;
                            break;
                        case TextAnimation.ByLetter:
                            {
                                // Whole-text effects use the full text range and have no paragraph
                                // index check.
                                int nLetterCount = effect.Shape.TextFrame.TextRange.Characters.Length;
                                if (nLetterCount > 0)
                                {
                                    duration = (nLetterCount * (effect.DelayBetWeenLettersOrWords)) + effect.Speed;
                                }
                                else
                                {
                                    duration = effect.Speed;
                                }
                            }
                            break;
                        case TextAnimation.ByWord:
                            {
                                int nWordCount = effect.Shape.TextFrame.TextRange.Words.Count;
                                if (nWordCount > 0)
                                {
                                    duration = (nWordCount * (effect.DelayBetWeenLettersOrWords)) + effect.Speed;
                                }
                                else
                                {
                                    duration = effect.Speed;
                                }
                            }
                            break;
                        default:
                            //'NA' i.e. none selected
                            break;
                    }
                    break;
                case EffectAppliedTo.ShapeAndWholeText:
                    switch (effect.TextAnimation)
                    {
                        case TextAnimation.AllAtOnce:
                            duration = effect.Speed;
                            break;
                        case TextAnimation.ByLetter:
                            {
                                int nLetterCount = effect.Shape.TextFrame.TextRange.Characters.Length;
                                // Speed is counted twice here: once inside the formula along with
                                // Delay, and again by the += below, which also runs when the
                                // condition fails. For example, 10 letters, a delay of 0.1, Speed
                                // 1 and Delay 0.5 give 1 + 1 + 0.5 = 2.5, then 3.5. With a delay
                                // of 0 the result is just 1.
                                if ((nLetterCount > 0) && (effect.DelayBetWeenLettersOrWords > 0))
                                {
                                    duration = (nLetterCount * (effect.DelayBetWeenLettersOrWords))
                                        + effect.Speed + effect.Delay;
                                }
                                duration += effect.Speed;
                            }
                            break;
                        case TextAnimation.ByWord:
                            {
                                // Unlike the letter case, this branch does not require a positive
                                // delay. With zero words, only the final += Speed applies.
                                int nWordCount = effect.Shape.TextFrame.TextRange.Words.Count;
                                if (nWordCount > 0)
                                {
                                    duration = (nWordCount * (effect.DelayBetWeenLettersOrWords)) + effect.Speed + effect.Delay;
                                }
                                duration += effect.Speed;
                            }
                            break;
                        default:
                            //'NA' i.e. none selected
                            break;
                    }
                    break;
            }

            // A repeat count of 0 or 1 leaves the duration unchanged. For example, 3 repeats of
            // 2.5 give 7.5.
            if (effect.RepeatCount > 1)
            {
                duration *= effect.RepeatCount;
            }
            return duration;
        }

    }
}
