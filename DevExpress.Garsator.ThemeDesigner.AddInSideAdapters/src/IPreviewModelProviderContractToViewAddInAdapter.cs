/*
 * Presents a preview model provider contract through the add-in view interface by forwarding each
 * call to the wrapped contract. Strings, icon bytes and initialization arguments pass through
 * unchanged. List results are wrapped with element converters from the theme name and XML
 * definition adapters.
 */
using System.AddIn.Pipeline;
using System.Collections.Generic;
using DevExpress.Garsator.ThemeDesigner.Contracts;

namespace DevExpress.Garsator.ThemeDesigner.AddInSideAdapters {
    public class IPreviewModelProviderContractToViewAddInAdapter : AddInViews.IPreviewModelProvider {
        IPreviewModelProvider _contract;
        /// <summary>
        /// Takes a lifetime token on the contract when created. It is never read again; it is kept
        /// so that the token lasts as long as this adapter does.
        /// </summary>
        ContractHandle _handle;

        public IPreviewModelProviderContractToViewAddInAdapter(IPreviewModelProvider contract) {
            this._contract = contract;
            this._handle = new ContractHandle(contract);
        }

        public string GetPreviews() {
            return _contract.GetPreviews();
        }

        public string GetDemos() {
            return _contract.GetDemos();
        }

        public IList<AddInViews.IThemeNameInfo> GetThemeNameInfos() {
            // The wrapping list gets converters for both directions: contract to view for items
            // that are read, and view to contract for items that are stored.
            return CollectionAdapters.ToIList<IThemeNameInfo, AddInViews.IThemeNameInfo>(_contract.GetThemeNameInfos(), IThemeNameInfoAddInAdapter.ContractToViewAdapter, IThemeNameInfoAddInAdapter.ViewToContractAdapter);
        }

        public byte[] GetIcon(string name, bool isDemo) {
            return _contract.GetIcon(name, isDemo);
        }

        public void Initialize(string dxVersion, string assembliesDirectory, bool enableNewPreviews) {
            _contract.Initialize(dxVersion, assembliesDirectory, enableNewPreviews);
        }

        public IList<AddInViews.IXmlDefinition> GetXmlNamespacesAndPrefixes() {
            return CollectionAdapters.ToIList<IXmlDefinition, AddInViews.IXmlDefinition>(_contract.GetXmlNamespacesAndPrefixes(), IXmlDefinitionAddInAdapter.ContractToViewAdapter, IXmlDefinitionAddInAdapter.ViewToContractAdapter);
        }

        /// <summary>
        /// Lets the static adapter hand back the original contract instead of wrapping this adapter
        /// again.
        /// </summary>
        internal IPreviewModelProvider GetSourceContract() {
            return _contract;
        }
	}
}
