/*
 * Defines the templated WPF control for a folder-browser dialog, built from a description text,
 * folder tree, new-folder button and buttons panel taken from the template. A controller set
 * through a dependency property drives it. Applying the template and changing the controller both
 * refresh the button and description and reapply the hidden and archive folder filters, so either
 * can happen first. The control listens to the controller's current-folder changes so the
 * new-folder button is enabled only where the folder allows it. It moves that subscription
 * whenever the controller is replaced.
 */
using System;
using System.Windows.Controls;
using DevExpress.Garsator.Editors;
using TextBlockEdit = DevExpress.Garsator.Editors.TextEdit;
namespace DevExpress.Garsator.Dialogs {
		using DevExpress.Dialogs.Core.Base.Helpers;
		using DevExpress.Mvvm.Native;
		using DevExpress.Mvvm.UI.Native;
		using System.Windows;
		using System.Windows.Controls;
		using DevExpress.Dialogs.Core;

	[TemplatePart(Name = PART_DescriptionBlock, Type = typeof(TextBlockEdit))]
	[TemplatePart(Name = PART_ButtonsPanel, Type = typeof(DialogButtonsPanelBase))]
	[TemplatePart(Name = PART_FoldersViewer, Type = typeof(DialogFoldersViewer))]
	[TemplatePart(Name = PART_NewFolderButton, Type = typeof(Button))]
	internal class FolderBrowserDialogView : Control {

		const string PART_DescriptionBlock = "PART_DescriptionBlock";
		const string PART_FoldersViewer = "PART_FoldersViewer";
		const string PART_NewFolderButton = "PART_NewFolderButton";
		const string PART_ButtonsPanel = "PART_ButtonsPanel";

		public static readonly DependencyProperty DialogControllerProperty;

		static FolderBrowserDialogView() {
			var dependencyPropertyRegistrator = DependencyPropertyRegistrator<FolderBrowserDialogView>.New();
			// The change callback receives the old controller so its event subscription can be
			// removed before the new one is attached.
			dependencyPropertyRegistrator.Register(x => x.DialogController, out DialogControllerProperty, null, 
				(o, e) => o.OnDialogControllerChanged((FolderBrowserDialogController)e.OldValue));
			dependencyPropertyRegistrator.OverrideDefaultStyleKey();
		}

		public FolderBrowserDialogController DialogController {
			get { return (FolderBrowserDialogController)GetValue(DialogControllerProperty); }
			set { SetValue(DialogControllerProperty, value); }
		}

		#region Control Properties
		TextEdit DescriptionBlock { get; set; }
		DialogFoldersViewer FoldersViewer { get; set; }
		Button NewFolder { get; set; }
		DialogButtonsPanelBase ButtonsPanel { get; set; }

		TreeViewModel ShellModel { get { return DialogController.With(x => x.ShellModel); } }
		#endregion
		public override void OnApplyTemplate() {
			// Detaching from the current button before the parts are re-read keeps a reapplied
			// template from leaving the handler on the previous button or attaching it twice.
			UnsubscribeEvents();
			base.OnApplyTemplate();
			DescriptionBlock = GetTemplateChild(PART_DescriptionBlock) as TextEdit;
			FoldersViewer = GetTemplateChild(PART_FoldersViewer) as DialogFoldersViewer;
			NewFolder = GetTemplateChild(PART_NewFolderButton) as Button;
			ButtonsPanel = GetTemplateChild(PART_ButtonsPanel) as DialogButtonsPanelBase;
			UpdateView();
			UpdateComponentsProperties();
			SubscribeEvents();
		}

		void SubscribeEvents() {
			NewFolder.Do(x => x.Click += MakeNewFolder);
		}

		void UnsubscribeEvents() {
			NewFolder.Do(x => x.Click -= MakeNewFolder);
		}

		void UpdateView() {
			// Returns early without a controller; OnDialogControllerChanged calls this again once
			// one arrives.
			if(DialogController == null)
				return;
			NewFolder.Do(x =>
			{
				x.Visibility = DialogController.ShowNewFolderButton ? Visibility.Visible : Visibility.Collapsed;
				// Return falls back to false when there is no shell model.
				x.IsEnabled = ShellModel.Return(m => m.NavigationController.CurrentFolder.CanCreateNewFolder, () => false);
			});
			DescriptionBlock.Do(x =>
			{
				x.Text = DialogController.Description;
				// Visibility follows the text just assigned, so a null or empty description
				// collapses the block.
				x.Visibility = String.IsNullOrEmpty(DescriptionBlock.Text) ? Visibility.Collapsed : Visibility.Visible;
			});
		}

		void UpdateComponentsProperties() {
			FoldersViewer.Do(x => x.Filters = new IFilterInfo[2] { HiddenFoldersFilter.Filter, ArchiveFoldersFilter.Filter });
		}

		/// <summary>
		/// A null new controller, or one without a shell model, only drops the old subscription.
		/// Otherwise the view is refreshed and the new model is subscribed.
		/// </summary>
		private void OnDialogControllerChanged(FolderBrowserDialogController oldValue) {
			oldValue.Do(x => UnsubscribeShellModelEvents(x.ShellModel));
			ShellModel.Do(model =>
			{
				UpdateView();
				UpdateComponentsProperties();
				SubscribeShellModelEvents(model);
			});
		}

		private void SubscribeShellModelEvents(TreeViewModel model) {
			model.Do(x =>
			{
				x.NavigationController.CurrentFolderChanged += OnCurrentFolderChanged;
			});
		}

		private void UnsubscribeShellModelEvents(TreeViewModel model) {
			model.Do(x => 
			{
				x.NavigationController.CurrentFolderChanged -= OnCurrentFolderChanged;
			});
		}

		void OnCurrentFolderChanged(object sender, EventArgs e) {
			// Re-evaluated on every folder change because whether a folder can be created depends
			// on the current folder.
			NewFolder.Do(x => x.IsEnabled = DialogController.ShellModel.NavigationController.CurrentFolder.CanCreateNewFolder);
		}

		/// <summary>
		/// The current folder creates the new folder, and the result is handed to the controller
		/// together with the folder-browser rename context.
		/// </summary>
		void MakeNewFolder(object sender, RoutedEventArgs e) {
			DialogController.Do(x => x.RequestMakeNewFolder(NewFolderRenameContext.FolderBrowser,
				x.ShellModel.NavigationController.CurrentFolder.CreateNewFolder()));
		}

		public void Dispose() {
			// Setting the controller to null fires OnDialogControllerChanged, which unsubscribes
			// from the old shell model before the parts are disposed.
			DialogController = null;
			FoldersViewer.Dispose();
			ButtonsPanel.Dispose();
		}
	}
}
