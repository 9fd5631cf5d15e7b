/*
 * Defines where an add-in may be hosted and the interface a container exposes to load, reload and
 * unload add-ins asynchronously.
 */
using System;
using System.Security.Cryptography;
using System.Threading.Tasks;
using DevExpress.Garsator.ThemeDesigner.HostViews;

namespace DevExpress.Garsator.ThemeDesigner.Host {
    public enum AddinTarget {
        CurrentDomain,
        SeparateDomain,
        SeparateProcess
    }
    public interface IAddinContainer {
        string AddInsWorkingDirectory { get; }
        IPreviewModelProvider PreviewModelProvider { get; }
        Task Reload(Version version, string binDirectory, bool allowNewPreviews);
        Task Unload();
        /// <summary>
        /// The unload callback is optional and defaults to null, and T must be a reference type.
        /// </summary>
        Task<LoadedAddin<T>> Load<T>(AddinTarget target, Action<T> unload = null)
        where T : class;
    }
}
