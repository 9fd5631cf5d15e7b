/*
 * Lets host-side code use a host contract from the add-in pipeline as the IHost view. Every
 * property and method forwards straight to the wrapped contract. Members whose types differ
 * between contract and view are converted through the static adapters for the picker host, the
 * error enum and the preview model. The ContractHandle built in the constructor holds a lifetime
 * token on the contract. GetSourceContract lets IHostHostAdapter unwrap this object instead of
 * wrapping it a second time.
 */
using System;
using DevExpress.Garsator.ThemeDesigner.Contracts;
using DevExpress.Garsator.ThemeDesigner.HostViews;
using System.AddIn.Pipeline;

namespace DevExpress.Garsator.ThemeDesigner.HostSideAdapters {
	public class IHostContractToViewHostAdapter : IHost {
		IHostContract _contract;
	  /// <summary>
	  /// Never read after construction; it exists so the lifetime token acquired on _contract stays
	  /// in effect while this adapter is alive.
	  /// </summary>
	  ContractHandle _handle;
		public IHostContractToViewHostAdapter(IHostContract contract) {
			_contract = contract;
	    _handle = new ContractHandle(contract);
		}
		public bool EnableNewPreviews {
			get { return _contract.EnableNewPreviews; }
		}
		public HostViews.IPreviewPickerHost PreviewPickerHost {
			// The conversion runs on every read: null stays null, a local view-to-contract adapter
			// is unwrapped, and anything else gets a fresh wrapper, so two reads can return
			// different objects.
			get { return IPreviewPickerHostHostAdapter.ContractToViewAdapter(_contract.PreviewPickerHost); }
		}
		public string AssemblyVersion {
			get { return _contract.AssemblyVersion;
			}
		}
		public bool IsTouch {
			get { return _contract.IsTouch;
			}
		}
		public string ThemeAssembly {
			get {
				return _contract.ThemeAssembly;
			}
		}
		public string ThemeName {
			get {
				return _contract.ThemeName;
			}
		}
		public string BinFolder {
			get {
				return _contract.BinFolder;
			}
		}
		public string WpfGfxPath {
			get {
				return _contract.WpfGfxPath;
			}
		}
		public string WpfGfxOrigPath {
			get {
				return _contract.WpfGfxOrigPath;
			}
		}
		public string AddinLogPath {
			get {
				return _contract.AddinLogPath;
			}
		}
		public void SelectCodeLine(string path, int lineNum, int linePos) {
			_contract.SelectCodeLine(path, lineNum, linePos);
		}
		public void LogMessage(string text, bool isException) {
			_contract.LogMessage(text, isException);
		}
		public void AddinInitialized() {
			_contract.AddinInitialized();
		}
		public void AddinInitializingFailed(HostViews.PreviewAddinErrorType error) {
			// The view-side enum value is mapped to its contract counterpart before crossing the
			// boundary.
			_contract.AddinInitializingFailed(PreviewAddinErrorTypeHostAdapter.ViewToContractAdapter(error));
		}
		public void AddinException(string message, Exception ex) {
			_contract.AddinException(message, ex);
		}
		public void PreviewLoaded(IPreviewModel preview, IntPtr handle) {
			// A preview that is itself a wrapper around a contract is unwrapped back to that
			// contract rather than double-wrapped; a null preview is passed on as null.
			_contract.PreviewLoaded(IPreviewModelHostAdapter.ViewToContractAdapter(preview), handle);
		}
		public void PreviewInitializing(IPreviewModel preview) {
			_contract.PreviewInitializing(IPreviewModelHostAdapter.ViewToContractAdapter(preview));
		}
		public void PreviewInitialized(IPreviewModel preview, IntPtr handle) {
			_contract.PreviewInitialized(IPreviewModelHostAdapter.ViewToContractAdapter(preview), handle);
		}
		public void PreviewException(IPreviewModel preview, Exception e) {
			_contract.PreviewException(IPreviewModelHostAdapter.ViewToContractAdapter(preview), e);
		}
		public void PreviewZoomChanged(int level) {
			_contract.PreviewZoomChanged(level);
		}
		/// <summary>
		/// Used by IHostHostAdapter.ViewToContractAdapter to hand back the original contract when
		/// this adapter is converted again.
		/// </summary>
		internal IHostContract GetSourceContract() { return _contract; }
	}
}
