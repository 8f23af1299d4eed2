/*
 * Holds a logo's image path, hyperlink, four optional edge offsets and a width and height as a
 * COM-visible settings object. Each value sits in its own backing field behind a plain getter and
 * setter with no validation.
 */
using System;
using System.Runtime.InteropServices;

namespace ZendaVik.Html5PointSdk
{
    /// <summary>
    /// ClassInterfaceType.None generates no class interface, so COM clients reach these members
    /// through ILogoSettings, the declared default interface. The Guid fixes the class identifier.
    /// </summary>
    [ComDefaultInterface(typeof(ILogoSettings))]
    [Guid("437FE75A-B595-423f-8326-F64744C7EE21")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class LogoSettings : ILogoSettings
    {
        private string _imagePath;

        private string _hyperlink;

        /// <summary>
        /// Left, Top, Right and Bottom are nullable and start as null, while Width and Height are
        /// plain ints set to 0 in the constructor.
        /// </summary>
        private int? _left;

        private int? _top;

        private int? _right;

        private int? _bottom;

        private int _width;

        private int _height;

        public LogoSettings()
        {
            Width = Height = 0;
        }

        public string ImagePath
        {
            get { return _imagePath; }
            set { _imagePath = value; }
        }

        public string Hyperlink
        {
            get { return _hyperlink; }
            set { _hyperlink = value; }
        }

        public int? Left
        {
            get { return _left; }
            set { _left = value; }
        }

        public int? Top
        {

            get { return _top; }
            set { _top = value; }
        }

        public int? Right
        {
            get { return _right; }
            set { _right = value; }
        }

        public int? Bottom
        {
            get { return _bottom; }
            set { _bottom = value; }
        }

        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }
    }
}
