/*
 * Thumb that serves as the accordion's splitter and shows its state through template visual
 * states. The dragging states follow IsDragging, checked in OnPropertyChanged. The orientation and
 * border states are set when the template is applied and again whenever ShowBorder changes.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using DevExpress.Garsator.Accordion.Utils;
using DevExpress.Garsator.Themes;
using DevExpress.Garsator.Utils;
using DevExpress.Mvvm.UI.Native;

namespace DevExpress.Garsator.Accordion {
    [TemplateVisualState(Name = "Horizontal", GroupName = "OrientationStates")]
    [TemplateVisualState(Name = "Vertical", GroupName = "OrientationStates")]
    [TemplateVisualState(Name = "NotDragging", GroupName = "DraggingStates")]
    [TemplateVisualState(Name = "Dragging", GroupName = "DraggingStates")]
    public class AccordionSplitter : Thumb {
        public static readonly DependencyProperty ShowBorderProperty;

        static AccordionSplitter() {
            DependencyPropertyRegistrator<AccordionSplitter>.New()
                .Register(x => x.ShowBorder, out ShowBorderProperty, false, (d, e) => d.OnShowBorderChanged(), (FrameworkPropertyMetadataOptions?)null)
                .OverrideDefaultStyleKey();
        }
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            // A new template's state groups need the current states right away. Passing false
            // switches states without transitions.
            UpdateDraggingStates();
            UpdateStates();
        }
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e) {
            base.OnPropertyChanged(e);
            // Only changes to IsDragging move the dragging states, and other property changes are
            // ignored.
            if (e.Property == IsDraggingProperty) {
                UpdateDraggingStates();
            }
        }
        void UpdateDraggingStates() {
            VisualStateManager.GoToState(this, IsDragging ? "Dragging" : "NotDragging", false);
        }
        void OnShowBorderChanged() {
            UpdateStates();
        }
        void UpdateStates() {
            // This class only ever requests Horizontal, even though Vertical is declared.
            VisualStateManager.GoToState(this, "Horizontal", false);
            // VisualStateManager.GoToState returns false without throwing when the template has no
            // such state.
            VisualStateManager.GoToState(this, ShowBorder ? "WithBorder" : "WithoutBorder", false);
        }
        AccordionView View { get { return AccordionView.GetCurrentView(this); } }
        public bool ShowBorder {
            get { return (bool)GetValue(ShowBorderProperty); }
            set { SetValue(ShowBorderProperty, value); }
        }
    }
}
