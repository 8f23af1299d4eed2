using System;
using System.Runtime.InteropServices;

namespace ATL_PPTXAutomation
{
    [ComImport(), ComVisible(true),
        GuidAttribute("CDEF29A3-4D69-44BA-B737-B226B990D866"),
        InterfaceType(ComInterfaceType.InterfaceIsDual),
        TypeLibType(TypeLibTypeFlags.FDual)]
    public interface ICommon
    {
        [DispId(1)]
        void StartAutomation();

        [DispId(3)]
        void SaveCopyAsPPTX([MarshalAs(UnmanagedType.BStr)] string bstrPresentationNameWithFullPath_in);

        [DispId(4)]
        void AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationFileNameWithFullPath_in);

        [DispId(7)]
        void DetachPresentation();
    }

#if !ATL_STANDIN // built once in 022 ATL_PPTXAutomation.cs (fuller)
    [ComImport,
    Guid("884DC20E-9FC9-4137-9CCB-CA06830CCE50"),
    InterfaceType(ComInterfaceType.InterfaceIsDual),
    TypeLibType(TypeLibTypeFlags.FDual)]
    public interface IShapeMgmt4 : IShapeMgmt3
    {
        [DispId(1)]
        void StartAutomation();

        [DispId(2)]
        void AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationFileNameWithFullPath_in);

        [DispId(3)]
        void DetachPresentation();

        [DispId(4)]
        short CurrentSlide
        {
            [DispId(4)]
            get;
            [DispId(4)]
            [param: In]
            set;
        }

        [DispId(5)]
        short CurrentShape
        {
            [DispId(5)]
            get;
            [DispId(5)]
            [param: In]
            set;
        }

        [DispId(7)]
        string PathWithNameWhereTheShapeImageIsToBeSaved
        {
            [DispId(7)]
            [param: In,
            MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(101)]
        void SaveShapeAsPNGAndCalcThePNGRectOnSlide(int iWidth, int iHeight, int bWithoutText);

        [DispId(102)]
        float LeftAsIMG
        {
            [DispId(102)]
            get;
        }

        [DispId(103)]
        float TopAsIMG
        {
            [DispId(103)]
            get;
        }

        [DispId(104)]
        float WidthAsIMG
        {
            [DispId(104)]
            get;
        }

        [DispId(105)]
        float HeightAsIMG
        {
            [DispId(105)]
            get;
        }

        [DispId(301)]
        int HasSOLVANEXUnhandledText
        {
            [DispId(301)]
            get;
        }

        [DispId(401)]
        short SaveFinalImageAsPng
        {
            [DispId(401)]
            get;
            [DispId(401)]
            [param: In]
            set;
        }
    }
#endif

    [
      ComImport,
      ComVisible(true),
      Guid("AB0B8C7E-50D2-4D32-BE78-6E587BEC6FA9"),
      InterfaceType(ComInterfaceType.InterfaceIsDual),
      TypeLibType(TypeLibTypeFlags.FDual)
    ]
    public interface ISlideMgmt
    {
        [DispId(1)]
        void StartAutomation();

        [DispId(2)]
        void AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationFileNameWithFullPath_in);

        [DispId(3)]
        void DetachPresentation();

        [DispId(4)]
        short CurrentSlide
        {
            [DispId(4)]
            get;
            [param: In]
            [DispId(4)]
            set;
        }
        
        [DispId(5)]
        short CustomLayoutIndex
        {
            [DispId(5)]
            get;
        }
    }
}
