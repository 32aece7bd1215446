/*
 * Describes the binary payloads of a set of RF commands and requests as fixed, byte-packed
 * structs, plus bit flags for device state. Every payload starts with the same TRfCommandHeader,
 * followed by its own fields, and some payloads are nothing but that header. Sequential layout
 * with Pack = 1 places fields in declaration order with no padding. Each struct's marshalled size
 * is therefore the plain sum of its field sizes, and field order must match the byte layout
 * exactly. The ToString overrides only format these fields for display.
 */
using System.Runtime.InteropServices;
using Dorsatia.AdjustmentWorks.WaterMeterV2.Archive;

namespace Dorsatia.AdjustmentWorks.WaterMeterV2.Communication {
    public class RfCommCommands {
        /// <summary>
        /// Each flag is a distinct single bit, so several can be set at once and tested with a
        /// bitwise AND. For example, a value of 0x05 has the tamper-switch and admin-mode bits set
        /// and the Hall bit clear.
        /// </summary>
        public const int STATE_TAMPER_SWITCH = 0x01;
        public const int STATE_TAMPER_HALL = 0x02;
        public const int STATE_ADMIN_MODE = 0x04;

        #region Commands request/response

        /// <summary>
        /// Common prefix of every payload: 8 bytes of serial number, then 4 bytes of timestamp, 12
        /// bytes in all. Changing it shifts the offset of every field in every struct below.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TRfCommandHeader {
            public ulong SerialNumber;
            public uint UnixTimestamp;

            /// <summary>
            /// Shows only the serial number, so the timestamp never appears in any ToString output
            /// built on the header.
            /// </summary>
            public override string ToString() {
                return string.Format("#:{0}", SerialNumber);
            }
        }

        /// <summary>
        /// 16 bytes: the 12-byte header, then two 2-byte periods at offsets 12 and 14.
        /// WaterMeterSettingsForm edits the two period fields and leaves the header as it was.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TRfCommandSettings {
            public TRfCommandHeader Header;
            public ushort RegularTransmitPeriodSecs;
            public ushort HeartbeatPeriodSecs10;

            public override string ToString() {
                return string.Format("Settings {0}, RegularTransmitPeriodSecs:{1}, HeartbeatPeriodSecs10:{2}", Header, RegularTransmitPeriodSecs, HeartbeatPeriodSecs10);
            }
        }

        /// <summary>
        /// 19 bytes: header, a 2-byte ratio at offset 12, a 4-byte signed offset at 14 and a 1-byte
        /// digit count at 18. With Pack = 1 the int stays at the unaligned offset 14 instead of
        /// being padded to 16.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TRfCommandCalcConfigure {
            public TRfCommandHeader Header;
            public ushort CounterRatioX1000;
            public int CounterOffset;
            public byte NumberOfCounterDigits;

            public override string ToString() {
                return string.Format("CalcConfigure {0}, CounterRatioX1000:{1}, CounterOffset:{2}, NumberOfCounterDigits:{3}", Header, CounterRatioX1000, CounterOffset, NumberOfCounterDigits);
            }
        }

        /// <summary>
        /// Log items are separate named fields so they lie inline in the struct; a managed array
        /// field would hold only a reference. The size is 12 bytes plus the size of each TLogItem.
        /// The item count varies by archive: 12 here, 10 in Daily0 and Daily1, 11 in Daily2, 12 in
        /// Monthly and 6 in Yearly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TRfCommandArchiveHourly {
            public TRfCommandHeader Header;
            public TLogItem Items0;
            public TLogItem Items1;
            public TLogItem Items2;
            public TLogItem Items3;
            public TLogItem Items4;
            public TLogItem Items5;
            public TLogItem Items6;
            public TLogItem Items7;
            public TLogItem Items8;
            public TLogItem Items9;
            public TLogItem Items10;
            public TLogItem Items11;

            /// <summary>
            /// The text is split over two string.Format calls joined with +. The first format ends
            /// with ", " so the pieces read as one list from [0] to [11].
            /// </summary>
            public override string ToString() {
                return string.Format("ArchiveHourly {0}, [0]:{1}, [1]:{2}, [2]:{3}, [3]:{4}, [4]:{5}, [5]:{6}, ", Header, Items0, Items1, Items2, Items3, Items4, Items5)
                       + string.Format("[6]:{0}, [7]:{1}, [8]:{2}, [9]:{3}, [10]:{4}, [11]:{5}", Items6, Items7, Items8, Items9, Items10, Items11);
            }
        }

        /// <summary>
        /// Daily0 and Daily1 have identical layouts and differ only in the label their ToString
        /// prints, so only the chosen struct type tells them apart.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TRfCommandArchiveDaily0 {
            public TRfCommandHeader Header;
            public TLogItem Items0;
            public TLogItem Items1;
            public TLogItem Items2;
            public TLogItem Items3;
            public TLogItem Items4;
            public TLogItem Items5;
            public TLogItem Items6;
            public TLogItem Items7;
            public TLogItem Items8;
            public TLogItem Items9;

            public override string ToString() {
                return string.Format("ArchiveDaily0 {0}, [0]:{1}, [1]:{2}, [2]:{3}, [3]:{4}, [4]:{5}, [5]:{6}, ", Header, Items0, Items1, Items2, Items3, Items4, Items5)
                       + string.Format("[6]:{0}, [7]:{1}, [8]:{2}, [9]:{3}", Items6, Items7, Items8, Items9);
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TRfCommandArchiveDaily1 {
            public TRfCommandHeader Header;
            public TLogItem Items0;
            public TLogItem Items1;
            public TLogItem Items2;
            public TLogItem Items3;
            public TLogItem Items4;
            public TLogItem Items5;
            public TLogItem Items6;
            public TLogItem Items7;
            public TLogItem Items8;
            public TLogItem Items9;

            public override string ToString() {
                return string.Format("ArchiveDaily1 {0}, [0]:{1}, [1]:{2}, [2]:{3}, [3]:{4}, [4]:{5}, [5]:{6}, ", Header, Items0, Items1, Items2, Items3, Items4, Items5)
                       + string.Format("[6]:{0}, [7]:{1}, [8]:{2}, [9]:{3}", Items6, Items7, Items8, Items9);
            }
        }

        /// <summary>
        /// One item longer than Daily0 and Daily1, so its size is one TLogItem larger.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TRfCommandArchiveDaily2 {
            public TRfCommandHeader Header;
            public TLogItem Items0;
            public TLogItem Items1;
            public TLogItem Items2;
            public TLogItem Items3;
            public TLogItem Items4;
            public TLogItem Items5;
            public TLogItem Items6;
            public TLogItem Items7;
            public TLogItem Items8;
            public TLogItem Items9;
            public TLogItem Items10;

            public override string ToString() {
                return string.Format("ArchiveDaily2 {0}, [0]:{1}, [1]:{2}, [2]:{3}, [3]:{4}, [4]:{5}, [5]:{6}, ", Header, Items0, Items1, Items2, Items3, Items4, Items5)
                       + string.Format("[6]:{0}, [7]:{1}, [8]:{2}, [9]:{3}, [10]:{4}", Items6, Items7, Items8, Items9, Items10);
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TRfCommandArchiveMonthly {
            public TRfCommandHeader Header;
            public TLogItem Items0;
            public TLogItem Items1;
            public TLogItem Items2;
            public TLogItem Items3;
            public TLogItem Items4;
            public TLogItem Items5;
            public TLogItem Items6;
            public TLogItem Items7;
            public TLogItem Items8;
            public TLogItem Items9;
            public TLogItem Items10;
            public TLogItem Items11;

            public override string ToString() {
                return string.Format("ArchiveMonthly {0}, [0]:{1}, [1]:{2}, [2]:{3}, [3]:{4}, [4]:{5}, [5]:{6}, ", Header, Items0, Items1, Items2, Items3, Items4, Items5)
                       + string.Format("[6]:{0}, [7]:{1}, [8]:{2}, [9]:{3}, [10]:{4}, [11]:{5}", Items6, Items7, Items8, Items9, Items10, Items11);
            }
        }

        /// <summary>
        /// Smallest archive payload: the header plus six items.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TRfCommandArchiveYearly {
            public TRfCommandHeader Header;
            public TLogItem Items0;
            public TLogItem Items1;
            public TLogItem Items2;
            public TLogItem Items3;
            public TLogItem Items4;
            public TLogItem Items5;

            public override string ToString() {
                return string.Format("ArchiveYearly {0}, [0]:{1}, [1]:{2}, [2]:{3}, [3]:{4}, [4]:{5}, [5]:{6}", Header, Items0, Items1, Items2, Items3, Items4, Items5);
            }
        }

        /// <summary>
        /// Header-only payloads, like this one and the request structs below, are 12 bytes and
        /// carry nothing beyond serial number and timestamp. Structs here without a ToString
        /// override format as their type name only.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TRfCommandEnableAdminMode {
            public TRfCommandHeader Header;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TRfCommandSetDateTime {
            public TRfCommandHeader Header;
        }

        /// <summary>
        /// 16 bytes: header plus a 4-byte unsigned totalizer at offset 12.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TRfCommandShortStatus {
            public TRfCommandHeader Header;
            public uint Totalizer;
        }

        /// <summary>
        /// Marked unsafe because of the fixed-size buffer; reading Version needs an unsafe context.
        /// The layout is 20 bytes: header, tamper byte at 12, battery byte at 13, totalizer at 14
        /// and version bytes at 18 and 19.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct TRfCommandStatus {
            public TRfCommandHeader Header;
            public byte TamperState;
            public byte BatteryVoltageX50;
            public uint Totalizer;
            /// <summary>
            /// A fixed buffer stores its two bytes inline, unlike a byte[] field, which keeps the
            /// struct at exactly 20 bytes.
            /// </summary>
            public fixed byte Version[2];
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TRfRequestArchive {
            public TRfCommandHeader Header;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TRfRequestReadCalcConfigure {
            public TRfCommandHeader Header;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TRfRequestReadSettings {
            public TRfCommandHeader Header;
        }
        #endregion
    }
}
