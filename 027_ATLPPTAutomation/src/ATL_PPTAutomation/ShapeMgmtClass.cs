/*
 * Wraps a COM class for managed callers. Every method is declared extern, so the runtime forwards
 * each call to the COM object created for this class: int, short and float values pass as plain
 * values, and strings pass as BSTRs in both directions. Through it a caller can attach a
 * presentation, read counts, text, positions, hyperlinks, font and bullet details for the
 * paragraphs, lines, words, characters and same-format groups of a shape, save the shape as an
 * image, and read values from an intermediate XML file. Several getters take only an index, and
 * the paragraph, line or word they refer to is not part of their own arguments; only a separate
 * count call receives that location.
 */
using System;
using System.Runtime.InteropServices;

namespace ATL_PPTAutomation
{
    /// <summary>
    /// ComImport with this Guid makes new ShapeMgmtClass() create the COM object registered under
    /// that CLSID. ClassInterfaceType.None stops an extra class interface from being generated. In
    /// ComSourceInterfaces, the trailing \0\0 ends the null-separated list of event interface
    /// names; that list format is what the attribute expects.
    /// </summary>
    [ComImport, Guid("6CA2C8D6-BF65-4A9A-8347-E9A9B86C1624"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("ATL_PPTAutomation._IShapeMgmtEvents\0\0")]
    public class ShapeMgmtClass : IShapeMgmt, ShapeMgmt, _IShapeMgmtEvents_Event, IShapeMgmt1
    {
        /// <summary>
        /// Each DispId is the dispatch ID used for late-bound IDispatch calls, and it has to match
        /// the server's type library. Changing one sends name-based calls to the wrong member.
        /// </summary>
        [DispId(2)]
        public virtual extern void StartAutomation();

        /// <summary>
        /// Width and height go to the server unchanged, and there is no return value. Without
        /// PreserveSig, a failing HRESULT from the server surfaces here as a COMException.
        /// </summary>
        [DispId(15)]
        public virtual extern void SaveShapeAsPNG(int iWidth_in, int iHeight_in);

        [DispId(16)]
        public virtual extern void SaveShapeAsJPG(int iWidth_in, int iHeight_in);

        [DispId(18)]
        public virtual extern void SaveShapeImageAsBMP(int iWidth_in, int iHeight_in);

        [DispId(20)]
        public virtual extern void SaveShapeAsEMF(int iWidth_in, int iHeight_in);

        /// <summary>
        /// Counts come back as 16-bit short values, not int.
        /// </summary>
        [DispId(25)]
        public virtual extern short get_LinesCountInTheParagraph(int iParagraphIndex_in);

        [DispId(27)]
        public virtual extern short get_WordsCountInTheLine(int iLineIndex_in);

        [DispId(28)]
        public virtual extern short get_WordsCountInTheParagraph(int iParagraphIndex_in);

        [DispId(29)]
        public virtual extern short get_CharactersCountInTheParagraph(int iParagraphIndex_in);

        [DispId(31)]
        public virtual extern short get_CharactersCountInTheLine(int iLineIndex_in);

        [DispId(32)]
        public virtual extern short get_CharactersCountInTheWord(int iWordIndex_in);

        /// <summary>
        /// The marshaler turns the returned BSTR into a managed string and frees the native copy.
        /// </summary>
        [DispId(33)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_LineText(int iLineIndex_in);

        [DispId(34)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_LineTextInTheParagraph(int iParagraph_in, int iLineIndex_in);

        [DispId(35)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_WordText(int iWordIndex_in);

        /// <summary>
        /// Returns nothing, so the font data this call collects for the character is not handed
        /// back through it.
        /// </summary>
        [DispId(36)]
        public virtual extern void RetrieveFontInfoForTheCharacter(int iCharacterIndex_in);

        [DispId(45)]
        public virtual extern float get_LeftParagraphCoOrdinate(int iParagraphIndex_in);

        [DispId(46)]
        public virtual extern float get_TopParagraphCoOrdinates(int iParagraphIndex);

        [DispId(47)]
        public virtual extern float get_ParagraphHeight(int iParagraphIndex_in);

        [DispId(48)]
        public virtual extern float get_ParagraphWidth(int iParagraphIndex_in);

        /// <summary>
        /// The full path is marshaled as a BSTR; an empty or wrong path is reported only through a
        /// failing HRESULT from the server.
        /// </summary>
        [DispId(53)]
        public virtual extern void AttachPresentation(
            [MarshalAs(UnmanagedType.BStr)] string bstrPresentationNameWithFullPath_in);

        [DispId(54)]
        public virtual extern void DetachPresentation();

        [DispId(55)]
        public virtual extern void AttachActivePresentation();

        [DispId(56)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_CharacterText(int iIndex_in);

        [DispId(57)]
        public virtual extern float get_CoordinateCharacterLeft(int iIndex_in);

        [DispId(58)]
        public virtual extern float get_CoordinateCharacterTop(int iIndex_in);

        [DispId(59)]
        public virtual extern float get_CharacterHeight(int iIndex_in);

        [DispId(60)]
        public virtual extern float get_CharacterWidth(int iIndex_in);

        /// <summary>
        /// Like RetrieveFontInfoForTheCharacter, this has no return value, so the bullet data for
        /// the paragraph is not returned by this call.
        /// </summary>
        [DispId(67)]
        public virtual extern void RetrieveBulletInfo(int iParagraphIndex_in);

        [DispId(78)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_CharacterHyperLink(int iIndex_in);

        /// <summary>
        /// This is the only group member that receives a paragraph and a line. The group getters
        /// below take just a group index.
        /// </summary>
        [DispId(83)]
        public virtual extern int get_CountOfGroupsHavingSameFormatsInTheLine(int iParagraph_in, int iLineIndex_in);

        /// <summary>
        /// The group index here carries no paragraph or line, so which line's groups it reads is
        /// not set by this call's arguments.
        /// </summary>
        [DispId(84)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_GroupStringHavingSameFormatInTheLine(int iGroupIndex_in);

        [DispId(85)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_GroupFontNameHavingSameFormatInTheLine(int iGroupIndex_in);

        [DispId(86)]
        public virtual extern float get_GroupFontSizeHavingSameFormatInTheLine(int iGroupIndex_in);

        [DispId(87)]
        public virtual extern int get_GroupFontColorHavingSameFormatInTheLine(int iGroupIndex_in);

        [DispId(88)]
        public virtual extern int get_GroupFontBoldStatusHavingSameFormatInTheLine(int iGroupIndex_in);

        [DispId(89)]
        public virtual extern int get_GroupFontItalicStatusHavingSameFormatInTheLine(int iGroupIndex_in);

        [DispId(90)]
        public virtual extern int get_GroupFontUnderlineStatusHavingSameFormatInTheLine(int iGroupIndex_in);

        [DispId(91)]
        public virtual extern float get_GroupCoOrdinateLeftHavingSameFormatInTheLine(int iGroupIndex_in);

        [DispId(92)]
        public virtual extern float get_GroupCoOrdinateTopHavingSameFormatInTheLine(int iGroupIndex_in);

        [DispId(99)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_GroupHyperLinkHavingSameFormatInTheLine(int iGroupIndex_in);

        [DispId(100)]
        public virtual extern int get_IsTheGroupStringHavingSameFormatInTheLineBulleted(int iGroupIndex_in);

        [DispId(112)]
        public virtual extern int get_ParagraphBulletType(int iParagraphIndex_in);

        /// <summary>
        /// This count takes paragraph, line and word together, while the four character getters
        /// that follow take only a character index.
        /// </summary>
        [DispId(114)]
        public virtual extern int get_CharactersCountOnParaLineWord(int iPara_in, int iLine_in, int iWord_in);

        [DispId(115)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ShapeIDFromPublishedHTMLForPowerPoint2007(int iShapeIndex_in);

        /// <summary>
        /// Only a character index is passed; the paragraph, line and word are not arguments of this
        /// call.
        /// </summary>
        [DispId(116)]
        public virtual extern float get_CharacterWidthOnParaLineWord(int iCharIndex_in);

        [DispId(117)]
        public virtual extern float get_CharacterHeightOnParaLineWord(int iCharIndex_in);

        [DispId(118)]
        public virtual extern float get_CharacterTopOnParaLineWord(int iCharIndex_in);

        [DispId(119)]
        public virtual extern float get_CharacterLeftOnParaLineWord(int iCharIndex_in);

        /// <summary>
        /// Unlike the neighbouring OnParaLineWord getters, this one receives all four indices in
        /// the same call.
        /// </summary>
        [DispId(124)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_CharacterTextOnParaLineWord(int iPara_in, int iLine_in, int iWord_in, int iChar_in);

        [DispId(125)]
        public virtual extern void RetrieveFontInfoForTheCharacterOnParaLineWord(int iCharacterIndex_in);

        [DispId(126)]
        public virtual extern void GetBulletInfo(int iParagraphIndex_in);

        [DispId(127)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_CharHyperLinkOnParaLineWord(int iCharIndex_in);

        [DispId(128)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParagraphBulletString(int iParagraphIndex_in);

        [DispId(129)]
        public virtual extern float get_GroupHeightHavingSameFormat(int iGroupIndex_in);

        [DispId(130)]
        public virtual extern float get_GroupWidthHavingSameFormat(int iGroupIndex_in);

        [DispId(134)]
        public virtual extern void CopyShape();

        [DispId(140)]
        public virtual extern int get_GroupFontSuperScriptStatusHavingSameFormatInTheLine(int iGroupIndex_in);

        /// <summary>
        /// [In] only states the direction; a by-value int is marshaled the same way without it.
        /// </summary>
        [DispId(141)]
        public virtual extern int get_GroupFontSubScriptStatusHavingSameFormatInTheLine(
            [In] int iGroupIndex_in);

        [DispId(144)]
        public virtual extern float get_GroupCoOrdinateTopValHavingSameFormatInTheLine([In] int iGroupIndex_in);

        /// <summary>
        /// The slide index and shape ID are passed as strings, not numbers, alongside the XML file
        /// path, all as input-only BSTRs.
        /// </summary>
        [DispId(145)]
        public virtual extern int get_ShapeEquationStatusFromInterMediateXML(
            [In, MarshalAs(UnmanagedType.BStr)] string bstrInterMediateXmlFilePath,
            [In, MarshalAs(UnmanagedType.BStr)] string bstrSlideIndex,
            [In, MarshalAs(UnmanagedType.BStr)] string bstrShapeID);

        [DispId(146)]
        public virtual extern void SetCurrentMaster([In] int designIndex, [In] int layoutIndex);

        /// <summary>
        /// These explicit implementations give IShapeMgmt1 its own entries. A call made through
        /// that interface reaches the same COM object as the public members above.
        /// </summary>
        extern void IShapeMgmt1.StartAutomation();

        extern void IShapeMgmt1.SaveShapeAsPNG(int iWidth_in, int iHeight_in);

        extern void IShapeMgmt1.SaveShapeAsJPG(int iWidth_in, int iHeight_in);

        extern void IShapeMgmt1.SaveShapeImageAsBMP(int iWidth_in, int iHeight_in);

        extern void IShapeMgmt1.SaveShapeAsEMF(int iWidth_in, int iHeight_in);

        extern void IShapeMgmt1.RetrieveFontInfoForTheCharacter(int iCharacterIndex_in);

        extern void IShapeMgmt1.AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationNameWithFullPath_in);

        extern void IShapeMgmt1.DetachPresentation();

        extern void IShapeMgmt1.AttachActivePresentation();

        extern void IShapeMgmt1.RetrieveBulletInfo(int iParagraphIndex_in);

        extern void IShapeMgmt1.RetrieveFontInfoForTheCharacterOnParaLineWord(int iCharacterIndex_in);

        extern void IShapeMgmt1.GetBulletInfo(int iParagraphIndex_in);

        extern void IShapeMgmt1.CopyShape();

        extern void IShapeMgmt1.SetCurrentMaster([In] int designIndex, [In] int layoutIndex);

        /// <summary>
        /// No DispId is given here, so late-bound callers find this member by name. The flag is
        /// passed as a 32-bit int, not a bool.
        /// </summary>
        public virtual extern void CalculateRectOnSlideForShapeIMG(int bWithoutText);

        /// <summary>
        /// Combines a save with a rectangle calculation in one call, taking the same width, height
        /// and int flag as the separate members.
        /// </summary>
        public virtual extern void SaveShapeAsPNGAndCalcThePNGRectOnSlide(int iWidth, int iHeight, int bWithoutText);

        /// <summary>
        /// Takes the same three string inputs as get_ShapeEquationStatusFromInterMediateXML, but
        /// returns a BSTR converted to a managed string instead of an int.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ImagePathNameFromInterMediateXML(
            [MarshalAs(UnmanagedType.BStr)] string bstrInterMediateXmlFilePath,
            [MarshalAs(UnmanagedType.BStr)] string bstrSlideIndex,
            [MarshalAs(UnmanagedType.BStr)] string bstrShapeID);
    }
}
