/*
 * Carries the host callback interface across an add-in isolation boundary in both directions.
 * IHostViewToContractAddInAdapter exposes an in-process IHost view as an IHostContract,
 * IHostContractToViewAddInAdapter presents a received contract as an IHost view, and
 * IHostAddInAdapter decides which wrapper to build. Every property and method forwards straight to
 * the wrapped object, and preview models, picker hosts and error types go through their own
 * adapter classes on the way. An adapter that comes back to its own side is unwrapped to the
 * original object instead of being wrapped again.
 */
namespace DevExpress.Garsator.ThemeDesigner.AddInSideAdapters {
    using System;
    using System.AddIn.Contract;
    using System.AddIn.Pipeline;
    using System.Runtime.Remoting;
    using DevExpress.Garsator.ThemeDesigner.AddInViews;
    using DevExpress.Garsator.ThemeDesigner.Contracts;

    /// <summary>
    /// Derives from ContractBase so the pipeline can manage lifetime tokens on this object and
    /// query it as an IContract once it is handed across.
    /// </summary>
    public class IHostViewToContractAddInAdapter : ContractBase, IHostContract {
        /// <summary>
        /// The wrapped view is not null-checked here, so a null passed to the constructor fails
        /// only when a member is first used; IHostAddInAdapter returns null for a null view and
        /// never reaches this constructor.
        /// </summary>
        private IHost _view;

        public IHostViewToContractAddInAdapter(IHost view) {
            this._view = view;
        }

        public bool EnableNewPreviews { get { return _view.EnableNewPreviews; } }
        /// <summary>
        /// The picker host is adapted on every read, so two reads can return different adapter
        /// objects over the same view; a null picker host comes back as null.
        /// </summary>
        public Contracts.IPreviewPickerHost PreviewPickerHost { get { return IPreviewPickerHostAddInAdapter.ViewToContractAdapter(_view.PreviewPickerHost); } }
        public string AssemblyVersion { get { return _view.AssemblyVersion; } }
        public bool IsTouch { get { return _view.IsTouch; } }
        public string ThemeAssembly { get { return _view.ThemeAssembly; } }
        public string ThemeName { get { return _view.ThemeName; } }
        public string BinFolder { get { return _view.BinFolder; } }
        public string WpfGfxPath { get { return _view.WpfGfxPath; } }
        public string WpfGfxOrigPath { get { return _view.WpfGfxOrigPath; } }
        public string AddinLogPath { get { return _view.AddinLogPath; } }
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
            // The error arrives in its contract form and is mapped to the view enum before the
            // host view sees it.
            _view.AddinInitializingFailed(PreviewAddinErrorTypeAddInAdapter.ContractToViewAdapter(error));
        }
        public virtual void AddinException(string message, Exception ex) {
            _view.AddinException(message, ex);
        }
        public virtual void PreviewLoaded(IPreviewModelContract preview, IntPtr handle) {
            // Each preview callback turns the incoming contract back into a view; when the
            // contract is a local wrapper around a view, that original view is passed on rather
            // than a new adapter.
            _view.PreviewLoaded(IPreviewModelAddInAdapter.ContractToViewAdapter(preview), handle);
        }
        public virtual void PreviewInitializing(IPreviewModelContract preview) {
            _view.PreviewInitializing(IPreviewModelAddInAdapter.ContractToViewAdapter(preview));
        }
        public virtual void PreviewInitialized(IPreviewModelContract preview, IntPtr handle) {
            _view.PreviewInitialized(IPreviewModelAddInAdapter.ContractToViewAdapter(preview), handle);
        }
        public virtual void PreviewException(IPreviewModelContract preview, Exception e) {
            _view.PreviewException(IPreviewModelAddInAdapter.ContractToViewAdapter(preview), e);
        }
        public virtual void PreviewZoomChanged(int level) {
            _view.PreviewZoomChanged(level);
        }
        /// <summary>
        /// Lets IHostAddInAdapter.ContractToViewAdapter unwrap this adapter when it returns to the
        /// app domain it was created in.
        /// </summary>
        internal IHost GetSourceView() {
            return _view;
        }
    }

    /// <summary>
    /// Presents an IHostContract from the other side of the boundary as an IHost view for add-in
    /// code.
    /// </summary>
    public class IHostContractToViewAddInAdapter : IHost {
        private IHostContract _contract;
        /// <summary>
        /// Keeps a lifetime token on the contract for as long as this adapter lives, so the remote
        /// object is not released while still in use; nothing else reads it.
        /// </summary>
        private ContractHandle _handle;

        static IHostContractToViewAddInAdapter() {
        }

        public IHostContractToViewAddInAdapter(IHostContract contract) {
            this._contract = contract;
            this._handle = new ContractHandle(contract);
        }
        public bool EnableNewPreviews { get { return _contract.EnableNewPreviews; } }
        public AddInViews.IPreviewPickerHost PreviewPickerHost { get { return IPreviewPickerHostAddInAdapter.ContractToViewAdapter(_contract.PreviewPickerHost); } }
        public string AssemblyVersion { get { return _contract.AssemblyVersion; } }
        public bool IsTouch { get { return _contract.IsTouch; } }
        public string ThemeAssembly { get { return _contract.ThemeAssembly; } }
        public string ThemeName { get { return _contract.ThemeName; } }
        public string BinFolder { get { return _contract.BinFolder; } }
        public string WpfGfxPath { get { return _contract.WpfGfxPath; } }
        public string WpfGfxOrigPath { get { return _contract.WpfGfxOrigPath; } }
        public string AddinLogPath { get { return _contract.AddinLogPath; } }
        public void SelectCodeLine(string path, int lineNum, int linePos) {
            _contract.SelectCodeLine(path, lineNum, linePos);
        }
        public void LogMessage(string text, bool isException) {
            _contract.LogMessage(text, isException);
        }
        public void AddinInitialized() {
            _contract.AddinInitialized();
        }
        public void AddinInitializingFailed(AddInViews.PreviewAddinErrorType error) {
            // Outgoing calls convert view-side types to contract form, with the error enum and the
            // preview model each going through their own adapter.
            _contract.AddinInitializingFailed(PreviewAddinErrorTypeAddInAdapter.ViewToContractAdapter(error));
        }
        public void AddinException(string message, Exception ex) {
            _contract.AddinException(message, ex);
        }
        public void PreviewLoaded(IPreviewModel preview, IntPtr handle) {
            _contract.PreviewLoaded(IPreviewModelAddInAdapter.ViewToContractAdapter(preview), handle);
        }
        public void PreviewInitializing(IPreviewModel preview) {
            _contract.PreviewInitializing(IPreviewModelAddInAdapter.ViewToContractAdapter(preview));
        }
        public void PreviewInitialized(IPreviewModel preview, IntPtr handle) {
            _contract.PreviewInitialized(IPreviewModelAddInAdapter.ViewToContractAdapter(preview), handle);
        }
        public void PreviewException(IPreviewModel preview, Exception e) {
            _contract.PreviewException(IPreviewModelAddInAdapter.ViewToContractAdapter(preview), e);
        }
        public void PreviewZoomChanged(int level) {
            _contract.PreviewZoomChanged(level);
        }
        internal IHostContract GetSourceContract() {
            return _contract;
        }
    }

    public class IHostAddInAdapter {
        /// <summary>
        /// Null gives null, a local IHostViewToContractAddInAdapter is unwrapped to its original
        /// view, and any other contract gets a new contract-to-view wrapper.
        /// </summary>
        internal static IHost ContractToViewAdapter(IHostContract contract) {
            if(contract == null) {
                return null;
            }

            // The out-of-domain check lets only an adapter living in this app domain be unwrapped,
            // while a proxy to one in another domain is wrapped instead. GetType().Equals matches
            // the exact type, so a subclass of the adapter is wrapped, not unwrapped.
            if(!RemotingServices.IsObjectOutOfAppDomain(contract) && (contract.GetType().Equals(typeof(IHostViewToContractAddInAdapter)))) {
                return ((IHostViewToContractAddInAdapter) contract).GetSourceView();
            }

            return new IHostContractToViewAddInAdapter(contract);
        }

        internal static IHostContract ViewToContractAdapter(IHost view) {
            if(view == null) {
                return null;
            }

            // Views are local objects, so there is no app-domain check; only an exact
            // contract-to-view wrapper is unwrapped to the contract it holds.
            if((view.GetType().Equals(typeof(IHostContractToViewAddInAdapter)))) {
                return ((IHostContractToViewAddInAdapter) view).GetSourceContract();
            }

            return new IHostViewToContractAddInAdapter(view);
        }
    }
}
