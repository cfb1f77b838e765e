/*
 * Defines a checksum with a width in bytes, and an Adler-style sum that keeps both running sums
 * modulo 251 so each fits one byte of a 16-bit result.
 */
using System;

namespace MPMileage
{

  internal abstract class CheckSum
  {
    public abstract int Size {
      get;
    }

    public abstract UInt32 Compute(byte[] data);
  }

  internal sealed class Adler16 : CheckSum
  {

    public override int Size {
      get {
        return(16/8);
      }
    }

    public override UInt32 Compute(byte[] data)
    {
      if(data == null) {
        throw new ArgumentNullException("data");
      }

      const UInt32 adlerBase = 251;  // Largest prime below 256
      const UInt32 adlerNMax = 5552; // Max number of rounds without modulo

      UInt32 a = 1;
      UInt32 b = 0;
      int dataLength = data.Length;
      int dataIndex = 0;

      while(dataLength > 0) {
        int tlen = dataLength > adlerNMax ? (int) adlerNMax : dataLength;
        dataLength -= tlen;
        do {
          a += data[dataIndex++];
          b += a;
        } while(--tlen > 0);

        a %= adlerBase;
        b %= adlerBase;
      }

      // b fills the high byte and a the low; empty input gives 1, and bytes {1, 2} give a = 4, b =
      // 6, result 0x0604.
      return((b << 8) | a);
    }

  }

}
