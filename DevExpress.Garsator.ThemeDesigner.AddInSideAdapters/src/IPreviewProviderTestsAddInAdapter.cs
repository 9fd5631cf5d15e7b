/*
 * Converts between the test-capable preview provider's view and its contract. Null stays null. An
 * adapter of the opposite direction that sits in the same app domain is unwrapped to the object it
 * wraps. Everything else is wrapped in a new adapter.
 */
using System;
using DevExpress.Garsator.ThemeDesigner.AddInViews;
using DevExpress.Garsator.ThemeDesigner.Contracts;
using System.Runtime.Remoting;

namespace DevExpress.Garsator.ThemeDesigner.AddInSideAdapters {
	public class IPreviewProviderTestsAddInAdapter {
        internal static IPreviewProviderTests ContractToViewAdapter(IPreviewProviderTestsContract contract) {
			if (contract == null) {
                return null;
            }

			// Casting is safe only for a local object of this exact type, so remote proxies and
			// subclasses are wrapped instead.
			if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(IPreviewProviderTestsViewToContractAddInAdapter))) {
                return ((IPreviewProviderTestsViewToContractAddInAdapter)contract).GetSourceView();
            }

			return new IPreviewProviderTestsContractToViewAddInAdapter(contract);
        }

        internal static IPreviewProviderTestsContract ViewToContractAdapter(IPreviewProviderTests view) {
			if (view == null) {
                return null;
            }

			// Unwrapping here prevents an adapter from being wrapped in another adapter each time
			// it crosses the boundary.
			if (view.GetType().Equals(typeof(IPreviewProviderTestsContractToViewAddInAdapter))) {
                return ((IPreviewProviderTestsContractToViewAddInAdapter)view).GetSourceContract();
            }

			return new IPreviewProviderTestsViewToContractAddInAdapter(view);
        }
    }
}
