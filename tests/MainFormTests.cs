using Dorsatia.AdjustmentWorks.WaterMeterV2;
using Dorsatia.AdjustmentWorks.WaterMeterV2.Communication;
using Dorsatia.AdjustmentWorks.WaterMeterV2.Forms;
using System.Windows.Forms;
using Xunit;

namespace WaterMeterV2.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void ListsMeterAfterItsStatusReport()
        {
            var stick = new StandInStick();
            using (var form = new MainForm())
            {
                form.Show();
                var meters = (ListBox)form.Controls.Find("lbMeters", true)[0];

                stick.Report(UsbStickProtocolType.ID_COMMAND_REPORT, UsbStickDeviceTests.StatusPacket(42));
                StandInStick.WaitFor(() => meters.Items.Count == 1);
                Assert.Equal(42ul, ((WaterMeterModel)meters.Items[0]).SerialNumber);
            }
        }
    }
}
