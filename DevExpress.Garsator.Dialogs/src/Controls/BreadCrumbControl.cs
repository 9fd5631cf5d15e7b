/*
 * Shows the chain from a current item up to its root as breadcrumbs, using an
 * IBreadCrumbDataAdapter to find parents, build paths and parse typed paths. Setting CurrentPath
 * parses it into an item, and setting CurrentItem or DataAdapter runs Update, which rebuilds
 * BreadCrumbs and CurrentNode, writes the adapter's path back into CurrentPath and passes the new
 * node to the BreadCrumbNavigationController. The back, forward, up and history commands all
 * delegate to that controller, which the constructor creates before the commands. A DialogLocker,
 * SourceLocker, is shared by the path and update handlers so that a path written by Update is not
 * handled again as typed input.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Garsator.Bars;
using DevExpress.Garsator.Dialogs.Helpers;
using System.Linq;
using System.Collections.ObjectModel;

namespace DevExpress.Garsator.Dialogs.Controls {
	/// <summary>
	/// GetTemplateChild in OnApplyTemplate looks these parts up by name and casts them to the types
	/// listed here.
	/// </summary>
	[
	TemplatePart(Name = PART_GoBackwardButton, Type = typeof(BarButtonItem)),
	TemplatePart(Name = PART_HistoryButton, Type = typeof(BarSubItem)),
	TemplatePart(Name = PART_BreadCrumbCrumbsBox, Type = typeof(BreadCrumbCrumbsBox)),
	TemplatePart(Name = PART_GoForwardButton, Type = typeof(BarButtonItem)),
	TemplatePart(Name = PART_GoUpButton, Type = typeof(BarButtonItem))
	]
	public class BreadCrumbControl : Control {
		/// <summary>
		/// These names must match the x:Name values in the control template; a part that is absent
		/// leaves its property null.
		/// </summary>
		const string PART_GoBackwardButton = "PART_GoBackwardButton",
					 PART_GoForwardButton = "PART_GoForwardButton",
					 PART_GoUpButton = "PART_GoUpButton",
					 PART_HistoryButton = "PART_HistoryButton",
					 PART_BreadCrumbCrumbsBox = "PART_BreadCrumbCrumbsBox";
		/// <summary>
		/// All are assigned through out parameters in the static constructor, with a default value
		/// of null.
		/// </summary>
		public static readonly DependencyProperty
			DataAdapterProperty,
			CurrentPathProperty,
			CurrentItemProperty,
			CurrentNodeProperty,
			GoBackwardCommandProperty,
			GoForwardCommandProperty,
			GoUpCommandProperty,
			GoToRecentLocationCommandProperty,
			NavigateToBreadCrumbCommandProperty,
			BreadCrumbsProperty,
			HistoryProperty,
			TypedPathsProperty,
			BreadCrumbProperty;
		/// <summary>
		/// The keys are needed to write the read-only properties; the public fields above are what
		/// bindings and GetValue use.
		/// </summary>
		static readonly DependencyPropertyKey
			CurrentNodePropertyKey,
			GoBackwardCommandPropertyKey,
			GoForwardCommandPropertyKey,
			GoUpCommandPropertyKey,
			GoToRecentLocationCommandPropertyKey,
			NavigateToBreadCrumbCommandPropertyKey,
			BreadCrumbsPropertyKey,
			HistoryPropertyKey,
			TypedPathsPropertyKey;
		/// <summary>
		/// Each property is registered from a lambda over its CLR property, and the change
		/// callbacks pass the old value on to the matching instance handler.
		/// </summary>
		static BreadCrumbControl() {
			var dependencyPropertyRegistrator = DependencyPropertyRegistrator<BreadCrumbControl>.New();
			dependencyPropertyRegistrator.Register(x => x.DataAdapter, out DataAdapterProperty, null, (o, e) => o.OnDataAdapterChanged((IBreadCrumbDataAdapter)e.OldValue));
			dependencyPropertyRegistrator.Register(x => x.CurrentPath, out CurrentPathProperty, null, (o, e) => o.OnCurrentPathChanged((string)e.OldValue));
			dependencyPropertyRegistrator.Register(x => x.CurrentItem, out CurrentItemProperty, null, (o, e) => o.OnCurrentItemChanged(e.OldValue));
			dependencyPropertyRegistrator.RegisterReadOnly(x => x.CurrentNode, out CurrentNodePropertyKey, out CurrentNodeProperty, null);
			dependencyPropertyRegistrator.RegisterReadOnly(x => x.GoBackwardCommand, out GoBackwardCommandPropertyKey, out GoBackwardCommandProperty, null);
			dependencyPropertyRegistrator.RegisterReadOnly(x => x.GoForwardCommand, out GoForwardCommandPropertyKey, out GoForwardCommandProperty, null);
			dependencyPropertyRegistrator.RegisterReadOnly(x => x.GoUpCommand, out GoUpCommandPropertyKey, out GoUpCommandProperty, null);
			dependencyPropertyRegistrator.RegisterReadOnly(x => x.GoToRecentLocationCommand, out GoToRecentLocationCommandPropertyKey, out GoToRecentLocationCommandProperty, null);
			dependencyPropertyRegistrator.RegisterReadOnly(x => x.NavigateToBreadCrumbCommand, out NavigateToBreadCrumbCommandPropertyKey, out NavigateToBreadCrumbCommandProperty, null);
			dependencyPropertyRegistrator.RegisterReadOnly(x => x.BreadCrumbs, out BreadCrumbsPropertyKey, out BreadCrumbsProperty, null, (o, e) => o.OnBreadCrumbsChanged((ReadOnlyCollection<BreadCrumbNode>)e.OldValue));
			dependencyPropertyRegistrator.RegisterReadOnly(x => x.History, out HistoryPropertyKey, out HistoryProperty, null, (o, e) => o.OnHistoryChanged((ReadOnlyCollection<BreadCrumbHistoryItem>)e.OldValue));
			dependencyPropertyRegistrator.RegisterReadOnly(x => x.TypedPaths, out TypedPathsPropertyKey, out TypedPathsProperty, null);
			// BreadCrumb is inherited, so any element inside the template can read the owning
			// control through GetBreadCrumb; the constructor sets it on the control itself.
			dependencyPropertyRegistrator.RegisterAttached<DependencyObject, BreadCrumbControl>(x => GetBreadCrumb(x), out BreadCrumbProperty, null, FrameworkPropertyMetadataOptions.Inherits)
				.OverrideDefaultStyleKey();
		}
		public IBreadCrumbDataAdapter DataAdapter {
			get { return (IBreadCrumbDataAdapter)GetValue(DataAdapterProperty); }
			set { SetValue(DataAdapterProperty, value); }
		}
		public string CurrentPath {
			get { return (string)GetValue(CurrentPathProperty); }
			set { SetValue(CurrentPathProperty, value); }
		}
		public object CurrentItem {
			get { return GetValue(CurrentItemProperty); }
			set { SetValue(CurrentItemProperty, value); }
		}
		/// <summary>
		/// The last node of BreadCrumbs, i.e. the node for CurrentItem; null after a reset.
		/// </summary>
		public BreadCrumbNode CurrentNode {
			get { return (BreadCrumbNode)GetValue(CurrentNodeProperty); }
			set { SetValue(CurrentNodePropertyKey, value); }
		}
		public ICommand GoBackwardCommand {
			get { return (ICommand)GetValue(GoBackwardCommandProperty); }
			private set { SetValue(GoBackwardCommandPropertyKey, value); }
		}
		public ICommand GoForwardCommand {
			get { return (ICommand)GetValue(GoForwardCommandProperty); }
			private set { SetValue(GoForwardCommandPropertyKey, value); }
		}
		public ICommand GoUpCommand {
			get { return (ICommand)GetValue(GoUpCommandProperty); }
			private set { SetValue(GoUpCommandPropertyKey, value); }
		}
		public ICommand<BreadCrumbNode> GoToRecentLocationCommand {
			get { return (ICommand<BreadCrumbNode>)GetValue(GoToRecentLocationCommandProperty); }
			private set { SetValue(GoToRecentLocationCommandPropertyKey, value); }
		}
		public ICommand<BreadCrumbNode> NavigateToBreadCrumbCommand {
			get { return (ICommand<BreadCrumbNode>)GetValue(NavigateToBreadCrumbCommandProperty); }
			private set { SetValue(NavigateToBreadCrumbCommandPropertyKey, value); }
		}
		public ReadOnlyCollection<BreadCrumbNode> BreadCrumbs {
			get { return (ReadOnlyCollection<BreadCrumbNode>)GetValue(BreadCrumbsProperty); }
			private set { SetValue(BreadCrumbsPropertyKey, value); }
		}
		public ReadOnlyCollection<BreadCrumbHistoryItem> History {
			get { return (ReadOnlyCollection<BreadCrumbHistoryItem>)GetValue(HistoryProperty); }
			private set { SetValue(HistoryPropertyKey, value); }
		}
		/// <summary>
		/// Holds each typed path that parsed to an item; being a HashSet, a path typed twice is
		/// kept once.
		/// </summary>
		public ICollection<string> TypedPaths {
			get { return (ICollection<string>)GetValue(TypedPathsProperty); }
			private set { SetValue(TypedPathsPropertyKey, value); }
		}
		public static BreadCrumbControl GetBreadCrumb(DependencyObject d) {
			return (BreadCrumbControl)d.GetValue(BreadCrumbProperty);
		}
		public static void SetBreadCrumb(DependencyObject d, BreadCrumbControl value) {
			d.SetValue(BreadCrumbProperty, value);
		}
		public event BreadCrumbCurrentItemChangedEventHandler CurrentItemChanged;
		void RaiseCurrentItemChanged(BreadCrumbCurrentItemChangedEventArgs args) {
			CurrentItemChanged.Do(x => x(this, args));
		}
		public event BreadCrumbBreadCrumbsChangedEventHandler BreadCrumbsChanged;
		void RaiseBreadCrumbsChanged(BreadCrumbBreadCrumbsChangedEventArgs args) {
			BreadCrumbsChanged.Do(x => x(this, args));
		}
		public event BreadCrumbWrongPathEventHandler WrongPathTyped;
		void RaiseWrongPathTyped(BreadCrumbWrongPathEventArgs args) {
			WrongPathTyped.Do(x => x(this, args));
		}
		public event BreadCrumbNodeExpandedEventHandler NodeExpanded;
		void RaiseNodeExpanded(BreadCrumbNodeExpandedEventArgs args) {
			NodeExpanded.Do(x => x(this, args));
		}
		public event BreadCrumbNodeCollapsedEventHandler NodeCollapsed;
		void RaiseNodeCollapsed(BreadCrumbNodeCollapsedEventArgs args) {
			NodeCollapsed.Do(x => x(this, args));
		}
		public event BreadCrumbHistoryChangedEventHandler HistoryChanged;
		void RaiseHistoryChanged(BreadCrumbHistoryChangedEventArgs args) {
			HistoryChanged.Do(x => x(this, args));
		}
		public event BreadCrumbPathBoxSourceItemChangedEventHandler PathBoxSourceItemChanged;
		void RaisePathBoxSourceItemChanged(BreadCrumbPathBoxSourceItemChangedEventArgs args) {
			PathBoxSourceItemChanged.Do(x => x(this, args));
		}
		protected BarButtonItem GoBackwardButton { get; private set; }
		protected BarButtonItem GoForwardButton { get; private set; }
		protected BarButtonItem GoUpButton { get; private set; }
		protected BarSubItem HistoryButton { get; private set; }
		protected BreadCrumbCrumbsBox BreadCrumbCrumbsBox { get; private set; }
		/// <summary>
		/// With no item there is nothing to show, and with no adapter parents and paths can't be
		/// found, so every update step then clears its state instead.
		/// </summary>
		bool ResetOnUpdate {
			get { return CurrentItem == null || DataAdapter == null; }
		}
		protected BreadCrumbNavigationController NavigationController { get; private set; }
		/// <summary>
		/// OnCurrentPathChanged runs its body through DoIfNotLocked, while Update and the restore
		/// of a bad path run through DoLockedActionIfNotLocked, so a path written by the control
		/// itself does not go through parsing again.
		/// </summary>
		DialogLocker SourceLocker { get; set; }
		/// <summary>
		/// Order matters: NavigationController must exist before CreateCommands, because each
		/// command factory reads it to build its delegates.
		/// </summary>
		public BreadCrumbControl() {
			BreadCrumbControl.SetBreadCrumb(this, this);
			SourceLocker = new DialogLocker();
			NavigationController = CreateNavigationController();
			CreateCommands();
			TypedPaths = new HashSet<string>();
		}
		/// <summary>
		/// Called from the constructor, so an override runs before the derived class's constructor
		/// body and can't rely on fields that body sets.
		/// </summary>
		protected virtual BreadCrumbNavigationController CreateNavigationController() {
			return new BreadCrumbNavigationController(this);
		}
		void CreateCommands() {
			CreateNavigationCommands();
		}
		void CreateNavigationCommands() {
			GoBackwardCommand = CreateBackwardCommand();
			GoForwardCommand = CreateForwardCommand();
			GoUpCommand = CreateGoUpCommand();
			GoToRecentLocationCommand = CreateGoToRecentLocationCommand();
			NavigateToBreadCrumbCommand = CreateNavigateToBreadCrumbCommand();
		}
		/// <summary>
		/// CanExecute is answered by the controller, so the button state follows its history.
		/// </summary>
		protected virtual ICommand CreateBackwardCommand() {
			return new DelegateCommand(NavigationController.GoBackward, NavigationController.CanGoBackward);
		}
		protected virtual ICommand CreateForwardCommand() {
			return new DelegateCommand(NavigationController.GoForward, NavigationController.CanGoForward);
		}
		protected virtual ICommand CreateGoUpCommand() {
			return new DelegateCommand(NavigationController.GoUp, NavigationController.CanGoUp);
		}
		protected virtual ICommand<BreadCrumbNode> CreateGoToRecentLocationCommand() {
			return new DelegateCommand<BreadCrumbNode>(NavigationController.GoToRecentLocation, NavigationController.CanGoToRecentLocation);
		}
		/// <summary>
		/// No CanExecute delegate is given, so this command can always execute.
		/// </summary>
		protected virtual ICommand<BreadCrumbNode> CreateNavigateToBreadCrumbCommand() {
			return new DelegateCommand<BreadCrumbNode>(NavigationController.Navigate);
		}
		/// <summary>
		/// With yields null when DataAdapter is null, so a path typed with no adapter is treated
		/// like a path the adapter can't parse. A parsed path sets CurrentItem, which runs Update
		/// synchronously; by the time TypedPaths.Add runs, CurrentPath holds the adapter's GetPath
		/// result, which can differ from the text typed. If the parsed item equals the current one,
		/// no change fires and the typed text stays.
		/// </summary>
		void OnCurrentPathChanged(string oldValue) {
			SourceLocker.DoIfNotLocked(() => {
				object value = DataAdapter.With(x => x.ParsePath(CurrentPath));
				if(value == null) {
					RaiseWrongPathTyped(new BreadCrumbWrongPathEventArgs(CurrentPath));
					// The old text is put back under the lock, so the restore does not raise
					// WrongPathTyped again or get parsed.
					SourceLocker.DoLockedActionIfNotLocked(() => SetCurrentPath(oldValue));
					return;
				}
				SetCurrentItem(value);
				TypedPaths.Add(CurrentPath);
			});
		}
		void OnDataAdapterChanged(IBreadCrumbDataAdapter oldValue) {
			Update();
		}
		/// <summary>
		/// The event fires before Update, so handlers see the new CurrentItem while BreadCrumbs,
		/// CurrentPath and History still hold the old state.
		/// </summary>
		void OnCurrentItemChanged(object oldValue) {
			RaiseCurrentItemChanged(new BreadCrumbCurrentItemChangedEventArgs(oldValue, CurrentItem));
			Update();
		}
		/// <summary>
		/// Breadcrumbs are rebuilt first because UpdateNavigationState passes CurrentNode to the
		/// controller.
		/// </summary>
		void Update() {
			SourceLocker.DoLockedActionIfNotLocked(() => {
				UpdateBreadCrumbsState();
				UpdateCurrentPath();
				UpdateNavigationState();
			});
		}
		void UpdateBreadCrumbsState() {
			if(ResetOnUpdate) {
				BreadCrumbs = null;
				CurrentNode = null;
				return;
			}
			// Walks parents upward and then reverses: for item C whose parent is B, whose parent
			// is A with no parent, values becomes [C, B, A] and then [A, B, C]. Each node is built
			// with the previous one as its parent, so CurrentNode ends as C's node.
			List<object> values = new List<object>();
			object value;
			for(value = CurrentItem; value != null; value = DataAdapter.GetParent(value))
				values.Add(value);
			values.Reverse();
			List<BreadCrumbNode> nodes = new List<BreadCrumbNode>();
			BreadCrumbNode node = null;
			foreach(var v in values) {
				node = new BreadCrumbNode(this, node, v);
				nodes.Add(node);
			}
			// A new collection is assigned every time, so BreadCrumbsChanged fires on each
			// rebuild, even when the chain is the same.
			BreadCrumbs = new ReadOnlyCollection<BreadCrumbNode>(nodes);
			CurrentNode = node;
		}
		/// <summary>
		/// On a reset the controller's history is cleared; otherwise the current node is recorded
		/// as a navigation.
		/// </summary>
		void UpdateNavigationState() {
			if(ResetOnUpdate)
				NavigationController.Reset();
			else
				NavigationController.Navigate(CurrentNode);
			// ReadOnlyCollection wraps the history list rather than copying it; a new wrapper is
			// made each time so HistoryChanged fires after every Update.
			History = new ReadOnlyCollection<BreadCrumbHistoryItem>(NavigationController.NavigationHistory.History);
		}
		/// <summary>
		/// On a reset CurrentPath becomes null; otherwise it is rewritten from the adapter, which
		/// is how a typed path ends up in its canonical form.
		/// </summary>
		void UpdateCurrentPath() {
			if(ResetOnUpdate)
				SetCurrentPath(null);
			else
				SetCurrentPath(DataAdapter.GetPath(CurrentItem));
		}
		void OnBreadCrumbsChanged(ReadOnlyCollection<BreadCrumbNode> oldValue) {
			RaiseBreadCrumbsChanged(new BreadCrumbBreadCrumbsChangedEventArgs(oldValue, BreadCrumbs));
		}
		void OnHistoryChanged(ReadOnlyCollection<BreadCrumbHistoryItem> oldValue) {
			RaiseHistoryChanged(new BreadCrumbHistoryChangedEventArgs(oldValue, History));
		}
		/// <summary>
		/// A wrong part type throws InvalidCastException here, while a missing part only leaves the
		/// property null, so code using these buttons must allow for null.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			GoBackwardButton = (BarButtonItem)GetTemplateChild(PART_GoBackwardButton);
			GoForwardButton = (BarButtonItem)GetTemplateChild(PART_GoForwardButton);
			GoUpButton = (BarButtonItem)GetTemplateChild(PART_GoUpButton);
			HistoryButton = (BarSubItem)GetTemplateChild(PART_HistoryButton);
			BreadCrumbCrumbsBox = (BreadCrumbCrumbsBox)GetTemplateChild(PART_BreadCrumbCrumbsBox);
		}
		/// <summary>
		/// SetCurrentValue changes the value without replacing a binding set on the property, so a
		/// bound CurrentPath or CurrentItem keeps its binding.
		/// </summary>
		internal void SetCurrentPath(string value) {
			SetCurrentValue(CurrentPathProperty, value);
		}
		internal void SetCurrentItem(object value) {
			SetCurrentValue(CurrentItemProperty, value);
		}
		/// <summary>
		/// These internal hooks only wrap their arguments in event args and raise the matching
		/// public event.
		/// </summary>
		internal void OnNodeExpanded(BreadCrumbNode node) {
			RaiseNodeExpanded(new BreadCrumbNodeExpandedEventArgs(node));
		}
		internal void OnNodeCollapsed(BreadCrumbNode node) {
			RaiseNodeCollapsed(new BreadCrumbNodeCollapsedEventArgs(node));
		}
		internal void OnPathBoxSourceItemChanged(object oldSourceItem, object newSourceItem) {
			RaisePathBoxSourceItemChanged(new BreadCrumbPathBoxSourceItemChangedEventArgs(oldSourceItem, newSourceItem));
		}
	}
}
