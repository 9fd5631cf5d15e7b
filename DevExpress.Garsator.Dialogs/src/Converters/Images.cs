/*
 * Provides the markup extensions and value converters that dialog XAML uses for images and for
 * state driven by enumerables. SVG glyphs are loaded from resources in the assembly that defines
 * IShellObject. DialogSvgImageConverter keeps the service provider it receives as a markup
 * extension, asks a subclass for a relative path for each bound value, and passes that path to one
 * shared DialogsSvgImageExtension. The enumerable converters turn "the bound value is a non-null
 * sequence", optionally also requiring more than one element, into a boolean or a Visibility.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Markup;
using System.IO;
using DevExpress.Dialogs.Core.Items;
using DevExpress.Garsator.Dialogs.Controls;
using DevExpress.Garsator.Grid;
using DevExpress.Garsator.Editors.Themes;
using DevExpress.Garsator.Core.Native;
using System.Linq;
using DevExpress.Dialogs.Core.Base;
using System.Windows.Interop;
using DevExpress.Utils;
using DevExpress.Dialogs.Core.View;
using DevExpress.Garsator.Core;
namespace DevExpress.Garsator.Dialogs.Converters {
    public class DialogsSvgImageExtension : SvgImageSourceExtension {
        public string Path { get; set; }
        protected override Stream CreateSvgStream(IServiceProvider serviceProvider) {
            // The relative Path is resolved against that assembly's resources every time a stream
            // is created, so Path must be set before this call.
            Uri = AssemblyHelper.GetResourceUri(typeof(IShellObject).Assembly, Path);
            return base.CreateSvgStream(serviceProvider);
        }
    }
    /// <summary>
    /// Returns itself as its markup value and reports an empty child list for every item.
    /// </summary>
    public class DetailsNodeChildSelector : MarkupExtension, IChildNodesSelector {
        public override object ProvideValue(IServiceProvider serviceProvider) {
            return this;
        }
        public IEnumerable SelectChildren(object item) {
            return new object[0];
        }
    }
    public class DetailsNodeImageSelector : TreeListNodeImageSelector {
        public override ImageSource Select(DevExpress.Garsator.Grid.TreeList.TreeListRowData rowData) {
            // A row that is not an IShellObject becomes null here, and GetImageCore then returns
            // null instead of throwing.
            return PlatformHelper.GetImage(rowData.Row as IShellObject, ViewMode.FilesAndDirectoriesDetails);
        }
    }
    public abstract class DialogSvgImageConverter : MarkupExtension, IValueConverter {
        /// <summary>
        /// One factory instance is reused for every conversion, and each Convert call overwrites
        /// its Path.
        /// </summary>
        readonly DialogsSvgImageExtension SvgImageFactory;
        IServiceProvider ServiceProvider { get; set; }
        public DialogSvgImageConverter() {
            SvgImageFactory = new DialogsSvgImageExtension();
        }
        /// <summary>
        /// A null or empty path from the subclass yields a null image. ServiceProvider holds
        /// whatever ProvideValue last received, and it is null if the converter was never used as a
        /// markup extension.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            string path = GetSvgPath(value);
            if (String.IsNullOrEmpty(path)) {
                return null;
            }
            SvgImageFactory.Path = path;
            return SvgImageFactory.ProvideValue(ServiceProvider);
        }
        protected abstract string GetSvgPath(object value);
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }
        public override object ProvideValue(IServiceProvider serviceProvider) {
            ServiceProvider = serviceProvider;
            return this;
        }
    }
    public class ViewModeToGlyphConverter : DialogSvgImageConverter, IValueConverter {
        protected override string GetSvgPath(object value) {
            // The cast requires a boxed ViewMode. Undefined maps to no image; any other value maps
            // to a path such as Images/Svg/ViewMode_IconsMedium.svg for IconsMedium.
            var value2 = (ViewMode)value;
            if (value2 == ViewMode.Undefined) {
                return null;
            }
            string formatString = "Images/Svg/ViewMode_{0}.svg";
            return String.Format(formatString, value2.ToString());
        }
    }
    public class EnumerableToBooleanConverter : MarkupExtension, IValueConverter {
        public bool IsEmptyVisible { get; set; }
        public EnumerableToBooleanConverter() {
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            var enumerable = value as IEnumerable<object>;
            // A List<int> is not an IEnumerable<object>, so it counts as false just like null. A
            // non-null sequence is true unless CheckEnumerableCount rejects it. IsEmptyVisible
            // inverts the result, so null with IsEmptyVisible set yields true.
            bool condition = enumerable != null && CheckEnumerableCount(enumerable);
            return ConvertEnumerableBoolean(IsEmptyVisible ? !condition : condition);
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { throw new NotImplementedException(); }
        public override object ProvideValue(IServiceProvider serviceProvider) {
            return this;
        }
        protected virtual bool CheckEnumerableCount(IEnumerable<object> source) {
            return true;
        }
        protected virtual object ConvertEnumerableBoolean(bool enumerableBoolean) {
            return enumerableBoolean;
        }
    }
    public class EnumerableToVisibilityConverter : EnumerableToBooleanConverter {
        protected override object ConvertEnumerableBoolean(bool enumerableBoolean) {
            return enumerableBoolean ? Visibility.Visible : Visibility.Collapsed;
        }
    }
    public class BreadCrumbHistoryEnabledCoverter : EnumerableToBooleanConverter {
        protected override bool CheckEnumerableCount(IEnumerable<object> source) {
            // The result is true only with at least two entries, so a history holding just the
            // current item gives false. Count() may enumerate the whole sequence.
            return source.Count() > 1;
        }
    }
    public class BreadCrumbHistoryButtonGlyphConverter : DialogSvgImageConverter {
        protected override string GetSvgPath(object value) {
            // The cast requires a boxed BreadCrumbHistoryItemType; for example, Current yields
            // Images/Svg/HistoryCurrentItemType.svg.
            var itemType = (BreadCrumbHistoryItemType)value;
            string formatString = "Images/Svg/History{0}ItemType.svg";
            return String.Format(formatString, itemType.ToString());
        }
    }
}
