/*
 * Turns a WPF element's mouse and drag events into drag-drop of shell items. Each routed event
 * first updates a screen-space mouse point, then calls the delegates built up through the
 * Subscribe methods. A left press records a start point, and a move past the system drag distance
 * asks the subclass for the items at that point and starts a file-drop drag. Drag enter, over and
 * drop ask the subclass for the folder under the mouse to choose the effects and to copy or move
 * the files.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DevExpress.Dialogs.Core.Base.Helpers;
using DevExpress.Dialogs.Core.DragDrop;
using DevExpress.Dialogs.Core.Items;
using DevExpress.Garsator.Dialogs.Native.Helpers;
using DevExpress.Mvvm.Native;

namespace DevExpress.Garsator.Dialogs.Helpers {
    /// <summary>
    /// Routes a control's mouse and drag events to the handlers subscribed through the drag-drop
    /// interfaces, and subscribes its own: shell items pressed and dragged far enough leave as a
    /// file drop, and files dropped on a folder are copied or moved into it.
    /// </summary>
    public abstract class DragDropHelperBase : IDragDropInitializator, IDragDropEventsHandler {
        /// <summary>
        /// Multicast delegates built by the Subscribe methods; each stays null until a handler is
        /// added, and each is raised from its matching element event handler below.
        /// </summary>
        Action leftMouseDown, mouseMove, leftMouseUp, dragLeave;
        Action<DataObject, DragDropEffects, Action<DragDropEffects>> dragEnter, dragOver, drop;
        Action<DragDropEffects> giveFeedback;
        Action<DragAction, Action<DragAction>> queryContinueDrag;
        /// <summary>
        /// Screen point of the last left press; null when no press is pending, so a move starts a
        /// drag only between a press and either the release or the first drag attempt.
        /// </summary>
        Point? dragStartPoint;

        protected DragDropHelperBase(UIElement element) {
            Element = element;
            Element.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
            Element.PreviewMouseMove += OnPreviewMouseMove;
            Element.PreviewMouseLeftButtonUp += OnPreviewMouseLeftButtonUp;
            Element.DragEnter += OnDragEnter;
            Element.DragOver += OnDragOver;
            Element.Drop += OnDrop;
            Element.DragLeave += OnDragLeave;
            Element.GiveFeedback += OnGiveFeedback;
            Element.QueryContinueDrag += OnQueryContinueDrag;
            // The defaults are added before any outside caller can subscribe, so they run first;
            // later handlers run after them, and their setEffects or setAction calls win, because
            // the last assignment to the event args stays.
            SubscribeLeftMouseDown(() => dragStartPoint = ScreenPoint);
            SubscribeMouseMove(StartDragIfMoved);
            SubscribeLeftMouseUp(() => dragStartPoint = null);
            SubscribeDragEnter((data, allowed, setEffects) => setEffects(GetDropEffects(data, allowed)));
            SubscribeDragOver((data, allowed, setEffects) => setEffects(GetDropEffects(data, allowed)));
            SubscribeDrop(DropItems);
            SubscribeQueryContinueDrag((action, setAction) => setAction(action));
        }
        protected UIElement Element { get; private set; }
        /// <summary>
        /// The mouse position in screen coordinates at the last routed event.
        /// </summary>
        protected Point ScreenPoint { get; private set; }

        /// <summary>
        /// Both take screen coordinates: GetDragItems gets the press point, GetTargetInfo the
        /// current mouse point.
        /// </summary>
        protected abstract ShellDragDropTargetInfo GetTargetInfo(Point screenPoint);
        protected abstract IEnumerable<IShellObject> GetDragItems(Point screenPoint);
        /// <summary>
        /// These run just before and just after the blocking DoDragDrop call; OnDragFinished runs
        /// even if the drag throws.
        /// </summary>
        protected virtual void OnDragStarting() { }
        protected virtual void OnDragFinished() { }

        void StartDragIfMoved() {
            if(dragStartPoint == null)
                return;
            // Reaching the system minimum on either axis starts the drag: with a minimum of 4 on
            // both axes, an offset of (3, 5) starts one and (3, 3) does not.
            Vector offset = ScreenPoint - dragStartPoint.Value;
            if(Math.Abs(offset.X) < SystemParameters.MinimumHorizontalDragDistance && Math.Abs(offset.Y) < SystemParameters.MinimumVerticalDragDistance)
                return;
            // Items come from where the press happened, not from where the mouse is now; null
            // entries are dropped.
            var items = GetDragItems(dragStartPoint.Value).Where(x => x != null).ToArray();
            // Cleared before the item check, so a press over nothing tries once, and further moves
            // do nothing until the next press.
            dragStartPoint = null;
            if(!items.Any())
                return;
            // Each item leaves only as its FullPath in a file drop list, the format GetDropEffects
            // and DropItems read back.
            var files = new StringCollection();
            files.AddRange(items.Select(x => x.FullPath).ToArray());
            var data = new DataObject();
            data.SetFileDropList(files);
            OnDragStarting();
            try {
                // DoDragDrop returns only when the drag ends, so drag events raised on this
                // element, including a drop onto itself, arrive while it waits.
                DragDrop.DoDragDrop(Element, data, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link);
            } finally {
                OnDragFinished();
            }
        }
        /// <summary>
        /// Nothing is dropped outside a folder, on one of the dragged items, or into the folder
        /// they already are in.
        /// </summary>
        DragDropEffects GetDropEffects(DataObject data, DragDropEffects allowedEffects) {
            // With gives null when no target info is found, so empty space counts as no folder.
            IShellObjectFolder target = GetTargetInfo(ScreenPoint).With(x => x.TargetFolder);
            if(target == null || !data.ContainsFileDropList())
                return DragDropEffects.None;
            string[] paths = data.GetFileDropList().Cast<string>().ToArray();
            // The target is normalized and loses its trailing separator, so C:\Docs\ compares as
            // C:\Docs.
            string targetPath = Path.GetFullPath(target.FullPath).TrimEnd(Path.DirectorySeparatorChar);
            // A path equal to the target is a folder dropped on itself, and a path whose parent is
            // the target is already inside it. With target C:\Docs, dragging C:\Docs\a.txt gives
            // None. Both checks ignore case.
            if(paths.Any(x => string.Equals(x.TrimEnd(Path.DirectorySeparatorChar), targetPath, StringComparison.OrdinalIgnoreCase)
                || string.Equals(Path.GetDirectoryName(x), targetPath, StringComparison.OrdinalIgnoreCase)))
                return DragDropEffects.None;
            // Only when every path passes are the allowed effects and the paths handed on to
            // choose the effect.
            return DragDropEffectsHelper.GetEffects(allowedEffects, paths, targetPath);
        }
        void DropItems(DataObject data, DragDropEffects allowedEffects, Action<DragDropEffects> setEffects) {
            // Effects are recomputed at the drop point instead of being taken from the last drag
            // over, and the result, None included, is reported back through setEffects.
            DragDropEffects effect = GetDropEffects(data, allowedEffects);
            if(effect != DragDropEffects.None)
                FileOperationHelper.Instance.DropItems(data.GetFileDropList().Cast<string>(), GetTargetInfo(ScreenPoint).TargetFolder, effect);
            setEffects(effect);
        }

        #region IDragDropInitializator
        /// <summary>
        /// Each Subscribe adds to a multicast delegate; handlers run in the order they subscribed,
        /// and these methods offer no way to remove one.
        /// </summary>
        public void SubscribeLeftMouseDown(Action handler) { leftMouseDown += handler; }
        public void SubscribeMouseMove(Action handler) { mouseMove += handler; }
        public void SubscribeLeftMouseUp(Action handler) { leftMouseUp += handler; }
        #endregion
        #region IDragDropEventsHandler
        public void SubscribeDragEnter(Action<DataObject, DragDropEffects, Action<DragDropEffects>> handler) { dragEnter += handler; }
        public void SubscribeDragOver(Action<DataObject, DragDropEffects, Action<DragDropEffects>> handler) { dragOver += handler; }
        public void SubscribeDrop(Action<DataObject, DragDropEffects, Action<DragDropEffects>> handler) { drop += handler; }
        public void SubscribeDragLeave(Action handler) { dragLeave += handler; }
        public void SubscribeGiveFeedback(Action<DragDropEffects> handler) { giveFeedback += handler; }
        public void SubscribeQueryContinueDrag(Action<DragAction, Action<DragAction>> handler) { queryContinueDrag += handler; }
        #endregion

        /// <summary>
        /// Handlers and subclasses work in screen coordinates, so each event position is converted
        /// from element space.
        /// </summary>
        void UpdateScreenPoint(Point elementPoint) {
            ScreenPoint = Element.PointToScreen(elementPoint);
        }
        void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            UpdateScreenPoint(e.GetPosition(Element));
            leftMouseDown.Do(x => x());
        }
        void OnPreviewMouseMove(object sender, MouseEventArgs e) {
            // Moves without the left button are ignored and leave ScreenPoint unchanged.
            if(e.LeftButton != MouseButtonState.Pressed)
                return;
            UpdateScreenPoint(e.GetPosition(Element));
            mouseMove.Do(x => x());
        }
        /// <summary>
        /// A release does not update ScreenPoint; it only clears a pending press through the
        /// default handler.
        /// </summary>
        void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
            leftMouseUp.Do(x => x());
        }
        void RaiseDragEvent(Action<DataObject, DragDropEffects, Action<DragDropEffects>> handler, DragEventArgs e) {
            UpdateScreenPoint(e.GetPosition(Element));
            // Data from another source may arrive as a bare IDataObject; wrapping it gives
            // handlers the DataObject file-list methods.
            var data = e.Data as DataObject ?? new DataObject(e.Data);
            handler.Do(x => x(data, e.AllowedEffects, effects => e.Effects = effects));
            // Marked handled so handlers further along the route do not process this drag event
            // again.
            e.Handled = true;
        }
        void OnDragEnter(object sender, DragEventArgs e) { RaiseDragEvent(dragEnter, e); }
        void OnDragOver(object sender, DragEventArgs e) { RaiseDragEvent(dragOver, e); }
        void OnDrop(object sender, DragEventArgs e) { RaiseDragEvent(drop, e); }
        void OnDragLeave(object sender, DragEventArgs e) { dragLeave.Do(x => x()); }
        void OnGiveFeedback(object sender, GiveFeedbackEventArgs e) { giveFeedback.Do(x => x(e.Effects)); }
        /// <summary>
        /// Escape cancels and a released left button drops; handlers may choose otherwise.
        /// </summary>
        void OnQueryContinueDrag(object sender, QueryContinueDragEventArgs e) {
            // The computed action is set on the args before the handlers run, so it stands when no
            // handler is subscribed. Each handler receives this computed action, not one set by an
            // earlier handler, and the last setAction wins.
            DragAction action = e.EscapePressed ? DragAction.Cancel : (e.KeyStates & DragDropKeyStates.LeftMouseButton) == 0 ? DragAction.Drop : DragAction.Continue;
            e.Action = action;
            queryContinueDrag.Do(x => x(action, newAction => e.Action = newAction));
        }
        /// <summary>
        /// Only the element events are unhooked; subscribed delegates stay, but nothing raises them
        /// afterward.
        /// </summary>
        public void Dispose() {
            Element.PreviewMouseLeftButtonDown -= OnPreviewMouseLeftButtonDown;
            Element.PreviewMouseMove -= OnPreviewMouseMove;
            Element.PreviewMouseLeftButtonUp -= OnPreviewMouseLeftButtonUp;
            Element.DragEnter -= OnDragEnter;
            Element.DragOver -= OnDragOver;
            Element.Drop -= OnDrop;
            Element.DragLeave -= OnDragLeave;
            Element.GiveFeedback -= OnGiveFeedback;
            Element.QueryContinueDrag -= OnQueryContinueDrag;
        }
    }
    /// <summary>
    /// Drag-drop of the folder tree: the folder pressed is dragged, and the folder under the mouse
    /// receives drops.
    /// </summary>
    internal class ShellDragDropHelper : DragDropHelperBase {
        /// <summary>
        /// Called for both the drop target at the current point and the drag item at the press
        /// point.
        /// </summary>
        readonly Func<Point, ShellDragDropTargetInfo> createTargetInfo;
        public ShellDragDropHelper(DialogFoldersViewer foldersViewer, Func<Point, ShellDragDropTargetInfo> createTargetInfo)
            : base(foldersViewer) {
            this.createTargetInfo = createTargetInfo;
        }
        protected override ShellDragDropTargetInfo GetTargetInfo(Point screenPoint) {
            return createTargetInfo(screenPoint);
        }
        protected override IEnumerable<IShellObject> GetDragItems(Point screenPoint) {
            // The object under the press is the only drag item; when nothing is there, the
            // sequence is empty and no drag starts.
            return createTargetInfo(screenPoint).TargetObject.YieldIfNotNull();
        }
    }
    /// <summary>
    /// Drag-drop of the items viewer: a pressed item that is selected in a multiselect viewer takes
    /// the whole selection along; empty area starts no drag. The viewer's state is switched for the
    /// time of the drag.
    /// </summary>
    internal class ItemsViewerDragDropHelper : DragDropHelperBase {
        readonly Func<Point, ItemsViewerDragDropTargetInfo> createTargetInfo;
        readonly Action initializeDragDropState;
        readonly Action resetDragDropState;
        public ItemsViewerDragDropHelper(DialogItemsViewer itemsViewer, Func<Point, ItemsViewerDragDropTargetInfo> createTargetInfo, Action initializeDragDropState, Action resetDragDropState)
            : base(itemsViewer) {
            this.createTargetInfo = createTargetInfo;
            this.initializeDragDropState = initializeDragDropState;
            this.resetDragDropState = resetDragDropState;
        }
        protected override ShellDragDropTargetInfo GetTargetInfo(Point screenPoint) {
            return createTargetInfo(screenPoint);
        }
        protected override IEnumerable<IShellObject> GetDragItems(Point screenPoint) {
            ItemsViewerDragDropTargetInfo info = createTargetInfo(screenPoint);
            // A press on empty data area or on nothing drags nothing, so no drag starts from
            // there.
            if(info.HitInfo.IsDataArea || info.TargetObject == null)
                return Enumerable.Empty<IShellObject>();
            // Selection is the viewer's selection captured with the hit info. Pressing an
            // unselected item, or any item when multiselect is off, drags that item alone.
            if(info.Multiselect && info.HitInfo.Selection.Contains(info.TargetObject))
                return info.HitInfo.Selection;
            return info.TargetObject.Yield();
        }
        /// <summary>
        /// The injected actions bracket DoDragDrop in the base class, and the reset runs in its
        /// finally block.
        /// </summary>
        protected override void OnDragStarting() {
            initializeDragDropState();
        }
        protected override void OnDragFinished() {
            resetDragDropState();
        }
    }
}
