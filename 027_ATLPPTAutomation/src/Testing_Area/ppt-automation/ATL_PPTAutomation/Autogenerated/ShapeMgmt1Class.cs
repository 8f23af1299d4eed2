/*
 * Exposes a COM class to C#. Creating ShapeMgmt1Class creates the COM object identified by the
 * GUID below, and every member is an extern stub: the runtime marshals each call across COM and
 * converts the result back into a managed value. The members attach or detach a presentation,
 * export a shape to image files, and query text structure, character and group formatting, bullets
 * and positions. No managed state is kept here. Whatever one call leaves for a later one, such as
 * the outcome of a void Retrieve, Calculate or Get method, stays inside the COM object.
 */
namespace ATL_PPTAutomation
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	
	/// <summary>
	/// ComImport means no method body exists in managed code, and FCanCreate lets `new
	/// ShapeMgmt1Class()` create the COM object from this GUID. ClassInterfaceType.None means no
	/// class interface is generated, so callers reach members through the implemented interface
	/// types. Because method signatures are not marked PreserveSig, a failing HRESULT surfaces as a
	/// COMException.
	/// </summary>
	[ComImportAttribute()]
	[TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
	[GuidAttribute("2663885C-54D7-418E-8639-0082CD10D99D")]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	public class ShapeMgmt1Class : IShapeMgmt1, ShapeMgmt1
	{
		
		/// <summary>
		/// Takes no arguments and returns nothing, so its only effect is on the state of the COM
		/// object.
		/// </summary>
		[DispIdAttribute(((int)(2)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void StartAutomation();
		
		/// <summary>
		/// Width and height cross as 32-bit ints. No file path is passed, so the COM object decides
		/// where the PNG is written.
		/// </summary>
		[DispIdAttribute(((int)(15)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SaveShapeAsPNG(int iWidth_in, int iHeight_in);
		
		/// <summary>
		/// Same shape as SaveShapeAsPNG but for JPG output. The destination is again chosen by the
		/// COM object.
		/// </summary>
		[DispIdAttribute(((int)(16)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SaveShapeAsJPG(int iWidth_in, int iHeight_in);
		
		/// <summary>
		/// Unlike the other export methods its name says ShapeImage, but the width and height
		/// arguments are the same.
		/// </summary>
		[DispIdAttribute(((int)(18)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SaveShapeImageAsBMP(int iWidth_in, int iHeight_in);
		
		/// <summary>
		/// EMF export with the same width and height arguments as the raster formats.
		/// </summary>
		[DispIdAttribute(((int)(20)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SaveShapeAsEMF(int iWidth_in, int iHeight_in);
		
		/// <summary>
		/// SpecialName marks the get_ members as COM property getters indexed by their arguments.
		/// The I2 return maps to a signed 16-bit short, so a count above 32767 cannot be
		/// represented on the managed side.
		/// </summary>
		[DispIdAttribute(((int)(25)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.I2)]
		public virtual extern short get_LinesCountInTheParagraph(int iParagraphIndex_in);
		
		/// <summary>
		/// Takes only a line index and no paragraph, so the arguments alone do not say which
		/// paragraph the line belongs to.
		/// </summary>
		[DispIdAttribute(((int)(27)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.I2)]
		public virtual extern short get_WordsCountInTheLine(int iLineIndex_in);
		
		/// <summary>
		/// Returns a signed 16-bit count, like the other paragraph counters.
		/// </summary>
		[DispIdAttribute(((int)(28)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.I2)]
		public virtual extern short get_WordsCountInTheParagraph(int iParagraphIndex_in);
		
		/// <summary>
		/// The character count comes back as short, unlike get_CharactersCountOnParaLineWord, which
		/// returns a 32-bit int.
		/// </summary>
		[DispIdAttribute(((int)(29)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.I2)]
		public virtual extern short get_CharactersCountInTheParagraph(int iParagraphIndex_in);
		
		/// <summary>
		/// Indexed by line alone, in the same way as get_WordsCountInTheLine.
		/// </summary>
		[DispIdAttribute(((int)(31)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.I2)]
		public virtual extern short get_CharactersCountInTheLine(int iLineIndex_in);
		
		/// <summary>
		/// Indexed by word alone, with no paragraph or line argument.
		/// </summary>
		[DispIdAttribute(((int)(32)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.I2)]
		public virtual extern short get_CharactersCountInTheWord(int iWordIndex_in);
		
		/// <summary>
		/// The BStr return is converted to a managed string, and the interop marshaler frees the
		/// native BSTR.
		/// </summary>
		[DispIdAttribute(((int)(33)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		public virtual extern string get_LineText(int iLineIndex_in);
		
		/// <summary>
		/// The two-argument form of get_LineText: it takes a paragraph index and a line index.
		/// </summary>
		[DispIdAttribute(((int)(34)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		public virtual extern string get_LineTextInTheParagraph(int iParagraph_in, int iLineIndex_in);
		
		/// <summary>
		/// Returns the word at the given index as a managed string.
		/// </summary>
		[DispIdAttribute(((int)(35)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		public virtual extern string get_WordText(int iWordIndex_in);
		
		/// <summary>
		/// Returns nothing in managed code. Any font data it gathers can only be read through the
		/// state of the COM object.
		/// </summary>
		[DispIdAttribute(((int)(36)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void RetrieveFontInfoForTheCharacter(int iCharacterIndex_in);
		
		/// <summary>
		/// R4 maps to a 32-bit float. This class defines no units for the coordinate.
		/// </summary>
		[DispIdAttribute(((int)(45)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.R4)]
		public virtual extern float get_LeftParagraphCoOrdinate(int iParagraphIndex_in);
		
		/// <summary>
		/// Its parameter name lacks the _in suffix its neighbours use, but it is still an int
		/// paragraph index passed by value.
		/// </summary>
		[DispIdAttribute(((int)(46)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.R4)]
		public virtual extern float get_TopParagraphCoOrdinates(int iParagraphIndex);
		
		/// <summary>
		/// Returns the paragraph height as a float.
		/// </summary>
		[DispIdAttribute(((int)(47)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.R4)]
		public virtual extern float get_ParagraphHeight(int iParagraphIndex_in);
		
		/// <summary>
		/// Returns the paragraph width as a float.
		/// </summary>
		[DispIdAttribute(((int)(48)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.R4)]
		public virtual extern float get_ParagraphWidth(int iParagraphIndex_in);
		
		/// <summary>
		/// The path string is marshaled as a BSTR for the duration of the call.
		/// </summary>
		[DispIdAttribute(((int)(53)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationNameWithFullPath_in);
		
		/// <summary>
		/// Takes no arguments, so it acts on whatever presentation the COM object currently holds.
		/// </summary>
		[DispIdAttribute(((int)(54)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void DetachPresentation();
		
		/// <summary>
		/// Differs from AttachPresentation in that it takes no path. Which presentation it picks is
		/// determined inside the COM object.
		/// </summary>
		[DispIdAttribute(((int)(55)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void AttachActivePresentation();
		
		/// <summary>
		/// Returns the character at the index as a managed string rather than a char.
		/// </summary>
		[DispIdAttribute(((int)(56)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		public virtual extern string get_CharacterText(int iIndex_in);
		
		/// <summary>
		/// This getter and the next three take the same character index and return float geometry
		/// for that character.
		/// </summary>
		[DispIdAttribute(((int)(57)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.R4)]
		public virtual extern float get_CoordinateCharacterLeft(int iIndex_in);
		
		/// <summary>
		/// Top coordinate of the character at the index.
		/// </summary>
		[DispIdAttribute(((int)(58)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.R4)]
		public virtual extern float get_CoordinateCharacterTop(int iIndex_in);
		
		/// <summary>
		/// Height of the character at the index.
		/// </summary>
		[DispIdAttribute(((int)(59)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.R4)]
		public virtual extern float get_CharacterHeight(int iIndex_in);
		
		/// <summary>
		/// Width of the character at the index.
		/// </summary>
		[DispIdAttribute(((int)(60)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.R4)]
		public virtual extern float get_CharacterWidth(int iIndex_in);
		
		/// <summary>
		/// Returns nothing, so any bullet details it collects can only be observed through the COM
		/// object.
		/// </summary>
		[DispIdAttribute(((int)(67)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void RetrieveBulletInfo(int iParagraphIndex_in);
		
		/// <summary>
		/// Returns the hyperlink for a character as a managed string.
		/// </summary>
		[DispIdAttribute(((int)(78)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		public virtual extern string get_CharacterHyperLink(int iIndex_in);
		
		/// <summary>
		/// This is the only group member that takes a paragraph and a line. The group getters below
		/// take only a group index, so the line they read is not given by their own arguments.
		/// </summary>
		[DispIdAttribute(((int)(83)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.I4)]
		public virtual extern int get_CountOfGroupsHavingSameFormatsInTheLine(int iParagraph_in, int iLineIndex_in);
		
		/// <summary>
		/// The group index is the only input. Paragraph and line are not passed.
		/// </summary>
		[DispIdAttribute(((int)(84)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		public virtual extern string get_GroupStringHavingSameFormatInTheLine(int iGroupIndex_in);
		
		/// <summary>
		/// Returns the font name of the group as a managed string.
		/// </summary>
		[DispIdAttribute(((int)(85)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		public virtual extern string get_GroupFontNameHavingSameFormatInTheLine(int iGroupIndex_in);
		
		/// <summary>
		/// Returns the font size of the group as a float.
		/// </summary>
		[DispIdAttribute(((int)(86)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.R4)]
		public virtual extern float get_GroupFontSizeHavingSameFormatInTheLine(int iGroupIndex_in);
		
		/// <summary>
		/// The colour comes back as a 32-bit int. This class does not define its encoding.
		/// </summary>
		[DispIdAttribute(((int)(87)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.I4)]
		public virtual extern int get_GroupFontColorHavingSameFormatInTheLine(int iGroupIndex_in);
		
		/// <summary>
		/// The bold, italic and underline status getters return 32-bit ints, not bool, so any
		/// nonzero-versus-zero reading belongs to the caller.
		/// </summary>
		[DispIdAttribute(((int)(88)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.I4)]
		public virtual extern int get_GroupFontBoldStatusHavingSameFormatInTheLine(int iGroupIndex_in);
		
		/// <summary>
		/// Same int return as the bold status getter.
		/// </summary>
		[DispIdAttribute(((int)(89)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.I4)]
		public virtual extern int get_GroupFontItalicStatusHavingSameFormatInTheLine(int iGroupIndex_in);
		
		/// <summary>
		/// Same int return as the bold status getter.
		/// </summary>
		[DispIdAttribute(((int)(90)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.I4)]
		public virtual extern int get_GroupFontUnderlineStatusHavingSameFormatInTheLine(int iGroupIndex_in);
		
		/// <summary>
		/// Returns the group's left coordinate as a float.
		/// </summary>
		[DispIdAttribute(((int)(91)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.R4)]
		public virtual extern float get_GroupCoOrdinateLeftHavingSameFormatInTheLine(int iGroupIndex_in);
		
		/// <summary>
		/// Compare with get_GroupCoOrdinateTopValHavingSameFormatInTheLine at dispatch id 144,
		/// which has the same signature.
		/// </summary>
		[DispIdAttribute(((int)(92)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.R4)]
		public virtual extern float get_GroupCoOrdinateTopHavingSameFormatInTheLine(int iGroupIndex_in);
		
		/// <summary>
		/// Returns the group's hyperlink as a managed string.
		/// </summary>
		[DispIdAttribute(((int)(99)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		public virtual extern string get_GroupHyperLinkHavingSameFormatInTheLine(int iGroupIndex_in);
		
		/// <summary>
		/// The bulleted status is returned as an int, not a bool.
		/// </summary>
		[DispIdAttribute(((int)(100)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.I4)]
		public virtual extern int get_IsTheGroupStringHavingSameFormatInTheLineBulleted(int iGroupIndex_in);
		
		/// <summary>
		/// The bullet type is returned as a 32-bit int code.
		/// </summary>
		[DispIdAttribute(((int)(112)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.I4)]
		public virtual extern int get_ParagraphBulletType(int iParagraphIndex_in);
		
		/// <summary>
		/// Returns a 32-bit int, whereas the other character counters return short. It is the only
		/// counter that takes paragraph, line and word together.
		/// </summary>
		[DispIdAttribute(((int)(114)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.I4)]
		public virtual extern int get_CharactersCountOnParaLineWord(int iPara_in, int iLine_in, int iWord_in);
		
		/// <summary>
		/// The shape index is an int, and the identifier comes back as a managed string.
		/// </summary>
		[DispIdAttribute(((int)(115)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		public virtual extern string get_ShapeIDFromPublishedHTMLForPowerPoint2007(int iShapeIndex_in);
		
		/// <summary>
		/// Takes only a character index. Unlike get_CharacterTextOnParaLineWord, it passes no
		/// paragraph, line or word.
		/// </summary>
		[DispIdAttribute(((int)(116)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.R4)]
		public virtual extern float get_CharacterWidthOnParaLineWord(int iCharIndex_in);
		
		/// <summary>
		/// Indexed by character only, like the width getter above.
		/// </summary>
		[DispIdAttribute(((int)(117)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.R4)]
		public virtual extern float get_CharacterHeightOnParaLineWord(int iCharIndex_in);
		
		/// <summary>
		/// Indexed by character only.
		/// </summary>
		[DispIdAttribute(((int)(118)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.R4)]
		public virtual extern float get_CharacterTopOnParaLineWord(int iCharIndex_in);
		
		/// <summary>
		/// Indexed by character only.
		/// </summary>
		[DispIdAttribute(((int)(119)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.R4)]
		public virtual extern float get_CharacterLeftOnParaLineWord(int iCharIndex_in);
		
		/// <summary>
		/// Takes all four positions: paragraph, line, word and character. These are the only
		/// arguments in the class that address a single character fully.
		/// </summary>
		[DispIdAttribute(((int)(124)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		public virtual extern string get_CharacterTextOnParaLineWord(int iPara_in, int iLine_in, int iWord_in, int iChar_in);
		
		/// <summary>
		/// The void counterpart of RetrieveFontInfoForTheCharacter for the para-line-word
		/// addressing.
		/// </summary>
		[DispIdAttribute(((int)(125)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void RetrieveFontInfoForTheCharacterOnParaLineWord(int iCharacterIndex_in);
		
		/// <summary>
		/// Has the same signature as RetrieveBulletInfo but a different dispatch id, so the two are
		/// separate COM members.
		/// </summary>
		[DispIdAttribute(((int)(126)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void GetBulletInfo(int iParagraphIndex_in);
		
		/// <summary>
		/// Returns a hyperlink as a managed string, indexed by character only.
		/// </summary>
		[DispIdAttribute(((int)(127)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		public virtual extern string get_CharHyperLinkOnParaLineWord(int iCharIndex_in);
		
		/// <summary>
		/// Returns the bullet as a string, alongside the int code from get_ParagraphBulletType.
		/// </summary>
		[DispIdAttribute(((int)(128)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		public virtual extern string get_ParagraphBulletString(int iParagraphIndex_in);
		
		/// <summary>
		/// Returns the group height as a float, indexed by group only.
		/// </summary>
		[DispIdAttribute(((int)(129)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.R4)]
		public virtual extern float get_GroupHeightHavingSameFormat(int iGroupIndex_in);
		
		/// <summary>
		/// Returns the group width as a float, indexed by group only.
		/// </summary>
		[DispIdAttribute(((int)(130)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.R4)]
		public virtual extern float get_GroupWidthHavingSameFormat(int iGroupIndex_in);
		
		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[DispIdAttribute(((int)(134)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void CopyShape();
		
		/// <summary>
		/// Returns the superscript status as an int, following the other group status getters.
		/// </summary>
		[DispIdAttribute(((int)(140)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.I4)]
		public virtual extern int get_GroupFontSuperScriptStatusHavingSameFormatInTheLine(int iGroupIndex_in);
		
		/// <summary>
		/// The [In] attribute states the marshaling direction. For an int passed by value this is
		/// the default anyway.
		/// </summary>
		[DispIdAttribute(((int)(141)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.I4)]
		public virtual extern int get_GroupFontSubScriptStatusHavingSameFormatInTheLine([In()] int iGroupIndex_in);
		
		/// <summary>
		/// Has the same signature as get_GroupCoOrdinateTopHavingSameFormatInTheLine, but it is a
		/// separate COM member.
		/// </summary>
		[DispIdAttribute(((int)(144)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.R4)]
		public virtual extern float get_GroupCoOrdinateTopValHavingSameFormatInTheLine([In()] int iGroupIndex_in);
		
		/// <summary>
		/// All three arguments, including slide index and shape ID, are passed as BSTR strings
		/// rather than numbers, so callers must format them as text. The status comes back as a
		/// 32-bit int.
		/// </summary>
		[DispIdAttribute(((int)(145)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.I4)]
		public virtual extern int get_ShapeEquationStatusFromInterMediateXML(
							[In()] [MarshalAs(UnmanagedType.BStr)] string bstrInterMediateXmlFilePath, 
							[In()] [MarshalAs(UnmanagedType.BStr)] string bstrSlideIndex, 
							[In()] [MarshalAs(UnmanagedType.BStr)] string bstrShapeID);
		
		/// <summary>
		/// Both indices are 32-bit ints. The call returns nothing.
		/// </summary>
		[DispIdAttribute(((int)(146)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SetCurrentMaster(
							[In()] int designIndex, 
							[In()] int layoutIndex);
		
		/// <summary>
		/// The int parameter's name suggests a flag, but it is typed int rather than bool, so
		/// callers pass 0 or another value.
		/// </summary>
		[DispIdAttribute(((int)(501)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void CalculateRectOnSlideForShapeIMG(int bWithoutText);
		
		/// <summary>
		/// Combines the width and height export arguments with the same int flag as
		/// CalculateRectOnSlideForShapeIMG.
		/// </summary>
		[DispIdAttribute(((int)(502)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SaveShapeAsPNGAndCalcThePNGRectOnSlide(int iWidth, int iHeight, int bWithoutText);
		
		/// <summary>
		/// Uses the same three string arguments as get_ShapeEquationStatusFromInterMediateXML but
		/// returns a managed string instead of an int.
		/// </summary>
		[DispIdAttribute(((int)(504)))]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[SpecialNameAttribute()]
		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		public virtual extern string get_ImagePathNameFromInterMediateXML([MarshalAs(UnmanagedType.BStr)] string bstrInterMediateXmlFilePath, [MarshalAs(UnmanagedType.BStr)] string bstrSlideIndex, [MarshalAs(UnmanagedType.BStr)] string bstrShapeID);
	}
}
