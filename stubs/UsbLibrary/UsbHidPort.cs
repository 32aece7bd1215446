// Stand-in for the HID port library and the USB radio stick, which are not here. It is not a HID
// driver: the stick is always found, input reports are read as lines of hex bytes from standard
// input, and each report sent to the stick is written as one hex line on standard output.
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace UsbLibrary
{
    public class UsbHidPort : IDisposable
    {
        /// <summary>
        /// Input reports are padded with zeros to this length: the report id and 64 data bytes.
        /// </summary>
        public const int INPUT_REPORT_LENGTH = 65;

        public event EventHandler OnSpecifiedDeviceArrived;
        public event EventHandler OnSpecifiedDeviceRemoved;
        public event DataRecievedEventHandler OnDataRecieved;

        private Thread reader;

        public int VendorId { get; set; }
        public int ProductId { get; set; }
        public SpecifiedDevice SpecifiedDevice { get; private set; }

        public bool Ready()
        {
            return SpecifiedDevice != null;
        }

        /// <summary>
        /// Finds the stick present at once; standard input is read from the first call on.
        /// </summary>
        public void Open(bool search)
        {
            SpecifiedDevice = new SpecifiedDevice();
            OnSpecifiedDeviceArrived?.Invoke(this, EventArgs.Empty);

            if (reader == null)
            {
                var input = Console.In;
                reader = new Thread(() => ReadReports(input)) { IsBackground = true, Name = "UsbHidPort stand-in" };
                reader.Start();
            }
        }

        public void Close()
        {
            SpecifiedDevice = null;
        }

        private void ReadReports(System.IO.TextReader input)
        {
            string line;
            while ((line = input.ReadLine()) != null)
            {
                if (SpecifiedDevice == null || line.Trim().Length == 0)
                    continue;

                byte[] report;
                try
                {
                    report = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(b => Convert.ToByte(b, 16)).ToArray();
                }
                catch (FormatException)
                {
                    Console.Error.WriteLine("UsbHidPort stand-in: not a line of hex bytes: {0}", line);
                    continue;
                }
                if (report.Length < INPUT_REPORT_LENGTH)
                    Array.Resize(ref report, INPUT_REPORT_LENGTH);

                OnDataRecieved?.Invoke(this, new DataRecievedEventArgs(report));
            }

            // The end of standard input is the stick pulled out, if the port still holds it.
            if (SpecifiedDevice == null)
                return;
            SpecifiedDevice = null;
            OnSpecifiedDeviceRemoved?.Invoke(this, EventArgs.Empty);
        }

        public void GetInfoStrings(ref string manufacturer, ref string product)
        {
            manufacturer = "UsbLibrary stand-in";
            product = "stdin/stdout";
        }

        public void RegisterHandle(IntPtr handle)
        {
        }

        public void UnregisterHandle()
        {
        }

        public void ParseMessages(ref Message m)
        {
        }

        public void Dispose()
        {
            Close();
        }
    }
}
