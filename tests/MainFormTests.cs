/*
 * Checks the main window against StandInStick. A status packet fed in as a command report must
 * list the meter, and the command buttons must write request reports only once a meter is
 * selected. ShowWithMeter shows the form without blocking and pumps its messages until the list
 * holds the meter, so each test starts from that state.
 */
using Dorsatia.AdjustmentWorks.WaterMeterV2;
using Dorsatia.AdjustmentWorks.WaterMeterV2.Communication;
using Dorsatia.AdjustmentWorks.WaterMeterV2.Forms;
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WaterMeterV2.Tests
{
    public class MainFormTests
    {
        private const ulong SERIAL = 42;

        private static readonly string[] commandButtons = { "btnSetDateTime", "btnEnableAdminMode", "btnRequestArchive", "btnReadSettings", "btnReadCalcConfigure" };

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Shows the main window on the stand-in stick and waits until it lists the meter.
        /// </summary>
        private static MainForm ShowWithMeter(StandInStick stick)
        {
            var form = new MainForm();
            form.Show();
            // Status packet for SERIAL, from the same builder the device tests use.
            stick.Report(UsbStickProtocolType.ID_COMMAND_REPORT, UsbStickDeviceTests.StatusPacket(SERIAL));
            StandInStick.WaitFor(() => Find<ListBox>(form, "lbMeters").Items.Count == 1);
            return form;
        }

        [Fact]
        public void ListsMeterAfterItsStatusReport()
        {
            var stick = new StandInStick();
            using (var form = ShowWithMeter(stick))
            {
                Assert.StartsWith("Подключено", Find<Label>(form, "lblState").Text);
                Assert.Equal(SERIAL, ((WaterMeterModel)Find<ListBox>(form, "lbMeters").Items[0]).SerialNumber);
            }
        }

        [Fact]
        public void CommandButtonsSendToTheSelectedMeterOnly()
        {
            var stick = new StandInStick();
            using (var form = ShowWithMeter(stick))
            {
                foreach (var name in commandButtons)
                    Find<Button>(form, name).PerformClick();
                // Every button was clicked with no meter selected, yet nothing may reach standard
                // output.
                Assert.Empty(stick.Sent());

                Find<ListBox>(form, "lbMeters").SelectedIndex = 0;
                // Index 5 of the archive box is what makes the archive button send
                // REQUEST_FOR_YEARLY_ARCHIVE below.
                Find<ComboBox>(form, "cbArchive").SelectedIndex = 5;
                foreach (var name in commandButtons)
                    Find<Button>(form, name).PerformClick();

                // Each report: id, then the command packet's sync, length, command, CRC and the
                // header with the serial number and the time.
                var sent = stick.Sent();
                // One report per click, in click order; byte 4 carries the command, since byte 0
                // is the report id.
                Assert.Equal(new[] { RubProtocol.Commands.SET_DATETIME, RubProtocol.Commands.ENABLE_ADMIN_MODE, RubProtocol.Commands.REQUEST_FOR_YEARLY_ARCHIVE,
                                     RubProtocol.Commands.REQUEST_READ_SETTINGS, RubProtocol.Commands.REQUEST_READ_CONFIGURE_CALCULATION }.Select(command => (byte)command),
                             sent.Select(report => report[4]));
                foreach (var report in sent)
                {
                    Assert.Equal((byte)UsbStickProtocolType.ID_REQUEST_REPORT, report[0]);
                    Assert.Equal(RubProtocol.PROTOCOL_SYNC_COMMAND, report[1]);
                    // The eight bytes from offset 6 must hold the selected meter's serial.
                    Assert.Equal(SERIAL, BitConverter.ToUInt64(report, 6));
                }
                // Only the first report, from the date-time button, is checked for a timestamp
                // taken within the last 60 seconds.
                Assert.InRange(BitConverter.ToUInt32(sent[0], 14), DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 60, DateTimeOffset.UtcNow.ToUnixTimeSeconds());
            }
        }
    }
}
