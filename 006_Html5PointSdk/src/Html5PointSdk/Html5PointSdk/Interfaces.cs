using System;
using System.Runtime.InteropServices;

namespace ZendaVik.Html5PointSdk
{
    [Guid("C771A548-E254-47ea-8DE1-FA9C7CFA7A10")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHtml5PointSdkInterface
    {
        /// <summary>
        /// Sets the PPT filename for conversion activity.
        /// </summary>
        [DispId(2001)]
        void OpenPresentation(String filePath);

        /// <summary>
        /// Converts the PPT file.
        /// </summary>
        /// <param name="outputFilename">The HTML file for output.</param>
        [DispId(2002)]
        void Convert(String outputFilename);

        /// <summary>
        /// Cancels the conversion activity.
        /// </summary>
        [DispId(2003)]
        void CancelConversion();

        /// <summary>
        /// Closes the presentation.
        /// </summary>
        [DispId(2004)]
        void ClosePresentation();

        /// <summary>
        /// Gets or sets the SDK settings object.
        /// </summary>
        [DispId(2005)]
        Settings Settings { get; set; }
    }

    [Guid("8CE31EDE-CC0F-4bb9-A643-E90411963448")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IScormSettings
    {
        [DispId(1101)]
        string CourseTitle { get; set; }

        [DispId(1102)]
        string LessonTitle { get; set; }

        [DispId(1103)]
        string Description { get; set; }

        [DispId(1104)]
        string Keywords { get; set; }

        [DispId(1105)]
        string MasteryScore { get; set; }

        [DispId(1106)]
        LmsType LmsType { get; set; }
    }
}
