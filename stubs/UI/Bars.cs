// Stand-in for the outside UI framework's toolbar and menu library (namespaces Garsator.Bars and Garsator.Bars.Native):
// bar items, their links and link controls with the factories that map one to the other, split button strategies,
// the item layout panel, popup menus, tool bars, controller actions with the customization actions field, and the
// contract of a navigation bar's client. Plain bodies: the bar layout engine and the navigation bar host are not
// rebuilt.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Garsator.Core;

namespace DevExpress.Garsator.Bars {
	public class ItemClickEventArgs : RoutedEventArgs {
		public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
		public BarItem Item { get; private set; }
		public BarItemLink Link { get; private set; }
	}
	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
	public interface IBarItemLinkControl {
		BarItemLink Link { get; }
	}
	public interface IPopupControl {
		event EventHandler Opened;
	}
	public interface IControllerAction {
		void Execute(DependencyObject context);
	}
	public interface IBarManagerControllerAction : IControllerAction { }
	public interface IBarItem { }
	public class BarItem : FrameworkContentElement, IBarItem {
		public static readonly DependencyProperty UseLightweightTemplatesProperty = DependencyProperty.Register("UseLightweightTemplates", typeof(bool), typeof(BarItem), new FrameworkPropertyMetadata(true));
		public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.Register("IsVisible", typeof(bool), typeof(BarItem), new FrameworkPropertyMetadata(true));
		public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(object), typeof(BarItem));
		public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(BarItem));
		public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register("CommandParameter", typeof(object), typeof(BarItem));
		public static readonly DependencyProperty GlyphProperty = DependencyProperty.Register("Glyph", typeof(ImageSource), typeof(BarItem));
		protected bool? useLightweightTemplatesEntry;
		readonly List<IBarItemLinkControl> linkControls = new List<IBarItemLinkControl>();
		public bool IsVisible { get { return (bool)GetValue(IsVisibleProperty); } set { SetValue(IsVisibleProperty, value); } }
		public object Content { get { return GetValue(ContentProperty); } set { SetValue(ContentProperty, value); } }
		public ICommand Command { get { return (ICommand)GetValue(CommandProperty); } set { SetValue(CommandProperty, value); } }
		public object CommandParameter { get { return GetValue(CommandParameterProperty); } set { SetValue(CommandParameterProperty, value); } }
		public ImageSource Glyph { get { return (ImageSource)GetValue(GlyphProperty); } set { SetValue(GlyphProperty, value); } }
		public event ItemClickEventHandler ItemClick;
		public IEnumerable<IBarItemLinkControl> GetLinkControls() { return linkControls; }
		internal void AddLinkControl(IBarItemLinkControl linkControl) { linkControls.Add(linkControl); }
		/// <summary>Raises ItemClick and runs the command.</summary>
		protected virtual void OnItemClick(BarItemLink link, IBarItemLinkControl linkControl) {
			if(ItemClick != null) ItemClick(this, new ItemClickEventArgs(this, link));
			if(Command != null && Command.CanExecute(CommandParameter)) Command.Execute(CommandParameter);
		}
		public void PerformClick() { OnItemClick(null, null); }
		internal void PerformClick(BarItemLink link, IBarItemLinkControl linkControl) { OnItemClick(link, linkControl); }
		internal virtual void ShowPopup(UIElement target) { }
		/// <summary>Makes the link and the link control that show the item in a bar, through the registered factories.</summary>
		internal BarItemLinkControl CreateLinkControl() {
			var link = BarItemLinkCreator.Default.Create(GetType(), this) as BarItemLink ?? new BarItemLink();
			link.Item = this;
			var control = BarItemLinkControlCreator.Default.Create(link.GetType(), link) as BarItemLinkControl ?? new BarItemLinkControl();
			control.Strategy = BarItemLinkControlStrategyCreator.Default.Create(control.GetType(), control) as BarSplitButtonItemLinkControlStrategy ?? new BarSplitButtonItemLinkControlStrategy(control);
			control.Link = link;
			AddLinkControl(control);
			return control;
		}
	}
	/// <summary>Shows the link control of the bar item that is its data; bars and menus show their bar items through it.</summary>
	class BarItemPresenter : Decorator {
		internal static readonly DataTemplate Default = new DataTemplate { VisualTree = new FrameworkElementFactory(typeof(BarItemPresenter)) };
		public BarItemPresenter() {
			DataContextChanged += (s, e) => Child = e.NewValue is BarItem ? ((BarItem)e.NewValue).CreateLinkControl() : null;
		}
	}
	public class BarButtonItem : BarItem { }
	/// <summary>A button with a drop-down: a popup menu, or other content that a popup is made for. The popup joins the
	/// item's logical tree, so it inherits the item's data; its link controls' strategies learn when it opens and closes.</summary>
	public class BarSplitButtonItem : BarButtonItem {
		public static readonly DependencyProperty PopupControlProperty = DependencyProperty.Register("PopupControl", typeof(object), typeof(BarSplitButtonItem),
			new FrameworkPropertyMetadata(null, (d, e) => ((BarSplitButtonItem)d).OnPopupControlChanged(e.NewValue)));
		static BarSplitButtonItem() {
			BarItemLinkCreator.Default.RegisterObject(typeof(BarSplitButtonItem), typeof(BarSplitButtonItemLink), x => new BarSplitButtonItemLink());
			BarItemLinkControlCreator.Default.RegisterObject(typeof(BarSplitButtonItemLink), typeof(BarSplitButtonItemLinkControl), x => new BarSplitButtonItemLinkControl());
		}
		Popup popup;
		void OnPopupControlChanged(object newValue) {
			if(popup != null) RemoveLogicalChild(popup);
			popup = newValue as Popup ?? (newValue is UIElement ? new Popup { Child = (UIElement)newValue, StaysOpen = false } : null);
			if(popup == null) return;
			AddLogicalChild(popup);
			popup.Opened += (s, e) => OnPopupOpenedChanged(true);
			popup.Closed += (s, e) => OnPopupOpenedChanged(false);
		}
		void OnPopupOpenedChanged(bool opened) {
			var container = PopupControl as PopupControlContainer;
			if(opened && container != null) container.RaiseOpened();
			foreach(var control in GetLinkControls().OfType<BarItemLinkControl>())
				control.Strategy.NotifyPopupControl(opened);
		}
		internal override void ShowPopup(UIElement target) {
			if(popup == null) return;
			popup.PlacementTarget = target;
			popup.SetCurrentValue(Popup.IsOpenProperty, true);
		}
		public object PopupControl { get { return GetValue(PopupControlProperty); } set { SetValue(PopupControlProperty, value); } }
	}
	public class BarSubItem : BarItem {
		public static readonly DependencyProperty ItemLinksSourceProperty = DependencyProperty.Register("ItemLinksSource", typeof(System.Collections.IEnumerable), typeof(BarSubItem));
		public static readonly DependencyProperty ItemTemplateProperty = DependencyProperty.Register("ItemTemplate", typeof(DataTemplate), typeof(BarSubItem));
		public System.Collections.IEnumerable ItemLinksSource { get { return (System.Collections.IEnumerable)GetValue(ItemLinksSourceProperty); } set { SetValue(ItemLinksSourceProperty, value); } }
		public DataTemplate ItemTemplate { get { return (DataTemplate)GetValue(ItemTemplateProperty); } set { SetValue(ItemTemplateProperty, value); } }
		PopupMenu menu;
		/// <summary>The drop-down lists the item links source, each item shown by the item template.</summary>
		internal override void ShowPopup(UIElement target) {
			if(menu == null) {
				menu = new PopupMenu { ItemTemplate = ItemTemplate };
				menu.SetBinding(PopupMenu.ItemsSourceProperty, new System.Windows.Data.Binding("ItemLinksSource") { Source = this });
				AddLogicalChild(menu);
			}
			menu.ShowPopup(target);
		}
	}
	public class BarItemLink : FrameworkContentElement {
		public BarItem Item { get; set; }
	}
	public class BarButtonItemLink : BarItemLink { }
	public class BarSplitButtonItemLink : BarButtonItemLink { }
	public class BarSubItemLink : BarItemLink { }
	public class FontSettings {
		public Brush Normal { get; set; }
		public Brush Hover { get; set; }
		public Brush Pressed { get; set; }
		public Brush Disabled { get; set; }
		public Brush HoverChecked { get; set; }
		public Brush Checked { get; set; }
		public FontFamily Family { get; set; }
		public FontWeight? Weight { get; set; }
		public double? Size { get; set; }
	}
	/// <summary>Lays out an item's content and arrow side by side; the arrow is made when it is first shown.</summary>
	public class BarItemLayoutPanel : Panel {
		Transform arrowTransform;
		bool showArrow;
		public BarItemLayoutPanel() { ContentFontSettings = new FontSettings(); Background = Brushes.Transparent; }
		public Transform ArrowTransform {
			get { return arrowTransform; }
			set { arrowTransform = value; if(ElementArrowControl != null) ElementArrowControl.RenderTransform = value ?? Transform.Identity; }
		}
		public Thickness ContentMargin { get; set; }
		public FontSettings ContentFontSettings { get; set; }
		public bool ShowArrow {
			get { return showArrow; }
			set {
				showArrow = value;
				if(!value || ElementArrowControl != null) return;
				ElementArrowControl = new TextBlock { Text = "\u25BE", RenderTransformOrigin = new Point(0.5, 0.5), RenderTransform = arrowTransform ?? Transform.Identity };
				Children.Add(ElementArrowControl);
			}
		}
		internal FrameworkElement ArrowElement { get { return ElementArrowControl; } }
		protected bool ActualShowArrow { get { return ShowArrow && ElementArrowControl != null; } }
		protected bool ActualShowTouchSplitter { get { return false; } }
		protected bool FirstBorderShowing { get { return ElementFirstBorderControl != null; } }
		protected bool SecondBorderShowing { get { return ElementSecondBorderControl != null; } }
		protected bool ShowAnyContent { get { return ElementContent != null; } }
		protected Thickness ActualArrowMargin { get; set; }
		protected Thickness CommonMargin { get; set; }
		protected Thickness ActualCommonContentMargin { get; set; }
		protected Dock ContentAndGlyphToArrowAlignment { get; set; } = Dock.Left;
		protected FrameworkElement ElementArrowControl { get; set; }
		protected FrameworkElement ElementTouchSplitterTransformPanel { get; set; }
		protected FrameworkElement ElementFirstBorderControl { get; set; }
		protected FrameworkElement ElementSecondBorderControl { get; set; }
		protected FrameworkElement ElementContent { get { return Children.OfType<FrameworkElement>().FirstOrDefault(x => x != ElementArrowControl); } }
		protected Size ContentDesiredSize { get; set; }
		protected Size ContentAndGlyphDesiredSize { get; set; }
		protected static double GetLeftRight(Thickness thickness) { return thickness.Left + thickness.Right; }
		protected static double GetTopBottom(Thickness thickness) { return thickness.Top + thickness.Bottom; }
		protected void CalculateActualMargins() { }
		protected void BeginArrange() { }
		protected void EndArrange() { }
		protected void ArrangeElement(UIElement element, Rect rect) { element.Arrange(rect); }
		protected override Size MeasureOverride(Size availableSize) { return MeasureButton(availableSize); }
		protected override Size ArrangeOverride(Size finalSize) { return ArrangeButton(finalSize); }
		protected virtual Size MeasureButton(Size availableSize) {
			Size size = MeasureContents(availableSize);
			if(!ActualShowArrow) return size;
			ElementArrowControl.Measure(availableSize);
			return new Size(size.Width + ElementArrowControl.DesiredSize.Width, Math.Max(size.Height, ElementArrowControl.DesiredSize.Height));
		}
		protected virtual Size ArrangeButton(Size finalSize) {
			double arrowWidth = ActualShowArrow ? ElementArrowControl.DesiredSize.Width : 0;
			ArrangeContents(new Point(), new Size(Math.Max(0, finalSize.Width - arrowWidth), finalSize.Height));
			if(ActualShowArrow) ElementArrowControl.Arrange(new Rect(finalSize.Width - arrowWidth, 0, arrowWidth, finalSize.Height));
			return finalSize;
		}
		protected virtual Size MeasureContents(Size measureSize) {
			if(ElementContent == null) return new Size();
			ElementContent.Measure(measureSize);
			return ElementContent.DesiredSize;
		}
		protected virtual void ArrangeContents(Point startPoint, Size availableSize) {
			if(ElementContent != null) ElementContent.Arrange(new Rect(startPoint, availableSize));
		}
	}
	/// <summary>The control that shows one link of an item in a bar: the item's glyph and content, hidden while the item is not
	/// visible. A click opens the drop-down of a sub item or, on its arrow, of a split item, and else clicks the item.</summary>
	public class BarItemLinkControl : Control, IBarItemLinkControl {
		public static readonly DependencyProperty IsHighlightedProperty = DependencyProperty.Register("IsHighlighted", typeof(bool), typeof(BarItemLinkControl),
			new FrameworkPropertyMetadata(false));
		static readonly ControlTemplate DefaultTemplate = CreateDefaultTemplate();
		BarItemLink link;
		public BarItemLink Link { get { return link; } set { link = value; OnLinkChanged(); } }
		internal BarSplitButtonItemLinkControlStrategy Strategy { get; set; }
		static ControlTemplate CreateDefaultTemplate() {
			var panel = new FrameworkElementFactory(typeof(BarItemLayoutPanel), "PART_LayoutPanel");
			var glyphAndContent = new FrameworkElementFactory(typeof(StackPanel));
			glyphAndContent.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
			var glyph = new FrameworkElementFactory(typeof(Image));
			glyph.SetValue(Image.StretchProperty, Stretch.None);
			glyph.SetBinding(Image.SourceProperty, new System.Windows.Data.Binding("Link.Item.Glyph") { RelativeSource = System.Windows.Data.RelativeSource.TemplatedParent });
			glyphAndContent.AppendChild(glyph);
			var content = new FrameworkElementFactory(typeof(ContentPresenter));
			content.SetBinding(ContentPresenter.ContentProperty, new System.Windows.Data.Binding("Link.Item.Content") { RelativeSource = System.Windows.Data.RelativeSource.TemplatedParent });
			glyphAndContent.AppendChild(content);
			panel.AppendChild(glyphAndContent);
			return new ControlTemplate(typeof(BarItemLinkControl)) { VisualTree = panel };
		}
		/// <summary>A link control whose own style a theme gives keeps that template.</summary>
		void OnLinkChanged() {
			var styleKey = DefaultStyleKey as Type;
			if(styleKey == null || !typeof(BarItemLinkControl).IsAssignableFrom(styleKey)) Template = DefaultTemplate;
			SetBinding(VisibilityProperty, new System.Windows.Data.Binding("IsVisible") { Source = link.Item, Converter = new BooleanToVisibilityConverter() });
			SetBinding(IsEnabledProperty, new System.Windows.Data.Binding("IsEnabled") { Source = link.Item });
		}
		protected override void OnMouseEnter(MouseEventArgs e) {
			base.OnMouseEnter(e);
			if(Strategy != null) Strategy.OnMouseEnter(e);
		}
		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e) {
			base.OnMouseLeftButtonUp(e);
			if(link == null) return;
			var arrow = LayoutPanel != null ? LayoutPanel.ArrowElement : null;
			if(link.Item is BarSubItem || (arrow != null && arrow.IsMouseOver)) link.Item.ShowPopup(this);
			else link.Item.PerformClick(link, this);
		}
		public bool IsHighlighted { get { return (bool)GetValue(IsHighlightedProperty); } set { SetValue(IsHighlightedProperty, value); } }
		protected BarItemLayoutPanel LayoutPanel { get; private set; }
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			LayoutPanel = GetTemplateChild("PART_LayoutPanel") as BarItemLayoutPanel;
			if(LayoutPanel != null) {
				UpdateLayoutPanel();
				UpdateLayoutPanelFontSettingsByContainerType();
			}
		}
		protected virtual void UpdateLayoutPanel() { }
		protected virtual void UpdateLayoutPanelFontSettingsByContainerType() { }
	}
	public class BarButtonItemLinkControl : BarItemLinkControl { }
	public class BarSplitButtonItemLinkControl : BarButtonItemLinkControl {
		protected override void UpdateLayoutPanel() { LayoutPanel.ShowArrow = true; }
	}
	public class BarSubItemLinkControl : BarItemLinkControl { }
	/// <summary>Handles the popup and mouse of a split button link control.</summary>
	public class BarSplitButtonItemLinkControlStrategy {
		public BarSplitButtonItemLinkControlStrategy(IBarItemLinkControl instance) { Instance = instance; }
		public IBarItemLinkControl Instance { get; private set; }
		protected FrameworkElement FrameworkInstance { get { return Instance as FrameworkElement; } }
		protected virtual void OnPopupControlOpened(object sender, EventArgs e) { }
		protected virtual void OnPopupControlClosed(object sender, EventArgs e) { }
		internal void NotifyPopupControl(bool opened) {
			if(opened) OnPopupControlOpened(Instance, EventArgs.Empty);
			else OnPopupControlClosed(Instance, EventArgs.Empty);
		}
		public virtual bool OnMouseEnter(MouseEventArgs args) { return false; }
		protected void ShowPopup() {
			if(Instance.Link != null) Instance.Link.Item.ShowPopup(FrameworkInstance);
		}
	}
	/// <summary>Maps a type to the factory that makes the object registered for it.</summary>
	public class TypeFactoryRegistry<TResult> {
		readonly Dictionary<Type, KeyValuePair<Type, Func<object, TResult>>> factories = new Dictionary<Type, KeyValuePair<Type, Func<object, TResult>>>();
		public void RegisterObject(Type sourceType, Type resultType, Func<object, TResult> factory) {
			factories[sourceType] = new KeyValuePair<Type, Func<object, TResult>>(resultType, factory);
		}
		public TResult Create(Type sourceType, object parameter) {
			for(Type type = sourceType; type != null; type = type.BaseType) {
				KeyValuePair<Type, Func<object, TResult>> entry;
				if(factories.TryGetValue(type, out entry)) return entry.Value(parameter);
			}
			return default(TResult);
		}
	}
	public class BarItemLinkCreator : TypeFactoryRegistry<object> {
		public static readonly BarItemLinkCreator Default = new BarItemLinkCreator();
	}
	public class BarItemLinkControlCreator : TypeFactoryRegistry<object> {
		public static readonly BarItemLinkControlCreator Default = new BarItemLinkControlCreator();
	}
	public class BarItemLinkControlStrategyCreator : TypeFactoryRegistry<object> {
		public static readonly BarItemLinkControlStrategyCreator Default = new BarItemLinkControlStrategyCreator();
		public void RegisterObject<TLink, TLinkControl, TStrategy>(Func<IBarItemLinkControl, TStrategy> factory) {
			RegisterObject(typeof(TLinkControl), typeof(TStrategy), x => factory((IBarItemLinkControl)x));
		}
	}
	/// <summary>A popup that lists its items source, or else its bar items, as menu items; content set on it replaces
	/// the list. A menu with nothing to show is disabled. A bar item that an item template wraps shows by its link control;
	/// the menu closes once a clicked item, or a button in its content, has run.</summary>
	public class PopupMenu : Popup, IPopupControl {
		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(System.Collections.IEnumerable), typeof(PopupMenu),
			new FrameworkPropertyMetadata(null, (d, e) => ((PopupMenu)d).OnItemsSourceChanged()));
		readonly ItemsHost itemsHost = new ItemsHost();
		public PopupMenu() {
			itemsHost.ItemsSource = Items;
			itemsHost.Resources.Add(new DataTemplateKey(typeof(BarItem)), BarItemPresenter.Default);
			RoutedEventHandler close = (s, e) => Dispatcher.BeginInvoke(new Action(() => SetCurrentValue(IsOpenProperty, false)));
			itemsHost.AddHandler(MenuItem.ClickEvent, close);
			itemsHost.AddHandler(ButtonBase.ClickEvent, close);
			StaysOpen = false;
			Child = itemsHost;
			((System.Collections.Specialized.INotifyCollectionChanged)itemsHost.Items).CollectionChanged += (s, e) => OnHasVisibleItemsChanged(HasVisibleItems());
		}
		public ObservableCollection<IBarItem> Items { get; } = new ObservableCollection<IBarItem>();
		public System.Collections.IEnumerable ItemsSource { get { return (System.Collections.IEnumerable)GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }
		public DataTemplate ItemTemplate { get { return itemsHost.ItemTemplate; } set { itemsHost.ItemTemplate = value; } }
		public DataTemplateSelector ItemTemplateSelector { get { return itemsHost.ItemTemplateSelector; } set { itemsHost.ItemTemplateSelector = value; } }
		public Style ItemContainerStyle { get { return itemsHost.ItemContainerStyle; } set { itemsHost.ItemContainerStyle = value; } }
		void OnItemsSourceChanged() { itemsHost.ItemsSource = ItemsSource ?? Items; }
		protected virtual void OnHasVisibleItemsChanged(bool newValue) { IsEnabled = newValue; }
		protected virtual bool HasVisibleItems() { return Child != itemsHost || !itemsHost.Items.IsEmpty; }
		public void ShowPopup(UIElement target) { PlacementTarget = target; IsOpen = true; }
		/// <summary>Shows each item in a menu item; a bar item gives its content and is clicked with it.</summary>
		class ItemsHost : MenuBase {
			protected override void PrepareContainerForItemOverride(DependencyObject element, object item) {
				base.PrepareContainerForItemOverride(element, item);
				var barItem = item as BarItem;
				var menuItem = element as MenuItem;
				if(barItem == null || menuItem == null) return;
				menuItem.Header = barItem.Content;
				menuItem.Click += (s, e) => barItem.PerformClick();
			}
		}
	}
	public class PopupControlContainer : ContentControl, IPopupControl {
		public event EventHandler Opened;
		public void RaiseOpened() { if(Opened != null) Opened(this, EventArgs.Empty); }
	}
	/// <summary>A bar of items: each bar item, given directly or by an item template that wraps it in a content control,
	/// is shown by its link control.</summary>
	public class ToolBarControl : ItemsControl {
		public ToolBarControl() { Resources.Add(new DataTemplateKey(typeof(BarItem)), BarItemPresenter.Default); }
	}
	/// <summary>
	/// What a navigation bar host reads from and writes to its client.
	/// </summary>
	public interface INavigatorClient {
		IEnumerable<INavigationItem> Items { get; }
		IList<IBarManagerControllerAction> MenuActions { get; }
		INavigationItem SelectedItem { get; set; }
		bool AcceptsCompactNavigation { get; }
		int PeekFormShowDelay { get; }
		int PeekFormHideDelay { get; }
		bool Compact { get; set; }
		bool IsAttached { get; set; }
		int MaxVisibleItems { set; }
	}
}
namespace DevExpress.Garsator.Bars.Native {
	public class CustomizationActionsField {
		readonly DependencyObject owner;
		public CustomizationActionsField(DependencyObject owner, bool unused) {
			this.owner = owner;
			Value = new ObservableCollection<IControllerAction>();
		}
		public ObservableCollection<IControllerAction> Value { get; private set; }
		public void Execute(DependencyObject context) {
			foreach(var action in new List<IControllerAction>(Value))
				action.Execute(context);
		}
	}
}
