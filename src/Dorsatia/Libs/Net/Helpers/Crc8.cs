using System.Collections.Generic;

namespace Dorsatia.Libs.Net.Helpers
{
    /// <summary>
    /// CRC-8, polynomial 0x31, not reflected, no final XOR, so a calculation can be continued from
    /// the value it returned.
    /// </summary>
    public class Crc8
    {
        public const byte CRC8_INIT = 0xFF;
        private const byte POLYNOMIAL = 0x31;

        public static byte CalcCrc8(byte crc, IEnumerable<byte> data)
        {
            foreach (var b in data)
            {
                crc ^= b;
                for (int bit = 0; bit < 8; bit++)
                    crc = (byte)((crc & 0x80) != 0 ? (crc << 1) ^ POLYNOMIAL : crc << 1);
            }
            return crc;
        }
    }
}
