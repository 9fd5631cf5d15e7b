/*
 * Specializes the file dialog to open either files or folders, chosen by OpenFileDialogMode. Every
 * mode-dependent choice (items type, behavior, name box header, selection filter) goes through
 * OpenFileDialogModeMatch. It overrides the base defaults so that CheckFileExists and Multiselect
 * start as true. The Safe properties return the results with sensitive path information removed.
 */
namespace DevExpress.Garsator.Dialogs {
	using DevExpress.Dialogs.Core.Base.Helpers;
	using DevExpress.Dialogs.Core.Items;
	using DevExpress.Dialogs.Core.Localization;
	using DevExpress.Dialogs.Core.View;
	using DevExpress.Dialogs.Core.View.Behaviors;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;

    internal sealed class OpenFileDialogController : FileDialogController {
		[DefaultValue(OpenFileDialogMode.Files)]
		public OpenFileDialogMode OpenFileDialogMode { get; set; }
		[DefaultValue(true)]
		public override bool CheckFileExists { get; set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string SafeFileName { get { return ItemsHelper.RemoveSensitivePathInformation(FileName); } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string[] SafeFileNames { get { return FileNames.Select(x => ItemsHelper.RemoveSensitivePathInformation(x)).ToArray(); } }
		internal override void ResetProperties() {
			base.ResetProperties();
			CheckFileExists = true;
			Multiselect = true;
			OpenFileDialogMode = OpenFileDialogMode.Files;
		}
		protected override void InitializeShellModelProperties() {
			base.InitializeShellModelProperties();
			// Files mode lists ordinary items, while Folders mode lists folders only.
			ShellModel.ViewController.ItemsType = OpenFileDialogModeMatch(
				() => DataSourceItemsType.Items,
				() => DataSourceItemsType.Folders);
		}
		internal override IViewTargetBehavior CreateTargetBehavior() {
			return OpenFileDialogModeMatch(CreateFilesBehavior, CreateFoldersBehavior);
		}
		T OpenFileDialogModeMatch<T>(Func<T> getFilesOpenMode, Func<T> getFoldersOpenMode) {
			// Both arguments are delegates, so only the branch for the current mode is evaluated.
			// An undefined mode value throws, failing model creation or the selection query.
			switch(OpenFileDialogMode) {
				case OpenFileDialogMode.Files:
					return getFilesOpenMode();
				case OpenFileDialogMode.Folders:
					return getFoldersOpenMode();
				default:
					throw new Exception("OpenMode");
			}
		}
		IViewTargetBehavior CreateFilesBehavior() {
			return new OpenFileDialogViewTargetBehavior {
				MessagesProviderGetter = () => Handle,
				DialogCaption = DialogsLocalizer.GetString(DialogsStringId.DialogCaption),
				DereferenceLinks = DereferenceLinks,
				CheckPathExists = CheckPathExists,
				CheckFileExists = CheckFileExists,
				AddExtension = AddExtension,
				ValidateNames = ValidateNames,
				DefaultExt = DefaultExt,
				FilterInfoGetter = () => ShellModel.ViewController.Filter,
				Multiselect = Multiselect
			};
		}
		IViewTargetBehavior CreateFoldersBehavior() {
			// The folder behavior receives only the handle, the caption and DereferenceLinks. The
			// file checks, extension settings, filter and multiselect do not apply to it.
			return new FolderBrowserBehavior {
				ByOkButtonAccept = false,
				MessagesProviderGetter = () => Handle,
				DialogCaption = DialogsLocalizer.GetString(DialogsStringId.DialogCaption),
				DereferenceLinks = DereferenceLinks
			};
		}
		internal override string GetAcceptButtonName() {
			return DialogsLocalizer.GetString(DialogsStringId.OpenButton);
		}
		protected internal override string GetNameBoxHeader() {
			if(OpenFileDialogMode == OpenFileDialogMode.Files)
				return DialogsLocalizer.GetString(DialogsStringId.FileName);
			return DialogsLocalizer.GetString(DialogsStringId.FolderBrowser_FolderName);
		}
		protected override IEnumerable<IShellObject> GetSelectionOverride() {
			// In Folders mode the selection is limited to folder objects, the reverse of the base
			// filter. GetSelection has already ruled out a null SelectedItems.
			return OpenFileDialogModeMatch<IEnumerable<IShellObject>>(() => base.GetSelectionOverride(), () => ShellModel.ViewController.SelectedItems.OfType<IShellObjectFolder>());
		}
    }
}
