using System.IO;
using System.Reflection;
using System.Text;

namespace Activation
{
    /// <summary>
    /// The SDK's strings, read from the encrypted resource Strings.bin (A.ResourceDecryptor's format):
    /// each string stands at its offset, its byte length in front (one byte, or two with the top bit set), UTF-16.
    /// Strings.txt lists them by offset.
    /// </summary>
    internal static class Strings
    {
        private static readonly byte[] Data;

        static Strings()
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Activation.Strings.bin"))
            {
                Data = A.ResourceDecryptor.DecryptStream(97L, stream);
            }
        }

        internal static string Get(int offset)
        {
            int length = Data[offset];
            if ((length & 0x80) != 0)
            {
                length = ((length & 0x7F) << 8) | Data[offset + 1];
                offset++;
            }
            return length < 1 ? string.Empty : string.Intern(Encoding.Unicode.GetString(Data, offset + 1, length));
        }
    }
}
