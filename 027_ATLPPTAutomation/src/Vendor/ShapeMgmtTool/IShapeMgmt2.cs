/*
 * Declares the managed view of a COM server that automates presentation shapes; every call crosses
 * into native code through COM interop, and no member has a managed body. The members fall into a
 * few groups: attaching or detaching a presentation, settable index properties such as
 * CurrentSlide and CurrentShape that the object keeps as state, exporting a shape to image files,
 * and reading text, font, bullet, hyperlink and geometry details by index. Several void methods,
 * such as RetrieveFontInfoForTheCharacter and RetrieveBulletInfo, return nothing directly, so
 * whatever they produce can only be seen through other members. No member uses PreserveSig, so a
 * failing HRESULT from the server surfaces as an exception rather than as a return code.
 */
namespace ATL_PPTAutomation
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport makes the runtime ask the COM object for this GUID when it is cast to the
    /// interface, so the GUID must match what the native server implements; otherwise the cast
    /// fails. TypeLibType 0x1040 combines the Dual and Dispatchable flags, so members are reachable
    /// both through the vtable and through IDispatch by DispId.
    /// </summary>
    [Guid("F4C66482-7D34-44F9-B447-D2B8B6DDED70"), ComImport, TypeLibType((short) 0x1040)]
    public interface IShapeMgmt2 : IShapeMgmt1
    {
        /// <summary>
        /// InternalCall with MethodCodeType.Runtime means the runtime supplies the call path into
        /// COM. Early-bound calls use vtable slots in declaration order, and late-bound callers use
        /// the DispId, so neither the order nor the ids can change unless the server changes too.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void StartAutomation();
        /// <summary>
        /// Width and height are plain 32-bit ints with no check on the managed side. The
        /// destination file is not a parameter, so any location must come from state the server
        /// already holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        void SaveShapeAsPNG(int iWidth_in, int iHeight_in);
        /// <summary>
        /// DispId 0x10 is 16: this file mixes hex and decimal ids, so compare them by value when
        /// checking for clashes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)]
        void SaveShapeAsJPG(int iWidth_in, int iHeight_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)]
        void SaveShapeImageAsBMP(int iWidth_in, int iHeight_in);
        /// <summary>
        /// Takes the same width and height pair as the other Save methods. The method name says
        /// ShapeImage where the PNG, JPG and EMF variants say Shape, and callers bind to that exact
        /// name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        void SaveShapeAsEMF(int iWidth_in, int iHeight_in);
        /// <summary>
        /// C# interfaces cannot declare a named property that takes arguments, so parameterized
        /// getters appear as get_ methods marked SpecialName. The I2 return is a 16-bit short, so a
        /// count is confined to -32768..32767.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19), SpecialName]
        [return: MarshalAs(UnmanagedType.I2)]
        short get_LinesCountInTheParagraph(int iParagraphIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b), SpecialName]
        [return: MarshalAs(UnmanagedType.I2)]
        short get_WordsCountInTheLine(int iLineIndex_in);
        /// <summary>
        /// The paragraph-based and line-based count getters each take a single index. Nothing in
        /// the signature ties a line index to a particular paragraph.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1c), SpecialName]
        [return: MarshalAs(UnmanagedType.I2)]
        short get_WordsCountInTheParagraph(int iParagraphIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d), SpecialName]
        [return: MarshalAs(UnmanagedType.I2)]
        short get_CharactersCountInTheParagraph(int iParagraphIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1f), SpecialName]
        [return: MarshalAs(UnmanagedType.I2)]
        short get_CharactersCountInTheLine(int iLineIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x20), SpecialName]
        [return: MarshalAs(UnmanagedType.I2)]
        short get_CharactersCountInTheWord(int iWordIndex_in);
        /// <summary>
        /// The BStr return is converted into a new managed string and the native BSTR is released
        /// by the marshaler, so callers hold no native memory; a null BSTR arrives as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x21), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_LineText(int iLineIndex_in);
        /// <summary>
        /// Unlike get_LineText, this addresses the line through a paragraph index plus a line
        /// index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x22), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_LineTextInTheParagraph(int iParagraph_in, int iLineIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x23), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_WordText(int iWordIndex_in);
        /// <summary>
        /// Returns nothing, so the caller has to read any result from other members after this
        /// call. The Character* font properties declared below are the font getters that take no
        /// index argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x24)]
        void RetrieveFontInfoForTheCharacter(int iCharacterIndex_in);
        /// <summary>
        /// R4 returns are 32-bit floats in the server's units. The spellings CoOrdinate here and
        /// CoOrdinates in the next member differ and must stay exact, because callers compile
        /// against these names.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2d), SpecialName]
        [return: MarshalAs(UnmanagedType.R4)]
        float get_LeftParagraphCoOrdinate(int iParagraphIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2e), SpecialName]
        [return: MarshalAs(UnmanagedType.R4)]
        float get_TopParagraphCoOrdinates(int iParagraphIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2f), SpecialName]
        [return: MarshalAs(UnmanagedType.R4)]
        float get_ParagraphHeight(int iParagraphIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x30), SpecialName]
        [return: MarshalAs(UnmanagedType.R4)]
        float get_ParagraphWidth(int iParagraphIndex_in);
        /// <summary>
        /// The full path travels as an In-only BSTR, so nothing the server does to it flows back.
        /// AttachActivePresentation takes no path at all, and DetachPresentation takes no argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x35)]
        void AttachPresentation([In, MarshalAs(UnmanagedType.BStr)] string bstrPresentationNameWithFullPath_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x36)]
        void DetachPresentation();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x37)]
        void AttachActivePresentation();
        /// <summary>
        /// The character getters from here to get_CharacterWidth all take one index. Text comes
        /// back as a BStr, and each position and size comes back as an R4 float.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x38), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_CharacterText(int iIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x39), SpecialName]
        [return: MarshalAs(UnmanagedType.R4)]
        float get_CoordinateCharacterLeft(int iIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3a), SpecialName]
        [return: MarshalAs(UnmanagedType.R4)]
        float get_CoordinateCharacterTop(int iIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3b), SpecialName]
        [return: MarshalAs(UnmanagedType.R4)]
        float get_CharacterHeight(int iIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(60), SpecialName]
        [return: MarshalAs(UnmanagedType.R4)]
        float get_CharacterWidth(int iIndex_in);
        /// <summary>
        /// Both this and GetBulletInfo are void and take only a paragraph index. Any bullet data
        /// they gather is visible only through members such as BulletType, BulletLeft or
        /// get_ParagraphBulletString.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x43)]
        void RetrieveBulletInfo(int iParagraphIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4e), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_CharacterHyperLink(int iIndex_in);
        /// <summary>
        /// This is the only group member that takes both a paragraph and a line. Every Group*
        /// getter after it takes only a group index, so nothing in their signatures links a group
        /// to a line.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x53), SpecialName]
        [return: MarshalAs(UnmanagedType.I4)]
        int get_CountOfGroupsHavingSameFormatsInTheLine(int iParagraph_in, int iLineIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x54), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_GroupStringHavingSameFormatInTheLine(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x55), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_GroupFontNameHavingSameFormatInTheLine(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x56), SpecialName]
        [return: MarshalAs(UnmanagedType.R4)]
        float get_GroupFontSizeHavingSameFormatInTheLine(int iGroupIndex_in);
        /// <summary>
        /// The color comes back as a 32-bit int; how its channels are packed is defined by the
        /// server, not by this declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x57), SpecialName]
        [return: MarshalAs(UnmanagedType.I4)]
        int get_GroupFontColorHavingSameFormatInTheLine(int iGroupIndex_in);
        /// <summary>
        /// Bold, italic, underline and similar statuses are Int32 values and are not marshaled as
        /// bool, so callers must compare against the server's values rather than treat them as true
        /// or false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x58), SpecialName]
        [return: MarshalAs(UnmanagedType.I4)]
        int get_GroupFontBoldStatusHavingSameFormatInTheLine(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x59), SpecialName]
        [return: MarshalAs(UnmanagedType.I4)]
        int get_GroupFontItalicStatusHavingSameFormatInTheLine(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(90), SpecialName]
        [return: MarshalAs(UnmanagedType.I4)]
        int get_GroupFontUnderlineStatusHavingSameFormatInTheLine(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x5b), SpecialName]
        [return: MarshalAs(UnmanagedType.R4)]
        float get_GroupCoOrdinateLeftHavingSameFormatInTheLine(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x5c), SpecialName]
        [return: MarshalAs(UnmanagedType.R4)]
        float get_GroupCoOrdinateTopHavingSameFormatInTheLine(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x63), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_GroupHyperLinkHavingSameFormatInTheLine(int iGroupIndex_in);
        /// <summary>
        /// Bulleted status for a group is an Int32 flag like the font statuses.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(100), SpecialName]
        [return: MarshalAs(UnmanagedType.I4)]
        int get_IsTheGroupStringHavingSameFormatInTheLineBulleted(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x70), SpecialName]
        [return: MarshalAs(UnmanagedType.I4)]
        int get_ParagraphBulletType(int iParagraphIndex_in);
        /// <summary>
        /// Takes three indices (paragraph, line, word) and returns an I4, whereas the
        /// OnParaLineWord float getters below take only a character index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x72), SpecialName]
        [return: MarshalAs(UnmanagedType.I4)]
        int get_CharactersCountOnParaLineWord(int iPara_in, int iLine_in, int iWord_in);
        /// <summary>
        /// The shape is addressed by an int index and the ID comes back as a BSTR string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x73), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ShapeIDFromPublishedHTMLForPowerPoint2007(int iShapeIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x74), SpecialName]
        [return: MarshalAs(UnmanagedType.R4)]
        float get_CharacterWidthOnParaLineWord(int iCharIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x75), SpecialName]
        [return: MarshalAs(UnmanagedType.R4)]
        float get_CharacterHeightOnParaLineWord(int iCharIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x76), SpecialName]
        [return: MarshalAs(UnmanagedType.R4)]
        float get_CharacterTopOnParaLineWord(int iCharIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x77), SpecialName]
        [return: MarshalAs(UnmanagedType.R4)]
        float get_CharacterLeftOnParaLineWord(int iCharIndex_in);
        /// <summary>
        /// This is the only member taking four indices, so a character can be addressed directly by
        /// paragraph, line, word and character in one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7c), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_CharacterTextOnParaLineWord(int iPara_in, int iLine_in, int iWord_in, int iChar_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d)]
        void RetrieveFontInfoForTheCharacterOnParaLineWord(int iCharacterIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7e)]
        void GetBulletInfo(int iParagraphIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7f), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_CharHyperLinkOnParaLineWord(int iCharIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x80), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParagraphBulletString(int iParagraphIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x81), SpecialName]
        [return: MarshalAs(UnmanagedType.R4)]
        float get_GroupHeightHavingSameFormat(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(130), SpecialName]
        [return: MarshalAs(UnmanagedType.R4)]
        float get_GroupWidthHavingSameFormat(int iGroupIndex_in);
        /// <summary>
        /// Takes no arguments and returns nothing, so the shape it acts on can only come from state
        /// such as CurrentShape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x86)]
        void CopyShape();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(140), SpecialName]
        [return: MarshalAs(UnmanagedType.I4)]
        int get_GroupFontSuperScriptStatusHavingSameFormatInTheLine(int iGroupIndex_in);
        /// <summary>
        /// [In] on a by-value int restates the default marshaling direction and changes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8d), SpecialName]
        [return: MarshalAs(UnmanagedType.I4)]
        int get_GroupFontSubScriptStatusHavingSameFormatInTheLine([In] int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x90), SpecialName]
        [return: MarshalAs(UnmanagedType.R4)]
        float get_GroupCoOrdinateTopValHavingSameFormatInTheLine([In] int iGroupIndex_in);
        /// <summary>
        /// The slide index and shape ID are passed as BSTR strings rather than numbers, and the XML
        /// file path is the first argument. The result is an Int32 status.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x91), SpecialName]
        [return: MarshalAs(UnmanagedType.I4)]
        int get_ShapeEquationStatusFromInterMediateXML([In, MarshalAs(UnmanagedType.BStr)] string bstrInterMediateXmlFilePath, [In, MarshalAs(UnmanagedType.BStr)] string bstrSlideIndex, [In, MarshalAs(UnmanagedType.BStr)] string bstrShapeID);
        /// <summary>
        /// Takes two separate int indices. Like the other setters it returns nothing, so success
        /// shows only as the absence of an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x92)]
        void SetCurrentMaster([In] int designIndex, [In] int layoutIndex);
        /// <summary>
        /// The b-prefixed argument is an int, not a bool, so a C# caller passes a numeric flag such
        /// as 1 or 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1f5)]
        void CalculateRectOnSlideForShapeIMG(int bWithoutText);
        /// <summary>
        /// Combines the PNG export size with the same int flag that CalculateRectOnSlideForShapeIMG
        /// takes. The LeftAsIMG, TopAsIMG, WidthAsIMG and HeightAsIMG properties are the float
        /// getters whose names match this rectangle.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1f6)]
        void SaveShapeAsPNGAndCalcThePNGRectOnSlide(int iWidth, int iHeight, int bWithoutText);
        /// <summary>
        /// The BStr parameters carry no [In], but by-value strings are marshaled in only by
        /// default, so this behaves like get_ShapeEquationStatusFromInterMediateXML's arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1f8), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ImagePathNameFromInterMediateXML([MarshalAs(UnmanagedType.BStr)] string bstrInterMediateXmlFilePath, [MarshalAs(UnmanagedType.BStr)] string bstrSlideIndex, [MarshalAs(UnmanagedType.BStr)] string bstrShapeID);
        /// <summary>
        /// DispIds jump to 0x3e9 (1001) here; the rotated getters continue the numbering from
        /// there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e9), SpecialName]
        [return: MarshalAs(UnmanagedType.R4)]
        float get_ParagraphRotatedLeft(int iParaIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ea), SpecialName]
        [return: MarshalAs(UnmanagedType.R4)]
        float get_ParagraphRotatedTop(int iParaIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3eb), SpecialName]
        [return: MarshalAs(UnmanagedType.R4)]
        float get_CharacterRotatedLeft(int iIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ec), SpecialName]
        [return: MarshalAs(UnmanagedType.R4)]
        float get_CharacterRotatedTop(int iIndex_in);
        /// <summary>
        /// The eight out floats are filled by the server and copied back after the call, named as
        /// four X/Y pairs. As out parameters they need no initial value, but they are usable only
        /// after a successful return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ed)]
        void GetParagraphRotatedBounds([In] int iParaIndex, [MarshalAs(UnmanagedType.R4)] out float fX1, [MarshalAs(UnmanagedType.R4)] out float fY1, [MarshalAs(UnmanagedType.R4)] out float fX2, [MarshalAs(UnmanagedType.R4)] out float fY2, [MarshalAs(UnmanagedType.R4)] out float fX3, [MarshalAs(UnmanagedType.R4)] out float fY3, [MarshalAs(UnmanagedType.R4)] out float fX4, [MarshalAs(UnmanagedType.R4)] out float fY4);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ef)]
        void GetCharacterRotatedBounds([In] int iCharIndex_in, [MarshalAs(UnmanagedType.R4)] out float fX1, [MarshalAs(UnmanagedType.R4)] out float fY1, [MarshalAs(UnmanagedType.R4)] out float fX2, [MarshalAs(UnmanagedType.R4)] out float fY2, [MarshalAs(UnmanagedType.R4)] out float fX3, [MarshalAs(UnmanagedType.R4)] out float fY3, [MarshalAs(UnmanagedType.R4)] out float fX4, [MarshalAs(UnmanagedType.R4)] out float fY4);
        /// <summary>
        /// Returns only two floats, a left and a top, unlike the eight-value bounds methods around
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f1)]
        void GetFirstLetterPositionInParagraph([In] int iParaIndex_in, [MarshalAs(UnmanagedType.R4)] out float fLeft_out, [MarshalAs(UnmanagedType.R4)] out float fTop_out);
        /// <summary>
        /// The name is spelled GetFirstLetteBound and must be kept exactly. Its eight outputs
        /// follow the same X/Y layout as GetParagraphRotatedBounds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f2)]
        void GetFirstLetteBoundInParagraph([In] int iParaIndex_in, [MarshalAs(UnmanagedType.R4)] out float fX1, [MarshalAs(UnmanagedType.R4)] out float fY1, [MarshalAs(UnmanagedType.R4)] out float fX2, [MarshalAs(UnmanagedType.R4)] out float fY2, [MarshalAs(UnmanagedType.R4)] out float fX3, [MarshalAs(UnmanagedType.R4)] out float fY3, [MarshalAs(UnmanagedType.R4)] out float fX4, [MarshalAs(UnmanagedType.R4)] out float fY4);
        /// <summary>
        /// StartGroupShapesOperation and StopGroupShapeOperation differ in spelling (Shapes versus
        /// Shape) and have unrelated DispIds, 0x3f3 and 0x458.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f3)]
        void StartGroupShapesOperation();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x458)]
        void StopGroupShapeOperation();
        /// <summary>
        /// Takes a single BSTR and returns a BSTR. The parameter name plays no part in COM binding,
        /// which goes by position only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x45a), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_TagValue([MarshalAs(UnmanagedType.BStr)] string __MIDL__IShapeMgmt20000);
        // Properties its callers use (as in IShapeMgmt3).
        [DispId(1)] short CurrentShape { get; set; }
        /// <summary>
        /// These are ordinary C# properties, so each becomes a get_ or set_ accessor pair.
        /// Short-typed index properties such as CurrentSlide are limited to 16-bit values.
        /// </summary>
        [DispId(3)] short CurrentSlide { get; set; }
        [DispId(4)] string ShapeName { get; set; }
        [DispId(12)] int IsCustomAnimationApplied { get; }
        [DispId(13)] int ID { get; }
        /// <summary>
        /// This is a read-write string, so the value written can be read back to confirm what the
        /// server holds.
        /// </summary>
        [DispId(17)] string PathWithNameWhereTheShapeImageIsToBeSaved { get; set; }
        [DispId(21)] string TextAssociatedWithShape { get; }
        /// <summary>
        /// ParagraphsCount, WordsCount and CharactersCount are shorts, matching the I2 returns of
        /// the per-paragraph and per-line count getters.
        /// </summary>
        [DispId(22)] short ParagraphsCount { get; }
        [DispId(26)] short WordsCount { get; }
        [DispId(30)] short CharactersCount { get; }
        [DispId(37)] string CharacterFontName { get; }
        [DispId(38)] int CharacterFontColor { get; }
        [DispId(39)] float CharacterFontSize { get; }
        [DispId(40)] int CharacterFontBoldStatus { get; }
        [DispId(41)] int CharacterFontItalicStatus { get; }
        [DispId(42)] int CharacterFontUnderlineStatus { get; }
        /// <summary>
        /// HasText, IsAutoShape, FillVisible and similar flags are Int32 values, so they are
        /// compared numerically, not as bool.
        /// </summary>
        [DispId(50)] int HasText { get; }
        [DispId(52)] string CustomAnimationEffectsDatabasePath { get; set; }
        [DispId(62)] int IsAutoShape { get; }
        [DispId(75)] int BulletLeft { get; }
        [DispId(80)] float TransparencyPercentage { get; }
        [DispId(81)] string ShapeType { get; }
        [DispId(82)] string PlaceHolderType { get; }
        [DispId(93)] int BulletType { get; }
        /// <summary>
        /// This property is set-only, so the path written cannot be read back through this
        /// interface.
        /// </summary>
        [DispId(94)] string PublishPath { set; }
        [DispId(97)] float RotationAngle { get; }
        [DispId(98)] int GroupsCount { get; }
        [DispId(102)] int ForeColor { get; }
        [DispId(109)] int FillVisible { get; }
        [DispId(110)] int LineVisible { get; }
        [DispId(111)] int AutoShapeType { get; }
        /// <summary>
        /// The four Current* position properties are read-write shorts. They are the only settable
        /// members here that name a character, word, line or paragraph without a method argument.
        /// </summary>
        [DispId(120)] short CurrentCharacter { get; set; }
        [DispId(121)] short CurrentWord { get; set; }
        [DispId(122)] short CurrentLine { get; set; }
        [DispId(123)] short CurrentParagraph { get; set; }
        [DispId(131)] int GroupedItems { get; }
        [DispId(132)] string ProgID { get; }
        [DispId(133)] string FlashMoviePath { get; }
        [DispId(135)] short EmbeddedFlashMovie { get; }
        /// <summary>
        /// CharacterFontSubScriptStatus is get-only while CharacterFontSuperScriptStatus below also
        /// has a setter, so only the superscript state can be written through this interface.
        /// </summary>
        [DispId(142)] int CharacterFontSubScriptStatus { get; }
        [DispId(143)] int CharacterFontSuperScriptStatus { get; set; }
        /// <summary>
        /// The lowercase names filePath_linkedMedia and alternativeText must stay as written,
        /// because callers bind to these exact property names.
        /// </summary>
        [DispId(503)] string filePath_linkedMedia { get; }
        [DispId(505)] string alternativeText { get; }
        /// <summary>
        /// The four AsIMG floats share DispIds 507 to 510 and are read-only. Their names match the
        /// rectangle that the IMG-calculating methods refer to.
        /// </summary>
        [DispId(507)] float LeftAsIMG { get; }
        [DispId(508)] float TopAsIMG { get; }
        [DispId(509)] float WidthAsIMG { get; }
        [DispId(510)] float HeightAsIMG { get; }
        [DispId(1006)] short TextFrameOrientation { get; }
        [DispId(1008)] short IsWordWrapText { get; }
        /// <summary>
        /// This is read-write like the other Current* shorts, and its DispId 1113 sits close to
        /// StopGroupShapeOperation's 0x458 (1112).
        /// </summary>
        [DispId(1113)] short CurrentGroupShape { get; set; }
        /// <summary>
        /// Visible is an Int32 read-only flag, compared numerically like the other status
        /// properties.
        /// </summary>
        [DispId(1115)] int Visible { get; }
    }
}
