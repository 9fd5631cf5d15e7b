/*
 * Plugs the DX folder browser into the MVVM folder browser dialog service by overriding the
 * factory method that creates the dialog instance.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI;
namespace DevExpress.Garsator.Dialogs
{
    public class DXFolderBrowserDialogService : FolderBrowserDialogService, IFolderBrowserDialogService {
        protected override DevExpress.Mvvm.UI.IFolderBrowserDialog CreateFolderBrowserDialog() {
            return new DXFolderBrowserDialog();
        }
    }
}
