/*
 * Holds a byte table loaded once in the static constructor from an embedded manifest resource
 * passed through StreamDecryptor.DecryptWithFallback. ReadEncodedString reads length-prefixed
 * UTF-16 strings out of it; the offset it takes points at the prefix, not at the text.
 */
namespace AnimationConversion
{
    using System;
    using System.Text;
    using System.IO;
    using System.Reflection;

    internal class StringTable
    {
        internal static readonly byte[] ResourceBytes;
        static StringTable()
        {
            if (ResourceBytes == null)
            {
                string resourceName = "RGlnaXRhbE9mZmljZVByby5Qb3dlclBvaW50VG9Eb3BQb3dlclhtbENvbnZlcnRlciQ=";
                byte[] nameBytes = System.Convert.FromBase64String(resourceName);
                resourceName = Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
                Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                ResourceBytes = StreamDecryptor.DecryptWithFallback(97, resourceStream);
            }
        }

        /// <summary>
        /// The top bits set the prefix width. With the high bit clear, one byte holds 0–127; with
        /// bits 10, two bytes hold 15 bits; with bits 11, four bytes hold 30 bits. For example,
        /// 0x81 0x04 gives (0x01 &lt;&lt; 8) | 0x04 = 260 bytes, which is 130 UTF-16 characters.
        /// </summary>
        internal static string ReadEncodedString(int index)
        {
            int length = 0;
            if ((ResourceBytes[index] & 128) == 0)
            {
                length = ResourceBytes[index];
                index += 1;
            }
            else if ((ResourceBytes[index] & 64) == 0)
            {
                length = (ResourceBytes[index] & 0x7f) << 8;
                length |= ResourceBytes[index + 1];
                index += 2;
            }
            else
            {
                length = (ResourceBytes[index] & 0x3f) << 24;
                length |= ResourceBytes[index + 1] << 16;
                length |= ResourceBytes[index + 2] << 8;
                length |= ResourceBytes[index + 3];
                index += 4;
            }

            // A zero length returns Empty without decoding.
            if (length < 1)
            {
                return string.Empty;
            }

            string value = Encoding.Unicode.GetString(ResourceBytes, index, length);
            // Interning makes repeated reads of the same offset share one string instance.
            return string.Intern(value);
        }
    }
}
