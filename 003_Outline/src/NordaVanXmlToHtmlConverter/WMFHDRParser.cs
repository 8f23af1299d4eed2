/*
 * Splits a 12-byte block into six BytePair values, each taking two consecutive bytes in order; the
 * stream constructor reads one block from the stream's current position and parses it the same way
 * as the array constructor.
 */
using System.Drawing.Imaging;

namespace Crypto
{
  class WordSet
  {
    public static int ByteLength = 12;
    public BytePair FirstPair = new BytePair();
    public BytePair SecondPair = new BytePair();
    public BytePair ThirdPair = new BytePair();
    public BytePair FourthPair = new BytePair();
    public BytePair FifthPair = new BytePair();
    public BytePair SixthPair = new BytePair();

    public WordSet(System.IO.Stream stream, int offset)
    {
      byte[] data = new byte[ByteLength];
      int count = stream.Read(data, 0, ByteLength);
      Parse(data);
    }

    public WordSet(byte[] data)
    {
      Parse(data);
    }

    /// <summary>
    /// Reads indexes 0 through 11, so data shorter than 12 bytes throws IndexOutOfRangeException.
    /// </summary>
    private void Parse(byte[] data)
    {
      FirstPair = new BytePair(data[0], data[1]);
      SecondPair = new BytePair(data[2], data[3]);
      ThirdPair = new BytePair(data[4], data[5]);
      FourthPair = new BytePair(data[6], data[7]);
      FifthPair = new BytePair(data[8], data[9]);
      SixthPair = new BytePair(data[10], data[11]);
    }
  }
}
