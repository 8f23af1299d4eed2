using System;
using System.Xml.Serialization;
using ZendaVik.Html5PointSdk;

namespace Converter.Settings
{
    public class Thumbnail
    {
        /// <summary>
        /// To be set to true to create the slides' thumbnails with the settings below
        /// </summary>
        [XmlAttribute("create_thumbnail")]
        public bool CreateThumbnail;

        /// <summary>
        /// Picture format of the thumbnails
        /// </summary>
        [XmlAttribute("format")]
        public ThumbnailImageFormat Format { get; set; } = ThumbnailImageFormat.Png;

        /// <summary>
        /// Scale of the thumbnails in %
        /// </summary>
        [XmlAttribute("scale")]
        public int Scale { get; set; }

        /// <summary>
        /// Width of the thumbnails in pixel
        /// </summary>
        [XmlAttribute("width")]
        public int Width { get; set; }

        /// <summary>
        /// Height of the thumbnails in pixel
        /// </summary>
        [XmlAttribute("height")]
        public int Height { get; set; }
    }
}
