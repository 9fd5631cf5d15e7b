/*
 * Exposes an add-in's test-capable preview provider view as a contract. Contract arguments are
 * turned back into views before each call reaches the view: the host and the preview model go
 * through their adapters, and color list contracts become ordinary lists. The exception-simulation
 * hooks and element picking forward unchanged. Lifetime and contract plumbing come from
 * ContractBase.
 */
using System;
using System.AddIn.Pipeline;
using DevExpress.Garsator.ThemeDesigner.AddInViews;
using DevExpress.Garsator.ThemeDesigner.Contracts;

namespace DevExpress.Garsator.ThemeDesigner.AddInSideAdapters {
    /// <summary>
    /// Lets the System.AddIn pipeline find this class as the add-in side adapter for the tests
    /// contract.
    /// </summary>
    [AddInAdapter]
    public class IPreviewProviderTestsViewToContractAddInAdapter : ContractBase, IPreviewProviderTestsContract {
        IPreviewProviderTests _view;

        public IPreviewProviderTestsViewToContractAddInAdapter(IPreviewProviderTests view) {
            this._view = view;
        }

        /// <summary>
        /// The native handle comes straight from the view, with no conversion.
        /// </summary>
        public IntPtr Handle {
            get {
                return _view.Handle;
            }
        }

        /// <summary>
        /// Virtual members let a subclass intercept calls. A subclass is not unwrapped by the
        /// static adapter, because that adapter checks for this exact type.
        /// </summary>
        public virtual void BeginSimulateAddinInitializeException() {
            _view.BeginSimulateAddinInitializeException();
        }

        public virtual void EndSimulateAddinInitializeException() {
            _view.EndSimulateAddinInitializeException();
        }

        public virtual void BeginSimulatePreviewInitializeException() {
            _view.BeginSimulatePreviewInitializeException();
        }

        public virtual void EndSimulatePreviewInitializeException() {
            _view.EndSimulatePreviewInitializeException();
        }

        public virtual void PickElement(string name) {
            _view.PickElement(name);
        }

        public virtual bool Initialize(IHostContract host) {
            // The host contract arrives from the other side and is turned into a view first. A
            // local adapter is unwrapped rather than wrapped again.
            return _view.Initialize(IHostAddInAdapter.ContractToViewAdapter(host));
        }

        public virtual void ApplyColors(System.AddIn.Contract.IListContract<uint> colors) {
            // The color list contract is wrapped as a list; uint values need no per-element
            // conversion.
            _view.ApplyColors(CollectionAdapters.ToIList<uint>(colors));
        }

        public virtual void SelectPreview(IPreviewModelContract preview, bool breakpoint) {
            // A null preview contract reaches the view as null.
            _view.SelectPreview(IPreviewModelAddInAdapter.ContractToViewAdapter(preview), breakpoint);
        }

        public virtual void Shutdown() {
            _view.Shutdown();
        }

        public virtual void SetPreviewPickerHoversDisabled(bool disabled) {
            _view.SetPreviewPickerHoversDisabled(disabled);
        }

        public virtual void SetPreviewPickerEnabled(bool enabled) {
            _view.SetPreviewPickerEnabled(enabled);
        }

        public virtual void SetPreviewXamlNavigation(bool enabled) {
            _view.SetPreviewXamlNavigation(enabled);
        }

        public virtual void Zoom(int level) {
            _view.Zoom(level);
        }

        public virtual void ShowComplexPreview() {
            _view.ShowComplexPreview();
        }

        internal IPreviewProviderTests GetSourceView() {
            return _view;
        }
    }
}
