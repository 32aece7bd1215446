/*
 * Drives the modal settings and calculation-configuration dialogs with a Windows Forms timer,
 * which ticks inside the dialog's own message loop. WhenShown is armed before the blocking static
 * Show call. Once the dialog is visible, its tick reads the number boxes, writes the new values
 * and clicks a button, and Show then returns. Each test runs a dialog twice on copies of the same
 * struct. After OK the copy holds the edited values with the header kept; after Cancel it equals
 * what went in.
 */
using Dorsatia.AdjustmentWorks.WaterMeterV2.Forms;
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Dorsatia.AdjustmentWorks.WaterMeterV2.Communication.RfCommCommands;

namespace WaterMeterV2.Tests
{
    public class DialogTests
    {
        private static readonly TRfCommandHeader header = new TRfCommandHeader { SerialNumber = 77, UnixTimestamp = 1765650000 };

        /// <summary>
        /// Once the dialog is open, reads its number boxes, sets them to the new values and presses
        /// the button. Returns what the boxes showed.
        /// </summary>
        private static decimal[] WhenShown<T>(string button, string[] boxes, decimal[] values) where T : Form
        {
            // Filled later by the tick handler, so the caller may read it only after the dialog
            // has closed.
            var shown = new decimal[boxes.Length];
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault();
                // Ticks before the dialog is on screen do nothing, and the timer keeps polling
                // every 50 ms.
                if (form == null || !form.Visible)
                    return;
                // Disposing the timer first stops further ticks, so the boxes are set and the
                // button pressed only once.
                timer.Dispose();
                for (int i = 0; i < boxes.Length; i++)
                {
                    // Single throws unless exactly one control of that name exists anywhere in the
                    // form's tree.
                    var box = (NumericUpDown)form.Controls.Find(boxes[i], true).Single();
                    shown[i] = box.Value;
                    box.Value = values[i];
                }
                ((Button)form.Controls.Find(button, true).Single()).PerformClick();
            };
            timer.Start();
            return shown;
        }

        [Fact]
        public void SettingsDialogReturnsEditedValuesOnlyOnOk()
        {
            var received = new TRfCommandSettings { Header = header, RegularTransmitPeriodSecs = 600, HeartbeatPeriodSecs10 = 8640 };
            var boxes = new[] { "edRegularTransmitPeriodSecs", "edHeartbeatPeriodSecs10" };

            var settings = received;
            var shown = WhenShown<WaterMeterSettingsForm>("btnOk", boxes, new decimal[] { 900, 30 });
            Assert.Equal(DialogResult.OK, WaterMeterSettingsForm.Show(ref settings));
            // The boxes showed the received values, so the dialog is filled from the struct passed
            // by ref.
            Assert.Equal(new decimal[] { 600, 8640 }, shown);
            Assert.Equal(new TRfCommandSettings { Header = header, RegularTransmitPeriodSecs = 900, HeartbeatPeriodSecs10 = 30 }, settings);

            settings = received;
            WhenShown<WaterMeterSettingsForm>("btnCancel", boxes, new decimal[] { 900, 30 });
            Assert.Equal(DialogResult.Cancel, WaterMeterSettingsForm.Show(ref settings));
            // Cancel leaves the caller's copy untouched even though the boxes were changed.
            Assert.Equal(received, settings);
        }

        [Fact]
        public void CalcConfigureDialogReturnsEditedValuesOnlyOnOk()
        {
            var received = new TRfCommandCalcConfigure { Header = header, CounterRatioX1000 = 1000, CounterOffset = -5, NumberOfCounterDigits = 6 };
            var boxes = new[] { "edCounterRatioX1000", "edCounterOffset", "edNumberOfCounterDigits" };

            var calcConfigure = received;
            // 65535, int.MinValue and 255 are edge values, and setting NumericUpDown.Value outside
            // Minimum..Maximum throws, so each box's range must reach them.
            var shown = WhenShown<WaterMeterCalcConfigureForm>("btnOk", boxes, new decimal[] { 65535, int.MinValue, 255 });
            Assert.Equal(DialogResult.OK, WaterMeterCalcConfigureForm.Show(ref calcConfigure));
            Assert.Equal(new decimal[] { 1000, -5, 6 }, shown);
            Assert.Equal(new TRfCommandCalcConfigure { Header = header, CounterRatioX1000 = 65535, CounterOffset = int.MinValue, NumberOfCounterDigits = 255 }, calcConfigure);

            calcConfigure = received;
            WhenShown<WaterMeterCalcConfigureForm>("btnCancel", boxes, new decimal[] { 65535, int.MinValue, 255 });
            Assert.Equal(DialogResult.Cancel, WaterMeterCalcConfigureForm.Show(ref calcConfigure));
            Assert.Equal(received, calcConfigure);
        }
    }
}
