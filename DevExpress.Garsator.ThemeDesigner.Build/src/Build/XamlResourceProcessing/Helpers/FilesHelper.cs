/*
 * Maps XAML source files, their temporary "internal" copies, compiled BAML outputs and temp build
 * folders to one another as path strings, and performs the few file operations a
 * resource-processing build step needs. An internal name is a fixed prefix placed before a file
 * name, and the reverse mapping strips that prefix again. Most relative paths are resolved against
 * the process's current directory, which is treated as the project directory, so callers must run
 * with that directory set. Up-to-date checks compare the last-write times of a XAML file and its
 * BAML counterpart.
 */
using System;
using System.IO;
using System.Globalization;
using Microsoft.Build.Framework;

namespace DevExpress.Build.XamlResourceProcessing.Helpers {
    public static class FilesHelper {
        public const string internalNamePrefix = "__temp_file__";

        /// <summary>
        /// Returns false instead of throwing when the directory cannot be created, so callers must
        /// check the result.
        /// </summary>
        public static bool PrepareOutputDir(string outputFilePath) {
            string outputDirectory = Path.GetDirectoryName(outputFilePath);
            try {
                if(!Directory.Exists(outputDirectory))
                    Directory.CreateDirectory(outputDirectory);
                return true;
            }
            catch {
                return false;
            }
        }
        public static string GetInternalFileNameByName(string fileName) {
            return internalNamePrefix + fileName;
        }
        /// <summary>
        /// Returns null for names without the prefix; for example, "__temp_file__Theme.xaml" gives
        /// "Theme.xaml".
        /// </summary>
        public static string GetFileNameByInternalName(string internalName) {
            if(!internalName.StartsWith(internalNamePrefix))
                return null;
            return internalName.Substring(internalNamePrefix.Length);
        }
        /// <summary>
        /// A file name without the prefix yields null here, and Path.Combine rejects null with an
        /// exception.
        /// </summary>
        public static string GetFilePathByInternalFilePath(string filePath) {
            return Path.Combine(Path.GetDirectoryName(filePath), GetFileNameByInternalName(Path.GetFileName(filePath)));
        }
        public static string GetInternalFilePathByFilePath(string filePath) {
            return Path.Combine(Path.GetDirectoryName(filePath), GetInternalFileNameByName(Path.GetFileName(filePath)));
        }
        /// <summary>
        /// Copies with overwrite and leaves the old file in place; a missing source is silently
        /// ignored.
        /// </summary>
        public static void RenameFile(string oldFilePath, string newFilePath) {
            if(!File.Exists(oldFilePath))
                return;
            File.Copy(oldFilePath, newFilePath, true);
        }
        public static void CopyFile(string sourceFilePath, string targetFilePath) {
            File.Copy(sourceFilePath, targetFilePath, true);
        }

        public static string GetResultFileName(string xamlFilePath) {
            return GetInternalFileNameByName(Path.GetFileName(xamlFilePath));
        }
        public static string GetResultFilePath(string xamlFilePath, string outputDir) {
            return Path.Combine(outputDir, GetResultFileName(xamlFilePath));
        }
        public static string GetProjectDirectory() {
            return Directory.GetCurrentDirectory();
        }
        /// <summary>
        /// Cuts the project directory and its separator off the front, so xamlFilePath must be
        /// absolute and lie under it. For project C:\P, file C:\P\Themes\A.xaml and base obj, the
        /// result is "obj\themes\a.baml": the whole path is lowercased, and every ".xaml" in it is
        /// replaced.
        /// </summary>
        public static string GetCorrespondingBamlFilePath(string xamlFilePath, string bamlsBaseDir) {
            string sourceFileRelativePath = xamlFilePath.Substring(GetProjectDirectory().Length + 1);
            return Path.Combine(bamlsBaseDir, sourceFileRelativePath).ToLower(CultureInfo.CurrentUICulture).Replace(".xaml", ".baml");
        }
        /// <summary>
        /// Unlike the method above, this one expects xamlFilePath to be relative to the project
        /// already.
        /// </summary>
        public static string GetBamlFilePath(string xamlFilePath, string bamlsBaseDir) {
            return Path.Combine(bamlsBaseDir, xamlFilePath).ToLower(CultureInfo.CurrentUICulture).Replace(".xaml", ".baml");
        }
        public static string GetFullFileName(string relativeFileName) {
            return Path.Combine(GetProjectDirectory(), relativeFileName);
        }
        /// <summary>
        /// A missing file on either side counts as changed, and equal timestamps count as
        /// unchanged.
        /// </summary>
        public static bool IsXamlFileNotChanged(string xamlFilePath, string bamlsBaseDir) {
            string bamlFilePath = GetCorrespondingBamlFilePath(xamlFilePath, bamlsBaseDir);
            if(!File.Exists(xamlFilePath) || !File.Exists(bamlFilePath))
                return false;

            return File.GetLastWriteTime(xamlFilePath) <= File.GetLastWriteTime(bamlFilePath);
        }
        public static string GetResultFilePath(ITaskItem taskItem) {
            return GetResultFilePath(GetSourceFilePath(taskItem), GetResultOutputDir(taskItem));
        }
        public static string GetSourceFilePath(ITaskItem taskItem) {
            string path = GetProjectDirectory();
            return Path.Combine(path, taskItem.ItemSpec);
        }
        /// <summary>
        /// ItemSpec is relative to the project, so the result file lands in the same folder as its
        /// source.
        /// </summary>
        public static string GetResultOutputDir(ITaskItem taskItem) {
            string path = GetProjectDirectory();
            return Path.Combine(path, Path.GetDirectoryName(taskItem.ItemSpec));
        }
        public static string GetRelativeFileName(string xamlFilePath) {
            string projectDirectory = GetProjectDirectory();
            return xamlFilePath.Substring(projectDirectory.Length + 1);
        }
        /// <summary>
        /// Clears only the read-only bit and keeps the other attributes; a missing file is ignored.
        /// </summary>
        public static void ResetReadOnly(string path) {
            if(File.Exists(path)) {
                FileAttributes attributes = File.GetAttributes(path);
                attributes &= ~FileAttributes.ReadOnly;
                File.SetAttributes(path, attributes);
            }
        }

        /// <summary>
        /// A non-empty color scheme adds a subfolder: "a.xaml", "tmp", "Dark" gives
        /// &lt;project&gt;\tmp\Dark\a.xaml.
        /// </summary>
        public static string GetTempFilePath(string filePath, string baseTempFolder, string colorScheme, string projectDirectory = null) {
            string resultProjectDirectory = projectDirectory ?? GetProjectDirectory();
            if(!String.IsNullOrEmpty(colorScheme)) {
                return Path.Combine(resultProjectDirectory, baseTempFolder, colorScheme, filePath);
            }
            return Path.Combine(resultProjectDirectory, baseTempFolder, filePath);
        }
        /// <summary>
        /// Keeps the path from the first occurrence of tempFolder onward; for example,
        /// "C:\P\tmp\x.xaml" with "tmp" gives "tmp\x.xaml".
        /// </summary>
        public static string GetRelativeTempFilePath(string filePath, string tempFolder) {
            if(!filePath.Contains(tempFolder))
                return filePath;
            return filePath.Substring(filePath.IndexOf(tempFolder));
        }
        /// <summary>
        /// -1 marks a missing file, which no real tick count of a write time can equal.
        /// </summary>
        public static long GetTimestamp(string path) {
            if(!File.Exists(path))
                return -1;
            return File.GetLastWriteTime(path).Ticks;
        }
    }
}
