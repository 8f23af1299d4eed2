/*
 * Converts one slide's animations into the target slide's timeline. It reads the parsed animation
 * description and looks up the matching effect in the live PowerPoint COM timeline for each one.
 * ConvertSlideAnimations first calls AddMasterAnimations, which groups master-design and layout
 * effects with GroupEffects and spreads each group over the slide's placeholder shapes through
 * ConvertParagraphEffects. It then converts the slide's own main and interactive sequences through
 * EffectConverter.CreateEffect. At the end, the collected sequences are moved into the Solvanex
 * sequence properties. The cancelRequested flag is checked inside the loops, and
 * ConnectToPowerPoint supplies the pptApplication and officeVersion fields by attaching to a
 * running instance or creating one.
 */
namespace ZendaVik.PowerPointToNordaVanXmlConverter;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using AnimationConversion;
using ZendaVik.TelneRex;

public partial class XmlConverter
{
    /// <summary>
    /// Converts the animations of a particular slide.
    /// </summary>
    /// <param name="slide">The NordaVan XML slide object.</param>
    /// <param name="slideIndex">The index of the slide.</param>
    /// <param name="autoAdvance">Whether the main sequence advances automatically.</param>
    private void ConvertSlideAnimations(ZendaVik.TelneRex.Slide slide, short slideIndex, bool autoAdvance = false )
    {
        if (this.logHelper.Logger.IsDebugEnabled)
        {
            this.logHelper.Logger.Debug("GenerateEffects : Entered for Slide Index : " + slideIndex);
        }

        string tempMainFolder = Path.Combine(this.ExportFolderPath, "Temp");

        if (this.logHelper.Logger.IsDebugEnabled)
        {
            this.logHelper.Logger.Debug("GenerateShapeEffect: temp folder : " + tempMainFolder);
        }

        // slideIndex is one-based: the parsed slides are indexed from zero, so slideIndex 3 reads
        // Slides[2] here, while the COM collection below is one-based and uses Slides[3] directly.
        ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader.Slide sourceSlide = this.animationPresentation.Slides[slideIndex - 1];

        // Master and layout animations are added before the slide's own effects, so they come
        // first in the main sequence.
        this.AddMasterAnimations(slide);

        if (this.logHelper.Logger.IsDebugEnabled)
        {
            this.logHelper.Logger.Debug("GenerateShapeEffect: Source Slide : ");
        }

        foreach (ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader.Effect effect in sourceSlide.MainSequence)
        {
            // Cancellation is checked before each effect; returning here leaves the slide timeline
            // partly filled and skips the move into the Solvanex sequences at the end.
            if (this.cancelRequested)
            {
                this.logHelper.Logger.Info("Conversion termination set");
                return;
            }
            
            // An effect with neither an effect group nor a motion path has nothing to convert.
            if (string.IsNullOrEmpty(effect.EffectMainGroup) && string.IsNullOrEmpty(effect.MotionPathData))
            {
                this.logHelper.Logger.Info("MainEffectGroup tag is empty, so Skipping this effect");
                continue;
            }
            
            // The timeline and main sequence are fetched again for each effect and fully released
            // at the end of the iteration; the skip above happens before the fetch, so nothing is
            // held for skipped effects.
            Microsoft.Office.Interop.PowerPoint.TimeLine powerPointTimeLine = this.presentation.Slides[slideIndex].TimeLine;
            Microsoft.Office.Interop.PowerPoint.Sequence powerPointMainSequence = powerPointTimeLine.MainSequence;
            Microsoft.Office.Interop.PowerPoint.Effect? powerPointEffect = null;

            // Any failure to find the effect at this index in the COM sequence is swallowed, and
            // CreateEffect then receives null for the PowerPoint effect.
            try
            {
                powerPointEffect = powerPointMainSequence[effect.Index];
            }
            catch
            {
            }

            if (this.logHelper.Logger.IsDebugEnabled)
            {
                this.logHelper.Logger.Debug("GenerateShapeEffect: Calling GenerateShapeEffect");
            }

            // The final false marks a main-sequence effect; the interactive loop below passes
            // true.
            ZendaVik.TelneRex.Effect? shapeEffect = EffectConverter.CreateEffect(this.presentation, this.soundInfoManip2007, this.soundInfoManip, slide, effect, slideIndex, this.BaseFolder, powerPointEffect, false);

            // With KillNowForAnimatedChart set, a chart effect aborts the whole conversion with an
            // exception instead of being skipped.
            if (this.KillNowForAnimatedChart && (shapeEffect.Shape.SpecialType == ZendaVik.TelneRex.SolvanexSpecialShapeType.Chart || shapeEffect.Shape.SpecialType == ZendaVik.TelneRex.SolvanexSpecialShapeType.Chart))
            {
                throw new System.Exception("----------Exception: Interactive chart is not supported");
            }

            if (this.logHelper.Logger.IsDebugEnabled)
            {
                this.logHelper.Logger.Debug("shapeEffect is fetched");
            }

            if (shapeEffect != null)
            {
                slide.TimeLine.MainSequence.Add(shapeEffect);
            }

            if (this.logHelper.Logger.IsDebugEnabled)
            {
                this.logHelper.Logger.Debug("GenerateShapeEffect: Shape effect added to main sequence");
            }

            if (shapeEffect != null)
            {
                // Looks for a companion shape whose Id is the effect's ShapeId with "PP" appended;
                // the first match wins and -1 means none exists.
                int shapeIndex = -1;
                for (int i = 0; i < slide.Shapes.Count; i++)
                {
                    if (slide.Shapes[i].Id == shapeEffect.ShapeId + "PP")
                    {
                        shapeIndex = i;
                        break;
                    }
                }

                // A copy is made only when a companion shape exists and the effect's name differs
                // from the encoded name 15076.
                if (shapeIndex != -1 && shapeEffect.Name != StringTable.ReadEncodedString(15076))
                {
                    // The copy repeats the original's settings but targets the companion id; Start
                    // is left for the branch below to set.
                    ZendaVik.TelneRex.Effect copiedEffect = new ZendaVik.TelneRex.Effect
                    {
                        ShapeId = shapeEffect.ShapeId + "PP",
                        AfterAnimation = shapeEffect.AfterAnimation,
                        AfterAnimColor = shapeEffect.AfterAnimColor,
                        AnimType = shapeEffect.AnimType,
                        AutoReverse = shapeEffect.AutoReverse,
                        Delay = shapeEffect.Delay,
                        DelayBetWeenLettersOrWords = shapeEffect.DelayBetWeenLettersOrWords,
                        Direction = shapeEffect.Direction,
                        SolvanexDelay = shapeEffect.SolvanexDelay,
                        SolvanexDuration = shapeEffect.SolvanexDuration,
                        EffectAppliedTo = EffectAppliedTo.WholeText,
                        ExtraInfo = shapeEffect.ExtraInfo,
                        MediaEffect = shapeEffect.MediaEffect,
                        MotionPathData = shapeEffect.MotionPathData,
                        Name = shapeEffect.Name,
                        ParagarphIndex = shapeEffect.ParagarphIndex,
                        RepeatCount = shapeEffect.RepeatCount,
                        ReversePathDirection = shapeEffect.ReversePathDirection,
                        RewindAtEnd = shapeEffect.RewindAtEnd,
                        Shape = shapeEffect.Shape,
                        SmoothEnd = shapeEffect.SmoothEnd,
                        SmoothStart = shapeEffect.SmoothStart,
                        SoundFile = shapeEffect.SoundFile,
                        Speed = shapeEffect.Speed,
                        Tags = shapeEffect.Tags,
                        TextAnimation = shapeEffect.TextAnimation,
                        TriggerShape = shapeEffect.TriggerShape
                    };

                    // For effects named with the encoded name 15111, the copy is renamed to name
                    // 15076 and takes the original's start type, and the original is removed, so
                    // only the companion's effect remains in the sequence.
                    if (copiedEffect.Name == StringTable.ReadEncodedString(15111))
                    {
                        copiedEffect.Name = StringTable.ReadEncodedString(15076);
                        copiedEffect.Start = shapeEffect.Start;
                        slide.TimeLine.MainSequence.Remove(shapeEffect);
                    }
                    else
                    {
                        // Otherwise both effects stay, and the copy starts with the previous one
                        // so the two shapes animate together.
                        copiedEffect.Start = StartType.WithPrevious;
                    }

                    copiedEffect.EffectAppliedTo = EffectAppliedTo.WholeText;
                    // The copy is pointed at the companion shape, and that shape object in
                    // slide.Shapes is given the original shape's FirstAnimType.
                    copiedEffect.Shape = slide.Shapes[shapeIndex];
                    copiedEffect.Shape.FirstAnimType = shapeEffect.Shape.FirstAnimType;
                    slide.TimeLine.MainSequence.Add(copiedEffect);
                }
            }

            // FinalReleaseComObject drops every reference held by these wrappers so the COM
            // objects are not kept alive across iterations.
            Marshal.FinalReleaseComObject(powerPointTimeLine);
            Marshal.FinalReleaseComObject(powerPointMainSequence);
        }

        // The counter is raised before first use, so the first parsed interactive sequence maps to
        // InteractiveSequences[1], matching COM's one-based indexing.
        int sequenceIndex = 0;
        foreach (ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader.Sequence sequence in sourceSlide.InteractiveSequence)
        {
            ZendaVik.TelneRex.Sequence solvanexSeq = new ZendaVik.TelneRex.Sequence();
            sequenceIndex++;
            foreach (ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader.Effect effect in sequence)
            {
                // Effects with an index below 1 cannot address a COM sequence item, whose indices
                // start at 1.
                if (effect.Index < 1)
                {
                    continue;
                }

                Microsoft.Office.Interop.PowerPoint.TimeLine powerPointTimeLine = this.presentation.Slides[slideIndex].TimeLine;
                Microsoft.Office.Interop.PowerPoint.Sequence powerPointMainSequence = powerPointTimeLine.InteractiveSequences[sequenceIndex];

                // Unlike the main-sequence loop, this lookup is not wrapped in try/catch, so a
                // failing index propagates out of the method.
                Microsoft.Office.Interop.PowerPoint.Effect powerPointEffect = powerPointMainSequence[effect.Index];
                ZendaVik.TelneRex.Effect shapeEffect = EffectConverter.CreateEffect(this.presentation, this.soundInfoManip2007, this.soundInfoManip, slide, effect, slideIndex, this.BaseFolder, powerPointEffect, true);
                if (shapeEffect != null)
                {
                    solvanexSeq.Add(shapeEffect);
                }

                Marshal.FinalReleaseComObject(powerPointTimeLine);
                Marshal.FinalReleaseComObject(powerPointMainSequence);
                Marshal.FinalReleaseComObject(powerPointEffect);
            }

            // Interactive sequences where no effect converted are not added.
            if (solvanexSeq.Count > 0)
            {
                slide.TimeLine.InteractiveSequence.Add(solvanexSeq);
            }
        }

        slide.TimeLine.MainSequence.AutoAdvance = autoAdvance;
        // The cast requires the main sequence object to be a SolvanexSequence at run time;
        // otherwise it throws InvalidCastException.
        slide.TimeLine.SolvanexSequence = (SolvanexSequence)slide.TimeLine.MainSequence;

        // Clearing MainSequence leaves SolvanexSequence as the only holder of the converted main
        // sequence.
        slide.TimeLine.MainSequence = null;

        // The foreach casts each interactive sequence to SolvanexSequence while copying it into
        // the Solvanex list, which is then the only holder after InteractiveSequence is cleared.
        foreach (SolvanexSequence solvanexSequence in slide.TimeLine.InteractiveSequence)
        {
            slide.TimeLine.SolvanexInteractiveSequence.Add(solvanexSequence);
        }

        slide.TimeLine.InteractiveSequence = null;

        if (this.logHelper.Logger.IsDebugEnabled)
        {
            this.logHelper.Logger.Debug(StringTable.ReadEncodedString(8678));
        }
    }

    /// <summary>
    /// Adds the master and layout placeholder animations to the slide.
    /// </summary>
    /// <param name="slide">The slide.</param>
    private void AddMasterAnimations(ZendaVik.TelneRex.Slide slide)
    {
        if (this.logHelper.Logger.IsDebugEnabled)
        {
            this.logHelper.Logger.Debug("For Slide Index :" + slide.Index);
        }

        // slide.Index is one-based, hence the -1 when indexing the zero-based parsed slides.
        int presentationDesignIndex = this.animationPresentation.Slides[slide.Index - 1].DesignIndex;
        int presentationLayoutIndex = this.animationPresentation.Slides[slide.Index - 1].LayoutIndex;
        ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader.PresentationMasterDesign? presentationDesign = this.animationPresentation.GetMasterDesign(presentationDesignIndex);

        ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader.PresentationMasterDesignLayout? layout = this.animationPresentation.GetMasterLayout(presentationDesignIndex, presentationLayoutIndex);

        // When either the design or the layout is missing, neither master nor layout animations
        // are added.
        if (presentationDesign == null || layout == null)
        {
            return;
        }

        PresentationSlide sourceSlide = this.xmlReader.Presentation.Slide[slide.Index - 1];

        // The comparison with true means a null HideMasterPhAnim is treated as not hidden.
        if (sourceSlide.HideMasterPhAnim == true)
        {
            return;
        }

        // Master effects are grouped so consecutive paragraph effects of one placeholder are
        // converted together against the slide's matching shapes.
        List<List<ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader.Effect>> effects = this.GroupEffects(presentationDesign.MainSequence);

        if (effects.Count > 0)
        {
            // The COM timeline comes from the slide's design rather than the slide, so effect
            // indices from the master sequence resolve against it.
            Microsoft.Office.Interop.PowerPoint.TimeLine powerPointTimeLine = PowerPointHandler.GetDesignTimeLine(this.presentation, presentationDesignIndex);
            Microsoft.Office.Interop.PowerPoint.Sequence powerPointMainSequence = powerPointTimeLine.MainSequence;
            for (int i = 0; i < effects.Count; i++)
            {
                if (this.cancelRequested)
                {
                    this.logHelper.Logger.Info("Conversion termination set");
                    // Cancelling here returns at once, skipping the layout pass below.
                    return;
                }

                List<ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader.Effect> shapeEffects = effects[i];

                // Each group's shape is identified by its first effect's Shape id; groups whose id
                // is not a whole number are skipped.
                if (ulong.TryParse(shapeEffects[0].Shape, NumberStyles.Integer, CultureInfo.InvariantCulture, out ulong shapeId))
                {
                    PresentationSlideShape masterLayoutPlaceHolder = sourceSlide.Master.ShapeById(shapeId);
                    // The true flag here differs from the false passed for layout placeholders.
                    PresentationSlideShape[] shapeList = sourceSlide.FetchShapeListForLayoutPlaceholder(masterLayoutPlaceHolder, true);
                    this.ConvertParagraphEffects(shapeList, shapeEffects, slide, powerPointMainSequence);
                }
            }

            Marshal.ReleaseComObject(powerPointMainSequence);
            Marshal.ReleaseComObject(powerPointTimeLine);
        }
        
        if (this.logHelper.Logger.IsDebugEnabled)
        {
            this.logHelper.Logger.Debug("Master Animation Done");
        }

        List<List<ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader.Effect>> layoutEffects = this.GroupEffects(layout.MainSequence);
        if (this.logHelper.Logger.IsDebugEnabled)
        {
            this.logHelper.Logger.Debug("Count -> " + layoutEffects.Count);
        }

        if (layoutEffects.Count > 0)
        {
            // The layout's own COM timeline is used so layout effect indices resolve against the
            // layout sequence.
            Microsoft.Office.Interop.PowerPoint.TimeLine powerPointTimeLine = PowerPointHandler.GetLayoutTimeLine(this.presentation, presentationDesignIndex, presentationLayoutIndex);
            Microsoft.Office.Interop.PowerPoint.Sequence powerPointMainSequence = powerPointTimeLine.MainSequence;
            for (int i = 0; i < layoutEffects.Count; i++)
            {
                if (this.cancelRequested)
                {
                    this.logHelper.Logger.Info("Conversion termination set");
                    return;
                }

                List<ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader.Effect> shapeEffects = layoutEffects[i];

                if (ulong.TryParse(shapeEffects[0].Shape, NumberStyles.Integer, CultureInfo.InvariantCulture, out ulong shapeId))
                {
                    PresentationSlideShape layoutPlaceholder = this.xmlReader.Presentation.Slide[slide.Index - 1].CustomLayout.ShapeById(shapeId);
                    // A layout shape id not found on the slide's layout is logged and its group
                    // skipped.
                    if (layoutPlaceholder == null)
                    {
                        if (this.logHelper.Logger.IsDebugEnabled)
                        {
                            this.logHelper.Logger.Debug("Cannot Find State with Id " + shapeId);
                        }

                        continue;
                    }

                    PresentationSlideShape[] shapeList = this.xmlReader.Presentation.Slide[slide.Index - 1].FetchShapeListForLayoutPlaceholder(layoutPlaceholder, false);
                    this.ConvertParagraphEffects(shapeList, shapeEffects, slide, powerPointMainSequence);
                }
            }

            Marshal.ReleaseComObject(powerPointMainSequence);
            Marshal.ReleaseComObject(powerPointTimeLine);
        }

        if (this.logHelper.Logger.IsDebugEnabled)
        {
            this.logHelper.Logger.Debug("Layout Animation Done");
        }
    }

    /// <summary>
    /// Generates the shape effect.
    /// </summary>
    /// <param name="shapeList">The shape list.</param>
    /// <param name="shapeEffects">The shape effects.</param>
    /// <param name="slide">The slide.</param>
    /// <param name="powerPointMainSequence">The main sequence.</param>
    private void ConvertParagraphEffects(PresentationSlideShape[] shapeList, List<ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader.Effect> shapeEffects, ZendaVik.TelneRex.Slide slide, Microsoft.Office.Interop.PowerPoint.Sequence powerPointMainSequence)
    {
        this.logHelper.Logger.Info("Count -> " + shapeList.Length);
        for (int a = 0; a < shapeList.Length; a++)
        {
            PresentationSlideShape shape = shapeList[a];
            // The slide's shape is looked up by the placeholder's id as an invariant-culture
            // string; shapes missing on the slide, or without a text frame or text range, get no
            // effect.
            ZendaVik.TelneRex.Shape? solvanexShape = slide.Shapes[shape.id.ToString(CultureInfo.InvariantCulture)];
            if (solvanexShape == null)
            {
                continue;
            }

            if (solvanexShape.TextFrame == null)
            {
                continue;
            }

            if (solvanexShape.TextFrame.TextRange == null)
            {
                continue;
            }

            // The index == 0 term makes the loop run once even when the shape has no paragraphs,
            // so such a shape still gets one effect built from shapeEffects[0].
            for (int index = 0; index == 0 || index < solvanexShape.TextFrame.TextRange.Paragraphs.Count; index++)
            {
                ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader.Effect? effect = null;
                // With several effects and at least one paragraph, each paragraph picks the first
                // effect whose ParagraphIndex equals the paragraph's IndentLevel; for example, a
                // paragraph at indent level 2 takes the effect whose ParagraphIndex is "2".
                if (shapeEffects.Count > 1 && solvanexShape.TextFrame.TextRange.Paragraphs.Count > 0)
                {
                    var textRange = solvanexShape.TextFrame.TextRange.Paragraphs[index];
                    int i = shapeEffects.FindIndex(p =>
                    {
                        return p.ParagraphIndex == textRange.IndentLevel.ToString(CultureInfo.InvariantCulture);
                    });
                    // Paragraphs with no matching effect, or with no characters, are left
                    // unanimated.
                    if (i < 0 || textRange.Characters.Length < 1)
                    {
                        continue;
                    }

                    // A new Effect is built from the grouped one so the ParagraphIndex and Shape
                    // rewrites below are made on it, because the grouped effects are reused for
                    // every shape and paragraph.
                    effect = new ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader.Effect(shapeEffects[i]);
                }
                else
                {
                    effect = new ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader.Effect(shapeEffects[0]);
                }

                if (string.IsNullOrEmpty(effect.EffectMainGroup) && string.IsNullOrEmpty(effect.MotionPathData))
                {
                    this.logHelper.Logger.Info("MainEffectGroup tag is empty, so Skipping this effect");
                    continue;
                }

                Microsoft.Office.Interop.PowerPoint.Effect? powerPointEffect = null;

                // As in the main-sequence loop, a failed COM lookup leaves powerPointEffect null
                // instead of stopping the conversion.
                try
                {
                    powerPointEffect = powerPointMainSequence[effect.Index];
                }
                catch
                {
                }

                if (this.logHelper.Logger.IsDebugEnabled)
                {
                    this.logHelper.Logger.Debug("GenerateShapeEffect: Calling GenerateShapeEffect");
                }

                // The paragraph position becomes one-based, so index 0 gives "1", and the effect
                // is retargeted from the master or layout placeholder to the slide's own shape.
                effect.ParagraphIndex = (index + 1).ToString(CultureInfo.InvariantCulture);
                effect.Shape = shape.id.ToString(CultureInfo.InvariantCulture);
                // slide.Index is cast to short to match the slideIndex parameter type.
                ZendaVik.TelneRex.Effect? shapeEffect = EffectConverter.CreateEffect(this.presentation, this.soundInfoManip2007, this.soundInfoManip, slide, effect, (short)slide.Index, this.BaseFolder, powerPointEffect, false);

                if (this.KillNowForAnimatedChart && (shapeEffect.Shape.SpecialType == ZendaVik.TelneRex.SolvanexSpecialShapeType.Chart || shapeEffect.Shape.SpecialType == ZendaVik.TelneRex.SolvanexSpecialShapeType.Chart))
                {
                    throw new System.Exception("----------Exception: Interactive chart is not supported");
                }

                if (this.logHelper.Logger.IsDebugEnabled)
                {
                    this.logHelper.Logger.Debug("shapeEffect is fetched");
                }

                if (shapeEffect != null)
                {
                    slide.TimeLine.MainSequence.Add(shapeEffect);
                }

                // Only the per-effect COM object is released here; the sequence belongs to the
                // caller, which releases it after all groups.
                if (powerPointEffect != null)
                {
                    Marshal.ReleaseComObject(powerPointEffect);
                }

                if (this.logHelper.Logger.IsDebugEnabled)
                {
                    this.logHelper.Logger.Debug("GenerateShapeEffect: Shape effect added to main sequence");
                }
            }
        }

        this.logHelper.Logger.Info("End of GenerateEffects for this shape");
    }

    /// <summary>
    /// Groups consecutive paragraph effects of the same shape.
    /// </summary>
    /// <param name="shapeEffects">The shape effects.</param>
    /// <returns>the grouped effects</returns>
    private List<List<ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader.Effect>> GroupEffects(ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader.Sequence shapeEffects)
    {
        // Each effect lands in exactly one group, in sequence order, and no group is empty, which
        // ConvertParagraphEffects relies on when it reads shapeEffects[0]; an empty sequence gives
        // an empty list.
        List<List<ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader.Effect>> seqEffects = new List<List<ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader.Effect>>();
        int index = 0;
        while (index < shapeEffects.Count)
        {
            List<ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader.Effect> temp = new List<ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader.Effect>();
            ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader.Effect firstEffectShape;
            int preIndex;
            int nIndex;
            do
            {
                firstEffectShape = shapeEffects[index];
                temp.Add(firstEffectShape);
                // Reaching the end of the sequence closes the current group.
                if (++index >= shapeEffects.Count)
                {
                    break;
                }

                var nextEffectShape = shapeEffects[index];
                // A group is extended only while the next effect is for the same shape, both
                // paragraph indices parse as integers, both PlaceHolderFormat values are "None",
                // and the next paragraph index is one higher.
                if (firstEffectShape.Shape != nextEffectShape.Shape)
                {
                    break;
                }

                if (!int.TryParse(firstEffectShape.ParagraphIndex, NumberStyles.Integer, CultureInfo.InvariantCulture, out preIndex))
                {
                    break;
                }

                if (!int.TryParse(nextEffectShape.ParagraphIndex, NumberStyles.Integer, CultureInfo.InvariantCulture, out nIndex))
                {
                    break;
                }

                if (firstEffectShape.PlaceHolderFormat != "None")
                {
                    break;
                }

                if (nextEffectShape.PlaceHolderFormat != "None")
                {
                    break;
                }
            } while (preIndex + 1 == nIndex);
            seqEffects.Add(temp);
        }

        return seqEffects;
    }

    /// <summary>
    /// Connects to the running presentation application or starts a new instance.
    /// </summary>
    private void ConnectToPowerPoint()
    {
        this.logHelper.Debug("Called LoadApplication");
        // Only the first call connects; later calls keep the existing application.
        if (this.pptApplication == null)
        {
            this.logHelper.Debug("Got COM object from GetActiveObject method.");
            try
            {
                // A running PowerPoint instance is tried first, and its version string is parsed
                // with the invariant culture, so "16.0" becomes 16.0.
                this.pptApplication = ComServer.GetActivePowerPoint();
                if (this.pptApplication != null)
                {
                    this.officeVersion = float.Parse(this.pptApplication.Version, CultureInfo.InvariantCulture);
                }
            }
            catch
            {
                // Any exception in the attach path, including a failed version parse, leads to
                // creating a new instance from the class id, with a factory delegate passed as the
                // second argument.
                this.pptApplication = (Microsoft.Office.Interop.PowerPoint.Application)ComServer.Create("91493441-5A91-11CF-8700-00AA0060263B", () => new Microsoft.Office.Interop.PowerPoint.Application());

                if (this.pptApplication != null)
                {
                    this.officeVersion = float.Parse(this.pptApplication.Version, CultureInfo.InvariantCulture);
                }
            }
        }
    }
}
