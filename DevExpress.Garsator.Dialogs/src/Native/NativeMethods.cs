using System.Runtime.InteropServices;
using DevExpress.Dialogs.Core.Base.Structures;

namespace DevExpress.Garsator.Dialogs.Native {
    internal static class NativeMethods {
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetCursorPos(out POINT point);
    }
}
// Imported by the dialog windows; the part has no native controls of its own.
namespace DevExpress.Garsator.Dialogs.Native.Controls { }
// Imported by the context menu resources; the shell itself belongs to the dialogs core.
namespace DevExpress.Garsator.Dialogs.Shell { }
