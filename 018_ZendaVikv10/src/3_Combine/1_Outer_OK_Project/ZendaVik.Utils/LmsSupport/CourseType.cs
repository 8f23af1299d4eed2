/*
 * Converts course structure identifiers between lowercase text tokens and the Type enum in both
 * directions. FromString and ToString round-trip every member except None: null or unknown text
 * becomes None, and None becomes an empty string.
 */
namespace ZendaVik.Utils.LmsSupport
{
    /// <summary>
    /// Enumerator for the supported Course Structures
    /// </summary>
    public static class CourseType
    {
        public enum Type
        {
            /// <summary>
            /// None is the fallback for unrecognized input and has no text token.
            /// </summary>
            None,
            Scorm1_2,
            Scorm2004_2,
            Scorm2004_3,
            Scorm2004_4,
            Aicc_API
        }
        public static Type FromString(string type)
        {
            // Matching is exact and case-sensitive, so "SCORM1.2" or text with surrounding spaces
            // yields None.
            switch (type)
            {
                case "scorm1.2":
                    return Type.Scorm1_2;
                case "scorm2004_2":
                    return Type.Scorm2004_2;
                case "scorm2004_3":
                    return Type.Scorm2004_3;
                case "scorm2004_4":
                    return Type.Scorm2004_4;
                case "aicc_api":
                    return Type.Aicc_API;
                default:
                    return Type.None;
            }
        }
        /// <summary>
        /// This static overload takes a Type argument, so it sits beside object.ToString rather
        /// than overriding it.
        /// </summary>
        public static string ToString(Type type)
        {
            switch (type)
            {
                case Type.Scorm1_2:
                    return "scorm1.2";
                case Type.Scorm2004_2:
                    return "scorm2004_2";
                case Type.Scorm2004_3:
                    return "scorm2004_3";
                case Type.Scorm2004_4:
                    return "scorm2004_4";
                case Type.Aicc_API:
                    return "aicc_api";
                default:
                    return string.Empty;
            }
        }
    }
}
