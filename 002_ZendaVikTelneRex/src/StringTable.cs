/*
 * Loads one byte table from an embedded resource through ResourceDecryptor when the class is first
 * used. It then serves length-prefixed UTF-16 strings from that table by byte offset.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
// ReSharper disable once CheckNamespace

namespace A
{
    class StringTable
    {
        internal static readonly byte[] Data;

        static StringTable()
        {
            if (Data == null)
            {
                string resourceName = "RGlnaXRhbE9mZmljZVByby5Eb3BQb3dlclhtbENyZWF0b3Ik";
                // The resource name is stored Base64-encoded and is read back as UTF-8 text.
                byte[] nameBytes = Convert.FromBase64String(resourceName);
                resourceName = Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
                Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                Data = ResourceDecryptor.DecryptStream(97L, resourceStream);
            }
        }

        // Reads a length-prefixed Unicode string starting at the given offset.
        internal static string GetString(int offset)
        {
            int length = 0;
            // The first byte sets the prefix size. 0x0A means a one-byte prefix and 10 bytes of
            // text, which is five characters. 0x81 0x00 means a two-byte prefix and a length of
            // 256. A first byte with both 0x80 and 0x40 set means a four-byte prefix.
            if ((Data[offset] & 0x80) == 0)
            {
                length = Data[offset];
                offset++;
            }
            else if ((Data[offset] & 0x40) == 0)
            {
                length = (Data[offset] & 0x7F) << 8;
                length |= Data[offset + 1];
                offset += 2;
            }
            else
            {
                length = (Data[offset] & 0x3F) << 24;
                length |= Data[offset + 1] << 16;
                length |= Data[offset + 2] << 8;
                length |= Data[offset + 3];
                offset += 4;
            }
            if (length < 1)
                return string.Empty;
            string value = Encoding.Unicode.GetString(Data, offset, length);
            // Interning returns one shared instance whenever the same text is looked up again.
            return string.Intern(value);
        }
    }
}
