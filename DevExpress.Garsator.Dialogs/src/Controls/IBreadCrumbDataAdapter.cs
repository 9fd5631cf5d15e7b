/*
 * Declares how a breadcrumb control reads an arbitrary item hierarchy: display text and image per
 * item, parent and child navigation, and conversion from items to string paths and back. Children
 * can also be listed directly as paths.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using DevExpress.Garsator.Core;
using DevExpress.Garsator.Grid;
namespace DevExpress.Garsator.Dialogs.Controls {
    public interface IBreadCrumbDataAdapter {
        string GetDisplayData(object item);
        ImageSource GetImageSource(object item);
        object GetParent(object child);
        bool HasChildren(object item);
        IEnumerable<object> GetChldren(object parent);
        string GetPath(object item);
        IEnumerable<string> GetChildrenPaths(object item);
        object ParsePath(string path);
    }
}
