/*
 * Defines the base for dialogs that show their own window on Windows Vista or later and fall back
 * to a standard dialog on older systems. RunDialog, which CommonDialog.ShowDialog calls, chooses
 * the path. On older systems, ShowDefaultDialog subscribers may take over and supply the result
 * before the fallback runs.
 */
namespace DevExpress.Garsator.Dialogs {
    using System;
    using System.Windows;
    using DevExpress.Garsator.Core.Native;
    using DevExpress.Dialogs.Core;
    using DevExpress.Dialogs.Core.Converters;
    using DevExpress.Dialogs.Core.Localization;
    using DevExpress.Dialogs.Core.ViewModel;
    using DevExpress.Dialogs.Core.Base.Helpers;
    using PlatformHelper = DevExpress.Garsator.Dialogs.Converters.PlatformHelper;
    using DevExpress.Garsator.Dialogs.Native;
    using DevExpress.Mvvm.UI.Native;
    using DevExpress.Mvvm.Native;
    using DevExpress.Dialogs.Core.Items;
    using System.Windows.Resources;
    using DevExpress.Utils;

    /// <summary>
    /// ShowDefaultDialog handlers set Handled and DialogResult; Dialog is the dialog raising the
    /// event.
    /// </summary>
    public class NotSupportedOsVersionEventArgs : EventArgs {
        internal NotSupportedOsVersionEventArgs(DXCommonDialog dialog) {
            Dialog = dialog;
        }
        public bool Handled { get; set; }
        public DXCommonDialog Dialog { get; private set; }
        public bool DialogResult { get; set; }
    }
    public abstract class DXCommonDialog : Microsoft.Win32.CommonDialog {
        public event EventHandler<NotSupportedOsVersionEventArgs> ShowDefaultDialog;

        protected sealed override bool RunDialog(IntPtr hwndOwner) {
            if (OSHelper.IsWinVistaOrHigher) {
                return RunDXDialog(hwndOwner);
            }
            NotSupportedOsVersionEventArgs e = new NotSupportedOsVersionEventArgs(this);
            ShowDefaultDialog.Do(x => x(this, e));
            // Once a handler sets Handled, its DialogResult is returned and ShowCommonDialog is
            // never called.
            if (e.Handled) {
                return e.DialogResult;
            }
            return ShowCommonDialog(hwndOwner);
        }
        protected abstract bool RunDXDialog(IntPtr hwndOwner);
        protected abstract bool ShowCommonDialog(IntPtr hwndOwner);
    }
}
