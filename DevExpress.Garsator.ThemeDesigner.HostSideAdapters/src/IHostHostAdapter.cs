/*
 * Converts between the IHost view and IHostContract in both directions. A null input returns null.
 * When the input is already an adapter of the opposite kind, the original object it wraps is
 * returned. This keeps round trips from stacking wrappers.
 */
using System;
using DevExpress.Garsator.ThemeDesigner.Contracts;
using DevExpress.Garsator.ThemeDesigner.HostViews;
using System.Runtime.Remoting;
using System.AddIn.Contract;
using System.AddIn.Pipeline;

namespace DevExpress.Garsator.ThemeDesigner.HostSideAdapters {
	public class IHostHostAdapter {
		internal static IHost ContractToViewAdapter(IHostContract contract) {
			if (contract == null)
				return null;
			// The unwrap is attempted only for objects in this app domain; a contract that lives
			// in another domain is always wrapped.
			if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(IHostViewToContractHostAdapter)))
				return ((IHostViewToContractHostAdapter)contract).GetSourceView();
			return new IHostContractToViewHostAdapter(contract);
		}
		internal static IHostContract ViewToContractAdapter(IHost view) {
			if (view == null)
				return null;
			// The test is an exact type match, so a subclass of the adapter gets wrapped instead
			// of unwrapped.
			if (view.GetType().Equals(typeof(IHostContractToViewHostAdapter)))
				return ((IHostContractToViewHostAdapter)view).GetSourceContract();
			return new IHostViewToContractHostAdapter(view);
		}
	}
}
