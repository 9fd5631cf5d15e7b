// Stand-in for the outside bars library (the Bars and Bars.Native namespaces below) as part 004, the
// accordion, calls it: the navigation bar's client contract, bar items, the popup menu and its
// customization actions. The navigation bar host itself is not rebuilt. Called members only.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls.Primitives;
using DevExpress.Garsator.Core;

namespace DevExpress.Garsator.Bars {
	public interface IControllerAction {
		void Execute(DependencyObject context);
	}
	public interface IBarManagerControllerAction : IControllerAction { }
	public interface IBarItem { }
	public class BarItem : DependencyObject, IBarItem { }
	public class PopupMenu : Popup {
		public ObservableCollection<IBarItem> Items { get; } = new ObservableCollection<IBarItem>();
	}
	/// <summary>
	/// What a navigation bar host reads from and writes to its client.
	/// </summary>
	public interface INavigatorClient {
		IEnumerable<INavigationItem> Items { get; }
		IList<IBarManagerControllerAction> MenuActions { get; }
		INavigationItem SelectedItem { get; set; }
		bool AcceptsCompactNavigation { get; }
		int PeekFormShowDelay { get; }
		int PeekFormHideDelay { get; }
		bool Compact { get; set; }
		bool IsAttached { get; set; }
		int MaxVisibleItems { set; }
	}
}
namespace DevExpress.Garsator.Bars.Native {
	public class CustomizationActionsField {
		readonly DependencyObject owner;
		public CustomizationActionsField(DependencyObject owner, bool unused) {
			this.owner = owner;
			Value = new ObservableCollection<IControllerAction>();
		}
		public ObservableCollection<IControllerAction> Value { get; private set; }
		public void Execute(DependencyObject context) {
			foreach(var action in new List<IControllerAction>(Value))
				action.Execute(context);
		}
	}
}
