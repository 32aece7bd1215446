namespace Dorsatia.AdjustmentWorks.WaterMeterV2.Communication
{
    public partial class UsbStickDevice
    {
        /// <summary>
        /// Called by RubProtocol for each complete packet: logs it and raises the event that
        /// carries it on.
        /// </summary>
        private bool ProcessPacket(byte sync, object packet)
        {
            // Both status forms end in the same event. A short status gives a model whose Version
            // is null.
            switch (packet)
            {
                case RfCommCommands.TRfCommandStatus status:
                    RaiseSensorStatusReceived(new WaterMeterModel(status));
                    break;

                case RfCommCommands.TRfCommandShortStatus shortStatus:
                    RaiseSensorStatusReceived(new WaterMeterModel(shortStatus));
                    break;

                case RfCommCommands.TRfCommandSettings settings:
                    logger.Info("{0}: {1}", this, settings);
                    if (OnSettingsReceived != null)
                        OnSettingsReceived(this, new SettingsReceivedEventArgs(settings));
                    break;

                case RfCommCommands.TRfCommandCalcConfigure calcConfigure:
                    logger.Info("{0}: {1}", this, calcConfigure);
                    if (OnCalcConfigureReceived != null)
                        OnCalcConfigureReceived(this, new CalcConfigureReceivedEventArgs(calcConfigure));
                    break;

                // Other packet types raise no event and are only logged.
                default:
                    logger.Info("{0}: {1}", this, packet);
                    break;
            }
            // Every packet is reported as handled, whatever its type.
            return true;
        }

        private void RaiseSensorStatusReceived(WaterMeterModel model)
        {
            logger.Info("{0}: Статус {1}", this, model);

            if (OnSensorStatusReceived != null)
                OnSensorStatusReceived(this, new SensorStatusReceivedEventArgs(model));
        }
    }
}
