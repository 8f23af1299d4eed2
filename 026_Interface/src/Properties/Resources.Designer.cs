namespace ZendaVik.Html5Point.Interface.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ZendaVik.Html5Point.Interface.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
        
        internal static string CONST_Publish { get { return ResourceManager.GetString("CONST_Publish", resourceCulture); } }
        internal static string CONST_UPLOAD { get { return ResourceManager.GetString("CONST_UPLOAD", resourceCulture); } }
        internal static string FormProgressBar_GetPresPath_ { get { return ResourceManager.GetString("FormProgressBar_GetPresPath_", resourceCulture); } }
        internal static string FormProgressBar_GetPresPath_HTML5Point { get { return ResourceManager.GetString("FormProgressBar_GetPresPath_HTML5Point", resourceCulture); } }
        internal static string FormProgressBar_Timer1Tick_Conversion_failed_ { get { return ResourceManager.GetString("FormProgressBar_Timer1Tick_Conversion_failed_", resourceCulture); } }
        internal static string FormProgressBar_objPresentationConverter_OnSlideConversionEnd_Converting_slide_ { get { return ResourceManager.GetString("FormProgressBar_objPresentationConverter_OnSlideConversionEnd_Converting_slide_", resourceCulture); } }
        internal static string FormProgressBar_objPresentationConverter_OnSlideConversionProgress_Converting_shape_ { get { return ResourceManager.GetString("FormProgressBar_objPresentationConverter_OnSlideConversionProgress_Converting_shape_", resourceCulture); } }
        internal static string FormProgressBar_objPresentationConverter_OnSlideConversionProgress__of_ { get { return ResourceManager.GetString("FormProgressBar_objPresentationConverter_OnSlideConversionProgress__of_", resourceCulture); } }
        
        /// <summary>The dialogs XML (Interface.xml) that Dialogs("Interface") reads.</summary>
        internal static string Interface { get { return ResourceManager.GetString("Interface", resourceCulture); } }
        
        internal static global::System.Drawing.Bitmap HTML5_banner { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("HTML5_banner", resourceCulture); } }
        internal static global::System.Drawing.Bitmap head { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("head", resourceCulture); } }
        internal static global::System.Drawing.Bitmap bgImage { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bgImage", resourceCulture); } }
        internal static global::System.Drawing.Bitmap _01 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_01", resourceCulture); } }
        internal static global::System.Drawing.Bitmap _03 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_03", resourceCulture); } }
        internal static global::System.Drawing.Bitmap _05 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_05", resourceCulture); } }
    }
}
