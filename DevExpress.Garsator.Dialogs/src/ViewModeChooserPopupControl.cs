/*
 * A popup control with a slider and eight view mode buttons that sets the view mode and icon size
 * of the shell model's view controller. Moving the slider maps its value through a
 * ViewModeChooserHelper to a mode and icon size written to the view controller; clicking a button
 * moves the slider to that mode's tick, which goes through the same path. The slider's ticks,
 * maximum and value are refreshed when the template is applied, when the controller changes and
 * each time the owning popup opens. The helper is sized to the slider's actual height and rebuilt
 * whenever that height no longer matches its Maximum.
 */
using DevExpress.Dialogs.Core;
using DevExpress.Dialogs.Core.View;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Garsator.Bars;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Garsator.Dialogs {
    [TemplatePart(Name = PART_ExtraLargeIconButton, Type = typeof(ViewModeBarButton))]
    [TemplatePart(Name = PART_LargeIconButton, Type = typeof(ViewModeBarButton))]
    [TemplatePart(Name = PART_MediumIconButton, Type = typeof(ViewModeBarButton))]
    [TemplatePart(Name = PART_SmallIconButton, Type = typeof(ViewModeBarButton))]
    [TemplatePart(Name = PART_ListButton, Type = typeof(ViewModeBarButton))]
    [TemplatePart(Name = PART_DetailsButton, Type = typeof(ViewModeBarButton))]
    [TemplatePart(Name = PART_TilesButton, Type = typeof(ViewModeBarButton))]
    [TemplatePart(Name = PART_ContentButton, Type = typeof(ViewModeBarButton))]
    [TemplatePart(Name = PART_Slider, Type = typeof(Slider))]
    class ViewModeChooserPopupControl : Control {
        private const string PART_ExtraLargeIconButton = "PART_ExtraLargeIconButton";
        private const string PART_LargeIconButton = "PART_LargeIconButton";
        private const string PART_MediumIconButton = "PART_MediumIconButton";
        private const string PART_SmallIconButton = "PART_SmallIconButton";
        private const string PART_ListButton = "PART_ListButton";
        private const string PART_DetailsButton = "PART_DetailsButton";
        private const string PART_TilesButton = "PART_TilesButton";
        private const string PART_ContentButton = "PART_ContentButton";
        private const string PART_Slider = "PART_Slider";

        static ViewModeChooserPopupControl() {
            var registrator = DependencyPropertyRegistrator<ViewModeChooserPopupControl>.New();
            registrator.Register<FileDialogController>(x => x.DialogController, out DialogControllerProperty, default(FileDialogController),
                (o, e) => o.OnDialogControllerChanged((FileDialogController)e.OldValue));
            // When the popup owner changes, the Opened subscription moves from the old owner to
            // the new one; the chained call also overrides the control's default style key.
            registrator.Register<IPopupControl>(x => x.PopupOwner, out PopupOwnerProperty, null,
                (o, e) => o.OnPopupOwnerChanged((IPopupControl)e.OldValue)).OverrideDefaultStyleKey();
        }

        public static readonly DependencyProperty DialogControllerProperty;
        public static readonly DependencyProperty PopupOwnerProperty;

        public FileDialogController DialogController {
            get { return (FileDialogController)GetValue(DialogControllerProperty); }
            set { SetValue(DialogControllerProperty, value); }
        }
        public IPopupControl PopupOwner {
            get { return (IPopupControl)GetValue(PopupOwnerProperty); }
            set { SetValue(PopupOwnerProperty, value); }
        }
        Slider Slider { get; set; }
        IEnumerable<ViewModeBarButton> ViewModeButtons { get; set; }
        ViewModeChooserHelper ViewModeChooserHelper { get; set; }
        TreeViewModel ShellModel { get { return DialogController.With(x => x.ShellModel); } }

        public override void OnApplyTemplate() {
            // Detaches from the parts of the previous template before new parts are looked up, so
            // the old slider and buttons keep no handlers.
            UnsubscribeEvents();
            base.OnApplyTemplate();
            Slider = this.GetTemplateChild(PART_Slider) as Slider;
            // The Select is deferred, so GetTemplateChild runs again on every enumeration; a
            // missing part gives null, which button.Do skips, while a part of another type makes
            // the cast throw.
            ViewModeButtons = ViewModeButtonsPARTNames.Select(x => (ViewModeBarButton)GetTemplateChild(x));

            SubscribeEvents();
            UpdateSliderSetting();
        }

        private void SubscribeEvents() {
            Slider.Do(x => {
                x.ValueChanged += ChangeViewMode;
            });
            ViewModeButtons.ForEach(button => {
                button.Do(x => {
                    x.ItemClick += UpdateSliderValue;
                });
            });
        }
        private void UnsubscribeEvents() {
            Slider.Do(x => {
                x.ValueChanged -= ChangeViewMode;
            });
            ViewModeButtons.ForEach(button => {
                button.Do(x => {
                    x.ItemClick -= UpdateSliderValue;
                });
            });
        }

        void OnDialogControllerChanged(FileDialogController oldValue) {
            // The old value is not needed here; the slider is refreshed only when a new controller
            // is present.
            DialogController.Do((x) => UpdateSliderSetting());
        }
        void OnPopupOwnerChanged(IPopupControl oldValue) {
            oldValue.Do(x => {
                x.Opened -= OnPopupOpen;
            });
            PopupOwner.Do(x => {
                x.Opened += OnPopupOpen;
            });
        }

        void OnPopupOpen(object sender, System.EventArgs e) {
            UpdateSliderSetting();
        }

        void ChangeViewMode(object sender, RoutedPropertyChangedEventArgs<double> e) {
            // Both mode and icon size come from the same slider value, so one slider spans every
            // mode and the icon sizes.
            ViewMode newViewMode = ViewModeChooserHelper.GetTickValueViewMode(e.NewValue);
            int newIconSize = ViewModeChooserHelper.GetTickValueIconSize(e.NewValue);
            ShellModel.Do(x => {
                x.ViewController.Mode = newViewMode;
                x.ViewController.IconSize = newIconSize;
                if (newViewMode != ViewHelper.GetIcon_IconModeBySize(newIconSize)) {
                    x.ViewController.IconSize = newIconSize;
                }
            });
        }
        void UpdateSliderValue(object sender, RoutedEventArgs e) {
            var viewModeButton = sender as ViewModeBarButton;
            // Clicks before the first successful UpdateSliderSetting are ignored because there is
            // no helper to map the mode to a tick yet.
            if (viewModeButton == null || ViewModeChooserHelper == null) {
                return;
            }
            // Setting Value raises ValueChanged when the value differs, and ChangeViewMode then
            // applies the mode.
            Slider.Value = ViewModeChooserHelper.GetViewModeTickValue(viewModeButton.ViewMode);
        }
        void UpdateSliderSetting() {
            // Both a shell model and a template slider are needed, so this does nothing until a
            // controller is set and the template is applied.
            if (ShellModel == null || Slider == null) {
                return;
            }
            // The helper's scale depends on the slider's actual height, so it is rebuilt only when
            // that height changes.
            if (ViewModeChooserHelper == null || ViewModeChooserHelper.Maximum != Slider.ActualHeight) {
                ViewModeChooserHelper = new ViewModeChooserHelper(Slider.ActualHeight);
            }
            Slider.Ticks = new System.Windows.Media.DoubleCollection(ViewModeChooserHelper.GetTicks());
            // Ticks and Maximum are set before Value so the new value is not clamped to an old
            // maximum.
            Slider.Maximum = ViewModeChooserHelper.Maximum;
            // Moves the slider to match the view controller's current mode and icon size; if that
            // changes the value, ChangeViewMode writes the mapped mode and size back.
            Slider.Value = ViewModeChooserHelper.GetIconSizeTick(ShellModel.ViewController.Mode, ShellModel.ViewController.IconSize);
        }

        /// <summary>
        /// The button part names in the order used to build ViewModeButtons.
        /// </summary>
        string[] ViewModeButtonsPARTNames = new string[]
        {
            PART_ExtraLargeIconButton,
            PART_LargeIconButton,
            PART_MediumIconButton,
            PART_SmallIconButton,
            PART_ListButton,
            PART_DetailsButton,
            PART_TilesButton,
            PART_ContentButton
        };
    }
}
