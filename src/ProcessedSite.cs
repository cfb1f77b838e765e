/*
 * Defines a 32-bit hash over bytes, with a string overload that keeps only characters whose byte
 * cast has bit 7 clear, and a Jenkins-style hash that mixes 12-byte blocks into three 32-bit words
 * and returns the third after a final mix.
 */
using System;

namespace MPMileage
{
  internal abstract class Hash
  {
    public abstract UInt32 Compute(byte[] data);

    /// <summary>
    /// Dropped characters are skipped rather than encoded, so "café" and "caf" hash alike since é
    /// casts to 0xE9; kept bytes are copied to an exact-length array because the byte overload
    /// hashes the whole array and its length.
    /// </summary>
    public UInt32 Compute(string sData)
    {
      int ctr;
      byte[] tmp = new byte[sData.Length];

      int nSize = 0;
      for(ctr = 0; ctr < sData.Length; ctr++) {
        if(((byte)sData[ctr] & 128) == 0) {
          tmp[nSize++] = (byte)sData[ctr];
        }
      }

      byte[] result = new byte[nSize];
      for(ctr = 0; ctr < nSize; ctr++) {
        result[ctr] = tmp[ctr];
      }

      return(Compute(result));
    }

  }

  internal sealed class Jenkins96 : Hash
  {

    public override uint Compute(byte[] data)
    {
      if(data == null) {
        throw new ArgumentNullException("data");
      }

      int nLength = data.Length;
      UInt32 a, b, c;

      a = b = 0x9E3779B9;
      c = 0;
      int ctr = 0;
      while(ctr + 12 <= nLength) {
        // C# evaluates operands left to right, so each data[ctr++] reads the next byte and each
        // four bytes form a little-endian word: bytes 1, 0, 0, 0 add 1.
        a += (UInt32)(data[ctr++] + (data[ctr++] << 8) + (data[ctr++] << 16) + (data[ctr++] << 24));
        b += (UInt32)(data[ctr++] + (data[ctr++] << 8) + (data[ctr++] << 16) + (data[ctr++] << 24));
        c += (UInt32)(data[ctr++] + (data[ctr++] << 8) + (data[ctr++] << 16) + (data[ctr++] << 24));

        a -= b; a -= c; a ^= (c >> 13);
        b -= c; b -= a; b ^= (a << 8);
        c -= a; c -= b; c ^= (b >> 13);
        a -= b; a -= c; a ^= (c >> 12);
        b -= c; b -= a; b ^= (a << 16);
        c -= a; c -= b; c ^= (b >> 5);
        a -= b; a -= c; a ^= (c >> 3);
        b -= c; b -= a; b ^= (a << 10);
        c -= a; c -= b; c ^= (b >> 15);
      }

      // The length occupies c's low byte, so tail bytes enter c from shift 8 up; a tail holds at
      // most 11 bytes: four into a, four into b, three into c.
      c += (UInt32)nLength;
      if(ctr < nLength) {
        a += (UInt32)data[ctr++];
      }

      if(ctr < nLength) {
        a += (UInt32)(data[ctr++] << 8);
      }

      if(ctr < nLength) {
        a += (UInt32)(data[ctr++] << 16);
      }

      if(ctr < nLength) {
        a += (UInt32)(data[ctr++] << 24);
      }

      if(ctr < nLength) {
        b += (UInt32)data[ctr++];
      }

      if(ctr < nLength) {
        b += (UInt32)(data[ctr++] << 8);
      }

      if(ctr < nLength) {
        b += (UInt32)(data[ctr++] << 16);
      }

      if(ctr < nLength) {
        b += (UInt32)(data[ctr++] << 24);
      }

      if(ctr < nLength) {
        c += (UInt32)(data[ctr++] << 8);
      }

      if(ctr < nLength) {
        c += (UInt32)(data[ctr++] << 16);
      }

      if(ctr < nLength) {
        c += (UInt32)(data[ctr] << 24);
      }

      // This final mix always runs; empty input mixes the starting a and b with c = 0.
      a -= b; a -= c; a ^= (c >> 13);
      b -= c; b -= a; b ^= (a << 8);
      c -= a; c -= b; c ^= (b >> 13);
      a -= b; a -= c; a ^= (c >> 12);
      b -= c; b -= a; b ^= (a << 16);
      c -= a; c -= b; c ^= (b >> 5);
      a -= b; a -= c; a ^= (c >> 3);
      b -= c; b -= a; b ^= (a << 10);
      c -= a; c -= b; c ^= (b >> 15);

      return(c);
    }

  }

}
