/*
 * Turns MSBuild task items into themed copies. Build checks the color scheme file, reads the
 * optional settings, loads the scheme (switching to an indexed scheme for quick preview) and
 * passes the items to ProcessPages. ProcessPages splits the items into three groups: items under
 * the templates folder, base-theme items that those templated items map onto, and all the rest.
 * Each group goes to a ThemeProcessorThemeCloner routine with a callback that recolors an item's
 * content metadata and renames it. The items are changed in place. Build then rejects the result
 * if two items end up with the same ItemSpec.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DevExpress.ThemeDesigner.Themes;
using DevExpress.Garsator.ThemeDesigner.Build.ThemeDesigner;
using Microsoft.Build.Framework;
using DevExpress.Garsator.ThemeDesigner.FastThemeProcessor.CustomProperties;
using System.Collections;
using Newtonsoft.Json;

namespace DevExpress.Garsator.ThemeDesigner.Build {
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class AddinEntryPointAttribute : Attribute { }

    [AddinEntryPoint]
    public class AddinEntryPoint {
        public ITaskItem[] Build(ITaskItem[] input, IDictionary<string, object> properties) {
            // A missing key gives null here, and that ends in the ArgumentException below.
            string colorSchemeFile = properties.GetValueOrDefault("ColorScheme")?.ToString();
            if(string.IsNullOrEmpty(colorSchemeFile))
                throw new ArgumentException("Color scheme file is not specified.");
            if(!File.Exists(colorSchemeFile))
                throw new ArgumentException("Color scheme file is not found at the " + colorSchemeFile);
            // When this property is present it must be a boxed bool, or the cast throws; false is
            // used only when the key is absent.
            bool enableQuickPreview = (bool)properties.GetValueOrDefault("EnableQuickPreview", false);
            string metadataContentName = (string)properties.GetValueOrDefault("MetadataContentName", "ThemeContent");
            string jsonAddinsSettings = (string)properties.GetValueOrDefault("BuildAddinsSettings", null);
            bool generateGuids = false;
            if(!string.IsNullOrEmpty(jsonAddinsSettings)) {
                var addinSettings = JsonConvert.DeserializeObject<AddinSettings>(jsonAddinsSettings);
                generateGuids = addinSettings.GenerateGuids;
            }
            var schemeExtensions = Path.GetExtension(colorSchemeFile);
            ThemeProcessor processor = new ThemeProcessor();
            ColorScheme colorScheme = ColorSchemeSerializer.Deserialize(File.ReadAllText(colorSchemeFile));
            if(schemeExtensions != ".clr" && schemeExtensions != ".clrx")
                throw new ArgumentException("Invalid color scheme file extension.");
            // For quick preview, the loaded scheme is replaced by the indexed scheme that
            // ThemeProcessor.CreateIndexedColorScheme returns.
            colorScheme = enableQuickPreview ? ThemeProcessor.CreateIndexedColorScheme(colorScheme) : colorScheme;
            ITaskItem[] processedPages = ProcessPages(input, colorScheme, processor, metadataContentName).ToArray();
            // Renaming can map different source items onto one target path. For example, ItemSpecs
            // "a.xaml", "a.xaml", "b.xaml" give a single "a.xaml" item here, and that triggers the
            // exception below.
            ITaskItem[] nonDistinct = NonDistinct(processedPages, x => x.ItemSpec).ToArray();
            if(nonDistinct.Any()) {
                throw new AmbiguousMatchFoundException("Duplicate elements has been found. This is most likely an effect of incorrect color themes theme directory naming. Check the theme directory name, it must end with ColorScheme word, case is important.", nonDistinct.Select(x => x.ItemSpec));
            }
            return processedPages;
        }
        /// <summary>
        /// Groups items by key and keeps the first item of each group that has two or more members,
        /// so every duplicated key is reported once.
        /// </summary>
        public static IEnumerable<T> NonDistinct<T, TKey>(IEnumerable<T> source, Func<T, TKey> keySelector) {
            return source.GroupBy(keySelector).Where(g => g.Count() > 1).Select(x => x.First());
        }
        public class AmbiguousMatchFoundException : Exception {
            readonly string[] arrayStrings;
            public AmbiguousMatchFoundException(string message, IEnumerable<string> match) : base(message) {
                arrayStrings = match.ToArray();
            }
            /// <summary>
            /// A new dictionary is built on each access, and each entry uses the duplicate path as
            /// both key and value. The paths come from separate groups, so ToDictionary gets no
            /// repeated keys.
            /// </summary>
            public override IDictionary Data { get { return arrayStrings.ToDictionary(x => x); } }
        }


        ITaskItem[] ProcessPages(ITaskItem[] sourceFiles, ColorScheme colorScheme, ThemeProcessor processor, string metadataContentName) {
            // This map is keyed by the original ItemSpecs and is never rebuilt. ApplyColorScheme
            // can therefore still find items by their source path after the passes below rename
            // them. Two input items with the same ItemSpec make ToDictionary throw.
            var sourceFilePathMapping = sourceFiles.ToDictionary(x => x.ItemSpec, x => x);

            string templatesFolder = ThemeProcessor.GetTemplatesFolder(colorScheme.Theme, colorScheme.TemplatesFolder);
            string theme = colorScheme.BaseTheme;
            string newTheme = colorScheme.Theme;

            var templatedSourceFiles = sourceFiles.Where(x => ThemeProcessor.ContainTemplatesFolder(x.ItemSpec, templatesFolder)).ToList();

            Regex renameFolderRegex = ThemeProcessor.CreateRenameThemeFolderRegex(theme, templatesFolder);

            // For each templated item, the templates part of its folder is replaced with the base
            // theme name. If an input item sits at that path, it is collected as a target. This
            // must run before the templated items are renamed below.
            var targetFiles = templatedSourceFiles.Select(x => {
                    string target = renameFolderRegex.Replace(x.ItemSpec, theme);
                    ITaskItem item;
                    return (sourceFilePathMapping.TryGetValue(target, out item)) ? item : null;
                })
                .Where(x => x != null).ToList();

            Action<string, string> applyColorSchemeForTemplateFiles = (source, target) =>
                ApplyColorScheme(source, target, sourceFilePathMapping, colorScheme, processor, metadataContentName);

            Func<string, string> renameFolder = x => renameFolderRegex.Replace(x, newTheme);

            templatedSourceFiles.ForEach(x => x.ItemSpec = ThemeProcessorThemeCloner.ProcessTemplatedXamlFile(x.ItemSpec, theme, newTheme, templatesFolder, applyColorSchemeForTemplateFiles, renameFolder));

            Action<string, string> applyColorSchemeForNonTemplateFilesToReplace = (source, target) =>
                ApplyColorScheme(source, target, sourceFilePathMapping, colorScheme, processor, metadataContentName);

            targetFiles.ForEach(x => x.ItemSpec = ThemeProcessorThemeCloner.ProcessNonTemplatedXamlFile(x.ItemSpec, theme, newTheme, applyColorSchemeForNonTemplateFilesToReplace));

            Action<string, string> applyColorScheme = (source, target) =>
                ApplyColorScheme(source, target, sourceFilePathMapping, colorScheme, processor, metadataContentName);

            // Items that are neither templated nor targets go through the general ProcessFile
            // clone.
            var newSourceFiles = sourceFiles.Except(templatedSourceFiles.Union(targetFiles)).ToList();

            newSourceFiles.ForEach(x => x.ItemSpec = ThemeProcessorThemeCloner.ProcessFile(x.ItemSpec, theme, newTheme, applyColorScheme, null, null));

            // The input array is returned; its items now carry the new ItemSpecs and content.
            var list = sourceFiles;
            return list;
        }
        void ApplyColorScheme(string sourceFile, string targetFile, IDictionary<string, ITaskItem> sourceMapping, ColorScheme colorScheme, ThemeProcessor processor, string metadataContentName) {
            // Throws KeyNotFoundException if the cloner passes a source path that is not an
            // original ItemSpec.
            ITaskItem sourceItem = sourceMapping[sourceFile];
            string content = sourceItem.GetMetadata(metadataContentName);
            content = ThemeProcessor.Apply(sourceItem.ItemSpec, content, colorScheme, true, processor);
            content = ThemeProcessor.Format(sourceItem.ItemSpec, content, colorScheme.BaseTheme, colorScheme.Theme);
            sourceItem.SetMetadata(metadataContentName, content);
            // The rename is done last, so Apply and Format still receive the source path.
            sourceItem.ItemSpec = targetFile;
        }
    }
}
