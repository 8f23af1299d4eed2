using System;
using System.Runtime.InteropServices;

namespace ZendaVik.Html5PointSdk
{
    /// <summary>
    /// LMS configuration parameters
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("4CB62689-FFA6-4834-BF50-581BB8977822")]
    [ComDefaultInterface(typeof(ILmsSettings))]
    public class LmsSettings : ILmsSettings
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public LmsSettings()
        {
            this.LmsType = LmsType.Scorm1Point2;
        }

        /// <summary>
        /// LMS course title
        /// </summary>
        public string CourseTitle { get; set; }

        /// <summary>
        /// LMS lesson title
        /// </summary>
        public string LessonTitle { get; set; }

        /// <summary>
        /// LMS package description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// LMS package keywords
        /// </summary>
        public string Keywords { get; set; }

        /// <summary>
        /// Presentation mastery score
        /// </summary>
        public string MasteryScore { get; set; }

        /// <summary>
        /// LMS type
        /// </summary>
        public LmsType LmsType { get; set; }

        /// <summary>
        /// LMS Max Time Allowed
        /// </summary>
        public string MaxTimeAllowed { get; set; }
    }
}
