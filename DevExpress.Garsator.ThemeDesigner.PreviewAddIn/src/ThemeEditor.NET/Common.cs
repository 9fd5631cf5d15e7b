using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Interop;

namespace DevExpress.Garsator.ThemeDesigner.ThemeEditor.NET.Common {
    public static class ThreadHelper {
        /// <summary>
        /// Runs the action on a new background STA thread, as WPF requires, and returns the
        /// started thread.
        /// </summary>
        public static Thread RunInsideSTA(Action action) {
            var thread = new Thread(() => action()) { IsBackground = true, Name = "PreviewAddIn STA" };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return thread;
        }
    }

    public static class HwndHelper {
        const int WS_POPUP = unchecked((int)0x80000000);
        const int WS_CLIPSIBLINGS = 0x04000000;
        const int WS_CLIPCHILDREN = 0x02000000;

        /// <summary>
        /// A hidden top-level window for the preview; the host reparents it into its own window
        /// by the handle it receives.
        /// </summary>
        public static HwndSource CreateHwnd(string name) {
            return new HwndSource(new HwndSourceParameters(name) {
                WindowStyle = WS_POPUP | WS_CLIPSIBLINGS | WS_CLIPCHILDREN,
                PositionX = 0,
                PositionY = 0
            });
        }
    }

    public static class Win32 {
        [Flags]
        public enum ErrorModes : uint {
            SYSTEM_DEFAULT = 0x0,
            SEM_FAILCRITICALERRORS = 0x0001,
            SEM_NOGPFAULTERRORBOX = 0x0002,
            SEM_NOALIGNMENTFAULTEXCEPT = 0x0004,
            SEM_NOOPENFILEERRORBOX = 0x8000
        }

        [DllImport("kernel32.dll")]
        public static extern ErrorModes SetErrorMode(ErrorModes mode);
    }
}
