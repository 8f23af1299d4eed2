using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
namespace ZendaVik.TelneRex
{
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class MainSequence : List<Effect>
    {
        public static implicit operator SolvanexSequence(MainSequence mainSequence)
        {
            SolvanexSequence solvanexSequence = new SolvanexSequence();
            // initialize an effect group object 
            EffectGroup effectGroup = new EffectGroup();
            // Previous duration to calculate the delay of an effect which should start after the completion of a previous effect
            float previousDuration = 0;
            // singleEffectGroupDelay to calculate the delay of an effect which should start after the completion of a particular same shape effect
            float singleEffectGroupDelay = 0;

            //loop the main sequence to convert it into solvanex sequence format
            foreach (Effect effect in mainSequence)
            {
                // Set effect's duration from Effect Handler
                effect.SolvanexDuration = EffectHandler.GetSolvanexDurationFromEffect(effect);
                switch (effect.Start)
                {
                    case StartType.OnClick:
                        // Calculation for the delay between the effect groups occured by clicks event
                        previousDuration += effectGroup.Duration;
                        
                        if (effectGroup.Effects.Count > 0)
                        {
                            // Accumulation of all the effect groups
                            solvanexSequence.EffectGroups.Add(effectGroup);
                        }

                        /* Re-initialize an effect group object for the next list of effects got grouped by click effect */
                        effectGroup = new EffectGroup();
                        /* When an effect which has the start type As CLick
                         Effect should start directly with its delay */ 
                        effect.SolvanexDelay = effect.Delay;
                        effectGroup.Duration = effect.Delay + effect.SolvanexDuration;
                        // Reset the single effect group delay
                        singleEffectGroupDelay = 0;
                        break;
                    case StartType.WithPrevious:
                        /* Manages the effects needs to start along with previous effect's start */
                        /* Effect which started with the preivous effect, 
                            should start direclty after the delay from the previous effect's start */
                        effect.SolvanexDelay = singleEffectGroupDelay + effect.Delay;
                        /* if the effect's end time is greater than the current group duration, 
                         the group duration becomes the effect's end time */
                        if (effectGroup.Duration < (effect.SolvanexDelay + effect.SolvanexDuration))
                        {
                            effectGroup.Duration = (effect.SolvanexDelay + effect.SolvanexDuration);
                        }
                        break;
                    case StartType.AfterPreviouss:
                        /* Manages the effects needs to start after previous effect's completion */
                        /* Assign single effect group duration with the current duration, 
                         so that the next effect which has the StartType As With effect, 
                         will start after the previous effect */
                        singleEffectGroupDelay = effectGroup.Duration;
                        /* Effect's start time of this effect = pervious duration + Delay */
                        effect.SolvanexDelay = singleEffectGroupDelay + effect.Delay;
                        /* Effect's completion time of this effect = Effect's start time + duration of an effect  */
                        effectGroup.Duration = (effect.SolvanexDelay + effect.SolvanexDuration);
                        break;
                    default:
                        break;
                }

                /* Manage the effects applied to the shape itself 
                 for e.g. move the Image in which no text will be there */ 
                if (effect.Shape.SpecialType != SolvanexSpecialShapeType.None)
                {
                    effect.EffectAppliedTo = EffectAppliedTo.Shape;
                }
                /* Add the effect to the effect group */
                effectGroup.Effects.Add(effect);
            }
            /* Sum the duration of effect groups to get an entire duration of the presentation */
            solvanexSequence.Duration = previousDuration + effectGroup.Duration;
            /* Accumulate the last effect group to the on to the solvanex seqeunce object */
            if (effectGroup.Effects.Count > 0)
            {
                solvanexSequence.EffectGroups.Add(effectGroup);
            }
            return solvanexSequence;
        }
    }
}
