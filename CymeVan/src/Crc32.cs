/*
 * Computes a table-driven, reflected 32-bit CRC over byte arrays and returns it as four big-endian
 * bytes. The constructor builds a 256-entry lookup table from the polynomial and sets the running
 * value to the seed. ComputeHash folds a buffer into that running value and returns its bitwise
 * complement. Successive calls on one instance therefore continue from the last value unless
 * Initialize is called between them.
 */
using System;

namespace CymeVan
{
    public class Crc32
    {
        private const UInt32 DefaultPolynomial = 0xEDB88320u;
        private const UInt32 DefaultSeed = 0xffffffffu;

        private UInt32 hash;
        private readonly UInt32 seed;
        private readonly UInt32[] table;

        public Crc32() : this(DefaultPolynomial, DefaultSeed)
        {
        }

        public Crc32(UInt32 polynomial, UInt32 seed)
        {
            this.seed = seed;
            table = InitializeTable(polynomial);
            Initialize();
        }

        public void Initialize()
        {
            hash = seed;
        }

        public byte[] ComputeHash(byte[] buffer)
        {
            hash = CalculateHash(table, hash, buffer, 0, buffer.Length);
            return UInt32ToBigEndianBytes(~hash);
        }

        private static UInt32[] InitializeTable(UInt32 polynomial)
        {
            UInt32[] createTable = new UInt32[256];

            // Each entry is the byte value shifted right eight times, with the polynomial XORed in
            // whenever a 1 bit drops out, so entry 0 stays 0.
            for (UInt32 i = 0; i < 256; i++)
            {
                UInt32 entry = i;
                for (int j = 0; j < 8; j++)
                    if ((entry & 1) == 1)
                        entry = (entry >> 1) ^ polynomial;
                    else
                        entry >>= 1;

                createTable[i] = entry;
            }

            return createTable;
        }

        private static UInt32 CalculateHash(UInt32[] table, UInt32 seed, byte[] buffer, int start, int size)
        {

            UInt32 hashValue = seed;
            for (int i = start; i < size; i++)
                hashValue = (hashValue >> 8) ^ table[(byte)(hashValue ^ buffer[i])];

            return hashValue;
        }

        private static byte[] UInt32ToBigEndianBytes(UInt32 uint32)
        {
            byte[] result = BitConverter.GetBytes(uint32);

            if (BitConverter.IsLittleEndian)
                Array.Reverse(result);

            return result;
        }
    }
}
