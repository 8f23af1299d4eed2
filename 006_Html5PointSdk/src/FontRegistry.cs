/*
 * Decides whether a font name is known by checking two case-insensitive name sets. The first set
 * holds the font families installed on the system. The second holds the names of subfolders under
 * a folder in local application data. Each set is built lazily on first use and then kept, so
 * fonts added later are not seen.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.IO;

namespace Activation
{
    internal class FontRegistry
    {
        internal static readonly Lazy<HashSet<string>> InstalledFontNames = new Lazy<HashSet<string>>(() =>
        {
            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (var fonts = new InstalledFontCollection())
            {
                foreach (var family in fonts.Families)
                {
                    names.Add(family.Name);
                }
            }
            return names;
        });

        /// <summary>
        /// A subfolder counts only if it holds at least one file matching the search pattern from
        /// Strings.Get, and it is stored under its folder name. A missing parent folder yields an
        /// empty set.
        /// </summary>
        internal static readonly Lazy<HashSet<string>> FontFolderNames = new Lazy<HashSet<string>>(() =>
        {
            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var fontsFolder = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                Strings.Get(29859));

            if (Directory.Exists(fontsFolder))
            {
                foreach (var folder in Directory.GetDirectories(fontsFolder))
                {
                    if (Directory.GetFiles(folder, Strings.Get(29924)).Length > 0)
                    {
                        names.Add(Path.GetFileName(folder));
                    }
                }
            }
            return names;
        });

        internal static bool IsKnownFontName(string fontName)
        {
            // Null or empty names return false before either lazy set is built.
            if (string.IsNullOrEmpty(fontName))
                return false;

            if (InstalledFontNames.Value.Contains(fontName))
                return true;

            var folderNames = FontFolderNames.Value;
            if (folderNames.Contains(fontName))
                return true;

            // A name also matches if it starts with a folder name followed by the separator
            // string, ignoring case, so longer names built on a folder name are accepted.
            foreach (var folderName in folderNames)
            {
                if (fontName.StartsWith(folderName + Strings.Get(3296), StringComparison.OrdinalIgnoreCase))
                    return true;
            }

            return false;
        }
    }
}
