/*
 * Stores a 16-byte record as a four-byte tag followed by three Uint32Bytes words at offsets 4, 8
 * and 12; the byte-array constructor reads that layout and ToBytes writes it back in the same
 * order.
 */
using System;
using System.Text;

namespace Crypto
{
  class DataBlock
  {
    private byte[] tagBytes = new byte[4];
    public Uint32Bytes WordOne = new Uint32Bytes();
    public Uint32Bytes WordTwo = new Uint32Bytes();
    public Uint32Bytes WordThree = new Uint32Bytes();

    public static int BlockSize = 16;

    public DataBlock() { }

    public DataBlock(byte[] data)
    {
      for (int i = 0; i < 4; i++)
        tagBytes[i] = data[i];

      WordOne = new Uint32Bytes(data, 4);
      WordTwo = new Uint32Bytes(data, 8);
      WordThree = new Uint32Bytes(data, 12);
    }

    public string Tag
    {
      get { return Encoding.Default.GetString(tagBytes); }
      set
      {
        // Only the first four encoded bytes are kept, and a value that encodes to fewer than four
        // bytes throws IndexOutOfRangeException.
        byte[] valueBytes = Encoding.Default.GetBytes(value);
        for (int i = 0; i < 4; i++)
          tagBytes[i] = valueBytes[i];
      }
    }

    public byte[] ToBytes()
    {
      byte[] data = new byte[DataBlock.BlockSize];
      System.Array.Copy(tagBytes, 0, data, 0, 4);
      System.Array.Copy(WordOne.Bytes(), 0, data, 4, 4);
      System.Array.Copy(WordTwo.Bytes(), 0, data, 8, 4);
      System.Array.Copy(WordThree.Bytes(), 0, data, 12, 4);
      return data;
    }
  }
}
