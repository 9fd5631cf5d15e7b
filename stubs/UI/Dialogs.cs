// Stand-in for the outside dialogs core (namespaces Dialogs.Core and Dialogs.Core.*): the shell items, the tree
// view model with its navigation and items view controllers, the accept behaviors of the file and folder dialogs,
// filters, localization, the context menu manager and the shell helpers. The Windows shell is a host that is not
// rebuilt: items are plain file system folders and files, item ids are small numbers given per path, icons are
// blank, and the context menu lists only the commands that the dialogs add.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using DevExpress.Dialogs.Core.Base.Helpers;
using DevExpress.Dialogs.Core.Base.Structures;
using DevExpress.Dialogs.Core.Collections;
using DevExpress.Dialogs.Core.ContextMenu;
using DevExpress.Dialogs.Core.Items;
using DevExpress.Dialogs.Core.Navigation;
using DevExpress.Dialogs.Core.Notifications;
using DevExpress.Dialogs.Core.View;
using DevExpress.Dialogs.Core.View.Behaviors;

namespace DevExpress.Dialogs.Core {
	public class DelegateFilterInfo : IFilterInfo {
		readonly Func<IShellObject, bool> match;
		public DelegateFilterInfo(Func<IShellObject, bool> match) { this.match = match; }
		public bool Match(IShellObject item) { return match(item); }
	}
	public static class HiddenFoldersFilter {
		public static readonly IFilterInfo Filter = new DelegateFilterInfo(x => !ShellFolder.HasAttribute(x, FileAttributes.Hidden));
	}
	public static class SpecialFoldersFilter {
		public static readonly IFilterInfo Filter = new DelegateFilterInfo(x => !ShellFolder.HasAttribute(x, FileAttributes.System));
	}
	public static class ArchiveFoldersFilter {
		public static readonly IFilterInfo Filter = new DelegateFilterInfo(x => !DialogsShellHelper.IsArchive(x));
	}
	public enum FolderNotExistBehavior { Skip, Create }
	/// <summary>The model of one dialog session: root folders, navigation and the items view.</summary>
	public class TreeViewModel : IDisposable {
		public TreeViewModel() {
			RootFolders = new List<IShellObjectFolder>();
			NavigationController = new NavigationController();
			ViewController = new ItemsViewController(NavigationController);
		}
		public IntPtr MessagesProvider { get; set; }
		public IPlatformNotifier PlatformNotifier { get; set; }
		public IList<IShellObjectFolder> RootFolders { get; private set; }
		public NavigationController NavigationController { get; private set; }
		public ItemsViewController ViewController { get; private set; }
		public event EventHandler RefreshImages;
		/// <summary>
		/// Only file system folders can be roots here: a virtual special folder such as MyComputer
		/// has no path, as GetFolderPath gives an empty string, so with Skip it is left out,
		/// whereas the shell gives such folders item ids of their own.
		/// </summary>
		public void AddFolder(Environment.SpecialFolder folder, FolderNotExistBehavior behavior) {
			string path = Environment.GetFolderPath(folder);
			if(!Directory.Exists(path)) {
				if(behavior == FolderNotExistBehavior.Skip) return;
				Directory.CreateDirectory(path);
			}
			RootFolders.Add(new ShellFolder(path) { MessagesProvider = MessagesProvider });
		}
		public void Dispose() {
			ViewController.Dispose();
			foreach(var folder in RootFolders) folder.Dispose();
			if(RefreshImages != null) RefreshImages(this, EventArgs.Empty);
		}
	}
	/// <summary>While started, the process current directory follows the dialog's folder; Stop can put it back.</summary>
	public class EnvironmentCurrentDirectoryController {
		readonly bool restoreDirectory;
		readonly TreeViewModel model;
		string savedDirectory;
		public EnvironmentCurrentDirectoryController(bool restoreDirectory, TreeViewModel model) {
			this.restoreDirectory = restoreDirectory;
			this.model = model;
		}
		public void Start() {
			savedDirectory = Directory.GetCurrentDirectory();
			model.NavigationController.CurrentFolderChanged += OnCurrentFolderChanged;
		}
		public void Stop(bool restore) {
			model.NavigationController.CurrentFolderChanged -= OnCurrentFolderChanged;
			if(restore || restoreDirectory) Directory.SetCurrentDirectory(savedDirectory);
		}
		void OnCurrentFolderChanged(object sender, EventArgs e) {
			var folder = model.NavigationController.CurrentFolder;
			if(folder != null && Directory.Exists(folder.FullPath)) Directory.SetCurrentDirectory(folder.FullPath);
		}
	}
	/// <summary>The items of the current folder, filtered and selected, and the dialog's accept behavior.</summary>
	public class ItemsViewController : IDisposable {
		readonly NavigationController navigation;
		ViewMode mode = ViewMode.FilesAndDirectoriesDetails;
		int iconSize = 16;
		int filterIndex;
		IEnumerable<IShellObject> selectedItems;
		IViewTargetBehavior currentViewBehavior;
		IFilterInfo[] predefinedFilters;
		IShellObjectFolder watchedFolder;
		volatile int latestCalculation;
		public ItemsViewController(NavigationController navigation) {
			this.navigation = navigation;
			navigation.CurrentFolderChanged += (s, e) => { WatchCurrentFolder(); CalculateItems(); };
			navigation.SearchTextChanged += (s, e) => CalculateItems();
		}
		public NavigationController NavigationController { get { return navigation; } }
		public bool AllowCalculateDataSource { get; set; }
		public DataSourceItemsType ItemsType { get; set; }
		public ItemsFilterInfo[] Filters { get; set; }
		public IFilterInfo[] PredefinedFilters {
			get { return predefinedFilters; }
			set { predefinedFilters = value; CalculateItems(); }
		}
		public int FilterIndex {
			get { return filterIndex; }
			set { if(filterIndex == value) return; filterIndex = value; CalculateItems(); }
		}
		public ItemsFilterInfo Filter { get { return Filters != null && filterIndex >= 0 && filterIndex < Filters.Length ? Filters[filterIndex] : null; } }
		public ISupportDisposeItemsCollection<IShellObject> Items { get; private set; }
		public IShellObject FocusedItem { get; set; }
		public BehaviorContext Context { get; private set; }
		public IEnumerable<IShellObject> SelectedItems {
			get { return selectedItems; }
			set { selectedItems = value; if(SelectionChanged != null) SelectionChanged(this, EventArgs.Empty); }
		}
		public IViewTargetBehavior CurrentViewBehavior {
			get { return currentViewBehavior; }
			set { currentViewBehavior = value; if(value != null) value.ViewController = this; }
		}
		public ViewMode Mode {
			get { return mode; }
			set { if(mode == value) return; mode = value; iconSize = ViewHelper.GetIconSize(value); if(ViewModeChanged != null) ViewModeChanged(this, EventArgs.Empty); }
		}
		public int IconSize {
			get { return iconSize; }
			set { if(iconSize == value) return; iconSize = value; if(IconSizeChanged != null) IconSizeChanged(this, EventArgs.Empty); }
		}
		public event EventHandler SelectionChanged;
		public event EventHandler ViewModeChanged;
		public event EventHandler IconSizeChanged;
		public event EventHandler ItemsAsyncCalculationBegin;
		public event EventHandler ItemsAsyncCalculationEnd;
		public event EventHandler DataSourceUpdated;
		public event EventHandler DataSourceItemChanged;
		public event EventHandler ItemImageChanged;
		public event EventHandler<AcceptEventArgs> Accepted;
		public void SetContext(BehaviorContext context) { Context = context; }
		/// <summary>A folder made in the current folder is read at once, and DataSourceUpdated then tells the viewer.</summary>
		void WatchCurrentFolder() {
			if(watchedFolder != null) watchedFolder.Updated -= OnCurrentFolderUpdated;
			watchedFolder = navigation.CurrentFolder;
			if(watchedFolder != null) watchedFolder.Updated += OnCurrentFolderUpdated;
		}
		void OnCurrentFolderUpdated(object sender, EventArgs e) { CalculateItems(true); }
		/// <summary>Reads the current folder's items in the background: folders first, then the files that pass the filter.
		/// Only the latest calculation's items are kept; an older one that ends later is dropped.</summary>
		void CalculateItems(bool updated = false) {
			var folder = navigation.CurrentFolder;
			if(!AllowCalculateDataSource || folder == null) return;
			int calculation = ++latestCalculation;
			if(ItemsAsyncCalculationBegin != null) ItemsAsyncCalculationBegin(this, EventArgs.Empty);
			string search = navigation.SearchText;
			ItemsFilterInfo filter = Filter;
			var predefined = PredefinedFilters;
			bool foldersOnly = ItemsType == DataSourceItemsType.Folders;
			Task.Factory.StartNew(() => {
				var items = new List<IShellObject>();
				items.AddRange(ShellFolder.ReadSubFolders(folder.FullPath));
				if(!foldersOnly)
					items.AddRange(ShellFolder.ReadFiles(folder.FullPath).Where(x => filter == null || filter.Match(x)));
				return items.Where(x => (predefined == null || predefined.All(f => f.Match(x)))
					&& (string.IsNullOrEmpty(search) || x.DisplayText.IndexOf(search, StringComparison.CurrentCultureIgnoreCase) >= 0)).ToList();
			}).ContinueWith(task => {
				if(calculation != latestCalculation) return false;
				var oldItems = Items;
				Items = new ItemsCollection<IShellObject>(task.Result);
				if(oldItems != null) oldItems.Dispose();
				if(ItemsAsyncCalculationEnd != null) ItemsAsyncCalculationEnd(this, EventArgs.Empty);
				return true;
			}).ContinueWith(task => {
				if(updated && task.Result && DataSourceUpdated != null) DataSourceUpdated(this, EventArgs.Empty);
			}, updated ? TaskScheduler.FromCurrentSynchronizationContext() : TaskScheduler.Default);
		}
		public void MouseUp(DialogMouseButton button, IContextMenuProvider contextMenuProvider) {
			if(button != DialogMouseButton.Right) return;
			var items = SelectedItems != null && SelectedItems.Any() ? SelectedItems.ToArray() : new IShellObject[] { navigation.CurrentFolder };
			object context = FocusedItem != null ? ContextMenuManagerContexts.ItemsMenuContext : ContextMenuManagerContexts.ViewContext;
			ContextMenuManager.Default.ShowContextMenu(items, context, navigation.QueryCurrentPath(), contextMenuProvider);
		}
		/// <summary>A double click opens a folder, or accepts a file through the current behavior.</summary>
		public void MouseDoubleClick(DialogMouseButton button, IContextMenuProvider contextMenuProvider) {
			if(button != DialogMouseButton.Left || FocusedItem == null) return;
			var folder = FocusedItem as IShellObjectFolder;
			if(folder != null && !DialogsShellHelper.IsArchive(folder) && !(CurrentViewBehavior is FolderBrowserBehavior && ((FolderBrowserBehavior)CurrentViewBehavior).ByOkButtonAccept)) {
				navigation.CurrentFolder = folder;
				return;
			}
			AcceptFocusedItem();
		}
		internal void AcceptFocusedItem() {
			if(CurrentViewBehavior == null || FocusedItem == null) return;
			AcceptInfo info = CurrentViewBehavior.Accept(FocusedItem.FullPath);
			if(Accepted != null) Accepted(this, new AcceptEventArgs(info));
		}
		public void Dispose() {
			if(Items != null) Items.Dispose();
		}
	}
}
namespace DevExpress.Dialogs.Core.Base {
	public static class NativeMethods {
		/// <summary>Frees a GDI object, such as the bitmap handle made for an icon.</summary>
		[System.Runtime.InteropServices.DllImport("gdi32.dll")]
		public static extern bool DeleteObject(IntPtr handle);
		public static class Shell {
			/// <summary>
			/// Compares the two numbers; the shell's ILIsEqual compares two item id lists by the
			/// object they name, because two separately allocated lists for one folder differ in
			/// address. Here equal numbers still mean one path, as GetPidl keeps one number per
			/// path.
			/// </summary>
			public static bool ILIsEqual(IntPtr pidl1, IntPtr pidl2) { return pidl1 == pidl2; }
		}
	}
}
namespace DevExpress.Dialogs.Core.Base.Structures {
	public struct SIZE {
		public int cx;
		public int cy;
	}
	public struct POINT {
		public int X;
		public int Y;
		public POINT(int x, int y) { X = x; Y = y; }
	}
	public enum DialogMouseButton { None, Left, Right, Middle }
}
namespace DevExpress.Dialogs.Core.Base.Helpers {
	public interface IFilterInfo {
		bool Match(IShellObject item);
	}
	public static class OSHelper {
		public static bool IsWinVistaOrHigher {
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6; }
		}
	}
	public static class ItemsHelper {
		/// <summary>Parses "Description|*.a;*.b|..." into filters, as the system dialogs read their Filter.</summary>
		public static ItemsFilterInfo[] ParseFilterString(string filter, bool supportMultiDottedExtensions, bool appendExtensionsToDescriptions) {
			if(string.IsNullOrEmpty(filter)) return new ItemsFilterInfo[0];
			string[] parts = filter.Split('|');
			if(parts.Length % 2 != 0) throw new ArgumentException("The filter string must hold pairs of a description and patterns.", "filter");
			var result = new List<ItemsFilterInfo>();
			for(int i = 0; i < parts.Length; i += 2) {
				string[] patterns = parts[i + 1].Split(';').Select(x => x.Trim()).Where(x => x.Length > 0).ToArray();
				string description = parts[i];
				if(appendExtensionsToDescriptions && description.IndexOf(parts[i + 1], StringComparison.OrdinalIgnoreCase) < 0)
					description = string.Format("{0} ({1})", description, parts[i + 1]);
				result.Add(new ItemsFilterInfo(description, patterns, supportMultiDottedExtensions));
			}
			return result.ToArray();
		}
		public static int ConvertToSelectedFilterIndex(int filtersCount, int filterIndex) {
			if(filtersCount <= 0) return 0;
			return Math.Max(0, Math.Min(filtersCount - 1, filterIndex - 1));
		}
		public static int ConvertFromSelectedFilterIndex(int selectedFilterIndex) { return selectedFilterIndex + 1; }
		public static string RemoveSensitivePathInformation(string path) { return string.IsNullOrEmpty(path) ? path : Path.GetFileName(path); }
	}
	public static class DialogsShellHelper {
		public static bool IsArchive(IShellObject item) {
			// Judged by the extension alone, and because items are read with
			// Directory.GetDirectories and GetFiles, a .zip file is listed as a plain ShellItem
			// and never as a folder; the Windows shell lists a zip archive as a folder item as
			// well as a file.
			return item != null && string.Equals(Path.GetExtension(item.FullPath), ".zip", StringComparison.OrdinalIgnoreCase);
		}
		public static bool IsAcceptedFolder(IShellObjectFolder folder) { return folder != null && Directory.Exists(folder.FullPath); }
		/// <summary>
		/// Here the desktop is the user's Desktop directory, compared by its number; in the shell
		/// the Desktop is the root of the whole namespace, whose id is the empty item id list.
		/// </summary>
		public static bool IsDesktopFolder(IntPtr pidl) { return pidl == ShellFolder.GetPidl(Environment.GetFolderPath(Environment.SpecialFolder.Desktop)); }
		public static IShellObjectFolder ConvertPathToShellFolder(string path, IntPtr messagesProvider) {
			if(string.IsNullOrEmpty(path)) return null;
			string fullPath = Environment.ExpandEnvironmentVariables(path);
			return Directory.Exists(fullPath) ? new ShellFolder(Path.GetFullPath(fullPath)) { MessagesProvider = messagesProvider } : null;
		}
	}
	public static class NavigationHelper {
		/// <summary>The ids of the folder at path and of each parent up to and including the root.</summary>
		public static List<IntPtr> GetFullAbsolutePidlPaths(string path, IntPtr rootPidl) {
			var result = new List<IntPtr>();
			for(var directory = string.IsNullOrEmpty(path) ? null : new DirectoryInfo(path); directory != null; directory = directory.Parent) {
				IntPtr pidl = ShellFolder.GetPidl(directory.FullName);
				result.Add(pidl);
				if(pidl == rootPidl) return result;
			}
			return new List<IntPtr>();
		}
		/// <summary>
		/// Does nothing: the ids here are numbers from GetPidl's table, not memory, whereas the
		/// shell's item id lists are allocations that their owner has to free.
		/// </summary>
		public static void FreePidls(List<IntPtr> pidls, int startIndex) { }
	}
	public static class MessageBoxHelper {
		public static void ShowWrongPathMessageBox(IntPtr messagesProvider, string path) {
			MessageBox.Show(string.Format("Cannot find '{0}'. Check the spelling and try again.", path), Localization.DialogsLocalizer.GetString(Localization.DialogsStringId.DialogCaption), MessageBoxButton.OK, MessageBoxImage.Error);
		}
	}
	public class FileOperationHelper {
		public static readonly FileOperationHelper Instance = new FileOperationHelper();
		public void RenameItem(IShellObject item, string newName) {
			string target = Path.Combine(Path.GetDirectoryName(item.FullPath), newName);
			if(item is IShellObjectFolder) Directory.Move(item.FullPath, target);
			else File.Move(item.FullPath, target);
		}
		/// <summary>Copies or moves dropped files and folders into a folder.</summary>
		public void DropItems(IEnumerable<string> paths, IShellObjectFolder target, DragDropEffects effect) {
			foreach(string path in paths) {
				string destination = Path.Combine(target.FullPath, Path.GetFileName(path));
				bool isDirectory = Directory.Exists(path);
				if(effect == DragDropEffects.Move) {
					if(isDirectory) Directory.Move(path, destination); else File.Move(path, destination);
				} else if(effect == DragDropEffects.Copy && !isDirectory) {
					File.Copy(path, destination);
				}
			}
		}
	}
}
namespace DevExpress.Dialogs.Core.Localization {
	using DevExpress.Utils.Localization;
	public enum DialogsStringId {
		WindowTitle_OpenFileDialog, WindowTitle_SaveFileDialog, WindowTitle_FolderBrowserDialog,
		OpenButton, SaveButton, CancelButton, FolderBrowser_OK, FolderBrowser_FolderName, FileName, DialogCaption,
		Name, DateModified, Type, Size, ContextMenuExpand, ContextMenuCollapse, Select, Rename, FileTypes, Search, NewFolder, Help
	}
	/// <summary>The English strings of the dialogs.</summary>
	public class DialogsLocalizer : XtraLocalizer<DialogsStringId> {
		static readonly Dictionary<DialogsStringId, string> strings = new Dictionary<DialogsStringId, string> {
			{ DialogsStringId.WindowTitle_OpenFileDialog, "Open" }, { DialogsStringId.WindowTitle_SaveFileDialog, "Save As" },
			{ DialogsStringId.WindowTitle_FolderBrowserDialog, "Browse For Folder" }, { DialogsStringId.OpenButton, "Open" },
			{ DialogsStringId.SaveButton, "Save" }, { DialogsStringId.CancelButton, "Cancel" }, { DialogsStringId.FolderBrowser_OK, "OK" },
			{ DialogsStringId.FolderBrowser_FolderName, "Folder:" }, { DialogsStringId.FileName, "File name:" },
			{ DialogsStringId.DialogCaption, "Dialog" }, { DialogsStringId.Name, "Name" }, { DialogsStringId.DateModified, "Date modified" },
			{ DialogsStringId.Type, "Type" }, { DialogsStringId.Size, "Size" }, { DialogsStringId.ContextMenuExpand, "Expand" },
			{ DialogsStringId.ContextMenuCollapse, "Collapse" }, { DialogsStringId.Select, "Select" }, { DialogsStringId.Rename, "Rename" },
			{ DialogsStringId.FileTypes, "Files of type:" }, { DialogsStringId.Search, "Search" }, { DialogsStringId.NewFolder, "New folder" },
			{ DialogsStringId.Help, "Help" }
		};
		public static readonly DialogsLocalizer Active = new DialogsLocalizer();
		public static string GetString(DialogsStringId id) { return Active.GetLocalizedString(id); }
		public override string GetLocalizedString(DialogsStringId id) {
			string result;
			return strings.TryGetValue(id, out result) ? result : id.ToString();
		}
	}
}
namespace DevExpress.Dialogs.Core.Items {
	public class NewFolderInfo {
		public NewFolderInfo(string name) { Name = name; }
		public string Name { get; private set; }
	}
	/// <summary>An icon of an item; the shell's icons are not part of the stand-in, so it is blank.</summary>
	public class ImageEntry : IDisposable {
		public ImageEntry(Bitmap bitmap) { Bitmap = bitmap; }
		public Bitmap Bitmap { get; private set; }
		public void Dispose() { Bitmap.Dispose(); }
	}
	public interface IShellObject : IDisposable {
		string DisplayText { get; }
		string FullText { get; }
		string FullPath { get; }
		bool CanRename { get; }
		IntPtr AbsolutePidl { get; }
		IntPtr MessagesProvider { get; }
		DateTime DateModified { get; }
		string TypeName { get; }
		long? Size { get; }
		ImageEntry GetImageEntry(int size, SizeF scaleFactor);
		ImageEntry GetImageEntry(ViewMode mode, SizeF scaleFactor);
	}
	public interface IShellObjectFolder : IShellObject {
		bool HasSubFolders { get; }
		bool CanCreateNewFolder { get; }
		ISubItemsInfo<IShellObjectFolder> SubFoldersInfo { get; }
		event EventHandler Updated;
		NewFolderInfo CreateNewFolder();
		IShellObjectFolder GetParentFolder();
	}
	/// <summary>One filter of a file dialog: a description and its patterns, such as *.txt.</summary>
	public class ItemsFilterInfo : IFilterInfo {
		public ItemsFilterInfo(string description, string[] patterns, bool supportMultiDottedExtensions) {
			Description = description;
			Patterns = patterns;
			SupportMultiDottedExtensions = supportMultiDottedExtensions;
		}
		public string Description { get; private set; }
		public string[] Patterns { get; private set; }
		public bool SupportMultiDottedExtensions { get; private set; }
		/// <summary>The extension a name gets when it is typed without one.</summary>
		public string DefaultExtension {
			get {
				string pattern = Patterns.FirstOrDefault(x => x.StartsWith("*.") && x.IndexOfAny(new[] { '*', '?' }, 2) < 0);
				return pattern != null ? pattern.Substring(2) : null;
			}
		}
		public bool Match(IShellObject item) {
			if(item is IShellObjectFolder) return true;
			string name = item.DisplayText;
			return Patterns.Any(pattern => MatchPattern(name, pattern));
		}
		bool MatchPattern(string name, string pattern) {
			if(pattern == "*.*" || pattern == "*") return true;
			if(pattern.StartsWith("*.") && pattern.IndexOfAny(new[] { '*', '?' }, 2) < 0) {
				string extension = pattern.Substring(1);
				if(SupportMultiDottedExtensions) return name.EndsWith(extension, StringComparison.OrdinalIgnoreCase);
				return string.Equals(Path.GetExtension(name), extension, StringComparison.OrdinalIgnoreCase);
			}
			string regex = "^" + System.Text.RegularExpressions.Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$";
			return System.Text.RegularExpressions.Regex.IsMatch(name, regex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
		}
		public override string ToString() { return Description; }
	}
	/// <summary>A file of the file system.</summary>
	public class ShellItem : IShellObject {
		public ShellItem(string fullPath) { FullPath = fullPath; }
		public string FullPath { get; private set; }
		/// <summary>
		/// Always the whole file name with its extension, and ItemsFilterInfo.Match reads it; the
		/// shell's display name leaves out known extensions when Explorer is set to hide them.
		/// </summary>
		public virtual string DisplayText { get { string name = Path.GetFileName(FullPath); return string.IsNullOrEmpty(name) ? FullPath : name; } }
		public string FullText { get { return DisplayText; } }
		/// <summary>
		/// Any path with a file name part counts as renamable here, so only a drive root does not;
		/// the shell instead reports for each item whether it can be renamed.
		/// </summary>
		public bool CanRename { get { return !string.IsNullOrEmpty(Path.GetFileName(FullPath)); } }
		public IntPtr AbsolutePidl { get { return ShellFolder.GetPidl(FullPath); } }
		public IntPtr MessagesProvider { get; set; }
		public DateTime DateModified { get { return File.GetLastWriteTime(FullPath); } }
		/// <summary>
		/// A file such as report.txt gives TXT File; the shell gives the registered name of the
		/// file's type and uses this form only for an extension that has no registered type.
		/// </summary>
		public virtual string TypeName { get { return Path.GetExtension(FullPath).TrimStart('.').ToUpperInvariant() + " File"; } }
		public virtual long? Size { get { return File.Exists(FullPath) ? new FileInfo(FullPath).Length : (long?)null; } }
		public ImageEntry GetImageEntry(int size, SizeF scaleFactor) {
			return new ImageEntry(new Bitmap(Math.Max(1, (int)(size * scaleFactor.Width)), Math.Max(1, (int)(size * scaleFactor.Height))));
		}
		public ImageEntry GetImageEntry(ViewMode mode, SizeF scaleFactor) { return GetImageEntry(ViewHelper.GetIconSize(mode), scaleFactor); }
		public virtual void Dispose() { }
		/// <summary>Two items of the same path are the same item.</summary>
		public override bool Equals(object obj) {
			var item = obj as ShellItem;
			return item != null && string.Equals(item.FullPath, FullPath, StringComparison.OrdinalIgnoreCase);
		}
		public override int GetHashCode() { return StringComparer.OrdinalIgnoreCase.GetHashCode(FullPath); }
	}
	/// <summary>A folder of the file system; its subfolders are read in the background.</summary>
	public class ShellFolder : ShellItem, IShellObjectFolder {
		static readonly Dictionary<string, IntPtr> pidls = new Dictionary<string, IntPtr>(StringComparer.OrdinalIgnoreCase);
		SubFoldersInfo subFoldersInfo;
		public ShellFolder(string fullPath) : base(fullPath) { }
		/// <summary>The id of a path: the same number for the same path for the whole process.</summary>
		/// <summary>Raised with the parent's path and the new folder's path when a folder is made, so every loaded
		/// list of that parent's subfolders gets it, as the shell's change notifications tell them.</summary>
		internal static event Action<string, string> FolderCreated;
		public static IntPtr GetPidl(string path) {
			// The full path without a trailing separator is the key, so C:\a and C:\a\ share one
			// number; the first new path gets 1, the next 2, and the table is never emptied.
			// Unlike a shell item id list, the number is no address and cannot be passed to shell
			// functions.
			string key = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
			lock(pidls) {
				IntPtr pidl;
				if(!pidls.TryGetValue(key, out pidl)) pidls[key] = pidl = new IntPtr(pidls.Count + 1);
				return pidl;
			}
		}
		public static bool HasAttribute(IShellObject item, FileAttributes attribute) {
			try {
				return (File.GetAttributes(item.FullPath) & attribute) == attribute && Path.GetPathRoot(item.FullPath) != item.FullPath;
			} catch(IOException) {
				return false;
			} catch(UnauthorizedAccessException) {
				return false;
			}
		}
		public static IEnumerable<IShellObjectFolder> ReadSubFolders(string path) {
			try {
				return Directory.GetDirectories(path).Select(x => (IShellObjectFolder)new ShellFolder(x)).ToList();
			} catch(UnauthorizedAccessException) {
				return new IShellObjectFolder[0];
			}
		}
		public static IEnumerable<IShellObject> ReadFiles(string path) {
			try {
				return Directory.GetFiles(path).Select(x => (IShellObject)new ShellItem(x)).ToList();
			} catch(UnauthorizedAccessException) {
				return new IShellObject[0];
			}
		}
		public override string TypeName { get { return "File folder"; } }
		public override long? Size { get { return null; } }
		/// <summary>
		/// Lists the whole directory on each read, and a folder that cannot be read gives false;
		/// the shell answers from the item's has-subfolders attribute without listing the folder.
		/// </summary>
		public bool HasSubFolders { get { return ReadSubFolders(FullPath).Any(); } }
		public bool CanCreateNewFolder { get { return Directory.Exists(FullPath); } }
		public ISubItemsInfo<IShellObjectFolder> SubFoldersInfo { get { return subFoldersInfo ?? (subFoldersInfo = new SubFoldersInfo(this)); } }
		public event EventHandler Updated;
		/// <summary>Makes "New folder", "New folder (2)", ... and, once the call has returned, adds it to the loaded
		/// subfolders on the dispatcher, as the shell's change notification comes after it.</summary>
		public NewFolderInfo CreateNewFolder() {
			string name = Localization.DialogsLocalizer.GetString(Localization.DialogsStringId.NewFolder);
			string candidate = name;
			for(int i = 2; Directory.Exists(Path.Combine(FullPath, candidate)); i++) candidate = string.Format("{0} ({1})", name, i);
			Directory.CreateDirectory(Path.Combine(FullPath, candidate));
			System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => {
				if(FolderCreated != null) FolderCreated(FullPath, Path.Combine(FullPath, candidate));
				if(Updated != null) Updated(this, EventArgs.Empty);
			}));
			return new NewFolderInfo(candidate);
		}
		/// <summary>
		/// A drive root has no parent here; in the shell's namespace drives are children of This
		/// PC, which in turn sits under the Desktop.
		/// </summary>
		public IShellObjectFolder GetParentFolder() {
			var parent = Directory.GetParent(FullPath);
			return parent != null ? new ShellFolder(parent.FullName) { MessagesProvider = MessagesProvider } : null;
		}
		public override void Dispose() {
			if(subFoldersInfo != null) subFoldersInfo.DisposeSubItems();
		}
	}
	class SubFoldersInfo : ISubItemsInfo<IShellObjectFolder> {
		readonly ShellFolder folder;
		readonly List<IShellObjectFolder> items = new List<IShellObjectFolder>();
		CollectionLinkCalculationInfo calculationInfo;
		public SubFoldersInfo(ShellFolder folder) { this.folder = folder; ShellFolder.FolderCreated += OnFolderCreated; }
		public event NotifyCollectionChangedEventHandler CollectionChanged;
		public event EventHandler<IShellObjectFolder> SubItemUpdated;
		public CollectionLinkCalculationInfo GetCollectionLinkCalculationInfo() {
			if(calculationInfo == null) {
				ShellFolder.FolderCreated -= OnFolderCreated;
				ShellFolder.FolderCreated += OnFolderCreated;
				calculationInfo = new CollectionLinkCalculationInfo(Task.Factory.StartNew(() => {
					var subFolders = ShellFolder.ReadSubFolders(folder.FullPath).ToList();
					lock(items) items.AddRange(subFolders);
				}));
			}
			return calculationInfo;
		}
		public ISupportDisposeItemsCollection<IShellObjectFolder> GetCollectionLink() {
			GetCollectionLinkCalculationInfo().CalculationTask.Wait();
			lock(items) return new ItemsCollection<IShellObjectFolder>(items.ToList());
		}
		void OnFolderCreated(string parentPath, string path) {
			if(string.Equals(parentPath, folder.FullPath, StringComparison.OrdinalIgnoreCase)) Add(new ShellFolder(path));
		}
		void Add(IShellObjectFolder item) {
			if(calculationInfo != null) lock(items) items.Add(item);
			if(CollectionChanged != null) CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item));
			if(SubItemUpdated != null) SubItemUpdated(this, item);
		}
		public void DisposeSubItems() {
			ShellFolder.FolderCreated -= OnFolderCreated;
			lock(items) {
				items.ForEach(x => x.Dispose());
				items.Clear();
			}
			calculationInfo = null;
		}
	}
}
namespace DevExpress.Dialogs.Core.Collections {
	public interface ISupportDisposeItemsCollection<T> : IEnumerable<T>, IDisposable { }
	public class CollectionLinkCalculationInfo {
		public CollectionLinkCalculationInfo(Task calculationTask) { CalculationTask = calculationTask; }
		public Task CalculationTask { get; private set; }
	}
	public interface ISubItemsInfo<T> : INotifyCollectionChanged {
		event EventHandler<T> SubItemUpdated;
		CollectionLinkCalculationInfo GetCollectionLinkCalculationInfo();
		ISupportDisposeItemsCollection<T> GetCollectionLink();
		void DisposeSubItems();
	}
	/// <summary>A list of items that disposes them with itself.</summary>
	public class ItemsCollection<T> : List<T>, ISupportDisposeItemsCollection<T> {
		public ItemsCollection(IEnumerable<T> items) : base(items) { }
		public void Dispose() {
			foreach(var item in this.OfType<IDisposable>()) item.Dispose();
		}
	}
}
namespace DevExpress.Dialogs.Core.Navigation {
	public class SearchTextChangeEventArgs : EventArgs {
		public SearchTextChangeEventArgs(string searchText) { SearchText = searchText; }
		public string SearchText { get; private set; }
	}
	/// <summary>The dialog's current folder, its search text and the paths typed in it.</summary>
	public class NavigationController {
		IShellObjectFolder currentFolder;
		public NavigationController() { TypedPaths = new List<string>(); }
		public IList<string> TypedPaths { get; private set; }
		public string SearchText { get; private set; }
		public IShellObjectFolder CurrentFolder {
			get { return currentFolder; }
			set {
				if(currentFolder == value || (currentFolder != null && value != null && currentFolder.AbsolutePidl == value.AbsolutePidl)) return;
				currentFolder = value;
				Search(null);
				if(CurrentFolderChanged != null) CurrentFolderChanged(this, EventArgs.Empty);
			}
		}
		public event EventHandler CurrentFolderChanged;
		public event EventHandler<SearchTextChangeEventArgs> SearchTextChanged;
		public void SetCurrentPath(string path) {
			var folder = DialogsShellHelper.ConvertPathToShellFolder(path, IntPtr.Zero);
			if(folder == null) return;
			if(!TypedPaths.Contains(folder.FullPath)) TypedPaths.Add(folder.FullPath);
			CurrentFolder = folder;
		}
		public string QueryCurrentPath() { return CurrentFolder != null ? CurrentFolder.FullPath : string.Empty; }
		public void Search(string text) {
			if(SearchText == text) return;
			SearchText = text;
			if(SearchTextChanged != null) SearchTextChanged(this, new SearchTextChangeEventArgs(text));
		}
	}
}
namespace DevExpress.Dialogs.Core.Notifications {
	public interface IPlatformNotifier : IDisposable {
		IntPtr Handle { get; }
	}
}
namespace DevExpress.Dialogs.Core.View {
	public enum ViewMode { Undefined, IconsHuge, IconsLarge, IconsMedium, IconsSmall, List, FilesAndDirectoriesDetails, Tiles, Content }
	public enum DataSourceItemsType { Items, Folders }
	public static class ViewHelper {
		public static ViewMode GetIcon_IconModeBySize(int size) {
			if(size >= 256) return ViewMode.IconsHuge;
			if(size >= 96) return ViewMode.IconsLarge;
			if(size >= 48) return ViewMode.IconsMedium;
			return ViewMode.IconsSmall;
		}
		public static int GetIconSize(ViewMode mode) {
			switch(mode) {
				case ViewMode.IconsHuge: return 256;
				case ViewMode.IconsLarge: return 96;
				case ViewMode.IconsMedium: case ViewMode.Tiles: return 48;
				case ViewMode.Content: return 32;
				default: return 16;
			}
		}
	}
}
namespace DevExpress.Dialogs.Core.View.Behaviors {
	public enum BehaviorContext { ItemsViewerContext, OperationsPanelContext }
	public enum AcceptResult { Accepted, Rejected, Navigated }
	public class AcceptInfo {
		public AcceptInfo(AcceptResult result) { Result = result; }
		public AcceptResult Result { get; private set; }
	}
	public class AcceptEventArgs : EventArgs {
		public AcceptEventArgs(AcceptInfo acceptInfo) { AcceptInfo = acceptInfo; }
		public AcceptInfo AcceptInfo { get; private set; }
	}
	public interface IContextMenuBehavior {
		bool ProcessCommand(ContextMenuCommandEventArgs args, bool isDefault);
	}
	public interface IViewTargetBehavior {
		ItemsViewController ViewController { get; set; }
		IEnumerable<string> ResultItems { get; }
		IContextMenuBehavior ContextMenuBehavior { get; }
		AcceptInfo Accept(string text);
	}
	/// <summary>The Select command of the items menu accepts the focused item, as a double click on it does.</summary>
	class SelectCommandBehavior : IContextMenuBehavior {
		readonly IViewTargetBehavior owner;
		public SelectCommandBehavior(IViewTargetBehavior owner) { this.owner = owner; }
		public bool ProcessCommand(ContextMenuCommandEventArgs args, bool isDefault) {
			if(!ContextMenuCommandNames.IsCommandsEquals(args.CommandName, ContextMenuCommandNames.SelectCommand) || owner.ViewController == null) return false;
			owner.ViewController.AcceptFocusedItem();
			return true;
		}
	}
	/// <summary>Turns the typed name, or the selection, into the dialog's resulting paths.</summary>
	public class FileDialogsViewTargetBehaviorBase : IViewTargetBehavior {
		public FileDialogsViewTargetBehaviorBase() { ResultItems = new string[0]; ContextMenuBehavior = new SelectCommandBehavior(this); }
		public ItemsViewController ViewController { get; set; }
		public IEnumerable<string> ResultItems { get; protected set; }
		public IContextMenuBehavior ContextMenuBehavior { get; set; }
		public Func<IntPtr> MessagesProviderGetter { get; set; }
		public Func<ItemsFilterInfo> FilterInfoGetter { get; set; }
		public string DialogCaption { get; set; }
		public bool CheckPathExists { get; set; }
		public bool CheckFileExists { get; set; }
		public bool AddExtension { get; set; }
		public bool ValidateNames { get; set; }
		public string DefaultExt { get; set; }
		public bool DereferenceLinks { get; set; }
		protected virtual bool AllowMultipleNames { get { return false; } }
		protected string CurrentPath { get { return ViewController != null ? ViewController.NavigationController.QueryCurrentPath() : Directory.GetCurrentDirectory(); } }
		/// <summary>Names are quoted ("a.txt" "b.txt") or a single name; an empty text takes the selected files.</summary>
		protected IList<string> ParseNames(string text) {
			var names = new List<string>();
			if(!string.IsNullOrWhiteSpace(text)) {
				var quoted = System.Text.RegularExpressions.Regex.Matches(text, "\"([^\"]+)\"").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value).ToList();
				names.AddRange(quoted.Count > 0 ? quoted : new List<string> { text.Trim() });
			} else if(ViewController != null && ViewController.SelectedItems != null) {
				names.AddRange(ViewController.SelectedItems.Where(x => !(x is IShellObjectFolder)).Select(x => x.FullPath));
			}
			return names.Select(x => x.IndexOfAny(Path.GetInvalidPathChars()) >= 0 || Path.IsPathRooted(x) ? x : Path.Combine(CurrentPath, x)).ToList();
		}
		protected bool AskUser(string message) {
			return MessageBox.Show(message, DialogCaption, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes;
		}
		protected void ShowError(string message) { MessageBox.Show(message, DialogCaption, MessageBoxButton.OK, MessageBoxImage.Error); }
		public virtual AcceptInfo Accept(string text) {
			IList<string> paths = ParseNames(text);
			if(paths.Count == 0 || (paths.Count > 1 && !AllowMultipleNames)) return new AcceptInfo(AcceptResult.Rejected);
			if(paths.Count == 1 && Directory.Exists(paths[0])) {
				ViewController.NavigationController.SetCurrentPath(paths[0]);
				return new AcceptInfo(AcceptResult.Navigated);
			}
			var result = new List<string>();
			foreach(string path in paths) {
				bool validPath = path.IndexOfAny(Path.GetInvalidPathChars()) < 0;
				string file = validPath ? AddDefaultExtension(path) : path;
				if(!validPath || ValidateNames && Path.GetFileName(file).IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) { ShowError(string.Format("'{0}' is not a valid file name.", file)); return new AcceptInfo(AcceptResult.Rejected); }
				if(CheckPathExists && !Directory.Exists(Path.GetDirectoryName(file))) { ShowError(string.Format("The path '{0}' does not exist.", Path.GetDirectoryName(file))); return new AcceptInfo(AcceptResult.Rejected); }
				if(CheckFileExists && !File.Exists(file)) { ShowError(string.Format("'{0}' does not exist.", file)); return new AcceptInfo(AcceptResult.Rejected); }
				if(!ConfirmFile(file, File.Exists(file))) return new AcceptInfo(AcceptResult.Rejected);
				result.Add(file);
			}
			ResultItems = result;
			return new AcceptInfo(AcceptResult.Accepted);
		}
		protected virtual bool ConfirmFile(string file, bool exists) { return true; }
		string AddDefaultExtension(string path) {
			if(!AddExtension || Path.HasExtension(path)) return path;
			ItemsFilterInfo filter = FilterInfoGetter != null ? FilterInfoGetter() : null;
			string extension = filter != null && filter.DefaultExtension != null ? filter.DefaultExtension : DefaultExt;
			return string.IsNullOrEmpty(extension) ? path : path + "." + extension.TrimStart('.');
		}
	}
	public class OpenFileDialogViewTargetBehavior : FileDialogsViewTargetBehaviorBase {
		public bool Multiselect { get; set; }
		protected override bool AllowMultipleNames { get { return Multiselect; } }
	}
	/// <summary>Asks before overwriting an existing file or creating a new one.</summary>
	public class SaveFileDialogViewTargetBehavior : FileDialogsViewTargetBehaviorBase {
		public bool CreatePrompt { get; set; }
		public bool OverwritePrompt { get; set; }
		protected override bool ConfirmFile(string file, bool exists) {
			if(exists && OverwritePrompt) return AskUser(string.Format("{0} already exists.\nDo you want to replace it?", file));
			if(!exists && CreatePrompt) return AskUser(string.Format("{0} does not exist.\nDo you want to create it?", file));
			return true;
		}
	}
	/// <summary>Accepts the named folder, or the current one. Unless the OK button accepts, a named folder is opened instead.</summary>
	public class FolderBrowserBehavior : IViewTargetBehavior {
		public FolderBrowserBehavior() { ResultItems = new string[0]; ContextMenuBehavior = new SelectCommandBehavior(this); }
		public ItemsViewController ViewController { get; set; }
		public IEnumerable<string> ResultItems { get; private set; }
		public IContextMenuBehavior ContextMenuBehavior { get; set; }
		public Func<IntPtr> MessagesProviderGetter { get; set; }
		public string DialogCaption { get; set; }
		public bool DereferenceLinks { get; set; }
		public bool ByOkButtonAccept { get; set; }
		public AcceptInfo Accept(string text) {
			string current = ViewController.NavigationController.QueryCurrentPath();
			string path = string.IsNullOrWhiteSpace(text) ? current : text.Trim().Trim('"');
			if(path.IndexOfAny(Path.GetInvalidPathChars()) >= 0) return new AcceptInfo(AcceptResult.Rejected);
			path = Path.IsPathRooted(path) ? path : Path.Combine(current, path);
			if(!Directory.Exists(path)) return new AcceptInfo(AcceptResult.Rejected);
			if(!ByOkButtonAccept && path != current) {
				ViewController.NavigationController.SetCurrentPath(path);
				return new AcceptInfo(AcceptResult.Navigated);
			}
			ResultItems = new[] { path };
			return new AcceptInfo(AcceptResult.Accepted);
		}
	}
}
namespace DevExpress.Dialogs.Core.ContextMenu {
	using System.Windows.Controls;
	public class ContextMenuCommandEventArgs : EventArgs {
		public ContextMenuCommandEventArgs(string commandName) { CommandName = commandName; }
		public string CommandName { get; private set; }
	}
	public class QueryMenuItemInfo {
		public QueryMenuItemInfo(string text, int index, bool isVisible, bool isEnabled, string commandName) {
			Text = text; Index = index; IsVisible = isVisible; IsEnabled = isEnabled; CommandName = commandName;
		}
		public string Text { get; private set; }
		public int Index { get; private set; }
		public bool IsVisible { get; private set; }
		public bool IsEnabled { get; private set; }
		public string CommandName { get; private set; }
	}
	public class RemovedMenuItemInfo {
		public RemovedMenuItemInfo(string text, string commandName) { Text = text; CommandName = commandName; }
		public string Text { get; private set; }
		public string CommandName { get; private set; }
	}
	public class MenuItemInfoBase {
		public string Text { get; set; }
		public bool IsEnabled { get; set; }
	}
	public class DrawItemInfo {
		public Rectangle Bounds { get; set; }
		public bool IsSelected { get; set; }
	}
	public interface ICommandsProvider {
		bool ProcessCommand(ContextMenuCommandEventArgs args);
		IEnumerable<QueryMenuItemInfo> QueryCustomItems(object context);
		IEnumerable<RemovedMenuItemInfo> QueryRemovedIndexes(IEnumerable<RemovedMenuItemInfo> menuItems, object context);
	}
	public interface IContextMenuProvider {
		IntPtr Handle { get; }
		ICommandsProvider CommandsProvider { get; }
	}
	public static class ContextMenuManagerContexts {
		public static readonly object ItemsMenuContext = new object();
		public static readonly object ViewContext = new object();
	}
	public static class ContextMenuCommandNames {
		public const string RenameCommand = "rename";
		public const string ExpandCollapseCommandName = "expandcollapse";
		public const string SelectCommand = "select";
		public static bool IsCommandsEquals(string command1, string command2) { return string.Equals(command1, command2, StringComparison.OrdinalIgnoreCase); }
	}
	/// <summary>Shows the menu of items: the shell's own verbs are not part of the stand-in, so it lists Rename
	/// and the provider's custom items, less those the provider removes, and hands the chosen command back.</summary>
	public class ContextMenuManager {
		public static readonly ContextMenuManager Default = new ContextMenuManager();
		public void ShowContextMenu(IShellObject[] items, object context, string path, IContextMenuProvider provider) {
			var commands = provider.CommandsProvider;
			var entries = new List<RemovedMenuItemInfo>();
			if(items.Length == 1 && items[0] != null && items[0].CanRename)
				entries.Add(new RemovedMenuItemInfo(Localization.DialogsLocalizer.GetString(Localization.DialogsStringId.Rename), ContextMenuCommandNames.RenameCommand));
			var removed = commands.QueryRemovedIndexes(entries, context);
			if(removed != null) entries = entries.Except(removed).ToList();
			var menu = new System.Windows.Controls.ContextMenu();
			var custom = commands.QueryCustomItems(context);
			if(custom != null)
				foreach(var info in custom.Where(x => x.IsVisible))
					menu.Items.Insert(Math.Min(info.Index, menu.Items.Count), CreateItem(info.Text, info.CommandName, info.IsEnabled, commands));
			foreach(var entry in entries) menu.Items.Add(CreateItem(entry.Text, entry.CommandName, true, commands));
			menu.IsOpen = menu.Items.Count > 0;
		}
		static MenuItem CreateItem(string text, string commandName, bool isEnabled, ICommandsProvider commands) {
			var item = new MenuItem { Header = text, IsEnabled = isEnabled };
			item.Click += (s, e) => commands.ProcessCommand(new ContextMenuCommandEventArgs(commandName));
			return item;
		}
	}
}
namespace DevExpress.Dialogs.Core.DragDrop {
	/// <summary>Where a drag is over: the dialog window, the item under the mouse and the mouse position.</summary>
	public class ShellDragDropTargetInfo {
		public ShellDragDropTargetInfo(IntPtr handle, IShellObject targetObject, POINT point) {
			Handle = handle;
			TargetObject = targetObject;
			Point = point;
		}
		public IntPtr Handle { get; private set; }
		public IShellObject TargetObject { get; private set; }
		public POINT Point { get; private set; }
		public IShellObjectFolder TargetFolder { get { return TargetObject as IShellObjectFolder; } }
	}
}
namespace DevExpress.Dialogs.Core.Helpers {
	class NamespacePlaceholder { }
}
namespace DevExpress.Dialogs.Core.Entities {
	class NamespacePlaceholder { }
}
namespace DevExpress.Dialogs.Core.Converters {
	class NamespacePlaceholder { }
}
namespace DevExpress.Dialogs.Core.Serialization {
	class NamespacePlaceholder { }
}
namespace DevExpress.Dialogs.Core.ViewModel {
	class NamespacePlaceholder { }
}
