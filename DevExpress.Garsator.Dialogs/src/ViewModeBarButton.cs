/*
 * Defines a bar button that carries a dialog view mode as a dependency property, defaulting to the
 * enum's default value.
 */
using System.Linq.Expressions;
using System.Windows;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Garsator.Bars;
using ViewMode = DevExpress.Dialogs.Core.View.ViewMode;
namespace DevExpress.Garsator.Dialogs {
		using DevExpress.Dialogs.Core.View;

	class ViewModeBarButton : BarButtonItem {
		public static readonly DependencyProperty ViewModeProperty;
		static ViewModeBarButton() {
			var dependencyPropertyRegistrator = DependencyPropertyRegistrator<ViewModeBarButton>.New();
			dependencyPropertyRegistrator.Register(x => x.ViewMode, out ViewModeProperty, default(ViewMode),
				(o, e) => o.OnViewModeChanged((ViewMode)e.OldValue));
		}
		public ViewMode ViewMode {
			get { return (ViewMode)GetValue(ViewModeProperty); }
			set { SetValue(ViewModeProperty, value); }
		}
		/// <summary>
		/// The registered change callback routes here with the previous mode. The body is empty, so
		/// changing the mode has no side effect within this class.
		/// </summary>
		private void OnViewModeChanged(ViewMode oldValue) {
		}
	}
}
