/*
 * Turns one animation effect, read from a custom-animation XML description and paired with the
 * matching live PowerPoint interop effect, into an effect object of the target model that is
 * attached to a shape on an already-built slide. CreateEffect is the entry point. It classifies
 * the effect with GetAnimType and copies delay, direction, speed, sound and paragraph data. It
 * then calls ApplyEffectTiming, which reads timing, after-animation, text-target and media
 * settings from the interop object, and afterwards it finishes audio stop rules, letter delays and
 * color settings. Along the way it changes the shape and paragraph objects shared on the slide,
 * and several of their fields keep the first value written, so the order in which one shape's
 * effects are converted decides what they end up holding. GetSecondColor resolves a second color
 * from the interop effect's parameters and releases the COM objects it touches.
 */
namespace AnimationConversion
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using ZendaVik.TelneRex;
    using ZendaVik.Utils.SoundInfoManip;
    using SoundInfo = ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip.SoundInfo;
    using ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip2007;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;
    using Effect = ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader.Effect;

    /// <summary>
    /// All members are static and act only on the objects passed in, apart from the fixed name
    /// table below.
    /// </summary>
    internal class EffectConverter
    {
        /// <summary>
        /// Three effect names read from the string table; CreateEffect checks the source effect
        /// name against them to decide whether a text-targeted color effect takes its target color
        /// from the formatted text of its paragraph instead of from the settings string.
        /// </summary>
        static string[] textColorEffectNames = new string[] { StringTable.ReadEncodedString(3144), StringTable.ReadEncodedString(3183), StringTable.ReadEncodedString(3224) };
        /// <summary>
        /// Starts from Entrance, so a main group that matches none of the table entries, or a media
        /// group whose effect name matches none of the three play, pause and stop entries, comes
        /// back as Entrance.
        /// </summary>
        internal static ZendaVik.TelneRex.AnimType GetAnimType(Effect sourceEffect)
        {
            AnimType result = AnimType.Entrance;
            // Motion path wins whenever the main group equals the lower-cased enum name
            // "motionpath", ignoring case, or whenever motion path data is present, whatever the
            // group says.
            if (sourceEffect.EffectMainGroup.ToLower() == AnimType.MotionPath.ToString().ToLower() || !string.IsNullOrEmpty(sourceEffect.MotionPathData))
            {
                result = AnimType.MotionPath;
            }
            else
            {
                string mainGroup = sourceEffect.EffectMainGroup;
                if (mainGroup == StringTable.ReadEncodedString(2994))
                {
                    result = AnimType.Entrance;
                }
                else if (mainGroup == StringTable.ReadEncodedString(3011))
                {
                    result = AnimType.Exit;
                }
                else if (mainGroup == StringTable.ReadEncodedString(3020))
                {
                    result = AnimType.Emphasis;
                }
                else if (mainGroup == StringTable.ReadEncodedString(3037))
                {
                    // Entries 3059, 3068 and 3079 are shared with the branch below, so one effect
                    // name gives play, pause or stop for both video and audio groups.
                    string effectName = sourceEffect.EffectName;
                    if (effectName == StringTable.ReadEncodedString(3059))
                    {
                        result = AnimType.VideoPlay;
                    }
                    else if (effectName == StringTable.ReadEncodedString(3068))
                    {
                        result = AnimType.VideoPause;
                    }
                    else if (effectName == StringTable.ReadEncodedString(3079))
                    {
                        result = AnimType.VideoStop;
                    }
                }
                else if (mainGroup == StringTable.ReadEncodedString(3048))
                {
                    string effectName = sourceEffect.EffectName;
                    if (effectName == StringTable.ReadEncodedString(3059))
                    {
                        result = AnimType.AudioPlay;
                    }
                    else if (effectName == StringTable.ReadEncodedString(3068))
                    {
                        result = AnimType.AudioPause;
                    }
                    else if (effectName == StringTable.ReadEncodedString(3079))
                    {
                        result = AnimType.AudioStop;
                    }
                }
            }

            return result;
        }

        internal static void ApplyEffectTiming(Microsoft.Office.Interop.PowerPoint.Presentation presentation, Effect sourceEffect, ZendaVik.TelneRex.Effect solvanexEffect, short slideIndex, short effectIndex, Microsoft.Office.Interop.PowerPoint.Effect pptEffect)
        {
            // Without an interop effect only the text target is set: an effect whose applied-to
            // string is not entry 3088 is left unchanged, and the rest become a paragraph effect
            // when a paragraph index other than entry 3097 is given, else whole text. No timing,
            // after-animation or media data is filled in on this path.
            if (pptEffect == null)
            {
                if (sourceEffect.EffectAppliedTo != StringTable.ReadEncodedString(3088))
                {
                    return;
                }

                if (sourceEffect.ParagraphIndex != null)
                {
                    if (sourceEffect.ParagraphIndex != StringTable.ReadEncodedString(3097))
                    {
                        solvanexEffect.EffectAppliedTo = EffectAppliedTo.Paragraph;
                        // A non-numeric paragraph index makes int.Parse throw, and nothing in this
                        // method catches it.
                        solvanexEffect.ParagarphIndex = int.Parse(sourceEffect.ParagraphIndex, System.Globalization.CultureInfo.InvariantCulture);
                        return;
                    }
                }

                solvanexEffect.EffectAppliedTo = EffectAppliedTo.WholeText;
                return;
            }

            Microsoft.Office.Interop.PowerPoint.Timing timing2 = pptEffect.Timing;
            solvanexEffect.SmoothStart = timing2.SmoothStart == Microsoft.Office.Core.MsoTriState.msoTrue;
            solvanexEffect.SmoothEnd = timing2.SmoothEnd == Microsoft.Office.Core.MsoTriState.msoTrue;
            solvanexEffect.RewindAtEnd = timing2.RewindAtEnd == Microsoft.Office.Core.MsoTriState.msoTrue;
            solvanexEffect.AutoReverse = timing2.AutoReverse == Microsoft.Office.Core.MsoTriState.msoTrue;
            solvanexEffect.RepeatCount = timing2.RepeatCount;
            // Speed was already set by CreateEffect before this call, so an auto-reversing effect
            // with speed 0.5 leaves here with 1.0.
            if (solvanexEffect.AutoReverse)
            {
                solvanexEffect.Speed *= 2f;
            }

            // Sentinel repeat counts replace the copied value: -2 when the name equals entry 3100
            // and the interop duration is infinite, otherwise -3 when the source marks
            // end-on-next. The audio and video play blocks below can overwrite either sentinel.
            if (solvanexEffect.Name == StringTable.ReadEncodedString(3100) && float.IsInfinity(timing2.Duration))
            {
                solvanexEffect.RepeatCount = -2;
            }
            else if (sourceEffect.EndOnNext)
            {
                solvanexEffect.RepeatCount = -3;
            }

            // Audio play takes its count from the shape's audio data and ignores the timing value;
            // a shape without audio data gets 0.
            if (solvanexEffect.AnimType == AnimType.AudioPlay)
            {
                if (solvanexEffect.Shape.Audio != null)
                {
                    solvanexEffect.RepeatCount = (int)solvanexEffect.Shape.Audio.RepeatCount;
                }
                else
                {
                    solvanexEffect.RepeatCount = 0;
                }
            }

            if (solvanexEffect.AnimType == AnimType.VideoPlay)
            {
                if (solvanexEffect.Shape.Video != null)
                {
                    solvanexEffect.RepeatCount = (int)solvanexEffect.Shape.Video.RepeatCount;
                }
                else if (solvanexEffect.Shape.SpecialType == SolvanexSpecialShapeType.VideoGroup)
                {
                    solvanexEffect.RepeatCount = 0;
                    if (solvanexEffect.Shape.Shapes != null)
                    {
                        foreach (ZendaVik.TelneRex.Shape shape in solvanexEffect.Shape.Shapes)
                        {
                            if (shape.Type == ShapeType.Video)
                            {
                                solvanexEffect.RepeatCount = ((shape.Video == null) ? 0 : ((int)shape.Video.RepeatCount));
                                break;
                            }
                        }
                    }
                }
                else
                {
                    solvanexEffect.RepeatCount = 0;
                }
            }

            Microsoft.Office.Interop.PowerPoint.EffectInformation effectInformation = pptEffect.EffectInformation;
            // After-animation values outside these four cases leave AfterAnimation as it was. The
            // dim color is stored as the invariant decimal string of the RGB integer.
            switch (effectInformation.AfterEffect)
            {
                case Microsoft.Office.Interop.PowerPoint.MsoAnimAfterEffect.msoAnimAfterEffectNone:
                    solvanexEffect.AfterAnimation = AfterAnimation.DontDim;
                    break;
                case Microsoft.Office.Interop.PowerPoint.MsoAnimAfterEffect.msoAnimAfterEffectDim:
                    solvanexEffect.AfterAnimation = AfterAnimation.Color;
                    solvanexEffect.AfterAnimColor = pptEffect.EffectInformation.Dim.RGB.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case Microsoft.Office.Interop.PowerPoint.MsoAnimAfterEffect.msoAnimAfterEffectHide:
                    solvanexEffect.AfterAnimation = AfterAnimation.HideAfterAnimation;
                    break;
                case Microsoft.Office.Interop.PowerPoint.MsoAnimAfterEffect.msoAnimAfterEffectHideOnNextClick:
                    solvanexEffect.AfterAnimation = AfterAnimation.HideOnNextMouseClick;
                    break;
            }

            // A direct numeric cast, so this depends on both enums using the same numeric values.
            solvanexEffect.TextAnimation = (TextAnimation)effectInformation.TextUnitEffect;
            // Assigned only in the entry-3125 branch below, where it is also read.
            Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel effectInformationBuildByLevelEffect;
            string appliedTo = sourceEffect.EffectAppliedTo;
            // For the entry-3088 target the paragraph or whole-text rule matches the no-interop
            // path. A shape whose text has no paragraphs then falls back to Shape.
            if (appliedTo == StringTable.ReadEncodedString(3088))
            {
                if (sourceEffect.ParagraphIndex != null)
                {
                    if (sourceEffect.ParagraphIndex != StringTable.ReadEncodedString(3097))
                    {
                        solvanexEffect.EffectAppliedTo = EffectAppliedTo.Paragraph;
                        solvanexEffect.ParagarphIndex = int.Parse(sourceEffect.ParagraphIndex, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        solvanexEffect.EffectAppliedTo = EffectAppliedTo.WholeText;
                    }
                }
                else
                {
                    solvanexEffect.EffectAppliedTo = EffectAppliedTo.WholeText;
                }

                if (solvanexEffect.Shape.TextFrame.TextRange.Paragraphs.Count < 1)
                {
                    solvanexEffect.EffectAppliedTo = EffectAppliedTo.Shape;
                }
            }
            else if (appliedTo == StringTable.ReadEncodedString(3125))
            {
                // Reading BuildByLevelEffect can throw through interop; a failure is treated as
                // level none, which leads to ShapeAndWholeText unless an earlier rule matches.
                try
                {
                    effectInformationBuildByLevelEffect = effectInformation.BuildByLevelEffect;
                }
                catch
                {
                    effectInformationBuildByLevelEffect = Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone;
                }

                if (solvanexEffect.Shape.TextFrame.TextRange.Paragraphs.Count < 1)
                {
                    solvanexEffect.EffectAppliedTo = EffectAppliedTo.Shape;
                }
                else if (sourceEffect.GrpId == null)
                {
                    solvanexEffect.EffectAppliedTo = EffectAppliedTo.ShapeAndWholeText;
                }
                else if (effectInformation.AnimateBackground == Microsoft.Office.Core.MsoTriState.msoFalse)
                {
                    solvanexEffect.EffectAppliedTo = EffectAppliedTo.WholeText;
                }
                else if (effectInformationBuildByLevelEffect == Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateTextByAllLevels)
                {
                    solvanexEffect.EffectAppliedTo = EffectAppliedTo.Shape;
                }
                else if (effectInformationBuildByLevelEffect == Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone)
                {
                    solvanexEffect.EffectAppliedTo = EffectAppliedTo.ShapeAndWholeText;
                }
                else
                {
                    solvanexEffect.EffectAppliedTo = EffectAppliedTo.Shape;
                }
            }

            // Media effects are built only for the six media types. Audio gets just the published
            // media file here, and CreateEffect adds its stop rule later.
            switch (solvanexEffect.AnimType)
            {
                case AnimType.AudioPlay:
                case AnimType.AudioPause:
                case AnimType.AudioStop:
                    {
                        AudioEffect audioEffect = new AudioEffect();
                        audioEffect.File = sourceEffect.PublishedMedia;
                        solvanexEffect.MediaEffect = audioEffect;
                        break;
                    }

                case AnimType.VideoStop:
                case AnimType.VideoPlay:
                case AnimType.VideoPause:
                    {
                        VideoEffect videoEffect = new VideoEffect();
                        Microsoft.Office.Interop.PowerPoint.PlaySettings playSettings3 = effectInformation.PlaySettings;
                        videoEffect.HideWhileNotPlaying = playSettings3.HideWhileNotPlaying == Microsoft.Office.Core.MsoTriState.msoTrue;
                        videoEffect.File = sourceEffect.PublishedMedia;
                        bool flag2;
                        // If PauseAnimation cannot be read the video is treated as pausing, so
                        // true or a failure gives OnClick and false gives AfterCurrentSlide.
                        try
                        {
                            Microsoft.Office.Interop.PowerPoint.PlaySettings playSettings5 = effectInformation.PlaySettings;
                            flag2 = playSettings5.PauseAnimation == Microsoft.Office.Core.MsoTriState.msoTrue;
                        }
                        catch (Exception)
                        {
                            flag2 = true;
                        }

                        videoEffect.StopPlaying = flag2 ? ZendaVik.TelneRex.StopPlaying.OnClick : ZendaVik.TelneRex.StopPlaying.AfterCurrentSlide;
                        // A failure reading StopAfterSlides is ignored, which leaves
                        // StopPlayingAfterSlide at whatever the new VideoEffect holds.
                        try
                        {
                            videoEffect.StopPlayingAfterSlide = playSettings3.StopAfterSlides;
                        }
                        catch
                        {
                        }

                        solvanexEffect.MediaEffect = videoEffect;
                        break;
                    }
            }

            // The source path data is stored on the effect before the helper is called with that
            // effect and the slide width and height, and the helper's result then replaces it.
            // Reverse direction is set only when the built path is non-empty and the source
            // carries an Rpd value.
            if (solvanexEffect.AnimType == AnimType.MotionPath)
            {
                Microsoft.Office.Interop.PowerPoint.PageSetup pageSetup = presentation.PageSetup;
                float sildWidth = pageSetup.SlideWidth;
                float slideHeight = pageSetup.SlideHeight;
                solvanexEffect.MotionPathData = sourceEffect.MotionPathData;
                solvanexEffect.MotionPathData = MotionPathHelper.BuildMotionPathXmlAutoReverse(solvanexEffect, sildWidth, slideHeight);
                solvanexEffect.ReversePathDirection = !string.IsNullOrEmpty(solvanexEffect.MotionPathData) && !string.IsNullOrEmpty(sourceEffect.Rpd);
            }
        }

        /// <summary>
        /// Returns null when the target shape, or with hasTrigger the trigger shape, is not on the
        /// slide, so callers must be ready to drop the effect. Unparsable Delay or TriggerType
        /// strings throw out of this method. Effects of one shape should be passed in playback
        /// order, because the shape and paragraph fields set below keep their first value.
        /// </summary>
        internal static ZendaVik.TelneRex.Effect CreateEffect(Microsoft.Office.Interop.PowerPoint.Presentation presentation, SoundInfoManip2007 soundInfoManip2007, ZendaVik.Utils.SoundInfoManip.SoundInfoManip soundInfoManip, ZendaVik.TelneRex.Slide slide, Effect sourceEffect, short slideIndex, string mediaFolder, Microsoft.Office.Interop.PowerPoint.Effect pptEffect, bool hasTrigger)
        {
            {
                ZendaVik.TelneRex.Effect effect7 = new ZendaVik.TelneRex.Effect { AnimType = GetAnimType(sourceEffect), Delay = float.Parse(sourceEffect.Delay, CultureInfo.InvariantCulture), Direction = sourceEffect.Direction.ToString(CultureInfo.InvariantCulture), Name = sourceEffect.EffectName, ShapeId = sourceEffect.Shape };
                // A target element id, when present, takes priority over the source shape id for
                // finding the shape.
                if (sourceEffect.Target != null && !string.IsNullOrEmpty(sourceEffect.Target.ElmId))
                {
                    effect7.ShapeId = sourceEffect.Target.ElmId;
                }

                effect7.Shape = slide.Shapes[effect7.ShapeId];
                if (effect7.Shape == null)
                {
                    return null;
                }

                // The numeric trigger type is cast straight to StartType; a number with no
                // matching member, such as a value past the last one, falls back to OnClick.
                effect7.Start = (StartType)int.Parse(sourceEffect.TriggerType, CultureInfo.InvariantCulture);
                if (!Enum.IsDefined(typeof(StartType), effect7.Start))
                {
                    effect7.Start = StartType.OnClick;
                }

                if (hasTrigger)
                {
                    effect7.TriggerShape = slide.Shapes[sourceEffect.TriggerShape];
                    if (effect7.TriggerShape == null)
                    {
                        return null;
                    }

                    // Flags the shared trigger shape itself. The method returns no null after this
                    // point, so a flagged trigger always has an effect returned for it.
                    effect7.TriggerShape.Trigger = true;
                }

                // Speed rules, first match wins: a speed string longer than 10 characters on an
                // emphasis effect gives 0.25; a parsed value of 0 or less on an entrance or exit
                // gives 0.1; otherwise the parsed value is used. Any exception, including a null
                // Speed, gives 0.25. For example, "0" on an exit gives 0.1 and "abc" gives 0.25.
                try
                {
                    if (sourceEffect.Speed.Length > 10 && effect7.AnimType == AnimType.Emphasis)
                    {
                        effect7.Speed = 0.25f;
                    }
                    else if (0f >= float.Parse(sourceEffect.Speed, CultureInfo.InvariantCulture) && (effect7.AnimType == AnimType.Entrance || effect7.AnimType == AnimType.Exit))
                    {
                        effect7.Speed = 0.1f;
                    }
                    else
                    {
                        effect7.Speed = float.Parse(sourceEffect.Speed, CultureInfo.InvariantCulture);
                    }
                }
                catch
                {
                    effect7.Speed = 0.25f;
                }

                // The published sound name is joined to the media folder to form the file path.
                if (!string.IsNullOrEmpty(sourceEffect.PublishedCASound))
                {
                    effect7.SoundFile = System.IO.Path.Combine(mediaFolder, sourceEffect.PublishedCASound);
                }

                // Set before ApplyEffectTiming, which may parse the same index again when it
                // decides the text target.
                if (!string.IsNullOrEmpty(sourceEffect.ParagraphIndex))
                {
                    effect7.ParagarphIndex = int.Parse(sourceEffect.ParagraphIndex, CultureInfo.InvariantCulture);
                }

                // Must run before the audio block below, which relies on the AudioEffect that this
                // call creates for audio types.
                ApplyEffectTiming(presentation, sourceEffect, effect7, slideIndex, (short)sourceEffect.Index, pptEffect);
                if (effect7.AnimType == AnimType.AudioPlay)
                {
                    // Application versions 12.0 and later read sound data with the 2007 reader;
                    // earlier versions use the older reader. Both are keyed by slide index and
                    // shape id.
                    if (float.Parse(presentation.Application.Version, CultureInfo.InvariantCulture) >= 12.0)
                    {
                        SoundInfo2007 soundInfo = soundInfoManip2007.GetSoundInfo(slideIndex, effect7.ShapeId);
                        effect7.MediaEffect.StopPlayingAfterSlide = soundInfo.stopAfterSlide;
                    }
                    else
                    {
                        SoundInfo soundInfo2 = soundInfoManip.GetSoundInfo(slideIndex, effect7.ShapeId);
                        effect7.MediaEffect.StopPlayingAfterSlide = soundInfo2.stopAfterSlide;
                    }

                    // 0 stops on click, 1 stops after the current slide, and any other count, such
                    // as 3, gives AfterNthSlide with that count kept in StopPlayingAfterSlide.
                    switch (effect7.MediaEffect.StopPlayingAfterSlide)
                    {
                        case 0:
                            effect7.MediaEffect.StopPlaying = StopPlaying.OnClick;
                            break;
                        case 1:
                            effect7.MediaEffect.StopPlaying = StopPlaying.AfterCurrentSlide;
                            break;
                        default:
                            effect7.MediaEffect.StopPlaying = StopPlaying.AfterNthSlide;
                            break;
                    }
                }

                // Both table strings are removed and the rest is parsed and divided by 1000. With
                // the first table string as a suffix, that value is used as is. Otherwise it is
                // scaled by Speed/100, so "50" with speed 0.5 gives 0.05 / 100 × 0.5 = 0.00025.
                if (!string.IsNullOrEmpty(sourceEffect.DelayBetLetters))
                {
                    bool flag = sourceEffect.DelayBetLetters.EndsWith(StringTable.ReadEncodedString(3136));
                    float _DelayBetLetters = (float)(float.Parse(sourceEffect.DelayBetLetters.Replace(StringTable.ReadEncodedString(3136), "").Replace(StringTable.ReadEncodedString(3141), ""), CultureInfo.InvariantCulture) / 1000.0);
                    if (flag)
                    {
                        effect7.DelayBetWeenLettersOrWords = _DelayBetLetters;
                    }
                    else
                    {
                        effect7.DelayBetWeenLettersOrWords = (float)(_DelayBetLetters / 100.0) * effect7.Speed;
                    }
                }

                // The first effect converted for a shape fixes its first animation type; later
                // effects leave it unchanged.
                if (effect7.Shape.FirstAnimType == AnimType.None)
                {
                    effect7.Shape.FirstAnimType = effect7.AnimType;
                }

                // Each effect overwrites the shape's text animation until one sets it to
                // AllAtOnce, after which it no longer changes.
                if (effect7.Shape.TextAnimation != TextAnimation.AllAtOnce)
                {
                    effect7.Shape.TextAnimation = effect7.TextAnimation;
                }

                // A paragraph effect marks only its own paragraph, using a 1-based index, and is
                // skipped when the index exceeds the paragraph count. Whole-text effects mark
                // every paragraph that has no first type yet. PlaceFirst is true only when that
                // first type is Entrance.
                switch (effect7.EffectAppliedTo)
                {
                    case EffectAppliedTo.Paragraph:
                        {
                            List<ZendaVik.TelneRex.Paragraph> paragraphs = effect7.Shape.TextFrame.TextRange.Paragraphs;
                            int _ParagarphIndex = effect7.ParagarphIndex;
                            if (paragraphs.Count >= _ParagarphIndex && paragraphs[_ParagarphIndex - 1].FirstAnimType == AnimType.None)
                            {
                                paragraphs[_ParagarphIndex - 1].FirstAnimType = effect7.AnimType;
                                paragraphs[_ParagarphIndex - 1].PlaceFirst = ((paragraphs[_ParagarphIndex - 1].FirstAnimType == AnimType.Entrance) ? SolvanexTriState.SolvanexTrue : SolvanexTriState.SolvanexFalse);
                            }

                            break;
                        }

                    case EffectAppliedTo.ShapeAndWholeText:
                    case EffectAppliedTo.WholeText:
                        using (List<ZendaVik.TelneRex.Paragraph>.Enumerator enumerator2 = effect7.Shape.TextFrame.TextRange.Paragraphs.GetEnumerator())
                        {
                            while (enumerator2.MoveNext())
                            {
                                ZendaVik.TelneRex.Paragraph current2 = enumerator2.Current;
                                if (current2.FirstAnimType == AnimType.None)
                                {
                                    current2.FirstAnimType = effect7.AnimType;
                                    current2.PlaceFirst = ((current2.FirstAnimType == AnimType.Entrance) ? SolvanexTriState.SolvanexTrue : SolvanexTriState.SolvanexFalse);
                                }
                            }

                            break;
                        }
                }

                // Decided once, by the first effect that reaches this point for the shape: true
                // for an entrance that targets the shape, targets the shape and whole text, or
                // sits on any special shape type; false otherwise.
                if (effect7.Shape.PlaceFirst == SolvanexTriState.SolvanexNone)
                {
                    if (effect7.AnimType == AnimType.Entrance && (effect7.EffectAppliedTo == EffectAppliedTo.Shape || effect7.EffectAppliedTo == EffectAppliedTo.ShapeAndWholeText || effect7.Shape.SpecialType != SolvanexSpecialShapeType.None))
                    {
                        effect7.Shape.PlaceFirst = SolvanexTriState.SolvanexTrue;
                    }
                    else
                    {
                        effect7.Shape.PlaceFirst = SolvanexTriState.SolvanexFalse;
                    }
                }

                // ShapeAndWholeText effects never change the shape's target. Paragraph is always
                // written, and once set it is not overwritten by later Shape or WholeText effects.
                if (effect7.EffectAppliedTo != EffectAppliedTo.ShapeAndWholeText)
                {
                    if (effect7.EffectAppliedTo == EffectAppliedTo.Paragraph)
                    {
                        effect7.Shape.EffectAppliedTo = EffectAppliedTo.Paragraph;
                    }
                    else if (effect7.Shape.EffectAppliedTo != EffectAppliedTo.Paragraph)
                    {
                        effect7.Shape.EffectAppliedTo = effect7.EffectAppliedTo;
                    }
                }

                // Each numeric setting is parsed only when present, so absent values keep the
                // EffectExtraInfo defaults. Malformed numbers make the parse throw out of
                // CreateEffect.
                if (sourceEffect.Settings != null)
                {
                    effect7.ExtraInfo = new EffectExtraInfo();
                    if (!string.IsNullOrEmpty(sourceEffect.Settings.By))
                    {
                        effect7.ExtraInfo.By = float.Parse(sourceEffect.Settings.By, CultureInfo.InvariantCulture);
                    }

                    if (!string.IsNullOrEmpty(sourceEffect.Settings.ByX))
                    {
                        effect7.ExtraInfo.ByX = float.Parse(sourceEffect.Settings.ByX, CultureInfo.InvariantCulture);
                    }

                    if (!string.IsNullOrEmpty(sourceEffect.Settings.ByY))
                    {
                        effect7.ExtraInfo.ByY = float.Parse(sourceEffect.Settings.ByY, CultureInfo.InvariantCulture);
                    }

                    if (!string.IsNullOrEmpty(sourceEffect.Settings.ToColor))
                    {
                        // For source ids 56 and 54 the settings string is overwritten with
                        // GetSecondColor's result, a decimal RGB string that is "0" when reading
                        // fails. This change is written back into the source effect.
                        if (sourceEffect.Id == 56 || sourceEffect.Id == 54)
                        {
                            sourceEffect.Settings.ToColor = GetSecondColor(pptEffect, presentation, slideIndex);
                        }

                        // Text-targeted effects named in the table take the color of the first
                        // text field of the first word in the effect's paragraph, converted from
                        // HTML notation to an ARGB integer. Any failure, such as a paragraph index
                        // of 0, empty lists or an unreadable color, falls back to parsing the
                        // settings string.
                        if (sourceEffect.EffectAppliedTo == StringTable.ReadEncodedString(3088) && Array.FindIndex(textColorEffectNames, (string name) => name == sourceEffect.EffectName) != -1)
                        {
                            try
                            {
                                effect7.ExtraInfo.ToColor = ColorTranslator.FromHtml(effect7.Shape.TextFrame.TextRange.Paragraphs[effect7.ParagarphIndex - 1].Words[0].TextFields[0].Format.Color).ToArgb();
                            }
                            catch
                            {
                                effect7.ExtraInfo.ToColor = long.Parse(sourceEffect.Settings.ToColor, CultureInfo.InvariantCulture);
                            }
                        }
                        else
                        {
                            effect7.ExtraInfo.ToColor = long.Parse(sourceEffect.Settings.ToColor, CultureInfo.InvariantCulture);
                        }
                    }

                    if (!string.IsNullOrEmpty(sourceEffect.Settings.To))
                    {
                        effect7.ExtraInfo.To = float.Parse(sourceEffect.Settings.To, CultureInfo.InvariantCulture);
                    }
                }

                return effect7;
            }
        }

        /// <summary>
        /// Returns the color as the decimal string of its RGB integer. RGB colors are read
        /// directly, scheme colors are looked up in the slide's color scheme, and other color types
        /// leave 0. Any exception also returns "0", using whatever value was stored before it.
        /// </summary>
        private static string GetSecondColor(Microsoft.Office.Interop.PowerPoint.Effect pptEffect, Microsoft.Office.Interop.PowerPoint.Presentation presentation, short slideIndex)
        {
            int result = 0;
            try
            {
                Microsoft.Office.Interop.PowerPoint.EffectParameters effectParameters = pptEffect.EffectParameters;
                Microsoft.Office.Interop.PowerPoint.ColorFormat color = effectParameters.Color2;
                if (color.Type == Microsoft.Office.Core.MsoColorType.msoColorTypeRGB)
                {
                    result = color.RGB;
                }
                else if (color.Type == Microsoft.Office.Core.MsoColorType.msoColorTypeScheme)
                {
                    Microsoft.Office.Interop.PowerPoint.Slides slides = presentation.Slides;
                    // Indexed with the same slide index the caller passes for the slide being
                    // converted.
                    Microsoft.Office.Interop.PowerPoint.Slide slide = slides[slideIndex];
                    Microsoft.Office.Interop.PowerPoint.ColorScheme colorScheme = slide.ColorScheme;
                    Microsoft.Office.Interop.PowerPoint.RGBColor rgbcolor = colorScheme[color.SchemeColor];
                    // When the scheme lookup gives nothing, the color format's own RGB value is
                    // used instead.
                    if (rgbcolor != null)
                    {
                        result = rgbcolor.RGB;
                    }
                    else
                    {
                        result = color.RGB;
                    }

                    // COM references are released inner-first: scheme color, scheme, slide and
                    // slide collection, then the color format and the parameters below.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(rgbcolor);
                    rgbcolor = null;
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(colorScheme);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(slide);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(slides);
                }

                System.Runtime.InteropServices.Marshal.ReleaseComObject(color);
                color = null;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(effectParameters);
            }
            catch
            {
            }

            return result.ToString();
        }
    }
}
