/*
 * Computes the standard CRC-32 checksum (reflected polynomial 0xEDB88320, initial value and final
 * XOR all ones) over a whole byte array or a slice of one. It uses a 256-entry lookup table that
 * the static constructor builds once.
 */
namespace SyroLor
{
    public static class Crc32Helper
    {
        private static readonly uint[] Crc32Table;

        static Crc32Helper()
        {
            Crc32Table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint crc = i;
                for (int j = 0; j < 8; j++)
                {
                    if ((crc & 1) == 1)
                        crc = (crc >> 1) ^ 0xEDB88320;
                    else
                        crc >>= 1;
                }
                Crc32Table[i] = crc;
            }
        }

        public static uint Compute(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                // Each byte indexes the table with the low eight bits of crc XOR b, then the rest
                // of crc is shifted down eight bits.
                crc = (crc >> 8) ^ Crc32Table[(crc ^ b) & 0xFF];
            }
            return ~crc;
        }

        public static uint Compute(byte[] data, int offset, int length)
        {
            uint crc = 0xFFFFFFFF;
            // An empty range leaves crc at 0xFFFFFFFF, so both overloads return 0 for empty input.
            for (int i = offset; i < offset + length; i++)
            {
                crc = (crc >> 8) ^ Crc32Table[(crc ^ data[i]) & 0xFF];
            }
            return ~crc;
        }
    }
}
