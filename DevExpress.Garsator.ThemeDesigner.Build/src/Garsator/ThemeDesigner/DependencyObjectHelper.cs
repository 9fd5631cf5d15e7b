/*
 * Writes a diagnostic listing to a file: the full name of every assembly loaded in the current
 * AppDomain, then a blank line, then the short names of the public types in those assemblies that
 * are or derive from UIElement.
 */
using System;
using System.Windows;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.IO;

namespace DevExpress.Garsator.ThemeDesigner {
    public static class DependencyObjectHelper {
        public static void SaveAllVisualTypesNamesToFile(string filePath) {
            var allUiElementSubclassTypes = new List<Type>();
            var currentDomainAssemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (var assembly in currentDomainAssemblies) {
                // IsPublic is false for nested types, so only top-level public types are listed.
                // GetTypes throws ReflectionTypeLoadException if an assembly has types that cannot
                // be loaded.
                allUiElementSubclassTypes.AddRange(assembly.GetTypes().Where(t => typeof(UIElement).IsAssignableFrom(t) && t.IsPublic));
            }
            // FileMode.Create overwrites any existing file at filePath.
            using (var fs = new FileStream(filePath, FileMode.Create))
            using (var sw = new StreamWriter(fs)) {
                foreach (var assembly in currentDomainAssemblies)
                    sw.WriteLine(assembly.GetName());
                sw.WriteLine();
                foreach (var type in allUiElementSubclassTypes)
                    sw.WriteLine(type.Name);
            }
        }
    }
}
