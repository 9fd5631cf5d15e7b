/*
 * Holds the state and events shared by the file and folder dialog controllers, and manages the
 * lifetime of one shell tree model per showing. CreateShellModel builds the model, binds it to the
 * window handle, then picks the starting location; DestroyShellModel disposes the notifier and
 * model and clears the reference. CloseDialog copies the chosen path into ResultDirectory before
 * raising DialogClosing, and raises DialogClosed only when no handler cancelled. Changing Handle
 * while a model exists rebinds that model to the new handle. A help request opens HelpLink unless
 * a handler cancels it.
 */
namespace DevExpress.Garsator.Dialogs {
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Linq;
	using System.Windows;
	using DevExpress.Dialogs.Core;
	using DevExpress.Dialogs.Core.Base.Helpers;
	using DevExpress.Dialogs.Core.Items;
	using DevExpress.Dialogs.Core.Localization;
	using DevExpress.Dialogs.Core.Navigation;
	using DevExpress.Garsator.Dialogs.Helpers;
	using DevExpress.Mvvm.Native;

    internal abstract class DialogControllerBase {
		// events
		HelpRequestEventHandler helpRequest;
		EventHandler handleChanged;
		/// <summary>
		/// Window handle passed to the shell model as its message provider and notifier owner;
		/// changed only through the Handle setter.
		/// </summary>
		IntPtr handle;
		DialogClosingEventHandler dialogClosing;
		DialogClosedEventHandler dialogClosed;
		MakeNewFolderRequestEventHandler makeNewFolderRequested;
		// help
		internal abstract string GetAcceptButtonName();
		public event HelpRequestEventHandler HelpRequest {
			add { helpRequest = (HelpRequestEventHandler)Delegate.Combine(helpRequest, value); }
			remove { helpRequest = (HelpRequestEventHandler)Delegate.Remove(helpRequest, value); }
		}
		public virtual string HelpLink { get { return "https://support.microsoft.com/products/windows/"; } }
		void RaiseHelpRequest() {
			HelpRequestEventArgs args = new HelpRequestEventArgs(HelpLink);
			helpRequest.Do(x => x(this, args));
			// A handler that sets Cancel suppresses the default action of opening the link.
			if(!args.Cancel)
				OnHelpRequested(args);
		}
		/// <summary>
		/// Default help action launches HelpLink, or whatever link the handler left in the args,
		/// through the shell; override to show help another way.
		/// </summary>
		protected virtual void OnHelpRequested(HelpRequestEventArgs args) {
			Process.Start(args.HelpLink);
		}
		internal void RequestHelp() {
			RaiseHelpRequest();
		}
		// handle
		public event EventHandler HandleChanged {
			add { handleChanged = (EventHandler)Delegate.Combine(handleChanged, value); }
			remove { handleChanged = (EventHandler)Delegate.Remove(handleChanged, value); }
		}
		public IntPtr Handle {
			get { return handle; }
			set {
				// Assigning the same handle is a no-op, so the model is rebuilt and HandleChanged
				// fires only on a real change.
				if(handle == value)
					return;
				handle = value;
				OnHandleChanged();
			}
		}
		internal virtual void OnHandleChanged() {
			// ShellModel is null before CreateShellModel and after DestroyShellModel, so the
			// rebinding runs only while a model exists. The old notifier is disposed before the
			// replacement is assigned, so the model keeps a single notifier bound to the current
			// handle.
			ShellModel.Do(x => {
				x.MessagesProvider = Handle;
				x.PlatformNotifier.Dispose();
				x.PlatformNotifier = new WPFShellNotifier(Handle);
			});
			RaiseHandleChanged();
		}
		void RaiseHandleChanged() {
			handleChanged.Do(x => x(this, EventArgs.Empty));
		}
		// dialog
		public event DialogClosingEventHandler DialogClosing {
			add { dialogClosing = (DialogClosingEventHandler)Delegate.Combine(dialogClosing, value); }
			remove { dialogClosing = (DialogClosingEventHandler)Delegate.Remove(dialogClosing, value); }
		}
		/// <summary>
		/// The args are returned so CloseDialog can read whether any handler cancelled the close.
		/// </summary>
		DialogClosingEventArgs RaiseDialogClosing(bool dialogResult) {
			DialogClosingEventArgs args = new DialogClosingEventArgs(dialogResult);
			dialogClosing.Do(x => x(this, args));
			return args;
		}
		public event DialogClosedEventHandler DialogClosed {
			add { dialogClosed = (DialogClosedEventHandler)Delegate.Combine(dialogClosed, value); }
			remove { dialogClosed = (DialogClosedEventHandler)Delegate.Remove(dialogClosed, value); }
		}
		void RaiseDialogClosed(bool dialogResult) {
			dialogClosed.Do(x => x(this, new DialogClosedEventArgs(dialogResult)));
		}
		internal event MakeNewFolderRequestEventHandler MakeNewFolderRequested {
			add { makeNewFolderRequested = (MakeNewFolderRequestEventHandler)Delegate.Combine(makeNewFolderRequested, value); }
			remove { makeNewFolderRequested = (MakeNewFolderRequestEventHandler)Delegate.Remove(makeNewFolderRequested, value); }
		}
		void RaiseMakeNewFolderRequested(NewFolderRenameContext renameContext, NewFolderInfo folderInfo) {
			makeNewFolderRequested.Do(x => x(this, new MakeNewFolderRequestEventArgs(renameContext, folderInfo)));
		}
		internal void RequestMakeNewFolder(NewFolderRenameContext renameContext, NewFolderInfo folderInfo) {
			RaiseMakeNewFolderRequested(renameContext, folderInfo);
		}
		// common properties
		[DefaultValue(Environment.SpecialFolder.Desktop)]
		public Environment.SpecialFolder RootFolder { get; set; }
		[DefaultValue("")]
		public string InitialDirectory { get; set; }
		[DefaultValue("")]
		public string ResultDirectory { get; private set; }
		// initialization
		public DevExpress.Dialogs.Core.TreeViewModel ShellModel { get; private set; }
		/// <summary>
		/// ResetProperties is virtual, so the defaults of the derived controllers are applied here
		/// as well.
		/// </summary>
		public DialogControllerBase() {
			ResetProperties();
		}
		internal virtual void ResetProperties() {
			InitialDirectory = string.Empty;
			ResultDirectory = string.Empty;
		}
		/// <summary>
		/// The order matters: the model must exist before its properties are set, and navigation
		/// comes last because it needs the root folder to be added.
		/// </summary>
		internal void CreateShellModel() {
			ShellModel = new DevExpress.Dialogs.Core.TreeViewModel();
			InitializeShellModelProperties();
			InitializeNavigation();
		}
		protected virtual void InitializeShellModelProperties() {
			ShellModel.MessagesProvider = Handle;
			ShellModel.PlatformNotifier = new WPFShellNotifier(Handle);
		}
		void InitializeNavigation() {
			ShellModel.AddFolder(RootFolder, FolderNotExistBehavior.Skip);
			// InitialDirectory wins over ResultDirectory, which wins over the first root folder.
			// For example, with InitialDirectory "" and ResultDirectory "C:\Temp" from an earlier
			// showing, the dialog opens in C:\Temp.
			if(InitialDirectory != string.Empty)
				ShellModel.NavigationController.SetCurrentPath(InitialDirectory);
			else if(ResultDirectory != string.Empty)
				ShellModel.NavigationController.SetCurrentPath(ResultDirectory);
			else
				ShellModel.NavigationController.CurrentFolder = ShellModel.RootFolders.First();
		}
		// internal
		internal void DestroyShellModel() {
			// After this runs, ShellModel is null, and later handle changes no longer touch a
			// model.
			ShellModel.PlatformNotifier.Dispose();
			ShellModel.Dispose();
			ShellModel = null;
		}
		internal void CloseDialog(bool dialogResult) {
			// Properties are refreshed first, so DialogClosing handlers already see the result.
			// The values stay updated even if the close is cancelled.
			UpdateProperties();
			if(!RaiseDialogClosing(dialogResult).Cancel)
				RaiseDialogClosed(dialogResult);
		}
		internal virtual void UpdateProperties() {
			// Reads the path the navigation controller currently points at; derived controllers
			// extend or bypass this.
			ResultDirectory = ShellModel.NavigationController.QueryCurrentPath();
		}
		internal virtual string GetCancelButtonName() {
			return DialogsLocalizer.GetString(DialogsStringId.CancelButton);
		}
    }
}
