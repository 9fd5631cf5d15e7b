/*
 * Presents a test-capable preview provider contract through its view interface. It covers the
 * ordinary preview provider calls plus test hooks that simulate initialization exceptions and pick
 * an element by name. Each call forwards to the contract. Host and preview model arguments are
 * converted to contracts first, and color lists are wrapped as list contracts.
 */
using System;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using DevExpress.Garsator.ThemeDesigner.AddInViews;
using DevExpress.Garsator.ThemeDesigner.Contracts;

namespace DevExpress.Garsator.ThemeDesigner.AddInSideAdapters {
    public class IPreviewProviderTestsContractToViewAddInAdapter : IPreviewProviderTests {
        IPreviewProviderTestsContract _contract;
        /// <summary>
        /// Takes a lifetime token on the contract when this adapter is built. It is kept only so
        /// the token lives as long as the adapter.
        /// </summary>
        ContractHandle _handle;

        public IPreviewProviderTestsContractToViewAddInAdapter(IPreviewProviderTestsContract contract) {
            this._contract = contract;
            this._handle = new ContractHandle(contract);
        }

        public IntPtr Handle {
            get {
                return _contract.Handle;
            }
        }

        /// <summary>
        /// The Begin and End simulation calls come in pairs and forward one to one. This adapter
        /// keeps no state, so the order in which they are called is left to the contract.
        /// </summary>
        public void  BeginSimulateAddinInitializeException() {
            _contract.BeginSimulateAddinInitializeException();
        }

        public void  EndSimulateAddinInitializeException() {
            _contract.EndSimulateAddinInitializeException();
        }

        public void  BeginSimulatePreviewInitializeException() {
            _contract.BeginSimulatePreviewInitializeException();
        }

        public void  EndSimulatePreviewInitializeException() {
            _contract.EndSimulatePreviewInitializeException();
        }

        public void  PickElement(string name) {
            // The element name is passed through unchanged, including null.
            _contract.PickElement(name);
        }

        public bool Initialize(IHost host) {
            // Before the call, the host view is converted to a contract, or unwrapped if it was
            // already an adapter.
            return _contract.Initialize(IHostAddInAdapter.ViewToContractAdapter(host));
        }

        public void  ApplyColors(IList<uint> colors) {
            // uint elements need no converter, so only the list itself is wrapped.
            _contract.ApplyColors(CollectionAdapters.ToIListContract<uint>(colors));
        }

        public void  SelectPreview(IPreviewModel preview, bool breakpoint) {
            // The preview view is converted to a contract first; null stays null.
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

        internal IPreviewProviderTestsContract GetSourceContract() {
            return _contract;
        }
	}
}
