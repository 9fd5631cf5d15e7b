/*
 * Passes colour-pick notifications from the add-in's preview picker to its host across the
 * isolation boundary. The only call, ColorPicked, carries a list of theme info strings, which
 * CollectionAdapters converts between IList<string> and IListContract<string> in each direction.
 * As with the other adapter pairs, IPreviewPickerHostAddInAdapter unwraps an adapter that returns
 * to its own side and otherwise builds a new one.
 */
namespace DevExpress.Garsator.ThemeDesigner.AddInSideAdapters {
    using System;
    using System.AddIn.Contract;
    using System.AddIn.Pipeline;
    using System.Collections.Generic;
    using System.Runtime.Remoting;
    using DevExpress.Garsator.ThemeDesigner.AddInViews;
    using DevExpress.Garsator.ThemeDesigner.Contracts;

    /// <summary>
    /// The names are qualified with AddInViews or Contracts because both namespaces declare an
    /// IPreviewPickerHost.
    /// </summary>
    public class IPreviewPickerHostViewToContractAddInAdapter : ContractBase, Contracts.IPreviewPickerHost {
        private AddInViews.IPreviewPickerHost _view;

        public IPreviewPickerHostViewToContractAddInAdapter(AddInViews.IPreviewPickerHost view) { 
            this._view = view;
        }
        
        public virtual void ColorPicked(IListContract<string> themeInfos, bool hasElement) {
            // The list contract is adapted to an IList<string> before the view sees it, and
            // hasElement passes through unchanged.
            _view.ColorPicked(CollectionAdapters.ToIList<string>(themeInfos), hasElement);
        }
        internal AddInViews.IPreviewPickerHost GetSourceView() {
            return _view;
        }
    }

    public class IPreviewPickerHostContractToViewAddInAdapter : AddInViews.IPreviewPickerHost {
        private Contracts.IPreviewPickerHost _contract;
        /// <summary>
        /// Keeps a lifetime token on the contract while this wrapper is reachable, so the remote
        /// picker host is not released early.
        /// </summary>
        private ContractHandle _handle;

        static IPreviewPickerHostContractToViewAddInAdapter() {
        }

        public IPreviewPickerHostContractToViewAddInAdapter(Contracts.IPreviewPickerHost contract) {
            this._contract = contract;
            this._handle = new ContractHandle(contract);
        }

        
        public void ColorPicked(IList<string> themeInfos, bool hasElement) {
            // The caller's list is adapted to an IListContract<string> so it can cross the
            // boundary.
            _contract.ColorPicked(CollectionAdapters.ToIListContract<string>(themeInfos), hasElement);
        }
        internal Contracts.IPreviewPickerHost GetSourceContract() {
            return _contract;
        }
    }

    public class IPreviewPickerHostAddInAdapter {
        internal static AddInViews.IPreviewPickerHost ContractToViewAdapter(Contracts.IPreviewPickerHost contract) {            
            if (contract == null) {
                return null;
            }

            // Only an adapter in this app domain is unwrapped to its view, and a proxy from
            // another domain is wrapped.
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) && (contract.GetType().Equals(typeof(IPreviewPickerHostViewToContractAddInAdapter))))
            {
                return ((IPreviewPickerHostViewToContractAddInAdapter)contract).GetSourceView();
            }

            return new IPreviewPickerHostContractToViewAddInAdapter(contract);
        }

        internal static Contracts.IPreviewPickerHost ViewToContractAdapter(AddInViews.IPreviewPickerHost view) {
            if (view == null) {
                return null;
            }

            // An exact contract-to-view wrapper gives back its contract, so passing it across
            // again does not stack adapters.
            if ((view.GetType().Equals(typeof(IPreviewPickerHostContractToViewAddInAdapter)))) {
                return ((IPreviewPickerHostContractToViewAddInAdapter)view).GetSourceContract();
            }

            return new IPreviewPickerHostViewToContractAddInAdapter(view);
        }
    }
}
