/*
 * Frames and parses a byte protocol with three packet kinds: single command packets protected by a
 * CRC-8, four-byte acknowledgements, and long payloads split into 64-byte fragments closed by a
 * CRC-16 checked final packet. BuildCommand and BuildRubProtocolFragmented64 produce outgoing
 * bytes. ProcessRecievedData scans incoming bytes for a sync byte and hands each packet to a
 * receive method, which validates it and passes a decoded structure to the caller's callback
 * through ProcessCommand. Fragments are assembled in one static buffer shared by all calls:
 * ordinary fragments fill it from offset 58 upward, and the final packet fills offsets 0 to 57,
 * checks the CRC and dispatches.
 */
using Dorsatia.Libs.Net.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;

namespace Dorsatia.AdjustmentWorks.WaterMeterV2.Communication
{
    public class RubProtocol
    {
        /// <summary>
        /// Sync bytes that open each packet kind; ProcessRecievedData skips any byte until it meets
        /// one of these four values.
        /// </summary>
        public const byte PROTOCOL_SYNC_COMMAND = 92;
        public const byte PROTOCOL_SYNC_ACK = 163;
        public const byte PROTOCOL_SYNC_FRAGMENTED_BY_64_BYTES = 21;
        public const byte PROTOCOL_SYNC_FRAGMENTED_BY_64_BYTES__LAST = 22;

        /// <summary>
        /// A fragment packet is 64 bytes: its 2-byte header leaves 62 payload bytes, and the final
        /// packet's 6-byte header leaves 58.
        /// </summary>
        public const int PACKET_SIZE_FOR_FRAGMENTED_BY_64_BYTES = 64;
        public const int PAYLOAD_SIZE_FOR_FRAGMENTED_BY_64_BYTES = PACKET_SIZE_FOR_FRAGMENTED_BY_64_BYTES - 2;
        public const int PAYLOAD_SIZE_FOR_LAST_FRAGMENTED_BY_64_BYTES = PACKET_SIZE_FOR_FRAGMENTED_BY_64_BYTES - 6;
        /// <summary>
        /// Capacity of the static reassembly buffer; TotalBytes and the end of every fragment
        /// placed in it must not pass 256.
        /// </summary>
        private const int SIZE_OF_BUFFER_FOR_FRAGMENTED_DATA = 256;

        protected static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Pack = 1 keeps the struct bytes identical to the wire layout with no padding, giving 4
        /// bytes here.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct TRubProtocolAck
        {
            public byte Sync;
            public UInt16 Length;         // total bytes, with this header
            public byte Crc8;
            public override string ToString()
            {
                return $"Sync:{Sync}, Length:{Length}, Crc8:{Crc8}";
            }
        }

        /// <summary>
        /// Two-byte header of an ordinary fragment; FrameNumber decides where its payload lands in
        /// the reassembly buffer.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct TRubProtocolFragmentedBy64Bytes
        {
            public byte Sync;
            public byte FrameNumber;
            public override string ToString()
            {
                return $"Sync:{Sync}, Frame:{FrameNumber}";
            }
        }
        /// <summary>
        /// Six-byte header of the final fragment: TotalBytes is the full payload length, Command
        /// selects the decoder, and Crc16 covers the assembled payload followed by this header with
        /// Crc16 set to CRC16_INIT.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct TRubProtocolFragmentedBy64Bytes_Last
        {
            public byte Sync;
            public UInt16 TotalBytes;
            public byte Command;
            public UInt16 Crc16;
            public override string ToString()
            {
                return $"Sync:{Sync}, TotalBytes:{TotalBytes}, Command:{Command} Crc16:{Crc16}";
            }
        }

        /// <summary>
        /// Message codes carried in command and final-fragment headers; the receiver accepts only
        /// values from PROTOCOL_COMMAND_MIN (1) to PROTOCOL_COMMAND_MAX inclusive, and the implicit
        /// values after 59 make that maximum 62.
        /// </summary>
        public enum Commands
        {
            PROTOCOL_COMMAND_NONE = 0,
            PROTOCOL_COMMAND_MIN = 1,
            SEND_STATUS = 16,
            SEND_SHORT_STATUS = 17,
            SEND_HOURLY_ARCHIVE = 18,
            SEND_DAILY_ARCHIVE_0 = 19,
            SEND_DAILY_ARCHIVE_1 = 20,
            SEND_DAILY_ARCHIVE_2 = 21,
            SEND_MONTHLY_ARCHIVE = 22,
            SEND_YEARLY_ARCHIVE = 23,
            REQUEST_FOR_HOURLY_ARCHIVE = 24,
            REQUEST_FOR_DAILY_ARCHIVE_0 = 25,
            REQUEST_FOR_DAILY_ARCHIVE_1 = 26,
            REQUEST_FOR_DAILY_ARCHIVE_2 = 27,
            REQUEST_FOR_MONTHLY_ARCHIVE = 28,
            REQUEST_FOR_YEARLY_ARCHIVE = 29,
            SET_DATETIME = 30,
            ENABLE_ADMIN_MODE = 31,
            MULTIREQUESTS = 32,
            SETTINGS = 33, 
            REQUEST_READ_SETTINGS = 34,
            REQUEST_FIRMWARE = 35,
            DOWNLOAD_FIRMWARE_65K = 36,
            REQUEST_COLLECTOR_STATUS = 37,
            SEND_COLLECTOR_STATUS = 38,
            CONFIGURE_CALCULATION = 39,
            REQUEST_READ_CONFIGURE_CALCULATION = 40,
            APC_START_DOWNLOAD_AUDIO = 59,
            APC_DOWNLOAD_AUDIO,
            RSC_GET_RAP_INFO,
            PROTOCOL_COMMAND_MAX,
        };

        /// <summary>
        /// Five-byte header of a single command packet; Length counts these five bytes plus the
        /// payload.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct TRubProtocolCommand
        {
            /// <summary>
            /// Byte offset of Crc8 in the packed header: Sync (1) plus Length (2) plus Command (1).
            /// </summary>
            public const int CRC_POSITION = 4;
            public byte Sync;
            public UInt16 Length;
            public byte Command;
            public byte Crc8;
        }

        /// <summary>
        /// Builds one command packet: the CRC-8 is computed over the header serialized while its
        /// Crc8 field holds CRC8_INIT, continued over the payload, and then written into the
        /// header. RecieveCommand reproduces the same input by resetting byte 4 before checking. A
        /// null payload gives a bare five-byte packet; a three-byte payload gives Length 8.
        /// </summary>
        public static IEnumerable<byte> BuildCommand(Commands command, IEnumerable<byte> payload)
        {
            var h = new TRubProtocolCommand();
            h.Sync = PROTOCOL_SYNC_COMMAND;
            h.Command = (byte)command;
            // Count() enumerates the payload; it is read again for the CRC and once more when the
            // caller enumerates the lazy Concat result.
            h.Length = (UInt16)(DataManipulationHelper.SizeOf<TRubProtocolCommand>() + (payload?.Count() ?? 0));
            h.Crc8 = Crc8.CRC8_INIT;

            var buffer = DataManipulationHelper.GetBytes(h);
            h.Crc8 = Crc8.CalcCrc8(Crc8.CRC8_INIT, buffer);

            if (payload == null)
            {
                buffer = DataManipulationHelper.GetBytes(h);
                return buffer;
            }

            // Continues the header CRC over the payload, so the checksum covers the bytes in wire
            // order.
            h.Crc8 = Crc8.CalcCrc8(h.Crc8, payload);
            buffer = DataManipulationHelper.GetBytes(h);
            return buffer.Concat(payload);
        }

        /// <summary>
        /// Parses a buffer that may hold several packets back to back and returns true only if
        /// every packet found is accepted. Buffers shorter than an acknowledgement (4 bytes) are
        /// rejected at once. Each receive method returns the bytes it consumed, or zero or less on
        /// failure.
        /// </summary>
        public static bool ProcessRecievedData(byte[] data, Func<byte, object, bool> onReceived)
        {
            if (data == null || data.Length < DataManipulationHelper.SizeOf<TRubProtocolAck>()) return false;

            for (int n = 0; n < data.Length;)
            {
                byte sync = 0;

                // Skips bytes until a known sync byte; running out of data first returns false,
                // also when unrecognised bytes trail valid packets.
                for (; n < data.Length; n++)
                {
                    sync = data[n];

                    if (sync == PROTOCOL_SYNC_COMMAND || sync == PROTOCOL_SYNC_ACK) break;
                    if (sync == PROTOCOL_SYNC_FRAGMENTED_BY_64_BYTES || sync == PROTOCOL_SYNC_FRAGMENTED_BY_64_BYTES__LAST) break;
                }
                if (n >= data.Length) return false;

                // Handlers get a copy starting at the sync byte, so RecieveCommand can overwrite
                // its CRC byte without touching the caller's array.
                var rest = data.Skip(n).ToArray();

                switch (sync)
                {
                    case PROTOCOL_SYNC_COMMAND:
                        {
                            var read = RecieveCommand(rest, onReceived);
                            // The first handler reporting zero or less ends the scan with false,
                            // even though earlier packets in the same buffer were already
                            // dispatched.
                            if (read <= 0) return false;
                            n += read;
                        }
                        break;
                    case PROTOCOL_SYNC_ACK:
                        {
                            var read = RecieveAck(rest, onReceived);
                            if (read <= 0) return false;
                            n += read;
                        }
                        break;
                    case PROTOCOL_SYNC_FRAGMENTED_BY_64_BYTES:
                        {
                            // The fragment handler treats all remaining bytes as one fragment and
                            // returns their payload count; adding the 2-byte header moves n to the
                            // end of data, so a fragment must be the last thing in a buffer.
                            ushort read = AssemblyFragmented64(rest);
                            if (read <= 0) return false;
                            n += read + DataManipulationHelper.SizeOf<TRubProtocolFragmentedBy64Bytes>();
                        }
                        break;
                    case PROTOCOL_SYNC_FRAGMENTED_BY_64_BYTES__LAST:
                        {
                            // The final fragment needs exactly 64 bytes from its sync byte to the
                            // end of data; it returns 58 and the 6-byte header brings n to the
                            // end.
                            ushort read = AssemblyFragmented64_Last(rest, onReceived);
                            if (read <= 0) return false;
                            n += read + DataManipulationHelper.SizeOf<TRubProtocolFragmentedBy64Bytes_Last>();
                        }
                        break;
                    default: return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Validates a command packet: the command must be in range, Length must fit in the data,
        /// and the CRC-8 over the first Length bytes, with the stored CRC byte reset to CRC8_INIT,
        /// must match. The payload passed on is everything after the 5-byte header, not cut at
        /// Length. Returns Length as the bytes consumed, or -1.
        /// </summary>
        private static Int32 RecieveCommand(byte[] data, Func<byte, object, bool> onReceived)
        {
            var h = DataManipulationHelper.FromBytes<TRubProtocolCommand>(data);
            if (h.Command < (byte)Commands.PROTOCOL_COMMAND_MIN || h.Command > (byte)Commands.PROTOCOL_COMMAND_MAX) return -1;
            if (h.Length > data.Length) return -1;

            // The header was read first, so the received CRC is still held in h.Crc8 after this
            // byte is reset.
            data[TRubProtocolCommand.CRC_POSITION] = Crc8.CRC8_INIT;
            var checkPayload = data.Take(h.Length);
            byte checkCrc8 = Crc8.CalcCrc8(Crc8.CRC8_INIT, checkPayload);
            if (h.Crc8 != checkCrc8) return -1;

            var newArr = data.Skip(DataManipulationHelper.SizeOf<TRubProtocolCommand>()).ToArray();
            if (!ProcessCommand(PROTOCOL_SYNC_COMMAND, (Commands)h.Command, newArr, onReceived)) return -1;

            return h.Length; // payload + cmd size
        }

        /// <summary>
        /// Reads a 4-byte acknowledgement and always consumes 4 bytes; neither the callback's
        /// return value nor the Length field affects parsing.
        /// </summary>
        private static Int32 RecieveAck(byte[] data, Func<byte, object, bool> onReceived)
        {
            var h = DataManipulationHelper.FromBytes<TRubProtocolAck>(data);
            onReceived(PROTOCOL_SYNC_ACK, h);
            return DataManipulationHelper.SizeOf<TRubProtocolAck>();
        }


        /// <summary>
        /// Shared reassembly area for every fragmented transfer: offsets 0 to 57 take the final
        /// packet's payload and fragment k starts at 58 + k × 62. Being static, its contents
        /// persist between calls.
        /// </summary>
        private static byte[] BUFFER_FOR_FRAGMENTED_DATA = new byte[SIZE_OF_BUFFER_FOR_FRAGMENTED_DATA];

        /// <summary>
        /// Copies one ordinary fragment into the shared buffer and returns its payload byte count,
        /// or 0 when the packet is longer than 64 bytes, has no payload, or would end past byte
        /// 256.
        /// </summary>
        private static UInt16 AssemblyFragmented64(byte[] data)
        {
            var sizeOfHeader = DataManipulationHelper.SizeOf<TRubProtocolFragmentedBy64Bytes>();
            if (data.Length > PACKET_SIZE_FOR_FRAGMENTED_BY_64_BYTES || data.Length < sizeOfHeader + 1) return 0;
            int copyBytes = data.Length - sizeOfHeader;

            var header = DataManipulationHelper.FromBytes<TRubProtocolFragmentedBy64Bytes>(data);
            // Example: frame 2 with 62 bytes ends at 58 + 124 + 62 = 244 and is accepted; frame 3
            // starts at 244, so at most 12 bytes fit.
            if (PAYLOAD_SIZE_FOR_LAST_FRAGMENTED_BY_64_BYTES + header.FrameNumber * PAYLOAD_SIZE_FOR_FRAGMENTED_BY_64_BYTES + copyBytes > SIZE_OF_BUFFER_FOR_FRAGMENTED_DATA) return 0;

            var buffer = data.Skip(sizeOfHeader).ToArray();
            int index = PAYLOAD_SIZE_FOR_LAST_FRAGMENTED_BY_64_BYTES + header.FrameNumber * PAYLOAD_SIZE_FOR_FRAGMENTED_BY_64_BYTES;

            Array.Copy(buffer, 0, BUFFER_FOR_FRAGMENTED_DATA, index, copyBytes);

            return (ushort)copyBytes;
        }

        /// <summary>
        /// Handles the closing packet: it needs exactly 64 bytes, TotalBytes up to 256 and a
        /// command in range, then copies its 58 payload bytes to the start of the shared buffer.
        /// The CRC-16 is checked over the first TotalBytes of the buffer, so the fragments of the
        /// same transfer must already have arrived. On success the payload goes to ProcessCommand
        /// and 58 is returned; any failure returns 0.
        /// </summary>
        private static UInt16 AssemblyFragmented64_Last(byte[] data, Func<byte, object, bool> onReceived)
        {
            if (data.Length != PACKET_SIZE_FOR_FRAGMENTED_BY_64_BYTES) return 0;
            var header = DataManipulationHelper.FromBytes<TRubProtocolFragmentedBy64Bytes_Last>(data);
            if (header.TotalBytes > SIZE_OF_BUFFER_FOR_FRAGMENTED_DATA) return 0;
            if (header.Command < (byte)Commands.PROTOCOL_COMMAND_MIN || header.Command > (byte)Commands.PROTOCOL_COMMAND_MAX) return 0;

            var sizeOfHeader = DataManipulationHelper.SizeOf<TRubProtocolFragmentedBy64Bytes_Last>();
            int copyBytes = data.Length - sizeOfHeader;
            var buffer = data.Skip(sizeOfHeader).ToArray();
            Array.Copy(buffer, 0, BUFFER_FOR_FRAGMENTED_DATA, 0, copyBytes);

            var headerCrc16 = header.Crc16;
            // Matches the sender, which hashed the header while its Crc16 held CRC16_INIT.
            header.Crc16 = Crc16.CRC16_INIT;
            // Take is lazy; the buffer is read here for the CRC and again when ToArray builds the
            // dispatched payload, with no change in between.
            var payload = BUFFER_FOR_FRAGMENTED_DATA.Take(header.TotalBytes);
            var checkCrc16 = Crc16.CalcCrc16(Crc16.CRC16_INIT, payload);
            checkCrc16 = Crc16.CalcCrc16(checkCrc16, DataManipulationHelper.GetBytes(header));
            if (headerCrc16 != checkCrc16) {
                // Logs the whole packet as space-separated hex next to both CRC values to help
                // trace mismatches.
                string str = BitConverter.ToString(data);
                str = str.Replace("-", " ");
                logger.Error("AssemblyFragmented64 crc error. Command:0x{0:X2}, TotalBytes:{1}, crc:0x{2:X4}!=0x{3:X4}, data:{4}", header.Command, header.TotalBytes, headerCrc16, checkCrc16, str);
                return 0;
            }
            if (!ProcessCommand(PROTOCOL_SYNC_FRAGMENTED_BY_64_BYTES__LAST, (Commands)header.Command, payload.ToArray(), onReceived)) return 0;

            return (ushort)copyBytes;
        }


        // if return false - complete frames
        public static bool BuildRubProtocolFragmented64(Commands command, IEnumerable<byte> payload, ref int offset, out IEnumerable<byte> outBuffer)
        {
            // Emits one packet per call and advances offset: while offset is below the payload
            // size it sends the next fragment of up to 62 bytes and returns true; after that it
            // sends the final packet and returns false.
            int size = payload.Count();
            if (offset < size)
            {
                var header = new TRubProtocolFragmentedBy64Bytes();
                header.Sync = PROTOCOL_SYNC_FRAGMENTED_BY_64_BYTES;
                // The receiver places frame k at 58 + k × 62, so offsets 58, 120 and 182 give
                // frames 0, 1 and 2 and land where they came from in the payload.
                header.FrameNumber = (byte)(offset / PAYLOAD_SIZE_FOR_FRAGMENTED_BY_64_BYTES);

                int copyBytes = PAYLOAD_SIZE_FOR_FRAGMENTED_BY_64_BYTES;
                // The last ordinary fragment carries only what remains, e.g. 20 bytes when size is
                // 202 and offset is 182.
                if (copyBytes > (size - offset)) copyBytes = size - offset;

                var buffer = payload.Skip(offset).Take(copyBytes);

                outBuffer = DataManipulationHelper.GetBytes(header).Concat(buffer);

                offset += copyBytes;

                return true;
            }

            // The closing packet holds TotalBytes, the command and a CRC-16 over the whole payload
            // then this header with Crc16 set to CRC16_INIT, the same order
            // AssemblyFragmented64_Last checks.
            var headerLast = new TRubProtocolFragmentedBy64Bytes_Last();
            headerLast.Sync = PROTOCOL_SYNC_FRAGMENTED_BY_64_BYTES__LAST;
            headerLast.TotalBytes = (UInt16)size;
            headerLast.Command = (byte)command;
            headerLast.Crc16 = Crc16.CRC16_INIT;
            var crc16_val = Crc16.CalcCrc16(Crc16.CRC16_INIT, payload);
            crc16_val = Crc16.CalcCrc16(crc16_val, DataManipulationHelper.GetBytes(headerLast));
            headerLast.Crc16 = crc16_val;


            // Payloads under 58 bytes are padded with zeros, as the receiver requires exactly 64
            // bytes.
            outBuffer = DataManipulationHelper.GetBytes(headerLast).Concat(payload.Take(PAYLOAD_SIZE_FOR_LAST_FRAGMENTED_BY_64_BYTES))
                .Concat(Enumerable.Repeat((byte)0, Math.Max(0, PAYLOAD_SIZE_FOR_LAST_FRAGMENTED_BY_64_BYTES - size)));
            // offset stays at or above size afterwards, so a further call sends the closing packet
            // again and returns false.
            offset += PAYLOAD_SIZE_FOR_LAST_FRAGMENTED_BY_64_BYTES;

            return false;
        }

        /// <summary>
        /// Decodes a validated payload by command and hands the structure to the callback along
        /// with the sync byte it came under (92 for single packets, 22 for fragmented ones). Ten
        /// commands have decoders; request codes and other in-range values without a case return
        /// false, which makes ProcessRecievedData fail. Only a payload shorter than the structure
        /// is rejected by length.
        /// </summary>
        private static bool ProcessCommand(byte sync, Commands command, byte[] payload, Func<byte, object, bool> onReceived)
        {
            if (command < Commands.PROTOCOL_COMMAND_MIN || command > Commands.PROTOCOL_COMMAND_MAX) return false;

            switch (command)
            {
                case Commands.SEND_STATUS:
                    {
                        // The length check comes first so FromBytes always gets at least the
                        // structure's size.
                        if (payload.Length < DataManipulationHelper.SizeOf<RfCommCommands.TRfCommandStatus>()) return false;
                        var recieved = DataManipulationHelper.FromBytes<RfCommCommands.TRfCommandStatus>(payload);
                        return onReceived(sync, recieved);
                    }
                case Commands.SEND_SHORT_STATUS:
                    {
                        if (payload.Length < DataManipulationHelper.SizeOf<RfCommCommands.TRfCommandShortStatus>()) return false;
                        var recieved = DataManipulationHelper.FromBytes<RfCommCommands.TRfCommandShortStatus>(payload);
                        return onReceived(sync, recieved);
                    }
                case Commands.SEND_HOURLY_ARCHIVE:
                    {
                        if (payload.Length < DataManipulationHelper.SizeOf<RfCommCommands.TRfCommandArchiveHourly>()) return false;
                        var recieved = DataManipulationHelper.FromBytes<RfCommCommands.TRfCommandArchiveHourly>(payload);
                        return onReceived(sync, recieved);
                    }
                case Commands.SEND_DAILY_ARCHIVE_0:
                    {
                        if (payload.Length < DataManipulationHelper.SizeOf<RfCommCommands.TRfCommandArchiveDaily0>()) return false;
                        var recieved = DataManipulationHelper.FromBytes<RfCommCommands.TRfCommandArchiveDaily0>(payload);
                        return onReceived(sync, recieved);
                    }
                case Commands.SEND_DAILY_ARCHIVE_1:
                    {
                        if (payload.Length < DataManipulationHelper.SizeOf<RfCommCommands.TRfCommandArchiveDaily1>()) return false;
                        var recieved = DataManipulationHelper.FromBytes<RfCommCommands.TRfCommandArchiveDaily1>(payload);
                        return onReceived(sync, recieved);
                    }
                case Commands.SEND_DAILY_ARCHIVE_2:
                    {
                        if (payload.Length < DataManipulationHelper.SizeOf<RfCommCommands.TRfCommandArchiveDaily2>()) return false;
                        var recieved = DataManipulationHelper.FromBytes<RfCommCommands.TRfCommandArchiveDaily2>(payload);
                        return onReceived(sync, recieved);
                    }
                case Commands.SEND_MONTHLY_ARCHIVE:
                    {
                        if (payload.Length < DataManipulationHelper.SizeOf<RfCommCommands.TRfCommandArchiveMonthly>()) return false;
                        var recieved = DataManipulationHelper.FromBytes<RfCommCommands.TRfCommandArchiveMonthly>(payload);
                        return onReceived(sync, recieved);
                    }
                case Commands.SEND_YEARLY_ARCHIVE:
                    {
                        if (payload.Length < DataManipulationHelper.SizeOf<RfCommCommands.TRfCommandArchiveYearly>()) return false;
                        var recieved = DataManipulationHelper.FromBytes<RfCommCommands.TRfCommandArchiveYearly>(payload);
                        return onReceived(sync, recieved);
                    }
                case Commands.SETTINGS:
                    {
                        if (payload.Length < DataManipulationHelper.SizeOf<RfCommCommands.TRfCommandSettings>()) return false;
                        var recieved = DataManipulationHelper.FromBytes<RfCommCommands.TRfCommandSettings>(payload);
                        return onReceived(sync, recieved);
                    }
                 case Commands.CONFIGURE_CALCULATION:
                    {
                        if (payload.Length < DataManipulationHelper.SizeOf<RfCommCommands.TRfCommandCalcConfigure>()) return false;
                        var recieved = DataManipulationHelper.FromBytes<RfCommCommands.TRfCommandCalcConfigure>(payload);
                        return onReceived(sync, recieved);
                    }
                

                default: return false;
            }
        }
    }
}
