/*
 * Declares a managed view of an existing COM interface so .NET code can call into an external
 * automation component. The interface extends IShapeMgmt, redeclares one inherited member and adds
 * methods that take integer indices, image sizes or BSTR paths and return counts, coordinates,
 * integer codes or strings. No logic runs here: each call is forwarded by the runtime's COM
 * interop to whatever object implements the interface, and the attributes decide how arguments and
 * results cross that boundary.
 */
namespace ATL_PPTAutomation {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport means .NET supplies no implementation, so an instance is obtained by casting a COM
    /// object, which the runtime queries with this Guid as the interface ID. The dual and
    /// dispatchable flags allow calls through both the vtable and IDispatch. For vtable calls,
    /// slots follow declaration order, so reordering, inserting or removing members breaks
    /// early-bound callers even when every DispId stays the same.
    /// </summary>
    [ComImport(), Guid("939E3F3E-5EA0-476C-A1B0-C8FB2895CF20"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IShapeMgmt1 : IShapeMgmt {
        
        /// <summary>
        /// The new modifier hides the base declaration. The runtime does not copy base interface
        /// members into a derived COM interface's vtable, so a member has to be declared here to
        /// occupy a slot of this interface.
        /// </summary>
        [DispId(2)]
        new void StartAutomation();
        
        [DispId(15)]
        void SaveShapeAsPNG(int iWidth_in, int iHeight_in);
        
        [DispId(16)]
        void SaveShapeAsJPG(int iWidth_in, int iHeight_in);
        
        [DispId(18)]
        void SaveShapeImageAsBMP(int iWidth_in, int iHeight_in);
        
        [DispId(20)]
        void SaveShapeAsEMF(int iWidth_in, int iHeight_in);
        
        /// <summary>
        /// Members named get_ are ordinary methods carrying DispIds, not C# properties, so callers
        /// invoke them with parentheses. The short return type is 16 bits, so this signature cannot
        /// represent a count above 32767.
        /// </summary>
        [DispId(25)]
        short get_LinesCountInTheParagraph(int iParagraphIndex_in);
        
        [DispId(27)]
        short get_WordsCountInTheLine(int iLineIndex_in);
        
        [DispId(28)]
        short get_WordsCountInTheParagraph(int iParagraphIndex_in);
        
        [DispId(29)]
        short get_CharactersCountInTheParagraph(int iParagraphIndex_in);
        
        [DispId(31)]
        short get_CharactersCountInTheLine(int iLineIndex_in);
        
        [DispId(32)]
        short get_CharactersCountInTheWord(int iWordIndex_in);
        
        /// <summary>
        /// The BStr return attribute makes the runtime convert the returned BSTR into a managed
        /// string and release the native copy.
        /// </summary>
        [DispId(33)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_LineText(int iLineIndex_in);
        
        [DispId(34)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_LineTextInTheParagraph(int iParagraph_in, int iLineIndex_in);
        
        [DispId(35)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_WordText(int iWordIndex_in);
        
        /// <summary>
        /// The method returns void and has no out parameters, so no result comes back through this
        /// call itself.
        /// </summary>
        [DispId(36)]
        void RetrieveFontInfoForTheCharacter(int iCharacterIndex_in);
        
        [DispId(45)]
        float get_LeftParagraphCoOrdinate(int iParagraphIndex_in);
        
        [DispId(46)]
        float get_TopParagraphCoOrdinates(int iParagraphIndex);
        
        [DispId(47)]
        float get_ParagraphHeight(int iParagraphIndex_in);
        
        [DispId(48)]
        float get_ParagraphWidth(int iParagraphIndex_in);
        
        /// <summary>
        /// The caller passes an ordinary .NET string, which the runtime marshals as a BSTR for the
        /// duration of the call.
        /// </summary>
        [DispId(53)]
        void AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationNameWithFullPath_in);
        
        [DispId(54)]
        void DetachPresentation();
        
        [DispId(55)]
        void AttachActivePresentation();
        
        [DispId(56)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_CharacterText(int iIndex_in);
        
        [DispId(57)]
        float get_CoordinateCharacterLeft(int iIndex_in);
        
        [DispId(58)]
        float get_CoordinateCharacterTop(int iIndex_in);
        
        [DispId(59)]
        float get_CharacterHeight(int iIndex_in);
        
        [DispId(60)]
        float get_CharacterWidth(int iIndex_in);
        
        [DispId(67)]
        void RetrieveBulletInfo(int iParagraphIndex_in);
        
        [DispId(78)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_CharacterHyperLink(int iIndex_in);
        
        /// <summary>
        /// The group getters that follow take only a group index, so the paragraph and line they
        /// refer to are not part of their own signatures.
        /// </summary>
        [DispId(83)]
        int get_CountOfGroupsHavingSameFormatsInTheLine(int iParagraph_in, int iLineIndex_in);
        
        [DispId(84)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_GroupStringHavingSameFormatInTheLine(int iGroupIndex_in);
        
        [DispId(85)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_GroupFontNameHavingSameFormatInTheLine(int iGroupIndex_in);
        
        [DispId(86)]
        float get_GroupFontSizeHavingSameFormatInTheLine(int iGroupIndex_in);
        
        [DispId(87)]
        int get_GroupFontColorHavingSameFormatInTheLine(int iGroupIndex_in);
        
        [DispId(88)]
        int get_GroupFontBoldStatusHavingSameFormatInTheLine(int iGroupIndex_in);
        
        [DispId(89)]
        int get_GroupFontItalicStatusHavingSameFormatInTheLine(int iGroupIndex_in);
        
        [DispId(90)]
        int get_GroupFontUnderlineStatusHavingSameFormatInTheLine(int iGroupIndex_in);
        
        [DispId(91)]
        float get_GroupCoOrdinateLeftHavingSameFormatInTheLine(int iGroupIndex_in);
        
        [DispId(92)]
        float get_GroupCoOrdinateTopHavingSameFormatInTheLine(int iGroupIndex_in);
        
        [DispId(99)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_GroupHyperLinkHavingSameFormatInTheLine(int iGroupIndex_in);
        
        [DispId(100)]
        int get_IsTheGroupStringHavingSameFormatInTheLineBulleted(int iGroupIndex_in);
        
        [DispId(112)]
        int get_ParagraphBulletType(int iParagraphIndex_in);
        
        [DispId(114)]
        int get_CharactersCountOnParaLineWord(int iPara_in, int iLine_in, int iWord_in);
        
        [DispId(115)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ShapeIDFromPublishedHTMLForPowerPoint2007(int iShapeIndex_in);
        
        [DispId(116)]
        float get_CharacterWidthOnParaLineWord(int iCharIndex_in);
        
        [DispId(117)]
        float get_CharacterHeightOnParaLineWord(int iCharIndex_in);
        
        [DispId(118)]
        float get_CharacterTopOnParaLineWord(int iCharIndex_in);
        
        [DispId(119)]
        float get_CharacterLeftOnParaLineWord(int iCharIndex_in);
        
        [DispId(124)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_CharacterTextOnParaLineWord(int iPara_in, int iLine_in, int iWord_in, int iChar_in);
        
        [DispId(125)]
        void RetrieveFontInfoForTheCharacterOnParaLineWord(int iCharacterIndex_in);
        
        [DispId(126)]
        void GetBulletInfo(int iParagraphIndex_in);
        
        [DispId(127)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_CharHyperLinkOnParaLineWord(int iCharIndex_in);
        
        [DispId(128)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParagraphBulletString(int iParagraphIndex_in);
        
        [DispId(129)]
        float get_GroupHeightHavingSameFormat(int iGroupIndex_in);
        
        [DispId(130)]
        float get_GroupWidthHavingSameFormat(int iGroupIndex_in);
        
        [DispId(134)]
        void CopyShape();
        
        [DispId(140)]
        int get_GroupFontSuperScriptStatusHavingSameFormatInTheLine(int iGroupIndex_in);
        
        /// <summary>
        /// On an int passed by value, In only restates the default direction and does not change
        /// marshalling.
        /// </summary>
        [DispId(141)]
        int get_GroupFontSubScriptStatusHavingSameFormatInTheLine([In] int iGroupIndex_in);
        
        [DispId(144)]
        float get_GroupCoOrdinateTopValHavingSameFormatInTheLine([In] int iGroupIndex_in);
        
        /// <summary>
        /// The slide index and shape ID are passed as BSTR strings rather than integers, and all
        /// three arguments are input only.
        /// </summary>
        [DispId(145)]
        int get_ShapeEquationStatusFromInterMediateXML([In, MarshalAs(UnmanagedType.BStr)] string bstrInterMediateXmlFilePath, [In, MarshalAs(UnmanagedType.BStr)] string bstrSlideIndex, [In, MarshalAs(UnmanagedType.BStr)] string bstrShapeID);
        
        /// <summary>
        /// Both indices are plain input integers, and the method returns nothing to the caller.
        /// </summary>
        [DispId(146)]
        void SetCurrentMaster([In] int designIndex, [In] int layoutIndex);
        
        /// <summary>
        /// Late-bound callers locate members by these DispIds, so renumbering any of them breaks
        /// those callers even if the name is unchanged.
        /// </summary>
        [DispId(501)]
        void CalculateRectOnSlideForShapeIMG(int bWithoutText);
        
        /// <summary>
        /// The same width and height pair taken by the other save methods is combined here with an
        /// int flag argument, so one call carries all three values.
        /// </summary>
        [DispId(502)]
        void SaveShapeAsPNGAndCalcThePNGRectOnSlide(int iWidth, int iHeight, int bWithoutText);
        
        [DispId(504)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ImagePathNameFromInterMediateXML([MarshalAs(UnmanagedType.BStr)] string bstrInterMediateXmlFilePath, [MarshalAs(UnmanagedType.BStr)] string bstrSlideIndex, [MarshalAs(UnmanagedType.BStr)] string bstrShapeID);
    }
}
