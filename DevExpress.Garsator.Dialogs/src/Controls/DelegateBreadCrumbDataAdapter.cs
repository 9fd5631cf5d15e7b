/*
 * Implements the breadcrumb data adapter by handing each interface member to a delegate supplied
 * at construction. This lets a caller describe a hierarchy of arbitrary objects without writing a
 * subclass. The seven delegates are stored once and never replaced. GetChildrenPaths is the only
 * member that combines two of them: it maps each child through the path delegate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using DevExpress.Mvvm.Native;

namespace DevExpress.Garsator.Dialogs.Controls {
	public class DelegateBreadCrumbDataAdapter : IBreadCrumbDataAdapter {
		readonly Func<object, string> GetDisplayData;
		readonly Func<object, ImageSource> GetImageSource;
		readonly Func<object, object> GetParent;
		readonly Func<object, bool> HasChildren; 
		readonly Func<object, IEnumerable<object>> GetChildren;
		readonly Func<object, string> GetPath;
		readonly Func<string, object> ParsePath;

		/// <summary>
		/// Delegates are stored as given with no null check, so a null argument only shows up when
		/// the matching interface member is called.
		/// </summary>
		public DelegateBreadCrumbDataAdapter(Func<object, string> getDisplayData, Func<object, ImageSource> getImageSource, Func<object, object> getParent, 
			Func<object, bool> hasChildren, Func<object, IEnumerable<object>> getChildren, Func<object, string> getPath, Func<string, object> parsePath) {
			GetDisplayData = getDisplayData;
			GetImageSource = getImageSource;
			GetParent = getParent;
			HasChildren = hasChildren;
			GetChildren = getChildren;
			GetPath = getPath;
			ParsePath = parsePath;
		}

		string IBreadCrumbDataAdapter.GetDisplayData(object item) {
			return GetDisplayData(item);
		}

		object IBreadCrumbDataAdapter.GetParent(object child) {
			return GetParent(child);
		}

		ImageSource IBreadCrumbDataAdapter.GetImageSource(object item) {
			return GetImageSource(item);
		}

		IEnumerable<object> IBreadCrumbDataAdapter.GetChldren(object parent) {
			return GetChildren(parent);
		}

		string IBreadCrumbDataAdapter.GetPath(object item) {
			return GetPath(item);
		}

		object IBreadCrumbDataAdapter.ParsePath(string path) {
			return ParsePath(path);
		}

		bool IBreadCrumbDataAdapter.HasChildren(object item) {
			return HasChildren(item);
		}

		IEnumerable<string> IBreadCrumbDataAdapter.GetChildrenPaths(object item) {
			// With skips the projection when the children delegate returns null, so the result is
			// then null rather than empty. Select is lazy, so the path delegate runs only as the
			// caller enumerates.
			return GetChildren(item).With(children => children.Select(x => GetPath(x)));
		}
	}
}
