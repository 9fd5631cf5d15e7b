/*
 * Converts preview providers between the view interface and the contract interface. Null maps to
 * null. A local adapter of the opposite direction is unwrapped back to its source object. Anything
 * else is wrapped in a new adapter.
 */
using System;
using DevExpress.Garsator.ThemeDesigner.AddInViews;
using DevExpress.Garsator.ThemeDesigner.Contracts;
using System.Runtime.Remoting;

namespace DevExpress.Garsator.ThemeDesigner.AddInSideAdapters {
	public class IPreviewProviderAddInAdapter {
        internal static IPreviewProvider ContractToViewAdapter(IPreviewProviderContract contract) {
			if (contract == null) {
                return null;
            }

			// The remoting check comes first, so a proxy from another app domain is never cast to
			// the local adapter type.
			if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(IPreviewProviderViewToContractAddInAdapter))) {
                return ((IPreviewProviderViewToContractAddInAdapter)contract).GetSourceView();
            }

			return new IPreviewProviderContractToViewAddInAdapter(contract);
        }

        internal static IPreviewProviderContract ViewToContractAdapter(IPreviewProvider view) {
			if (view == null) {
                return null;
            }

			// Only an exact type match is unwrapped; subclasses are wrapped again.
			if (view.GetType().Equals(typeof(IPreviewProviderContractToViewAddInAdapter))) {
                return ((IPreviewProviderContractToViewAddInAdapter)view).GetSourceContract();
            }

			return new IPreviewProviderViewToContractAddInAdapter(view);
        }
    }
}
