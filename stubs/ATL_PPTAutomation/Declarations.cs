// Stands in for the maker's native COM servers ATL_PPTAutomation and ATL_PPTXAutomation: the declarations their callers use
// that the project's own interop files (022, 027, 016 NativeMethods) lack: coclass interfaces, event interfaces, an enum.
using System;
using System.Runtime.InteropServices;

namespace ATL_PPTAutomation
{
    /// <summary>
    /// Every event interface in this stub is empty, so no server event can be handled through it,
    /// whereas a type library import puts a .NET event on an _Event interface for each method of
    /// its source interface.
    /// </summary>
    public interface _ISlideMgmtEvents { }
    public interface _ISlideMgmtEvents_Event { }
    public interface _IShapeMgmtEvents { }
    public interface _IShapeMgmtEvents_Event { }
    public interface _ICommonEvents { }
    public interface _ICommonEvents_Event { }
    public interface _IAllPurposeEvents { }
    public interface _IAllPurposeEvents_Event { }

    [ComImport, Guid("57835F92-D3C4-42DD-A480-38B5D19D2809"), CoClass(typeof(CommonClass))]
    public interface Common : ICommon1, _ICommonEvents_Event { }
    [ComImport, Guid("48FB462C-A4E3-4B9C-B414-C74A079FE790"), CoClass(typeof(Common1Class))]
    public interface Common1 : ICommon1 { }
    [ComImport, Guid("A9A3AF94-3F5E-4ACE-9B70-3F587929066F"), CoClass(typeof(AllPurposeClass))]
    public interface AllPurpose : IAllPurpose, _IAllPurposeEvents_Event { }
    [ComImport, Guid("6CA2C8D6-BF65-4A9A-8347-E9A9B86C1624"), CoClass(typeof(ShapeMgmtClass))]
    public interface ShapeMgmt : IShapeMgmt4, _IShapeMgmtEvents_Event { }
    [ComImport, Guid("2663885C-54D7-418E-8639-0082CD10D99D"), CoClass(typeof(ShapeMgmt1Class))]
    public interface ShapeMgmt1 : IShapeMgmt1 { }
    [ComImport, Guid("313F2FE3-04A5-4665-8FED-6B16A9D695A9"), CoClass(typeof(ShapeMgmt2Class))]
    public interface ShapeMgmt2 : IShapeMgmt2
    {
        // 015 asks for the paragraph's box and its box turned by 90 degrees in one call.
        void GetParagraphRotatedBounds(int p, out float left, out float top, out float width, out float height, out float angle,
            out float left90, out float top90, out float width90, out float height90, out float angle90);
    }

    public enum MsoTextOrientation
    {
        msoTextOrientationMixed = -2, msoTextOrientationHorizontal = 1, msoTextOrientationUpward = 2, msoTextOrientationDownward = 3,
        msoTextOrientationVerticalFarEast = 4, msoTextOrientationVertical = 5, msoTextOrientationHorizontalRotatedFarEast = 6,
        msoTextOrientationUpwardEastAsian = 7, msoTextOrientationDownwardEastAsian = 8
    }
}

namespace ATL_PPTXAutomation
{
    public interface _ISlideMgmtEvents { }
    public interface _ISlideMgmtEvents_Event { }
    public interface _IShapeMgmtEvents { }
    public interface _IShapeMgmtEvents_Event { }
    public interface _ICommonEvents { }
    public interface _ICommonEvents_Event { }

    public interface IShapeMgmt
    {
        void StartAutomation();
        void AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationFileNameWithFullPath_in);
        void DetachPresentation();
        void SaveTextAsPNG(int iWidth_in, int iHeight_in, int iSaveType);
    }

    public interface IShapeMgmt1 : IShapeMgmt
    {
        void SaveShapeAsPNGAndCalcThePNGRectOnSlide(int iWidth, int iHeight, int bWithoutText);
    }

    public interface IShapeMgmt2 : IShapeMgmt1
    {
        short CurrentSlide { get; set; }
        short CurrentShape { get; set; }
        int IsWordArt { get; }
        string PathWithNameWhereTheShapeImageIsToBeSaved { set; }
        short CurrentParagraph { get; set; }
        float LeftAsIMG { get; }
        float TopAsIMG { get; }
        float WidthAsIMG { get; }
        float HeightAsIMG { get; }
        void CalcBulletAndTextLeftDifference(out float pVal);
        void StartGroupShapesOperation();
        void StopGroupShapeOperation();
    }

    [ComImport, Guid("BAB1BC08-CAF1-474F-836B-057DD90D88EC"), CoClass(typeof(CommonClass))]
    public interface Common : ICommon, _ICommonEvents_Event { }
    [ComImport, Guid("D9B7D8F9-FE9A-4E1F-8083-E3FCA63D745A"), CoClass(typeof(SlideMgmtClass))]
    public interface SlideMgmt : ISlideMgmt, _ISlideMgmtEvents_Event { }
    [ComImport, Guid("3EB13F55-6A4D-42FB-AF49-C104BC6B8E45"), CoClass(typeof(ShapeMgmtClass))]
    public interface ShapeMgmt : IShapeMgmt4, _IShapeMgmtEvents_Event { }
    [ComImport, Guid("C8C27EDE-A4D4-4EB6-9A46-F32CE7111E35"), CoClass(typeof(ShapeMgmt1Class))]
    public interface ShapeMgmt1 : IShapeMgmt1 { }

    public enum MsoTextOrientation
    {
        msoTextOrientationMixed = -2, msoTextOrientationHorizontal = 1, msoTextOrientationUpward = 2, msoTextOrientationDownward = 3,
        msoTextOrientationVerticalFarEast = 4, msoTextOrientationVertical = 5, msoTextOrientationHorizontalRotatedFarEast = 6,
        msoTextOrientationUpwardEastAsian = 7, msoTextOrientationDownwardEastAsian = 8
    }
}
