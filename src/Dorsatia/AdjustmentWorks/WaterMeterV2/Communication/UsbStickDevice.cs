/*
 * Wraps a USB HID port that talks to a stick identified by fixed vendor and product IDs, turning
 * device arrival, removal and incoming reports into events and log entries. An owning window
 * passes its handle through RegisterHandle and forwards its window messages through ParseMessages,
 * so the port can handle device notifications; Connect then opens the port. The first byte of each
 * incoming report picks its handling: command reports go to RubProtocol with ProcessPacket as the
 * callback, text reports are logged, and anything else is dumped as hex. Outgoing commands are
 * framed by RubProtocol, prefixed with the request report ID and sent to the current device, or
 * silently skipped when there is none.
 */
using NLog;
using Dorsatia.AdjustmentWorks.WaterMeterV2.Archive;
using Dorsatia.Libs.Net.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using UsbLibrary;

namespace Dorsatia.AdjustmentWorks.WaterMeterV2.Communication
{
    public partial class UsbStickDevice : IDisposable
    {
        protected static readonly Logger logger = LogManager.GetCurrentClassLogger();

        public delegate void ConnectedEventHandler(object sender, ConnectEventArgs e);
        /// <summary>
        /// Raised when the matched device arrives, with a text summary of manufacturer, product and
        /// report lengths.
        /// </summary>
        public event ConnectedEventHandler OnConnected;
        /// <summary>
        /// Raised when the matched device is removed; carries empty arguments.
        /// </summary>
        public event EventHandler OnDisconnected;
        public delegate void SensorStatusReceivedEventHandler(object sender, SensorStatusReceivedEventArgs e);
        public event SensorStatusReceivedEventHandler OnSensorStatusReceived;
        public delegate void SettingsReceivedEventHandler(object sender, SettingsReceivedEventArgs e);
        public event SettingsReceivedEventHandler OnSettingsReceived;
        public delegate void CalcConfigureReceivedEventHandler(object sender, CalcConfigureReceivedEventArgs e);
        public event CalcConfigureReceivedEventHandler OnCalcConfigureReceived;

        private const int USB_VID = 0x483;  //1155
        private const int USB_PID = 0x5753;
        private const int USAGE_PAGE = 0xFF00;
        private const int USAGE_ID = 0x0001;

        /// <summary>
        /// Created in the constructor; every send method returns early while its SpecifiedDevice is
        /// null.
        /// </summary>
        private UsbHidPort usbHidPort;

        /// <summary>
        /// Set on the first Dispose call, so later calls do nothing.
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// Reflects the port's own readiness; no separate flag is kept here.
        /// </summary>
        public bool Connected
        {
            get
            {
                return usbHidPort.Ready();
            }
        }


        /// <summary>
        /// The port's events are hooked here, before any Connect, so the first arrival after
        /// opening is already observed.
        /// </summary>
        public UsbStickDevice()
        {
            usbHidPort = new UsbHidPort();
            usbHidPort.OnSpecifiedDeviceArrived += OnSpecifiedDeviceArrived;
            usbHidPort.OnSpecifiedDeviceRemoved += OnSpecifiedDeviceRemoved;
            usbHidPort.OnDataRecieved += OnDataRecieved;
        }

        /// <summary>
        /// With disposing true, closes the port, unregisters the window handle and disposes the
        /// port; with false, only the flag is set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    Disconnect();
                    usbHidPort.UnregisterHandle();
                    usbHidPort.Dispose();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        public override string ToString()
        {
            return "UsbStickDevice";
        }
        /// <summary>
        /// A port that is already ready is closed first, so calling Connect again reopens with the
        /// fixed IDs instead of stacking opens.
        /// </summary>
        public void Connect()
        {
            logger.Info("{0}: Подключение...", this);

            if (usbHidPort.Ready())
            {
                usbHidPort.Close();
            }

            usbHidPort.VendorId = USB_VID;
            usbHidPort.ProductId = USB_PID;
            usbHidPort.Open(true);
        }

        public void Disconnect()
        {
            usbHidPort.Close();
        }

        /// <summary>
        /// Hands the window handle to the port for device notifications; Dispose unregisters it.
        /// </summary>
        public void RegisterHandle(IntPtr Handle)
        {
            usbHidPort.RegisterHandle(Handle);
        }

        /// <summary>
        /// Forward window messages here so the port can react to device arrival and removal
        /// notifications.
        /// </summary>
        public void ParseMessages(ref Message m)
        {
            usbHidPort.ParseMessages(ref m);
        }

        private void OnSpecifiedDeviceArrived(object sender, EventArgs e)
        {
            // Ref arguments must be assigned before the call, hence the empty starting values.
            string mfg = string.Empty;
            string prod = string.Empty;
            usbHidPort.GetInfoStrings(ref mfg, ref prod);

            // IRL, ORL and FRL are the input, output and feature report lengths the port reports
            // for the matched device.
            var deviceDescription = $"{mfg} {prod}, IRL:{usbHidPort.SpecifiedDevice.InputReportLength}, ORL:{usbHidPort.SpecifiedDevice.OutputReportLength}, FRL:{usbHidPort.SpecifiedDevice.FeatureReportLength}";

            logger.Debug("{0}: Подключено! {1}", this, deviceDescription);

            if (OnConnected != null)
                OnConnected(this, new ConnectEventArgs(deviceDescription));
        }

        private void OnSpecifiedDeviceRemoved(object sender, EventArgs e)
        {
            logger.Debug("{0}: Отключен", this);

            if (OnDisconnected != null)
                OnDisconnected(this, new EventArgs());
        }

        /// <summary>
        /// Reinterprets the raw buffer as a TUsbReport and dispatches on its first byte: for
        /// example 2 goes to ProcessCommandReport, 255 to ProcessTextReport, and 3 or any other
        /// value is logged as hex.
        /// </summary>
        private void OnDataRecieved(object sender, DataRecievedEventArgs args)
        {
            if (args == null || args.data == null)
                return;
                
            // FromBytes returns a zeroed report when the buffer is shorter than 65 bytes; its Id
            // of 0 then falls to the default branch and the raw bytes are logged.
            TUsbReport usbReport = DataManipulationHelper.FromBytes<TUsbReport>(args.data);
            var reportType = (UsbStickProtocolType)usbReport.Id;

            switch (reportType)
            {
                case UsbStickProtocolType.ID_COMMAND_REPORT:
                    ProcessCommandReport(usbReport);
                    break;

                case UsbStickProtocolType.ID_TEXT_REPORT:
                    ProcessTextReport(usbReport);
                    break;

                default:
                    // BitConverter separates bytes with dashes, as in 02-1A; the replace turns
                    // that into 02 1A.
                    var data = BitConverter.ToString(args.data);
                    data = data.Replace("-", " ");

                    logger.Debug("OnDataRecieved len:{0}, data:{1}", args.data.Length, data);
                    break;
            }
        }


        /// <summary>
        /// Reads the payload as a null-terminated ANSI string from its first byte, and logs it on
        /// one line by turning CR and LF into spaces.
        /// </summary>
        private unsafe void ProcessTextReport(TUsbReport usbReport)
        {
            var data = System.Runtime.InteropServices.Marshal.PtrToStringAnsi((IntPtr)usbReport.Data);
            logger.Warn("{0}: {1}", this, data.Replace('\r', ' ').Replace('\n', ' '));
        }

        /// <summary>
        /// All 64 payload bytes are copied whatever the real message length, and RubProtocol parses
        /// them, calling ProcessPacket for what it decodes.
        /// </summary>
        private unsafe void ProcessCommandReport(TUsbReport usbReport)
        {
            var data = new byte[TUsbReport.MAX_PACKET_LENGTH];
            System.Runtime.InteropServices.Marshal.Copy((IntPtr)usbReport.Data, data, 0, TUsbReport.MAX_PACKET_LENGTH);

            RubProtocol.ProcessRecievedData(data, ProcessPacket);
        }


        /// <summary>
        /// Stamps the header with the given time rather than the current one. DateTimeOffset treats
        /// a Local or Unspecified kind as local time, so 12:00 local at UTC+3 becomes the Unix
        /// seconds of 09:00 UTC.
        /// </summary>
        public void SetDeviceDateTime(ulong deviceSerialNumber, DateTime dateTime)
        {
            if (usbHidPort.SpecifiedDevice == null)
                return;

            var cmd = new RfCommCommands.TRfCommandSetDateTime()
            {
                Header = new RfCommCommands.TRfCommandHeader()
                {
                    SerialNumber = deviceSerialNumber,
                    UnixTimestamp = (uint)new DateTimeOffset(dateTime).ToUnixTimeSeconds()
                }
            };

            // Serializes the command with its marshalled layout and wraps it in the RubProtocol
            // frame for SET_DATETIME.
            var bytes = RubProtocol.BuildCommand(RubProtocol.Commands.SET_DATETIME, DataManipulationHelper.GetBytes(cmd)).ToArray();

            // Prepends report ID 3 so the device sees a request report; the frame starts at index
            // 1, so a 20-byte frame becomes a 21-byte packet.
            var packet = new byte[bytes.Length + 1];
            packet[0] = (byte)UsbStickProtocolType.ID_REQUEST_REPORT;
            bytes.CopyTo(packet, 1);

            usbHidPort.SpecifiedDevice.SendData(packet);
        }

        /// <summary>
        /// Only the header is filled: the target serial number and the current UTC time in Unix
        /// seconds.
        /// </summary>
        public void EnableAdminMode(ulong deviceSerialNumber)
        {
            if (usbHidPort.SpecifiedDevice == null)
                return;

            var cmd = new RfCommCommands.TRfCommandEnableAdminMode()
            {
                Header = new RfCommCommands.TRfCommandHeader()
                {
                    SerialNumber = deviceSerialNumber,
                    UnixTimestamp = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds()
                }
            };

            var bytes = RubProtocol.BuildCommand(RubProtocol.Commands.ENABLE_ADMIN_MODE, DataManipulationHelper.GetBytes(cmd)).ToArray();

            var packet = new byte[bytes.Length + 1];
            packet[0] = (byte)UsbStickProtocolType.ID_REQUEST_REPORT;
            bytes.CopyTo(packet, 1);

            usbHidPort.SpecifiedDevice.SendData(packet);

        }

        /// <summary>
        /// The caller picks the archive command code; the payload is the same header-only request
        /// whatever the code.
        /// </summary>
        public void RequestArchive(ulong deviceSerialNumber, RubProtocol.Commands archiveCommand)
        {
            if (usbHidPort.SpecifiedDevice == null)
                return;

            var cmd = new RfCommCommands.TRfRequestArchive()
            {
                Header = new RfCommCommands.TRfCommandHeader()
                {
                    SerialNumber = deviceSerialNumber,
                    UnixTimestamp = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds()
                }
            };

            var bytes = RubProtocol.BuildCommand(archiveCommand, DataManipulationHelper.GetBytes(cmd)).ToArray();

            var packet = new byte[bytes.Length + 1];
            packet[0] = (byte)UsbStickProtocolType.ID_REQUEST_REPORT;
            bytes.CopyTo(packet, 1);

            usbHidPort.SpecifiedDevice.SendData(packet);
        }

        /// <summary>
        /// Sends the request and returns at once; nothing here waits for an answer.
        /// </summary>
        public void RequestReadSettings(ulong deviceSerialNumber)
        {
            if (usbHidPort.SpecifiedDevice == null)
                return;

            var cmd = new RfCommCommands.TRfRequestReadSettings()
            {
                Header = new RfCommCommands.TRfCommandHeader()
                {
                    SerialNumber = deviceSerialNumber,
                    UnixTimestamp = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds()
                }
            };

            var bytes = RubProtocol.BuildCommand(RubProtocol.Commands.REQUEST_READ_SETTINGS, DataManipulationHelper.GetBytes(cmd)).ToArray();

            var packet = new byte[bytes.Length + 1];
            packet[0] = (byte)UsbStickProtocolType.ID_REQUEST_REPORT;
            bytes.CopyTo(packet, 1);

            usbHidPort.SpecifiedDevice.SendData(packet);
        }

        /// <summary>
        /// The caller's struct is sent as it is, so its header serial number and timestamp must
        /// already be set.
        /// </summary>
        public void SendSettings(RfCommCommands.TRfCommandSettings rfCommandSettings)
        {
            if (usbHidPort.SpecifiedDevice == null)
                return;

            var bytes = RubProtocol.BuildCommand(RubProtocol.Commands.SETTINGS, DataManipulationHelper.GetBytes(rfCommandSettings)).ToArray();

            var packet = new byte[bytes.Length + 1];
            packet[0] = (byte)UsbStickProtocolType.ID_REQUEST_REPORT;
            bytes.CopyTo(packet, 1);

            usbHidPort.SpecifiedDevice.SendData(packet);
        }

        /// <summary>
        /// Same header-only request shape as RequestReadSettings, sent under the
        /// calculation-configuration read command.
        /// </summary>
        public void RequestReadCalcConfigure(ulong deviceSerialNumber)
        {
            if (usbHidPort.SpecifiedDevice == null)
                return;

            var cmd = new RfCommCommands.TRfRequestReadCalcConfigure()
            {
                Header = new RfCommCommands.TRfCommandHeader()
                {
                    SerialNumber = deviceSerialNumber,
                    UnixTimestamp = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds()
                }
            };

            var bytes = RubProtocol.BuildCommand(RubProtocol.Commands.REQUEST_READ_CONFIGURE_CALCULATION, DataManipulationHelper.GetBytes(cmd)).ToArray();

            var packet = new byte[bytes.Length + 1];
            packet[0] = (byte)UsbStickProtocolType.ID_REQUEST_REPORT;
            bytes.CopyTo(packet, 1);

            usbHidPort.SpecifiedDevice.SendData(packet);
        }

        /// <summary>
        /// Writes the calculation configuration; the caller fills the header just as for
        /// SendSettings.
        /// </summary>
        public void SendCalcConfigure(RfCommCommands.TRfCommandCalcConfigure rfCommandCalcConfigure)
        {
            // With no matched device the call returns quietly and the caller gets no indication.
            if (usbHidPort.SpecifiedDevice == null)
                return;

            var bytes = RubProtocol.BuildCommand(RubProtocol.Commands.CONFIGURE_CALCULATION, DataManipulationHelper.GetBytes(rfCommandCalcConfigure)).ToArray();

            var packet = new byte[bytes.Length + 1];
            packet[0] = (byte)UsbStickProtocolType.ID_REQUEST_REPORT;
            bytes.CopyTo(packet, 1);

            usbHidPort.SpecifiedDevice.SendData(packet);
        }
    }

    /// <summary>
    /// Values of the first report byte: 2 and 255 are handled on input, and 3 prefixes every
    /// outgoing command.
    /// </summary>
    public enum UsbStickProtocolType
    {
        ID_COMMAND_REPORT = 2,
        ID_REQUEST_REPORT = 3,
        ID_TEXT_REPORT = 255
    }
}
