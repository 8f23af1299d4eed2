using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace ZendaVik.PowerFlashPoint.PowerFlashPointInterface
{
    [Serializable]
    [XmlType(AnonymousType=true)]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [XmlRoot(Namespace="", IsNullable=false)]
    public class PowerFlashPointSettings
    {
        public PowerFlashPointSettingsGeneral General { get; set; }
        public PowerFlashPointSettingsOutput Output { get; set; }
        public PowerFlashPointSettingsLmsSupport LmsSupport { get; set; }
        public PowerFlashPointSettingsFtpSettings FtpSettings { get; set; }
        public PowerFlashPointSettingsSlideServeSettings SlideServeSettings { get; set; }
    }
    [XmlType(AnonymousType=true)]
    public class PowerFlashPointSettingsGeneral
    {
        [XmlAttribute]
        public byte Version { get; set; }
        [XmlAttribute]
        public byte FrameRate { get; set; }
        [XmlAttribute]
        public bool Compressed { get; set; }
        [XmlAttribute]
        public byte JpegQuality { get; set; }
        [XmlElement(ElementName="BackColor")]
        public PowerFlashPointSettingsGeneralBackColor BackColor { get; set; }
        [XmlElement(ElementName="SlideShowOption")]
        public PowerFlashPointSettingsGeneralSlideShowOption SlideShowOption { get; set; }
        public string DialogTitle { get; set; }
        public string OutputFolder { get; set; }
    }
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true)]
    [DebuggerStepThrough]
    public class PowerFlashPointSettingsGeneralBackColor
    {
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
        public string Name { get; set; }
    }
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true)]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DebuggerStepThrough]
    public class PowerFlashPointSettingsGeneralSlideShowOption
    {
        public bool IncludeHiddenSlides { get; set; }
        public bool ShowPoweredLink { get; set; }
        public bool IncludeTransition { get; set; }
    }
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true)]
    [DebuggerStepThrough]
    [GeneratedCode("xsd", "2.0.50727.42")]
    public class PowerFlashPointSettingsOutput
    {
        public string PlayerType { get; set; }
        public bool SingleSwFperSlide { get; set; }
        public bool GenerateHtml { get; set; }
        public bool GenerateExe { get; set; }
        public bool HideBgButton { get; set; }
        public bool UnicodeStringAsImage { get; set; }
        public PowerFlashPointSettingsOutputAudio Audio { get; set; }
        public PowerFlashPointSettingsOutputVideo Video { get; set; }
    }
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true)]
    public class PowerFlashPointSettingsOutputAudio
    {
        public byte BitRate { get; set; }
        public string SterioMode { get; set; }
    }
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true)]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DebuggerStepThrough]
    public class PowerFlashPointSettingsOutputVideo
    {
        public byte FrameRate { get; set; }
    }
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [XmlType(AnonymousType=true)]
    [DesignerCategory("code")]
    public class PowerFlashPointSettingsLmsSupport
    {
        public string CourseType { get; set; }
        public string LastPres { get; set; }
        public string CourseTitle { get; set; }
        public string LessonTitle { get; set; }
        public string Description { get; set; }
        public string Keywords { get; set; }
        public string TimeAllowed { get; set; }
        public string CourseId { get; set; }
        public string CourseCreator { get; set; }
        public bool LessonDuration { get; set; }
    }
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [XmlType(AnonymousType=true)]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class PowerFlashPointSettingsFtpSettings
    {
        public string HostName { get; set; }
        public string Port { get; set; }
        public string FolderName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool RememberMe { get; set; }
    }
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true)]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DebuggerStepThrough]
    public class PowerFlashPointSettingsSlideServeSettings
    {
        public bool AsMember { get; set; }
        public bool ViewPublic { get; set; }
        public string SignUpLink { get; set; }
        public string SlideServeHelp { get; set; }
        public string ServiceAddress { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool RememberMe { get; set; }
        public string Category { get; set; }
        public string Tags { get; set; }
        public string Description { get; set; }
    }
}
