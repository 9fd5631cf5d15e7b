using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

namespace ThemeBuild {
    // Plays the build step that hosts the theme build add-in: it finds the class marked
    // [AddinEntryPoint] in the add-in assembly, hands it the theme's XAML pages and a colour
    // scheme, and writes the pages it returns.
    static class Program {
        const string AddinAssembly = "DevExpress.Garsator.ThemeDesigner.Build";
        const string ContentMetadata = "ThemeContent";

        static int Main(string[] args) {
            if(args.Length < 3) {
                Console.Error.WriteLine("usage: ThemeBuild <theme folder> <scheme.clrx|.clr> <output folder> [--quick-preview]");
                return 2;
            }
            string themeFolder = Path.GetFullPath(args[0]);
            string output = Path.GetFullPath(args[2]);
            bool quickPreview = args.Skip(3).Contains("--quick-preview");

            Type entryType = Assembly.Load(new AssemblyName(AddinAssembly)).GetTypes()
                .Single(t => t.GetCustomAttributes(false).Any(a => a.GetType().Name == "AddinEntryPointAttribute"));
            object entry = Activator.CreateInstance(entryType);
            MethodInfo build = entryType.GetMethod("Build");

            // One item a page: its project-relative path, as the scheme's lines name the file, and
            // its text.
            ITaskItem[] pages = Directory.GetFiles(themeFolder, "*.xaml", SearchOption.AllDirectories).OrderBy(x => x, StringComparer.Ordinal).Select(file => {
                var item = new TaskItem(Path.GetRelativePath(themeFolder, file).Replace(Path.DirectorySeparatorChar, '/'));
                item.SetMetadata(ContentMetadata, File.ReadAllText(file));
                return (ITaskItem)item;
            }).ToArray();
            var properties = new Dictionary<string, object> {
                { "ColorScheme", Path.GetFullPath(args[1]) },
                { "EnableQuickPreview", quickPreview }
            };
            ITaskItem[] result;
            try {
                result = (ITaskItem[])build.Invoke(entry, new object[] { pages, properties });
            } catch(TargetInvocationException e) {
                Console.Error.WriteLine("ThemeBuild: " + e.InnerException.Message);
                return 1;
            }
            foreach(ITaskItem item in result) {
                string target = Path.Combine(output, item.ItemSpec);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.WriteAllText(target, item.GetMetadata(ContentMetadata));
                Console.WriteLine(Path.GetRelativePath(output, target));
            }
            return 0;
        }
    }
}
