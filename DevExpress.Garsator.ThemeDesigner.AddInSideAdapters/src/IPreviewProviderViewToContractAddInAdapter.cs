/*
 * Exposes an add-in's preview provider view as a contract that can cross the add-in boundary. Each
 * contract call is forwarded to the view after its arguments are converted back. The host and
 * preview model go through their adapters, and the color list contract is wrapped as a list.
 * Flags, zoom level and the handle pass through unchanged.
 */
using System;
using System.AddIn.Pipeline;
using DevExpress.Garsator.ThemeDesigner.AddInViews;
using DevExpress.Garsator.ThemeDesigner.Contracts;

namespace DevExpress.Garsator.ThemeDesigner.AddInSideAdapters {
    /// <summary>
    /// Marks this as an add-in side adapter for the System.AddIn pipeline. Together with
    /// ContractBase it provides the contract's lifetime handling.
    /// </summary>
    [AddInAdapter]
    public class IPreviewProviderViewToContractAddInAdapter : ContractBase, IPreviewProviderContract {
        IPreviewProvider _view;

        public IPreviewProviderViewToContractAddInAdapter(IPreviewProvider view) {
            this._view = view;
        }

        public IntPtr Handle {
            get {
                return _view.Handle;
            }
        }

        public virtual bool Initialize(IHostContract host) {
            // The host must be a view before the add-in sees it. Converting a host that earlier
            // left as a view-to-contract adapter gives back the original view.
            return _view.Initialize(IHostAddInAdapter.ContractToViewAdapter(host));
        }

        public virtual void ApplyColors(System.AddIn.Contract.IListContract<uint> colors) {
            // No element converter is passed because uint values cross the boundary as they are.
            _view.ApplyColors(CollectionAdapters.ToIList<uint>(colors));
        }

        public virtual void SelectPreview(IPreviewModelContract preview, bool breakpoint) {
            // Null previews are forwarded as null.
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

        internal IPreviewProvider GetSourceView() {
            return _view;
        }
    }
}
