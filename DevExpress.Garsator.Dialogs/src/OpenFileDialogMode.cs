/*
 * Selects whether the open dialog picks files or folders.
 */
using System.Windows.Interop;
using DevExpress.Dialogs.Core.Items;
using DevExpress.Dialogs.Core.Notifications;
namespace DevExpress.Garsator.Dialogs {
    public enum OpenFileDialogMode {
        Files,
        Folders
    }
}
