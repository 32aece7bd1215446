/*
 * Event argument classes, each holding one read-only value set by its constructor: a device
 * description string, a WaterMeterModel status, or the settings or calculation configuration
 * structures that RubProtocol decodes from received packets.
 */
namespace Dorsatia.AdjustmentWorks.WaterMeterV2.Communication
{
    public class ConnectEventArgs
    {
        /// <summary>
        /// The string is stored as given; null is not rejected.
        /// </summary>
        public ConnectEventArgs(string s)
        {
            DeviceDescription = s;
        }

        public string DeviceDescription { get; }
    }

    public class SensorStatusReceivedEventArgs
    {
        /// <summary>
        /// Status arrives as a WaterMeterModel object, not as the raw TRfCommandStatus structure
        /// the protocol decodes.
        /// </summary>
        public SensorStatusReceivedEventArgs(WaterMeterModel s)
        {
            Status = s;
        }

        public WaterMeterModel Status { get; }
    }

    /// <summary>
    /// Carries the settings a meter sent.
    /// </summary>
    public class SettingsReceivedEventArgs
    {
        public SettingsReceivedEventArgs(RfCommCommands.TRfCommandSettings s)
        {
            Settings = s;
        }

        public RfCommCommands.TRfCommandSettings Settings { get; }
    }

    /// <summary>
    /// Carries the calculation configuration a meter sent.
    /// </summary>
    public class CalcConfigureReceivedEventArgs
    {
        public CalcConfigureReceivedEventArgs(RfCommCommands.TRfCommandCalcConfigure s)
        {
            CalcConfigure = s;
        }

        public RfCommCommands.TRfCommandCalcConfigure CalcConfigure { get; }
    }
}
