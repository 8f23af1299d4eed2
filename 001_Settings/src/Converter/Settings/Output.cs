using System;
using System.Xml.Serialization;
using ZendaVik.Html5PointSdk;

namespace Converter.Settings
{
    public class Output
    {   
        /// <summary>
        /// Specifies the full path to custom goto slide API call on the converted output
        /// </summary>
        [XmlAttribute("custom_goto_slide_api_call")]
        public string CustomGotoSlideApiCall { get; set; }

        /// <summary>
        /// To be set to true if the presentation should be "looped"
        /// </summary>
        [XmlAttribute("loop_presentation")]
        public bool LoopPresentation;

        [XmlAttribute("advance_on_mouse_click")]
        public bool AdvanceOnMouseClick=true;

        [XmlAttribute("enable_swipe_navigation")]
        public bool EnableSwipeNavigation=true;

        [XmlAttribute("enable_keyboard_navigation")]
        public bool EnableKeyBoardNavigation=true;

        [XmlAttribute("allow_auto_advance")]
        public bool AllowAutoAdvance=true;

        [XmlAttribute("background_color")]
        public long BackgroundColor=16777215;

        /// <summary>
        /// Specifies the type of the font files used in the output.
        /// </summary>
        [XmlAttribute("font_file_type")]
        public FontFileType FontFileType;

        /// <summary>
        /// If set to True then the presentation js file will embed all the font property information for every text shape
        /// The font for each text shape will be set in relation to the available fonts in the embedded fonts directory specified by the "PlayerPath" property
        /// </summary>
        [XmlAttribute("embed_fonts")]
        public bool EmbedFonts = true;

        [XmlAttribute("fit_to_window")] 
        public bool FitToWindow = true;

        [XmlAttribute("re_encode_mp4")] 
        public bool ReEncodeMp4 = true;


        [XmlAttribute("image_quality")] public int ImageQuality = 150;
        [XmlAttribute("video_quality")] public int VideoQuality = 70;

        [XmlAttribute("video_conversion")] public bool VideoConversion = true;
        [XmlAttribute("audio_conversion")] public bool AudioConversion = true;

        [XmlAttribute("open_links_in_new_tab")]
        public bool OpenLinksInNewTab = true;

        [XmlAttribute("subset_font")]
        public bool SubsetFontFiles = true;

        /// <summary>
        /// If False then the slides which are hidden in PowerPoint won't converted
        /// </summary>
        [XmlAttribute("include_hidden_slides")]
        public bool IncludeHiddenSlides;

        /// <summary>
        /// If the video is not supported by HTML then this option will calls FFMPEG exe file to convert the video into "ogg" format
        /// It requires to have FFMPEG exe file in the folder where the SDK Engine sit
        /// </summary>
        [XmlAttribute("convert_video_to_ogg")]
        public bool ConvertVideoToOgg;

        /// <summary>
        /// Specifies the image file size limit (in Bytes)
        /// </summary>
        [XmlAttribute("max_image_file_size_bytes")]
        public long MaxImageFileSize { get; set; }

        /// <summary>
        /// Specifies the tolerance (in Bytes) allowed above the MaxImageFileSize property
        /// </summary>
        [XmlAttribute("max_image_file_size_tolerance_bytes")]
        public long MaxImageFileSizeTolerance { get; set; }

        /// <summary>
        /// Sets the output image format. GIF and JPEG will reduce the output size significantly.
        /// </summary>
        [XmlAttribute("image_format")]
        public ImageFormat ImageFormat = ImageFormat.Png;

        /// <summary>
        /// Set it to True if Image load checks need to be avoided. This check ensures that none of the images are broken. Users can set it to true for faster conversion result.
        /// </summary>
        [XmlAttribute("avoid_slide_load_check")]
        public bool AvoidSlideLoadCheck;

        /// <summary>
        /// Sets percentage scale of the window size.
        /// </summary>
        [XmlAttribute("window_scale")]
        public int WindowScale = 100;

        /// <summary>
        /// Sets whether to export the master as an image or to export native shapes.
        /// </summary>
        [XmlAttribute("save_master_as_image")]
        public bool SaveMasterAsImage;

        /// <summary>
        /// Turns off possible vml exporting to EMF images and skips checking if the image is as vector drawing.
        /// </summary>
        [XmlAttribute("disable_emf_conversion")]
        public bool DisableEmfExporting=true;

        /// <summary>
        /// To be set to true if an outline of the text shapes need to be created
        /// </summary>
        [XmlAttribute("create_slide_outline")]
        public bool CreateSlideOutline;

        /// <summary>
        /// Set it to true to avoid the creation of some common JS and CSS files. 
        /// </summary>
        [XmlAttribute("avoid_common_files")]
        public bool AvoidCommonFiles;

        /// <summary>
        /// Set it to true if the images inside the output HTML should use the original image size defined on the HtmlSize class. 
        /// All images are at least the size of HtmlSize but if images are larger then HtmlSize, one can keep its dimension during conversion.
        /// </summary>
        [XmlAttribute("keep_original_image_dimension")]
        public bool KeepOriginalImageDimension;

        /// <summary>
        /// If True then a single HTML file will be created for each slide.
        /// </summary>
        [XmlAttribute("single_html_per_slide")]
        public bool SingleHtmlPerSlide;

        /// <summary>
        /// Setting to true will add slide notes fragments in the output when the custom "feedback message template" is added using "FeebackMessageExt".
        /// </summary>
        [XmlAttribute("include_slide_notes")]
        public bool IncludeSlideNotes;

        /// <summary>
        /// Specifies whether to show a view "center" play button on the output player when a video shape is selected  
        /// </summary>
        [XmlAttribute("show_center_play_button")]
        public Flags ShowCenterPlayButton;

        /// <summary>
        /// If set to true the Conversion Engine will create a notes.xml file in the output
        /// The XML file will have all the text of elements which are not part of any text shape inside the slide XML
        /// </summary>
        [XmlAttribute("create_notes_xml")]
        public bool CreateNotesXml;

        /// <summary>
        /// If set to true a "show" button will be shown to the non-playing video during the video playback.
        /// By pressing "show" button the video controls for that video will be shown (pause, volume, rewind)
        /// </summary>
        [XmlAttribute("show_video_controls")]
        public bool ShowVideoPlaybackControls;

        /// <summary>
        /// If set to true a "show" button will be shown to the non-playing video during the video playback.
        /// By pressing play, pause & seek bar's default display will be hidden.
        /// Instead custom controls (SVG image buttons) can be used for playback control.
        /// </summary>
        [XmlAttribute("custom_video_controls")]
        public bool CustomVideoPlaybackControls;

        /// <summary>
        /// Set it to true to export js per slide
        /// </summary>
        [XmlAttribute("create_separate_js_per_slide")]
        public bool CreateSeparateJsPerSlide;

        /// <summary>
        /// Set it to true to export css per slide
        /// </summary>
        [XmlAttribute("create_separate_css_per_slide")]
        public bool CreateSeparateCssPerSlide;

        /// <summary>
        /// Set it to true to export each slides to simple folder.
        /// </summary>
        [XmlAttribute("create_separate_directory_per_slide")]
        public bool CreateSeparateDirectoryPerSlide;

        /// <summary>
        /// Set it to true to save the slide data to js file
        /// </summary>
        [XmlAttribute("save_slide_data_to_js")]
        public bool SaveSlideDataToJs=true;

        /// <summary>
        /// Set it to True to save the slide css style data (Slide shapes and animation) to css file
        /// </summary>
        [XmlAttribute("save_slide_style_dataTo_css")]
        public bool SaveSlideStyleDataToCss=true;

        /// <summary>
        /// Specifies the relative path to the folder where all slide data js will be saved, this setting is used when SaveSlideDataToJs setting is set true, if desired settings is not specified then data js will be saved in same folder with slide
        /// </summary>
        [XmlAttribute("data_directory_path")]
        public string DataDirectoryPath = "";

        /// <summary>
        /// Set it to true to reset slide
        /// </summary>
        [XmlAttribute("reset_slide")]
        public bool ResetSlide;

        /// <summary>
        /// Set it to true to kill animation
        /// </summary>
        [XmlAttribute("kill_now_for_animated_chart")]
        public bool KillNowForAnimatedChart;

        /// <summary>
        /// Set it to true to keep video source and formatting 
        /// </summary>
        [XmlAttribute("keep_video_formatting")]
        public bool KeepVideoFormatting;

        /// <summary>
        /// Output File Extension.
        /// Supported Extensions HTML, HTML5, HTM, HT, XHTML
        /// </summary>
        [XmlAttribute("output_file_extension")]
        public string OutputFileExtension;

        [XmlAttribute("animation_canvas_scale")] 
        public float AnimationCanvasScale = 1;

        [XmlAttribute("freeform_grouping_threshold")]
        public int FreeFormGroupingThreshold =40;

        /// <summary>
        /// Set it to true to set the Google slide bullet.
        /// </summary>
        [XmlAttribute("apply_google_slides_correction")]
        public bool applyGoogleSlidesCorrection;

        [XmlAttribute("copy_google_slides")]
        public bool copyGoogleSlides;
    }
}
