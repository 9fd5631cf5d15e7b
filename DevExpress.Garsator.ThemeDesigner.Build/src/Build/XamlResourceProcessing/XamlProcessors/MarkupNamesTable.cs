/*
 * Holds a set of element names read line by line from one of two embedded text resources, so
 * callers can test whether a XAML element's local name is listed.
 */
using System.IO;
using System.Reflection;
using System.Collections.Generic;

namespace DevExpress.Build.XamlResourceProcessing.XamlProcessors {
	class MarkupNamesTable {
		readonly Dictionary<string, bool> table;
		public MarkupNamesTable() {
			table = new Dictionary<string, bool>();
		}
		public void LoadTable(bool isDependencyObject) {
			string resourceName = "";
			if(isDependencyObject) {
				resourceName = "DevExpress.Garsator.ThemeDesigner.Build.Resources.ValidNames.txt";
			}
			else {
				resourceName = "DevExpress.Garsator.ThemeDesigner.Build.Resources.ValidNamesNonDependencyObject.txt";
			}
			// A missing resource gives a null stream, and the StreamReader constructor then
			// throws.
			Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
			StreamReader reader = new StreamReader(stream);
			string name;
			while((name = reader.ReadLine()) != null) {
				// Duplicate lines are skipped, so repeated LoadTable calls merge lists into one
				// table without failing.
				if(!table.ContainsKey(name))
					table.Add(name, true);
			}
		}
		public bool Contains(string name) {
			return table.ContainsKey(name);
		}
	}
}
