/*
 * Presents a host-side IPreviewModel as IPreviewModelContract for the pipeline. Each property
 * forwards to the view. ContractBase provides the IContract lifetime handling. GetSourceView lets
 * IPreviewModelHostAdapter recover the original view when this contract returns within the same
 * app domain.
 */
using DevExpress.Garsator.ThemeDesigner.Contracts;
using DevExpress.Garsator.ThemeDesigner.HostViews;
using System.Runtime.Remoting;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using System.AddIn.Hosting;

namespace DevExpress.Garsator.ThemeDesigner.HostSideAdapters {
	public class IPreviewModelViewToContractHostAdapter : ContractBase, IPreviewModelContract {
		IPreviewModel _view;
		public IPreviewModelViewToContractHostAdapter(IPreviewModel view) {
			_view = view;
		}
		public string GroupName {
			get { return _view.GroupName;
			}
		}
		public string Name {
			get { return _view.Name;
			}
		}
		public string GroupId {
			get { return _view.GroupId;
			}
		}
		public string NameId {
			get { return _view.NameId;
			}
		}
		public bool IsDemo {
			get { return _view.IsDemo;
			}
		}
		public bool CanZoom {
			get { return _view.CanZoom;
			}
		}
		/// <summary>
		/// Called by IPreviewModelHostAdapter.ContractToViewAdapter after it confirms this object
		/// is in the local app domain.
		/// </summary>
		internal IPreviewModel GetSourceView() { return _view; }
	}
}
