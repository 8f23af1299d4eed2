using System;
using System.Xml.Serialization;

namespace Converter.Settings
{
    public class Logo
    {   
        [XmlAttribute("set_logo")]
        public bool SetLogo;
        
        /// <summary>
        /// Specifies the full path of the image file that need to be added in the output
        /// </summary>
        [XmlAttribute("image_path")]
        public string ImagePath { get; set; }

        /// <summary>
        /// A href option for the logo. Allows to link to some page
        /// </summary>
        [XmlAttribute("hyperlink")]
        public string Hyperlink { get; set; }
        
        /// <summary>
        /// Specifies the left position of the logo in %. Please note that this property and "right" cannot be used at in the same time 
        /// </summary>
        [XmlAttribute("left")]
        public string Left { get; set; }

        /// <summary>
        /// Specifies the top position of the logo in %. Please note that this property and "bottom" cannot be used at in the same time 
        /// </summary>
        [XmlAttribute("top")]
        public string Top { get; set; }

        /// <summary>
        /// Specifies the right position of the logo in %. Please note that this property and "Left" cannot be used at in the same time 
        /// </summary>
        [XmlAttribute("right")]
        public string Right { get; set; }

        /// <summary>
        /// Specifies the bottom position of the logo in %. Please note that this property and "top" cannot be used at in the same time 
        /// </summary>
        [XmlAttribute("bottom")]
        public string Bottom { get; set; }

        /// <summary>
        /// Specifies the width of the logo in pixel.
        /// </summary>
        [XmlAttribute("width")]
        public int Width { get; set; }

        /// <summary>
        /// Specifies the height of  the logo in pixel.
        /// </summary>
        [XmlAttribute("height")]
        public int Height { get; set; }
    }
}
