/*
 * Fills in an Effect from a PowerPoint animation sequence. GetAnimType picks the category from the
 * sequence's main group and effect name. SetAdditionalCustomAnimationInfoToeffect then reads
 * timing, after-effect, text-unit and target settings from the slide's main sequence through
 * PowerPoint interop, and attaches video or audio settings for media types. For motion paths it
 * rebuilds MotionPathData through MotionPathHandler.GetSolvanexMotionPathData. That method reads
 * effect.AnimType, Speed, Name and Shape, so they must be set before the call.
 */
using System;
using System.Globalization;
using ATL_PPTAutomation;
using ZendaVik.TelneRex;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip2007;
using File = System.IO.File;
using Effect = ZendaVik.TelneRex.Effect;
using EffectInformation = Microsoft.Office.Interop.PowerPoint.EffectInformation;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    class CustomAnimationHandler
    {
        /// <summary>
        /// Motion path wins whenever the group name equals "motionpath" ignoring case, or whenever
        /// any path data exists, whatever the group. The other groups and effect names are matched
        /// case-sensitively. An unknown group, or an unknown media effect name such as "Resume"
        /// under "Video", leaves the Entrance default.
        /// </summary>
        internal static AnimType GetAnimType(Sequence sequence)
        {
            AnimType animType = AnimType.Entrance;
            if (sequence.EffectMainGroup.ToLower() == AnimType.MotionPath.ToString().ToLower() || !string.IsNullOrEmpty(sequence.MotionPathData))
            {
                animType = AnimType.MotionPath;
            }
            else
            {
                switch (sequence.EffectMainGroup)
                {
                    case "Entrance":
                        animType = AnimType.Entrance;
                        break;
                    case "Exit":
                        animType = AnimType.Exit;
                        break;
                    case "Emphasis":
                        animType = AnimType.Emphasis;
                        break;
                    case "Video":
                        switch (sequence.EffectName)
                        {
                            case "Play":
                                animType = AnimType.VideoPlay;
                                break;
                            case "Pause":
                                animType = AnimType.VideoPause;
                                break;
                            case "Stop":
                                animType = AnimType.VideoStop;
                                break;
                        }
                        break;
                    case "Audio":
                        switch (sequence.EffectName)
                        {
                            case "Play":
                                animType = AnimType.AudioPlay;
                                break;
                            case "Pause":
                                animType = AnimType.AudioPause;
                                break;
                            case "Stop":
                                animType = AnimType.AudioStop;
                                break;
                        }
                        break;
                }
            }

            return animType;
        }

        internal static void SetAdditionalCustomAnimationInfoToeffect(Microsoft.Office.Interop.PowerPoint.Presentation presentation, Sequence sequence, Effect effect,
            short slideIndex, short sequenceIndex)
        {
            // Both indices go into PowerPoint interop collections, which count from 1, and must
            // point at the same effect that the sequence describes.
            var animationSequence = presentation.Slides[slideIndex].TimeLine.MainSequence[sequenceIndex];
            var timing = animationSequence.Timing;
            effect.SmoothStart = (timing.SmoothStart == MsoTriState.msoTrue);
            effect.SmoothEnd = (timing.SmoothEnd == MsoTriState.msoTrue);
            effect.RewindAtEnd = (timing.RewindAtEnd == MsoTriState.msoTrue);
            effect.AutoReverse = (timing.AutoReverse == MsoTriState.msoTrue);
            effect.RepeatCount = timing.RepeatCount;
            // Doubles Speed so it covers both the forward and the reverse pass. A second call on
            // the same effect would double it again.
            effect.Speed = effect.AutoReverse ? effect.Speed * 2 : effect.Speed;

            var effectInformation = animationSequence.EffectInformation;
            // After-effects other than the four listed leave AfterAnimation as it was.
            switch (effectInformation.AfterEffect)
            {
                case MsoAnimAfterEffect.msoAnimAfterEffectNone:
                    effect.AfterAnimation = AfterAnimation.None;
                    break;
                case MsoAnimAfterEffect.msoAnimAfterEffectHide:
                    effect.AfterAnimation = AfterAnimation.Hide;
                    break;
                case MsoAnimAfterEffect.msoAnimAfterEffectHideOnNextClick:
                    effect.AfterAnimation = AfterAnimation.HideOnNextMouseClick;
                    break;
                case MsoAnimAfterEffect.msoAnimAfterEffectDim:
                    effect.AfterAnimation = AfterAnimation.Dim;
                    // The dim colour is stored as the RGB integer written in invariant-culture
                    // digits.
                    effect.AfterAnimColor = animationSequence.EffectInformation.Dim.RGB.ToString(CultureInfo.InvariantCulture);
                    break;
            }

            effect.TextAnimation = effectInformation.TextUnitEffect;
            switch (sequence.EffectAppliedTo)
            {
                case "Text":
                    // A paragraph index narrows a text target to one paragraph. Int32.Parse throws
                    // if the index is not numeric.
                    if (sequence.ParagraphIndex != null)
                    {
                        effect.EffectAppliedTo = EffectAppliedTo.Paragraph;
                        effect.ParagarphIndex = Int32.Parse(sequence.ParagraphIndex);
                    }
                    else
                    {
                        effect.EffectAppliedTo = EffectAppliedTo.Text;
                    }
                    break;
                case "Shape":
                    if (effect.Shape.TextFrame.TextRange.Paragraphs.Count < 1)
                    {
                        effect.EffectAppliedTo = EffectAppliedTo.Shape;  // image, video, audio shape.
                    }
                    // Without a group id the whole shape is the target. With a group id, a
                    // non-animated background means text only. Otherwise the by-level build
                    // setting decides: no levels gives the whole shape, and all other levels give
                    // Shape.
                    if (sequence.GrpId == null)
                    {
                        effect.EffectAppliedTo = EffectAppliedTo.WholeShape;
                    }
                    else
                    {
                        if(effectInformation.AnimateBackground == MsoTriState.msoFalse)
                        {
                            effect.EffectAppliedTo = EffectAppliedTo.Text;
                        }
                        else 
                        if (effectInformation.BuildByLevelEffect == MsoAnimateByLevel.msoAnimateTextByAllLevels)
                        {
                            effect.EffectAppliedTo = EffectAppliedTo.Shape;
                        }
                        else if (effectInformation.BuildByLevelEffect == MsoAnimateByLevel.msoAnimateLevelNone)
                        {
                            effect.EffectAppliedTo = EffectAppliedTo.WholeShape;
                        }

                        else 
                        {
                            effect.EffectAppliedTo = EffectAppliedTo.Shape;
                        }
                    }
                    break;
            }

            switch (effect.AnimType)
            {
                case AnimType.VideoPlay:
                case AnimType.VideoPause:
                case AnimType.VideoStop:
                    var playSettings = effectInformation.PlaySettings;

                    // Media settings come from the interop PlaySettings. The file is the
                    // sequence's published media path.
                    VideoEffect videoEffect = new VideoEffect
                                                  {
                                                      HideWhileNotPlaying =
                                                          playSettings.HideWhileNotPlaying == MsoTriState.msoTrue,
                                                      File = sequence.PublishedMedia,
                                                      StopPlayingAfterSlide = playSettings.StopAfterSlides
                                                  };

                    effect.MediaEffect = videoEffect;
                    break;

                case AnimType.AudioPlay:
                case AnimType.AudioPause:
                case AnimType.AudioStop:
                    AudioEffect audioEffect = new AudioEffect() { File = sequence.PublishedMedia };
                    effect.MediaEffect = audioEffect;
                    break;
            }

            // we wont process anymore PFP animations other than motion path, so return here.
            if(effect.AnimType != AnimType.MotionPath)
            {
                return;
            }

            float slideWidth = presentation.PageSetup.SlideWidth;
            float slideHeight = presentation.PageSetup.SlideHeight;

            // The raw path is stored first because GetSolvanexMotionPathData reads
            // effect.MotionPathData. The converted string then replaces it.
            effect.MotionPathData = sequence.MotionPathData;
            effect.MotionPathData = MotionPathHandler.GetSolvanexMotionPathData(effect, slideWidth, slideHeight);

            // True only when the converted path is non-empty and the sequence carries a non-empty
            // Rpd value.
            effect.ReversePathDirection = (!string.IsNullOrEmpty(effect.MotionPathData) &&
                !string.IsNullOrEmpty(sequence.Rpd))?  true:false;
        }
    }
}
