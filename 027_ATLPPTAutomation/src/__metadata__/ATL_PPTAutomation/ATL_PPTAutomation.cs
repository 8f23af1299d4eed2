namespace ATL_PPTAutomation {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("tlbimp", "14.0.50727.1")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FOleAutomation)]
    [CoClassAttribute(typeof(SlideMgmt1Class))]
    [GuidAttribute("4CB0C2C4-36CF-4302-B12B-65D942CCBEDD")]
    public interface SlideMgmt1 : ISlideMgmt1 {
    }
    
#if !ATL_STANDIN // ComImport coclass: the ATL stand-in's class takes its place
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [GuidAttribute("4CB0C2C4-36CF-4302-B12B-65D942CCBEDD")]
    [ComImportAttribute()]
    public class SlideMgmt1Class : ISlideMgmt1, SlideMgmt1 {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(2)]
        public virtual extern void StartAutomation();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(8)]
        public virtual extern void SaveBackgroundToThePath([MarshalAs(UnmanagedType.BStr)] string newVal, int iHeight_in, int iWidth_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(9)]
        public virtual extern void HideAllShapesOnTheCurrentSlide();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(10)]
        public virtual extern void ShowAllShapesOnTheCurrentSlide();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(17)]
        public virtual extern void CreateXMLStrForGettingShapeCoOrdinatesFromSlideHTMFiles([MarshalAs(UnmanagedType.BStr)] string bstrSaveAs_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(24)]
        public virtual extern void SaveAsJPG(int iWidth_in, int iHeight_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(26)]
        public virtual extern void SaveAsBMP(int iWidth_in, int iHeight_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(27)]
        public virtual extern void SaveAsPNG(int iWidth_in, int iHeight_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(28)]
        public virtual extern void MakeAllShapeTextsToNull();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(29)]
        public virtual extern void AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationNameWithFullPath_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(31)]
        public virtual extern void DetachPresentation();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(32)]
        public virtual extern void AttachActivePresentation();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(36)]
        public virtual extern void SaveAsEMF(int iWidth_in, int iHeight_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(37)]
        public virtual extern void SaveAsEMFtoJPG(int iWidth_in, int iHeight_in, int iJpegQuality_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(43)]
        public virtual extern void HideAllShapesOnTheCurrentSlideHavingCAEntrance();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(46)]
        public virtual extern int get_SlideIndexFromSlideID(int lSlideID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispIdAttribute(47)]
        public virtual extern string get_TagValue([MarshalAs(UnmanagedType.BStr)] string tagName);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispIdAttribute(501)]
        public virtual extern string get_SlideTransEffectSoundNameFromIntermediateXML([MarshalAs(UnmanagedType.BStr)] string bstrIntermediateXMLFilePath_in, [MarshalAs(UnmanagedType.BStr)] string bstrSlideIndex);
    }
#endif
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("tlbimp", "14.0.50727.1")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FOleAutomation)]
    [CoClassAttribute(typeof(SlideMgmt2Class))]
    [GuidAttribute("BD1365B5-3FCB-4E11-9A3C-E2FACDED1536")]
    public interface SlideMgmt2 : ISlideMgmt2 {
    }
    
#if !ATL_STANDIN // ComImport coclass: the ATL stand-in's class takes its place
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [GuidAttribute("BD1365B5-3FCB-4E11-9A3C-E2FACDED1536")]
    [ComImportAttribute()]
    public class SlideMgmt2Class : ISlideMgmt2, SlideMgmt2 {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(2)]
        public virtual extern void StartAutomation();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(8)]
        public virtual extern void SaveBackgroundToThePath([MarshalAs(UnmanagedType.BStr)] string newVal, int iHeight_in, int iWidth_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(9)]
        public virtual extern void HideAllShapesOnTheCurrentSlide();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(10)]
        public virtual extern void ShowAllShapesOnTheCurrentSlide();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(17)]
        public virtual extern void CreateXMLStrForGettingShapeCoOrdinatesFromSlideHTMFiles([MarshalAs(UnmanagedType.BStr)] string bstrSaveAs_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(24)]
        public virtual extern void SaveAsJPG(int iWidth_in, int iHeight_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(26)]
        public virtual extern void SaveAsBMP(int iWidth_in, int iHeight_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(27)]
        public virtual extern void SaveAsPNG(int iWidth_in, int iHeight_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(28)]
        public virtual extern void MakeAllShapeTextsToNull();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(29)]
        public virtual extern void AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationNameWithFullPath_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(31)]
        public virtual extern void DetachPresentation();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(32)]
        public virtual extern void AttachActivePresentation();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(36)]
        public virtual extern void SaveAsEMF(int iWidth_in, int iHeight_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(37)]
        public virtual extern void SaveAsEMFtoJPG(int iWidth_in, int iHeight_in, int iJpegQuality_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(43)]
        public virtual extern void HideAllShapesOnTheCurrentSlideHavingCAEntrance();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(46)]
        public virtual extern int get_SlideIndexFromSlideID(int lSlideID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispIdAttribute(47)]
        public virtual extern string get_TagValue([MarshalAs(UnmanagedType.BStr)] string tagName);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispIdAttribute(501)]
        public virtual extern string get_SlideTransEffectSoundNameFromIntermediateXML([MarshalAs(UnmanagedType.BStr)] string bstrIntermediateXMLFilePath_in, [MarshalAs(UnmanagedType.BStr)] string bstrSlideIndex);
    }
#endif
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("tlbimp", "14.0.50727.1")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FOleAutomation)]
    [CoClassAttribute(typeof(SlideMgmtClass))]
    [GuidAttribute("382EBA79-75B8-4A51-B948-6D76AB55C081")]
    public interface SlideMgmt : ISlideMgmt, _ISlideMgmtEvents_Event, ISlideMgmt1 {
    }
    
#if !ATL_STANDIN // ComImport coclass: the ATL stand-in's class takes its place
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("ATL_PPTAutomation._ISlideMgmtEvents\0\0")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [GuidAttribute("382EBA79-75B8-4A51-B948-6D76AB55C081")]
    [ComImportAttribute()]
    public class SlideMgmtClass : ISlideMgmt, SlideMgmt, _ISlideMgmtEvents_Event, ISlideMgmt1 {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(2)]
        public virtual extern void StartAutomation();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(8)]
        public virtual extern void SaveBackgroundToThePath([MarshalAs(UnmanagedType.BStr)] string newVal, int iHeight_in, int iWidth_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(9)]
        public virtual extern void HideAllShapesOnTheCurrentSlide();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(10)]
        public virtual extern void ShowAllShapesOnTheCurrentSlide();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(17)]
        public virtual extern void CreateXMLStrForGettingShapeCoOrdinatesFromSlideHTMFiles([MarshalAs(UnmanagedType.BStr)] string bstrSaveAs_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(24)]
        public virtual extern void SaveAsJPG(int iWidth_in, int iHeight_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(26)]
        public virtual extern void SaveAsBMP(int iWidth_in, int iHeight_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(27)]
        public virtual extern void SaveAsPNG(int iWidth_in, int iHeight_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(28)]
        public virtual extern void MakeAllShapeTextsToNull();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(29)]
        public virtual extern void AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationNameWithFullPath_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(31)]
        public virtual extern void DetachPresentation();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(32)]
        public virtual extern void AttachActivePresentation();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(36)]
        public virtual extern void SaveAsEMF(int iWidth_in, int iHeight_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(37)]
        public virtual extern void SaveAsEMFtoJPG(int iWidth_in, int iHeight_in, int iJpegQuality_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(43)]
        public virtual extern void HideAllShapesOnTheCurrentSlideHavingCAEntrance();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(46)]
        public virtual extern int get_SlideIndexFromSlideID(int lSlideID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispIdAttribute(47)]
        public virtual extern string get_TagValue([MarshalAs(UnmanagedType.BStr)] string tagName);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ISlideMgmt1.StartAutomation();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ISlideMgmt1.SaveBackgroundToThePath([MarshalAs(UnmanagedType.BStr)] string newVal, int iHeight_in, int iWidth_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ISlideMgmt1.HideAllShapesOnTheCurrentSlide();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ISlideMgmt1.ShowAllShapesOnTheCurrentSlide();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ISlideMgmt1.CreateXMLStrForGettingShapeCoOrdinatesFromSlideHTMFiles([MarshalAs(UnmanagedType.BStr)] string bstrSaveAs_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ISlideMgmt1.SaveAsJPG(int iWidth_in, int iHeight_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ISlideMgmt1.SaveAsBMP(int iWidth_in, int iHeight_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ISlideMgmt1.SaveAsPNG(int iWidth_in, int iHeight_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ISlideMgmt1.MakeAllShapeTextsToNull();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ISlideMgmt1.AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationNameWithFullPath_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ISlideMgmt1.DetachPresentation();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ISlideMgmt1.AttachActivePresentation();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ISlideMgmt1.SaveAsEMF(int iWidth_in, int iHeight_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ISlideMgmt1.SaveAsEMFtoJPG(int iWidth_in, int iHeight_in, int iJpegQuality_in);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ISlideMgmt1.HideAllShapesOnTheCurrentSlideHavingCAEntrance();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_SlideTransEffectSoundNameFromIntermediateXML([MarshalAs(UnmanagedType.BStr)] string bstrIntermediateXMLFilePath_in, [MarshalAs(UnmanagedType.BStr)] string bstrSlideIndex);
    }
#endif
}
