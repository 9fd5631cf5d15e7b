/*
 * Path helpers for IBreadCrumbDataAdapter, built around a backslash separator.
 */
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Garsator.Dialogs.Controls {
	static class BreadCrumbHelper {
		public static char PathSeparator {
			get { return '\\'; }
		}
		public static IEnumerable<string> GetPaths(this IBreadCrumbDataAdapter dataAdapter, IEnumerable<object> items) {
			return items.Select((x) => dataAdapter.GetPath(x));
		}
		/// <summary>
		/// Cuts the path at its last backslash and parses what comes before it. For example,
		/// "C:\Users\Docs" parses "C:\Users", and "C:\Users\" parses "C:\Users". A path with no
		/// backslash is parsed whole.
		/// </summary>
		public static object GetParentByPath(this IBreadCrumbDataAdapter dataAdapter, string path) {
			string parentPath = null;
			for(int charIndex = path.Length - 1; charIndex >= 0; charIndex--) {
				if(path[charIndex] == PathSeparator) {
					parentPath = path.Substring(0, charIndex);
					break;
				}
			}
			return dataAdapter.ParsePath(parentPath ?? path);
		}
	}
}
