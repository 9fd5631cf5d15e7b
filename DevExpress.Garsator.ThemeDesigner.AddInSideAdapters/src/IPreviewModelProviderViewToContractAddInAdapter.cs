/*
 * Exposes an add-in's preview model provider view as a contract so it can cross the add-in
 * boundary. Each member forwards to the wrapped view. List results are turned into list contracts
 * through the theme name and XML definition adapters. Lifetime and the contract interface plumbing
 * come from ContractBase.
 */
using System.AddIn.Pipeline;
using DevExpress.Garsator.ThemeDesigner.Contracts;

namespace DevExpress.Garsator.ThemeDesigner.AddInSideAdapters {
    /// <summary>
    /// Marks this class as an add-in side adapter so the System.AddIn pipeline can find it. Its
    /// constructor takes the view as its single argument.
    /// </summary>
    [AddInAdapter]
    public class IPreviewModelProviderViewToContractAddInAdapter : ContractBase, IPreviewModelProvider {
        AddInViews.IPreviewModelProvider _view;

        public IPreviewModelProviderViewToContractAddInAdapter(AddInViews.IPreviewModelProvider view) {
            this._view = view;
        }

        public virtual string GetPreviews() {
            return _view.GetPreviews();
        }

        public virtual string GetDemos() {
            return _view.GetDemos();
        }

        public virtual System.AddIn.Contract.IListContract<IThemeNameInfo> GetThemeNameInfos() {
            // Elements are adapted view to contract when read across the boundary, and contract to
            // view when written back.
            return CollectionAdapters.ToIListContract<AddInViews.IThemeNameInfo, IThemeNameInfo>(_view.GetThemeNameInfos(), IThemeNameInfoAddInAdapter.ViewToContractAdapter, IThemeNameInfoAddInAdapter.ContractToViewAdapter);
        }

        public virtual byte[] GetIcon(string name, bool isDemo) {
            return _view.GetIcon(name, isDemo);
        }

        public virtual void Initialize(string dxVersion, string assembliesDirectory, bool enableNewPreviews) {
            _view.Initialize(dxVersion, assembliesDirectory, enableNewPreviews);
        }

        public virtual System.AddIn.Contract.IListContract<IXmlDefinition> GetXmlNamespacesAndPrefixes() {
            return CollectionAdapters.ToIListContract<AddInViews.IXmlDefinition, IXmlDefinition>(_view.GetXmlNamespacesAndPrefixes(), IXmlDefinitionAddInAdapter.ViewToContractAdapter, IXmlDefinitionAddInAdapter.ContractToViewAdapter);
        }

        /// <summary>
        /// Lets the static adapter unwrap this object back to its view when it returns in the same
        /// app domain.
        /// </summary>
        internal AddInViews.IPreviewModelProvider GetSourceView() {
            return _view;
        }
    }
}
