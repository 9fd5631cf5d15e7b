using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace DevExpress.Garsator.Dialogs.Native.Helpers {
    /// <summary>
    /// Chooses the drop effect the way the shell does: Ctrl copies, Shift moves, Alt links, and
    /// with no key items move within a drive and are copied to another drive.
    /// </summary>
    internal static class DragDropEffectsHelper {
        public static DragDropEffects GetEffects(DragDropEffects allowedEffects, IEnumerable<string> paths, string targetPath) {
            DragDropEffects effect;
            ModifierKeys modifiers = Keyboard.Modifiers;
            if((modifiers & ModifierKeys.Control) != 0)
                effect = DragDropEffects.Copy;
            else if((modifiers & ModifierKeys.Shift) != 0)
                effect = DragDropEffects.Move;
            else if((modifiers & ModifierKeys.Alt) != 0)
                effect = DragDropEffects.Link;
            else
                effect = paths.All(x => string.Equals(Path.GetPathRoot(x), Path.GetPathRoot(targetPath), StringComparison.OrdinalIgnoreCase)) ? DragDropEffects.Move : DragDropEffects.Copy;
            return (allowedEffects & effect) != 0 ? effect : DragDropEffects.None;
        }
    }
}
