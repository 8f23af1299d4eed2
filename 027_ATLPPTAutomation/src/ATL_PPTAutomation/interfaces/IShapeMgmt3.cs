/*
 * Declares the managed COM interop interface through which C# code drives an unmanaged
 * shape-management object, and extends IShapeMgmt2. Every member is abstract, so callers receive a
 * runtime callable wrapper and each call crosses into native code. Settable short and int members
 * such as CurrentSlide, CurrentShape, CurrentParagraph and CurrentGroupShape sit beside many
 * read-only properties and void methods that take only an index. A void method with no out
 * parameters returns nothing, so anything it produces can only reach the caller through other
 * members or through side effects. Strings travel as BSTRs, and parameterized COM getters are
 * written as methods named get_X.
 */
using System;
using System.Runtime.InteropServices;

namespace ATL_PPTAutomation
{
    /// <summary>
    /// ComImport makes the runtime treat this as an existing COM interface whose IID is the Guid,
    /// so no managed class implements it. The interface is dual: early-bound callers reach members
    /// through vtable slots that follow declaration order, and late-bound callers reach them
    /// through IDispatch by DispId. Inserting, removing or reordering members therefore shifts the
    /// slots early-bound callers use, and changing a DispId breaks late-bound callers.
    /// </summary>
    [ComImport, Guid("BA21E005-495A-4211-AB85-32024F303373"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IShapeMgmt3 : IShapeMgmt2
    {	
        /// <summary>
        /// Declared as short, so shape indices outside -32768 to 32767 cannot be passed or
        /// returned; [param: In] marshals the setter value into the object only.
        /// </summary>
        [DispId(1)]
        short CurrentShape { [DispId(1)] get; [DispId(1)] [param: In] set; }
        
        /// <summary>
        /// Takes no arguments and returns nothing; what it starts can only be seen through other
        /// members.
        /// </summary>
        [DispId(2)]
         void StartAutomation();

        [DispId(3)]
        short CurrentSlide { [DispId(3)] get; [DispId(3)] [param: In] set; }
        
        /// <summary>
        /// The marshaller converts the managed string to a BSTR for the setter and converts and
        /// frees the returned BSTR for the getter, so callers never handle BSTR memory themselves.
        /// </summary>
        [DispId(4)]
        string ShapeName { [return: MarshalAs(UnmanagedType.BStr)] [DispId(4)] get; [DispId(4)] [param: In,MarshalAs(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// Read-only string. Its format is produced by the native side and is not described by this
        /// declaration, so any parsing belongs to callers.
        /// </summary>
        [DispId(5)]
        string ShapeCoOrdinates {[return: MarshalAs(UnmanagedType.BStr)] [DispId(5)] get; }
        
        [DispId(6)]
        string ImgTagStrings { [return: MarshalAs(UnmanagedType.BStr)] [DispId(6)] get; [DispId(6)] [param: In,MarshalAs(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// These four read-only floats form a left, top, width and height set taken from the
        /// published slide HTM, separate from Left/Top/Width/Height and the AsIMG set further down.
        /// </summary>
        [DispId(7)]
        float LeftFromPublishedSlideHTM { [DispId(7)] get; }
        
        [DispId(8)]
        float TopFromPublishedSlideHTM { [DispId(8)] get; }
        
        [DispId(9)]
        float WidthFromPublishedSlideHTM { [DispId(9)] get; }
        
        [DispId(10)]
        float HeightFromPublishedSlideHTM { [DispId(10)] get; }
        
        [DispId(11)]
        string EffectID { [return: MarshalAs(UnmanagedType.BStr)] [DispId(11)] get; }
        
        /// <summary>
        /// Status members in this interface are typed int, not bool, so the raw 32-bit value comes
        /// back unchanged and callers decide which values count as true.
        /// </summary>
        [DispId(12)]
        int IsCustomAnimationApplied { [DispId(12)] get; }
        
        [DispId(13)]
        int ID { [DispId(13)] get; }
        
        [DispId(14)]
        int IsTheCustomAnimationTypeExit { [DispId(14)] get; }
        
        /// <summary>
        /// None of the Save methods takes a file path, only a width and a height.
        /// PathWithNameWhereTheShapeImageIsToBeSaved is the only settable member here named for an
        /// image save path.
        /// </summary>
        [DispId(15)]
         void SaveShapeAsPNG(int iWidth_in, int iHeight_in);
        
        [DispId(16)]
         void SaveShapeAsJPG(int iWidth_in, int iHeight_in);
        
        [DispId(17)]
        string PathWithNameWhereTheShapeImageIsToBeSaved {[return: MarshalAs(UnmanagedType.BStr)] [DispId(17)] get; [DispId(17)] [param: In,MarshalAs(UnmanagedType.BStr)] set; }
        
        [DispId(18)]
         void SaveShapeImageAsBMP(int iWidth_in, int iHeight_in);
        
        [DispId(19)]
        int IsTheTextAttachedToTheShapeCustomAnimated { [DispId(19)] get; }
        
        [DispId(20)]
         void SaveShapeAsEMF(int iWidth_in, int iHeight_in);
        
        [DispId(21)]
        string TextAssociatedWithShape { [return: MarshalAs(UnmanagedType.BStr)] [DispId(21)] get; }
        
        [DispId(22)]
        short ParagraphsCount { [DispId(22)] get; }
        
        /// <summary>
        /// C# allows only one indexer per type, so IndexerName gives it the metadata name
        /// ParagraphText; callers write shape[i], which binds to get_ParagraphText under DispId 23.
        /// </summary>
        [DispId(23)]
        [System.Runtime.CompilerServices.IndexerName("ParagraphText")]
        string this[int iParagraphNumber_in]{ [return: MarshalAs(UnmanagedType.BStr)] [DispId(23)] get; }
        
        [DispId(24)]
        short LinesCount { [DispId(24)] get; }
        
        /// <summary>
        /// Parameterized COM properties other than the indexer are written as ordinary methods
        /// named get_X. C# callers must call them as methods, and the DispId ties each one to its
        /// dispatch member.
        /// </summary>
        [DispId(25)]
        short get_LinesCountInTheParagraph(int iParagraphIndex_in);
        
        [DispId(26)]
        short WordsCount { [DispId(26)] get; }
        
        [DispId(27)]
        short get_WordsCountInTheLine(int iLineIndex_in);
        
        [DispId(28)]
        short get_WordsCountInTheParagraph(int iParagraphIndex_in);
        
        [DispId(29)]
        short get_CharactersCountInTheParagraph(int iParagraphIndex_in);
        
        [DispId(30)]
        short CharactersCount { [DispId(30)] get; }
        
        [DispId(31)]
        short get_CharactersCountInTheLine(int iLineIndex_in);
        
        [DispId(32)]
        short get_CharactersCountInTheWord(int iWordIndex_in);
        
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
        /// Takes a character index but returns nothing. The Character* read-only properties below
        /// (font name, colour, size, bold, italic, underline) are declared right after it for
        /// reading font data.
        /// </summary>
        [DispId(36)]
         void RetrieveFontInfoForTheCharacter(int iCharacterIndex_in);
        
        [DispId(37)]
        string CharacterFontName { [return: MarshalAs(UnmanagedType.BStr)] [DispId(37)] get; }
        
        [DispId(38)]
        int CharacterFontColor { [DispId(38)] get; }
        
        [DispId(39)]
        float CharacterFontSize { [DispId(39)] get; }
        
        [DispId(40)]
        int CharacterFontBoldStatus { [DispId(40)] get; }
        
        [DispId(41)]
        int CharacterFontItalicStatus { [DispId(41)] get; }
        
        [DispId(42)]
        int CharacterFontUnderlineStatus { [DispId(42)] get; }
        
        /// <summary>
        /// Like the other status members this is an int, and the declaration says nothing of which
        /// values mean yes or no.
        /// </summary>
        [DispId(43)]
        int DoAllTheParagraphsHavingSameFont { [DispId(43)] get; }
        
        [DispId(44)]
        int DoAllTheParagraphsHavingSameFontColor { [DispId(44)] get; }
        
        /// <summary>
        /// Four index-taking getters give a paragraph's left, top, height and width as floats. The
        /// top getter's parameter is named iParagraphIndex without the _in suffix.
        /// </summary>
        [DispId(45)]
        float get_LeftParagraphCoOrdinate(int iParagraphIndex_in);
        
        [DispId(46)]
         float get_TopParagraphCoOrdinates(int iParagraphIndex);
        
        [DispId(47)]
        float get_ParagraphHeight(int iParagraphIndex_in);
        
        [DispId(48)]
        float get_ParagraphWidth(int iParagraphIndex_in);
        
        [DispId(49)]
        int IsEntranceEffect { [DispId(49)] get; }
        
        [DispId(50)]
        int HasText { [DispId(50)] get; }
        
        [DispId(51)]
        string CustomAnimationName { [return: MarshalAs(UnmanagedType.BStr)] [DispId(51)] get; }
        
        [DispId(52)]
        string CustomAnimationEffectsDatabasePath { [return: MarshalAs(UnmanagedType.BStr)] [DispId(52)] get; [DispId(52)] [param: In,MarshalAs(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// Passes the presentation's full path as a BSTR. DetachPresentation and
        /// AttachActivePresentation take no arguments.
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

        /// <summary>
        /// Declared as int, unlike the short Current* selectors, so it accepts the full 32-bit
        /// range.
        /// </summary>
        [DispId(61)]
        int CurrentIndex { [DispId(61)] get; [DispId(61)] [param: In] set; }

        [DispId(62)]
        int IsAutoShape { [DispId(62)] get; }

        [DispId(63)]
        float Left { [DispId(63)] get; }

        [DispId(64)]
        float Top { [DispId(64)] get; }

        [DispId(65)]
        float Width { [DispId(65)] get; }

        [DispId(66)]
        float Height { [DispId(66)] get; }

        /// <summary>
        /// RetrieveBulletInfo and GetBulletInfo (DispId 126) both take a paragraph index and return
        /// nothing; the Bullet* read-only properties that follow are declared to expose bullet
        /// details.
        /// </summary>
        [DispId(67)]
        void RetrieveBulletInfo(int iParagraphIndex_in);

        [DispId(68)]
        string BulletText { [return: MarshalAs(UnmanagedType.BStr)] [DispId(68)] get; }

        [DispId(69)]
        int BulletUnderlineOn { [DispId(69)] get; }

        [DispId(70)]
        int BulletItalicOn { [DispId(70)] get; }

        [DispId(71)]
        int BulletBoldOn { [DispId(71)] get; }

        [DispId(72)]
        string BulletFontName { [return: MarshalAs(UnmanagedType.BStr)] [DispId(72)] get; }

        [DispId(73)]
        int IsTextTypeBullet { [DispId(73)] get; }

        /// <summary>
        /// BulletTop and BulletLeft are int while BulletFontSize is float, so positions come back
        /// as whole numbers.
        /// </summary>
        [DispId(74)]
        int BulletTop { [DispId(74)] get; }

        [DispId(75)]
        int BulletLeft { [DispId(75)] get; }

        [DispId(76)]
        float BulletFontSize { [DispId(76)] get; }

        [DispId(77)]
        int BulletColor { [DispId(77)] get; }

        [DispId(78)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_CharacterHyperLink(int iIndex_in);

        [DispId(79)]
        string ShapeHyperLink { [return: MarshalAs(UnmanagedType.BStr)] [DispId(79)] get; }

        [DispId(80)]
        float TransparencyPercentage { [DispId(80)] get; }

        [DispId(81)]
        string ShapeType { [return: MarshalAs(UnmanagedType.BStr)] [DispId(81)] get; }

        [DispId(82)]
        string PlaceHolderType { [return: MarshalAs(UnmanagedType.BStr)] [DispId(82)] get; }

        /// <summary>
        /// Only this count call takes a paragraph and line index. The
        /// get_Group...HavingSameFormatInTheLine getters after it take just a group index, so which
        /// line a group belongs to is not a parameter of those calls.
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

        [DispId(93)]
        int BulletType { [DispId(93)] get; }

        /// <summary>
        /// Setter only: once assigned, the value cannot be read back through this interface.
        /// </summary>
        [DispId(94)]
        string PublishPath { [DispId(94)] [param: In,MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(95)]
        string ShapeCoOrdinatesFromStyleTag { [return: MarshalAs(UnmanagedType.BStr)] [DispId(95)] get; }

        [DispId(96)]
        int FillType { [DispId(96)] get; }

        [DispId(97)]
        float RotationAngle { [DispId(97)] get; }

        [DispId(98)]
        int GroupsCount { [DispId(98)] get; }

        [DispId(99)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_GroupHyperLinkHavingSameFormatInTheLine(int iGroupIndex_in);

        [DispId(100)]
        int get_IsTheGroupStringHavingSameFormatInTheLineBulleted(int iGroupIndex_in);

        [DispId(101)]
        int BackColor { [DispId(101)] get; }

        [DispId(102)]
        int ForeColor { [DispId(102)] get; }

        [DispId(103)]
        int SchemeColor { [DispId(103)] get; }

        [DispId(104)]
        int BorderColor { [DispId(104)] get; }

        [DispId(105)]
        int BorderLineType { [DispId(105)] get; }

        [DispId(106)]
        int BorderLineStyle { [DispId(106)] get; }

        [DispId(107)]
        float BorderLineSize { [DispId(107)] get; }

        [DispId(108)]
        float Transparency { [DispId(108)] get; }

        [DispId(109)]
        int FillVisible { [DispId(109)] get; }

        [DispId(110)]
        int LineVisible { [DispId(110)] get; }

        /// <summary>
        /// DispId 112 is declared before 111. Late-bound calls go by DispId, while the vtable slot
        /// order follows this declaration order.
        /// </summary>
        [DispId(112)]
        int get_ParagraphBulletType (int iParagraphIndex_in);
        
        [DispId(111)]
        int AutoShapeType { [DispId(111)] get; }

        /// <summary>
        /// A string both read and written as a BSTR. Its format is not defined by this declaration.
        /// </summary>
        [DispId(113)]
        string ShapeIDsArray { [return: MarshalAs(UnmanagedType.BStr)] [DispId(113)] get; [DispId(113)] [param: In,MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// This count takes paragraph, line and word indices explicitly. The
        /// get_Character...OnParaLineWord getters below take only a character index, and
        /// CurrentParagraph, CurrentLine and CurrentWord are separate settable shorts.
        /// </summary>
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
      

        /// <summary>
        /// Four settable short selectors, each limited to -32768 to 32767.
        /// </summary>
        [DispId(120)]
        short CurrentCharacter { [DispId(120)] get; [DispId(120)] [param: In] set; }

        [DispId(121)]
        short CurrentWord { [DispId(121)] get; [DispId(121)] [param: In] set; }

        [DispId(122)]
        short CurrentLine { [DispId(122)] get; [DispId(122)] [param: In] set; }

        [DispId(123)]
        short CurrentParagraph { [DispId(123)] get; [DispId(123)] [param: In] set; }
        
        /// <summary>
        /// Unlike its sibling OnParaLineWord getters, this one takes all four indices (paragraph,
        /// line, word, character) explicitly.
        /// </summary>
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
        
        /// <summary>
        /// DispIds from here on are written with spaces inside the attribute; this has no effect on
        /// the value.
        /// </summary>
        [DispId( 131 )]
        int GroupedItems { [DispId( 131 )] get; }

        [DispId( 132 )]
        string ProgID { [DispId( 132 )] [return: MarshalAs(UnmanagedType.BStr) ]get; }

        [DispId(133)]
        string FlashMoviePath { [DispId( 133 )] [return: MarshalAs(UnmanagedType.BStr) ] get; }
        
        [DispId( 134 )]
        void CopyShape();
        
        [ DispId(135)]
        short EmbeddedFlashMovie { [DispId(135)] get; }
        
        [DispId(136)]
        string VideoFilePath { [DispId(136)] [return: MarshalAs(UnmanagedType.BStr) ] get; }

        [DispId(137)]
        int MediaType { [DispId(137)] get; }

        [DispId(138)]
        string ImageNameFromPublishedHTML { [DispId(138)] [return: MarshalAs(UnmanagedType.BStr) ] get; }

        [DispId(139)]
        string  ShapeHyperLinkSubAddress { [DispId(139)] [return: MarshalAs(UnmanagedType.BStr) ] get; }

        [DispId(140)]
        int get_GroupFontSuperScriptStatusHavingSameFormatInTheLine(int iGroupIndex_in);

        [DispId(141)]
        int get_GroupFontSubScriptStatusHavingSameFormatInTheLine([In]int iGroupIndex_in);

        [DispId(142)]
        int CharacterFontSubScriptStatus { [DispId(142)] get; }

        [DispId(143)]
        int CharacterFontSuperScriptStatus { [DispId(143)] get; [DispId(143)] [param: In] set; }

        [DispId(144)]
        float get_GroupCoOrdinateTopValHavingSameFormatInTheLine([In]int iGroupIndex_in);
        
        /// <summary>
        /// The slide index and shape ID are passed as BSTR strings, not numbers, along with the
        /// intermediate XML file path; the result is an int status.
        /// </summary>
        [DispId(145)]
        int get_ShapeEquationStatusFromInterMediateXML([In, MarshalAs(UnmanagedType.BStr)] string bstrInterMediateXmlFilePath, [In, MarshalAs(UnmanagedType.BStr)] string bstrSlideIndex, [In, MarshalAs(UnmanagedType.BStr)] string bstrShapeID);

        [DispId(146)]
        void SetCurrentMaster([In]int designIndex, [In]int layoutIndex);

        [DispId(147)]
        int TotalShapesCount { [DispId(147)] get; }

        /// <summary>
        /// DispIds jump to 501 and later to 1001, 1112 and 2111. Gaps are allowed because dispatch
        /// looks up each number individually. bWithoutText is an int used as a flag.
        /// </summary>
        [DispId(501)]
        void CalculateRectOnSlideForShapeIMG(int bWithoutText);

        /// <summary>
        /// Like the other Save methods this takes only a width and a height, plus the same int flag
        /// as CalculateRectOnSlideForShapeIMG.
        /// </summary>
        [DispId(502)]
        void SaveShapeAsPNGAndCalcThePNGRectOnSlide(int iWidth, int iHeight, int bWithoutText);
        
        [DispId(503)]
        string filePath_linkedMedia
        { [DispId(503)] [return: MarshalAs(UnmanagedType.BStr) ] get; }

        [DispId(504)]
        [ return: MarshalAs( UnmanagedType.BStr)]
        string get_ImagePathNameFromInterMediateXML( [MarshalAs( UnmanagedType.BStr)] string bstrInterMediateXmlFilePath, [MarshalAs( UnmanagedType.BStr)] string bstrSlideIndex, [MarshalAs( UnmanagedType.BStr)] string bstrShapeID );

        [DispId(505)]
        string alternativeText
        { [DispId(505)] [return: MarshalAs(UnmanagedType.BStr) ] get; }

        [DispId(506)]
        string PublishedSlideHTMContentsOfOriginalPresentation
        { [DispId(506)] [return: MarshalAs(UnmanagedType.BStr) ] get; }
        
        /// <summary>
        /// A fourth left/top/width/height float set, read-only, separate from the PublishedSlideHTM
        /// set and the plain Left/Top/Width/Height properties.
        /// </summary>
        [DispId(507)]
        float LeftAsIMG 
        { [DispId(507)] get; }

        [DispId(508)]
        float TopAsIMG
        { [DispId(508)] get; }

        [DispId(509)]
        float WidthAsIMG
        { [DispId(509)] get; }

        [DispId(510)]
        float HeightAsIMG
        { [DispId(510)] get; }
        
        [DispId(1001)]
        float get_ParagraphRotatedLeft( int iParaIndex );
        
        [DispId(1002)]
        float get_ParagraphRotatedTop( int iParaIndex );

        [DispId(1003)]
        float get_CharacterRotatedLeft(int iIndex_in);
            
        [DispId(1004)]
        float get_CharacterRotatedTop(int iIndex_in);

        /// <summary>
        /// Returns eight floats through out parameters, named as four X/Y pairs (X1,Y1 through
        /// X4,Y4). Each must be a writable variable at the call site, and the marshaller copies
        /// native results into them after the call.
        /// </summary>
        [DispId(1005)]
        void GetParagraphRotatedBounds( [In]int iParaIndex, out float fX1, out float fY1, out float fX2, out float fY2, out float fX3, out float fY3, out float fX4, out float fY4);
        
        [DispId(1006)]
        short TextFrameOrientation
        { [DispId(1006)] get; }

        [DispId(1007)]
        void GetCharacterRotatedBounds( [In]int iCharIndex_in, out float fX1, out float fY1, out float fX2, out float fY2, out float fX3, out float fY3, out float fX4, out float fY4);
        
        [DispId(1008)]
        short IsWordWrapText
        { [DispId(1008)] get; }

        /// <summary>
        /// Returns a left and a top through two out floats instead of a return value.
        /// </summary>
        [DispId(1009)]
        void GetFirstLetterPositionInParagraph([In]int iParaIndex_in, out float fLeft_out, out float fTop_out);

        /// <summary>
        /// Same eight-float out layout as GetParagraphRotatedBounds, for one paragraph index.
        /// </summary>
        [DispId(1010)]
        void GetFirstLetteBoundInParagraph([In]int iParaIndex_in, out float fX1, out float fY1, out float fX2, out float fY2, out float fX3, out float fY3, out float fX4 , out float fY4);

        /// <summary>
        /// Start and stop calls are paired by name, and CurrentGroupShape is a settable short
        /// selector declared after them. The Stop member uses DispId 1112.
        /// </summary>
        [DispId(1011)]
        void StartGroupShapesOperation();

        [DispId(1112)]
        void StopGroupShapeOperation();

        [DispId(1113)]
        short CurrentGroupShape { [DispId(1113)] get; [DispId(1113)] [param: In] set; }

        /// <summary>
        /// The single BSTR argument keeps its generated parameter name; only its position matters
        /// to COM, so renaming it here does not change marshalling.
        /// </summary>
        [DispId(1114)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_TagValue( [MarshalAs( UnmanagedType.BStr)] string __MIDL__IShapeMgmt20000 );

        [DispId(1115)]
        int Visible
        { [DispId(1115)] get; }
        
        /// <summary>
        /// Returns an int status for one group index; the 2007-suffixed details call below returns
        /// the values through out parameters.
        /// </summary>
        [DispId(2111)]
        int get_GroupFontShadowStatusHavingSameFormatInTheLine([In]int iGroupIndex);

        /// <summary>
        /// Six out parameters of mixed types: transparency and X/Y offsets as float, size and blur
        /// as int, and the colour as an int.
        /// </summary>
        [DispId(2112)]
        void GetGroupFontShadowDetailsHavingSameFormatInTheLine2007([In]int iGroupIndex_in, out float fTransparancy_out, out int iSize_out, out int iBlur_out, out float fOffsetX_out, out float fOffsetY_out, out int lColor);
        

        [DispId(2113)]
        void GetGroupRotatedBoundsHavingSameFormatInTheLine([In]int iGroupIndex_in, out float fX1, out float fY1, out float fX2, out float fY2, out float fX3, out float fY3, out float fX4, out float fY4);

        /// <summary>
        /// Same six-out layout as the group shadow call, keyed by a character index; its colour
        /// parameter is named lColor_out.
        /// </summary>
        [DispId(2114)]
        void GetCharacterFontShadowDetailsOnParaLineWord2007([In]int iCharIndex_in, out float fTransparancy_out, out int iSize_out, out int iBlur_out, out float fOffsetX_out, out float fOffsetY_out, out int lColor_out);
        
        [DispId(2115)]
        int get_CharacterFontShadowStatusOnParaLineWord([In]int iCharIndex);
        
        /// <summary>
        /// Eight out floats for one character index, following the same X/Y pair naming as the
        /// other rotated-bounds methods.
        /// </summary>
        [ DispId(2116)]
        void GetCharacterRotatedBoundsOnParaLineWord([In]int iCharIndex_in, out float fX1, out float fY1, out float fX2, out float fY2, out float fX3, out float fY3, out float fX4, out float fY4);
        
        /// <summary>
        /// FirstCharacterFontNameOnParaLine and FirstCharacterFontSizeOnParaLine take no index, so
        /// the paragraph and line they describe come from nowhere in their own declarations.
        /// </summary>
        [DispId(2117)]
        string FirstCharacterFontNameOnParaLine
        { [DispId(2117)] [return: MarshalAs(UnmanagedType.BStr) ]get; }
        
        [DispId(2118)]
        float FirstCharacterFontSizeOnParaLine
        { [DispId(2118)] get; }
        
        /// <summary>
        /// Strikethrough and double strikethrough are separate int getters per group, mirrored by
        /// the two Character* properties below.
        /// </summary>
        [DispId(2119)]
        int get_GroupFontStrikethroughStatusHavingSameFormatInTheLine([In]int iGroupIndex_in);

        [DispId(2120)]
        int get_GroupFontDoubleStrikethroughStatusHavingSameFormatInTheLine([In]int iGroupIndex_in);

        [DispId(2121)]
        int CharacterFontStrikethroughStatus
        { [DispId(2121)] get; }

        [DispId(2122)]
        int CharacterFontDoubleStrikethroughStatus
        { [DispId(2122)] get; }

        /// <summary>
        /// Font spacing is returned as an int, both per group here and for the character through
        /// CharacterFontSpacing.
        /// </summary>
        [DispId(2123)]
        int get_GroupFontSpacingHavingSameFormatInTheLine([In]int iGroupIndex_in);
        
        [DispId(2124)]
        int CharacterFontSpacing
        { [DispId(2124)] get; }
    }
}
