/*
 * Converts preview models between view and contract form in both directions. Null maps to null. An
 * adapter of the opposite kind is unwrapped to the object it wraps. Any other input is wrapped in
 * a new adapter. The host adapters call these methods for every preview argument they forward.
 */
using System;
using DevExpress.Garsator.ThemeDesigner.Contracts;
using DevExpress.Garsator.ThemeDesigner.HostViews;
using System.Runtime.Remoting;

namespace DevExpress.Garsator.ThemeDesigner.HostSideAdapters {
	public class IPreviewModelHostAdapter {
		internal static IPreviewModel ContractToViewAdapter(IPreviewModelContract contract) {
			if (contract == null)
				return null;
			// A contract from another app domain is never unwrapped, even if its type matches.
			if(!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(IPreviewModelViewToContractHostAdapter)))
				return ((IPreviewModelViewToContractHostAdapter)contract).GetSourceView();
			return new IPreviewModelContractToViewHostAdapter(contract);
		}
		internal static IPreviewModelContract ViewToContractAdapter(IPreviewModel view) {
			if (view == null)
				return null;
			// The exact type match means subclasses of the adapter are wrapped again rather than
			// unwrapped.
			if (view.GetType().Equals(typeof(IPreviewModelContractToViewHostAdapter)))
				return ((IPreviewModelContractToViewHostAdapter)view).GetSourceContract();
			return new IPreviewModelViewToContractHostAdapter(view);
		}
	}
}
