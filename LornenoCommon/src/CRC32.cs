using System;
using System.IO;

namespace Lorneno.Common
{
    /// <summary>
    /// This class consists of a single constructor and a single
    /// method. 
    /// The constructor initializes the CRC-32 table and
    /// the method performs the calculation(s) on a stream
    /// (based on an algorithm first published by
    /// Dilip V. Sarwate).
    /// </summary>
    [CLSCompliant(false)] // uint32 is a non CLS compliant Type
    public class CRC32
    {
        // read buffer size = 1 Kilobyte
        private static readonly int BUFFER_SIZE = 1024;

        // the table of 256 32-bit check values
        private UInt32[] crc32Table;

        /// <summary>
        /// This method processes a single stream.
        /// Returns 32-bit CRC of the given stream's contents.
        /// </summary>
        /// <param name="stream">Stream to compute CRC for.</param>
        /// <returns>32-bit CRC.</returns>
        public UInt32 GetCrc32(Stream stream)
        {
            // The register starts all ones so leading zero bytes still change the result; line 48
            // inverts it again, giving the standard reflected CRC-32 (for "123456789" the result
            // is 0xCBF43926).
            UInt32 crc = 0xFFFFFFFF;
            byte[] buffer = new byte[BUFFER_SIZE];
            int bufferSize = BUFFER_SIZE;
            int count = stream.Read(buffer, 0, bufferSize);

            while (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    // Processes one byte per step: the low byte of the register XORed with the
                    // input selects the table entry, and the register shifts right by eight.
                    crc = ((crc >> 8) & 0x00FFFFFF) ^ (crc32Table[(crc & 0xFF) ^ buffer[i]]);
                }
                // Reading continues until Read returns 0; a short read is handled because only
                // count bytes are used.
                count = stream.Read(buffer, 0, bufferSize);
            }
            return ~crc;
        }


        /// <summary>Creates an instance.
        /// </summary>
        public CRC32()
        {
            // Reflected form of the CRC-32 polynomial, so bits are processed least significant
            // first.
            UInt32 CRC32_POLYNOMIAL = 0xEDB88320;

            // Create 256 element table of Crc-32 values and
            // insert them into the crc32Table[] array.
            // generate crc for all 256 characters

            crc32Table = new UInt32[256];

            for (uint ix = 0; ix < 256; ix++)
            {
                UInt32 reg = ix;

                // Eight shift steps, one per bit, give the remainder for this byte value.
                for (UInt32 jx = 8; jx > 0; jx--)
                {
                    if ((reg & 1) == 1)
                    {
                        reg = (reg >> 1) ^ CRC32_POLYNOMIAL;
                    }
                    else
                    {
                        reg >>= 1;
                    }
                }

                crc32Table[ix] = reg;
            }
        }
    }
}
