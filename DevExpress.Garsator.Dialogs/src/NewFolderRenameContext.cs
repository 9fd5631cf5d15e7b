/*
 * Lists the contexts a new-folder rename can happen in: none, folder browser or file browser.
 */
using System.Windows.Forms;
namespace DevExpress.Garsator.Dialogs {
    internal enum NewFolderRenameContext {
        None, FolderBrowser, FileBrowser
    }
}
