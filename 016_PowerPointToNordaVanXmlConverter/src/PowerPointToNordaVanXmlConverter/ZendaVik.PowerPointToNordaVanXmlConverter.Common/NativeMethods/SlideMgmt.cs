/*
 * Describes a dual COM interface for slide-level automation: counts, size, background, transition
 * and layout data, showing or hiding shapes, and saving a slide image at a given pixel width and
 * height. Because it is ComImport and dual, early-bound calls go through vtable slots in
 * declaration order, so members must not be reordered or inserted. Apart from method arguments,
 * state reaches the server only through the writable properties CurrentSlide,
 * SlideTransEffectNameFilePath, ImgFileNameWithPath and PublishedPresentationFolderPath.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL_PPTAutomation
{
    [ComImport,
    ComVisible(true),
    GuidAttribute("1D13207E-5DEC-4A56-B95E-33D6B2F5FFC1"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISlideMgmt
    {
        [DispId(1)]
        int TotalSlidesCount
        {
            [DispId(1)]
            get;
        }

        [DispId(2)]
        void StartAutomation();

        [DispId(3)]
        int TotalShapesCount
        {
            [DispId(3)]
            get;
        }

        /// <summary>
        /// This is typed short while TotalSlidesCount is int, so slide numbers above 32767 cannot
        /// be set or read through this property.
        /// </summary>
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
        float SlideHeight
        {
            [DispId(5)]
            get;
        }

        [DispId(6)]
        float SlideWidth
        {
            [DispId(6)]
            get;
        }

        [DispId(9)]
        void HideAllShapesOnTheCurrentSlide();

        [DispId(10)]
        void ShowAllShapesOnTheCurrentSlide();

        [DispId(12)]
        int BackgroundColor
        {
            [DispId(12)]
            get;
        }

        [DispId(20)]
        string SlideTransitionName
        {
            [DispId(20)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(21)]
        string SlideTransEffectNameFilePath
        {
            [DispId(21)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: MarshalAs(UnmanagedType.BStr), In]
            [DispId(21)]
            set;
        }

        [DispId(23)]
        float SlideTransEffefctSpeed
        {
            [DispId(23)]
            get;
        }

        [DispId(24)]
        void SaveAsJPG(int iWidth_in, int iHeight_in);

        [DispId(25)]
        string ImgFileNameWithPath
        {
            [DispId(25)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: MarshalAs(UnmanagedType.BStr), In]
            [DispId(25)]
            set;
        }

        [DispId(26)]
        void SaveAsBMP(int iWidth_in, int iHeight_in);

        [DispId(27)]
        void SaveAsPNG(int iWidth_in, int iHeight_in);

        [DispId(29)]
        void AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationNameWithFullPath_in);

        /// <summary>
        /// It is returned as int rather than bool, as are AdvanceOnClick, FollowMasterBackground
        /// and OmitBgGraphicsFromMaster, so callers must interpret the number themselves.
        /// </summary>
        [DispId(30)]
        int IsHidden
        {
            [DispId(30)]
            get;
        }

        [DispId(31)]
        void DetachPresentation();

        [DispId(34)]
        float AutomaticAdvanceTime
        {
            [DispId(34)]
            get;
        }

        [DispId(35)]
        int AdvanceOnClick
        {
            [DispId(35)]
            get;
        }

        [DispId(39)]
        string DesignName
        {
            [DispId(39)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(40)]
        string MasterName
        {
            [DispId(40)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(41)]
        int designIndex
        {
            [DispId(41)]
            get;
        }

        [DispId(42)]
        int FollowMasterBackground
        {
            [DispId(42)]
            get;
        }

        /// <summary>
        /// IndexerName renames the compiled indexer property to SlideIndexFromSlideID, but C#
        /// callers still write mgmt[lSlideID].
        /// </summary>
        [DispId(46)]
        [IndexerName("SlideIndexFromSlideID")]
        int this[int lSlideID]
        {
            [DispId(46)]
            get;
        }

        /// <summary>
        /// It is declared as a plain method with a BSTR argument, so C# calls it as
        /// get_TagValue(name) rather than through a property.
        /// </summary>
        [DispId(47)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_TagValue([MarshalAs(UnmanagedType.BStr), In] string tagName);

        [DispId(48)]
        int layoutIndex
        {
            [DispId(48)]
            get;
        }

        // Also used by its callers (013).
        string SlideOutlineText { [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// These members carry no DispId, so their only fixed position is their vtable slot after
        /// layoutIndex and SlideOutlineText, and moving any of them shifts every later slot.
        /// </summary>
        string SlideNotes { [return: MarshalAs(UnmanagedType.BStr)] get; }
        string PublishedPresentationFolderPath { [param: MarshalAs(UnmanagedType.BStr), In] set; }
        string SlideTransEffectSoundNameFromPublishedHTML { [return: MarshalAs(UnmanagedType.BStr)] get; }
        int DesignIndex { get; }
        int OmitBgGraphicsFromMaster { get; }
    }


    [ComImport,
   ComVisible(true),
   GuidAttribute("0A58EE53-0A6E-4392-8095-0893D55AE074"),
   InterfaceType(ComInterfaceType.InterfaceIsDual),
   TypeLibType(TypeLibTypeFlags.FDual)]
    public interface ISlideMgmt2 : ISlideMgmt1
    {
        /// <summary>
        /// StartAutomation uses DispId 2 here but DispId 1 in ISlideMgmt; each interface has its
        /// own GUID, so each number holds only for its own interface.
        /// </summary>
        [DispId(2)]
        void StartAutomation();

        [DispId(4)]
        short CurrentSlide
        {
            [DispId(4)]
            get;
            [param: In]
            [DispId(4)]
            set;
        }

        [DispId(5000)]
        int HyperlinkColor
        {
            [DispId(5000)]
            get;
        }
    }
}
