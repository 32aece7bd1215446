using System.Drawing;
using System.Windows.Forms;

namespace Dorsatia.AdjustmentWorks.WaterMeterV2.Helpers {
    /// <summary>
    /// Puts a form where it was left; a value never saved is empty and leaves the form as the
    /// designer placed it.
    /// </summary>
    public class FormsHelper {
        public static void LoadLocation(Point location, Form form) {
            if (location.IsEmpty)
                return;

            form.StartPosition = FormStartPosition.Manual;
            form.Location = location;
        }

        public static void LoadSize(Size size, Form form) {
            if (size.IsEmpty)
                return;

            form.Size = size;
        }
    }
}
