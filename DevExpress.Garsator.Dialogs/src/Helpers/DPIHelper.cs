/*
 * Returns a fixed 1 by 1 scale factor for DPI scaling.
 */
using System.Drawing;

namespace DevExpress.Garsator.Dialogs.Helpers {
    static class DPIHelper {
        static SizeF defaultScaleFactor = new SizeF(1, 1);

        public static SizeF GetScaleFactor() {
            return defaultScaleFactor;
        }
    }
}
