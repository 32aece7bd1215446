using Dorsatia.Libs.Net.Helpers;
using System.Runtime.InteropServices;

namespace UsbLibrary
{
    /// <summary>
    /// Signatures the USB port library uses to deliver received data and report sent data.
    /// </summary>
    public delegate void DataRecievedEventHandler(object sender, DataRecievedEventArgs args);
    public delegate void DataSendEventHandler(object sender, DataSendEventArgs args);
}

namespace Dorsatia.AdjustmentWorks.WaterMeterV2.Communication
{
    /// <summary>
    /// Pack = 1 keeps the payload right after the id byte, so the struct takes 65 bytes with no
    /// padding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct TUsbReport
    {
        public const int MAX_PACKET_LENGTH = 64;
        public byte Id;
        public fixed byte Data[MAX_PACKET_LENGTH];
    }
}
