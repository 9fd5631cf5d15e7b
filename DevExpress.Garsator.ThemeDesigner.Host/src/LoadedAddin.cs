using System;
using System.AddIn.Hosting;

namespace DevExpress.Garsator.ThemeDesigner.Host {
    /// <summary>
    /// An add-in that IAddinContainer.Load activated, with what unloading it takes: the caller's
    /// unload callback, the add-in's controller and, for an add-in run in its own process, that
    /// process.
    /// </summary>
    public class LoadedAddin<T> where T : class {
        readonly Action<T> unload;
        readonly AddInProcess process;

        public LoadedAddin(T addin, Action<T> unload = null, AddInProcess process = null) {
            Addin = addin;
            this.unload = unload;
            this.process = process;
        }

        public T Addin { get; private set; }

        /// <summary>
        /// Lets the add-in close down first, then shuts its AppDomain and its process, if it has
        /// one. A second call does nothing.
        /// </summary>
        public void Unload() {
            var addin = Addin;
            if(addin == null)
                return;
            Addin = null;
            try {
                unload?.Invoke(addin);
            } finally {
                AddInController.GetAddInController(addin).Shutdown();
                if(process != null && !process.IsCurrentProcess)
                    process.Shutdown();
            }
        }
    }
}
