/*
 * Round-trips structs through RubProtocol's builders and its receiver. The receiver's callback
 * collects each decoded packet, and its bool result tells whether the data was accepted. Single
 * command packets and 64-byte fragmented messages must come back equal to the struct they were
 * built from. A flipped CRC bit, an unknown command or a corrupted last fragment must be refused
 * with nothing delivered. The CRC helpers are pinned to fixed results for the usual nine-digit
 * ASCII check string.
 */
using Dorsatia.AdjustmentWorks.WaterMeterV2.Communication;
using Dorsatia.Libs.Net.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xunit;
using static Dorsatia.AdjustmentWorks.WaterMeterV2.Communication.RfCommCommands;

namespace WaterMeterV2.Tests
{
    public class RubProtocolTests
    {
        private static readonly TRfCommandSettings settings = new TRfCommandSettings
        {
            Header = new TRfCommandHeader { SerialNumber = 0x1122334455667788, UnixTimestamp = 1765650000 },
            RegularTransmitPeriodSecs = 600,
            HeartbeatPeriodSecs10 = 8640
        };

        private static bool Receive(IEnumerable<byte> data, List<object> received)
        {
            // The callback always returns true, so a false result comes from the receiver's own
            // checks.
            return RubProtocol.ProcessRecievedData(data.ToArray(), (sync, packet) => { received.Add(packet); return true; });
        }

        [Fact]
        public void CommandPacketComesBackWhole()
        {
            var received = new List<object>();
            Assert.True(Receive(RubProtocol.BuildCommand(RubProtocol.Commands.SETTINGS, DataManipulationHelper.GetBytes(settings)), received));
            Assert.Equal(new object[] { settings }, received);

            // With no payload the length is the header alone.
            var request = RubProtocol.BuildCommand(RubProtocol.Commands.REQUEST_READ_SETTINGS, null).ToArray();
            // The Length field read back from the packet equals the packet's full byte count.
            Assert.Equal(request.Length, DataManipulationHelper.FromBytes<RubProtocol.TRubProtocolCommand>(request).Length);
        }

        [Fact]
        public void CommandPacketWithWrongCrcOrCommandIsRefused()
        {
            var wrongCrc = RubProtocol.BuildCommand(RubProtocol.Commands.SETTINGS, DataManipulationHelper.GetBytes(settings)).ToArray();
            // A single flipped bit in the CRC byte must make the packet fail.
            wrongCrc[RubProtocol.TRubProtocolCommand.CRC_POSITION] ^= 1;
            // One past PROTOCOL_COMMAND_MAX is outside the command range and must be refused.
            var wrongCommand = RubProtocol.BuildCommand(RubProtocol.Commands.PROTOCOL_COMMAND_MAX + 1, DataManipulationHelper.GetBytes(settings));

            var received = new List<object>();
            Assert.False(Receive(wrongCrc, received));
            Assert.False(Receive(wrongCommand, received));
            Assert.Empty(received);
        }

        /// <summary>
        /// Sends each fragment as it would come in its own report; the caller's offset starts where
        /// the receiver puts frame 0.
        /// </summary>
        private static bool SendFragmented(RubProtocol.Commands command, byte[] payload, List<object> received, int corruptLastAt = -1)
        {
            int offset = RubProtocol.PAYLOAD_SIZE_FOR_LAST_FRAGMENTED_BY_64_BYTES;
            IEnumerable<byte> fragment;
            // Returns true while more fragments follow, and each of those must be accepted; the
            // fragment left in the out value after the loop is the last one.
            while (RubProtocol.BuildRubProtocolFragmented64(command, payload, ref offset, out fragment))
                Assert.True(Receive(fragment, received));

            var last = fragment.ToArray();
            // The default of -1 sends the last fragment unchanged.
            if (corruptLastAt >= 0)
                last[corruptLastAt] ^= 1;
            return Receive(last, received);
        }

        [Fact]
        public void FragmentedMessagesComeBackWhole()
        {
            // 200 bytes take three ordinary fragments; the CRC16 covers them all.
            var archive = Enumerable.Range(0, 200).Select(i => (byte)i).ToArray();
            var received = new List<object>();
            Assert.True(SendFragmented(RubProtocol.Commands.SEND_HOURLY_ARCHIVE, archive, received));
            // Single shows that the earlier fragments deliver nothing and only the last one yields
            // the reassembled packet.
            var hourly = Assert.IsType<TRfCommandArchiveHourly>(Assert.Single(received));
            Assert.Equal(DataManipulationHelper.FromBytes<TRfCommandArchiveHourly>(archive), hourly);

            received.Clear();
            Assert.True(SendFragmented(RubProtocol.Commands.SETTINGS, DataManipulationHelper.GetBytes(settings), received));
            Assert.Equal(new object[] { settings }, received);
        }

        [Fact]
        public void FragmentedMessageWithWrongCrc16IsRefused()
        {
            var received = new List<object>();
            // Bit 0 of byte 10 of the last fragment is flipped after all earlier fragments were
            // accepted.
            Assert.False(SendFragmented(RubProtocol.Commands.SETTINGS, DataManipulationHelper.GetBytes(settings), received, corruptLastAt: 10));
            Assert.Empty(received);
        }

        [Fact]
        public void CrcCheckValues()
        {
            var check = Encoding.ASCII.GetBytes("123456789");
            // 0xF7 and 0x29B1 are the fixed results the helpers must give when started from their
            // INIT values.
            Assert.Equal(0xF7, Crc8.CalcCrc8(Crc8.CRC8_INIT, check));
            Assert.Equal(0x29B1, Crc16.CalcCrc16(Crc16.CRC16_INIT, check));
        }
    }
}
