using System;
using DevExpress.Dialogs.Core.ContextMenu;

namespace DevExpress.Garsator.Dialogs.ContextMenu {
    /// <summary>
    /// Hands a viewer's commands to the shell context menu shown for the dialog window. After
    /// Dispose the menu gets no commands from the viewer.
    /// </summary>
    internal sealed class ContextMenuProvider : IContextMenuProvider, IDisposable {
        public ContextMenuProvider(IntPtr handle, ICommandsProvider commandsProvider) {
            Handle = handle;
            CommandsProvider = commandsProvider;
        }
        public IntPtr Handle { get; private set; }
        public ICommandsProvider CommandsProvider { get; private set; }
        public void Dispose() {
            CommandsProvider = null;
            Handle = IntPtr.Zero;
        }
    }
}
