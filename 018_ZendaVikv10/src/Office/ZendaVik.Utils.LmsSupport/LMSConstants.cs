namespace ZendaVik.Utils.LmsSupport
{
    

    public static class LMSConstants
    {
        public const string LMSCourseTypeScorm1_2 = "SCORM 1.2";
        public const string LMSCourseTypeScorm2004_2 = "SCORM 2004 [ 2nd Edition ]";
        public const string LMSCourseTypeScorm2004_3 = "SCORM 2004 [ 3rd Edition ]";
        public const string LMSCourseTypeScorm2004_4 = "SCORM 2004 [ 4th Edition ]";
        public const string LMSCourseTypeAICC_API = "AICC [ API Binding]";
    }
    /// <summary>
    /// To support Requried tasks in SCROM COurses.
    /// In SCORM COurse a Task can ber required and fullfilment
    /// of that task will be determined using Prerquisite Atttribute.
    /// </summary>
    public enum PreRequisites { None, PreviousItem }
}
