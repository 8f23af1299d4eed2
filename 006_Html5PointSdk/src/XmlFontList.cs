/*
 * Loads font names from an XML file and answers whether a name is among them, ignoring case.
 * LoadFromFile clears the set first. It then fills the set from the name attributes of child
 * elements under the first root child whose attribute matches a fixed value. ContainsFont looks up
 * the trimmed name as given, then again with trailing style words removed, using the suffix set
 * built once by the static constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Activation
{
    internal class XmlFontList
    {
        /// <summary>
        /// Words removed from the end of a name by StripStyleSuffixes. The set is filled once by
        /// the static constructor and compared ignoring case.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<string> StyleSuffixes;

        /// <summary>
        /// Compared ignoring case, so names differing only in case are stored once. It is exposed
        /// read-only through FontNames.
        /// </summary>
        private readonly HashSet<string> fontNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        static XmlFontList()
        {
            var suffixes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            suffixes.Add(Strings.Get(3522));
            suffixes.Add(Strings.Get(3537));
            suffixes.Add(Strings.Get(3546));
            suffixes.Add(Strings.Get(3559));
            suffixes.Add(Strings.Get(3574));
            suffixes.Add(Strings.Get(3583));
            suffixes.Add(Strings.Get(3600));
            suffixes.Add(Strings.Get(3621));
            suffixes.Add(Strings.Get(3642));
            suffixes.Add(Strings.Get(3653));
            suffixes.Add(Strings.Get(3672));
            suffixes.Add(Strings.Get(3685));
            suffixes.Add(Strings.Get(3694));
            suffixes.Add(Strings.Get(3711));
            suffixes.Add(Strings.Get(3728));
            suffixes.Add(Strings.Get(3737));
            suffixes.Add(Strings.Get(3756));
            suffixes.Add(Strings.Get(3775));
            suffixes.Add(Strings.Get(3786));
            suffixes.Add(Strings.Get(3797));
            suffixes.Add(Strings.Get(3816));
            suffixes.Add(Strings.Get(3843));
            suffixes.Add(Strings.Get(3856));
            suffixes.Add(Strings.Get(3877));
            suffixes.Add(Strings.Get(3894));
            suffixes.Add(Strings.Get(3911));
            suffixes.Add(Strings.Get(3920));
            suffixes.Add(Strings.Get(3935));
            suffixes.Add(Strings.Get(3944));
            suffixes.Add(Strings.Get(3959));
            suffixes.Add(Strings.Get(3974));
            suffixes.Add(Strings.Get(3995));
            suffixes.Add(Strings.Get(4008));
            StyleSuffixes = suffixes;
        }

        public IReadOnlyCollection<string> FontNames
        {
            get { return fontNames; }
        }

        public void LoadFromFile(string filePath)
        {
            // Cleared before any checks, so a failed or empty load never leaves the previous
            // file's names behind.
            fontNames.Clear();

            try
            {
                // These exceptions, like any thrown while parsing, are swallowed by the empty
                // catch below. The caller sees no error, only an empty or partly filled list.
                if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(filePath.Trim()))
                    throw new ArgumentException(Strings.Get(3299), Strings.Get(3368));
                if (!File.Exists(filePath))
                    throw new FileNotFoundException(Strings.Get(3385), filePath);

                var document = XDocument.Load(filePath);
                // A document without a root, or without a matching list element, ends the load
                // with an empty set.
                if (document.Root == null)
                    return;

                // Only the first matching element is read. A missing attribute casts to null and
                // does not match.
                var fontList = document.Root.Elements(Strings.Get(3500))
                    .FirstOrDefault(element => string.Equals(
                        (string)element.Attribute(Strings.Get(2696)),
                        Strings.Get(29935),
                        StringComparison.OrdinalIgnoreCase));

                if (fontList == null)
                    return;

                foreach (var fontElement in fontList.Elements(Strings.Get(3509)))
                {
                    var nameAttribute = fontElement.Attribute(Strings.Get(1808));
                    // Elements with no attribute or an empty value are skipped. A value of only
                    // spaces passes this check and is stored as an empty string after trimming.
                    if (nameAttribute == null || string.IsNullOrEmpty(nameAttribute.Value))
                        continue;

                    var fontName = nameAttribute.Value.Trim();
                    if (!fontNames.Contains(fontName))
                    {
                        fontNames.Add(fontName);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Repeatedly drops the last space-separated word while it is in StyleSuffixes. For
        /// example, if X and Y were both suffixes, "Name X Y" would become "Name X" and then
        /// "Name".
        /// </summary>
        private static string StripStyleSuffixes(string fontName)
        {
            var result = fontName;

            while (true)
            {
                var lastSpace = result.LastIndexOf(' ');
                // Stops when there is no space, or only a leading one, so the first word is never
                // removed and the result is never emptied.
                if (lastSpace <= 0)
                    break;

                var suffix = result.Substring(lastSpace + 1);
                if (!StyleSuffixes.Contains(suffix))
                    break;

                // TrimEnd removes any extra spaces before the dropped word, so the next
                // LastIndexOf lands on a real word boundary.
                result = result.Substring(0, lastSpace).TrimEnd();
            }

            return result;
        }

        public bool ContainsFont(string fontName)
        {
            // Null, empty or whitespace names are never found. Otherwise an exact case-insensitive
            // match wins before suffix stripping is tried.
            if (string.IsNullOrWhiteSpace(fontName))
                return false;

            fontName = fontName.Trim();
            if (fontNames.Contains(fontName))
                return true;

            return fontNames.Contains(StripStyleSuffixes(fontName));
        }
    }
}
