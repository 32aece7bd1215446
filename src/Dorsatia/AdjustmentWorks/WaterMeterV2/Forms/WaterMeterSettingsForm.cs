/*
 * A modal dialog that edits the two transmit periods of a TRfCommandSettings value. It writes them
 * back through a ref parameter when the user confirms with OK. It also restores its window
 * position and size from application settings and records them on close.
 */
using Dorsatia.AdjustmentWorks.WaterMeterV2.Helpers;
using static Dorsatia.AdjustmentWorks.WaterMeterV2.Communication.RfCommCommands;
using System;
using System.Windows.Forms;

namespace Dorsatia.AdjustmentWorks.WaterMeterV2.Forms {
    public partial class WaterMeterSettingsForm : Form {
        private readonly TRfCommandSettings settings;

        /// <summary>
        /// The form receives a copy of the struct. The caller's value changes only on OK; Cancel or
        /// closing returns without touching it.
        /// </summary>
        public static DialogResult Show(ref TRfCommandSettings settings) {
            using (var settingsWaterMeterForm = new WaterMeterSettingsForm(settings)) {
                if (settingsWaterMeterForm.ShowDialog() == DialogResult.OK) {
                    // The designer limits the editors to 3–43200 and 60–14400, so both values fit
                    // a ushort (max 65535) before the cast.
                    settings.HeartbeatPeriodSecs10 = (ushort)settingsWaterMeterForm.edHeartbeatPeriodSecs10.Value;
                    settings.RegularTransmitPeriodSecs = (ushort)settingsWaterMeterForm.edRegularTransmitPeriodSecs.Value;
                }
                return settingsWaterMeterForm.DialogResult;
            }
        }

        public WaterMeterSettingsForm(TRfCommandSettings settings) {
            InitializeComponent();

            this.settings = settings;

            Text = String.Format("{0} #{1}", Text, settings.Header.SerialNumber);
        }

        private void WaterMeterSettingsForm_Load(object sender, EventArgs e) {
            FormsHelper.LoadLocation(Properties.Settings.Default.WaterMeterSettingsFormLocation, this);
            FormsHelper.LoadSize(Properties.Settings.Default.WaterMeterSettingsFormSize, this);

            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its range. For
            // example, a HeartbeatPeriodSecs10 of 0 fails against the minimum of 3.
            edHeartbeatPeriodSecs10.Value = settings.HeartbeatPeriodSecs10;
            edRegularTransmitPeriodSecs.Value = settings.RegularTransmitPeriodSecs;
        }

        private void WaterMeterSettingsForm_FormClosed(object sender, FormClosedEventArgs e) {
            Properties.Settings.Default.WaterMeterSettingsFormLocation = Location;
            Properties.Settings.Default.WaterMeterSettingsFormSize = Size;
        }
    }
}
