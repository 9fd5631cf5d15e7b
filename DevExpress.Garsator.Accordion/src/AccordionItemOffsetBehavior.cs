/*
 * Sets the width of the attached ColumnDefinition as the indentation of an accordion item.
 * Attaching, and every dependency property change, recompute the width through CalculateOffset.
 * That method picks TouchOffset or Offset by IsTouchEnabled. It returns zero for wrappers, for
 * level-0 items, and for level-1 items when roots are shown as groups or RemoveOffset is set. The
 * constructor also makes the behavior run in design mode.
 */
using DevExpress.Garsator.Accordion.Native;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Mvvm.UI.Interactivity.Internal;
using System.ComponentModel;
using DevExpress.Mvvm.Native;

namespace DevExpress.Garsator.Accordion {
    public class AccordionItemOffsetBehavior : Behavior<ColumnDefinition> {
        public static readonly DependencyProperty OffsetProperty;
        public static readonly DependencyProperty ItemLevelProperty;
        public static readonly DependencyProperty ItemTypeProperty;
        public static readonly DependencyProperty IsTouchEnabledProperty;
        public static readonly DependencyProperty RootItemDisplayModeProperty;
        public static readonly DependencyProperty RemoveOffsetProperty;

        static AccordionItemOffsetBehavior() {
            DependencyPropertyRegistrator<AccordionItemOffsetBehavior>.New()
                .Register(x => x.Offset, out OffsetProperty, default(double), x => x.OnParameterChanged())
                .Register(x => x.ItemLevel, out ItemLevelProperty, default(int), x => x.OnParameterChanged())
                .Register(x => x.ItemType, out ItemTypeProperty, AccordionItemType.SubItem, x => x.OnParameterChanged())
                .Register(x => x.IsTouchEnabled, out IsTouchEnabledProperty, default(bool), x => x.OnParameterChanged())
                .Register(x => x.RootItemDisplayMode, out RootItemDisplayModeProperty, RootItemDisplayMode.Group, x => x.OnParameterChanged())
                .Register(x => x.RemoveOffset, out RemoveOffsetProperty, false, x => x.OnParameterChanged());
        }

        /// <summary>
        /// Plain property with no change callback: changing it after attaching does not update the
        /// width until some dependency property changes or the behavior is attached again.
        /// </summary>
        public double TouchOffset { get; set; }

        public AccordionItemOffsetBehavior() {
            // Lets the behavior attach in the designer as well as at run time, so indentation is
            // shown there too.
            InteractionHelper.SetBehaviorInDesignMode(this, InteractionBehaviorInDesignMode.AsWellAsNotInDesignMode);
        }

        protected override void OnAttached() {
            base.OnAttached();
#pragma warning disable 612
            DesignerProperties.SetIsInDesignMode(AssociatedObject, false);
#pragma warning restore 612
            OnParameterChanged();
        }

        private void OnParameterChanged() {
            // Do skips the update while AssociatedObject is null, which is the case for property
            // changes made before attaching; the GridLength is a fixed pixel width.
            AssociatedObject.Do(x => x.Width = new GridLength(
                CalculateOffset(Offset, TouchOffset, IsTouchEnabled, ItemType, ItemLevel, RootItemDisplayMode, RemoveOffset)));
        }

        private static double CalculateOffset(double offset, double touchOffset, bool isTouchEnabled, AccordionItemType itemType, int itemLevel, RootItemDisplayMode rootItemDisplayMode, bool removeOffset) {
            // The chosen offset is used only when no zero case applies; && binds tighter than ||,
            // so the Group and RemoveOffset checks apply to level 1 only.
            double calculatedResult = isTouchEnabled ? touchOffset : offset;
            // Example with offset 20, touchOffset 30 and touch enabled: a level-2 SubItem gets 30;
            // a level-1 item gets 0 in Group mode or with removeOffset true, else 30; any level-0
            // item or Wrapper gets 0.
            return itemType == AccordionItemType.Wrapper || itemLevel == 0
                || itemLevel == 1 && (rootItemDisplayMode == RootItemDisplayMode.Group || removeOffset)
                ? 0 : calculatedResult;
        }


        public double Offset {
            get { return (double)GetValue(OffsetProperty); }
            set { SetValue(OffsetProperty, value); }
        }
        public int ItemLevel {
            get { return (int)GetValue(ItemLevelProperty); }
            set { SetValue(ItemLevelProperty, value); }
        }
        public AccordionItemType ItemType {
            get { return (AccordionItemType)GetValue(ItemTypeProperty); }
            set { SetValue(ItemTypeProperty, value); }
        }
        public bool IsTouchEnabled {
            get { return (bool)GetValue(IsTouchEnabledProperty); }
            set { SetValue(IsTouchEnabledProperty, value); }
        }
        public RootItemDisplayMode RootItemDisplayMode {
            get { return (RootItemDisplayMode)GetValue(RootItemDisplayModeProperty); }
            set { SetValue(RootItemDisplayModeProperty, value); }
        }
        public bool RemoveOffset {
            get { return (bool)GetValue(RemoveOffsetProperty); }
            set { SetValue(RemoveOffsetProperty, value); }
        }
    }
}
