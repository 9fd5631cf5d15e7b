/*
 * Presents an XML definition contract through the view interface by reading the name and value
 * from the contract on each access. A ContractHandle keeps the contract's lifetime tied to this
 * adapter.
 */
using System.AddIn.Pipeline;
using DevExpress.Garsator.ThemeDesigner.Contracts;

namespace DevExpress.Garsator.ThemeDesigner.AddInSideAdapters {
    public class IXmlDefinitionContractToViewAddInAdapter : AddInViews.IXmlDefinition {
        IXmlDefinition _contract;
        /// <summary>
        /// It is never read; holding it keeps the lifetime token alive.
        /// </summary>
        ContractHandle _handle;

        public IXmlDefinitionContractToViewAddInAdapter(IXmlDefinition contract) {
            this._contract = contract;
            this._handle = new ContractHandle(contract);
        }

        public string Name {
            get {
                return _contract.Name;
            }
        }

        public string Value {
            get {
                return _contract.Value;
            }
        }

        /// <summary>
        /// Used by the static adapter to return the original contract.
        /// </summary>
        internal IXmlDefinition GetSourceContract() {
            return _contract;
        }
	}
}
