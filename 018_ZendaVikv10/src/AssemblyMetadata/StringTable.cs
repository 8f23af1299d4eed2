using System.IO;
using System.Reflection;
using System.Text;

namespace AssemblyMetadata
{
    /// <summary>
    /// The activation's strings, read from the encrypted resource StringTable.bin (A.ResourceDecryptor's format):
    /// each string stands at its offset, its byte length in front (one byte, or two with the top bit set), UTF-16.
    /// StringTable.txt lists them by offset.
    /// </summary>
    internal static class StringTable
    {
        internal const string c_szLogname = "ZendaVik.Utils.ProductActivator";
        private static readonly byte[] Data;

        static StringTable()
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("AssemblyMetadata.StringTable.bin"))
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

        internal static string cda95b0791ca04ea287b8deed9941551b(int offset)
        {
            return Get(offset);
        }
    }

    /// <summary>The licence server's answer: Level3 is success, Level0-2 the refusals of ActivationStatus, Level4 an unreadable answer.</summary>
    internal enum TraceLevel
    {
        Level0,
        Level1,
        Level2,
        Level3,
        Level4
    }
}
