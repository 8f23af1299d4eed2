/*
 * Managed entry points for Windows text measurement and drawing: GDI device-context calls from
 * gdi32 and user32, and the Uniscribe shaping API from usp10. The class holds no state or logic,
 * so ordering comes from the native contract. Callers obtain a DC, select a font into it, itemize
 * the string, shape each item, place the glyphs, then draw or measure them. A script cache handle,
 * starting at IntPtr.Zero, is passed by reference through these calls and finally released with
 * ScriptFreeCache. The Uniscribe functions return HRESULTs as plain ints, where 0 means S_OK.
 */
using System;
using System.Runtime.InteropServices;

namespace AnimationConversion
{
    internal class TextShapingNative
    {
        /// <summary>
        /// Returns the object previously selected into the DC; reselect it before deleting a font
        /// created for measuring, or the DC keeps a reference to a freed object.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Unicode, ExactSpelling = true, PreserveSig = true, SetLastError = false)]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

        [DllImport("gdi32.dll", CharSet = CharSet.Unicode, ExactSpelling = true, PreserveSig = true, SetLastError = false)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Passing IntPtr.Zero yields the screen DC; each successful call must be matched by
        /// ReleaseDC with the same window handle.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, ExactSpelling = true, PreserveSig = true, SetLastError = false)]
        public static extern IntPtr GetDC(IntPtr hWnd);

        /// <summary>
        /// SetLastError is enabled here only, so Marshal.GetLastWin32Error is meaningful after a
        /// zero result from this call alone.
        /// </summary>
        [DllImport("gdi32.dll", SetLastError = true)]
        public static extern IntPtr CreateCompatibleDC([In] IntPtr hdc);

        [DllImport("user32.dll")]
        public static extern bool ReleaseDC(IntPtr hWnd, IntPtr hDC);

        /// <summary>
        /// Frees the cache that Uniscribe allocated lazily on first use and writes zero back
        /// through the ref, so a second free is harmless.
        /// </summary>
        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptFreeCache(ref IntPtr psc);

        /// <summary>
        /// pItems must hold cMaxItems + 1 entries because a terminal item is written after the last
        /// real one; item i spans pItems[i].iCharPos up to pItems[i + 1].iCharPos. For "abc" in one
        /// script, pcItems is 1 and the terminal item starts at 3. A buffer that is too small
        /// yields E_OUTOFMEMORY, and the caller should retry with a larger one.
        /// </summary>
        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptItemize([In, MarshalAs(UnmanagedType.LPWStr)] String pwcInChars, int cInChars, int cMaxItems, ref ScriptControl psControl, ref ScriptState psState, [Out] ScriptItem[] pItems, out int pcItems);

        /// <summary>
        /// Maps bidi embedding levels, one per run, to visual order. Two adjacent runs at level 1
        /// give piVisualToLogical {1, 0}, so the right-to-left runs swap places on screen.
        /// </summary>
        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptLayout(int cRuns, [In] byte[] pbLevel, [Out] int[] piVisualToLogical, [Out] int[] piLogicalToVisual);

        /// <summary>
        /// cMaxGlyphs is commonly sized as 1.5 × cChars + 16, for example 31 slots for 10
        /// characters; E_OUTOFMEMORY signals a short buffer. With hdc zero, E_PENDING means the
        /// cache lacks font data, so the caller selects the font into a DC and calls again.
        /// </summary>
        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptShape(IntPtr hdc, ref IntPtr psc, [In, MarshalAs(UnmanagedType.LPWStr)] String pwcChars, int cChars, int cMaxGlyphs, ref ScriptAnalysis psa, [Out] ushort[] pwOutGlyphs, [Out] ushort[] pwLogClust, [Out] VisualAttributes[] psva, out int pcGlyphs);

        /// <summary>
        /// Consumes the glyphs and visual attributes from ScriptShape with the same cache and
        /// analysis, producing per-glyph advances, offsets and the run's total ABC width.
        /// </summary>
        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptPlace(IntPtr hdc, ref IntPtr psc, ushort[] pwGlyphs, int cGlyphs, VisualAttributes[] psva, ref ScriptAnalysis psa, [Out] int[] piAdvance, [Out] GlyphOffset[] pGoffset, ref AbcWidths pABC);

        /// <summary>
        /// pwcReserved must be null and iReserved zero; the glyph, advance and offset arrays come
        /// from ScriptShape and ScriptPlace for this same run.
        /// </summary>
        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptTextOut(IntPtr hdc, ref IntPtr psc, int x, int y, uint fuOptions, [In] TextRectangle[] lprc, ref ScriptAnalysis psa, [In, MarshalAs(UnmanagedType.LPWStr)] String pwcReserved, int iReserved, [In] ushort[] pwGlyphs, int cGlyphs, [In] int[] piAdvance, [In] int[] piJustify, ref GlyphOffset pGoffset);

        /// <summary>
        /// Spreads the difference between the run's width and iDx across glyphs according to their
        /// justification class; piJustify then replaces the advances when drawing.
        /// </summary>
        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptJustify([In] VisualAttributes[] psva, [In] int[] piAdvance, int cGlyphs, int iDx, int iMinKashida, [Out] int[] piJustify);

        /// <summary>
        /// Fills one logical attribute per character (cChars entries), giving valid caret stops,
        /// word stops and line-break opportunities for wrapping.
        /// </summary>
        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptBreak([In, MarshalAs(UnmanagedType.LPWStr)] String pwcChars, int cChars, ref ScriptAnalysis psa, [Out] LogicalAttribute[] psla);

        /// <summary>
        /// Converts a character index to an x offset within one shaped and placed run; fTrailing
        /// selects the trailing rather than the leading edge of that character.
        /// </summary>
        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptCPtoX(int iCP, [MarshalAs(UnmanagedType.Bool)] bool fTrailing, int cChars, int cGlyphs, [In] ushort[] pwLogClust, [In] VisualAttributes[] psva, [In] int[] piAdvance, ref ScriptAnalysis psa, [Out] int[] piX);

        /// <summary>
        /// Inverse of ScriptCPtoX: hit-tests an x offset to a character index, and piTrailing
        /// reports how many positions past the leading edge the hit lies.
        /// </summary>
        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptXtoCP(int iX, int cChars, int cGlyphs, [In] ushort[] pwLogClust, [In] VisualAttributes[] psva, [In] int[] piAdvance, ref ScriptAnalysis psa, [Out] int[] piCP, [Out] int[] piTrailing);

        /// <summary>
        /// Turns glyph advances into per-character widths using the cluster map, so each character
        /// of a ligature receives a share of its width.
        /// </summary>
        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptGetLogicalWidths(ref ScriptAnalysis psa, int cChars, int cGlyphs, [In] int[] piGlyphWidth, [In] ushort[] pwLogClust, ref VisualAttributes psva, [Out] int[] piDx);

        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptApplyLogicalWidth([In] int[] piDx, int cChars, int cGlyphs, [In] ushort[] pwLogClust, ref VisualAttributes psva, [In] int[] piAdvance, ref ScriptAnalysis psa, ref AbcWidths pABC, [Out] int[] piJustify);

        /// <summary>
        /// Maps characters straight to glyphs through the font's cmap without shaping; S_FALSE
        /// means some characters fell back to the default glyph.
        /// </summary>
        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptGetCMap(IntPtr hdc, ref IntPtr psc, [In, MarshalAs(UnmanagedType.LPWStr)] String pwcInChars, int cChars, uint dwFlags, [Out] ushort[] pwOutGlyphs);
        
        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptGetGlyphABCWidth(IntPtr hdc, ref IntPtr psc, ushort wGlyph, ref AbcWidths pABC);

        /// <summary>
        /// The returned pointer addresses an array of property pointers indexed by script number;
        /// Uniscribe owns that memory and the caller must not free it.
        /// </summary>
        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptGetProperties(out IntPtr ppSp, out int piNumScripts);

        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptGetFontProperties(IntPtr hdc, ref IntPtr psc, out FontProperties sfp);

        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptCacheGetHeight(IntPtr hdc, ref IntPtr psc, out int tmHeight);

        /// <summary>
        /// The string is passed as a raw pointer, so the caller marshals it and keeps it alive for
        /// the call. The analysis written to pssa must be released with ScriptStringFree.
        /// </summary>
        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptStringAnalyse(IntPtr hdc, IntPtr pString, int cString, int cGlyphs, int iCharset, uint dwFlags, int iReqWidth, ref ScriptControl psControl, ref ScriptState psState, [In] int[] piDx, ref TabDefinition pTabdef, ref byte pbInClass, ref IntPtr pssa);

        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptStringFree(ref IntPtr pssa);

        /// <summary>
        /// These accessors return pointers into the analysis itself; they become invalid once
        /// ScriptStringFree releases it.
        /// </summary>
        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ScriptString_pSize(IntPtr ssa);

        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ScriptString_pcOutChars(IntPtr ssa);

        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ScriptString_pLogAttr(IntPtr ssa);

        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptStringGetOrder(IntPtr ssa, out uint[] puOrder);

        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptStringCPtoX(IntPtr ssa, int icp, [MarshalAs(UnmanagedType.Bool)] bool fTrailing, ref int pX);

        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptStringXtoCP(IntPtr ssa, int iX, out int piCh, out int piTrailing);

        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptStringGetLogicalWidths(IntPtr ssa, [Out] int[] piDx);

        /// <summary>
        /// Returns S_FALSE when the analysed string contains invalid sequences, and S_OK otherwise.
        /// </summary>
        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptStringValidate(IntPtr ssa);

        /// <summary>
        /// iMinSel and iMaxSel give the character range drawn as selected; equal values draw no
        /// selection.
        /// </summary>
        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptStringOut(IntPtr ssa, int iX, int iY, uint uOptions, [In] TextRectangle[] prc, int iMinSel, int iMaxSel, [MarshalAs(UnmanagedType.Bool)] bool fDisabled);

        /// <summary>
        /// Returns S_OK when the text needs complex-script processing and S_FALSE when simple
        /// per-character output suffices.
        /// </summary>
        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptIsComplex([In, MarshalAs(UnmanagedType.LPWStr)] String pwcInChars, int cInChars, uint dwFlags);

        /// <summary>
        /// Records the locale's digit-substitution settings, which ScriptApplyDigitSubstitution
        /// turns into the control and state passed to ScriptItemize.
        /// </summary>
        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptRecordDigitSubstitution(uint locale, out DigitSubstitution psds);

        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptApplyDigitSubstitution([In] DigitSubstitution psds, out ScriptControl psc, out ScriptState pss);

        /// <summary>
        /// Script, language and feature tags are four-byte OpenType tags packed into a uint; the
        /// outputs feed ScriptPlaceOpenType with the same tags and cache.
        /// </summary>
        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptShapeOpenType(IntPtr hdc, ref IntPtr psc, ref ScriptAnalysis psa, uint tagScript, uint tagLangSys, [In] int[] rcRangeChars, ref IntPtr rpRangeProperties, int cRanges, [In, MarshalAs(UnmanagedType.LPWStr)] String pwcChars, int cChars, int cMaxGlyphs, [Out] ushort[] pwLogClust, [Out] CharProperties[] pCharProps, [Out] ushort[] pwOutGlyphs, [Out] GlyphProperties[] pOutGlyphProps, out int pcGlyphs);

        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptPlaceOpenType(IntPtr hdc, ref IntPtr psc, ref ScriptAnalysis psa, uint tagScript, uint tagLangSys, [In] int[] rcRangeChars, ref IntPtr rpRangeProperties, int cRanges, [In, MarshalAs(UnmanagedType.LPWStr)] String pwcChars, [In] ushort[] pwLogClust, [In] CharProperties[] pCharProps, int cChars, [In] ushort[] pwGlyphs, ref GlyphProperties pGlyphProps, int cGlyphs, [In] int[] piAdvance, [Out] GlyphOffset[] pGoffset, out AbcWidths pABC);

        /// <summary>
        /// Writes one script tag per item into pScriptTags, alongside the items, with the same
        /// terminal-item sizing rule as ScriptItemize.
        /// </summary>
        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptItemizeOpenType([In, MarshalAs(UnmanagedType.LPWStr)] String pwcInChars, int cInChars, int cMaxItems, ref ScriptControl psControl, ref ScriptState psState, [Out] ScriptItem[] pItems, [Out] uint[] pScriptTags, ref int pcItems);

        /// <summary>
        /// Lists the OpenType script tags the selected font supports; the language and feature
        /// queries below narrow the choice once a script tag is known.
        /// </summary>
        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptGetFontScriptTags(IntPtr hdc, ref IntPtr psc, [In] ScriptAnalysis[] psa, int cMaxTags, [Out] uint[] pScriptTags, out int pcTags);

        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptGetFontLanguageTags(IntPtr hdc, ref IntPtr psc, [In] ScriptAnalysis[] psa, uint tagScript, int cMaxTags, [Out] uint[] pLangSysTags, out int pcTags);

        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptGetFontFeatureTags(IntPtr hdc, ref IntPtr psc, [In] ScriptAnalysis[] psa, uint tagScript, uint tagLangSys, int cMaxTags, [Out] uint[] pFeatureTags, out int pcTags);

        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptGetFontAlternateGlyphs(IntPtr hdc, ref IntPtr psc, [In] ScriptAnalysis[] psa, uint tagScript, uint tagLangSys, uint tagFeature, ushort wGlyphId, int cMaxAlternates, [Out] ushort[] pAlternateGlyphs, out int pcAlternates);

        /// <summary>
        /// Applies one substitution feature to a single glyph; lParameter picks which alternate is
        /// used, for example one reported by ScriptGetFontAlternateGlyphs.
        /// </summary>
        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptSubstituteSingleGlyph(IntPtr hdc, ref IntPtr psc, [In] ScriptAnalysis[] psa, uint tagScript, uint tagLangSys, uint tagFeature, int lParameter, ushort wGlyphId, out ushort pwOutGlyphId);

        /// <summary>
        /// Applies one positioning feature to a single glyph, returning an adjusted advance and
        /// offset without shaping a whole run.
        /// </summary>
        [DllImport("usp10.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScriptPositionSingleGlyph(IntPtr hdc, ref IntPtr psc, [In] ScriptAnalysis[] psa, uint tagScript, uint tagLangSys, uint tagFeature, int lParameter, ushort wGlyphId, int iAdvance, GlyphOffset goffset, out int piOutAdvance, out GlyphOffset pOutGoffset);
    }
}
