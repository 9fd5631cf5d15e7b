/*
 * OverflowItemDecorator adds a peek form, shown in a flyout, to CollapsedItemDecorator. Hovering
 * the enclosing ListBoxEditItem starts a timer using the accordion's PeekFormShowDelay; leaving it
 * starts another using PeekFormHideDelay. When those timers tick, they open or close the flyout
 * found by name as PART_AccordionFlyout in the nearest parent Grid. During a hover, the
 * container's tooltip is saved and set to null, and CloseFlyout writes it back.
 */
namespace DevExpress.Garsator.Accordion {
	using System;
	using DevExpress.Garsator.Core.Native;
	using DevExpress.Garsator.Editors;
	using DevExpress.Garsator.Editors.Flyout;
	using DevExpress.Garsator.Editors.Flyout.Native;

	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Input;
	using System.Windows.Threading;
	using DevExpress.Mvvm.Native;
	using DevExpress.Garsator.Accordion.Internal;
	using DevExpress.Garsator.WindowsUI;

	public class OverflowItemDecorator : CollapsedItemDecorator {
		private const string PART_AccordionFlyout = "PART_AccordionFlyout";
		DispatcherTimer showPeekFormTimer;
		DispatcherTimer hidePeekFormTimer;
		bool isFlyoutOpen;
		AccordionFlyoutControl flyout;
		ListBoxEditItem decoratorContainer;
		object storedToolTip;
		/// <summary>
		/// Set on the first mouse enter, so a later enter does not overwrite the saved tooltip with
		/// the null written over it.
		/// </summary>
		bool toolTipStored;

		private bool CanShowPeekForm {
			// Needs an accordion and an AccordionItem that has a peek form template and allows the
			// peek form.
			get { return Accordion != null && Item != null && AccordionItem.HasPeekFormTemplate && AccordionItem.GetAllowPeekForm(AccordionItem); }
		}

		public OverflowItemDecorator() {
			showPeekFormTimer = new DispatcherTimer();
			hidePeekFormTimer = new DispatcherTimer();
			showPeekFormTimer.Tick += OnShowPeekFormTimerTick;
			hidePeekFormTimer.Tick += OnHidePeekFormTimerTick;
		}

		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			// Runs after the base class has bound its own template parts in base.OnApplyTemplate.
			UpdateTemplateParts();
		}
		private void UpdateTemplateParts() {
			flyout = GetFlyout();
			CloseFlyout();
			if(decoratorContainer != null) {
				// Handlers are removed from the previous container before attaching to the new
				// one, so a repeated template application does not subscribe twice.
				decoratorContainer.MouseEnter -= OnContainerMouseEnter;
				decoratorContainer.MouseLeave -= OnContainerMouseLeave;
			}
			decoratorContainer = LayoutHelper.FindParentObject<ListBoxEditItem>(this);
			if(decoratorContainer != null) {
				decoratorContainer.MouseEnter += OnContainerMouseEnter;
				decoratorContainer.MouseLeave += OnContainerMouseLeave;
			}
		}

		private void OnContainerMouseEnter(object sender, MouseEventArgs e) {
			ShowPeekOnMouseEnter();
		}
		private void OnContainerMouseLeave(object sender, MouseEventArgs e) {
			HidePeekFormOnMouseLeave();
		}
		private void ShowPeekOnMouseEnter() {
			if(!CanShowPeekForm) return;
			showPeekFormTimer.Stop();
			// Stopping the hide timer too means returning to the item before the hide delay ends
			// keeps the flyout open.
			hidePeekFormTimer.Stop();
			if(!toolTipStored) {
				storedToolTip = decoratorContainer.ToolTip;
				toolTipStored = true;
			}
			// SetCurrentValue clears the tooltip without removing a binding that may set it.
			decoratorContainer.SetCurrentValue(ToolTipProperty, null);
			// Example: with a show delay of 500, the flyout opens 500 ms after entry unless the
			// mouse leaves first.
			if(!isFlyoutOpen) {
				showPeekFormTimer.Interval = TimeSpan.FromMilliseconds(AccordionControl.GetPeekFormShowDelay(Accordion));
				showPeekFormTimer.Start();
			}
		}
		internal void HidePeekFormOnMouseLeave() {
			if(!CanShowPeekForm) return;
			showPeekFormTimer.Stop();
			hidePeekFormTimer.Stop();
			// A hide is scheduled only when the flyout is open; an unopened one needs only the
			// show timer stopped.
			if(isFlyoutOpen) {
				hidePeekFormTimer.Interval = TimeSpan.FromMilliseconds(AccordionControl.GetPeekFormHideDelay(Accordion));
				hidePeekFormTimer.Start();
			}
		}
		private void OnShowPeekFormTimerTick(object sender, EventArgs e) {
			showPeekFormTimer.Stop();
			// Conditions are checked again because the item, the accordion or the flyout may have
			// changed during the delay.
			if(!CanShowPeekForm || flyout == null || flyout.IsOpen || Accordion == null) return;
			flyout.Settings.SetValue(FlyoutSettings.PlacementProperty,
				Accordion.IsExpanded ? FlyoutPlacement.Top : FlyoutPlacement.Right);
			// If the template's root is a Flyout, that instance becomes the content and supplies
			// ShowIndicator; otherwise the template is used as ContentTemplate.
			var peekFormFlyout = GetPeekFormFlyout(AccordionItem.GetActualPeekFormTemplate());
			if(peekFormFlyout != null) {
				flyout.Content = peekFormFlyout;
				flyout.Settings.SetValue(FlyoutSettings.ShowIndicatorProperty, peekFormFlyout.ShowIndicator);
			}
			else
				flyout.ContentTemplate = AccordionItem.GetActualPeekFormTemplate();
			OpenFlyout();
		}
		private void OnHidePeekFormTimerTick(object sender, EventArgs e) {
			hidePeekFormTimer.Stop();
			CloseFlyout();
		}
		private void OpenFlyout() {
			// With yields the item's DataContext, or null when Item is not an AccordionItem.
			flyout.DataContext = AccordionItem.With(x => x.DataContext);
			flyout.PlacementTarget = this;
			flyout.IsOpen = true;
			isFlyoutOpen = true;
		}
		private void CloseFlyout() {
			flyout.IsOpen = false;
			flyout.Popup.Do(x => x.IsOpen = false);
			isFlyoutOpen = false;
			// The saved tooltip goes back onto the container, and the stored flag is reset for the
			// next hover.
			decoratorContainer.Do(x => x.SetValue(ToolTipProperty, storedToolTip));
			toolTipStored = false;
		}

		private Flyout GetPeekFormFlyout(DataTemplate peekFormTemplate) {
			// LoadContent builds a new instance on each call; a root that is not a Flyout gives
			// null.
			return peekFormTemplate.LoadContent() as Flyout;
		}
		private AccordionItem AccordionItem {
			get { return (Item as AccordionItem); }
		}

		private AccordionFlyoutControl GetFlyout() {
			var grid = LayoutHelper.FindParentObject<Grid>(this);
			return (AccordionFlyoutControl)LayoutHelper.FindElementByName(grid, PART_AccordionFlyout);
		}
	}

}
