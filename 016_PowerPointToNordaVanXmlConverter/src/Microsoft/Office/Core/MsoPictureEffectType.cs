/*
 * Lists the picture effect kinds that PictureEffect.Type reports and PictureEffects.Insert takes.
 * No member sets a value, so each one's number comes from its place in the list, counting up from
 * zero, and that number is what crosses the COM boundary.
 */
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Microsoft.Office.Core
{
    public enum MsoPictureEffectType
    {
        /// <summary>
        /// msoEffectNone is 0, the enum's default value. Adding or moving a member above another
        /// changes the number of every member after it.
        /// </summary>
        msoEffectNone,
        msoEffectBackgroundRemoval,
        msoEffectBlur,
        msoEffectBrightnessContrast,
        msoEffectCement,
        msoEffectCrisscrossEtching,
        msoEffectChalkSketch,
        msoEffectColorTemperature,
        msoEffectCutout,
        msoEffectFilmGrain,
        msoEffectGlass,
        msoEffectGlowDiffused,
        msoEffectGlowEdges,
        msoEffectLightScreen,
        msoEffectLineDrawing,
        msoEffectMarker,
        msoEffectMosiaicBubbles,
        msoEffectPaintBrush,
        msoEffectPaintStrokes,
        msoEffectPastelsSmooth,
        msoEffectPencilGrayscale,
        msoEffectPencilSketch,
        msoEffectPhotocopy,
        msoEffectPlasticWrap,
        msoEffectSaturation,
        msoEffectSharpenSoften,
        msoEffectTexturizer,
        msoEffectWatercolorSponge
    }
}
