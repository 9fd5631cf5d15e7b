using System.Windows.Input;
using DevExpress.Dialogs.Core.Base.Structures;
using DevExpress.Garsator.Dialogs.Native;

namespace DevExpress.Garsator.Dialogs.Helpers {
    /// <summary>
    /// Turns WPF mouse buttons into the dialog core's buttons and reads the cursor position in
    /// screen pixels.
    /// </summary>
    internal static class KeyboardAndMouseHelper {
        public static DialogMouseButton ConvertToCoreButton(MouseButton button) {
            switch(button) {
                case MouseButton.Left:
                    return DialogMouseButton.Left;
                case MouseButton.Right:
                    return DialogMouseButton.Right;
                case MouseButton.Middle:
                    return DialogMouseButton.Middle;
                default:
                    return DialogMouseButton.None;
            }
        }
        public static POINT GetNativeMousePosition() {
            POINT point;
            NativeMethods.GetCursorPos(out point);
            return point;
        }
    }
}
