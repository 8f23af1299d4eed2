namespace ATL_PPTAutomation
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Casting a runtime-callable wrapper to this interface sends a QueryInterface for this GUID,
	/// and a failed QI surfaces as InvalidCastException. The dual and dispatchable flags allow
	/// calls through both the vtable and IDispatch. For a ComImport interface, declaration order
	/// fixes the vtable slots independently of the DispIds. Those DispIds are not sorted (0x70 is
	/// declared before 0x6f), so reordering or inserting members shifts every later slot.
	/// </summary>
	[ComImport, Guid("8C775663-BECA-4EFF-B08A-6EA2E6726D71"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IShapeMgmt4 : IShapeMgmt3
	{
		/// <summary>
		/// The getter and setter share DispId 1, and IDispatch separates them by the property-get
		/// versus property-put invoke kind. Being short, the value is limited to -32768 through
		/// 32767.
		/// </summary>
		[DispId(1)]
		short CurrentShape { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }
		/// <summary>
		/// There is no argument and no return value. Because these members keep the default HRESULT
		/// conversion, a failing HRESULT from the object arrives as an exception, not as a return
		/// code.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void StartAutomation();
		/// <summary>
		/// This is typed short like CurrentShape, so slide numbers above 32767 cannot be set
		/// through it.
		/// </summary>
		[DispId(3)]
		short CurrentSlide { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }
		/// <summary>
		/// For the setter, the marshaller allocates a BSTR from the managed string. For the getter,
		/// it copies the returned BSTR into a new managed string and frees the native copy, so the
		/// caller never handles BSTR memory.
		/// </summary>
		[DispId(4)]
		string ShapeName { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// This is read-only and returns its coordinates as one string, not as numbers like
		/// Left/Top/Width/Height. The caller must parse it, and its format is set by the COM
		/// object.
		/// </summary>
		[DispId(5)]
		string ShapeCoOrdinates { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// This is read/write, and both directions use BSTR marshalling under the same DispId.
		/// </summary>
		[DispId(6)]
		string ImgTagStrings { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Each of these four float getters is a separate cross-boundary call, so reading a full
		/// rectangle costs four calls.
		/// </summary>
		[DispId(7)]
		float LeftFromPublishedSlideHTM { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }
		[DispId(8)]
		float TopFromPublishedSlideHTM { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; }
		[DispId(9)]
		float WidthFromPublishedSlideHTM { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; }
		[DispId(10)]
		float HeightFromPublishedSlideHTM { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; }
		[DispId(11)]
		string EffectID { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// This comes back as a 32-bit int, not a bool. Compare it against the values the object
		/// uses rather than casting it straight to bool.
		/// </summary>
		[DispId(12)]
		int IsCustomAnimationApplied { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }
		/// <summary>
		/// This is get-only with no setter, so managed code cannot assign it.
		/// </summary>
		[DispId(13)]
		int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; }
		[DispId(14)]
		int IsTheCustomAnimationTypeExit { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; }
		/// <summary>
		/// Only a width and a height are passed, with no destination argument. The settable string
		/// at DispId 17 is the path-shaped member declared beside these save methods.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
		void SaveShapeAsPNG(int iWidth_in, int iHeight_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
		void SaveShapeAsJPG(int iWidth_in, int iHeight_in);
		/// <summary>
		/// Both accessors share DispId 17. Assigning null passes a null BSTR to the object.
		/// </summary>
		[DispId(17)]
		string PathWithNameWhereTheShapeImageIsToBeSaved { [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// This has the same two-int signature as the PNG, JPG and EMF savers, but its name follows
		/// a different pattern. Callers reach it by its exact name, or by DispId 18.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
		void SaveShapeImageAsBMP(int iWidth_in, int iHeight_in);
		[DispId(19)]
		int IsTheTextAttachedToTheShapeCustomAnimated { [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] get; }
		[MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
		void SaveShapeAsEMF(int iWidth_in, int iHeight_in);
		/// <summary>
		/// This is read-only. The per-paragraph, per-line and per-word members below take index
		/// arguments instead.
		/// </summary>
		[DispId(21)]
		string TextAssociatedWithShape { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(22)]
		short ParagraphsCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] get; }
		/// <summary>
		/// IndexerName makes the getter appear as ParagraphText, so C# reads shape[n] while other
		/// COM-aware languages see a ParagraphText(n) property. 0x17 is 23, which continues the
		/// sequence after ParagraphsCount at 22.
		/// </summary>
		[DispId(0x17), IndexerName("ParagraphText")]
		string this[int iParagraphNumber_in] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(0x18)]
		short LinesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; }
		/// <summary>
		/// C# cannot declare a named property that takes arguments, so this parameterized getter is
		/// a plain get_ method. Its DispId still identifies it for late-bound callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
		short get_LinesCountInTheParagraph(int iParagraphIndex_in);
		[DispId(0x1a)]
		short WordsCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] get; }
		/// <summary>
		/// This returns short while taking an int index, so an index can exceed what any count from
		/// these members can report.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
		short get_WordsCountInTheLine(int iLineIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
		short get_WordsCountInTheParagraph(int iParagraphIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
		short get_CharactersCountInTheParagraph(int iParagraphIndex_in);
		/// <summary>
		/// This uses decimal 30 among hex ids. 30 equals 0x1e, so it fills the gap between 0x1d and
		/// 0x1f.
		/// </summary>
		[DispId(30)]
		short CharactersCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] get; }
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
		short get_CharactersCountInTheLine(int iLineIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
		short get_CharactersCountInTheWord(int iWordIndex_in);
		/// <summary>
		/// The returned BSTR is copied into a managed string and freed by the marshaller.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_LineText(int iLineIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_LineTextInTheParagraph(int iParagraph_in, int iLineIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_WordText(int iWordIndex_in);
		/// <summary>
		/// This returns nothing. The CharacterFont* properties that follow take no index, so this
		/// interface offers no argument that ties them to a particular character.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
		void RetrieveFontInfoForTheCharacter(int iCharacterIndex_in);
		[DispId(0x25)]
		string CharacterFontName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// Colour comes back as a packed int. Its channel layout is defined by the object, not by
		/// this declaration.
		/// </summary>
		[DispId(0x26)]
		int CharacterFontColor { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)] get; }
		/// <summary>
		/// Size is a float, unlike the short and int counts around it.
		/// </summary>
		[DispId(0x27)]
		float CharacterFontSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)] get; }
		[DispId(0x28)]
		int CharacterFontBoldStatus { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x28)] get; }
		[DispId(0x29)]
		int CharacterFontItalicStatus { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)] get; }
		[DispId(0x2a)]
		int CharacterFontUnderlineStatus { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)] get; }
		/// <summary>
		/// This is an int status, not a bool. DispId 0x2c is the matching colour check.
		/// </summary>
		[DispId(0x2b)]
		int DoAllTheParagraphsHavingSameFont { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)] get; }
		[DispId(0x2c)]
		int DoAllTheParagraphsHavingSameFontColor { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)] get; }
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)]
		float get_LeftParagraphCoOrdinate(int iParagraphIndex_in);
		/// <summary>
		/// This parameter is named iParagraphIndex while its siblings use an _in suffix. Only
		/// position matters to COM, but a C# named argument must use this exact spelling.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)]
		float get_TopParagraphCoOrdinates(int iParagraphIndex);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)]
		float get_ParagraphHeight(int iParagraphIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)]
		float get_ParagraphWidth(int iParagraphIndex_in);
		/// <summary>
		/// This is an int flag read without arguments, alongside IsTheCustomAnimationTypeExit at
		/// DispId 14.
		/// </summary>
		[DispId(0x31)]
		int IsEntranceEffect { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)] get; }
		[DispId(50)]
		int HasText { [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] get; }
		[DispId(0x33)]
		string CustomAnimationName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// This is read/write under one DispId, with the path passed as a BSTR in both directions.
		/// </summary>
		[DispId(0x34)]
		string CustomAnimationEffectsDatabasePath { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// The path is marshalled as a BSTR. A null string reaches the object as a null BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
		void AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationNameWithFullPath_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)]
		void DetachPresentation();
		/// <summary>
		/// This takes no path, unlike AttachPresentation. Like the other void members, it reports
		/// failure only through an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)]
		void AttachActivePresentation();
		/// <summary>
		/// This and the four float getters below all take the same single int index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_CharacterText(int iIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)]
		float get_CoordinateCharacterLeft(int iIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)]
		float get_CoordinateCharacterTop(int iIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
		float get_CharacterHeight(int iIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
		float get_CharacterWidth(int iIndex_in);
		/// <summary>
		/// This is an int, while the other Current* properties here are short, so it accepts the
		/// full 32-bit range.
		/// </summary>
		[DispId(0x3d)]
		int CurrentIndex { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] [param: In] set; }
		[DispId(0x3e)]
		int IsAutoShape { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] get; }
		[DispId(0x3f)]
		float Left { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)] get; }
		[DispId(0x40)]
		float Top { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)] get; }
		[DispId(0x41)]
		float Width { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)] get; }
		[DispId(0x42)]
		float Height { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x42)] get; }
		/// <summary>
		/// This is void and paired with index-free Bullet* properties. GetBulletInfo at DispId 0x7e
		/// has the same signature under a different id, so the two are distinct entries for both
		/// vtable and IDispatch callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x43)]
		void RetrieveBulletInfo(int iParagraphIndex_in);
		[DispId(0x44)]
		string BulletText { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(0x45)]
		int BulletUnderlineOn { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x45)] get; }
		[DispId(70)]
		int BulletItalicOn { [MethodImpl(MethodImplOptions.InternalCall), DispId(70)] get; }
		[DispId(0x47)]
		int BulletBoldOn { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x47)] get; }
		[DispId(0x48)]
		string BulletFontName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x48)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(0x49)]
		int IsTextTypeBullet { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x49)] get; }
		/// <summary>
		/// BulletTop and BulletLeft are int, while the shape's own Left and Top are float, so these
		/// values carry no fractional part.
		/// </summary>
		[DispId(0x4a)]
		int BulletTop { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4a)] get; }
		[DispId(0x4b)]
		int BulletLeft { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4b)] get; }
		[DispId(0x4c)]
		float BulletFontSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4c)] get; }
		[DispId(0x4d)]
		int BulletColor { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4d)] get; }
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x4e)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_CharacterHyperLink(int iIndex_in);
		[DispId(0x4f)]
		string ShapeHyperLink { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4f)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(80)]
		float TransparencyPercentage { [MethodImpl(MethodImplOptions.InternalCall), DispId(80)] get; }
		[DispId(0x51)]
		string ShapeType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x51)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(0x52)]
		string PlaceHolderType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x52)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// This is the only group member that takes a paragraph and a line. The per-group getters
		/// that follow take only a group index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x53)]
		int get_CountOfGroupsHavingSameFormatsInTheLine(int iParagraph_in, int iLineIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x54)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_GroupStringHavingSameFormatInTheLine(int iGroupIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x55)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_GroupFontNameHavingSameFormatInTheLine(int iGroupIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x56)]
		float get_GroupFontSizeHavingSameFormatInTheLine(int iGroupIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x57)]
		int get_GroupFontColorHavingSameFormatInTheLine(int iGroupIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x58)]
		int get_GroupFontBoldStatusHavingSameFormatInTheLine(int iGroupIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x59)]
		int get_GroupFontItalicStatusHavingSameFormatInTheLine(int iGroupIndex_in);
		/// <summary>
		/// DispId 90 is decimal, which is 0x5a, so the hex sequence stays contiguous here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(90)]
		int get_GroupFontUnderlineStatusHavingSameFormatInTheLine(int iGroupIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x5b)]
		float get_GroupCoOrdinateLeftHavingSameFormatInTheLine(int iGroupIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x5c)]
		float get_GroupCoOrdinateTopHavingSameFormatInTheLine(int iGroupIndex_in);
		[DispId(0x5d)]
		int BulletType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5d)] get; }
		/// <summary>
		/// This has a setter only. Reading it in C# is a compile error, and the value cannot be
		/// read back through this interface.
		/// </summary>
		[DispId(0x5e)]
		string PublishPath { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5e)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// This is a second string-form coordinate getter, separate from ShapeCoOrdinates at DispId
		/// 5.
		/// </summary>
		[DispId(0x5f)]
		string ShapeCoOrdinatesFromStyleTag { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5f)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(0x60)]
		int FillType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60)] get; }
		[DispId(0x61)]
		float RotationAngle { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x61)] get; }
		[DispId(0x62)]
		int GroupsCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x62)] get; }
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x63)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_GroupHyperLinkHavingSameFormatInTheLine(int iGroupIndex_in);
		/// <summary>
		/// DispId 100 is decimal, which is 0x64, the id right after 0x63 above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
		int get_IsTheGroupStringHavingSameFormatInTheLineBulleted(int iGroupIndex_in);
		[DispId(0x65)]
		int BackColor { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] get; }
		[DispId(0x66)]
		int ForeColor { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)] get; }
		[DispId(0x67)]
		int SchemeColor { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] get; }
		[DispId(0x68)]
		int BorderColor { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)] get; }
		[DispId(0x69)]
		int BorderLineType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)] get; }
		[DispId(0x6a)]
		int BorderLineStyle { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)] get; }
		[DispId(0x6b)]
		float BorderLineSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)] get; }
		[DispId(0x6c)]
		float Transparency { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)] get; }
		[DispId(0x6d)]
		int FillVisible { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6d)] get; }
		[DispId(0x6e)]
		int LineVisible { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6e)] get; }
		/// <summary>
		/// DispId 0x70 is declared before 0x6f. This keeps AutoShapeType in the later vtable slot,
		/// so the two must not be swapped.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x70)]
		int get_ParagraphBulletType(int iParagraphIndex_in);
		[DispId(0x6f)]
		int AutoShapeType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6f)] get; }
		/// <summary>
		/// This is read/write, with BSTR marshalling in both directions.
		/// </summary>
		[DispId(0x71)]
		string ShapeIDsArray { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x71)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x71)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// This is the only count here returned as int. Most other counts are short.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x72)]
		int get_CharactersCountOnParaLineWord(int iPara_in, int iLine_in, int iWord_in);
		/// <summary>
		/// The string result is marshalled back as a BSTR for the given int index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x73)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_ShapeIDFromPublishedHTMLForPowerPoint2007(int iShapeIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x74)]
		float get_CharacterWidthOnParaLineWord(int iCharIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x75)]
		float get_CharacterHeightOnParaLineWord(int iCharIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x76)]
		float get_CharacterTopOnParaLineWord(int iCharIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x77)]
		float get_CharacterLeftOnParaLineWord(int iCharIndex_in);
		/// <summary>
		/// This is short, so it is capped at 32767 even though CharactersCountOnParaLineWord
		/// returns an int.
		/// </summary>
		[DispId(120)]
		short CurrentCharacter { [MethodImpl(MethodImplOptions.InternalCall), DispId(120)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(120)] [param: In] set; }
		[DispId(0x79)]
		short CurrentWord { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x79)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x79)] [param: In] set; }
		[DispId(0x7a)]
		short CurrentLine { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7a)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7a)] [param: In] set; }
		[DispId(0x7b)]
		short CurrentParagraph { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7b)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7b)] [param: In] set; }
		/// <summary>
		/// This takes four coordinates (paragraph, line, word, character), while the neighbouring
		/// *OnParaLineWord getters take only a character index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x7c)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_CharacterTextOnParaLineWord(int iPara_in, int iLine_in, int iWord_in, int iChar_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x7d)]
		void RetrieveFontInfoForTheCharacterOnParaLineWord(int iCharacterIndex_in);
		/// <summary>
		/// Its signature matches RetrieveBulletInfo, but it has a different DispId and vtable slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x7e)]
		void GetBulletInfo(int iParagraphIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x7f)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_CharHyperLinkOnParaLineWord(int iCharIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x80)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_ParagraphBulletString(int iParagraphIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x81)]
		float get_GroupHeightHavingSameFormat(int iGroupIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(130)]
		float get_GroupWidthHavingSameFormat(int iGroupIndex_in);
		/// <summary>
		/// This is an int read with no argument, next to GroupsCount at DispId 0x62.
		/// </summary>
		[DispId(0x83)]
		int GroupedItems { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x83)] get; }
		[DispId(0x84)]
		string ProgID { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x84)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(0x85)]
		string FlashMoviePath { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x85)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// This has no arguments and no return value, so its effect is visible only outside the
		/// interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x86)]
		void CopyShape();
		[DispId(0x87)]
		short EmbeddedFlashMovie { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x87)] get; }
		[DispId(0x88)]
		string VideoFilePath { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x88)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(0x89)]
		int MediaType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x89)] get; }
		[DispId(0x8a)]
		string ImageNameFromPublishedHTML { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8a)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(0x8b)]
		string ShapeHyperLinkSubAddress { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8b)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[MethodImpl(MethodImplOptions.InternalCall), DispId(140)]
		int get_GroupFontSuperScriptStatusHavingSameFormatInTheLine(int iGroupIndex_in);
		/// <summary>
		/// [In] on a by-value int is already the default, so it does not change marshalling.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d)]
		int get_GroupFontSubScriptStatusHavingSameFormatInTheLine([In] int iGroupIndex_in);
		[DispId(0x8e)]
		int CharacterFontSubScriptStatus { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8e)] get; }
		/// <summary>
		/// Unlike the other CharacterFont* status properties, this one also has a setter under the
		/// same DispId.
		/// </summary>
		[DispId(0x8f)]
		int CharacterFontSuperScriptStatus { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8f)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8f)] [param: In] set; }
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x90)]
		float get_GroupCoOrdinateTopValHavingSameFormatInTheLine([In] int iGroupIndex_in);
		/// <summary>
		/// The slide index is passed as a BSTR, not an int, together with the file path and shape
		/// ID. The int result is a status code defined by the object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x91)]
		int get_ShapeEquationStatusFromInterMediateXML([In, MarshalAs(UnmanagedType.BStr)] string bstrInterMediateXmlFilePath, [In, MarshalAs(UnmanagedType.BStr)] string bstrSlideIndex, [In, MarshalAs(UnmanagedType.BStr)] string bstrShapeID);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x92)]
		void SetCurrentMaster([In] int designIndex, [In] int layoutIndex);
		[DispId(0x93)]
		int TotalShapesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x93)] get; }
		/// <summary>
		/// 0x1f5 is 501, a jump from 0x93 (147). Late-bound callers must use these exact ids. The
		/// int parameter is a flag, not a bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f5)]
		void CalculateRectOnSlideForShapeIMG(int bWithoutText);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f6)]
		void SaveShapeAsPNGAndCalcThePNGRectOnSlide(int iWidth, int iHeight, int bWithoutText);
		/// <summary>
		/// This member name is lower camel case. Late-bound callers must match the name exactly as
		/// declared.
		/// </summary>
		[DispId(0x1f7)]
		string filePath_linkedMedia { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f7)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f8)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_ImagePathNameFromInterMediateXML([MarshalAs(UnmanagedType.BStr)] string bstrInterMediateXmlFilePath, [MarshalAs(UnmanagedType.BStr)] string bstrSlideIndex, [MarshalAs(UnmanagedType.BStr)] string bstrShapeID);
		[DispId(0x1f9)]
		string alternativeText { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f9)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(0x1fa)]
		string PublishedSlideHTMContentsOfOriginalPresentation { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1fa)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(0x1fb)]
		float LeftAsIMG { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1fb)] get; }
		[DispId(0x1fc)]
		float TopAsIMG { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1fc)] get; }
		[DispId(0x1fd)]
		float WidthAsIMG { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1fd)] get; }
		[DispId(0x1fe)]
		float HeightAsIMG { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1fe)] get; }
		/// <summary>
		/// 0x3e9 is 1001, the start of another jump in the id sequence.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e9)]
		float get_ParagraphRotatedLeft(int iParaIndex);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x3ea)]
		float get_ParagraphRotatedTop(int iParaIndex);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x3eb)]
		float get_CharacterRotatedLeft(int iIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x3ec)]
		float get_CharacterRotatedTop(int iIndex_in);
		/// <summary>
		/// All eight outputs are passed as pointers for the object to fill. By their names they
		/// form four (X, Y) pairs, X1/Y1 through X4/Y4. C# callers must supply out variables for
		/// all of them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x3ed)]
		void GetParagraphRotatedBounds([In] int iParaIndex, out float fX1, out float fY1, out float fX2, out float fY2, out float fX3, out float fY3, out float fX4, out float fY4);
		/// <summary>
		/// This orientation value is a short, read once per call.
		/// </summary>
		[DispId(0x3ee)]
		short TextFrameOrientation { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3ee)] get; }
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x3ef)]
		void GetCharacterRotatedBounds([In] int iCharIndex_in, out float fX1, out float fY1, out float fX2, out float fY2, out float fX3, out float fY3, out float fX4, out float fY4);
		/// <summary>
		/// This is a short status. GetWordwrapStatus at DispId 0xbbd is a separate int-returning
		/// method, and the two are not interchangeable in type.
		/// </summary>
		[DispId(0x3f0)]
		short IsWordWrapText { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f0)] get; }
		/// <summary>
		/// This returns two floats through out parameters instead of a struct, so each call yields
		/// one left/top pair.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f1)]
		void GetFirstLetterPositionInParagraph([In] int iParaIndex_in, out float fLeft_out, out float fTop_out);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f2)]
		void GetFirstLetteBoundInParagraph([In] int iParaIndex_in, out float fX1, out float fY1, out float fX2, out float fY2, out float fX3, out float fY3, out float fX4, out float fY4);
		/// <summary>
		/// The start and stop pair use unrelated DispIds, 0x3f3 and 0x458. Neither takes an
		/// argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f3)]
		void StartGroupShapesOperation();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x458)]
		void StopGroupShapeOperation();
		[DispId(0x459)]
		short CurrentGroupShape { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x459)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x459)] [param: In] set; }
		/// <summary>
		/// The parameter name is kept as declared. The key goes in as a BSTR and the value comes
		/// back as a BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x45a)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_TagValue([MarshalAs(UnmanagedType.BStr)] string __MIDL__IShapeMgmt20000);
		[DispId(0x45b)]
		int Visible { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x45b)] get; }
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x83f)]
		int get_GroupFontShadowStatusHavingSameFormatInTheLine([In] int iGroupIndex);
		/// <summary>
		/// The six outputs mix float and int. The last one, lColor, has no _out suffix, unlike its
		/// siblings.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x840)]
		void GetGroupFontShadowDetailsHavingSameFormatInTheLine2007([In] int iGroupIndex_in, out float fTransparancy_out, out int iSize_out, out int iBlur_out, out float fOffsetX_out, out float fOffsetY_out, out int lColor);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x841)]
		void GetGroupRotatedBoundsHavingSameFormatInTheLine([In] int iGroupIndex_in, out float fX1, out float fY1, out float fX2, out float fY2, out float fX3, out float fY3, out float fX4, out float fY4);
		/// <summary>
		/// This has the same six-output layout as the group version at 0x840, here keyed by a
		/// character index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x842)]
		void GetCharacterFontShadowDetailsOnParaLineWord2007([In] int iCharIndex_in, out float fTransparancy_out, out int iSize_out, out int iBlur_out, out float fOffsetX_out, out float fOffsetY_out, out int lColor_out);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x843)]
		int get_CharacterFontShadowStatusOnParaLineWord([In] int iCharIndex);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x844)]
		void GetCharacterRotatedBoundsOnParaLineWord([In] int iCharIndex_in, out float fX1, out float fY1, out float fX2, out float fY2, out float fX3, out float fY3, out float fX4, out float fY4);
		/// <summary>
		/// This is read-only with no index argument.
		/// </summary>
		[DispId(0x845)]
		string FirstCharacterFontNameOnParaLine { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x845)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(0x846)]
		float FirstCharacterFontSizeOnParaLine { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x846)] get; }
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x847)]
		int get_GroupFontStrikethroughStatusHavingSameFormatInTheLine(int iGroupIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x848)]
		int get_GroupFontDoubleStrikethroughStatusHavingSameFormatInTheLine(int iGroupIndex_in);
		[DispId(0x849)]
		int CharacterFontStrikethroughStatus { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x849)] get; }
		[DispId(0x84a)]
		int CharacterFontDoubleStrikethroughStatus { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x84a)] get; }
		/// <summary>
		/// This returns int, matching CharacterFontSpacing at 0x84c.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x84b)]
		int get_GroupFontSpacingHavingSameFormatInTheLine(int iGroupIndex_in);
		[DispId(0x84c)]
		int CharacterFontSpacing { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x84c)] get; }
		/// <summary>
		/// This is named Get… rather than get_…, so it is a plain method for late-bound callers,
		/// not a parameterized property.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xbb9)]
		int GetGroupFontRtlStatusHavingSameFormatIntheLine([In] int iGroupIndex);
		/// <summary>
		/// This is a read/write int under one DispId. It is the only int setter in this block
		/// besides CurrentIndex and CharacterFontSuperScriptStatus.
		/// </summary>
		[DispId(0xbba)]
		int AdditionalTextRotation { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xbba)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xbba)] [param: In] set; }
		/// <summary>
		/// The settings name goes in as a BSTR. The result is marshalled back as a string and freed
		/// natively.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xbbb)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_LastFlashSettings([In, MarshalAs(UnmanagedType.BStr)] string SettingsName);
		[DispId(0xbbc)]
		int CharacterRtlStatus { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xbbc)] get; }
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xbbd)]
		int GetWordwrapStatus();
		[DispId(0xbbe)]
		int PlaceHolderContainedType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xbbe)] get; }
		/// <summary>
		/// This has the Get… method form like the RTL status method, with a single group index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xbbf)]
		int GetGroupFontHighlightHavingSameFormatIntheLine([In] int iGroupIndex);
		[DispId(0xbc0)]
		int CharacterFontHighlight { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xbc0)] get; }
		/// <summary>
		/// The baseline offset is a float, unlike the int status getters beside it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xbc1)]
		float get_GroupFontBaselineOffsetHavingSameFormatInTheLine([In] int iGroupIndex);
		/// <summary>
		/// This is the last slot in the vtable, so new members go after it to keep earlier slots
		/// stable.
		/// </summary>
		[DispId(0xbc2)]
		float CharacterFontBaselineOffset { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xbc2)] get; }
	}
}
