using System;
using System.Runtime.InteropServices;

namespace ZendaVik.Html5PointSdk
{
    /// <summary>
    /// Thumbnail settings: picture format and size of the slides' thumbnails.
    /// </summary>
    [ComDefaultInterface(typeof(IThumbnailSettings))]
    [Guid("6E1F3C0A-52B4-4E8B-9C1D-2A7F4B8E9D31")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class ThumbnailSettings : IThumbnailSettings
    {
        public ThumbnailImageFormat Format { get; set; }

        public int Scale { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }
    }
}
