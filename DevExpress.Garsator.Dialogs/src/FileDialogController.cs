/*
 * Extends the base controller with file-dialog options, a FileOk veto and the logic that turns the
 * view's selection into the file-name box text and the final file names. When the shell model is
 * built, the options are copied into the view controller and into a target behavior. Changing the
 * Boolean and string options afterwards does not reach an open dialog; the current filter is read
 * live. Accepting a name goes through the behavior's Accept. Only an Accepted result reaches
 * FileOk and then CloseDialog.
 */
namespace DevExpress.Garsator.Dialogs {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using DevExpress.Dialogs.Core.Base.Helpers;
	using DevExpress.Dialogs.Core.Items;
	using DevExpress.Dialogs.Core.Localization;
	using DevExpress.Dialogs.Core.View.Behaviors;

    internal abstract class FileDialogController : DialogControllerBase {
		CancelEventHandler fileOk;
		public event CancelEventHandler FileOk {
			add { fileOk = (CancelEventHandler)Delegate.Combine(fileOk, value); }
			remove { fileOk = (CancelEventHandler)Delegate.Remove(fileOk, value); }
		}
		/// <summary>
		/// Returns true when a handler cancelled. With no handler it returns false without
		/// refreshing properties, since CloseDialog refreshes them anyway. With handlers, the
		/// refresh comes first so they can inspect FileName and FileNames.
		/// </summary>
		bool RaiseFileOk() {
			if(fileOk == null)
				return false;
			UpdateProperties();
			var args = new CancelEventArgs(false);
			fileOk(this, args);
			return args.Cancel;
		}
		// common properties
		[DefaultValue(false)]
		public bool RestoreDirectory { get; set; }
		[DefaultValue(true)]
		public bool CheckPathExists { get; set; }
		[DefaultValue(false)]
		public virtual bool CheckFileExists { get; set; }
		[DefaultValue(true)]
		public bool AddExtension { get; set; }
		[DefaultValue(true)]
		public bool DereferenceLinks { get; set; }
		[DefaultValue(true)]
		public bool ValidateNames { get; set; }
		[DefaultValue("")]
		public string FileName { get; set; }
		[DefaultValue(null)]
		public string[] FileNames { get; set; }
		[DefaultValue("")]
		public string DefaultExt { get; set; }
		[DefaultValue(false)]
		public bool Multiselect { get; set; }
		[DefaultValue(null)]
		public ItemsFilterInfo[] Filters { get; set; }
		[DefaultValue(1)]
		public int FilterIndex { get; set; }
		[DefaultValue(true)]
		public bool ShowHelp { get; set; }
		/// <summary>
		/// The values restored here match the DefaultValue attributes on each property.
		/// </summary>
		internal override void ResetProperties() {
			base.ResetProperties();
			ValidateNames = true;
			FilterIndex = 1;
			Filters = null;
			FileNames = null;
			DereferenceLinks = true;
			DefaultExt = string.Empty;
			CheckPathExists = true;
			CheckFileExists = false;
			AddExtension = true;
			FileName = string.Empty;
			RestoreDirectory = false;
			Multiselect = false;
			ShowHelp = true;
		}
		protected override void InitializeShellModelProperties() {
			base.InitializeShellModelProperties();
			ShellModel.ViewController.AllowCalculateDataSource = true;
			ShellModel.ViewController.Filters = Filters;
			ShellModel.ViewController.FilterIndex = FilterIndex;
			ShellModel.ViewController.CurrentViewBehavior = CreateTargetBehavior();
		}
		internal virtual IViewTargetBehavior CreateTargetBehavior() {
			// The handle and the filter are read through getters at use time, so a later handle
			// change or filter switch is seen. The check flags are copied once.
			return new FileDialogsViewTargetBehaviorBase {
				MessagesProviderGetter = () => Handle,
				DialogCaption = DialogsLocalizer.GetString(DialogsStringId.DialogCaption),
				CheckPathExists = CheckPathExists,
				CheckFileExists = CheckFileExists,
				AddExtension = AddExtension,
				ValidateNames = ValidateNames,
				DefaultExt = DefaultExt,
				FilterInfoGetter = () => ShellModel.ViewController.Filter,
				DereferenceLinks = DereferenceLinks
			};
		}
		internal void RequestCloseDialog(string fileName) {
			RequestCloseDialog(ShellModel.ViewController.CurrentViewBehavior.Accept(fileName).Result);
		}
		/// <summary>
		/// Any result other than Accepted leaves the dialog open without raising events.
		/// </summary>
		internal void RequestCloseDialog(AcceptResult result) {
			if(result != AcceptResult.Accepted)
				return;
			if(!RaiseFileOk())
				CloseDialog(true);
		}
		internal override void UpdateProperties() {
			// With RestoreDirectory set, ResultDirectory keeps its earlier value instead of taking
			// the folder the user navigated to.
			if(!RestoreDirectory)
				base.UpdateProperties();
			FilterIndex = ShellModel.ViewController.FilterIndex;
			FileNames = ShellModel.ViewController.CurrentViewBehavior.ResultItems.ToArray();
			// FileName is the first result, or null when the behavior produced no items.
			FileName = FileNames.FirstOrDefault();
		}
		protected internal virtual string GetNameBoxHeader() {
			return DialogsLocalizer.GetString(DialogsStringId.FileName);
		}
		protected internal virtual bool ShouldChangeFileNameBoxValue() {
			var selectedItems = GetSelection();
			return selectedItems != null && selectedItems.Any();
		}
		IEnumerable<IShellObject> GetSelection() {
			if(ShellModel.ViewController.SelectedItems == null)
				return null;
			else
				return GetSelectionOverride();
		}
		protected virtual IEnumerable<IShellObject> GetSelectionOverride() {
			// Folders are dropped from the selection unless they are archives.
			return ShellModel.ViewController.SelectedItems.Where(item => !(item is IShellObjectFolder) || DialogsShellHelper.IsArchive(item));
		}
		protected internal virtual string GetFileNameBoxValue() {
			var selectedItems = GetSelection();
			if(selectedItems == null)
				return string.Empty;
			// A single item is shown as is. Several items are each quoted with a leading space and
			// then joined with spaces: a.txt and b.txt give ` "a.txt"  "b.txt"`. An empty
			// selection gives an empty string.
			if(selectedItems.Count() == 1)
				return selectedItems.First().DisplayText;
			return string.Join(" ", selectedItems.Select(x => string.Format(" \"{0}\"", x.DisplayText)));
		}
    }
}
