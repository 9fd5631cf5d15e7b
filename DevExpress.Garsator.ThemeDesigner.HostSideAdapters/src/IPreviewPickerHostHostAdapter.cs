/*
 * Converts picker hosts between view and contract form in both directions. Null returns null. An
 * adapter of the opposite kind yields the object it wraps. Anything else gets a new adapter.
 * IHostContractToViewHostAdapter and IHostViewToContractHostAdapter call it whenever their
 * PreviewPickerHost property is read.
 */
using System;
using DevExpress.Garsator.ThemeDesigner.Contracts;
using DevExpress.Garsator.ThemeDesigner.HostViews;
using System.Runtime.Remoting;

namespace DevExpress.Garsator.ThemeDesigner.HostSideAdapters {
	public class IPreviewPickerHostHostAdapter {
		internal static HostViews.IPreviewPickerHost ContractToViewAdapter(Contracts.IPreviewPickerHost contract) {
			if (contract == null)
				return null;
			// Unwrapping is limited to same-domain objects whose type is exactly the
			// view-to-contract adapter.
			if(!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(IPreviewPickerHostViewToContractHostAdapter)))
				return ((IPreviewPickerHostViewToContractHostAdapter)contract).GetSourceView();
			return new IPreviewPickerHostContractToViewHostAdapter(contract);
		}
		internal static Contracts.IPreviewPickerHost ViewToContractAdapter(HostViews.IPreviewPickerHost view) {
			if (view == null)
				return null;
			// An exact type match is required, so a subclass of the contract-to-view adapter gets
			// a new wrapper.
			if (view.GetType().Equals(typeof(IPreviewPickerHostContractToViewHostAdapter)))
				return ((IPreviewPickerHostContractToViewHostAdapter)view).GetSourceContract();
			return new IPreviewPickerHostViewToContractHostAdapter(view);
		}
	}
}
