/*
 * Swaps the save-file dialog service's dialog for DXSaveFileDialog and inherits everything else.
 */
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI;
using DevExpress.Mvvm.UI.Native;

namespace DevExpress.Garsator.Dialogs
{
    public class DXSaveFileDialogService : SaveFileDialogService
    {
        protected override IFileDialog CreateFileDialogAdapter()
        {
            return new DXSaveFileDialog();
        }
    }
}
