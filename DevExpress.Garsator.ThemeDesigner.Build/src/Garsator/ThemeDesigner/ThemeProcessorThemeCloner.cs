/*
 * Copies a theme project into a new directory under a new theme name. It edits the loaded source
 * project in memory, writes renamed and transformed copies of its XAML, text, content and resource
 * files, then saves the edited project and a generated solution into the target. Each Clone entry
 * point runs SetCloneTarget, then ProcessSourceCsProj, then SaveTargetSln. That order matters
 * because ReplaceThemeName and the path helpers read TargetThemeName and TargetThemeDir, and the
 * solution needs the Guid set while the project is processed. All edits mutate the single
 * SourceCsProj loaded by the constructor, so a second clone from the same instance starts from the
 * already edited project.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DevExpress.ThemeDesigner.Themes;

namespace DevExpress.Garsator.ThemeDesigner {
    public class ThemeProcessorThemeCloner {
        /// <summary>
        /// Relative path inside the target directory. It serves both as the destination of the
        /// copied targets file and as the Project attribute of the Import tag, so the two always
        /// agree.
        /// </summary>
        const string ThemeEditorTargetsFile = "Targets\\ThemeEditor.targets";
        /// <summary>
        /// Case-insensitive whole-word match of the source theme name. With source name Foo,
        /// "Themes.Foo.dll" matches, but "FooDark" does not, because a word character follows.
        /// </summary>
        readonly Regex sourceThemeNameRegex;
        /// <summary>
        /// Without Singleline, '.' stops at line breaks, so a match covers the whole line that
        /// mentions the key file. Replacing it with an empty string blanks that line and leaves its
        /// line break in place.
        /// </summary>
        readonly Regex assemblyKeyFileRegex = new Regex(@".*DevExpress.Key\\StrongKey.snk.*", RegexOptions.IgnoreCase);
        /// <summary>
        /// The theme name and directory come from the project path. The name regex is built last
        /// because it needs SourceThemeName.
        /// </summary>
        public ThemeProcessorThemeCloner(string sourceCsProjPath) {
            this.SourceCsProjPath = sourceCsProjPath;
            this.SourceCsProj = new FastThemeProcessor.CsProj(sourceCsProjPath);
            this.SourceThemeName = GetThemeNameFromPath(SourceCsProj.Path);
            this.SourceThemeDir = Path.GetDirectoryName(SourceCsProj.Path);
            this.sourceThemeNameRegex = new Regex(string.Format(@"\b{0}\b", SourceThemeName), RegexOptions.IgnoreCase);
        }
        public FastThemeProcessor.CsProj SourceCsProj { get; }
        public string SourceThemeName { get; }
        public string SourceThemeDir { get; }
        public string SourceCsProjPath { get; private set; }
        public string TargetThemeName { get; private set; }
        public string TargetThemeDir { get; private set; }
        public string TargetCsProjPath { get; protected set; }
        public string TargetSlnPath { get; protected set; }
        /// <summary>
        /// Project GUID computed by UpdateGuid from the renamed assembly name. It stays null until
        /// a clone runs, and SaveTargetSln passes it to the solution.
        /// </summary>
        public string Guid { get; private set; }
        string AssemblyGuid { get; set; }
        /// <summary>
        /// The target name is colorScheme.Theme, while paths and names are renamed from
        /// colorScheme.BaseTheme.
        /// </summary>
        public void Clone(string targetThemeDir, ColorScheme colorScheme, bool updateOutputPath, bool removeAssemblyKeyFile, bool removeBuildSteps = false, string clrxPath = null, bool shortPaths = false) {
            Clone2(targetThemeDir, colorScheme, updateOutputPath, removeAssemblyKeyFile, removeBuildSteps, clrxPath, shortPaths);
        }
        public void Clone(string targetThemeDir, string targetThemeName, bool updateOutputPath, bool removeAssemblyKeyFile, string assemblyGuid, bool removeBuildStep = false, bool shortPaths = false) {
            Clone2(targetThemeDir, targetThemeName, updateOutputPath, removeAssemblyKeyFile, assemblyGuid, removeBuildStep, shortPaths);
        }
        public void CloneForImport(string targetThemeDir, string targetThemeName, bool updateOutputPath, bool removeAssemblyKeyFile, string assemblyGuid, bool removeBuildStep = false, bool shortPaths = false) {
            Clone2ForImport(targetThemeDir, targetThemeName, updateOutputPath, removeAssemblyKeyFile, assemblyGuid, removeBuildStep, shortPaths);
        }
        /// <summary>
        /// Passes SourceThemeName as the theme to rename in file and folder paths, so paths move
        /// from the source name to the target name. Text contents are renamed through
        /// ReplaceThemeName in every overload.
        /// </summary>
        public void Clone2ForImport(string targetThemeDir, string targetThemeName, bool updateOutputPath, bool removeAssemblyKeyFile, string assemblyGuid, bool removeBuildStep = false, bool shortPaths = false, bool removeCsIdGuid = false) {
            this.AssemblyGuid = assemblyGuid;
            SetCloneTarget(targetThemeDir, targetThemeName);
            ProcessSourceCsProj(updateOutputPath, removeAssemblyKeyFile, SourceThemeName, targetThemeName, "", removeBuildStep, null, null, removeCsIdGuid);
            SaveTargetSln(shortPaths);
        }
        public void Clone2(string targetThemeDir, ColorScheme colorScheme, bool updateOutputPath, bool removeAssemblyKeyFile, bool removeBuildSteps = false, string clrxPath = null, bool shortPaths = false, bool removeCsIdGuid = false) {
            SetCloneTarget(targetThemeDir, colorScheme.Theme);
            ProcessSourceCsProj(updateOutputPath, removeAssemblyKeyFile, colorScheme.BaseTheme, colorScheme.Theme, ThemeProcessor.GetTemplatesFolder(colorScheme.Theme, colorScheme.TemplatesFolder), removeBuildSteps, colorScheme, clrxPath, removeCsIdGuid);
            SaveTargetSln(shortPaths);
        }
        /// <summary>
        /// Passes targetThemeName as both the old and the new theme, so ProcessFile looks for the
        /// target name in paths rather than the source name. File contents are still renamed from
        /// source to target.
        /// </summary>
        public void Clone2(string targetThemeDir, string targetThemeName, bool updateOutputPath, bool removeAssemblyKeyFile, string assemblyGuid, bool removeBuildStep = false, bool shortPaths = false, bool removeCsIdGuid = false) {
            this.AssemblyGuid = assemblyGuid;
            SetCloneTarget(targetThemeDir, targetThemeName);
            ProcessSourceCsProj(updateOutputPath, removeAssemblyKeyFile, targetThemeName, targetThemeName, "", removeBuildStep, null, null, removeCsIdGuid);
            SaveTargetSln(shortPaths);
        }
        /// <summary>
        /// Takes the project file name without its extension and lets the helper extract the theme
        /// name from it.
        /// </summary>
        public static string GetThemeNameFromPath(string csProjPath) {
            string fileName = Path.GetFileNameWithoutExtension(csProjPath);
            return FilePathHelper.GetThemeNameFromFileName(fileName);
        }
        /// <summary>
        /// TargetThemeName must already be set by SetCloneTarget. Regex.Replace throws
        /// ArgumentNullException on a null replacement.
        /// </summary>
        protected string ReplaceThemeName(string input) {
            return this.sourceThemeNameRegex.Replace(input, TargetThemeName);
        }
        string ReplaceAssemblyKeyFile(string input) {
            return this.assemblyKeyFileRegex.Replace(input, string.Empty);
        }
        void SetCloneTarget(string targetThemeDir, string targetThemeName) {
            this.TargetThemeName = targetThemeName;
            string fullTargetThemeName = GetFullTargetThemeName(this.TargetThemeName);
            this.TargetThemeDir = targetThemeDir;
            SetPaths(fullTargetThemeName);
        }
        /// <summary>
        /// Adds a fixed prefix to the theme name. SetPaths then appends ".csproj" or ".sln" to the
        /// result.
        /// </summary>
        string GetFullTargetThemeName(string name) {
            return string.Format("DevExpress.Garsator.Themes.{0}", name);
        }
        /// <summary>
        /// Overrides must set both paths, because SaveTargetCsProj and SaveTargetSln write to them.
        /// </summary>
        protected virtual void SetPaths(string fullName) {
            TargetCsProjPath = Path.Combine(this.TargetThemeDir, string.Format("{0}.csproj", fullName));
            TargetSlnPath = Path.Combine(this.TargetThemeDir, string.Format("{0}.sln", fullName));
        }
        /// <summary>
        /// The project properties are edited first and the files are written next. Template folders
        /// and their items are then pruned. The project is saved last, so the saved file holds
        /// every rename, the ColorScheme entries and the removals.
        /// </summary>
        void ProcessSourceCsProj(bool updateOutputPath, bool removeAssemblyKeyFile, string theme, string colorSchemeName, string templatesFolder, bool removeBuildSteps, ColorScheme colorSchemeInstance, string clrxPath, bool removeCsIdGuid) {
            UpdateGuid();
            UpdateRootNamespace();
            UpdateAssemblyName();
            if(updateOutputPath)
                UpdateOutputPath();
            if(removeBuildSteps) {
                UpdatePreBuildEvent();
                UpdatePostBuildEvent();
            }
            RemoveScc();
            // Each item's path attribute is rewritten here to its target-relative path, so the
            // saved project points at the renamed copies.
            ProcessProjectFiles(theme, colorSchemeName, ThemeProcessor.GetTemplatesFolder(colorSchemeName, templatesFolder), removeAssemblyKeyFile, colorSchemeInstance, removeCsIdGuid);
            // Runs before SaveTargetCsProj so the added ColorScheme property and Content item are
            // saved.
            if(clrxPath != null)
                SaveClrx(clrxPath);
            RemoveTemplatesFolder(ThemeProcessor.GetTemplatesFolder(colorSchemeName, templatesFolder));
            SaveTargetCsProj(removeAssemblyKeyFile);
        }
        /// <summary>
        /// Deletes every nested template folder under the target directory. It then drops project
        /// items whose path contains a template folder, unless the path contains the given folder.
        /// </summary>
        void RemoveTemplatesFolder(string legacyTemplatesFolder) {
            IEnumerable<string> folders = Directory.GetDirectories(this.TargetThemeDir, "*", SearchOption.AllDirectories).Where(x => ThemeProcessor.IsTemplatesFolder(x));
            // GetDirectories lists nested matches before any deletion. The Exists check skips
            // folders already gone because a matching parent was deleted with recursive delete.
            folders.ForEach(x => { if(Directory.Exists(x)) Directory.Delete(x, true); });
            // The list is materialized before removal so the project's element collection is not
            // changed while being enumerated. Parent is the item element that owns the path
            // attribute.
            List<XElement> files = this.SourceCsProj.SourceFiles.Where(x => !string.IsNullOrEmpty(x.Value) && !x.Value.Contains(legacyTemplatesFolder) && ThemeProcessor.ContainsTemplatesFolder(x.Value)).Select(x => x.Parent).ToList();
            foreach(XElement file in files)
                this.SourceCsProj.RemoveElement(file);
        }
        /// <summary>
        /// Replaces any existing ColorScheme properties with one holding clrxPath and appends a new
        /// ItemGroup with a matching Content item. The new elements take the project's XML
        /// namespace so they serialize without an empty xmlns. The Include attribute has no
        /// namespace, like the other item attributes.
        /// </summary>
        void SaveClrx(string clrxPath) {
            XElement input = this.SourceCsProj.CustomPropertyGroup;
            // ToArray is needed because removing elements during lazy enumeration would stop the
            // loop early.
            var colorSchemeElements = input.Elements().Where((XElement element) => element.Name.LocalName == "ColorScheme").ToArray();
            foreach(var item in colorSchemeElements)
                item.Remove();
            input.Add(new XElement(XName.Get("ColorScheme", input.Name.NamespaceName), clrxPath));
            XElement itemGroup = new XElement(XName.Get("ItemGroup", input.Name.NamespaceName));
            XElement itemContent = new XElement(XName.Get("Content", input.Name.NamespaceName));
            itemContent.SetAttributeValue(XName.Get("Include"), clrxPath);
            itemGroup.Add(itemContent);
            this.SourceCsProj.Project.Add(itemGroup);
        }
        /// <summary>
        /// The GUID comes from the assembly name with the theme name already replaced, and it is
        /// written into the project's ProjectGuid.
        /// </summary>
        void UpdateGuid() {
            string assemblyName = ReplaceThemeName(SourceCsProj.AssemblyName.Value);
            Guid = FileHelper.GetProjectGuidByAssemblyName(assemblyName);
            SourceCsProj.ProjectGuid.Value = Guid;
        }
        /// <summary>
        /// Empty or missing values are left untouched rather than replaced.
        /// </summary>
        void UpdateRootNamespace() {
            if(!string.IsNullOrEmpty(SourceCsProj.RootNamespace.Value))
                SourceCsProj.RootNamespace.Value = ReplaceThemeName(SourceCsProj.RootNamespace.Value);
        }
        void UpdateAssemblyName() {
            if(!string.IsNullOrEmpty(SourceCsProj.AssemblyName.Value))
                SourceCsProj.AssemblyName.Value = ReplaceThemeName(SourceCsProj.AssemblyName.Value);
        }
        /// <summary>
        /// Relative to the target project directory.
        /// </summary>
        void UpdateOutputPath() {
            SourceCsProj.OutputPath = "Bin";
        }
        /// <summary>
        /// Clears only an existing, non-empty value. The element itself stays in the project.
        /// </summary>
        protected virtual void UpdatePreBuildEvent() {
            if(SourceCsProj.PreBuildEvent != null && !string.IsNullOrEmpty(SourceCsProj.PreBuildEvent.Value))
                SourceCsProj.PreBuildEvent.Value = string.Empty;
        }
        protected virtual void UpdatePostBuildEvent() {
            if(SourceCsProj.PostBuildEvent != null && !string.IsNullOrEmpty(SourceCsProj.PostBuildEvent.Value))
                SourceCsProj.PostBuildEvent.Value = string.Empty;
        }
        /// <summary>
        /// Drops the source control binding properties so the copy carries none from the source
        /// project.
        /// </summary>
        void RemoveScc() {
            SourceCsProj.RemoveElement(SourceCsProj.SccProjectName);
            SourceCsProj.RemoveElement(SourceCsProj.SccLocalPath);
            SourceCsProj.RemoveElement(SourceCsProj.SccAuxPath);
            SourceCsProj.RemoveElement(SourceCsProj.SccProvider);
        }
        /// <summary>
        /// XAML files are handled first, then other source files, content files and resources. Each
        /// pass writes files into the target directory.
        /// </summary>
        protected void ProcessProjectFiles(string theme, string newTheme, string templatesFolder, bool removeAssemblyThemeKey, ColorScheme colorScheme = null, bool removeCsIdGuid = false) {
            ProcessXamlFiles(theme, newTheme, templatesFolder, colorScheme, removeCsIdGuid);
            ProcessTextFiles(theme, newTheme, removeAssemblyThemeKey);
            ProcessContentFiles(theme, newTheme);
            ProcessResourceFiles(theme, newTheme);
        }
        /// <summary>
        /// Resources are copied byte for byte with no name replacement inside them, because they
        /// may be binary.
        /// </summary>
        void ProcessResourceFiles(string theme, string colorScheme) {
            this.SourceCsProj.ResourceFiles.ForEach(x => {
                x.Value = ProcessFile(x.Value, theme, colorScheme, ProcessResourceFile);
            });
        }
        /// <summary>
        /// Content files get theme name replacement but never key-file line removal.
        /// </summary>
        void ProcessContentFiles(string theme, string colorScheme) {
            this.SourceCsProj.ContentFiles.ForEach(x => {
                x.Value = ProcessFile(x.Value, theme, colorScheme, (source, target) => { ProcessTextFile(source, target, false); });
            });
        }
        /// <summary>
        /// Non-XAML source files get theme name replacement and, when requested, removal of the
        /// key-file line.
        /// </summary>
        void ProcessTextFiles(string theme, string colorScheme, bool removeAssemblyThemeKey) {
            this.SourceCsProj.SourceFiles.Where(x => !FilePathHelper.IsXaml(x.Value)).ForEach(x => {
                x.Value = ProcessFile(x.Value, theme, colorScheme, (source, target) => { ProcessTextFile(source, target, removeAssemblyThemeKey); });
            });
        }
        /// <summary>
        /// Splits the XAML items into three groups. Templated files sit in the templates folder.
        /// Reference files are their counterparts outside that folder. All other files form the
        /// third group. Templated files keep their file names but have the templates folder part
        /// renamed. Reference files are written with a "_" plus theme suffix on the file name.
        /// Other files go through the plain rename.
        /// </summary>
        void ProcessXamlFiles(string theme, string newTheme, string templatesFolder, ColorScheme colorScheme = null, bool removeCsIdGuid = false) {
            List<XAttribute> xamlFiles = this.SourceCsProj.SourceFiles.Where(x => FilePathHelper.IsXaml(x.Value)).ToList();
            // ToDictionary throws ArgumentException if two items share the same path string. The
            // lookup is case-sensitive.
            Dictionary<string, XAttribute> sourceFilePathMapping = xamlFiles.ToDictionary(x => x.Value, x => x);
            List<XAttribute> templatedFiles = xamlFiles.Where(x => ThemeProcessor.ContainTemplatesFolder(x.Value, templatesFolder)).ToList();
            var renameFolderRegex = ThemeProcessor.CreateRenameThemeFolderRegex(theme, templatesFolder);
            // Maps a templated path to its counterpart by replacing the templates folder part with
            // the theme name. It returns null when the project has no such item.
            Func<string, XAttribute> getReferenceItem = x => {
                string source = renameFolderRegex.Replace(x, theme);
                if(sourceFilePathMapping.TryGetValue(source, out XAttribute item))
                    return item;
                return null;
            };
            // Templated files without a counterpart item drop out here.
            List<XAttribute> templatedReferenceFiles = templatedFiles.Select(x => getReferenceItem(x.Value)).Where(x => x != null).ToList();
            Func<string, string> renameFolder = x => renameFolderRegex.Replace(x, newTheme);
            Action<string, string> applyColorSchemeForTemplateFiles = (source, target) => { ApplyColorScheme(source, target, theme, newTheme, colorScheme); };
            templatedFiles.ForEach(x => x.Value = ProcessTemplatedXamlFile(x.Value, theme, newTheme, templatesFolder, applyColorSchemeForTemplateFiles, renameFolder));
            Action<string, string> applyColorSchemeForNonTemplateFilesToReplace = (source, target) => { ApplyColorScheme(source, target, theme, newTheme, colorScheme, (x) => x); };
            templatedReferenceFiles.ForEach(x => x.Value = ProcessNonTemplatedXamlFile(x.Value, theme, newTheme, applyColorSchemeForNonTemplateFilesToReplace));
            Action<string, string> applyColorScheme = (source, target) => { ApplyColorScheme(source, target, theme, newTheme, colorScheme); };
            // XAttribute does not override Equals, so Except and Union compare item attributes by
            // reference.
            List<XAttribute> otherFiles = xamlFiles.Except(templatedFiles.Union(templatedReferenceFiles)).ToList();
            otherFiles.ForEach(x => x.Value = ProcessFile(x.Value, theme, newTheme, applyColorScheme));
            // This second pass runs after every Value already holds a target path. RemoveCsIdGuids
            // therefore reads and rewrites the files already written to the target directory.
            if(removeCsIdGuid)
                xamlFiles.ForEach(x => x.Value = ProcessFile(x.Value, theme, newTheme, RemoveCsIdGuids));
        }
        /// <summary>
        /// Removes attributes in the ignorable color scheme namespace from every element below the
        /// root, but keeps id and Key. Root attributes are not examined. XDocument.ToString omits
        /// any XML declaration.
        /// </summary>
        static string RemoveDerivedAnnotations(string text) {
            XDocument doc = XDocument.Parse(text);
            XAttribute[] idAttributes = doc.Root.Descendants().SelectMany(x => x.Attributes()).ToArray();
            foreach(XAttribute a in idAttributes) {
                var isId = a.Name.LocalName == "id" || a.Name.LocalName == "Key";
                var ignorable = a.Name.Namespace == "colorscheme_ignorable_uri";
                if(ignorable && !isId)
                    a.Remove();
            }
            return doc.ToString();
        }
        void RemoveCsIdGuids(string source, string target) {
            string file = File.ReadAllText(Path.Combine(TargetThemeDir, source));
            // Keeps the id up to and including its first "_" plus digits and drops the rest.
            // "Brush_12_abc" becomes "Brush_12" and "A_1_B_2" becomes "A_1". Ids without an
            // underscore followed by digits are left unchanged.
            var regex = new Regex(@"cs:id=""(.*?_[0-9]+)(_.*?)?""");
            file = regex.Replace(file, m => string.Format(@"cs:id=""{0}""", m.Groups[1].Value));
            file = RemoveDerivedAnnotations(file);
            string targetPath = Path.Combine(TargetThemeDir, target);
            Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
            File.WriteAllText(targetPath, file);
        }
        /// <summary>
        /// No file name conversion is applied here. Only the folder part passes through
        /// renameFolder.
        /// </summary>
        public static string ProcessTemplatedXamlFile(string file, string theme, string newTheme, string templatesFolder, Action<string, string> action, Func<string, string> renameFolder) {
            return ProcessFile(file, theme, newTheme, action, null, renameFolder);
        }
        /// <summary>
        /// After the usual renaming, the theme is appended to the file stem. For example, stem
        /// "Button" with theme "Base" gives "Button_Base.xaml".
        /// </summary>
        public static string ProcessNonTemplatedXamlFile(string file, string theme, string colorScheme, Action<string, string> action) {
            return ProcessFile(file, theme, colorScheme, action, x => string.Format("{0}_{1}", x, theme));
        }
        /// <summary>
        /// First the theme folder is renamed, then a theme-named file is renamed to colorScheme
        /// plus ".xaml". The optional converters then adjust the stem and the folder. The action
        /// receives the original relative path and the new one. For a bare file name,
        /// GetDirectoryName returns "", so Combine yields just the new name.
        /// </summary>
        public static string ProcessFile(string file, string theme, string colorScheme, Action<string, string> action, Func<string, string> convertFileName = null, Func<string, string> convertFolder = null) {
            var renameThemeFileRegex = ThemeProcessor.CreateRenameThemeFileRegex(theme);
            var renameThemeFolderRegex = ThemeProcessor.CreateRenameThemeFolderRegex(theme, null);
            string modifiedFolder = renameThemeFolderRegex.Replace(file, colorScheme);
            string modifiedFile = renameThemeFileRegex.Replace(modifiedFolder, string.Format("{0}.xaml", colorScheme));
            string fileName = Path.GetFileNameWithoutExtension(modifiedFile);
            string extension = Path.GetExtension(modifiedFile);
            var file_name = (convertFileName ?? (x => x)).Invoke(fileName);
            string file_newFileName = string.Format("{0}{1}", file_name, extension);
            var file_folder = (convertFolder ?? (x => x)).Invoke(Path.GetDirectoryName(modifiedFile));
            string file_newTargetFile = Path.Combine(file_folder, file_newFileName);
            action(file, file_newTargetFile);
            return file_newTargetFile;
        }
        /// <summary>
        /// Reads from the source directory and writes to the target directory. The color scheme is
        /// applied only when one is given, but formatting with the theme names always runs.
        /// </summary>
        void ApplyColorScheme(string sourceFile, string targetFile, string theme, string newTheme, ColorScheme colorScheme, Func<string, string> convertTargetFile = null) {
            convertTargetFile = convertTargetFile ?? (x => x);
            FastThemeProcessor.Xaml xaml = LoadTargetXaml(sourceFile);
            if(colorScheme != null)
                ThemeProcessor.Apply(xaml, sourceFile, colorScheme, false, null);
            ThemeProcessor.Format(xaml, theme, newTheme);
            SaveTargetXaml(xaml, convertTargetFile(targetFile));
        }
        FastThemeProcessor.Xaml LoadTargetXaml(string sourceFileName) {
            return new FastThemeProcessor.Xaml(Path.Combine(SourceThemeDir, sourceFileName));
        }
        void SaveTargetXaml(FastThemeProcessor.Xaml xaml, string targetFileName) {
            string targetPath = Path.Combine(this.TargetThemeDir, targetFileName);
            FileHelper.EnsureTargetDirExists(targetPath);
            xaml.Save(targetPath);
        }
        /// <summary>
        /// The source path is relative to the source directory and the target path is relative to
        /// the target directory. Missing target folders are created before the write.
        /// </summary>
        void ProcessTextFile(string sourceFile, string targetFile, bool removeAssemblyKeyFile) {
            string text = FileHelper.ReadTextFile(Path.Combine(SourceThemeDir, sourceFile));
            text = ReplaceThemeName(text);
            if(removeAssemblyKeyFile)
                text = ReplaceAssemblyKeyFile(text);
            string targetPath = Path.Combine(this.TargetThemeDir, targetFile);
            FileHelper.EnsureTargetDirExists(targetPath);
            FileHelper.WriteTextFile(targetPath, text);
        }
        /// <summary>
        /// Overwrites an existing target file and clears its read-only flag.
        /// </summary>
        protected virtual void ProcessResourceFile(string source, string target) {
            string sourcePath = Path.Combine(SourceThemeDir, source);
            string targetPath = Path.Combine(TargetThemeDir, target);
            FileHelper.EnsureTargetDirExists(targetPath);
            File.Copy(sourcePath, targetPath, true);
            FileHelper.ResetReadOnly(targetPath);
        }
        protected virtual void AddTargetsFile() {
            CopyThemeEditorTargetsFile();
            AddThemeEditorTargetsImportTag();
        }
        void CopyThemeEditorTargetsFile() {
            string targetPath = Path.Combine(TargetThemeDir, ThemeEditorTargetsFile);
            string content = FileHelper.ReadTextFileFromResources("ThemeEditor.targets");
            // Clears the read-only flag first so an existing read-only copy can be overwritten.
            FileHelper.ResetReadOnly(targetPath);
            FileHelper.EnsureTargetDirExists(targetPath);
            FileHelper.WriteTextFile(targetPath, content);
        }
        /// <summary>
        /// Returns early when a matching import exists, so repeated calls never add duplicates.
        /// Otherwise the import goes right after the last existing Import, or at the end of the
        /// project when there is none.
        /// </summary>
        void AddThemeEditorTargetsImportTag() {
            if(ThemeEditorTargetsTagExists())
                return;
            XName importTag = SourceCsProj.Project.Name.Namespace + "Import";
            XElement import = new XElement(importTag, new XAttribute("Project", ThemeEditorTargetsFile));
            XElement lastImport = SourceCsProj.Project.Elements(importTag).LastOrDefault();
            if(lastImport != null)
                lastImport.AddAfterSelf(import);
            else
                SourceCsProj.Project.Add(import);
        }
        bool ThemeEditorTargetsTagExists() {
            XName importTag = SourceCsProj.Project.Name.Namespace + "Import";
            // The path is compared case-insensitively against the Project attribute of each
            // top-level Import.
            return SourceCsProj.Project.Elements(importTag).SelectMany(e => e.Attributes("Project")).Select(e => e.Value).Any(e => string.Compare(e, ThemeEditorTargetsFile, StringComparison.OrdinalIgnoreCase) == 0);
        }
        /// <summary>
        /// Blanks the key file value but keeps the element. The edited in-memory project is saved
        /// to the target path, and the source file on disk is never written.
        /// </summary>
        void SaveTargetCsProj(bool removeAssemblyKeyFile) {
            if(removeAssemblyKeyFile) {
                var assemblyOriginatorKeyFile = SourceCsProj.AssemblyKey;
                if(assemblyOriginatorKeyFile != null)
                    assemblyOriginatorKeyFile.Value = "";
            }
            SourceCsProj.Save(TargetCsProjPath);            
        }
        /// <summary>
        /// Builds the solution from an embedded template, using the replacement string and the GUID
        /// set by UpdateGuid.
        /// </summary>
        void SaveTargetSln(bool shortPaths) {
            FileHelper.CreateSln(GetTemplateSln(), TargetSlnPath, GetSlnReplaceString(), Guid, shortPaths);
        }
        string GetTemplateSln() {
            return FileHelper.ReadTextFileFromResources("ThemeProcessor.Template.sln");
        }
        /// <summary>
        /// Defaults to the target theme name. Subclasses can substitute another string for the
        /// solution template.
        /// </summary>
        protected virtual string GetSlnReplaceString() {
            return TargetThemeName;
        }
    }
}
