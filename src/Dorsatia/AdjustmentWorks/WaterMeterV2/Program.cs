using Dorsatia.AdjustmentWorks.WaterMeterV2.Forms;
using System;
using System.Windows.Forms;

namespace Dorsatia.AdjustmentWorks.WaterMeterV2 {
    static class Program {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for clipboard and common dialogs.
        /// </summary>
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
