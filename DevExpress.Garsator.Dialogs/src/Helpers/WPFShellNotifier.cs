/*
 * Adapts a window's HwndSource to IPlatformNotifier by hooking its message procedure and passing
 * messages to WndProcHandler when one is set. A zero handle leaves no source, so no hook is added
 * and Handle reports zero. Dispose removes the hook.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using DevExpress.Dialogs.Core.Notifications;
using DevExpress.Mvvm.Native;
namespace DevExpress.Garsator.Dialogs.Helpers {
    public sealed class WPFShellNotifier : IPlatformNotifier {
        readonly HwndSource Source;
        public WPFShellNotifier(IntPtr handle) {
            Source = handle.Equals(IntPtr.Zero) ? null : HwndSource.FromHwnd(handle);
            Source.Do(x => x.AddHook(WndProc));
        }
        IntPtr IPlatformNotifier.Handle {
            get { return Source.Return(x => x.Handle, () => IntPtr.Zero); }
        }
        public Func<int, IntPtr, IntPtr, IntPtr, IntPtr?> WndProcHandler { get; set; }
        IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled) {
            if (WndProcHandler != null) {
                // The handler takes msg before hwnd, unlike the hook itself. A null result marks
                // the message unhandled and returns zero, so processing continues.
                IntPtr? result = WndProcHandler(msg, hwnd, wParam, lParam);
                if (result.HasValue) {
                    handled = true;
                    return result.Value;
                }
            }
            handled = false;
            return IntPtr.Zero;
        }
        public void Dispose() {
            Source.Do(x => x.RemoveHook(WndProc));
        }
    }
}
