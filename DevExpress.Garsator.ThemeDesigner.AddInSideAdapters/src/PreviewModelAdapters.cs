/*
 * Carries a preview's read-only descriptors (group and name labels and ids, a demo flag and zoom
 * support) across the add-in boundary. The view-to-contract class exposes a local IPreviewModel as
 * IPreviewModelContract, the contract-to-view class does the reverse, and
 * IPreviewModelAddInAdapter chooses between them. An adapter that comes back to its own side is
 * unwrapped instead of being wrapped again. Each property reads through to the wrapped object on
 * every access, so no value is cached.
 */
namespace DevExpress.Garsator.ThemeDesigner.AddInSideAdapters {
    using System;
    using System.AddIn.Contract;
    using System.AddIn.Pipeline;
    using System.Runtime.Remoting;
    using DevExpress.Garsator.ThemeDesigner.AddInViews;
    using DevExpress.Garsator.ThemeDesigner.Contracts;

    /// <summary>
    /// The host callbacks pass this across as IPreviewModelContract, and ContractBase supplies the
    /// lifetime and IContract support.
    /// </summary>
    public class IPreviewModelViewToContractAddInAdapter : ContractBase, IPreviewModelContract {
        private IPreviewModel _view;

        public IPreviewModelViewToContractAddInAdapter(IPreviewModel view) { 
            this._view = view;
        }
        
        public string GroupName { get { return _view.GroupName; } }
        public string Name { get { return _view.Name; } }
        public string GroupId { get { return _view.GroupId; } }
        public string NameId { get { return _view.NameId; } }
        public bool IsDemo { get { return _view.IsDemo; } }
        public bool CanZoom { get { return _view.CanZoom; } }
        
        /// <summary>
        /// Used by IPreviewModelAddInAdapter.ContractToViewAdapter to recover the original view
        /// when this adapter is handed back within its own app domain.
        /// </summary>
        internal IPreviewModel GetSourceView() {
            return _view;
        }
    }

    public class IPreviewModelContractToViewAddInAdapter : IPreviewModel {
        private IPreviewModelContract _contract;
        /// <summary>
        /// Holds a lifetime token so the contract's remote object stays alive while this view
        /// wrapper is reachable; it is not read anywhere.
        /// </summary>
        private ContractHandle _handle;

        static IPreviewModelContractToViewAddInAdapter() {
        }

        public IPreviewModelContractToViewAddInAdapter(IPreviewModelContract contract) {
            this._contract = contract;
            this._handle = new ContractHandle(contract);
        }

        
        public string GroupName { get { return _contract.GroupName; } }
        public string Name { get { return _contract.Name; } }
        public string GroupId { get { return _contract.GroupId; } }
        public string NameId { get { return _contract.NameId; } }
        public bool IsDemo { get { return _contract.IsDemo; } }
        public bool CanZoom { get { return _contract.CanZoom; } }
        
        internal IPreviewModelContract GetSourceContract() {
            return _contract;
        }
    }

    public class IPreviewModelAddInAdapter {
        /// <summary>
        /// Null maps to null, and a same-domain view-to-contract adapter yields its original view.
        /// Anything else gets a new wrapper, so repeated calls with one remote contract give
        /// distinct view objects.
        /// </summary>
        internal static IPreviewModel ContractToViewAdapter(IPreviewModelContract contract) {            
            if (contract == null) {
                return null;
            }

            if (!RemotingServices.IsObjectOutOfAppDomain(contract) && (contract.GetType().Equals(typeof(IPreviewModelViewToContractAddInAdapter))))
            {
                return ((IPreviewModelViewToContractAddInAdapter)contract).GetSourceView();
            }

            return new IPreviewModelContractToViewAddInAdapter(contract);
        }

        internal static IPreviewModelContract ViewToContractAdapter(IPreviewModel view) {
            if (view == null) {
                return null;
            }

            // Only the exact wrapper type is unwrapped to the contract it holds; any other
            // IPreviewModel, including a subclass of the wrapper, is wrapped anew.
            if ((view.GetType().Equals(typeof(IPreviewModelContractToViewAddInAdapter)))) {
                return ((IPreviewModelContractToViewAddInAdapter)view).GetSourceContract();
            }

            return new IPreviewModelViewToContractAddInAdapter(view);
        }
    }
}
