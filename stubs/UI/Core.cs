// Stand-in for the outside UI framework's core library (namespaces Garsator.Core and Garsator.Core.*):
// logical ownership, right-to-left support, member descriptions, cancelable routed events and the postponed actions manager.
using System;
using System.Windows;

namespace DevExpress.Garsator.Core {
	public interface ILogicalOwner { }
	public interface IRightToLeftSupport { }
	public class CancelRoutedEventArgs : RoutedEventArgs {
		public bool Cancel { get; set; }
	}
	public delegate void CancelRoutedEventHandler(object sender, CancelRoutedEventArgs e);
}
namespace DevExpress.Garsator.Core.Native {
	public class ImmediateActionsManager { }
	[AttributeUsage(AttributeTargets.All)]
	public class DXDescriptionAttribute : Attribute {
		public DXDescriptionAttribute(string description) { Description = description; }
		public string Description { get; private set; }
	}
}
namespace DevExpress.Garsator.Core.HitTest {
	class NamespacePlaceholder { }
}
namespace DevExpress.Garsator.Core.Keyboard {
	class NamespacePlaceholder { }
}
namespace DevExpress.Garsator.Core.Mvvm {
	class NamespacePlaceholder { }
}
namespace DevExpress.Garsator.Core.Serialization {
	class NamespacePlaceholder { }
}
namespace DevExpress.Garsator.Core.Serialization.Registrators {
	class NamespacePlaceholder { }
}
