using System;
using System.AddIn.Hosting;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Garsator.ThemeDesigner.Host;
using DevExpress.Garsator.ThemeDesigner.HostViews;

namespace PreviewHost {
    /// <summary>
    /// Finds the add-ins in the pipeline folder and activates them where asked; it keeps the
    /// preview catalogue add-in for the version of the assemblies last given to Reload.
    /// </summary>
    class AddinContainer : IAddinContainer {
        LoadedAddin<IPreviewModelProvider> catalogue;

        public AddinContainer(string pipelineRoot) {
            AddInsWorkingDirectory = pipelineRoot;
        }

        public string AddInsWorkingDirectory { get; }
        public IPreviewModelProvider PreviewModelProvider { get { return catalogue?.Addin; } }

        public async Task Reload(Version version, string binDirectory, bool allowNewPreviews) {
            await Unload();
            // The catalogue loads the assemblies of one version for good, so it runs in its own process.
            catalogue = await Load<IPreviewModelProvider>(AddinTarget.SeparateProcess);
            catalogue.Addin.Initialize(version.ToString(2), binDirectory, allowNewPreviews);
        }

        public Task Unload() {
            catalogue?.Unload();
            catalogue = null;
            return Task.FromResult(0);
        }

        public Task<LoadedAddin<T>> Load<T>(AddinTarget target, Action<T> unload = null) where T : class {
            return Task.Run(() => {
                foreach(var warning in AddInStore.Update(AddInsWorkingDirectory))
                    Console.WriteLine("Pipeline: " + warning);
                var token = AddInStore.FindAddIns(typeof(T), AddInsWorkingDirectory).First();
                switch(target) {
                    case AddinTarget.CurrentDomain:
                        return new LoadedAddin<T>(token.Activate<T>(AppDomain.CurrentDomain), unload);
                    case AddinTarget.SeparateDomain:
                        return new LoadedAddin<T>(token.Activate<T>(AddInSecurityLevel.FullTrust), unload);
                    default:
                        var process = new AddInProcess();
                        return new LoadedAddin<T>(token.Activate<T>(process, AddInSecurityLevel.FullTrust), unload, process);
                }
            });
        }
    }
}
