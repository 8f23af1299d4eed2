/*
 * An XML writer over a memory stream that also serves as a SharpZipLib entry source. GetSource
 * rewinds the underlying stream, so output still buffered in the writer is missing until it is
 * flushed.
 */
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Text;
using System.Xml;

namespace Activation
{
    internal class ZipXmlWriter : XmlTextWriter, IStaticDataSource
    {
        public ZipXmlWriter(MemoryStream stream, Encoding encoding) : base(stream, encoding)
        {
        }

        public Stream GetSource()
        {
            this.BaseStream.Position = 0;
            return this.BaseStream;
        }
    }
}
