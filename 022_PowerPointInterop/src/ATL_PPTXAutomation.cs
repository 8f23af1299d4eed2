using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL_PPTXAutomation
{
	[ComImport, Guid("884DC20E-9FC9-4137-9CCB-CA06830CCE50"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IShapeMgmt4 : IShapeMgmt3
	{
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void StartAutomation();

		[DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationFileNameWithFullPath_in);

		[DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void DetachPresentation();

		[DispId(4)]
		new short CurrentSlide
		{
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I2)]
			get;
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(5)]
		new short CurrentShape
		{
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I2)]
			get;
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(6)]
		new int IsWordArt
		{
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		[DispId(7)]
		new string PathWithNameWhereTheShapeImageIsToBeSaved
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void SaveTextAsPNG(int iWidth_in, int iHeight_in, int iSaveType);

		[DispId(9)]
		new short CurrentParagraph
		{
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I2)]
			get;
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(101), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void SaveShapeAsPNGAndCalcThePNGRectOnSlide(int iWidth, int iHeight, int bWithoutText);

		[DispId(102)]
		new float LeftAsIMG
		{
			[DispId(102)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.R4)]
			get;
		}

		[DispId(103)]
		new float TopAsIMG
		{
			[DispId(103)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.R4)]
			get;
		}

		[DispId(104)]
		new float WidthAsIMG
		{
			[DispId(104)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.R4)]
			get;
		}

		[DispId(105)]
		new float HeightAsIMG
		{
			[DispId(105)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.R4)]
			get;
		}

		[DispId(201), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void CalcBulletAndTextLeftDifference(out float pVal);

		[DispId(202), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void StartGroupShapesOperation();

		[DispId(203), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void StopGroupShapeOperation();

		[DispId(204)]
		new short CurrentGroupShape
		{
			[DispId(204)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I2)]
			get;
			[DispId(204)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(300), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void GetGroupFontShadowDetailsHavingSameFormatInTheLine([In] int iLineIndex_in, [In] int iGroupIndex_in, out float iTransparancy_out, out int iSize_out, out int iBlur_out, out float fOffsetX_out, out float fOffsetY_out, out int lColor);

		[DispId(301)]
		new int HasSOLVANEXUnhandledText
		{
			[DispId(301)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		[DispId(302)]
		new short CurrentWord
		{
			[DispId(302)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I2)]
			get;
			[DispId(302)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(303)]
		new short CurrentLine
		{
			[DispId(303)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I2)]
			get;
			[DispId(303)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(304), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void GetCharacterFontShadowDetailsOnParaLineWord([In] int iCharIndex_in, out float fTransparancy_out, out int iSize_out, out int iBlur_out, out float fOffsetX_out, out float fOffsetY_out, out int lColor_out);

		[DispId(305), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void GetGroupFontStrikethroughStatusHavingSameFormatInTheLine([In] int iGroupIndex_in, out int iStrikethroughStatus);

		[DispId(306), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void GetGroupFontDoubleStrikethroughStatusHavingSameFormatInTheLine([In] int iGroupIndex_in, out int iDoubleStrikethroughStatus);

		[DispId(307), IndexerName("CharacterFontStrikethroughStatus")]
		new int this[[In] int iCharIndex]
		{
			[DispId(307)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		[DispId(308), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
		new int get_CharacterFontDoubleStrikethroughStatus([In] int iCharIndex);

		[DispId(309), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void GetGroupFontSpacingHavingSameFormatInTheLine([In] int iGroupIndex_in, out int iSpacing);

		[DispId(310), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
		new int get_CharacterFontSpacing([In] int iCharIndex_in);

		[DispId(401)]
		short SaveFinalImageAsPng
		{
			[DispId(401)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I2)]
			get;
			[DispId(401)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(402), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetCurrentMaster([In] short designIndex, [In] short layoutIndex);

		[DispId(403), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetCurrentMaster(out short designIndex, out short layoutIndex);
	}
	[ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("84064314-0064-47AF-9B81-DC7CC7A61D61")]
	public interface IShapeMgmt3 : IShapeMgmt2
	{
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void StartAutomation();

		[DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationFileNameWithFullPath_in);

		[DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void DetachPresentation();

		[DispId(4)]
		new short CurrentSlide
		{
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I2)]
			get;
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(5)]
		new short CurrentShape
		{
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I2)]
			get;
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(6)]
		new int IsWordArt
		{
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		[DispId(7)]
		new string PathWithNameWhereTheShapeImageIsToBeSaved
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void SaveTextAsPNG(int iWidth_in, int iHeight_in, int iSaveType);

		[DispId(9)]
		new short CurrentParagraph
		{
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I2)]
			get;
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(101), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void SaveShapeAsPNGAndCalcThePNGRectOnSlide(int iWidth, int iHeight, int bWithoutText);

		[DispId(102)]
		new float LeftAsIMG
		{
			[DispId(102)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.R4)]
			get;
		}

		[DispId(103)]
		new float TopAsIMG
		{
			[DispId(103)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.R4)]
			get;
		}

		[DispId(104)]
		new float WidthAsIMG
		{
			[DispId(104)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.R4)]
			get;
		}

		[DispId(105)]
		new float HeightAsIMG
		{
			[DispId(105)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.R4)]
			get;
		}

		[DispId(201), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void CalcBulletAndTextLeftDifference(out float pVal);

		[DispId(202), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void StartGroupShapesOperation();

		[DispId(203), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void StopGroupShapeOperation();

		[DispId(204)]
		new short CurrentGroupShape
		{
			[DispId(204)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I2)]
			get;
			[DispId(204)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(300), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void GetGroupFontShadowDetailsHavingSameFormatInTheLine([In] int iLineIndex_in, [In] int iGroupIndex_in, out float iTransparancy_out, out int iSize_out, out int iBlur_out, out float fOffsetX_out, out float fOffsetY_out, out int lColor);

		[DispId(301)]
		new int HasSOLVANEXUnhandledText
		{
			[DispId(301)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		[DispId(302)]
		new short CurrentWord
		{
			[DispId(302)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I2)]
			get;
			[DispId(302)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(303)]
		new short CurrentLine
		{
			[DispId(303)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I2)]
			get;
			[DispId(303)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(304), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void GetCharacterFontShadowDetailsOnParaLineWord([In] int iCharIndex_in, out float fTransparancy_out, out int iSize_out, out int iBlur_out, out float fOffsetX_out, out float fOffsetY_out, out int lColor_out);

		[DispId(305), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void GetGroupFontStrikethroughStatusHavingSameFormatInTheLine([In] int iGroupIndex_in, out int iStrikethroughStatus);

		[DispId(306), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void GetGroupFontDoubleStrikethroughStatusHavingSameFormatInTheLine([In] int iGroupIndex_in, out int iDoubleStrikethroughStatus);

		[DispId(307), IndexerName("CharacterFontStrikethroughStatus")]
		new int this[[In] int iCharIndex]
		{
			[DispId(307)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		[DispId(308), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
		new int get_CharacterFontDoubleStrikethroughStatus([In] int iCharIndex);

		[DispId(309), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void GetGroupFontSpacingHavingSameFormatInTheLine([In] int iGroupIndex_in, out int iSpacing);

		[DispId(310), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
		new int get_CharacterFontSpacing([In] int iCharIndex_in);
	}

#if !ATL_STANDIN // built once in 016 NativeMethods/CommonPPTX.cs (fuller)
	[ComImport, Guid("AB0B8C7E-50D2-4D32-BE78-6E587BEC6FA9"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface ISlideMgmt
	{
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void StartAutomation();

		[DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationFileNameWithFullPath_in);

		[DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void DetachPresentation();
	}
#endif
#if !ATL_STANDIN // ComImport coclass: the ATL stand-in's class takes its place
	[ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("C8C27EDE-A4D4-4EB6-9A46-F32CE7111E35"), ClassInterface(ClassInterfaceType.None)]
	public class ShapeMgmt1Class : IShapeMgmt1, ShapeMgmt1
	{
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		
		public virtual extern void StartAutomation();

		[DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		
		public virtual extern void AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationFileNameWithFullPath_in);

		[DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		
		public virtual extern void DetachPresentation();

		[DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		
		public virtual extern void SaveTextAsPNG(int iWidth_in, int iHeight_in, int iSaveType);

		[DispId(101), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		
		public virtual extern void SaveShapeAsPNGAndCalcThePNGRectOnSlide(int iWidth, int iHeight, int bWithoutText);
	}
#endif
}
