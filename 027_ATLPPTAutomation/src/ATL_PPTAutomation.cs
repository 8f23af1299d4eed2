using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL_PPTAutomation
{
    [ComImport, Guid("CB8285EE-47FA-467D-B5FB-9688DDB85CE8"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IAllPurpose
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void CalculatePictureFileWidthAndHeight([MarshalAs(UnmanagedType.BStr)] string bstrFileNameWithPath_in);
    }

    [ComImport, Guid("CB3517DD-8E61-4001-905B-9EAEC0879F03"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ICommon
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void StartAutomation();

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void PublishPresentationToThePath([MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveAs([MarshalAs(UnmanagedType.BStr)] string sFullPath_in);

        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void Save();

        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteTextsOfAllShapesInAllSlides();

        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        void AddCustAnimIfNotThereAndDeleteShapeTextsFromAllSlides();

        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        void AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationFileNameWithFullPath_in);

        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        void DetachPresentation();

        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        void AttachActivePresentation();

        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        void CreateMainSequenceInfoXMLFile([MarshalAs(UnmanagedType.BStr)] string bstrEffectInfoDatabaseFilePath_in, [MarshalAs(UnmanagedType.BStr)] string bstrFilePath_in);

        [DispId(19), MethodImpl(MethodImplOptions.InternalCall)]
        void CreatePresentationInfoXMLfile([MarshalAs(UnmanagedType.BStr)] string bstrXMLFilePath_in);

        [DispId(21), MethodImpl(MethodImplOptions.InternalCall)]
        void CreateToolBar([MarshalAs(UnmanagedType.BStr)] string bstrToolBarCaption_in);

        [DispId(22), MethodImpl(MethodImplOptions.InternalCall)]
        void InsertButtonToTheToolbar([MarshalAs(UnmanagedType.BStr)] string bstrToolBarCaption_in, [MarshalAs(UnmanagedType.BStr)] string bstrButtonCaption_in, [MarshalAs(UnmanagedType.BStr)] string bstrButtonOnAction_in, int iButtonID_in);

        [DispId(23), MethodImpl(MethodImplOptions.InternalCall)]
        void InsertIconButtonToTheToolbar([MarshalAs(UnmanagedType.BStr)] string bstrToolBarCaption_in, [MarshalAs(UnmanagedType.BStr)] string bstrBmpFilePath_in, [MarshalAs(UnmanagedType.BStr)] string bstrButtonCaption_in, [MarshalAs(UnmanagedType.BStr)] string bstrButtonOnAction_in, int iButtonID_in);

        [DispId(24), MethodImpl(MethodImplOptions.InternalCall)]
        void AddVBAaddin([MarshalAs(UnmanagedType.BStr)] string bstrVBAAddinFilePath_in);

        [DispId(25), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveVBAAddin([MarshalAs(UnmanagedType.BStr)] string bstrVBAAddinFileName_in);

        [DispId(26), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveToolBar([MarshalAs(UnmanagedType.BStr)] string bstrToolBarCaption_in);

        [DispId(29), MethodImpl(MethodImplOptions.InternalCall)]
        void UnloadVBAAddin([MarshalAs(UnmanagedType.BStr)] string bstrVABAddinName_in);

        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        void SetSavedOn();

        [DispId(31), MethodImpl(MethodImplOptions.InternalCall)]
        void SetSavedOff();

        [DispId(46), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        int get_SavePresentationAs([MarshalAs(UnmanagedType.BStr)] string bstrFullPath_in);

        [DispId(48), MethodImpl(MethodImplOptions.InternalCall)]
        void CreateMainSequenceInfoXMLFileForPowerPoint2007([MarshalAs(UnmanagedType.BStr)] string bstrEffectInfoDatabaseFilePath_in, [MarshalAs(UnmanagedType.BStr)] string bstrFilePath_in);

        [DispId(49), MethodImpl(MethodImplOptions.InternalCall)]
        void Remove_gfxdata_FromAllPublishedHTMSlides([MarshalAs(UnmanagedType.BStr)] string bstrPublishedPath_in);

        // Also used by its callers (013, 016).
        int PowerPointVersionNumber { get; }
        string PresentationNameWithFullPath { [return: MarshalAs(UnmanagedType.BStr)] get; }
        string PublishedPath { [param: MarshalAs(UnmanagedType.BStr)] set; }
    }

#if !ATL_STANDIN // ComImport coclass: the ATL stand-in's class takes its place
    [ComImport, Guid("57835F92-D3C4-42DD-A480-38B5D19D2809"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("ATL_PPTAutomation._ICommonEvents\0\0")]
    public class CommonClass : ICommon, Common, _ICommonEvents_Event, ICommon1
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartAutomation();

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PublishPresentationToThePath([MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveAs([MarshalAs(UnmanagedType.BStr)] string sFullPath_in);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void Save();

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteTextsOfAllShapesInAllSlides();

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddCustAnimIfNotThereAndDeleteShapeTextsFromAllSlides();

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationFileNameWithFullPath_in);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void DetachPresentation();

        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AttachActivePresentation();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void CreateMainSequenceInfoXMLFile([MarshalAs(UnmanagedType.BStr)] string bstrEffectInfoDatabaseFilePath_in, [MarshalAs(UnmanagedType.BStr)] string bstrFilePath_in);

        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreatePresentationInfoXMLfile([MarshalAs(UnmanagedType.BStr)] string bstrXMLFilePath_in);

        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreateToolBar([MarshalAs(UnmanagedType.BStr)] string bstrToolBarCaption_in);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern void InsertButtonToTheToolbar([MarshalAs(UnmanagedType.BStr)] string bstrToolBarCaption_in, [MarshalAs(UnmanagedType.BStr)] string bstrButtonCaption_in, [MarshalAs(UnmanagedType.BStr)] string bstrButtonOnAction_in, int iButtonID_in);

        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InsertIconButtonToTheToolbar([MarshalAs(UnmanagedType.BStr)] string bstrToolBarCaption_in, [MarshalAs(UnmanagedType.BStr)] string bstrBmpFilePath_in, [MarshalAs(UnmanagedType.BStr)] string bstrButtonCaption_in, [MarshalAs(UnmanagedType.BStr)] string bstrButtonOnAction_in, int iButtonID_in);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern void AddVBAaddin([MarshalAs(UnmanagedType.BStr)] string bstrVBAAddinFilePath_in);

        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveVBAAddin([MarshalAs(UnmanagedType.BStr)] string bstrVBAAddinFileName_in);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern void RemoveToolBar([MarshalAs(UnmanagedType.BStr)] string bstrToolBarCaption_in);

        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnloadVBAAddin([MarshalAs(UnmanagedType.BStr)] string bstrVABAddinName_in);

        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSavedOn();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern void SetSavedOff();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        public virtual extern void CreateMainSequenceInfoXMLFileForPowerPoint2007([MarshalAs(UnmanagedType.BStr)] string bstrEffectInfoDatabaseFilePath_in, [MarshalAs(UnmanagedType.BStr)] string bstrFilePath_in);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        public virtual extern void Remove_gfxdata_FromAllPublishedHTMSlides([MarshalAs(UnmanagedType.BStr)] string bstrPublishedPath_in);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(46)]
        public virtual extern int get_SavePresentationAs([MarshalAs(UnmanagedType.BStr)] string bstrFullPath_in);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICommon1.StartAutomation();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICommon1.PublishPresentationToThePath([MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICommon1.SaveAs([MarshalAs(UnmanagedType.BStr)] string sFullPath_in);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICommon1.Save();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICommon1.DeleteTextsOfAllShapesInAllSlides();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICommon1.AddCustAnimIfNotThereAndDeleteShapeTextsFromAllSlides();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICommon1.AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationFileNameWithFullPath_in);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICommon1.DetachPresentation();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICommon1.AttachActivePresentation();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICommon1.CreateMainSequenceInfoXMLFile([MarshalAs(UnmanagedType.BStr)] string bstrEffectInfoDatabaseFilePath_in, [MarshalAs(UnmanagedType.BStr)] string bstrFilePath_in);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICommon1.CreatePresentationInfoXMLfile([MarshalAs(UnmanagedType.BStr)] string bstrXMLFilePath_in);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICommon1.CreateToolBar([MarshalAs(UnmanagedType.BStr)] string bstrToolBarCaption_in);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICommon1.InsertButtonToTheToolbar([MarshalAs(UnmanagedType.BStr)] string bstrToolBarCaption_in, [MarshalAs(UnmanagedType.BStr)] string bstrButtonCaption_in, [MarshalAs(UnmanagedType.BStr)] string bstrButtonOnAction_in, int iButtonID_in);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICommon1.InsertIconButtonToTheToolbar([MarshalAs(UnmanagedType.BStr)] string bstrToolBarCaption_in, [MarshalAs(UnmanagedType.BStr)] string bstrBmpFilePath_in, [MarshalAs(UnmanagedType.BStr)] string bstrButtonCaption_in, [MarshalAs(UnmanagedType.BStr)] string bstrButtonOnAction_in, int iButtonID_in);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICommon1.AddVBAaddin([MarshalAs(UnmanagedType.BStr)] string bstrVBAAddinFilePath_in);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICommon1.RemoveVBAAddin([MarshalAs(UnmanagedType.BStr)] string bstrVBAAddinFileName_in);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICommon1.RemoveToolBar([MarshalAs(UnmanagedType.BStr)] string bstrToolBarCaption_in);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICommon1.UnloadVBAAddin([MarshalAs(UnmanagedType.BStr)] string bstrVABAddinName_in);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICommon1.SetSavedOn();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICommon1.SetSavedOff();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICommon1.CreateMainSequenceInfoXMLFileForPowerPoint2007([MarshalAs(UnmanagedType.BStr)] string bstrEffectInfoDatabaseFilePath_in, [MarshalAs(UnmanagedType.BStr)] string bstrFilePath_in);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICommon1.Remove_gfxdata_FromAllPublishedHTMSlides([MarshalAs(UnmanagedType.BStr)] string bstrPublishedPath_in);


        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreateMainSequenceInfoXMLUsingIntermediateXML2007([MarshalAs(UnmanagedType.BStr)] string bstrEffectInfoDatabaseFilePath_in, [MarshalAs(UnmanagedType.BStr)] string bstrFilePath_in, [MarshalAs(UnmanagedType.BStr)] string bstrIntermediateXMLFilePath_in);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreateIntermediateXMLForPPT2007([MarshalAs(UnmanagedType.BStr)] string bstrPPTXZipFilePath, [MarshalAs(UnmanagedType.BStr)] string bstrInterMediateXmlFilePath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSlideRange([In] int slideRangeStart, [In] int slideRangeEnd);

    }
#endif
}
