/*
 * Supplies compile-time string constants for folder names, file names, paths relative to an
 * unpacked presentation, Open XML namespace URIs and a slide file name pattern. Being const, their
 * values are copied into every assembly that compiles against them.
 */
namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    /// <summary>
    /// This class holds constants for file names and folder names used in the solution.
    /// </summary>
    public class FileAndFolderNameConstants
    {
        #region File and folder Contants
        public const string TempFolderName = "Temp";
        public const string PublishFolderName = "Publish";
        public const string MediaFolderName = "Media";
        public const string MasterFolderName = "Master";
        public const string ThumbnailsFolderName = "Thumbnails";
        /// <summary>
        /// Verbatim string, so the backslash is a literal Windows-style separator; the value is a
        /// relative path with no leading or trailing separator.
        /// </summary>
        public const string PublishedMediaFolder = @"ppt\media";
        public const string PublishedOriginalFilesFolderName = @"Original_files";
        public const string CustomAnimationInfoIniFile = "PPT_CustomAnimations.ini";
        public const string TransitionInfoFile = "transitionidtoeffectnames.txt";
        public const string TransitionInfoXmlFile = "TransInfo.xml";
        public const string CustomAnimXmlFile = "CustomAnimationsXML.xml";
        public const string IntermediateXmlFile = "IntermediateXMLPPTXDetails.xml";
        public const string OrginalPublishedFileName = "Original.htm";
        public const string ModifiedPublishedFileName = "Modified.htm";
        public const string ModifiedPptName = "Modified.ppt";
        /// <summary>
        /// Joins Temp, Publish and Original_files with backslashes, the same values as
        /// TempFolderName, PublishFolderName and PublishedOriginalFilesFolderName; the trailing
        /// backslash lets a file name be appended directly.
        /// </summary>
        public const string Ppt2003PublishFolderPath = @"Temp\Publish\Original_files\";
        public const string FontInfoCssFileName = @"master03_stylesheet.css";

        // Pptx Converter
        public const string PresentationFontInfoXmlPath = @"ppt\presentation.xml";
        public const string PresentationFontPathInfoXmlRelsPath = @"ppt\_rels\presentation.xml.rels";
        /// <summary>
        /// Standard Open XML PresentationML main namespace URI, the namespace of the p: elements.
        /// </summary>
        public const string NamespaceNameofP = @"http://schemas.openxmlformats.org/presentationml/2006/main";
        /// <summary>
        /// Standard Open XML relationships namespace URI, the namespace of r:id attributes that
        /// point to entries in a .rels part.
        /// </summary>
        public const string NamespaceNameofR = @"http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        public const string ShapeImgFileExtension = ".png";
        public const string ModifiedPptxName = "modified.pptx";
        /// <summary>
        /// Composite format string with one placeholder, so string.Format(SvgSlideNameFormater, 3)
        /// yields svg-slide3.svg.
        /// </summary>
        public const string SvgSlideNameFormater = "svg-slide{0}.svg";
        #endregion
    }
}
