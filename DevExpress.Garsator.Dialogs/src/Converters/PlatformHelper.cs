/*
 * Gathers WPF interop helpers for the dialogs. They convert shell-object images into WPF bitmaps
 * and build folder viewer nodes with those images. They find the native handle of an element's
 * window, attach a window to an owner window and its theme, and limit a window's height to the
 * screen work area. They also map between WinForms DialogResult values and nullable booleans.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Forms;
using System.Windows.Interop;
using DevExpress.Dialogs.Core.Base;
using DevExpress.Dialogs.Core.Items;
using DevExpress.Dialogs.Core.View;
using DevExpress.Garsator.Core;
using DevExpress.Garsator.Dialogs.Helpers;
using DevExpress.Garsator.Editors.Helpers;
using DevExpress.Mvvm.Native;
namespace DevExpress.Garsator.Dialogs.Converters {
    internal static class PlatformHelper {
        private static readonly Rect UndefinedScreenRect = new Rect();
        public static ImageSource GetImage(IShellObject shellObject, ViewMode mode = ViewMode.IconsMedium) {
            // The scale factor is read only when GetImageCore invokes the delegate, so each image
            // uses the scale at the moment it is requested.
            return GetImageCore(shellObject, () => shellObject.GetImageEntry(mode, DPIHelper.GetScaleFactor()));
        }
        public static ImageSource GetImageCore(IShellObject shellObject, Func<ImageEntry> getImageEntry) {
            if (shellObject == null || getImageEntry == null) {
                return null;
            }
            ImageEntry imageEntry = getImageEntry();
            // The GDI handle from GetHbitmap and the entry are released in finally, whether or not
            // the conversion succeeds; a failed conversion returns null.
            IntPtr bitmap = imageEntry.Bitmap.GetHbitmap();
            try {
                return Imaging.CreateBitmapSourceFromHBitmap(bitmap, IntPtr.Zero, Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            } catch {
                return null;
            } finally {
                NativeMethods.DeleteObject(bitmap);
                imageEntry.Dispose();
            }
        }
        public static DialogFoldersViewerNode CreateFolderViewerNode(DialogFoldersViewer foldersViewer, IShellObjectFolder folder) {
            ImageSource image = GetImage(folder, ViewMode.IconsMedium);
            DialogFoldersViewerNode node = new DialogFoldersViewerNode(foldersViewer, folder) { Image = image };
            node.UpdateExpandButtonVisibility();
            return node;
        }
        public static IntPtr TryGetHandle(this DependencyObject control) {
            if (control == null) {
                return IntPtr.Zero;
            }
            // An element outside any window gives a null Window and so IntPtr.Zero; a window whose
            // native source does not exist yet also reports a zero handle.
            IntPtr result = Window.GetWindow(control)
                .Return(x => new WindowInteropHelper(x).Handle, () => IntPtr.Zero);
            return result;
        }
        public static void UpdateByOwner(this Window window, IntPtr hwndOwner) {
            // FromHwnd returns null for a handle that has no HwndSource, and With then passes null
            // on. If the root visual is not a Window, Owner becomes null and SetTheme skips
            // applying a theme.
            Visual rootVisual = HwndSource.FromHwnd(hwndOwner).With(x => x.RootVisual);
            Window owner = rootVisual as Window;
            window.Owner = owner;
            SetTheme(owner, window);
        }
        static void SetTheme(Window parentWindow, Window window) {
            parentWindow.Do(x => ThemeManager.SetThemeName(window, ThemeHelper.GetRealThemeName(x)));
        }
        public static void CoerceWindowHeight(this Window window) {
            Rect windowCoordinatesWindow = DevExpress.Garsator.Core.Native.ScreenHelper.GetScreenWorkArea(window);
            // An empty Rect from GetScreenWorkArea is treated as unknown, so MaxHeight becomes
            // unlimited instead of zero.
            window.MaxHeight = windowCoordinatesWindow == UndefinedScreenRect ? Double.PositiveInfinity : windowCoordinatesWindow.Height;
        }
        public static bool ConvertFromDialogResult(DialogResult result) {
            // Only OK counts as success; Cancel, Yes and every other value give false.
            if (result != DialogResult.OK) {
                return false;
            }
            return true;
        }
        public static DialogResult ConvertToDialogResult(bool? result) {
            // Both null and false map to Cancel.
            if (!result.HasValue || !result.Value) {
                return DialogResult.Cancel;
            }
            return DialogResult.OK;
        }
        public static bool IsTouchEnabled(DependencyObject dependencyObject) {
            // Either the touch-enabled flag or a touchline theme is enough to return true.
            return ThemeManager.GetIsTouchEnabled(dependencyObject) || ThemeManager.GetIsTouchlineTheme(dependencyObject);
        }
    }
}
