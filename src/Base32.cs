/*
 * Packs bytes into 5-bit groups, most significant bit first, and writes each group as the
 * character at that index of the 32-character map, then undoes the packing. No padding characters
 * are written and a final partial group is filled with zero bits, so 5 bytes give 8 characters and
 * 1 byte gives 2. The decoder works out the byte count from the character count alone.
 */
using System;
using System.Text;

namespace MPMileage
{

  /// <summary>
  /// Base32 encoding and decoding with a custom alphabet.
  /// </summary>
  internal static class Base32
  {

    //--- Constants ---

    /// <summary>
    /// The base32 encoding alphabet
    /// </summary>
    private static string map = "DB9C7AVMEH4LKTJ8PFUQXN01Y2S3R5W6";

    //--- Class Methods ---

    /// <summary>
    /// Encode binary data as a base32 string
    /// </summary>
    /// <param name="data">The data to encode</param>
    /// <returns>The encoded data</returns>
    internal static string ToBase32(byte[] data)
    {
      if(data == null) {
        throw new ArgumentNullException("data");
      }

      StringBuilder result = new StringBuilder();
      int i = 0;
      // hold is how many bits of the current byte the previous byte's last character already took;
      // adding 2 per byte cycles it 0, 2, 4, 1, 3, so every five bytes yield exactly eight
      // characters.
      int hold = 0;
      int length = data.Length-1;

      while(i <= length) {
        // On the last byte next stays 0, which makes the borrowed bits zero padding: a single 0xFF
        // encodes as indices 31 and 28.
        byte next = 0;

        if(i != length) {
          next = data[i+1];
        }

        // With hold 0, 1 or 2 the unused bits give one full group plus a group finished by the top
        // bits of the next byte; hold 3 leaves exactly 5 bits, and hold 4 leaves 4 bits that
        // borrow one bit from the next byte.
        switch(hold) {
          case 0:
            result.Append(map[data[i]>>3]);
            result.Append(map[((data[i] << 2) & 0x1f) | (next >> 6)]);
            hold = (hold + 2) % 5;
            break;
          case 1:
            result.Append(map[(data[i]>>2) & 0x1f]);
            result.Append(map[((data[i] << 3) & 0x1f) | (next >> 5)]);
            hold = (hold + 2) % 5;
            break;
          case 2:
            result.Append(map[(data[i]>>1) & 0x1f]);
            result.Append(map[((data[i] << 4) & 0x1f) | (next >> 4)]);
            hold = (hold + 2) % 5;
            break;
          case 3:
            result.Append(map[data[i] & 0x1f]);
            hold = (hold + 2) % 5;
            break;
          case 4:
            result.Append(map[((data[i] << 1) & 0x1f) | (next >> 7)]);
            hold = (hold + 2) % 5;
            break;
        }
        i++;
      }

      return(result.ToString());
    }

    /// <summary>
    /// Decode a base32 string
    /// </summary>
    /// <param name="data">The base32 string to decode</param>
    /// <returns>The decoded binary data</returns>
    internal static byte[] FromBase32(string data)
    {
      if(data == null) {
        throw new ArgumentNullException("data");
      }

      // Integer division drops the padding bits: 8 characters give 5 bytes, 7 give 4, 2 give 1.
      // Only the characters these bytes need are read, so 3 characters decode to 1 byte and the
      // third is ignored.
      byte[] result = new byte[data.Length * 5/8];
      byte val = 0;
      // state cycles 0, 3, 1, 4, 2 over a five-byte group; val carries the previous character into
      // the next case, which shifts its unread low bits (2, 4, 1 or 3 for states 3, 1, 4, 2) into
      // the top of the new byte, the byte cast dropping bits already used.
      int state = 0;
      int resultIndex = 0;
      int dataIndex = 0;

      while(resultIndex < result.Length) {
        switch(state) {
          case 0:
            val = (byte)map.IndexOf(data[dataIndex++]);
            result[resultIndex] = (byte)((val) << 3);
            val = (byte)map.IndexOf(data[dataIndex++]);
            result[resultIndex] |= (byte)(val >> 2);
            state = (state + 3) % 5;
            break;
          case 3:
            result[resultIndex] = (byte)((val) << 6);
            val = (byte)map.IndexOf(data[dataIndex++]);
            result[resultIndex] |= (byte)((val) << 1);
            val = (byte)map.IndexOf(data[dataIndex++]);
            result[resultIndex] |= (byte)(val >> 4);
            result[resultIndex] |= (byte)(val >> 4);
            state = (state + 3) % 5;
            break;
          case 1:
            result[resultIndex] = (byte)((val) << 4);
            val = (byte)map.IndexOf(data[dataIndex++]);
            result[resultIndex] |= (byte)(val >> 1);
            state = (state + 3) % 5;
            break;
          case 4:
            result[resultIndex] = (byte)((val) << 7);
            val = (byte)map.IndexOf(data[dataIndex++]);
            result[resultIndex] |= (byte)((val) << 2);
            val = (byte)map.IndexOf(data[dataIndex++]);
            result[resultIndex] |= (byte)(val >> 3);
            state = (state + 3) % 5;
            break;
          case 2:
            result[resultIndex] = (byte)((val) << 5);
            val = (byte)map.IndexOf(data[dataIndex++]);
            result[resultIndex] |= (byte)(val);
            state = (state + 3) % 5;
            break;
        }
        resultIndex++;
      }

      return(result);
    }

  }


}
