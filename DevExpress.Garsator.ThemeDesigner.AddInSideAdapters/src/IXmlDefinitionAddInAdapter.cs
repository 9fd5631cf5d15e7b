/*
 * Converts XML definitions between their view and contract forms. Null maps to null. A local
 * adapter of the opposite direction is unwrapped to its source. Anything else gets a new wrapper,
 * so repeated crossings do not nest adapters.
 */
using System;
using DevExpress.Garsator.ThemeDesigner.Contracts;
using System.Runtime.Remoting;

namespace DevExpress.Garsator.ThemeDesigner.AddInSideAdapters {
	public class IXmlDefinitionAddInAdapter {
        internal static AddInViews.IXmlDefinition ContractToViewAdapter(IXmlDefinition contract) {
			if (contract == null) {
                return null;
            }

			// Only a local object of exactly this adapter type can be cast and unwrapped.
			if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(IXmlDefinitionViewToContractAddInAdapter))) {
                return ((IXmlDefinitionViewToContractAddInAdapter)contract).GetSourceView();
            }

			return new IXmlDefinitionContractToViewAddInAdapter(contract);
        }

        internal static IXmlDefinition ViewToContractAdapter(AddInViews.IXmlDefinition view) {
			if (view == null) {
                return null;
            }

			if (view.GetType().Equals(typeof(IXmlDefinitionContractToViewAddInAdapter))) {
                return ((IXmlDefinitionContractToViewAddInAdapter)view).GetSourceContract();
            }

			return new IXmlDefinitionViewToContractAddInAdapter(view);
        }
    }
}
