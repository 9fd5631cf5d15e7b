/*
 * Presents a theme name info contract through the view interface by reading both names straight
 * from the contract. A ContractHandle keeps the contract's lifetime tied to this adapter.
 */
using System.AddIn.Pipeline;
using DevExpress.Garsator.ThemeDesigner.Contracts;

namespace DevExpress.Garsator.ThemeDesigner.AddInSideAdapters {
    public class IThemeNameInfoContractToViewAddInAdapter : AddInViews.IThemeNameInfo {
        IThemeNameInfo _contract;
        /// <summary>
        /// It is never read; holding it keeps the lifetime token alive.
        /// </summary>
        ContractHandle _handle;

        public IThemeNameInfoContractToViewAddInAdapter(IThemeNameInfo contract) {
            this._contract = contract;
            this._handle = new ContractHandle(contract);
        }

        public string Name {
            get {
                return _contract.Name;
            }
        }

        public string FullName {
            get {
                return _contract.FullName;
            }
        }

        /// <summary>
        /// Used by the static adapter to return the original contract.
        /// </summary>
        internal IThemeNameInfo GetSourceContract() {
            return _contract;
        }
	}
}
