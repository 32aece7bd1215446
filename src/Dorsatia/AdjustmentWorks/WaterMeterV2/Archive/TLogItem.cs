/*
 * Packed one-field record holding a totalizer count, printed as that number alone.
 */
using System.Runtime.InteropServices;

namespace Dorsatia.AdjustmentWorks.WaterMeterV2.Archive
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TLogItem
    {
        public uint Totalizer;

        public override string ToString()
        {
            return $"{Totalizer}";
        }
    }
}
