/*
 * Converts a preview model provider between its add-in view form and its contract form. Each
 * direction returns null for null input. An adapter this pipeline made earlier is unwrapped rather
 * than wrapped a second time, and any other object gets a new adapter.
 */
using System;
using DevExpress.Garsator.ThemeDesigner.Contracts;
using System.Runtime.Remoting;

namespace DevExpress.Garsator.ThemeDesigner.AddInSideAdapters {
	public class IPreviewModelProviderAddInAdapter {
        internal static AddInViews.IPreviewModelProvider ContractToViewAdapter(IPreviewModelProvider contract) {
			if (contract == null) {
                return null;
            }

			// Unwraps only a local object whose exact type is the view-to-contract adapter. A
			// proxy from another app domain, or a subclass, is wrapped anew instead.
			if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(IPreviewModelProviderViewToContractAddInAdapter))) {
                return ((IPreviewModelProviderViewToContractAddInAdapter)contract).GetSourceView();
            }

			return new IPreviewModelProviderContractToViewAddInAdapter(contract);
        }

        internal static IPreviewModelProvider ViewToContractAdapter(AddInViews.IPreviewModelProvider view) {
			if (view == null) {
                return null;
            }

			// Views never cross app domains, so an exact type match alone is enough to unwrap.
			if (view.GetType().Equals(typeof(IPreviewModelProviderContractToViewAddInAdapter))) {
                return ((IPreviewModelProviderContractToViewAddInAdapter)view).GetSourceContract();
            }

			return new IPreviewModelProviderViewToContractAddInAdapter(view);
        }
    }
}
