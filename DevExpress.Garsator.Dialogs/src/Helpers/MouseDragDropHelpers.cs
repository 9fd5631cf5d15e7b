/*
 * Declares disposable subscription interfaces for drag-and-drop. One wires handlers for left mouse
 * down, mouse move and left mouse up. The other wires drag enter, over, drop, leave, feedback and
 * continue-query handlers. The enter, over and drop handlers receive the data, the allowed effects
 * and a callback taking an effect; the continue-query handler gets the drag action and a callback
 * taking an action.
 */
using System;
using System.Windows;
namespace DevExpress.Garsator.Dialogs.Helpers {
    public interface IDragDropInitializator : IDisposable {
        void SubscribeLeftMouseDown(Action handler);
        void SubscribeMouseMove(Action handler);
        void SubscribeLeftMouseUp(Action handler);
    }
    public interface IDragDropEventsHandler : IDisposable {
        void SubscribeDragEnter(Action<DataObject, DragDropEffects, Action<DragDropEffects>> handler);
        void SubscribeDragOver(Action<DataObject, DragDropEffects, Action<DragDropEffects>> handler);
        void SubscribeDrop(Action<DataObject, DragDropEffects, Action<DragDropEffects>> handler);
        void SubscribeDragLeave(Action handler);
        void SubscribeGiveFeedback(Action<DragDropEffects> handler);
        void SubscribeQueryContinueDrag(Action<DragAction, Action<DragAction>> handler);
    }
}
