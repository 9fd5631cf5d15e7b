/*
 * Builds registry paths and scans folders for an installed component suite. GetCorrectRegistryKey
 * chooses between two key layouts by version number. Each layout passes through
 * GetRegistryKeyByOSVersion, which inserts Wow6432Node\ on 64-bit systems. Other helpers keep only
 * version-named subkeys above a threshold and locate a DevExpress.Data assembly under either of
 * two relative bin folders.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Microsoft.Win32;

namespace DevExpress.Garsator.ThemeDesigner {
    public class RegistryHelper {
        public static List<string> GetInstalledDxPerienceVersions() {
            var list = new List<string>();
            return list;
        }

        static string DxPerienceRegistryKeyOld {
            get {
                return GetRegistryKeyByOSVersion(@"SOFTWARE\{0}DevExpress\Components\");
            }
        }

        static string DxPerienceRegistryKeyNew {
            get {
                return GetRegistryKeyByOSVersion(@"SOFTWARE\{0}DevExpress\DXperience\");
            }
        }

        static string GetCorrectDXBinLocation(string dxPerienceDir) {
            // Search version without using the Registry
            var result = "";
            try {
                // dxPerienceDir is joined by plain concatenation, so it must end with a path
                // separator, as in "C:\DX\" followed by "Components\Bin\Framework".
                if (Directory.Exists(dxPerienceDir + DXBinLocationOld))
                {
                    // The older folder layout is used whenever its folder exists. The first
                    // matching DevExpress.Data.*.dll path is returned.
                    result = Directory.GetFiles(dxPerienceDir + DXBinLocationOld, "DevExpress.Data.*.dll", SearchOption.TopDirectoryOnly)[0];
                }
                else
                {
                    result = Directory.GetFiles(dxPerienceDir + DXBinLocationNew, "DevExpress.Data.*.dll", SearchOption.TopDirectoryOnly)[0];
                }
            } catch { }
            // Any failure leaves the empty string, including the case where no file matches and
            // the [0] index throws.
            return result;
        }

        public static string GetCorrectRegistryKey(string targetVersion) {
            // Parsed with the invariant culture, so "13.1" always means 13.1. A non-numeric string
            // throws FormatException.
            var version = double.Parse(targetVersion, CultureInfo.InvariantCulture);
            // Versions from 12 up to the 13.1000005 limit use the newer key. So "12.2" and "13.1"
            // choose DXperience, while "11.2" and "13.2" choose Components.
            if (version >= 12 && version <= 13.1000005)
                return DxPerienceRegistryKeyNew;
            else
                return DxPerienceRegistryKeyOld;
        }

        // Can't simply Wow6432Node in all cases
        // Ref : http://stackoverflow.com/questions/1637643/c-sharp-get-this-registry-key-of-both-os-64-bits-and-32bits
        static string GetRegistryKeyByOSVersion(string registryKey) {
            // On a 64-bit OS, "SOFTWARE\{0}DevExpress\DXperience\" becomes
            // "SOFTWARE\Wow6432Node\DevExpress\DXperience\". On a 32-bit OS the {0} is simply
            // removed.
            return string.Format(registryKey, RegistrySubFolderFor64BitOS);
        }

        static string RegistrySubFolderFor64BitOS {
            get {
                if(!Is64bitOS)
                    return string.Empty;
                return "Wow6432Node\\";
            }
        }

        static bool Is64bitOS {
            // The ProgramFiles(x86) environment variable exists only on 64-bit Windows, so this
            // tests the OS bitness rather than the process's bitness.
            get { return Environment.GetEnvironmentVariable("ProgramFiles(x86)") != null; }
        }

        static string[] GetMajors(RegistryKey dxRootKey) {
            if (dxRootKey != null) {
                var majors = dxRootKey.GetSubKeyNames();
                return ConstrainMajors(majors);
            }
            // A null root key gives null rather than an empty array.
            return null;
        }

        static string[] ConstrainMajors(string[] majors) {
            var constrainedMajors = new List<string>();
            foreach (var major in majors) {
                double val = 0;
                // The first character of each subkey name is skipped before parsing, so "v12.1" is
                // read as 12.1.
                var isDouble = double.TryParse(major.Substring(1), NumberStyles.Float, CultureInfo.InvariantCulture, out val);
                // Only versions strictly above 11.1 are kept: "v11.2" stays, while "v11.1" and
                // unparsable names are dropped.
                if (isDouble && val > 11.1)
                    constrainedMajors.Add(major);
            }
            return constrainedMajors.ToArray();
        }

        static string DXBinLocationOld {
            get {
                return @"Components\Bin\Framework";
            }
        }

        static string DXBinLocationNew {
            get {
                return @"Bin\Framework";
            }
        }
    }
}
