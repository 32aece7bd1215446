/*
 * Checks UsbStickDevice end to end over StandInStick. Packets built by RubProtocol are fed in as
 * command reports, and the events they raise must carry the decoded values. For settings and
 * calculation configuration, AnswerComesAndEditGoesBack also sends an edited struct, then decodes
 * the single request report written out, which must equal it. StatusPacket is shared with the main
 * window tests.
 */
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
        private static readonly TRfCommandHeader header = new TRfCommandHeader { SerialNumber = SERIAL, UnixTimestamp = 1765650000 };

        /// <summary>
        /// Builds a SEND_STATUS command packet for the given serial, with the Hall and admin flags
        /// set, the switch flag clear, and Version bytes 1 then 7.
        /// </summary>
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

                // The report is read on the port's background thread, so the test polls until the
                // handler has set the model.
                StandInStick.WaitFor(() => model != null);
                Assert.Equal(SERIAL, model.SerialNumber);
                // The model holds the header timestamp as local time.
                Assert.Equal(DateTimeOffset.FromUnixTimeSeconds(1765650000).LocalDateTime, model.DateTime);
                Assert.Equal(4321u, model.Totalizer);
                // 165 in BatteryVoltageX50 must read as 3.3 volts, compared to three decimal
                // places.
                Assert.Equal(3.3, model.BatteryVoltage, 3);
                Assert.False(model.TamperSwitch);
                Assert.True(model.TamperHall);
                Assert.True(model.AdminMode);
                // Version bytes 1 and 7 are shown as "1.7".
                Assert.Equal("1.7", model.Version);
            }
        }

        /// <summary>
        /// What the stand-in wrote on standard output, less the report id, read back by RubProtocol.
        /// </summary>
        private static object SentPacket(StandInStick stick)
        {
            // Single fails if the device wrote more than one report, so receiving the answer
            // earlier must not have written anything.
            var report = Assert.Single(stick.Sent());
            Assert.Equal((byte)UsbStickProtocolType.ID_REQUEST_REPORT, report[0]);
            object packet = null;
            // Skip(1) drops the report id so RubProtocol sees the bare packet.
            Assert.True(RubProtocol.ProcessRecievedData(report.Skip(1).ToArray(), (sync, p) => { packet = p; return true; }));
            return packet;
        }

        /// <summary>
        /// Feeds an answer through the stand-in and waits for its event to carry it, then sends an
        /// edited value back and reads what the stand-in wrote.
        /// </summary>
        private static void AnswerComesAndEditGoesBack<T>(RubProtocol.Commands command, T answer, T edited,
            Action<UsbStickDevice, Action<T>> subscribe, Action<UsbStickDevice, T> send) where T : struct
        {
            var stick = new StandInStick();
            using (var device = new UsbStickDevice())
            {
                // Nullable because T is a struct; null means the event has not fired yet.
                T? received = null;
                subscribe(device, value => received = value);
                device.Connect();

                // The answer goes in as one unfragmented command packet.
                stick.Report(UsbStickProtocolType.ID_COMMAND_REPORT, RubProtocol.BuildCommand(command, DataManipulationHelper.GetBytes(answer)));
                StandInStick.WaitFor(() => received != null);
                Assert.Equal(answer, received);

                send(device, edited);
                // The struct must equal the boxed decoded packet, so every field has to survive
                // encoding and decoding.
                Assert.Equal(edited, SentPacket(stick));
            }
        }

        [Fact]
        public void SettingsAnswerRaisesEventAndEditedSettingsGoBack()
        {
            AnswerComesAndEditGoesBack(RubProtocol.Commands.SETTINGS,
                new TRfCommandSettings { Header = header, RegularTransmitPeriodSecs = 600, HeartbeatPeriodSecs10 = 8640 },
                new TRfCommandSettings { Header = header, RegularTransmitPeriodSecs = 900, HeartbeatPeriodSecs10 = 30 },
                (device, received) => device.OnSettingsReceived += (s, e) => received(e.Settings),
                (device, settings) => device.SendSettings(settings));
        }

        [Fact]
        public void CalcConfigureAnswerRaisesEventAndEditedConfigurationGoesBack()
        {
            // The edited values differ from the answer in every field but the header, so the
            // report checked is the edit.
            AnswerComesAndEditGoesBack(RubProtocol.Commands.CONFIGURE_CALCULATION,
                new TRfCommandCalcConfigure { Header = header, CounterRatioX1000 = 1000, CounterOffset = -5, NumberOfCounterDigits = 6 },
                new TRfCommandCalcConfigure { Header = header, CounterRatioX1000 = 2500, CounterOffset = 70000, NumberOfCounterDigits = 8 },
                (device, received) => device.OnCalcConfigureReceived += (s, e) => received(e.CalcConfigure),
                (device, calcConfigure) => device.SendCalcConfigure(calcConfigure));
        }
    }
}
