/*
 * Replaces or detects characters that the platform forbids in file names or paths. The static
 * constructor caches both invalid-character sets once and sorts them, so Sanitize can test each
 * character by binary search and substitute the caller's error character, while both validity
 * checks use the file-name set.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    public static class PathSanitizer
    {
        static readonly char[] _lInvalidFileNameChars;
        static readonly char[] _lInvalidPathChars;

        static PathSanitizer()
        {
            _lInvalidFileNameChars = Path.GetInvalidFileNameChars();
            _lInvalidPathChars = Path.GetInvalidPathChars();

            // Sort them for binary search
            Array.Sort(_lInvalidFileNameChars);
            Array.Sort(_lInvalidPathChars);
        }

        public static string SanitizeFilename(string input, char errorChar)
        {
            return Sanitize(input, _lInvalidFileNameChars, errorChar);
        }

        public static string SanitizePath(string input, char errorChar)
        {
            return Sanitize(input, _lInvalidPathChars, errorChar);
        }

        public static bool IsValidFileNameString(string sFileName)
        {
            // A null name throws here instead of returning false.
            if (sFileName.IndexOfAny(_lInvalidFileNameChars) >= 0)
                return false;

            return true;
        }

        public static bool IsValidFileName(string sFileName)
        {
            string sInvalidChars = new string(_lInvalidFileNameChars);
            // Escaping puts every invalid character inside a negated class, so only strings with
            // none of them match, the empty string included.
            Regex regex = new Regex(@"^[^" + Regex.Escape(sInvalidChars) + "]*$");

            if (regex.IsMatch(sFileName))
                return true;
            else
                return false;

        }

        private static string Sanitize(string input, char[] invalidChars, char errorChar)
        {
            // Null is invalid, empty is valid
            if (input == null) return null;

            // Return new string with invalid chars replaced
            StringBuilder sb = new StringBuilder();
            foreach (var x in input)
            {
                // A non-negative index means the character is in the set; with ':' in it and
                // errorChar '_', "a:b" becomes "a_b".
                if (Array.BinarySearch(invalidChars, x) >= 0)
                    sb.Append(errorChar);
                else
                    sb.Append(x);
            }
            return sb.ToString();
        }
    }
}
