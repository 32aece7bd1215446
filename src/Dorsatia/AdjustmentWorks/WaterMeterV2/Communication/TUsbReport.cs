/*
 * Byte-packed HID report layout: one report identifier byte followed by a fixed 64-byte payload,
 * 65 bytes in all.
 */
using System.Runtime.InteropServices;

namespace Dorsatia.AdjustmentWorks.WaterMeterV2.Communication
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct TUsbReport
    {
        public const int MAX_PACKET_LENGTH = 64;
        public byte Id;
        public fixed byte Data[MAX_PACKET_LENGTH];
    }
}
