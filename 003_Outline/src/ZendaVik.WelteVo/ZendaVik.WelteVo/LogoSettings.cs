namespace ZendaVik.WelteVo
{
    /// <summary>
    /// Describes a type that represents a logo's settings in an output HTML5 document.
    /// </summary>
    public class LogoSettings
    {
        private string drawingImagePath;
        private string drawingImageHyperlink;
        private int drawingImageLeft;
        private int drawingImageTop;
        private int drawingImageWidth;
        private int drawingImageHeight;
        private string drawingImageBase64EncodedString;
        private string drawingImageBase64EncodedStyleString;

        /// <summary>
        /// Initializes a new instance of the <see cref="LogoSettings"/> class.
        /// </summary>
        public LogoSettings()
        {
            this.Width = this.Height = this.Top = this.Left = 0;
        }

        /// <summary>
        /// Gets or sets the logo image path.
        /// </summary>
        public string ImagePath
        {
            get
            {
                return this.drawingImagePath;
            }

            set
            {
                this.drawingImagePath = value;
            }
        }

        /// <summary>
        /// Gets or sets the logo image hyperlink.
        /// </summary>
        public string Hyperlink
        {
            get
            {
                return this.drawingImageHyperlink;
            }

            set
            {
                this.drawingImageHyperlink = value;
            }
        }

        /// <summary>
        /// Gets or sets the left margin of an image on an HTML5 page, in pixels.
        /// </summary>
        public int Left
        {
            get
            {
                return this.drawingImageLeft;
            }

            set
            {
                this.drawingImageLeft = value;
            }
        }

        /// <summary>
        /// Gets or sets the top margin of an image on an HTML5 page, in pixels.
        /// </summary>
        public int Top
        {
            get
            {
                return this.drawingImageTop;
            }

            set
            {
                this.drawingImageTop = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of an image on an HTML5 page, in pixels.
        /// </summary>
        public int Width
        {
            get
            {
                return this.drawingImageWidth;
            }

            set
            {
                this.drawingImageWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the height of an image on an HTML5 page, in pixels.
        /// </summary>
        public int Height
        {
            get
            {
                return this.drawingImageHeight;
            }

            set
            {
                this.drawingImageHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets the logo image string encoded by the Base64 algorithm.
        /// </summary>
        internal string EncodedImageString
        {
            get
            {
                return this.drawingImageBase64EncodedString;
            }

            set
            {
                this.drawingImageBase64EncodedString = value;
            }
        }

        /// <summary>
        /// Gets or sets the style string of a logo image.
        /// </summary>
        internal string EncodedImageStyleString
        {
            get
            {
                return this.drawingImageBase64EncodedStyleString;
            }

            set
            {
                this.drawingImageBase64EncodedStyleString = value;
            }
        }
    }
}
