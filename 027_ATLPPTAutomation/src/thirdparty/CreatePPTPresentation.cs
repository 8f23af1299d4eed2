/*
 * Declares a dual COM interface that managed code uses to call methods on a native object.
 * Late-bound calls find each method by its DispId. Early-bound calls use vtable slots, which
 * follow the order of the declarations. String arguments are marshaled as BSTRs. No member uses
 * PreserveSig, so a failing HRESULT from the native side is thrown as a .NET exception instead of
 * being returned.
 */
using System;
using System.Runtime.InteropServices;

namespace ATL_PPTAutomation
{	
    // Interface : ICommon1
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("552A967B-43AD-4C07-957A-0DDDE8FF36EE")]
	public interface ICommon1 : ICommon
	{
		/// <summary>
		/// Each DispId must match the id the native object's IDispatch uses. The ids skip numbers,
		/// so renumbering one sends late-bound calls to the wrong method or to none.
		/// </summary>
		[DispId(1)]
		void StartAutomation();
		[DispId(2)]
        void PublishPresentationToThePath([MarshalAs(UnmanagedType.BStr)]String newVal);
		[DispId(6)]
		void SaveAs([MarshalAs(UnmanagedType.BStr)]String sFullPath_in);
		[DispId(7)]
		void Save();
		[DispId(9)]
		void DeleteTextsOfAllShapesInAllSlides();
		[DispId(10)]
		void AddCustAnimIfNotThereAndDeleteShapeTextsFromAllSlides();
		[DispId(11)]
		void AttachPresentation([MarshalAs(UnmanagedType.BStr)]String bstrPresentationFileNameWithFullPath_in);
		[DispId(12)]
		void DetachPresentation();
		[DispId(14)]
		void AttachActivePresentation();
		/// <summary>
		/// The database path comes first and the output path second. Swapping the two arguments
		/// still compiles, but each native parameter then receives the other string.
		/// </summary>
		[DispId(15)]
		void CreateMainSequenceInfoXMLFile([MarshalAs(UnmanagedType.BStr)]String bstrEffectInfoDatabaseFilePath_in,
											[MarshalAs(UnmanagedType.BStr)]String bstrFilePath_in);
		[DispId(19)]
		void CreatePresentationInfoXMLfile([MarshalAs(UnmanagedType.BStr)]String bstrXMLFilePath_in);
		[DispId(21)]
		void CreateToolBar([MarshalAs(UnmanagedType.BStr)]String bstrToolBarCaption_in);
		[DispId(22)]
		void InsertButtonToTheToolbar([MarshalAs(UnmanagedType.BStr)]String bstrToolBarCaption_in,
										[MarshalAs(UnmanagedType.BStr)]String bstrButtonCaption_in, 
										[MarshalAs(UnmanagedType.BStr)]String bstrButtonOnAction_in,
										int iButtonID_in);
		[DispId(23)]
		void InsertIconButtonToTheToolbar([MarshalAs(UnmanagedType.BStr)]String bstrToolBarCaption_in, 
										    [MarshalAs(UnmanagedType.BStr)]String bstrBmpFilePath_in,
											[MarshalAs(UnmanagedType.BStr)]String bstrButtonCaption_in, 
											[MarshalAs(UnmanagedType.BStr)]String bstrButtonOnAction_in,
											int iButtonID_in);
		[DispId(24)]
		void AddVBAaddin([MarshalAs(UnmanagedType.BStr)]String bstrVBAAddinFilePath_in);
		[DispId(25)]
		void RemoveVBAAddin([MarshalAs(UnmanagedType.BStr)]String bstrVBAAddinFileName_in);
		[DispId(26)]
		void RemoveToolBar([MarshalAs(UnmanagedType.BStr)]String bstrToolBarCaption_in);
		[DispId(29)]
		void UnloadVBAAddin([MarshalAs(UnmanagedType.BStr)]String bstrVABAddinName_in);
		[DispId(30)]
		void SetSavedOn();
		[DispId(31)]
		void SetSavedOff();
		[DispId(48)]
		void CreateMainSequenceInfoXMLFileForPowerPoint2007([MarshalAs(UnmanagedType.BStr)]String bstrEffectInfoDatabaseFilePath_in,
											[MarshalAs(UnmanagedType.BStr)]String bstrFilePath_in);
		[DispId(49)]
		void Remove_gfxdata_FromAllPublishedHTMSlides([MarshalAs(UnmanagedType.BStr)] String bstrPublishedPath_in);
		/// <summary>
		/// This member is tagged 46 but sits after 49. Its vtable slot follows this position while
		/// its dispatch id stays 46, so slot order and id order do not agree here. The int is the
		/// native retval; on a failing HRESULT an exception is thrown and no value is returned.
		/// </summary>
		[DispId(46)]
		int get_SavePresentationAs(
			[MarshalAs(UnmanagedType.BStr)] string bstrFullPath_in);
		[DispId(101)]
		void CreateMainSequenceInfoXMLUsingIntermediateXML2007([MarshalAs(UnmanagedType.BStr)]String bstrEffectInfoDatabaseFilePath_in,
											  [MarshalAs(UnmanagedType.BStr)]String bstrFilePath_in,
											  [MarshalAs(UnmanagedType.BStr)]String bstrIntermediateXMLFilePath_in);
		[DispId(102)]
		void CreateIntermediateXMLForPPT2007([MarshalAs(UnmanagedType.BStr)] String bstrPPTXZipFilePath,
													 [MarshalAs(UnmanagedType.BStr)] String bstrInterMediateXmlFilePath);
		/// <summary>
		/// [In] only marks the direction of the two ints. Both are passed by value, so the native
		/// side cannot write back into the caller's variables.
		/// </summary>
		[DispId(103)]
		void SetSlideRange([In] int slideRangeStart,[In] int slideRangeEnd);
	}
}
