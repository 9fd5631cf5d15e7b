/*
 * Declares event argument types for dialog closing, closed and new-folder requests. Each closing
 * type carries the intended dialog result, fixed at construction. DialogClosingEventArgs also
 * inherits Cancel, so a handler can veto the close. The new-folder arguments pair a rename context
 * with the new folder's info.
 */
namespace DevExpress.Garsator.Dialogs {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using DevExpress.Garsator.Core;
    using DevExpress.Garsator.Dialogs.Native;
    using DevExpress.Garsator.Dialogs.Native.Helpers;
    using DevExpress.Garsator.Dialogs.Converters;
    using DevExpress.Dialogs.Core.ViewModel;
    using DevExpress.Dialogs.Core.Localization;
    using DevExpress.Dialogs.Core.Items;
    using DevExpress.Dialogs.Core.Serialization;
    using DevExpress.Dialogs.Core;
    using DevExpress.Garsator.Dialogs.Native.Controls;
    using DevExpress.Garsator.Core.Native;
    using System.Windows.Threading;
    using DevExpress.Dialogs.Core.Base.Helpers;

    /// <summary>
    /// The internal constructors mean only this assembly can create these arguments.
    /// </summary>
    class DialogClosingEventArgs : System.ComponentModel.CancelEventArgs {
        public bool DialogResult { get; private set; }
        internal DialogClosingEventArgs(bool dialogResult) {
            this.DialogResult = dialogResult;
        }
    }
    class DialogClosedEventArgs : EventArgs {
        public bool DialogResult { get; private set; }
        internal DialogClosedEventArgs(bool dialogResult) {
            this.DialogResult = dialogResult;
        }
    }
    /// <summary>
    /// FolderIndo holds the NewFolderInfo passed in, next to the rename context.
    /// </summary>
    class MakeNewFolderRequestEventArgs : EventArgs {
        public NewFolderRenameContext RenameContext { get; private set; }
        public NewFolderInfo FolderIndo { get; private set; }
        internal MakeNewFolderRequestEventArgs(NewFolderRenameContext renameContext, NewFolderInfo folderInfo) {
            RenameContext = renameContext;
            FolderIndo = folderInfo;
        }
    }
}
