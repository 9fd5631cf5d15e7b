/*
 * A lookup editor used as a bread crumb's editable path box. Typing sets SourceItem to the item
 * parsed from the text's parent path. Each SourceItem change starts a background load of that
 * item's child paths into ItemsSource and notifies the owning BreadCrumbControl. Clicking the
 * default button instead fills ItemsSource with the typed paths and locks it, so background loads
 * cannot replace that list. The lock lasts until the popup content is destroyed, and then the
 * postponed refresh runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Mvvm.Native;
using DevExpress.Garsator.Editors.Popups;
using DevExpress.Garsator.Dialogs.Helpers;
using DevExpress.Garsator.Grid.LookUp;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DevExpress.Garsator.Dialogs.Controls {
	public class BreadCrumbPathBox : LookUpEdit {
		object sourceItem;
		public object SourceItem {
			get { return sourceItem; }
			set {
				// Setting the same item again triggers neither a reload nor a notification.
				if(object.Equals(sourceItem, value))
					return;
				object oldItem = sourceItem;
				sourceItem = value;
				OnSourceItemChanged(oldItem);
			}
		}
		Task<IEnumerable<string>> SetSourceTask { get; set; }
		DialogLocker FiltrationLocker { get; set; }
		DialogLocker UpdateItemsSourceLocker { get; set; }
		DialogPostponedAction<object> DefaultButtonPostponedAction { get; set; }
		public BreadCrumbPathBox() {
			FiltrationLocker = new DialogLocker();
			UpdateItemsSourceLocker = new DialogLocker();
			DefaultButtonPostponedAction = new DialogPostponedAction<object>(_ => UpdateSourceOnClosePopup());
		}
		protected override void OnEditBoxTextChanged(object sender, TextChangedEventArgs e) {
			// The locker is held while UpdateEditorText writes the selected item, so browsing with
			// arrow keys neither re-parses the path nor restarts loading.
			if(FiltrationLocker.IsLocked)
				return;
			base.OnEditBoxTextChanged(sender, e);
			var dataAdapter = GetBreadCrumbDataAdapter();
			// Empty text, or no bread crumb adapter, leaves SourceItem as it was.
			if(String.IsNullOrEmpty(EditBox.Text) || dataAdapter == null)
				return;
			SourceItem = dataAdapter.GetParentByPath(EditBox.Text);
		}
		void OnSourceItemChanged(object oldItem) {
			UpdateSourceAsync();
			NotifySourceItemChanged(oldItem);
		}
		protected override void OnDefaultButtonClick(object sender, RoutedEventArgs e) {
			// The typed paths are assigned before locking so that this assignment goes through.
			// Loads that finish afterward are dropped until the popup closes.
			UpdateItemsSourceCore(GetTypedPaths());
			UpdateItemsSourceLocker.Lock();
			DefaultButtonPostponedAction.Postpone(null);
			base.OnDefaultButtonClick(sender, e);
		}
		protected override void DestroyPopupContent(EditorPopupBase popup) {
			base.DestroyPopupContent(popup);
			UpdateItemsSourceLocker.UnLock();
			// Runs the refresh postponed at the button click once the lock is released, reloading
			// SourceItem's children.
			DefaultButtonPostponedAction.DoIfPostponed();
			MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
		}
		protected override void OnPreviewKeyUp(KeyEventArgs e) {
			if(e.Key == Key.Return)
				MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
			if(IsPopupOpen) {
				// While the popup is open, Up and Down copy the highlighted item into the text and
				// put the caret at the end.
				if(e.Key == Key.Up || e.Key == Key.Down) {
					UpdateEditorText();
				}
			}
			base.OnPreviewKeyUp(e);
		}
		void UpdateEditorText() {
			var selectedItem = VisualClient.GetSelectedItem();
			if(selectedItem == null)
				return;
			FiltrationLocker.DoLockedAction(() => {
				EditBox.EditValue = selectedItem.ToString();
				EditBox.CaretIndex = EditBox.Text.Length;
			});
		}
		void UpdateSourceOnClosePopup() {
			UpdateSourceAsync();
		}
		void UpdateSourceAsync() {
			// Clears the list first, so the previous item's children are not shown while loading.
			ClearItemsSource();
			var dataAdapter = GetBreadCrumbDataAdapter();
			// The adapter is fetched on the calling thread, while SourceItem is read when the task
			// runs. A null result becomes an empty array.
			SetSourceTask = Task.Factory.StartNew(() => {
				if(dataAdapter == null || SourceItem == null)
					return EmptyArray<string>.Instance;
				return dataAdapter.GetChildrenPaths(SourceItem) ?? EmptyArray<string>.Instance;
			}, TaskCreationOptions.PreferFairness);
			// The result is applied on the dispatcher thread at Send priority.
			SetSourceTask.ContinueWith(task => {
				ExecuteActionSynchronously(() => UpdateItemsSourceCore(task.Result));
			});
		}
		void ClearItemsSource() {
			UpdateItemsSourceCore(null);
		}
		void UpdateItemsSourceCore(IEnumerable<object> source) {
			// While the locker is held, every assignment, including clears, is skipped.
			UpdateItemsSourceLocker.DoIfNotLocked(() => ItemsSource = source);
		}
		void ExecuteActionSynchronously(Action action) {
			Dispatcher.Invoke(action, DispatcherPriority.Send);
		}
		IEnumerable<string> GetTypedPaths() {
			return BreadCrumbControl.GetBreadCrumb(this)
				.With(x => x.TypedPaths);
		}
		IBreadCrumbDataAdapter GetBreadCrumbDataAdapter() {
			return BreadCrumbControl.GetBreadCrumb(this)
				.With(x => x.DataAdapter);
		}
		void NotifySourceItemChanged(object oldSourceItem) {
			BreadCrumbControl.GetBreadCrumb(this)
				.Do(x => x.OnPathBoxSourceItemChanged(oldSourceItem, SourceItem));
		}
	}
}
