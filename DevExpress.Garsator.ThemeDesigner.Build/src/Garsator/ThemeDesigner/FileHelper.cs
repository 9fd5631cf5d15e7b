/*
 * Static file-system and XAML serialization helpers used to produce theme projects. Text files are
 * read and written whole. Solution templates are filled by placeholder replacement and then
 * written through EnsureTargetDirExists and WriteTextFile. Directories are copied or emptied
 * recursively. FormatXaml and SaveXaml both serialize XDocuments as UTF-8 with four-space
 * indentation and no XML declaration. GUIDs come either fresh from Guid.NewGuid or repeatably from
 * an assembly name.
 */
using DevExpress.ThemeDesigner;
using DevExpress.Garsator.ThemeDesigner.FastThemeProcessor;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace DevExpress.Garsator.ThemeDesigner
{
    public static class FileHelper
    {
        public static string ReadTextFile(string file)
        {
            // Only IOException, which includes a missing file or folder, becomes a null result.
            // Other errors, such as UnauthorizedAccessException, still propagate.
            try
            {
                using (Stream stream = File.OpenRead(file))
                using (StreamReader reader = new StreamReader(stream))
                    return reader.ReadToEnd();
            }
            catch (IOException)
            {
                return null;
            }
        }

        public static void WriteTextFile(string file, string content)
        {
            // FileMode.Create truncates an existing file, so afterwards the file holds exactly
            // content.
            using (Stream stream = File.Open(file, FileMode.Create))
            using (StreamWriter writer = new StreamWriter(stream))
            {
                writer.Write(content);
                writer.Flush();
            }
        }

        public static string ReadTextFileFromResources(string file)
        {
            // The resource name is the "DevExpress.Garsator.ThemeDesigner.Build." prefix plus the file
            // name. A missing resource gives a null stream.
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("DevExpress.Garsator.ThemeDesigner.Build." + file))
            using (StreamReader reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }

        public static void EnsureTargetDirExists(string file)
        {
            // For "C:\out\Theme\Theme.sln" this is "C:\out\Theme". CreateDirectory also creates
            // any missing parent folders.
            var directory = Path.GetDirectoryName(file);
            if (!Directory.Exists(directory))
                Directory.CreateDirectory(directory);
        }

        public static string GetProjectGuid()
        {
            return GetGuid(true);
        }

        public static string GetAssemblyGuid()
        {
            return GetGuid(false);
        }

        static string GetGuid(bool braces)
        {
            // "B" gives the braced form and "D" the bare hyphenated form. Both are upper-cased.
            return Guid.NewGuid().ToString(braces ? "B" : "D").ToUpper();
        }

        /// <summary>
        /// Unlike GetProjectGuid, this maps the same name to the same GUID on every call.
        /// </summary>
        public static string GetProjectGuidByAssemblyName(string assemblyName)
        {
            using (var md5 = SHA1.Create())
            {
                // Hashes the name with SHA-1 and keeps the first 16 of its 20 bytes as the GUID
                // bytes. Because of Encoding.Default, the bytes (and so the GUID) of a non-ASCII
                // name depend on the platform's default encoding.
                var hash = md5.ComputeHash(Encoding.Default.GetBytes(assemblyName));
                var guidBytes = new byte[16];
                Array.Copy(hash, guidBytes, 16);
                var guid = new Guid(guidBytes);
                // Returned in braced lower-case form, unlike the upper-cased output of GetGuid.
                return guid.ToString("B");
            }
        }

        public static void CreateSln(string content, string targetPath, string themeName, string guid, bool shortPaths)
        {
            string fullThemeName = "DevExpress.Garsator.Themes." + themeName;
            // FULLTHEMENAME must be replaced first. THEMENAME is a substring of it, so the reverse
            // order would turn FULLTHEMENAME into "FULL" followed by the full theme name.
            content = content.Replace("FULLTHEMENAME", fullThemeName);
            // With shortPaths, themeName "Blue" is inserted as "Blue"; otherwise it is inserted as
            // "DevExpress.Garsator.Themes.Blue".
            content = content.Replace("THEMENAME", shortPaths ? themeName : fullThemeName);
            // A null or empty guid argument gets a fresh random braced GUID in its place.
            content = content.Replace(@"{XXXXXXXX-XXXX-XXXX-XXXX-XXXXXXXXXXXX}", string.IsNullOrEmpty(guid) ? GetProjectGuid() : guid);
            EnsureTargetDirExists(targetPath);
            WriteTextFile(targetPath, content);
        }

        /// <summary>
        /// Returns false for a missing file and true for a file that is already writable. Otherwise
        /// it tries to clear the read-only flag and ignores any failure. The result is taken from
        /// the local attributes value, not re-read from disk, so it is true for any existing file.
        /// </summary>
        public static bool ResetReadOnly(string path)
        {
            if (!File.Exists(path))
                return false;

            var attributes = File.GetAttributes(path);
            if ((attributes & FileAttributes.ReadOnly) == 0)
                return true;

            attributes &= ~FileAttributes.ReadOnly;
            try
            {
                File.SetAttributes(path, attributes);
            }
            catch
            {
            }
            return (attributes & FileAttributes.ReadOnly) == 0;
        }


        public static void EnsureWriteable(string path)
        {
        }

        /// <summary>
        /// Mirrors sourceDirPath into targetDirPath recursively. The target is deleted first, so
        /// anything already in it that is not in the source is lost.
        /// </summary>
        public static void CopyDirectory(string sourceDirPath, string targetDirPath)
        {
            if (Directory.Exists(targetDirPath))
            {
                Directory.Delete(targetDirPath, true);
            }

            var files = Directory.GetFiles(sourceDirPath);
            var dirs = Directory.GetDirectories(sourceDirPath);
            Directory.CreateDirectory(targetDirPath);

            foreach (var filePath in files)
            {
                var targetPath = Path.Combine(targetDirPath, Path.GetFileName(filePath));
                File.Copy(filePath, targetPath, true);
            }

            foreach (var dir in dirs)
            {
                // Subfolders whose path ends in "origin", the folder that GetOriginPath names
                // under a theme, are skipped with all their contents at every depth. Any folder
                // name ending in those letters, such as "neworigin", is skipped too.
                if (dir.EndsWith("origin")) continue;
                var targetSubDirPath = Path.Combine(targetDirPath, Path.GetFileName(dir));
                CopyDirectory(dir, targetSubDirPath);
            }
        }

        public static void DeleteDirectory(string path)
        {
            Directory.Delete(path, true);
        }

        /// <summary>
        /// Leaves an existing, empty folder at path. Any previous contents are removed recursively
        /// before the folder is recreated.
        /// </summary>
        public static void CreateEmptyDirectory(string path)
        {
            if (Directory.Exists(path))
                Directory.Delete(path, true);
            Directory.CreateDirectory(path);
        }

        public static void CopyFiles(string sourceDir, string targetDir, List<string> files)
        {
            // Each entry in files is a path relative to both folders, and the file is copied to
            // the same relative place in targetDir. The target's subfolders must already exist,
            // and existing files are overwritten.
            files.ForEach(x => File.Copy(Path.Combine(sourceDir, x), Path.Combine(targetDir, x), true));
        }

        public static string FormatXaml(XDocument doc)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // FormatXaml and SaveXaml use identical settings, so the text returned here
                // matches what SaveXaml writes to disk.
                var settings = new XmlWriterSettings();
                settings.Encoding = Encoding.UTF8;
                settings.Indent = true;
                settings.IndentChars = new string(' ', 4);
                settings.OmitXmlDeclaration = true;
                using (XmlWriter xmlWriter = XmlWriter.Create(stream, settings))
                {
                    doc.WriteTo(xmlWriter);
                }
                // The XmlWriter must be disposed before rewinding, because that is what flushes
                // its buffered output into the stream. CloseOutput defaults to false, so the
                // MemoryStream stays open for reading.
                stream.Position = 0;
                using (StreamReader reader = new StreamReader(stream))
                {
                    // With Encoding.UTF8 the writer emits a byte-order mark. StreamReader detects
                    // it and drops it, so the string starts with the root element.
                    return reader.ReadToEnd();
                }
            }
        }

        public static void SaveXaml(XDocument doc, string path)
        {
            var settings = new XmlWriterSettings();
            settings.Encoding = Encoding.UTF8;
            settings.Indent = true;
            settings.IndentChars = new string(' ', 4);
            settings.OmitXmlDeclaration = true;
            // Creates or overwrites the file at path. Its folder must already exist.
            using (XmlWriter xmlWriter = XmlWriter.Create(path, settings))
            {
                doc.WriteTo(xmlWriter);
            }
        }

        /// <summary>
        /// Inserts one newline text node after each direct child element of the root, or a double
        /// newline when doubleNewLine is set. Deeper elements are left untouched. The loop uses the
        /// eager ForEach extension.
        /// </summary>
        public static void AddLineBreaks(XDocument doc, bool doubleNewLine = false)
        {
            string breakLine = Environment.NewLine;
            if (doubleNewLine)
            {
                breakLine += Environment.NewLine;
            }
            doc.Root.Elements()
                .ForEach(x => x.AddAfterSelf(breakLine));
        }

        public static void RemoveFilesFromDirectoryRecursive(string directory)
        {
            // Collects the files in all subfolders before deleting any of them. The folders
            // themselves are left in place.
            string[] files = Directory.GetFiles(directory, "*", SearchOption.AllDirectories);
            foreach (var file in files)
            {
                try
                {
                    // Clearing attributes such as ReadOnly lets File.Delete remove protected
                    // files. A file that still cannot be deleted is skipped silently.
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }
                catch { }
            }
        }
    }
}
