/*
 * Holds the reserved names of the default menu items, a separator and a button group, and checks
 * whether a given name is one of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Mvvm.UI.Native.ViewGenerator;
namespace DevExpress.Garsator.Accordion {
    public static class DefaultMenuItemNames {
        public static bool IsDefaultName(string name) {
            // The list uses default string equality. A null name or a differently cased name
            // returns false.
            return new List<string>(){Separator, MenuButtonsGroup}.Contains(name);
        }
        public static string Separator { get { return "bSeparator"; } }
        public static string MenuButtonsGroup { get { return "bgMenuButtonsGroup"; } }
    }
}
