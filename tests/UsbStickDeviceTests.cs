using Dorsatia.AdjustmentWorks.WaterMeterV2;
using Dorsatia.AdjustmentWorks.WaterMeterV2.Communication;
using Dorsatia.Libs.Net.Helpers;
using System;
using System.Linq;
using Xunit;
using static Dorsatia.AdjustmentWorks.WaterMeterV2.Communication.RfCommCommands;

namespace WaterMeterV2.Tests
{
    public class UsbStickDeviceTests
    {
        private const ulong SERIAL = 123456789;

        public static unsafe byte[] StatusPacket(ulong serial)
        {
            var status = new TRfCommandStatus
            {
                Header = new TRfCommandHeader { SerialNumber = serial, UnixTimestamp = 1765650000 },
                TamperState = STATE_TAMPER_HALL | STATE_ADMIN_MODE,
                BatteryVoltageX50 = 165,
                Totalizer = 4321
            };
            status.Version[0] = 1;
            status.Version[1] = 7;
            return RubProtocol.BuildCommand(RubProtocol.Commands.SEND_STATUS, DataManipulationHelper.GetBytes(status)).ToArray();
        }

        [Fact]
        public void StatusReportRaisesSensorStatusReceived()
        {
            var stick = new StandInStick();
            using (var device = new UsbStickDevice())
            {
                WaterMeterModel model = null;
                device.OnSensorStatusReceived += (s, e) => model = e.Status;
                device.Connect();

                stick.Report(UsbStickProtocolType.ID_COMMAND_REPORT, StatusPacket(SERIAL));

                StandInStick.WaitFor(() => model != null);
                Assert.Equal(SERIAL, model.SerialNumber);
                Assert.Equal(DateTimeOffset.FromUnixTimeSeconds(1765650000).LocalDateTime, model.DateTime);
                Assert.Equal(4321u, model.Totalizer);
                Assert.Equal(3.3, model.BatteryVoltage, 3);
                Assert.False(model.TamperSwitch);
                Assert.True(model.TamperHall);
                Assert.True(model.AdminMode);
                Assert.Equal("1.7", model.Version);
            }
        }

        /// <summary>
        /// What the stand-in wrote on standard output, less the report id, read back by RubProtocol.
        /// </summary>
        internal static object SentPacket(StandInStick stick)
        {
            var report = Assert.Single(stick.Sent());
            Assert.Equal((byte)UsbStickProtocolType.ID_REQUEST_REPORT, report[0]);
            object packet = null;
            Assert.True(RubProtocol.ProcessRecievedData(report.Skip(1).ToArray(), (sync, p) => { packet = p; return true; }));
            return packet;
        }

        [Fact]
        public void SettingsAnswerRaisesEventAndEditedSettingsGoBack()
        {
            var stick = new StandInStick();
            using (var device = new UsbStickDevice())
            {
                TRfCommandSettings? received = null;
                device.OnSettingsReceived += (s, e) => received = e.Settings;
                device.Connect();

                var answer = new TRfCommandSettings
                {
                    Header = new TRfCommandHeader { SerialNumber = SERIAL, UnixTimestamp = 1765650000 },
                    RegularTransmitPeriodSecs = 600,
                    HeartbeatPeriodSecs10 = 8640
                };
                stick.Report(UsbStickProtocolType.ID_COMMAND_REPORT, RubProtocol.BuildCommand(RubProtocol.Commands.SETTINGS, DataManipulationHelper.GetBytes(answer)));
                StandInStick.WaitFor(() => received != null);
                Assert.Equal(answer, received);

                var edited = received.Value;
                edited.RegularTransmitPeriodSecs = 900;
                edited.HeartbeatPeriodSecs10 = 30;
                device.SendReadSettings(edited);
                Assert.Equal(edited, SentPacket(stick));
            }
        }
    }
}
