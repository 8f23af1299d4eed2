using System;
using System.Xml.Serialization;
using ZendaVik.Html5PointSdk;

namespace Converter.Settings
{
    public class Lms
    {
        /// <summary>
        /// To be set to true to use any of the settings of the Learning Management Settings (LMS)
        /// </summary>
        [XmlAttribute("create_lms")]
        public bool CreateLms;
        
        /// <summary>
        /// LMS Course Title
        /// </summary>
        [XmlAttribute("course_title")]
        public string CourseTitle { get; set; }

        /// <summary>
        /// LMS Lesson Title
        /// </summary>
        [XmlAttribute("lesson_title")]
        public string LessonTitle { get; set; }

        /// <summary>
        /// LMS Description
        /// </summary>
        [XmlAttribute("description")]
        public string Description { get; set; }

        /// <summary>
        /// LMS Keywords
        /// </summary>
        [XmlAttribute("keywords")]
        public string Keywords { get; set; }

        /// <summary>
        /// LMS Mastery Score
        /// </summary>
        [XmlAttribute("mastery_score")]
        public string MasteryScore { get; set; }

        /// <summary>
        /// Indicates the type of Learning Management System such as SCORM, AICC etc.
        /// </summary>
        [XmlAttribute("lms_type")]
        public LmsType LmsType { get; set; }

        /// <summary>
        /// LMS "Max Time Allowed" field value
        /// </summary>
        [XmlAttribute("max_time_allowed")]
        public string MaxTimeAllowed { get; set; }
    }
}
