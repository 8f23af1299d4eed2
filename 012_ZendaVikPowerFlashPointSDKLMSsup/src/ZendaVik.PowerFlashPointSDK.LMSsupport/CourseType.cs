using System;
using ZendaVik.PowerFlashPointSDK;

namespace ZendaVik.PowerFlashPointSDK.LMSsupport
{
    /// <summary>
    /// The Course Type Class Contains Static functions and enums for course type conversions
    /// </summary>
    public static class CourseType
    {
        /// <summary>
        /// The type of the course
        /// </summary>
        public enum Type
        {
            None = 0,
            Scorm1_2,  
            Scorm2004_2,  
            Scorm2004_3,   
            Scorm2004_4,
            Aicc_API
        };

        /// <summary>
        /// Converts the string to the course type enum, None if it doesn't match
        /// </summary>
        /// <param name="type">string type</param>
        /// <returns></returns>
        public static Type FromString(string type)
        {
            switch (type)
            {
                case "SCORM 1.2":
                    return Type.Scorm1_2;
                case "SCORM 2004 [ 2nd Edition ]":
                    return Type.Scorm2004_2;
                case "SCORM 2004 [ 3rd Edition ]":
                    return Type.Scorm2004_3;
                case "SCORM 2004 [ 4th Edition ]":
                    return Type.Scorm2004_4;
                case "AICC [ API Binding]":
                    return Type.Aicc_API;
                default:
                    return Type.None;
            }
        }

        public static string ToString(CourseType.Type type)
        {
            switch (type)
            {
                case Type.Scorm1_2:
                    return "SCORM 1.2";
                case Type.Scorm2004_2:
                    return "SCORM 2004 [ 2nd Edition ]";
                case Type.Scorm2004_3:
                    return "SCORM 2004 [ 3rd Edition ]";
                case Type.Scorm2004_4:
                    return "SCORM 2004 [ 4th Edition ]";
                case Type.Aicc_API:
                    return "AICC [ API Binding]";
                default:
                    return string.Empty;
            }
        }
    }
}
