using Dorsatia.AdjustmentWorks.WaterMeterV2.Communication;
using System;
using System.Windows.Forms;

namespace Dorsatia.AdjustmentWorks.WaterMeterV2.Forms {
    public partial class MainForm : Form {
        private readonly UsbStickDevice device = new UsbStickDevice();

        /// <summary>
        /// The archives in the order cbArchive lists them.
        /// </summary>
        private static readonly RubProtocol.Commands[] archiveCommands = {
            RubProtocol.Commands.REQUEST_FOR_HOURLY_ARCHIVE,
            RubProtocol.Commands.REQUEST_FOR_DAILY_ARCHIVE_0,
            RubProtocol.Commands.REQUEST_FOR_DAILY_ARCHIVE_1,
            RubProtocol.Commands.REQUEST_FOR_DAILY_ARCHIVE_2,
            RubProtocol.Commands.REQUEST_FOR_MONTHLY_ARCHIVE,
            RubProtocol.Commands.REQUEST_FOR_YEARLY_ARCHIVE
        };

        /// <summary>
        /// The device raises its events on the stick's thread, so each is handed to the window's
        /// thread.
        /// </summary>
        public MainForm() {
            InitializeComponent();
            cbArchive.SelectedIndex = 0;

            device.OnConnected += (s, e) => BeginInvoke((Action)(() => lblState.Text = "Подключено: " + e.DeviceDescription));
            device.OnDisconnected += (s, e) => BeginInvoke((Action)(() => lblState.Text = "Не подключено"));
            device.OnSensorStatusReceived += (s, e) => BeginInvoke((Action)(() => ShowStatus(e.Status)));
            device.OnSettingsReceived += (s, e) => BeginInvoke((Action)(() => EditSettings(e.Settings)));
            device.OnCalcConfigureReceived += (s, e) => BeginInvoke((Action)(() => EditCalcConfigure(e.CalcConfigure)));
        }

        protected override void OnHandleCreated(EventArgs e) {
            base.OnHandleCreated(e);
            device.RegisterHandle(Handle);
        }

        protected override void WndProc(ref Message m) {
            device.ParseMessages(ref m);
            base.WndProc(ref m);
        }

        private void MainForm_Load(object sender, EventArgs e) {
            device.Connect();
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e) {
            device.Dispose();
            // Keeps where the dialogs were left for the next run.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// One line a meter: a newer status replaces the older one with the same serial number.
        /// </summary>
        private void ShowStatus(WaterMeterModel model) {
            for (int i = 0; i < lbMeters.Items.Count; i++) {
                if (((WaterMeterModel)lbMeters.Items[i]).SerialNumber == model.SerialNumber) {
                    lbMeters.Items[i] = model;
                    return;
                }
            }
            lbMeters.Items.Add(model);
        }

        // The commands go to the meter selected in the list; with none selected nothing is sent.
        private void btnSetDateTime_Click(object sender, EventArgs e) {
            if (lbMeters.SelectedItem is WaterMeterModel meter)
                device.SetDeviceDateTime(meter.SerialNumber, DateTime.Now);
        }

        private void btnEnableAdminMode_Click(object sender, EventArgs e) {
            if (lbMeters.SelectedItem is WaterMeterModel meter)
                device.EnableAdminMode(meter.SerialNumber);
        }

        private void btnRequestArchive_Click(object sender, EventArgs e) {
            if (lbMeters.SelectedItem is WaterMeterModel meter)
                device.RequestArchive(meter.SerialNumber, archiveCommands[cbArchive.SelectedIndex]);
        }

        private void btnReadSettings_Click(object sender, EventArgs e) {
            if (lbMeters.SelectedItem is WaterMeterModel meter)
                device.RequestReadSettings(meter.SerialNumber);
        }

        /// <summary>
        /// OK writes the edited settings back with the header as received; Cancel sends nothing.
        /// </summary>
        private void EditSettings(RfCommCommands.TRfCommandSettings settings) {
            if (WaterMeterSettingsForm.Show(ref settings) == DialogResult.OK)
                device.SendSettings(settings);
        }

        private void btnReadCalcConfigure_Click(object sender, EventArgs e) {
            if (lbMeters.SelectedItem is WaterMeterModel meter)
                device.RequestReadCalcConfigure(meter.SerialNumber);
        }

        private void EditCalcConfigure(RfCommCommands.TRfCommandCalcConfigure calcConfigure) {
            if (WaterMeterCalcConfigureForm.Show(ref calcConfigure) == DialogResult.OK)
                device.SendCalcConfigure(calcConfigure);
        }
    }
}
