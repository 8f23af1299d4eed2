/*
 * Helpers for file names: an exact-integer test, and removal of a known presentation extension
 * matched case-sensitively.
 */
using System;

namespace AnimationConversion
{
    internal class FileNameHelper
    {
        internal static bool IsIntegerString(string value)
        {
            int iValue;
            if (int.TryParse(value, out iValue))
            {
                // Round-trip check: "5" passes, but "05", "+5" and " 5" parse yet print
                // differently, so they fail.
                if (iValue.ToString() == value)
                {
                    return true;
                }
            }
            return false;
        }

        internal static string TrimKnownSuffix(string path)
        {
            try
            {
                if (path.EndsWith(".pptx"))
                {
                    path = path.Remove(path.Length - 5);
                }
                else if (path.EndsWith(".ppt"))
                {
                    path = path.Remove(path.Length - 11);
                }
                else if (path.EndsWith(".odp"))
                {
                    path = path.Remove(path.Length - 7);
                }
                return path;
            }
            catch { }
            // Reached only when an exception is caught, for example on a null path.
            return string.Empty;
        }
    }
}
