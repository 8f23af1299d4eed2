/*
 * Holds SCORM package settings as plain properties. COM sees them only through IScormSettings,
 * since the class interface is suppressed. MaxTimeAllowed is not in that interface, so COM clients
 * cannot reach it.
 */
using System;
using System.Runtime.InteropServices;

namespace ZendaVik.Html5PointSdk
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IScormSettings))]
    [Guid("C72F57E8-14AA-43e9-9F76-086CBC97AC89")]
    [ComVisible(true)]
    public class ScormSettings : IScormSettings
    {
        public string CourseTitle { get; set; }
        public string LessonTitle { get; set; }
        public string Description { get; set; }
        public string Keywords { get; set; }
        public string MasteryScore { get; set; }
        public string MaxTimeAllowed { get; set; }
        public LmsType LmsType { get; set; }
    }
}
