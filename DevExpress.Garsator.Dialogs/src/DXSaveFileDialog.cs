/*
 * Save-file dialog built on DXFileDialog. It supplies a SaveFileDialogController through
 * CreateDialogController, exposes the create and overwrite prompt flags from that controller, and
 * gives a localized default title. In the system-dialog fallback the settings go to a Windows
 * Forms SaveFileDialog, and only a successful result writes the chosen names back.
 */
using DevExpress.Mvvm.UI.Native;
using DevExpress.Dialogs.Core.Localization;
using System;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI;
using System.Windows.Forms;
using DevExpress.Garsator.Dialogs.Converters;

namespace DevExpress.Garsator.Dialogs
{
    /// <summary>
    /// Save-file dialog. Its two prompt flags live on the save controller.
    /// </summary>
    public sealed class DXSaveFileDialog : DXFileDialog, ISaveFileDialog
    {
        /// <summary>
        /// The cast holds because CreateDialogController always returns a SaveFileDialogController.
        /// </summary>
        SaveFileDialogController SaveDialogController { get { return (SaveFileDialogController)DialogController; } }
        /// <summary>
        /// Neither prompt flag has a field here. Both are stored on the controller alongside the
        /// other settings, so they stay with the same object that base Reset acts on.
        /// </summary>
        public bool CreatePrompt
        {
            get { return SaveDialogController.CreatePrompt; }
            set { SaveDialogController.CreatePrompt = value; }
        }
        public bool OverwritePrompt
        {
            get { return SaveDialogController.OverwritePrompt; }
            set { SaveDialogController.OverwritePrompt = value; }
        }

        internal override FileDialogController CreateDialogController()
        {
            return new SaveFileDialogController();
        }
        /// <summary>
        /// Returns the localized save-dialog title string; the base class decides when the default
        /// is used.
        /// </summary>
        protected override string GetDefaultWindowTitle()
        {
            return DialogsLocalizer.GetString(DialogsStringId.WindowTitle_SaveFileDialog);
        }
        /// <summary>
        /// Fallback path: copies every setting onto a Windows Forms SaveFileDialog, including the
        /// prompt flags, and shows it owned by the given window handle.
        /// </summary>
        protected override bool ShowCommonDialog(IntPtr hwndOwner)
        {
            // Compared with the open fallback, Multiselect and the read-only settings are not
            // passed; only the two prompt flags are added to the shared settings.
            var dialog = new System.Windows.Forms.SaveFileDialog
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
                CreatePrompt = CreatePrompt,
                OverwritePrompt = OverwritePrompt
            };
            bool result = PlatformHelper.ConvertFromDialogResult(dialog.ShowDialog(new Win32WindowWrapper(hwndOwner)));
            // On cancel, FileNames and FileName keep their earlier values, and unlike the open
            // dialog there is no read-only state to copy back.
            if (result)
            {
                FileNames = dialog.FileNames;
                FileName = dialog.FileName;
            }
            return result;
        }
    }
}
