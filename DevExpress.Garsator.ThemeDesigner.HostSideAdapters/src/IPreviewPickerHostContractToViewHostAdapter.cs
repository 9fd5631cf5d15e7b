/*
 * Lets host code call a picker-host contract through the view interface. ColorPicked wraps the
 * string list as an IListContract before forwarding it. A ContractHandle keeps a lifetime token on
 * the contract while the adapter lives.
 */
using DevExpress.Garsator.ThemeDesigner.Contracts;
using DevExpress.Garsator.ThemeDesigner.HostViews;
using System.AddIn.Pipeline;
using System.Collections.Generic;

namespace DevExpress.Garsator.ThemeDesigner.HostSideAdapters {
	public class IPreviewPickerHostContractToViewHostAdapter : HostViews.IPreviewPickerHost {
		Contracts.IPreviewPickerHost _contract;
	  ContractHandle _handle;
		public IPreviewPickerHostContractToViewHostAdapter(Contracts.IPreviewPickerHost contract) {
			_contract = contract;
	    _handle = new ContractHandle(contract);
		}
		public void ColorPicked(IList<string> themeInfos, bool hasElement) {
			// CollectionAdapters.ToIListContract wraps the list so it can cross the boundary as a
			// contract instead of being passed as a plain IList.
			_contract.ColorPicked(CollectionAdapters.ToIListContract<string>(themeInfos), hasElement);
		}
		internal Contracts.IPreviewPickerHost GetSourceContract() { return _contract; }
	}
}
