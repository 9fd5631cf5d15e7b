/*
 * Makes the open-file dialog service create DXOpenFileDialog and adds an OpenFileDialogMode
 * property, defaulting to Files. The mode is copied onto the dialog each time the base initializes
 * it.
 */
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI;
using DevExpress.Mvvm.UI.Native;
using System.Windows;
using System.Windows.Forms;

namespace DevExpress.Garsator.Dialogs
{
    public class DXOpenFileDialogService : OpenFileDialogService
    {
        static DXOpenFileDialogService()
        {
            // Registration happens in the static constructor because the readonly static field is
            // assigned through the out parameter.
            DependencyPropertyRegistrator<DXOpenFileDialogService>.New().Register(x => x.OpenFileDialogMode, out OpenFileDialogModeProperty, OpenFileDialogMode.Files);
        }

        public OpenFileDialogMode OpenFileDialogMode
        {
            get { return (OpenFileDialogMode)GetValue(OpenFileDialogModeProperty); }
            set { SetValue(OpenFileDialogModeProperty, value); }
        }
        public static readonly DependencyProperty OpenFileDialogModeProperty;

        protected override IFileDialog CreateFileDialogAdapter()
        {
            return new DXOpenFileDialog();
        }

        protected override void InitFileDialog()
        {
            base.InitFileDialog();
            // The cast holds only while GetFileDialog returns the adapter built by
            // CreateFileDialogAdapter; any other type throws.
            var fileDialog = (DXOpenFileDialog)GetFileDialog();
            fileDialog.OpenFileDialogMode = OpenFileDialogMode;
        }
    }
}
