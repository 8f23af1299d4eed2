/*
 * Declares a creatable COM class so managed code can drive a native object whose members save a
 * shape as PNG, JPG, BMP or EMF, report text layout by paragraph, line, word and character, read
 * formatting groups, bullets and rotated bounds, and query values from an intermediate XML file.
 * Every member is an extern InternalCall declaration carrying a DispId, so no managed logic runs
 * here and the runtime forwards each call to the COM object created from the class GUID. Getters
 * named get_ and marked SpecialName are indexed property accessors of the COM interfaces. A
 * failing HRESULT from the native side reaches the caller as an exception.
 */
namespace ATL_PPTAutomation
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid makes a plain new ShapeMgmt2Class() ask COM to create the object by
    /// that class ID, and FCanCreate marks it creatable. ClassInterfaceType.None means no class
    /// interface is produced, so calls go through IShapeMgmt2 and ShapeMgmt2; the second must be an
    /// interface because it follows another name in the base list.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("313F2FE3-04A5-4665-8FED-6B16A9D695A9"), ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class ShapeMgmt2Class : IShapeMgmt2, ShapeMgmt2
    {
        /// <summary>
        /// DispIds must stay equal to the ones in the COM type library, because late-bound callers
        /// dispatch by number and a renumbered member would reach the wrong native method.
        /// StartAutomation takes no arguments and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void StartAutomation();
        /// <summary>
        /// Width and height go to the native side as ints with no managed check, so zero or
        /// negative sizes are not rejected here; the other image savers below share this shape.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveShapeAsPNG(int iWidth_in, int iHeight_in);
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveShapeAsJPG(int iWidth_in, int iHeight_in);
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveShapeImageAsBMP(int iWidth_in, int iHeight_in);
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveShapeAsEMF(int iWidth_in, int iHeight_in);
        /// <summary>
        /// Counts come back as 16-bit short values while the index argument is a 32-bit int, so the
        /// argument type allows indexes the return type of a count could not hold.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19), SpecialName]
        public virtual extern short get_LinesCountInTheParagraph(int iParagraphIndex_in);
        /// <summary>
        /// Takes only a line index; no paragraph is named in the call, unlike
        /// get_LineTextInTheParagraph.
        /// </summary>
        [DispId(0x1b), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern short get_WordsCountInTheLine(int iLineIndex_in);
        [SpecialName, DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern short get_WordsCountInTheParagraph(int iParagraphIndex_in);
        [SpecialName, DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern short get_CharactersCountInTheParagraph(int iParagraphIndex_in);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
        public virtual extern short get_CharactersCountInTheLine(int iLineIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x20)]
        public virtual extern short get_CharactersCountInTheWord(int iWordIndex_in);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)]
        public virtual extern string get_LineText([In] int iLineIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22), SpecialName]
        public virtual extern string get_LineTextInTheParagraph([In] int iParagraph_in, [In] int iLineIndex_in);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)]
        public virtual extern string get_WordText([In] int iWordIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
        public virtual extern void RetrieveFontInfoForTheCharacter([In] int iCharacterIndex_in);
        [DispId(0x2d), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern float get_LeftParagraphCoOrdinate(int iParagraphIndex_in);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)]
        public virtual extern float get_TopParagraphCoOrdinates(int iParagraphIndex);
        [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern float get_ParagraphHeight(int iParagraphIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x30)]
        public virtual extern float get_ParagraphWidth(int iParagraphIndex_in);
        [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AttachPresentation([MarshalAs(UnmanagedType.BStr), In] string bstrPresentationNameWithFullPath_in);
        [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DetachPresentation();
        [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AttachActivePresentation();
        [SpecialName, DispId(0x38), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_CharacterText([In] int iIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x39)]
        public virtual extern float get_CoordinateCharacterLeft(int iIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x3a)]
        public virtual extern float get_CoordinateCharacterTop(int iIndex_in);
        [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern float get_CharacterHeight(int iIndex_in);
        [DispId(60), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern float get_CharacterWidth(int iIndex_in);
        [DispId(0x43), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RetrieveBulletInfo(int iParagraphIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4e), SpecialName]
        public virtual extern string get_CharacterHyperLink([In] int iIndex_in);
        [SpecialName, DispId(0x53), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_CountOfGroupsHavingSameFormatsInTheLine([In] int iParagraph_in, [In] int iLineIndex_in);
        [SpecialName, DispId(0x54), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_GroupStringHavingSameFormatInTheLine(int iGroupIndex_in);
        [SpecialName, DispId(0x55), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_GroupFontNameHavingSameFormatInTheLine(int iGroupIndex_in);
        [SpecialName, DispId(0x56), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern float get_GroupFontSizeHavingSameFormatInTheLine(int iGroupIndex_in);
        [SpecialName, DispId(0x57), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_GroupFontColorHavingSameFormatInTheLine(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x58), SpecialName]
        public virtual extern int get_GroupFontBoldStatusHavingSameFormatInTheLine(int iGroupIndex_in);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(0x59)]
        public virtual extern int get_GroupFontItalicStatusHavingSameFormatInTheLine(int iGroupIndex_in);
        [DispId(90), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern int get_GroupFontUnderlineStatusHavingSameFormatInTheLine(int iGroupIndex_in);
        [DispId(0x5b), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern float get_GroupCoOrdinateLeftHavingSameFormatInTheLine(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5c), SpecialName]
        public virtual extern float get_GroupCoOrdinateTopHavingSameFormatInTheLine(int iGroupIndex_in);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(0x63)]
        public virtual extern string get_GroupHyperLinkHavingSameFormatInTheLine(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(100), SpecialName]
        public virtual extern int get_IsTheGroupStringHavingSameFormatInTheLineBulleted(int iGroupIndex_in);
        [SpecialName, DispId(0x70), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_ParagraphBulletType(int iParagraphIndex_in);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(0x72)]
        public virtual extern int get_CharactersCountOnParaLineWord(int iPara_in, int iLine_in, int iWord_in);
        [DispId(0x73), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern string get_ShapeIDFromPublishedHTMLForPowerPoint2007(int iShapeIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x74)]
        public virtual extern float get_CharacterWidthOnParaLineWord(int iCharIndex_in);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(0x75)]
        public virtual extern float get_CharacterHeightOnParaLineWord(int iCharIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x76), SpecialName]
        public virtual extern float get_CharacterTopOnParaLineWord(int iCharIndex_in);
        [DispId(0x77), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern float get_CharacterLeftOnParaLineWord(int iCharIndex_in);
        [SpecialName, DispId(0x7c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_CharacterTextOnParaLineWord(int iPara_in, int iLine_in, int iWord_in, int iChar_in);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7d)]
        public virtual extern void RetrieveFontInfoForTheCharacterOnParaLineWord(int iCharacterIndex_in);
        [DispId(0x7e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetBulletInfo(int iParagraphIndex_in);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(0x7f)]
        public virtual extern string get_CharHyperLinkOnParaLineWord(int iCharIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x80), SpecialName]
        public virtual extern string get_ParagraphBulletString(int iParagraphIndex_in);
        [SpecialName, DispId(0x81), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern float get_GroupHeightHavingSameFormat(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(130)]
        public virtual extern float get_GroupWidthHavingSameFormat(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x86)]
        public virtual extern void CopyShape();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(140)]
        public virtual extern int get_GroupFontSuperScriptStatusHavingSameFormatInTheLine(int iGroupIndex_in);
        [SpecialName, DispId(0x8d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_GroupFontSubScriptStatusHavingSameFormatInTheLine([In] int iGroupIndex_in);
        [SpecialName, DispId(0x90), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern float get_GroupCoOrdinateTopValHavingSameFormatInTheLine([In] int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x91), SpecialName]
        public virtual extern int get_ShapeEquationStatusFromInterMediateXML([In, MarshalAs(UnmanagedType.BStr)] string bstrInterMediateXmlFilePath, [In, MarshalAs(UnmanagedType.BStr)] string bstrSlideIndex, [In, MarshalAs(UnmanagedType.BStr)] string bstrShapeID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x92)]
        public virtual extern void SetCurrentMaster([In] int designIndex, [In] int layoutIndex);
        [DispId(0x1f5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CalculateRectOnSlideForShapeIMG(int bWithoutText);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f6)]
        public virtual extern void SaveShapeAsPNGAndCalcThePNGRectOnSlide(int iWidth, int iHeight, int bWithoutText);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f8)]
        public virtual extern string get_ImagePathNameFromInterMediateXML([MarshalAs(UnmanagedType.BStr), In] string bstrInterMediateXmlFilePath, [MarshalAs(UnmanagedType.BStr), In] string bstrSlideIndex, [MarshalAs(UnmanagedType.BStr), In] string bstrShapeID);
        [DispId(0x3e9), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern float get_ParagraphRotatedLeft(int iParaIndex);
        [SpecialName, DispId(0x3ea), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern float get_ParagraphRotatedTop(int iParaIndex);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(0x3eb)]
        public virtual extern float get_CharacterRotatedLeft(int iIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3ec), SpecialName]
        public virtual extern float get_CharacterRotatedTop(int iIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3ed)]
        public virtual extern void GetParagraphRotatedBounds([In] int iParaIndex, out float fX1, out float fY1, out float fX2, out float fY2, out float fX3, out float fY3, out float fX4, out float fY4);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3ef)]
        public virtual extern void GetCharacterRotatedBounds([In] int iCharIndex_in, out float fX1, out float fY1, out float fX2, out float fY2, out float fX3, out float fY3, out float fX4, out float fY4);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f1)]
        public virtual extern void GetFirstLetterPositionInParagraph([In] int iParaIndex_in, out float fLeft_out, out float fTop_out);
        [DispId(0x3f2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetFirstLetteBoundInParagraph([In] int iParaIndex_in, out float fX1, out float fY1, out float fX2, out float fY2, out float fX3, out float fY3, out float fX4, out float fY4);
        [DispId(0x3f3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartGroupShapesOperation();
        [DispId(0x458), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StopGroupShapeOperation();
        [DispId(0x45a), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_TagValue([In, MarshalAs(UnmanagedType.BStr)] string __MIDL__IShapeMgmt20000);
    }
}
