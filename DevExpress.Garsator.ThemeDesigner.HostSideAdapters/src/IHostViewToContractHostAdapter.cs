/*
 * Exposes a host-side IHost view as IHostContract so it can be handed across the add-in pipeline.
 * It is the mirror of IHostContractToViewHostAdapter: each member forwards to the wrapped view.
 * Contract-typed arguments and results are converted through the same static adapters, in the
 * opposite direction. ContractBase supplies the IContract lifetime handling that the other side's
 * ContractHandle relies on. GetSourceView allows IHostHostAdapter to return the original view when
 * this adapter comes back in the same app domain.
 */
using System;
using DevExpress.Garsator.ThemeDesigner.Contracts;
using DevExpress.Garsator.ThemeDesigner.HostViews;
using System.AddIn.Pipeline;

namespace DevExpress.Garsator.ThemeDesigner.HostSideAdapters {
	public class IHostViewToContractHostAdapter : ContractBase, IHostContract {
		IHost _view;
		public IHostViewToContractHostAdapter(IHost view) {
			_view = view;
		}
		public bool EnableNewPreviews {
			get { 
				return _view.EnableNewPreviews; 
			}
		}
		public Contracts.IPreviewPickerHost PreviewPickerHost {
			get { 
				// The view's picker host is converted to a contract on each read, reusing the
				// original contract when the view already wraps one.
				return IPreviewPickerHostHostAdapter.ViewToContractAdapter(_view.PreviewPickerHost); 
			}
		}
		public string AssemblyVersion {
			get { 
				return _view.AssemblyVersion;
			}
		}
		public bool IsTouch {
			get { 
				return _view.IsTouch;
			}
		}
		public string ThemeAssembly {
			get {
				return _view.ThemeAssembly;
			}
		}
		public string ThemeName {
			get {
				return _view.ThemeName;
			}
		}
		public string BinFolder {
			get {
				return _view.BinFolder;
			}
		}
		public string WpfGfxPath {
			get {
				return _view.WpfGfxPath;
			}
		}
		public string WpfGfxOrigPath {
			get {
				return _view.WpfGfxOrigPath;
			}
		}
		public string AddinLogPath {
			get {
				return _view.AddinLogPath;
			}
		}
		/// <summary>
		/// The methods are virtual, so a subclass can intercept calls before they reach the view;
		/// such a subclass is not unwrapped by IHostHostAdapter's exact type check.
		/// </summary>
		public virtual void SelectCodeLine(string path, int lineNum, int linePos) {
			_view.SelectCodeLine(path, lineNum, linePos);
		}
		public virtual void LogMessage(string text, bool isException) {
			_view.LogMessage(text, isException);
		}
		public virtual void AddinInitialized() {
			_view.AddinInitialized();
		}
		public virtual void AddinInitializingFailed(Contracts.PreviewAddinErrorType error) {
			// The contract enum value is mapped back to the view enum before the view is called.
			_view.AddinInitializingFailed(PreviewAddinErrorTypeHostAdapter.ContractToViewAdapter(error));
		}
		public virtual void AddinException(string message, Exception ex) {
			_view.AddinException(message, ex);
		}
		public virtual void PreviewLoaded(IPreviewModelContract preview, IntPtr handle) {
			// The incoming preview contract is unwrapped to its original view when it is a local
			// view-to-contract adapter; otherwise a new wrapper is built for this call.
			_view.PreviewLoaded(IPreviewModelHostAdapter.ContractToViewAdapter(preview), handle);
		}
		public virtual void PreviewInitializing(IPreviewModelContract preview) {
			_view.PreviewInitializing(IPreviewModelHostAdapter.ContractToViewAdapter(preview));
		}
		public virtual void PreviewInitialized(IPreviewModelContract preview, IntPtr handle) {
			_view.PreviewInitialized(IPreviewModelHostAdapter.ContractToViewAdapter(preview), handle);
		}
		public virtual void PreviewException(IPreviewModelContract preview, Exception e) {
			_view.PreviewException(IPreviewModelHostAdapter.ContractToViewAdapter(preview), e);
		}
		public virtual void PreviewZoomChanged(int level) {
			_view.PreviewZoomChanged(level);
		}
		internal IHost GetSourceView() { return _view; }
	}
}
