/*
 * Defines the templated WPF control that hosts a file dialog. It exposes the controller as a
 * dependency property and takes the toolbar, folder tree, six item viewers (one per layout) and
 * bottom bar from its template. When the template is applied, it installs the hidden-folder and
 * special-folder filters on both the controller's view controller and the folder tree, so both
 * share one array. Dispose clears the controller and then disposes each part, so it relies on the
 * template having been applied first.
 */
using System;
using System.Windows.Controls;
namespace DevExpress.Garsator.Dialogs {
		using DevExpress.Dialogs.Core.Base.Helpers;
		using DevExpress.Dialogs.Core.Entities;
		using DevExpress.Dialogs.Core.View;
		using DevExpress.Mvvm.Native;
		using DevExpress.Mvvm.UI.Native;
		using System.Windows;
		using System.Windows.Controls;
		using DevExpress.Dialogs.Core;

	/// <summary>
	/// The TemplatePart attributes declare the named parts a replacement style must supply. The
	/// names match the constants below, which OnApplyTemplate passes to GetTemplateChild.
	/// </summary>
	[TemplatePart(Name = PART_BottomBar, Type = typeof(DialogBottomBarControl))]
	[TemplatePart(Name = PART_ToolBar, Type = typeof(DialogToolbarControl))]
	[TemplatePart(Name = PART_FoldersViewer, Type = typeof(DialogFoldersViewer))]
	[TemplatePart(Name = PART_DetailsItemsViewer, Type = typeof(DialogItemsViewer))]
	[TemplatePart(Name = PART_TilesItemsViewer, Type = typeof(DialogItemsViewer))]
	[TemplatePart(Name = PART_ListItemsViewer, Type = typeof(DialogItemsViewer))]
	[TemplatePart(Name = PART_ContentItemsViewer, Type = typeof(DialogItemsViewer))]
	[TemplatePart(Name = PART_SmallIconItemsViewer, Type = typeof(DialogItemsViewer))]
	[TemplatePart(Name = PART_IconItemsViewer, Type = typeof(DialogItemsViewer))]
	internal class FileDialogView : Control {


		const string PART_ToolBar = "PART_ToolBar";
		const string PART_FoldersViewer = "PART_FoldersViewer";
		const string PART_DetailsItemsViewer = "PART_DetailsItemsViewer";
		const string PART_TilesItemsViewer = "PART_TilesItemsViewer";
		const string PART_ListItemsViewer = "PART_ListItemsViewer";
		const string PART_ContentItemsViewer = "PART_ContentItemsViewer";
		const string PART_SmallIconItemsViewer = "PART_SmallIconItemsViewer";
		const string PART_IconItemsViewer = "PART_IconItemsViewer";
		const string PART_BottomBar = "PART_BottomBar";

		public static readonly DependencyProperty DialogControllerProperty;

		/// <summary>
		/// Registers DialogController with a null default and no change callback. It also overrides
		/// the default style key, so the control picks up the style keyed to its own type.
		/// </summary>
		static FileDialogView() {
			var dependencyPropertyRegistrator = DependencyPropertyRegistrator<FileDialogView>.New();
			dependencyPropertyRegistrator.Register(x => x.DialogController, out DialogControllerProperty, null);
			dependencyPropertyRegistrator.OverrideDefaultStyleKey();
		}

		public FileDialogController DialogController {
			get { return (FileDialogController)GetValue(DialogControllerProperty); }
			set { SetValue(DialogControllerProperty, value); }
		}

		#region Control Properties
		DialogToolbarControl Toolbar { get; set; }
		DialogFoldersViewer FoldersViewer { get; set; }
		DialogItemsViewer DetailsItemsViewer { get; set; }
		DialogItemsViewer TilesItemsViewer { get; set; }
		DialogItemsViewer ListItemsViewer { get; set; }
		DialogItemsViewer ContentItemsViewer { get; set; }
		DialogItemsViewer SmallIconItemsViewer { get; set; }
		DialogItemsViewer IconItemsViewer { get; set; }
		DialogBottomBarControl BottomBar { get; set; }

		/// <summary>
		/// Yields null instead of throwing when no controller is set.
		/// </summary>
		TreeViewModel ShellModel { get { return DialogController.With(x => x.ShellModel); } }
		#endregion
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			// Each lookup uses as, so a part that is absent or of another type leaves its property
			// null.
			Toolbar = GetTemplateChild(PART_ToolBar) as DialogToolbarControl;
			FoldersViewer = GetTemplateChild(PART_FoldersViewer) as DialogFoldersViewer;
			DetailsItemsViewer = GetTemplateChild(PART_DetailsItemsViewer) as DialogItemsViewer;
			TilesItemsViewer = GetTemplateChild(PART_TilesItemsViewer) as DialogItemsViewer;
			ListItemsViewer = GetTemplateChild(PART_ListItemsViewer) as DialogItemsViewer;
			ContentItemsViewer = GetTemplateChild(PART_ContentItemsViewer) as DialogItemsViewer;
			SmallIconItemsViewer = GetTemplateChild(PART_SmallIconItemsViewer) as DialogItemsViewer;
			IconItemsViewer = GetTemplateChild(PART_IconItemsViewer) as DialogItemsViewer;
			BottomBar = GetTemplateChild(PART_BottomBar) as DialogBottomBarControl;
			UpdateDefaltFilters();
		}

		/// <summary>
		/// The same two-element array instance goes to the controller's predefined filters and to
		/// the folder tree. The With call runs the assignment only when a controller is set, and
		/// its return value is not used.
		/// </summary>
		void UpdateDefaltFilters() {
			IFilterInfo[] filters = new IFilterInfo[2] { HiddenFoldersFilter.Filter, SpecialFoldersFilter.Filter };
			DialogController.With(x =>
				{
					x.ShellModel.ViewController.PredefinedFilters = filters;
					return filters;
				});
			FoldersViewer.Filters = filters;
		}

		public void Dispose() {
			// Clearing the controller comes before the parts are disposed, so bindings to it are
			// released first.
			DialogController = null;
			Toolbar.Dispose();
			FoldersViewer.Dispose();
			DetailsItemsViewer.Dispose();
			TilesItemsViewer.Dispose();
			ListItemsViewer.Dispose();
			ContentItemsViewer.Dispose();
			SmallIconItemsViewer.Dispose();
			IconItemsViewer.Dispose();
			BottomBar.Dispose();
		}
	}
}
