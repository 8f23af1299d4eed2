namespace ATL_PPTAutomation
{
	using System.Runtime.InteropServices;
	
	
	    [System.Runtime.InteropServices.ComImportAttribute()]
	    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	    [System.Runtime.InteropServices.GuidAttribute("94D8C1F3-56FE-4EA7-B1B7-3DB8D42BF420")]
	    public interface ISlideMgmt1 : ISlideMgmt {
	        
	        [System.Runtime.InteropServices.DispIdAttribute(2)]
	        void StartAutomation();
	        
	        [System.Runtime.InteropServices.DispIdAttribute(8)]
	        void SaveBackgroundToThePath([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal, int iHeight_in, int iWidth_in);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(9)]
	        void HideAllShapesOnTheCurrentSlide();
	        
	        [System.Runtime.InteropServices.DispIdAttribute(10)]
	        void ShowAllShapesOnTheCurrentSlide();
	        
	        [System.Runtime.InteropServices.DispIdAttribute(17)]
	        void CreateXMLStrForGettingShapeCoOrdinatesFromSlideHTMFiles([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSaveAs_in);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(24)]
	        void SaveAsJPG(int iWidth_in, int iHeight_in);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(26)]
	        void SaveAsBMP(int iWidth_in, int iHeight_in);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(27)]
	        void SaveAsPNG(int iWidth_in, int iHeight_in);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(28)]
	        void MakeAllShapeTextsToNull();
	        
	        [System.Runtime.InteropServices.DispIdAttribute(29)]
	        void AttachPresentation([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPresentationNameWithFullPath_in);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(31)]
	        void DetachPresentation();
	        
	        [System.Runtime.InteropServices.DispIdAttribute(32)]
	        void AttachActivePresentation();
	        
	        [System.Runtime.InteropServices.DispIdAttribute(36)]
	        void SaveAsEMF(int iWidth_in, int iHeight_in);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(37)]
	        void SaveAsEMFtoJPG(int iWidth_in, int iHeight_in, int iJpegQuality_in);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(43)]
	        void HideAllShapesOnTheCurrentSlideHavingCAEntrance();
	        
	        [System.Runtime.InteropServices.DispIdAttribute(46)]
	        int get_SlideIndexFromSlideID(int lSlideID);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(47)]
	        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
	        string get_TagValue([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagName);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(501)]
	        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
	        string get_SlideTransEffectSoundNameFromIntermediateXML([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrIntermediateXMLFilePath_in, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSlideIndex);
	    }
	    
#if !ATL_STANDIN // built once in 016 NativeMethods/SlideMgmt.cs (fuller)
	    [System.Runtime.InteropServices.ComImportAttribute()]
	    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	    [System.Runtime.InteropServices.GuidAttribute("0A58EE53-0A6E-4392-8095-0893D55AE074")]
	    public interface ISlideMgmt2 : ISlideMgmt1 {
	        
	        [System.Runtime.InteropServices.DispIdAttribute(2)]
	        void StartAutomation();
	        
	        [System.Runtime.InteropServices.DispIdAttribute(8)]
	        void SaveBackgroundToThePath([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal, int iHeight_in, int iWidth_in);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(9)]
	        void HideAllShapesOnTheCurrentSlide();
	        
	        [System.Runtime.InteropServices.DispIdAttribute(10)]
	        void ShowAllShapesOnTheCurrentSlide();
	        
	        [System.Runtime.InteropServices.DispIdAttribute(17)]
	        void CreateXMLStrForGettingShapeCoOrdinatesFromSlideHTMFiles([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSaveAs_in);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(24)]
	        void SaveAsJPG(int iWidth_in, int iHeight_in);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(26)]
	        void SaveAsBMP(int iWidth_in, int iHeight_in);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(27)]
	        void SaveAsPNG(int iWidth_in, int iHeight_in);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(28)]
	        void MakeAllShapeTextsToNull();
	        
	        [System.Runtime.InteropServices.DispIdAttribute(29)]
	        void AttachPresentation([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPresentationNameWithFullPath_in);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(31)]
	        void DetachPresentation();
	        
	        [System.Runtime.InteropServices.DispIdAttribute(32)]
	        void AttachActivePresentation();
	        
	        [System.Runtime.InteropServices.DispIdAttribute(36)]
	        void SaveAsEMF(int iWidth_in, int iHeight_in);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(37)]
	        void SaveAsEMFtoJPG(int iWidth_in, int iHeight_in, int iJpegQuality_in);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(43)]
	        void HideAllShapesOnTheCurrentSlideHavingCAEntrance();
	        
	        [System.Runtime.InteropServices.DispIdAttribute(46)]
	        int get_SlideIndexFromSlideID(int lSlideID);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(47)]
	        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
	        string get_TagValue([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagName);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(501)]
	        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
	        string get_SlideTransEffectSoundNameFromIntermediateXML([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrIntermediateXMLFilePath_in, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSlideIndex);
	    }
#endif
	    
#if !ATL_STANDIN // built once in 016 NativeMethods/SlideMgmt.cs (fuller)
	    [System.Runtime.InteropServices.ComImportAttribute()]
	    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	    [System.Runtime.InteropServices.GuidAttribute("1D13207E-5DEC-4A56-B95E-33D6B2F5FFC1")]
	    public interface ISlideMgmt {
	        
	        [System.Runtime.InteropServices.DispIdAttribute(2)]
	        void StartAutomation();
	        
	        [System.Runtime.InteropServices.DispIdAttribute(8)]
	        void SaveBackgroundToThePath([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal, int iHeight_in, int iWidth_in);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(9)]
	        void HideAllShapesOnTheCurrentSlide();
	        
	        [System.Runtime.InteropServices.DispIdAttribute(10)]
	        void ShowAllShapesOnTheCurrentSlide();
	        
	        [System.Runtime.InteropServices.DispIdAttribute(17)]
	        void CreateXMLStrForGettingShapeCoOrdinatesFromSlideHTMFiles([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSaveAs_in);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(24)]
	        void SaveAsJPG(int iWidth_in, int iHeight_in);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(26)]
	        void SaveAsBMP(int iWidth_in, int iHeight_in);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(27)]
	        void SaveAsPNG(int iWidth_in, int iHeight_in);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(28)]
	        void MakeAllShapeTextsToNull();
	        
	        [System.Runtime.InteropServices.DispIdAttribute(29)]
	        void AttachPresentation([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPresentationNameWithFullPath_in);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(31)]
	        void DetachPresentation();
	        
	        [System.Runtime.InteropServices.DispIdAttribute(32)]
	        void AttachActivePresentation();
	        
	        [System.Runtime.InteropServices.DispIdAttribute(36)]
	        void SaveAsEMF(int iWidth_in, int iHeight_in);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(37)]
	        void SaveAsEMFtoJPG(int iWidth_in, int iHeight_in, int iJpegQuality_in);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(43)]
	        void HideAllShapesOnTheCurrentSlideHavingCAEntrance();
	        
	        [System.Runtime.InteropServices.DispIdAttribute(46)]
	        int get_SlideIndexFromSlideID(int lSlideID);
	        
	        [System.Runtime.InteropServices.DispIdAttribute(47)]
	        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
	        string get_TagValue([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagName);
	    }
#endif
}
