/*
 * Turns a stream into plain bytes. Each stream starts with a 4-byte header whose first byte,
 * bit-inverted, chooses DES decryption, Deflate decompression, both or neither. Decryption runs
 * first and decompression then reads its output. The work goes through two static MemoryStreams
 * that every call reuses, so DecryptSynchronized serializes calls with a lock. DecryptWithFallback
 * retries without the lock when taking it raises HostProtectionException. The result is a fresh
 * array, copied from the reused stream or read from the input after the header.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.IO.Compression;
using System.Reflection;

namespace AnimationConversion
{
	internal class StreamDecryptor
	{
        static StreamDecryptor()
        {
            decryptedStream = null;
            decompressedStream = null;
            decryptedCapacity = System.Int32.MaxValue;
            decompressedCapacity = System.Int32.MinValue;
            decryptedStream = new MemoryStream(0);
            decompressedStream = new MemoryStream(0);
            syncRoot = new Object();
        }
		
		/// <summary>
		/// Reads the token from the assembly's full name, not from its metadata. It returns null
		/// when there is no token, when the name says null, or when parsing fails for any reason.
		/// </summary>
		private static byte[] GetPublicKeyToken(Assembly assembly)
		{
			try 
			{
				string fullName = assembly.FullName;
				int index = fullName.IndexOf("PublicKeyToken=");

				if (index < 0)
					index = fullName.IndexOf("publickeytoken=");

				if (index < 0)
					return null;

				//Advance 15 characters to move past text "PublicKeyToken=" or "publickeytoken="
				index += 15; 
				if (fullName[index] == 'n' || fullName[index] == 'N')
					return null; // No token
				
				string tokenText = fullName.Substring(index, 16);
				Int64 tokenValue = Int64.Parse(tokenText, System.Globalization.NumberStyles.HexNumber);
				// BitConverter uses the machine's byte order. Reversing it on a little-endian
				// machine gives the bytes in the order they are written in the hex text, yielding
				// the 8 bytes that the DES key needs.
				byte[] token = BitConverter.GetBytes(tokenValue);
				
				Array.Reverse(token);
				
				return token;
			}
			catch{}

			return null;
		}

        private static readonly object syncRoot;

        internal static byte[] DecryptSynchronized(Stream stream)
        {
            byte[] result;
            lock (syncRoot)
            {
                result = DecodeStreamData(0x61, stream);
            }

            return result;
        }

        internal static byte[] DecryptWithFallback(long flags, Stream stream)
        {
            try
            {
                return DecryptSynchronized(stream);
            }
            catch (System.Security.HostProtectionException)
            {
                return DecodeStreamData(0x61, stream);
            }
        }
        private static MemoryStream decryptedStream = null;
        private static MemoryStream decompressedStream = null;
        private static int decryptedCapacity = System.Int32.MaxValue;
        private static int decompressedCapacity = System.Int32.MinValue;
        internal static byte[] DecodeStreamData(long flags, Stream stream)
        {
			Stream source = stream;
            MemoryStream output = null;
            // ReadByte returns -1 at the end of the stream, which becomes 0xFFFF here and inverts
            // to 0, so an empty stream gets no transforms. For example, a first byte of 0xF5
            // inverts to a low byte of 0x0A, which sets both 0x0002 and 0x0008, so the stream is
            // decrypted and then decompressed.
            ushort header = (ushort)stream.ReadByte();

            // Invert the bits
            header = (ushort)~header;

            // Skip the next 3 bytes
            for (int i = 1; i < 4; i++)
            {
                stream.ReadByte();
            }

            if ((header & 0x0002) != 0)
            {
				DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            
				byte[] iv = new Byte[8]; 
				// After the header come an 8-byte IV and an 8-byte key. When all key bytes are
				// zero, the assembly's public key token is used as the key instead.
				stream.Read(iv, 0, 8);
				des.IV = iv;
			
				byte[] key = new Byte[8];
				int keyBytesRead = stream.Read(key, 0, 8);
				bool keyIsEmpty = true;

				foreach (byte keyByte in key)
				{
					if (keyByte != 0)
					{
						keyIsEmpty = false;
						break;
					}
				}

				if (keyIsEmpty)
					key = GetPublicKeyToken(Assembly.GetExecutingAssembly());
								
				des.Key = key;

                if (decryptedStream == null)
                {
                    if (decryptedCapacity == System.Int32.MaxValue)
                        decryptedStream.Capacity = (int)stream.Length;
                    else
                        decryptedStream.Capacity = decryptedCapacity;
                }

                // Only the position is reset, not the length, because the same buffer is shared by
                // every call.
                decryptedStream.Position = 0L;

                {
					System.Security.Cryptography.ICryptoTransform decryptor = des.CreateDecryptor();

                    int inputBlockSize = decryptor.InputBlockSize;
                    byte[] outputBlock = new byte[decryptor.OutputBlockSize];
                    byte[] inputBlock = new byte[decryptor.InputBlockSize];

                    int position = (int)stream.Position;

                    // The loop stops while at least one block still remains, so the last block
                    // always goes to TransformFinalBlock, which removes the padding. For example,
                    // with 44 bytes and position 20, blocks at 20 and 28 are transformed and the 8
                    // bytes at 36 are left for the final call.
                    while (position + inputBlockSize < stream.Length)
                    {
                        stream.Read(inputBlock, 0, inputBlockSize);
                    
						int transformed = decryptor.TransformBlock(inputBlock, 0, inputBlockSize, outputBlock, 0);
                        
						// The count written comes from TransformBlock's return value, because a
						// decryptor may hold back bytes until the final call.
						decryptedStream.Write(outputBlock, 0, transformed);

                        position += inputBlockSize;
                    }
                    int lastBytesRead = stream.Read(inputBlock, 0, (int)(stream.Length - position));
                    byte[] finalBlock = decryptor.TransformFinalBlock(inputBlock, 0, (int)(stream.Length - position));
                    decryptedStream.Write(finalBlock, 0, finalBlock.Length);
                
            
                    // Pointing source at the decrypted bytes lets the decompression step read
                    // plaintext. Setting output means these bytes are returned if no decompression
                    // follows.
                    source = decryptedStream;
                    source.Position = 0L;
                    output = decryptedStream;
                }
            }

            if ((header & 0x0008) != 0)
            {
                try
                {
                    if (decompressedStream == null)
                    {
                        if (decompressedCapacity == System.Int32.MinValue)
							decompressedStream.Capacity = ((int)source.Length) * 2;
						else 
							decompressedStream.Capacity = decompressedCapacity;
                    }

                    decompressedStream.Position = 0L;

                    DeflateStream deflate = new DeflateStream(source, CompressionMode.Decompress);

                    int bufferSize = 1000;
                    byte[] buffer = new byte[bufferSize];

                    int bytesRead;

                    // Reading stops at the first read that returns fewer than 1000 bytes.
                    do
                    {
                        bytesRead = deflate.Read(buffer, 0, bufferSize);

                        if (bytesRead > 0)
                            decompressedStream.Write(buffer, 0, bytesRead);

                    } while (bytesRead >= bufferSize);

                    // The output switches to the decompressed buffer only after the whole read
                    // succeeds. If it throws, the result stays the decrypted bytes or the raw
                    // remainder.
                    output = decompressedStream;
                }
                catch (System.Exception e)
                {
                    // The assumption is that we are processing a document with a bad compression so we ignore any errors and just skip the decompression
                }
            }

            if (output != null)
            {
                // If we decrypted or decompressed then get the contents of the memory stream as a byte array
                return output.ToArray();
            }
            else
            {
                // Since no transforms were done, load the original stream and return it
                byte[] remaining = new byte[stream.Length - stream.Position];
                // Without transforms the bytes after the 4-byte header are returned.
                int remainingRead = stream.Read(remaining, 0, remaining.Length);
                return remaining;
            }
        }

	}

}
