/*
 * Open-file dialog built on DXFileDialog. CreateDialogController supplies an
 * OpenFileDialogController, the mode and multiselect settings are forwarded to the controller, and
 * the default title is localized. When the system dialog is used instead, ShowCommonDialog builds
 * a Windows Forms dialog from the current settings. Only on success does it write the chosen names
 * and read-only state back to this object.
 */
using DevExpress.Mvvm.UI.Native;
using DevExpress.Dialogs.Core.Localization;
using System.Windows.Forms;
using DevExpress.Garsator.Dialogs.Converters;
using System;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI;

namespace DevExpress.Garsator.Dialogs
{
    /// <summary>
    /// Open-file dialog. ReadOnlyChecked and ShowReadOnly are kept only on this class and are read
    /// only by the system-dialog fallback.
    /// </summary>
    public sealed class DXOpenFileDialog : DXFileDialog, IOpenFileDialog
    {
        /// <summary>
        /// The cast holds because CreateDialogController always returns an
        /// OpenFileDialogController.
        /// </summary>
        OpenFileDialogController OpenFileDialogController { get { return (OpenFileDialogController)DialogController; } }
        /// <summary>
        /// The mode exists only on the open controller, so it goes through the cast property rather
        /// than the base DialogController.
        /// </summary>
        public OpenFileDialogMode OpenFileDialogMode
        {
            get { return OpenFileDialogController.OpenFileDialogMode; }
            set { OpenFileDialogController.OpenFileDialogMode = value; }
        }

        /// <summary>
        /// Multiselect is read through the base DialogController with no cast, so the setting is
        /// held by the shared controller type, not only by the open one.
        /// </summary>
        public bool Multiselect
        {
            get { return DialogController.Multiselect; }
            set { DialogController.Multiselect = value; }
        }
        public bool ReadOnlyChecked { get; set; }
        public bool ShowReadOnly { get; set; }

        internal override FileDialogController CreateDialogController()
        {
            return new OpenFileDialogController();
        }
        /// <summary>
        /// base.Reset clears what the controller holds. The two read-only flags live on this class,
        /// so they must be cleared here or they would survive a reset.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            ReadOnlyChecked = false;
            ShowReadOnly = false;
        }
        protected override string GetDefaultWindowTitle()
        {
            return DialogsLocalizer.GetString(DialogsStringId.WindowTitle_OpenFileDialog);
        }
        /// <summary>
        /// Fallback path: copies every setting onto a Windows Forms OpenFileDialog and shows it
        /// owned by the given window handle.
        /// </summary>
        protected override bool ShowCommonDialog(IntPtr hwndOwner)
        {
            var dialog = new System.Windows.Forms.OpenFileDialog
            {
                ValidateNames = ValidateNames,
                Title = Title,
                SupportMultiDottedExtensions = SupportMultiDottedExtensions,
                ShowHelp = ShowHelp,
                RestoreDirectory = RestoreDirectory,
                InitialDirectory = InitialDirectory,
                FilterIndex = FilterIndex,
                Filter = Filter,
                AutoUpgradeEnabled = AutoUpgradeEnabled,
                DereferenceLinks = DereferenceLinks,
                DefaultExt = DefaultExt,
                CheckPathExists = CheckPathExists,
                CheckFileExists = CheckFileExists,
                AddExtension = AddExtension,
                FileName = FileName,
                Multiselect = Multiselect,
                ReadOnlyChecked = ReadOnlyChecked,
                ShowReadOnly = ShowReadOnly,
            };
            // Win32WindowWrapper lets the raw handle act as the Windows Forms owner, and
            // ConvertFromDialogResult reduces the DialogResult to a success flag.
            bool result = PlatformHelper.ConvertFromDialogResult(dialog.ShowDialog(new Win32WindowWrapper(hwndOwner)));
            // On cancel, FileNames, FileName and ReadOnlyChecked keep the values they had before
            // the dialog was shown.
            if (result)
            {
                FileNames = dialog.FileNames;
                FileName = dialog.FileName;
                // The user can change the read-only box in the system dialog when ShowReadOnly is
                // true, so its final state is copied back.
                ReadOnlyChecked = dialog.ReadOnlyChecked;
            }
            return result;
        }
    }
}
