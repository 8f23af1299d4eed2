using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace ZendaVik.Html5PointSdk
{
    /// <summary>
    /// Font file types
    /// </summary>
    [ComVisible(true)]
    public enum FontFileType
    {
        /// <summary>
        /// WOFF Web Open Font Format.
        /// Peculiarity of WOFF files are compression of OpenType fonts and
        /// difference in MIME type from TTF fonts.
        /// </summary>
        Woff,
        /// <summary>
        /// TTF True Type Font Format.
        /// </summary>
        Ttf
    }

    /// <summary>
    /// Conversion events
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("C72C234C-C224-4cb9-A47E-656D69DCCE85")]
    public interface IHtml5PointEvents
    {
        /// <summary>
        /// Conversion started.
        /// </summary>
        /// <param name="slidesCount">Slides count</param>
        [DispId(1002)]
        void OnConversionStart(int slidesCount);

        /// <summary>
        /// Conversion ended.
        /// </summary>
        /// <param name="status">Conversion status.</param>
        [DispId(1003)]
        void OnConversionEnd(int status);

        /// <summary>
        /// Media processing started
        /// </summary>
        /// <param name="itemName">Converted object name</param>
        [DispId(1004)]
        void OnMediaProcessingStart(string itemName);

        /// <summary>
        /// Media processing ended
        /// </summary>
        [DispId(1005)]
        void OnMediaProcessingEnd();

        /// <summary>
        /// Current slide in parsing process
        /// </summary>
        /// <param name="slideIndex">Index of slide which progress is changing (starting from 1)</param>
        /// <param name="itemIndex">Index of shape or item which progress is changing (starting from 1)</param>
        /// <param name="readProgress">Read progress (from 0..1)</param>
        [DispId(1006)]
        void OnPresentationReadProgress(int slideIndex, int itemIndex, float readProgress);

        /// <summary>
        /// Current slide which progress is changing
        /// </summary>
        /// <param name="slideIndex">Index of slide which progress is changing (starting from 1)</param>
        /// <param name="itemIndex">Index of shape or item which progress is changing (starting from 1)</param>
        /// <param name="writeProgress">Write progress (from 0..1)</param>
        [DispId(1007)]
        void OnHtml5WriteProgress(int slideIndex, int itemIndex, float writeProgress);
    }

    /// <summary>
    /// LMS configuration parameters
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("329519F4-C01C-462d-AAD1-62878FD7E176")]
    public interface ILmsSettings
    {
        /// <summary>
        /// LMS course title
        /// </summary>
        [DispId(1101)]
        string CourseTitle { get; set; }

        /// <summary>
        /// LMS lesson title
        /// </summary>
        [DispId(1102)]
        string LessonTitle { get; set; }

        /// <summary>
        /// LMS package description
        /// </summary>
        [DispId(1103)]
        string Description { get; set; }

        /// <summary>
        /// LMS package keywords
        /// </summary>
        [DispId(1104)]
        string Keywords { get; set; }

        /// <summary>
        /// Presentation mastery score
        /// </summary>
        [DispId(1105)]
        string MasteryScore { get; set; }

        /// <summary>
        /// LMS type
        /// </summary>
        [DispId(1106)]
        LmsType LmsType { get; set; }

        /// <summary>
        /// LMS Max Time Allowed
        /// </summary>
        [DispId(1107)]
        string MaxTimeAllowed { get; set; }
    }

    /// <summary>
    /// Logo settings
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("E9EF6E22-F393-44c6-9632-1CD393AE1FE9")]
    public interface ILogoSettings
    {
        /// <summary>
        /// Logo image path
        /// </summary>
        [DispId(1101)]
        string ImagePath { get; set; }

        /// <summary>
        /// Logo hyperlink
        /// </summary>
        [DispId(1102)]
        string Hyperlink { get; set; }

        /// <summary>
        /// Left position
        /// </summary>
        [DispId(1103)]
        int? Left { get; set; }

        /// <summary>
        /// Top position
        /// </summary>
        [DispId(1104)]
        int? Top { get; set; }

        /// <summary>
        /// Right position
        /// </summary>
        [DispId(1107)]
        int? Right { get; set; }

        /// <summary>
        /// Bottom position
        /// </summary>
        [DispId(1108)]
        int? Bottom { get; set; }

        /// <summary>
        /// Logo width
        /// </summary>
        [DispId(1105)]
        int Width { get; set; }

        /// <summary>
        /// Logo height
        /// </summary>
        [DispId(1106)]
        int Height { get; set; }
    }

    /// <summary>
    /// Conversion status
    /// </summary>
    public enum ConversionStatus
    {
        /// <summary>
        /// Conversion successfull
        /// </summary>
        Success = 1,
        /// <summary>
        /// Error
        /// </summary>
        Failed = 0,
        /// <summary>
        /// Conversion was canceled
        /// </summary>
        Cancelled = -1
    }

    [ComVisible(true)]
    public enum Flags
    {
        True = 1,
        False = 0,
        Mixed = -1
    }
}
