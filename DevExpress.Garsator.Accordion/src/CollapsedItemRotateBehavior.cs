/*
 * Rotates a collapsed accordion item's element with a layout transform, but only while the
 * enclosing decorator reports a rotated view. On load it finds the parent ListBoxEditItem and the
 * CollapsedItemDecorator inside it. It then binds the private IsRotatedView property one way to
 * the decorator's rotated-view flag. A change to either dependency property rebuilds the
 * transform. Unload clears the binding and the decorator reference, so the transform is only
 * updated between load and unload.
 */
using System.Windows;
using DevExpress.Garsator.Core.Native;
using DevExpress.Garsator.Editors;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Mvvm.Native;
using System.Windows.Media;
using System.Windows.Data;
namespace DevExpress.Garsator.Accordion {
    public class CollapsedItemRotateBehavior : Behavior<FrameworkElement> {
        public static readonly DependencyProperty RotateAngleProperty = DependencyProperty.Register(
            "RotateAngle", typeof(double), typeof(CollapsedItemRotateBehavior), new PropertyMetadata(0.0, (d, e) => ((CollapsedItemRotateBehavior)d).UpdateTransform()));
        /// <summary>
        /// Private, so only the binding set in OnLoaded drives it.
        /// </summary>
        static readonly DependencyProperty IsRotatedViewProperty = DependencyProperty.Register(
            "IsRotatedView", typeof(bool), typeof(CollapsedItemRotateBehavior), new PropertyMetadata(false, (d, e) => ((CollapsedItemRotateBehavior)d).UpdateTransform()));

        /// <summary>
        /// Non-null only between load and unload; UpdateTransform does nothing while it is null.
        /// </summary>
        CollapsedItemDecorator decorator;

        public double RotateAngle {
            get { return (double)GetValue(RotateAngleProperty); }
            set { SetValue(RotateAngleProperty, value); }
        }
        bool IsRotatedView {
            get { return (bool)GetValue(IsRotatedViewProperty); }
            set { SetValue(IsRotatedViewProperty, value); }
        }

        protected override void OnAttached() {
            base.OnAttached();
            AssociatedObject.Loaded += OnLoaded;
            AssociatedObject.Unloaded += OnUnloaded;
        }
        protected override void OnDetaching() {
            AssociatedObject.Loaded -= OnLoaded;
            AssociatedObject.Unloaded -= OnUnloaded;
            base.OnDetaching();
        }
        void OnLoaded(object sender, RoutedEventArgs e) {
            var itemModel = LayoutHelper.FindParentObject<ListBoxEditItem>(AssociatedObject);
            decorator = LayoutHelper.FindElementByType<CollapsedItemDecorator>(itemModel);
            // If no decorator is found, no binding is made and IsRotatedView stays false. The
            // binding path is the name of ItemPresenter's property, resolved against the
            // decorator.
            decorator.Do(x => 
                BindingOperations.SetBinding(this, IsRotatedViewProperty, 
                    new Binding(ItemPresenter.IsRotatedViewProperty.Name) { Source = x, Mode = BindingMode.OneWay }));
        }
        void OnUnloaded(object sender, RoutedEventArgs e) {
            BindingOperations.ClearBinding(this, IsRotatedViewProperty);
            decorator = null;
        }
        void UpdateTransform() {
            if(AssociatedObject == null || decorator == null) return;
            // A LayoutTransform makes layout measure the rotated size. For example, a rotated view
            // with angle 90 gets RotateTransform(90), while angle 0 or an unrotated view clears
            // the transform to null.
            AssociatedObject.LayoutTransform = IsRotatedView && RotateAngle != 0d ? new RotateTransform(RotateAngle) : null;
        }
    }
}
