using Dorsatia.AdjustmentWorks.WaterMeterV2.Communication;
using System;

namespace Dorsatia.AdjustmentWorks.WaterMeterV2
{
    /// <summary>
    /// A meter as its last status tells it. A short status carries only the serial number, the
    /// time and the totalizer: the rest is left unset and Version stays null.
    /// </summary>
    public class WaterMeterModel
    {
        public ulong SerialNumber { get; }
        public DateTime DateTime { get; }
        public uint Totalizer { get; }
        public double BatteryVoltage { get; }
        public bool TamperSwitch { get; }
        public bool TamperHall { get; }
        public bool AdminMode { get; }
        public string Version { get; }

        public unsafe WaterMeterModel(RfCommCommands.TRfCommandStatus status)
            : this(status.Header, status.Totalizer)
        {
            // The voltage comes in fiftieths of a volt, so 165 gives 3.30 V.
            BatteryVoltage = status.BatteryVoltageX50 / 50.0;
            // Each flag is one bit of TamperState, and any other bits are ignored.
            TamperSwitch = (status.TamperState & RfCommCommands.STATE_TAMPER_SWITCH) != 0;
            TamperHall = (status.TamperState & RfCommCommands.STATE_TAMPER_HALL) != 0;
            AdminMode = (status.TamperState & RfCommCommands.STATE_ADMIN_MODE) != 0;
            // Two bytes are joined with a dot, so 2 and 7 give "2.7".
            Version = $"{status.Version[0]}.{status.Version[1]}";
        }

        public WaterMeterModel(RfCommCommands.TRfCommandShortStatus status)
            : this(status.Header, status.Totalizer)
        {
        }

        private WaterMeterModel(RfCommCommands.TRfCommandHeader header, uint totalizer)
        {
            SerialNumber = header.SerialNumber;
            // The timestamp counts seconds since 1970 UTC and is shown in this machine's local
            // time zone.
            DateTime = DateTimeOffset.FromUnixTimeSeconds(header.UnixTimestamp).LocalDateTime;
            Totalizer = totalizer;
        }

        public override string ToString()
        {
            var s = $"#{SerialNumber}  {DateTime:dd.MM.yyyy HH:mm:ss}  Показания: {Totalizer}";
            // A null Version marks a short status, whose other fields were never set, so they are
            // left out.
            if (Version == null)
                return s;

            return s + $"  Батарея: {BatteryVoltage:0.00} В  Вскрытие: {(TamperSwitch ? "да" : "нет")}"
                     + $"  Магнит: {(TamperHall ? "да" : "нет")}  Режим администратора: {(AdminMode ? "да" : "нет")}  Версия: {Version}";
        }
    }
}
