/*
 * A memory stream that SharpZipLib can read as an entry source. GetSource rewinds the stream to
 * its start and returns the stream itself.
 */
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

namespace Activation
{
    internal class ZipMemoryStream : MemoryStream, IStaticDataSource
    {
        public ZipMemoryStream() : base()
        {
        }

        public Stream GetSource()
        {
            this.Position = 0;
            return this;
        }
    }
}
