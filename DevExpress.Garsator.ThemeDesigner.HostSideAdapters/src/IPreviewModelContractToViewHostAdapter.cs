/*
 * Wraps an IPreviewModelContract so host code can read it as an IPreviewModel. The six read-only
 * properties forward straight to the contract. A ContractHandle holds a lifetime token on the
 * contract. GetSourceContract supports unwrapping in IPreviewModelHostAdapter.
 */
using DevExpress.Garsator.ThemeDesigner.Contracts;
using DevExpress.Garsator.ThemeDesigner.HostViews;
using System.AddIn.Pipeline;

namespace DevExpress.Garsator.ThemeDesigner.HostSideAdapters {
	public class IPreviewModelContractToViewHostAdapter : IPreviewModel {
		IPreviewModelContract _contract;
	  /// <summary>
	  /// Kept only to hold the contract's lifetime token for as long as this adapter lives.
	  /// </summary>
	  ContractHandle _handle;
		public IPreviewModelContractToViewHostAdapter(IPreviewModelContract contract) {
			_contract = contract;
	    _handle = new ContractHandle(contract);
		}
		public string GroupName {
			get { return _contract.GroupName;
			}
		}
		public string Name {
			get { return _contract.Name;
			}
		}
		public string GroupId {
			get { return _contract.GroupId;
			}
		}
		public string NameId {
			get { return _contract.NameId;
			}
		}
		public bool IsDemo {
			get { return _contract.IsDemo;
			}
		}
		public bool CanZoom {
			get { return _contract.CanZoom;
			}
		}
		/// <summary>
		/// Returned by IPreviewModelHostAdapter.ViewToContractAdapter so that passing this view
		/// back yields the original contract.
		/// </summary>
		internal IPreviewModelContract GetSourceContract() { return _contract; }
	}
}
