using Dorsatia.AdjustmentWorks.WaterMeterV2.Communication;
using System;
using System.Windows.Forms;

namespace Dorsatia.AdjustmentWorks.WaterMeterV2.Forms {
    public partial class MainForm : Form {
        private readonly UsbStickDevice device = new UsbStickDevice();

        /// <summary>
        /// The device raises its events on the stick's thread, so each is handed to the window's
        /// thread.
        /// </summary>
        public MainForm() {
            InitializeComponent();

            device.OnConnected += (s, e) => BeginInvoke((Action)(() => lblState.Text = "Подключено: " + e.DeviceDescription));
            device.OnDisconnected += (s, e) => BeginInvoke((Action)(() => lblState.Text = "Не подключено"));
            device.OnSensorStatusReceived += (s, e) => BeginInvoke((Action)(() => ShowStatus(e.Status)));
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
    }
}
