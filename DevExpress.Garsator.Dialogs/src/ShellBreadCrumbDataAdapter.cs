/*
 * Lets the breadcrumb control work on shell folders by casting each item it passes to
 * IShellObjectFolder and answering its questions about children, text, icon, parent and path. The
 * root folder given to the constructor is used only to supply the messages provider when a typed
 * path is parsed.
 */
namespace DevExpress.Garsator.Dialogs {
    using DevExpress.Dialogs.Core.Base;
    using DevExpress.Dialogs.Core.Base.Helpers;
    using DevExpress.Dialogs.Core.Items;
    using DevExpress.Garsator.Dialogs.Controls;
    using DevExpress.Garsator.Dialogs.Converters;
    using DevExpress.Garsator.Dialogs.Helpers;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media;

    public class ShellBreadCrumbDataAdapter : IBreadCrumbDataAdapter {
        readonly IShellObjectFolder RootFolder;

        public ShellBreadCrumbDataAdapter(IShellObjectFolder rootFolder) {
            this.RootFolder = rootFolder;
        }
        public bool HasChildren(object item) {
            return ((IShellObjectFolder)item).HasSubFolders;
        }
        public IEnumerable<object> GetChldren(object parent) {
            // Returns the live collection link without disposing it, unlike GetChildrenPaths.
            return ((IShellObjectFolder)parent).SubFoldersInfo.GetCollectionLink();
        }

        public string GetDisplayData(object item) {
            return ((IShellObjectFolder)item).DisplayText;
        }

        public ImageSource GetImageSource(object item) {
            var folder = (IShellObjectFolder)item;
            // The icon is requested at 16 pixels with the current DPI scale factor.
            return PlatformHelper.GetImageCore(folder, () => folder.GetImageEntry(16, DPIHelper.GetScaleFactor()));
        }

        public object GetParent(object child) {
            var folder = (IShellObjectFolder)child;
            // The desktop has no parent, which ends the breadcrumb chain.
            if (DialogsShellHelper.IsDesktopFolder(folder.AbsolutePidl)) return null;
            return folder.GetParentFolder();
        }

        public string GetPath(object item) {
            var folder = (IShellObjectFolder)item;
            if (DialogsShellHelper.IsDesktopFolder(folder.AbsolutePidl)) return folder.DisplayText;
            // Folders whose FullPath is null or empty fall back to their display text.
            if (!string.IsNullOrEmpty(folder.FullPath)) return folder.FullPath;
            return folder.DisplayText;
        }

        public object ParsePath(string path) {
            return DialogsShellHelper.ConvertPathToShellFolder(path, RootFolder.MessagesProvider);
        }

        public IEnumerable<string> GetChildrenPaths(object parent) {
            var dataSource = ((IShellObjectFolder)parent).SubFoldersInfo.GetCollectionLink();
            // ToArray materializes the paths before the link is disposed. A lazy Select would
            // otherwise be enumerated after disposal.
            string[] result = dataSource.Select(x => x.FullPath).ToArray();
            dataSource.Dispose();
            return result;
        }
    }
}
