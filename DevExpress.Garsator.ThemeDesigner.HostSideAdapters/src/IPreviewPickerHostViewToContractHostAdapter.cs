/*
 * Exposes a host-side picker-host view as its contract for the pipeline. ColorPicked turns the
 * incoming list contract back into an IList before calling the view.
 */
using DevExpress.Garsator.ThemeDesigner.Contracts;
using DevExpress.Garsator.ThemeDesigner.HostViews;
using System.AddIn.Pipeline;
using System.AddIn.Hosting;
using System.AddIn.Contract;

namespace DevExpress.Garsator.ThemeDesigner.HostSideAdapters {
	public class IPreviewPickerHostViewToContractHostAdapter : ContractBase, Contracts.IPreviewPickerHost {
		HostViews.IPreviewPickerHost _view;
		public IPreviewPickerHostViewToContractHostAdapter(HostViews.IPreviewPickerHost view) {
			_view = view;
		}
		public virtual void ColorPicked(IListContract<string> themeInfos, bool hasElement) {
			// CollectionAdapters.ToIList gives the view an IList<string> over the received
			// IListContract.
			_view.ColorPicked(CollectionAdapters.ToIList<string>(themeInfos), hasElement);
		}
		internal HostViews.IPreviewPickerHost GetSourceView() { return _view; }
	}
}
