using static Dorsatia.AdjustmentWorks.WaterMeterV2.Communication.RfCommCommands;
using System;
using System.Windows.Forms;

namespace Dorsatia.AdjustmentWorks.WaterMeterV2.Forms {
    public partial class WaterMeterCalcConfigureForm : Form {
        private readonly TRfCommandCalcConfigure calcConfigure;

        /// <summary>
        /// The dialog edits a copy of the struct, and the caller's value changes only on OK. Each
        /// designer range is that of its field's type, so the casts cannot overflow.
        /// </summary>
        public static DialogResult Show(ref TRfCommandCalcConfigure calcConfigure) {
            using (var calcConfigureForm = new WaterMeterCalcConfigureForm(calcConfigure)) {
                if (calcConfigureForm.ShowDialog() == DialogResult.OK) {
                    calcConfigure.CounterRatioX1000 = (ushort)calcConfigureForm.edCounterRatioX1000.Value;
                    calcConfigure.CounterOffset = (int)calcConfigureForm.edCounterOffset.Value;
                    calcConfigure.NumberOfCounterDigits = (byte)calcConfigureForm.edNumberOfCounterDigits.Value;
                }
                return calcConfigureForm.DialogResult;
            }
        }

        public WaterMeterCalcConfigureForm(TRfCommandCalcConfigure calcConfigure) {
            InitializeComponent();

            this.calcConfigure = calcConfigure;

            Text = String.Format("{0} #{1}", Text, calcConfigure.Header.SerialNumber);
        }

        private void WaterMeterCalcConfigureForm_Load(object sender, EventArgs e) {
            edCounterRatioX1000.Value = calcConfigure.CounterRatioX1000;
            edCounterOffset.Value = calcConfigure.CounterOffset;
            edNumberOfCounterDigits.Value = calcConfigure.NumberOfCounterDigits;
        }
    }
}
