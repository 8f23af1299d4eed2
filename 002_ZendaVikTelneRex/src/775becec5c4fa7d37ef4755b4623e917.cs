using System;
using System.Text;
using System.Reflection;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Security.Cryptography;
using System.IO.Compression;
// ReSharper disable once CheckNamespace
namespace A
{
    class ResourceDecryptor
    {
        //  Lock object that serializes access to the shared memory streams.
        private static readonly object locker = new object();

        // Defines a maximum buffer to set aside for holding the encrypted stream in memory while it's being decrypted.
        private static readonly int maximumInputByteLength = Int32.MaxValue;

        // Defines a maximum buffer to set aside for holding the decrypted and decompressed stream in memory while it's being decrypted.  Increase this if you have highly compressible data.
        private static readonly int maximumOutputByteLength = Int32.MinValue;

        //
        // These two memory output streams are defined to consume memory as a resource instead of constantly allocating new memory
        // from the garbage collector every time new bytes are needed.
        //
        private static readonly MemoryStream inputStream = null;
        private static readonly MemoryStream outputStream = null;


        static ResourceDecryptor()
        {
            inputStream = new MemoryStream(0);
            outputStream = new MemoryStream(0);
            locker = new object();
        }

        private static string getAssemblyShortName( Assembly a )
        {
            string fullname = a.FullName;
            int commaPosition = fullname.IndexOf(',');
            if (commaPosition >= 0)
                fullname = fullname.Substring(0,commaPosition);
            return fullname;
        }

        private static byte[] GetAssemblyPublicKeyToken(Assembly a)
        {
            try
            {
                string fullname = a.FullName;
                int offset = fullname.IndexOf("PublicKeyToken=");
                if (offset < 0)
                    offset = fullname.IndexOf("publickeytoken=");
                if (offset < 0)  // 15 is the number of digits in "PublicKeyToken="
                    return null;
                offset += 15;
                if (fullname[offset] == 'n' || fullname[offset] == 'N')
                    return null;
                string input = fullname.Substring(offset, 16);
                long convert = Int64.Parse(input, NumberStyles.HexNumber);
                byte[] outputBytes = BitConverter.GetBytes(convert);
                Array.Reverse( outputBytes );
                return outputBytes;
            }
            catch { }
            return null;
        }

        //
        // Thread safe decrypt method.
        //
        internal static byte[] DecryptStream(Stream instream)
        {
            byte[] ret;
            lock( locker )
            {
                ret = DecryptStreamCore(97, instream );
            }
            return ret;
        }

        //
        // This decrypt method uses the locked version first, and falls back to the unlocked version if the host denies the lock.
        //
        internal static byte[] DecryptStream(long codes, Stream instream)
        {
            try
            {
                return DecryptStream(instream);
            }
            catch(System.Security.HostProtectionException)
            {
                return DecryptStreamCore(97, instream);
            }            
        }

        // Actual decrypt/decompress method
        // default is 97L
        internal static byte[] DecryptStreamCore(long codes, Stream instream)
        {
            Stream decryptedAndCompressedStream = instream;
            MemoryStream decompressedStream = null;

            ushort encryptionFlags = (ushort)instream.ReadByte();
            encryptionFlags = (ushort)~encryptionFlags;

            for( int trash = 1; trash < 4; trash++ )  // Follow this value up by a reserved 24 bit zero when NOT encrypted, IV when encrypted
                instream.ReadByte();                  // Read and discard extra reserved bits
            

            //
            // Decrypt the resource stream
            //
            if ( (encryptionFlags & 2) != 0)      // if Encrypted...
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] key = new byte[8];
                int ignore = instream.Read(key, 0, 8);
                des.IV = key;
                byte[] iv = new byte[8];
                ignore = instream.Read(iv, 0, 8);
                bool bFoundUserKey = false;
                foreach (byte t in iv)
                {
                    if (t != 0)
                    {
                        bFoundUserKey = true;
                        break;
                    }
                }
                if(!bFoundUserKey)
                    iv = GetAssemblyPublicKeyToken(Assembly.GetExecutingAssembly());
                des.Key = iv;

                if( inputStream == null )
                {
                    if( maximumInputByteLength == Int32.MaxValue )
                        inputStream.Capacity = (int)instream.Length;
                    else
                        inputStream.Capacity = maximumInputByteLength;
                }
                inputStream.Position = 0;

                {
                    ICryptoTransform transform = des.CreateDecryptor();
                    int inputBlockSize = transform.InputBlockSize;
                    int outputBlockSize = transform.OutputBlockSize;

                    byte[] outputByteBlock = new byte[outputBlockSize];
                    byte[] inputByteBlock = new byte[inputBlockSize];
                    
                    //
                    // This loop reads 8 bytes at a time which makes it relatively slow and disk intensive compared to "reading"
                    // the resource with large byte blocks, but reading the resource does not allow for partial decrypts of only the
                    // metadata.
                    //
                    int startPosition = (int)instream.Position;
                    while (startPosition + inputBlockSize < instream.Length )
                    {
                        // Get the next 8 byte (default) block
                        ignore = instream.Read(inputByteBlock, 0, inputBlockSize);
                        // Decrypt it
                        int ret = transform.TransformBlock(inputByteBlock, 0, inputBlockSize, outputByteBlock, 0);
                        // And immediately write it to an output stream    
                        inputStream.Write(outputByteBlock, 0, ret);
                        startPosition += inputBlockSize;
                    }

                    int lastBlockSize = instream.Read(inputByteBlock, 0, (int)(instream.Length - startPosition) );  // Get the last block -- included padding and length of the original stream.

                    byte[] finalcrypto = transform.TransformFinalBlock(inputByteBlock, 0, (int)(instream.Length - startPosition));
                    inputStream.Write(finalcrypto, 0, finalcrypto.Length);                // Write the last block
                    decryptedAndCompressedStream = inputStream;                                        // Uncompress the original decrypted stream. 
                    decryptedAndCompressedStream.Position = 0;                            // Rewind the buffer to the beginning
                    decompressedStream = inputStream;                 // And read the decrypted and decompressed stream
                }
            }
            
            // At this point we now have a MemoryStream in decryptedAndCompressedStream (or possibly in decompressedStream)

            //
            // Decompress the resource stream, if applicable
            //
            if ((encryptionFlags & 8) != 0)   //  if Compressed...
            {
                try
                {
                    //
                    // This is the compressed block
                    //
                    if (outputStream == null)
                    {
                        if (maximumOutputByteLength == Int32.MinValue)
                            outputStream.Capacity = (int)decryptedAndCompressedStream.Length * 2;
                        else
                            outputStream.Capacity = maximumOutputByteLength;
                    }
                    outputStream.Position = 0;
                    DeflateStream compressed = new DeflateStream(decryptedAndCompressedStream, CompressionMode.Decompress);
                    int read;
                    byte[] buffer = new byte[1000];
                    do
                    {
                        read = compressed.Read(buffer, 0, buffer.Length);
                        if (read > 0)
                            outputStream.Write(buffer, 0, read);
                    } while (read >= 1000);
                    decompressedStream = outputStream;
                }
                catch (Exception){}
            }

            //
            // Finally return the decrypted and decompressed stream as a byte array so it can be re-mapped as a resource stream
            //
            if( decompressedStream != null )
                return decompressedStream.ToArray();
            byte[] value = new byte[ instream.Length - instream.Position ];
            instream.Read(value, 0, value.Length );
            return value;
        }
    }
}
