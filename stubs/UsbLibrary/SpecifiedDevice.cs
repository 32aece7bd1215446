// Stand-in for the HID library's opened device: the stick's report lengths, and reports sent to it
// written as hex lines on standard output.
using System;

namespace UsbLibrary
{
    public class SpecifiedDevice
    {
        public int InputReportLength => UsbHidPort.INPUT_REPORT_LENGTH;
        public int OutputReportLength => 65;
        public int FeatureReportLength => 0;

        public void SendData(byte[] data)
        {
            Console.Out.WriteLine(BitConverter.ToString(data).Replace("-", " "));
            Console.Out.Flush();
        }
    }
}
