/*
 * Exposes an XML definition view as a contract. The name and value are read from the view on each
 * access. ContractBase provides the contract lifetime plumbing.
 */
using System.AddIn.Pipeline;
using DevExpress.Garsator.ThemeDesigner.Contracts;

namespace DevExpress.Garsator.ThemeDesigner.AddInSideAdapters {
    public class IXmlDefinitionViewToContractAddInAdapter : ContractBase, IXmlDefinition {
        AddInViews.IXmlDefinition _view;

        public IXmlDefinitionViewToContractAddInAdapter(AddInViews.IXmlDefinition view) {
            this._view = view;
        }

        public string Name {
            get {
                return _view.Name;
            }
        }

        public string Value {
            get {
                return _view.Value;
            }
        }

        /// <summary>
        /// Used by the static adapter to return the original view.
        /// </summary>
        internal AddInViews.IXmlDefinition GetSourceView() {
            return _view;
        }
    }
}
