/*
 * Declares the COM-facing contract for converting PowerPoint presentations: enums, .NET event
 * delegates and IDispatch interfaces for the converter, its events and its settings. Only the
 * types marked ComVisible(true) are exposed to COM clients. Those clients bind late, so each
 * interface's Guid and DispId values are the identifiers they rely on. Each delegate takes the
 * same parameters as the matching method in IPFPConverterSDKEvents, so the .NET event types and
 * the COM event interface describe the same notifications.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.Permissions;
using ZendaVik.FlashLib;
using log4net;
using ZendaVik.ATL_PPTXConverter;
using PowerPointToXmlConverterNET.PowerPointToXmlConverterLib;
using ZendaVik.Log;

namespace ZendaVik.PowerFlashPointSdk
{
    #region Enums
    #region LMSCourseType

    /// <summary>
    /// COM clients see these explicit numeric values, so a member must keep its number even if
    /// members are reordered. None = 0 is also the default of an unset field of this type.
    /// </summary>
    [ComVisible(true)]
    [Guid("2E863317-4412-40bb-A65F-B8BE03A623B0")]
    public enum LMSCourseType
    {
        None = 0,
        Scorm1_2 = 1,
        Scorm2004_2 = 2,
        Scorm2004_3 = 3,
        Scorm2004_4 = 4,
        Aicc_API = 5,
    }

    #endregion

    #region ProductLicense
    /// <summary>
    /// This enum is internal, so it is not exposed through COM even though the assembly exposes
    /// other types. Its explicit values are kept as written.
    /// </summary>
    internal enum ProductLicense
    {
        SingleUser = 1021,
        MultiUser = 1022,
        Trial = 1023,
    }
    #endregion

    #endregion //Enums

    #region Delegates

    /// <summary>
    /// These delegates are hidden from COM with ComVisible(false). COM clients receive the same
    /// notifications through IPFPConverterSDKEvents, whose DispIds 1002 to 1007 follow the order of
    /// these delegates.
    /// </summary>
    [ComVisible(false)]
    public delegate void OnConversionEndEvent_Delegate();

    [ComVisible(false)]
    public delegate void OnConversionProgressEvent_Delegate(string sMessage, int iCurrentSlide);

    [ComVisible(false)]
    public delegate void OnConversionStartEvent_Delegate(int totalNoOfSlides);

    [ComVisible(false)]
    public delegate void OnSlideConversionEndEvent_Delegate();

    [ComVisible(false)]
    public delegate void OnSlideConversionProgressEvent_Delegate(string sMessage, int itemIndex);

    [ComVisible(false)]
    public delegate void OnSlideConversionStartEvent_Delegate(int iTotalNoOfItems);
    #endregion

    #region Interfaces

    #region IPFPConverter
    /// <summary>
    /// The interface is dispatch-only, so callers invoke members by DispId rather than by vtable
    /// slot. Changing a DispId or the Guid breaks scripts and clients built against the current
    /// values. Members use 2001 upward and properties use 1101 upward.
    /// </summary>
    [Guid("25A20AFE-A3DA-3531-98B2-51781D225BA8")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPFPConverter
    {
        [DispId(2001)]
        void InitLibrary(String userName, String registrationKey);

        [DispId(2002)]
        void OpenPresentation(String fileName);

        [DispId(2003)]
        void ClosePresentation();

        [DispId(2004)]
        void Convert(String outputFileName);

        [DispId(2005)]
        void ConvertActivePresentation(String outputFileName);

        /// <summary>
        /// The message comes back through a ref parameter rather than a return value, so the caller
        /// passes a string variable that the method overwrites.
        /// </summary>
        [DispId(2006)]
        void GetLastErrorMessage(ref String sErrorMsg);

        [DispId(2007)]
        void AddExternalSwf(String fileName, int left, int top);

        [DispId(2008)]
        void CancelConversion();

        /// <summary>
        /// DispId 1101 here does not clash with 1101 in IPlayerSettings or ISettings, because
        /// dispatch IDs only have to be unique within one interface.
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

        [DispId(2010)]
        String Version
        {
            get;
        }

        [DispId(2011)]
        void ActivateLicense(String userName, String emailAdress, String licenseKey);

        [DispId(2012)]
        void DeactivateLicense(String licenseKey);

        [DispId(2013)]
        String GetLicenseInfo();

        [DispId(2014)]
        Boolean IsActivated
        {
            get;
        }
    }
    #endregion

    #region IPFPConverterSDKEvents

    /// <summary>
    /// The COM event interface: a client that implements it receives conversion start, progress and
    /// end calls. Per-slide calls carry an item count and index, while whole-conversion calls carry
    /// slide numbers.
    /// </summary>
    [Guid("8440D914-4526-3B0E-8C57-9791124DB2F6")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPFPConverterSDKEvents
    {
        [DispId(1002)]
        void OnConversionStart(int totalNoOfSlides);
        [DispId(1003)]
        void OnConversionProgress(String sMessage, int iCurrentSlide);
        [DispId(1004)]
        void OnConversionEnd();
        [DispId(1005)]
        void OnSlideConversionStart(int iTotalNoOfItems);
        [DispId(1006)]
        void OnSlideConversionProgress(String sMessage, int itemIndex);
        [DispId(1007)]
        void OnSlideConversionEnd();
    }

    #endregion

    #region IPlayerSettings
    /// <summary>
    /// Settings for the player, reached through ISettings.Player.
    /// </summary>
    [Guid("3B68EC01-E2BD-3F8F-91EF-DF41F0591C80")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPlayerSettings
    {
        [DispId(1101)]
        Boolean IncludeThumbnail
        {
            get;
            set;
        }

        [DispId(1102)]
        String Skin
        {
            get;
            set;
        }
    }
    /// <summary>
    /// The dispatch interface for conversion options. Colour, frame rate, JPEG quality and SWF
    /// version are plain ints with no range set at this level.
    /// </summary>
    [Guid("6EBC26C5-4B59-348E-B81F-B99F200DE842")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISettings
    {
        [DispId(1101)]
        CustomAnimationBehavior CustomAnimationBehavior
        {
            get;
            set;
        }

        [DispId(1102)]
        int BackgroundColor
        {
            get;
            set;
        }

        [DispId(1103)]
        Boolean Compressed
        {
            get;
            set;
        }

        [DispId(1104)]
        Boolean ConvertWithQuizSupport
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
        Boolean IncludeHiddenSlides
        {
            get;
            set;
        }

        [DispId(1107)]
        Boolean IncludeSlideTransition
            {
            get;
            set;
            }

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
            Boolean ShowBackgroundButton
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
            /// Player and Output are get-only, so callers change nested options on the returned
            /// objects rather than replacing them.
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
            Boolean UseImageForComplexFonts
            {
                get;
                set;
            }
    }
    #endregion

    #endregion //Interfaces
}
