/*
 * Sets the Foreground brush of the attached ContentControl from four brush properties, the item
 * type and the control's Tag. Attaching, and any change to a registered property, runs
 * OnParameterChanged. It does nothing until the control and all four brushes are set, and it skips
 * Wrapper items. When Foreground is the same brush as TextDefaultForeground, the control gets its
 * Tag as a Brush, or the sub-item or root-item default if Tag is null. Otherwise it gets
 * Foreground itself. Tag reaches the behavior through a one-way binding into ContentTag that
 * exists only while the behavior is attached.
 */
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Mvvm.UI.Interactivity.Internal;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm;
using System.Windows.Media;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Garsator.Accordion.Native;
using System.Linq.Expressions;
using System.Windows.Data;
using System.Windows.Threading;
using DevExpress.Garsator.Accordion.Themes;
using DevExpress.Garsator.Core.WPFCompatibility.Extensions;
using DevExpress.Garsator.Core.Native;

namespace DevExpress.Garsator.Accordion {
    public class AccordionItemForegroundBehavior : Behavior<ContentControl> {
        public static readonly DependencyProperty ItemDefaultForegroundProperty;
        public static readonly DependencyProperty RootItemDefaultForegroundProperty;
        public static readonly DependencyProperty TextDefaultForegroundProperty;
        public static readonly DependencyProperty ForegroundProperty;
        public static readonly DependencyProperty ItemTypeProperty;
        public static readonly DependencyProperty ContentTagProperty;

        static AccordionItemForegroundBehavior() {
            // Every property shares OnParameterChanged as its change callback, so the brush is
            // recomputed whenever any input changes; ItemType starts as SubItem and every brush
            // starts null, which keeps the behavior inactive until all four brushes are assigned.
            DependencyPropertyRegistrator<AccordionItemForegroundBehavior>.New()
                .Register(x => x.ItemDefaultForeground, out ItemDefaultForegroundProperty, (Brush)null, x => x.OnParameterChanged())
                .Register(x => x.RootItemDefaultForeground, out RootItemDefaultForegroundProperty, (Brush)null, x => x.OnParameterChanged())
                .Register(x => x.TextDefaultForeground, out TextDefaultForegroundProperty, (Brush)null, x => x.OnParameterChanged())
                .Register(x => x.Foreground, out ForegroundProperty, (Brush)null, x => x.OnParameterChanged())
                .Register(x => x.ItemType, out ItemTypeProperty, AccordionItemType.SubItem, x => x.OnParameterChanged())
                .Register(x => x.ContentTag, out ContentTagProperty, default(object), x => x.OnParameterChanged());
        }

        protected override void OnAttached() {
            base.OnAttached();
            // Binding the control's Tag into ContentTag means a later Tag change also reruns the
            // callback; without it a changed Tag would not recolor the item.
            BindingOperations.SetBinding(this, ContentTagProperty, new Binding("Tag") { Source = AssociatedObject, Mode = BindingMode.OneWay });
            // Callbacks fired before attaching returned early because AssociatedObject was null,
            // so the brush is computed once here with the values already set.
            OnParameterChanged();
        }
        protected override void OnDetaching() {
            base.OnDetaching();
            BindingOperations.ClearBinding(this, ContentTagProperty);
        }

        private void OnParameterChanged() {
            // While any brush is null the control is left untouched and keeps whatever foreground
            // it already had; Wrapper items are never recolored at all.
            if (AssociatedObject == null || ItemDefaultForeground == null || RootItemDefaultForeground == null || Foreground == null || TextDefaultForeground == null || ItemType == AccordionItemType.Wrapper)
                return;

            // Any type other than SubItem uses the root default here, since Wrapper has already
            // been filtered out above.
            SetForeground(ItemType == AccordionItemType.SubItem ? ItemDefaultForeground : RootItemDefaultForeground);
        }

        private void SetForeground(Brush defaultForeground) {
            // Brush does not overload ==, so this checks for the same brush instance. For example,
            // if Foreground is the TextDefaultForeground instance and Tag is null, a SubItem gets
            // ItemDefaultForeground. A non-null Tag that is not a Brush makes the cast throw
            // InvalidCastException.
            AssociatedObject.Foreground = Foreground == TextDefaultForeground
                ? (Brush)(ContentTag ?? defaultForeground)
                : Foreground;
        }

        public Brush ItemDefaultForeground {
            get { return (Brush)GetValue(ItemDefaultForegroundProperty); }
            set { SetValue(ItemDefaultForegroundProperty, value); }
        }
        public Brush RootItemDefaultForeground {
            get { return (Brush)GetValue(RootItemDefaultForegroundProperty); }
            set { SetValue(RootItemDefaultForegroundProperty, value); }
        }
        public Brush TextDefaultForeground {
            get { return (Brush)GetValue(TextDefaultForegroundProperty); }
            set { SetValue(TextDefaultForegroundProperty, value); }
        }
        public Brush Foreground {
            get { return (Brush)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }
        public AccordionItemType ItemType {
            get { return (AccordionItemType)GetValue(ItemTypeProperty); }
            set { SetValue(ItemTypeProperty, value); }
        }

        /// <summary>
        /// Filled by the Tag binding while attached; setting it directly is overwritten by the next
        /// Tag change.
        /// </summary>
        public object ContentTag {
            get { return GetValue(ContentTagProperty); }
            set { SetValue(ContentTagProperty, value); }
        }
    }
}
