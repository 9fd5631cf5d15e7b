/*
 * Presents a preview provider contract through the view interface. Each call forwards to the
 * contract. Host and preview model arguments are first converted to their contract forms, and
 * color lists become list contracts. The window handle and simple flags or levels pass through
 * unchanged.
 */
using System;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using DevExpress.Garsator.ThemeDesigner.AddInViews;
using DevExpress.Garsator.ThemeDesigner.Contracts;

namespace DevExpress.Garsator.ThemeDesigner.AddInSideAdapters {
    public class IPreviewProviderContractToViewAddInAdapter : IPreviewProvider {
        IPreviewProviderContract _contract;
        /// <summary>
        /// Takes a lifetime token on the contract for as long as this adapter lives. It is held
        /// only for that purpose.
        /// </summary>
        ContractHandle _handle;

        public IPreviewProviderContractToViewAddInAdapter(IPreviewProviderContract contract) {
            this._contract = contract;
            this._handle = new ContractHandle(contract);
        }

        /// <summary>
        /// The native handle value is passed through as is, with no adaptation.
        /// </summary>
        public IntPtr Handle {
            get {
                return _contract.Handle;
            }
        }

        public bool Initialize(IHost host) {
            // The host view must become a contract before it can be handed across the boundary. A
            // host that was itself an adapter is unwrapped by the host adapter.
            return _contract.Initialize(IHostAddInAdapter.ViewToContractAdapter(host));
        }

        public void  ApplyColors(IList<uint> colors) {
            // No element converters are needed because uint values cross the boundary directly.
            _contract.ApplyColors(CollectionAdapters.ToIListContract<uint>(colors));
        }

        public void  SelectPreview(IPreviewModel preview, bool breakpoint) {
            // A null preview becomes a null contract.
            _contract.SelectPreview(IPreviewModelAddInAdapter.ViewToContractAdapter(preview), breakpoint);
        }

        public void  Shutdown() {
            _contract.Shutdown();
        }

        public void  SetPreviewPickerHoversDisabled(bool disabled) {
            _contract.SetPreviewPickerHoversDisabled(disabled);
        }

        public void  SetPreviewPickerEnabled(bool enabled) {
            _contract.SetPreviewPickerEnabled(enabled);
        }

        public void  SetPreviewXamlNavigation(bool enabled) {
            _contract.SetPreviewXamlNavigation(enabled);
        }

        public void  Zoom(int level) {
            _contract.Zoom(level);
        }

        public void  ShowComplexPreview() {
            _contract.ShowComplexPreview();
        }

        internal IPreviewProviderContract GetSourceContract() {
            return _contract;
        }
	}
}
