// Stand-in for the outside UI framework's toolbar and menu library (namespace Garsator.Bars): bar items and their links.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Garsator.Bars {
	public class BarItem : FrameworkContentElement { }
	public class BarButtonItem : BarItem { }
}
