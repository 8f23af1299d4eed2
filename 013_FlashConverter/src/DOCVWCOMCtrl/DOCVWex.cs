/*
 * Declares the COM-facing contract of the converter: two integer-backed enums, dispatch-only
 * interfaces for general, player and output settings and for the converter itself, an event
 * interface, and .NET delegates that mirror each event. ISettings reaches player and output
 * options through two read-only properties, and IPFPConverter reaches ISettings through its
 * Settings property, so a client navigates converter, then Settings, then Player or Output. The
 * InitBeforeThisOperation message elsewhere in this document asks callers to call InitLibrary
 * before other operations.
 */
using System;

using ZendaVik.PowerFlashPointSDK.PFPConverter;
using System.Runtime.InteropServices;

namespace ZendaVik.PowerFlashPointSDK.PFPConverter
{
    /// <summary>
    /// Normal is pinned to 0 and Static takes 1 implicitly, and clients see only these integers, so
    /// reordering members changes what existing callers mean.
    /// </summary>
    [ComVisible(true)]
    [Guid("4838A605-5D42-3EF6-A7DF-6AF373BC5082")]
    public enum CustomAnimationBehavior
    {
        Normal = 0,
        Static
    } ;

    /// <summary>
    /// None is 0 and the remaining members take 1 to 5 in declaration order, so inserting a member
    /// in the middle shifts the values of every member after it.
    /// </summary>
    [ComVisible(true)]
    [Guid("2E863317-4412-40bb-A65F-B8BE03A623B0")]
    public enum LMSCourseType
    {
        None = 0,
        Scorm1_2,
        Scorm2004_2,
        Scorm2004_3,
        Scorm2004_4,
        Aicc_API
    }


    /// <summary>
    /// Being IDispatch-only, late-bound clients reach each member through its DispId, here 1101 to
    /// 1114; DispIds only need to be unique within one interface, which is why other interfaces can
    /// reuse 1101.
    /// </summary>
    [ComVisible(true)]
    [Guid("6EBC26C5-4B59-348E-B81F-B99F200DE842")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISettings
    {
        [DispId(1101)]
        CustomAnimationBehavior CustomAnimationBehavior
        {
            get;
            set;
        }

        /// <summary>
        /// Declared as a plain int, so no colour format or range is enforced at this level.
        /// </summary>
        [DispId(1102)]
        int BackgroundColor
        {
            get;
            set;
        }

        [DispId(1103)]
        bool Compressed
        {
            get;
            set;
        }

        [DispId(1104)]
        bool ConvertWithQuizSupport
        {
            get;
            set;
        }

        [DispId(1105)]
        int FrameRate
        {
            get;
            set;
        }

        [DispId(1106)]
        bool IncludeHiddenSlides
        {
            get;
            set;
        }

        [DispId(1107)]
        bool IncludeSlideTransition
        {
            get;
            set;
        }

        /// <summary>
        /// The InvalidJPEGQlty message describes a range of 1 to 100, but this declaration itself
        /// sets no bounds.
        /// </summary>
        [DispId(1108)]
        int JpegQuality
        {
            get;
            set;
        }

        [DispId(1109)]
        LMSCourseType LMSCourseType
        {
            get;
            set;
        }

        [DispId(1110)]
        bool ShowBackgroundButton
        {
            get;
            set;
        }

        [DispId(1111)]
        int SwfVersion
        {
            get;
            set;
        }

        /// <summary>
        /// Player and Output are get-only and typed as the classes rather than their interfaces, so
        /// clients can change their properties but cannot swap in another object.
        /// </summary>
        [DispId(1112)]
        PlayerSettings Player
        {
            get;
        }

        [DispId(1113)]
        OutputSettings Output
        {
            get;
        }

        [DispId(1114)]
        bool UseImageForComplexFonts
        {
            get;
            set;
        }

    }

    [ComVisible(true)]
    [Guid("3B68EC01-E2BD-3F8F-91EF-DF41F0591C80")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPlayerSettings
    {
        [DispId(1101)]
        bool IncludeThumbnail
        {
            get;
            set;
        }

        [DispId(1102)]
        string Skin
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Thumbnail size is given as two separate ints with no declared unit or range.
    /// </summary>
    [ComVisible(true)]
    [Guid("4944545D-332B-3377-A31F-79AF80CF96F8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IOutputSettings
    {
        [DispId(1101)]
        bool CreatePackageForCD
        {
            get;
            set;
        }

        [DispId(1102)]
        bool CreateSingleSWFPerSlide
        {
            get;
            set;
        }

        [DispId(1103)]
        bool CreateThumbnail
        {
            get;
            set;
        }


        [DispId(1104)]
        bool GenerateEXE
        {
            get;
            set;
        }

        [DispId(1105)]
        int ThumbnailHeight
        {
            get;
            set;
        }
        [DispId(1106)]
        int ThumbnailWidth
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Methods use DispIds 2001 to 2008 and properties 1101 to 1103, keeping the two kinds in
    /// separate ranges.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("25A20AFE-A3DA-3531-98B2-51781D225BA8")]
    public interface IPFPConverter
    {
        [DispId(2001)]
        void InitLibrary(String UserName, String RegistrationKey);

        [DispId(2002)]
        void OpenPresentation(String FileName);

        [DispId(2003)]
        void ClosePresentation();

        [DispId(2004)]
        void Convert(String OutputFileName);

        [DispId(2005)]
        void ConvertActivePresentation(String OutputFileName);

        /// <summary>
        /// The message comes back through the ref parameter rather than as a return value.
        /// </summary>
        [DispId(2006)]
        void GetLastErrorMessage(ref string sErrorMsg);

        [DispId(2007)]
        void AddExternalSwf(string FileName, int Left, int Top);

        [DispId(2008)]
        void CancelConversion();

        /// <summary>
        /// Unlike Player and Output, Settings has a setter, so a client can replace the whole
        /// settings object.
        /// </summary>
        [DispId(1101)]
        Settings Settings
        {
            get;
            set;
        }

        [DispId(1102)]
        int PresentationWidth
        {
            get;
        }

        [DispId(1103)]
        int PresentationHeight
        {
            get;
        }
    }


    /// <summary>
    /// Event source interface: the DispIds 1002 to 1007 are what connected sinks bind to, so
    /// changing them breaks existing event handlers.
    /// </summary>
    [Guid("8440D914-4526-3B0E-8C57-9791124DB2F6")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPFPConverterSDKEvents
    {
        [DispId(1002)]
        void OnConversionStart(int totalNoOfSlides);

        [DispId(1003)]
        void OnConversionProgress(string sMessage, int iCurrentSlide);

        [DispId(1004)]
        void OnConversionEnd();

        [DispId(1005)]
        void OnSlideConversionStart(int iTotalNoOfItems);

        [DispId(1006)]
        void OnSlideConversionProgress(string sMessage, int itemIndex);

        [DispId(1007)]
        void OnSlideConversionEnd();

    }

    //Event
    [ComVisible(false)]
    public delegate void OnConversionStartEvent_Delegate(int totalNoOfSlides);
    /// <summary>
    /// Each delegate has the same parameters as one method of IPFPConverterSDKEvents;
    /// ComVisible(false) keeps them out of the exported type library.
    /// </summary>
    [ComVisible(false)]
    public delegate void OnConversionProgressEvent_Delegate(string sMessage, int iCurrentSlide);
    [ComVisible(false)]
    public delegate void OnConversionEndEvent_Delegate();
    [ComVisible(false)]
    public delegate void OnSlideConversionStartEvent_Delegate(int iTotalNoOfItems);
    [ComVisible(false)]
    public delegate void OnSlideConversionProgressEvent_Delegate(string sMessage, int itemIndex);
    [ComVisible(false)]
    public delegate void OnSlideConversionEndEvent_Delegate();
}
