/*
 * Host-side adapters for a System.AddIn pipeline that translate between host view interfaces and
 * the contract interfaces used to reach a preview add-in. Each adapted interface gets two classes.
 * A view-to-contract adapter exposes a host object as a contract, and a contract-to-view adapter
 * exposes an incoming contract as a host view while holding a ContractHandle on it. A static
 * helper per interface chooses between them: null stays null, an object that is already an adapter
 * of the opposite direction is unwrapped, and anything else gets a new wrapper. Nested arguments
 * and results, such as hosts, preview models, theme names and XML definitions, pass through these
 * helpers on every call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Collections;
using System.AddIn.Pipeline;
using DevExpress.Garsator.ThemeDesigner.Contracts;
using DevExpress.Garsator.ThemeDesigner.HostViews;

namespace DevExpress.Garsator.ThemeDesigner.HostSideAdapters {
    /// <summary>
    /// Exposes a host-side preview provider as IPreviewProviderContract. Deriving from ContractBase
    /// supplies the lifetime-token and QueryContract behaviour that a contract needs. Every member
    /// delegates to the wrapped view, first turning contract-typed arguments into views.
    /// </summary>
    public class IPreviewProviderViewToContractHostAdapter : System.AddIn.Pipeline.ContractBase, DevExpress.Garsator.ThemeDesigner.Contracts.IPreviewProviderContract {
        /// <summary>
        /// The host object being exposed. It is set once in the constructor and returned unchanged
        /// by GetSourceView.
        /// </summary>
        DevExpress.Garsator.ThemeDesigner.HostViews.IPreviewProvider _view;
        /// <summary>
        /// The view is stored without a null check.
        /// IPreviewProviderHostAdapter.ViewToContractAdapter returns null for a null view before it
        /// reaches this constructor.
        /// </summary>
        public IPreviewProviderViewToContractHostAdapter(DevExpress.Garsator.ThemeDesigner.HostViews.IPreviewProvider view) {
            this._view = view;
        }
        /// <summary>
        /// Passes the view's window handle through as a raw IntPtr; nothing here converts it or
        /// takes ownership of it.
        /// </summary>
        public System.IntPtr Handle {
            get {
                return this._view.Handle;
            }
        }
        /// <summary>
        /// IHostHostAdapter turns the incoming host contract into a host view before the call, so
        /// the wrapped view never sees contract types. The boolean result is returned unchanged.
        /// </summary>
        public virtual System.Boolean Initialize(DevExpress.Garsator.ThemeDesigner.Contracts.IHostContract host) {
            return this._view.Initialize(DevExpress.Garsator.ThemeDesigner.HostSideAdapters.IHostHostAdapter.ContractToViewAdapter(host));
        }
        /// <summary>
        /// CollectionAdapters.ToIList presents the contract list as an IList&lt;uint&gt;. No
        /// element converter is passed because UInt32 is a primitive that crosses as it is.
        /// </summary>
        public virtual void ApplyColors(System.AddIn.Contract.IListContract<System.UInt32> colors) {
            this._view.ApplyColors(System.AddIn.Pipeline.CollectionAdapters.ToIList<System.UInt32>(colors));
        }
        /// <summary>
        /// IPreviewModelHostAdapter adapts the preview contract to a view; the breakpoint flag is
        /// forwarded untouched.
        /// </summary>
        public virtual void SelectPreview(DevExpress.Garsator.ThemeDesigner.Contracts.IPreviewModelContract preview, System.Boolean breakpoint) {
            this._view.SelectPreview(DevExpress.Garsator.ThemeDesigner.HostSideAdapters.IPreviewModelHostAdapter.ContractToViewAdapter(preview), breakpoint);
        }
        public virtual void Shutdown() {
            this._view.Shutdown();
        }
        public virtual void SetPreviewPickerHoversDisabled(System.Boolean disabled) {
            this._view.SetPreviewPickerHoversDisabled(disabled);
        }
        public virtual void SetPreviewPickerEnabled(System.Boolean enabled) {
            this._view.SetPreviewPickerEnabled(enabled);
        }
        public virtual void SetPreviewXamlNavigation(System.Boolean enabled) {
            this._view.SetPreviewXamlNavigation(enabled);
        }
        /// <summary>
        /// The zoom level is forwarded without any range check here, so whatever limits apply are
        /// enforced by the view.
        /// </summary>
        public virtual void Zoom(System.Int32 level) {
            this._view.Zoom(level);
        }
        public virtual void ShowComplexPreview() {
            this._view.ShowComplexPreview();
        }
        /// <summary>
        /// Lets IPreviewProviderHostAdapter.ContractToViewAdapter recover the original view when
        /// this adapter returns to the host. A round trip then yields the same object instead of a
        /// wrapper around a wrapper.
        /// </summary>
        internal DevExpress.Garsator.ThemeDesigner.HostViews.IPreviewProvider GetSourceView() {
            return this._view;
        }
    }
    /// <summary>
    /// The HostAdapter attribute lets the add-in pipeline discover this class and activate it as
    /// the host-side entry point for the provider contract. In this file only this class,
    /// IPreviewProviderTestsContractToViewHostAdapter and
    /// IPreviewModelProviderContractToViewHostAdapter carry the attribute.
    /// </summary>
    [System.AddIn.Pipeline.HostAdapter]
    public class IPreviewProviderContractToViewHostAdapter : DevExpress.Garsator.ThemeDesigner.HostViews.IPreviewProvider {
        /// <summary>
        /// The contract received from the add-in side; every member forwards to it.
        /// </summary>
        DevExpress.Garsator.ThemeDesigner.Contracts.IPreviewProviderContract _contract;
        /// <summary>
        /// Kept for the adapter's whole lifetime so the contract keeps a lifetime token while this
        /// view is reachable. The field is written once and never read.
        /// </summary>
        System.AddIn.Pipeline.ContractHandle _handle;
        public IPreviewProviderContractToViewHostAdapter(DevExpress.Garsator.ThemeDesigner.Contracts.IPreviewProviderContract contract) {
            this._contract = contract;
            // Creating the ContractHandle acquires the lifetime token, and doing it in the
            // constructor keeps the contract alive from the first call onward.
            this._handle = new System.AddIn.Pipeline.ContractHandle(contract);
        }
        public System.IntPtr Handle {
            get {
                return this._contract.Handle;
            }
        }
        /// <summary>
        /// Mirror of the contract-side Initialize. IHostHostAdapter.ViewToContractAdapter wraps the
        /// host view back into a contract before the call crosses over.
        /// </summary>
        public System.Boolean Initialize(DevExpress.Garsator.ThemeDesigner.HostViews.IHost host) {
            return this._contract.Initialize(DevExpress.Garsator.ThemeDesigner.HostSideAdapters.IHostHostAdapter.ViewToContractAdapter(host));
        }
        /// <summary>
        /// ToIListContract wraps the host's list as an IListContract&lt;uint&gt; for the call. As
        /// with ToIList, uint needs no converter.
        /// </summary>
        public void ApplyColors(System.Collections.Generic.IList<System.UInt32> colors) {
            this._contract.ApplyColors(System.AddIn.Pipeline.CollectionAdapters.ToIListContract<System.UInt32>(colors));
        }
        public void SelectPreview(DevExpress.Garsator.ThemeDesigner.HostViews.IPreviewModel preview, System.Boolean breakpoint) {
            this._contract.SelectPreview(DevExpress.Garsator.ThemeDesigner.HostSideAdapters.IPreviewModelHostAdapter.ViewToContractAdapter(preview), breakpoint);
        }
        public void Shutdown() {
            this._contract.Shutdown();
        }
        public void SetPreviewPickerHoversDisabled(System.Boolean disabled) {
            this._contract.SetPreviewPickerHoversDisabled(disabled);
        }
        public void SetPreviewPickerEnabled(System.Boolean enabled) {
            this._contract.SetPreviewPickerEnabled(enabled);
        }
        public void SetPreviewXamlNavigation(System.Boolean enabled) {
            this._contract.SetPreviewXamlNavigation(enabled);
        }
        public void Zoom(System.Int32 level) {
            this._contract.Zoom(level);
        }
        public void ShowComplexPreview() {
            this._contract.ShowComplexPreview();
        }
        /// <summary>
        /// Counterpart of GetSourceView. IPreviewProviderHostAdapter.ViewToContractAdapter uses it
        /// to unwrap this adapter back to the contract it holds.
        /// </summary>
        internal DevExpress.Garsator.ThemeDesigner.Contracts.IPreviewProviderContract GetSourceContract() {
            return this._contract;
        }
    }
    /// <summary>
    /// Static conversion rules for IPreviewProvider. The same three-step pattern (null check,
    /// unwrap if already adapted, otherwise wrap) is repeated for each adapted interface below.
    /// </summary>
    public class IPreviewProviderHostAdapter {
        /// <summary>
        /// A contract that is this file's own IPreviewProviderViewToContractHostAdapter in the
        /// current AppDomain comes back as the view it wraps. A contract from another domain
        /// becomes a new IPreviewProviderContractToViewHostAdapter.
        /// </summary>
        static internal DevExpress.Garsator.ThemeDesigner.HostViews.IPreviewProvider ContractToViewAdapter(DevExpress.Garsator.ThemeDesigner.Contracts.IPreviewProviderContract contract) {
            if (contract == null) return null;
            // The out-of-domain test comes first because GetType on a remoting proxy can report
            // the remote object's type, so a proxy could otherwise pass the type check and be cast
            // to a local class. The type comparison is exact, so a subclass of the adapter is
            // wrapped again rather than unwrapped.
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(IPreviewProviderViewToContractHostAdapter)))
                return ((IPreviewProviderViewToContractHostAdapter)contract).GetSourceView();
            // Each call here builds a fresh adapter with its own ContractHandle, so two calls with
            // the same contract give two distinct view objects.
            return new IPreviewProviderContractToViewHostAdapter(contract);
        }
        /// <summary>
        /// No AppDomain test is made in this direction. Only an object whose exact type is
        /// IPreviewProviderContractToViewHostAdapter is unwrapped to its contract; any other view
        /// is wrapped in a new view-to-contract adapter.
        /// </summary>
        static internal DevExpress.Garsator.ThemeDesigner.Contracts.IPreviewProviderContract ViewToContractAdapter(DevExpress.Garsator.ThemeDesigner.HostViews.IPreviewProvider view) {
            if (view == null) return null;
            if (view.GetType().Equals(typeof(IPreviewProviderContractToViewHostAdapter)))
                return ((IPreviewProviderContractToViewHostAdapter)view).GetSourceContract();
            return new IPreviewProviderViewToContractHostAdapter(view);
        }
    }
    /// <summary>
    /// Plays the same role as IPreviewProviderViewToContractHostAdapter for the test variant of the
    /// provider. It adds members that start and stop simulated initialization failures and one that
    /// picks an element by name. The shared provider members delegate exactly as in the non-test
    /// adapter.
    /// </summary>
    public class IPreviewProviderTestsViewToContractHostAdapter : System.AddIn.Pipeline.ContractBase, DevExpress.Garsator.ThemeDesigner.Contracts.IPreviewProviderTestsContract {
        DevExpress.Garsator.ThemeDesigner.HostViews.IPreviewProviderTests _view;
        public IPreviewProviderTestsViewToContractHostAdapter(DevExpress.Garsator.ThemeDesigner.HostViews.IPreviewProviderTests view) {
            this._view = view;
        }
        public System.IntPtr Handle {
            get {
                return this._view.Handle;
            }
        }
        /// <summary>
        /// Each Begin and End call is forwarded on its own. This adapter does not track whether a
        /// Begin has been matched by an End, so pairing them is left to the caller and the view.
        /// </summary>
        public virtual void BeginSimulateAddinInitializeException() {
            this._view.BeginSimulateAddinInitializeException();
        }
        public virtual void EndSimulateAddinInitializeException() {
            this._view.EndSimulateAddinInitializeException();
        }
        public virtual void BeginSimulatePreviewInitializeException() {
            this._view.BeginSimulatePreviewInitializeException();
        }
        public virtual void EndSimulatePreviewInitializeException() {
            this._view.EndSimulatePreviewInitializeException();
        }
        /// <summary>
        /// The element name is forwarded unchanged, with no validation or null check at this layer.
        /// </summary>
        public virtual void PickElement(System.String name) {
            this._view.PickElement(name);
        }
        public virtual System.Boolean Initialize(DevExpress.Garsator.ThemeDesigner.Contracts.IHostContract host) {
            return this._view.Initialize(DevExpress.Garsator.ThemeDesigner.HostSideAdapters.IHostHostAdapter.ContractToViewAdapter(host));
        }
        public virtual void ApplyColors(System.AddIn.Contract.IListContract<System.UInt32> colors) {
            this._view.ApplyColors(System.AddIn.Pipeline.CollectionAdapters.ToIList<System.UInt32>(colors));
        }
        public virtual void SelectPreview(DevExpress.Garsator.ThemeDesigner.Contracts.IPreviewModelContract preview, System.Boolean breakpoint) {
            this._view.SelectPreview(DevExpress.Garsator.ThemeDesigner.HostSideAdapters.IPreviewModelHostAdapter.ContractToViewAdapter(preview), breakpoint);
        }
        public virtual void Shutdown() {
            this._view.Shutdown();
        }
        public virtual void SetPreviewPickerHoversDisabled(System.Boolean disabled) {
            this._view.SetPreviewPickerHoversDisabled(disabled);
        }
        public virtual void SetPreviewPickerEnabled(System.Boolean enabled) {
            this._view.SetPreviewPickerEnabled(enabled);
        }
        public virtual void SetPreviewXamlNavigation(System.Boolean enabled) {
            this._view.SetPreviewXamlNavigation(enabled);
        }
        public virtual void Zoom(System.Int32 level) {
            this._view.Zoom(level);
        }
        public virtual void ShowComplexPreview() {
            this._view.ShowComplexPreview();
        }
        /// <summary>
        /// Used by IPreviewProviderTestsHostAdapter.ContractToViewAdapter to unwrap a same-domain
        /// round trip back to the original test view.
        /// </summary>
        internal DevExpress.Garsator.ThemeDesigner.HostViews.IPreviewProviderTests GetSourceView() {
            return this._view;
        }
    }
    /// <summary>
    /// Discoverable by the pipeline like the non-test contract-to-view adapter, but bound to the
    /// test contract and view types.
    /// </summary>
    [System.AddIn.Pipeline.HostAdapter]
    public class IPreviewProviderTestsContractToViewHostAdapter : DevExpress.Garsator.ThemeDesigner.HostViews.IPreviewProviderTests {
        /// <summary>
        /// Typed as the test contract, so the test-only members can be called on it directly.
        /// </summary>
        DevExpress.Garsator.ThemeDesigner.Contracts.IPreviewProviderTestsContract _contract;
        System.AddIn.Pipeline.ContractHandle _handle;
        public IPreviewProviderTestsContractToViewHostAdapter(DevExpress.Garsator.ThemeDesigner.Contracts.IPreviewProviderTestsContract contract) {
            this._contract = contract;
            this._handle = new System.AddIn.Pipeline.ContractHandle(contract);
        }
        /// <summary>
        /// The provider members of this class reach the contract through a cast to
        /// IPreviewProviderContract, while the test-only members above and below use _contract
        /// directly. The cast succeeds only if the contract object also implements that interface.
        /// </summary>
        public System.IntPtr Handle {
            get {
                return ((Contracts.IPreviewProviderContract)this._contract).Handle;
            }
        }
        public void BeginSimulateAddinInitializeException() {
            this._contract.BeginSimulateAddinInitializeException();
        }
        public void EndSimulateAddinInitializeException() {
            this._contract.EndSimulateAddinInitializeException();
        }
        public void BeginSimulatePreviewInitializeException() {
            this._contract.BeginSimulatePreviewInitializeException();
        }
        public void EndSimulatePreviewInitializeException() {
            this._contract.EndSimulatePreviewInitializeException();
        }
        public void PickElement(System.String name) {
            this._contract.PickElement(name);
        }
        /// <summary>
        /// Converts the host to a contract exactly as
        /// IPreviewProviderContractToViewHostAdapter.Initialize does, then calls through the
        /// IPreviewProviderContract cast.
        /// </summary>
        public System.Boolean Initialize(DevExpress.Garsator.ThemeDesigner.HostViews.IHost host) {
            return ((Contracts.IPreviewProviderContract)this._contract).Initialize(DevExpress.Garsator.ThemeDesigner.HostSideAdapters.IHostHostAdapter.ViewToContractAdapter(host));
        }
        public void ApplyColors(System.Collections.Generic.IList<System.UInt32> colors) {
            ((Contracts.IPreviewProviderContract)this._contract).ApplyColors(System.AddIn.Pipeline.CollectionAdapters.ToIListContract<System.UInt32>(colors));
        }
        public void SelectPreview(DevExpress.Garsator.ThemeDesigner.HostViews.IPreviewModel preview, System.Boolean breakpoint) {
            ((Contracts.IPreviewProviderContract)this._contract).SelectPreview(DevExpress.Garsator.ThemeDesigner.HostSideAdapters.IPreviewModelHostAdapter.ViewToContractAdapter(preview), breakpoint);
        }
        public void Shutdown() {
            ((Contracts.IPreviewProviderContract)this._contract).Shutdown();
        }
        public void SetPreviewPickerHoversDisabled(System.Boolean disabled) {
            ((Contracts.IPreviewProviderContract)this._contract).SetPreviewPickerHoversDisabled(disabled);
        }
        public void SetPreviewPickerEnabled(System.Boolean enabled) {
            ((Contracts.IPreviewProviderContract)this._contract).SetPreviewPickerEnabled(enabled);
        }
        public void SetPreviewXamlNavigation(System.Boolean enabled) {
            ((Contracts.IPreviewProviderContract)this._contract).SetPreviewXamlNavigation(enabled);
        }
        public void Zoom(System.Int32 level) {
            ((Contracts.IPreviewProviderContract)this._contract).Zoom(level);
        }
        public void ShowComplexPreview() {
            ((Contracts.IPreviewProviderContract)this._contract).ShowComplexPreview();
        }
        /// <summary>
        /// Lets IPreviewProviderTestsHostAdapter.ViewToContractAdapter hand back the original test
        /// contract rather than wrapping this view again.
        /// </summary>
        internal DevExpress.Garsator.ThemeDesigner.Contracts.IPreviewProviderTestsContract GetSourceContract() {
            return this._contract;
        }
    }
    /// <summary>
    /// Applies the same null, unwrap and wrap rules as IPreviewProviderHostAdapter to the test
    /// contract and view types.
    /// </summary>
    public class IPreviewProviderTestsHostAdapter {
        static internal DevExpress.Garsator.ThemeDesigner.HostViews.IPreviewProviderTests ContractToViewAdapter(DevExpress.Garsator.ThemeDesigner.Contracts.IPreviewProviderTestsContract contract) {
            if (contract == null) return null;
            // The same-domain and exact-type conditions must both hold before unwrapping; a proxy
            // or a subclass gets a new IPreviewProviderTestsContractToViewHostAdapter.
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(IPreviewProviderTestsViewToContractHostAdapter)))
                return ((IPreviewProviderTestsViewToContractHostAdapter)contract).GetSourceView();
            return new IPreviewProviderTestsContractToViewHostAdapter(contract);
        }
        static internal DevExpress.Garsator.ThemeDesigner.Contracts.IPreviewProviderTestsContract ViewToContractAdapter(DevExpress.Garsator.ThemeDesigner.HostViews.IPreviewProviderTests view) {
            if (view == null) return null;
            if (view.GetType().Equals(typeof(IPreviewProviderTestsContractToViewHostAdapter)))
                return ((IPreviewProviderTestsContractToViewHostAdapter)view).GetSourceContract();
            return new IPreviewProviderTestsViewToContractHostAdapter(view);
        }
    }
    /// <summary>
    /// Exposes a theme's Name and FullName strings as a contract. Both getters read the view on
    /// every access instead of caching, so later changes in the view show through the contract.
    /// </summary>
    public class IThemeNameInfoViewToContractHostAdapter : System.AddIn.Pipeline.ContractBase, DevExpress.Garsator.ThemeDesigner.Contracts.IThemeNameInfo {
        DevExpress.Garsator.ThemeDesigner.HostViews.IThemeNameInfo _view;
        public IThemeNameInfoViewToContractHostAdapter(DevExpress.Garsator.ThemeDesigner.HostViews.IThemeNameInfo view) {
            this._view = view;
        }
        public System.String Name {
            get {
                return this._view.Name;
            }
        }
        public System.String FullName {
            get {
                return this._view.FullName;
            }
        }
        internal DevExpress.Garsator.ThemeDesigner.HostViews.IThemeNameInfo GetSourceView() {
            return this._view;
        }
    }
    /// <summary>
    /// Wraps an IThemeNameInfo contract as a host view. In this file it is created only by
    /// IThemeNameInfoHostAdapter.ContractToViewAdapter, which GetThemeNameInfos passes in as its
    /// element converter.
    /// </summary>
    public class IThemeNameInfoContractToViewHostAdapter : DevExpress.Garsator.ThemeDesigner.HostViews.IThemeNameInfo {
        DevExpress.Garsator.ThemeDesigner.Contracts.IThemeNameInfo _contract;
        System.AddIn.Pipeline.ContractHandle _handle;
        public IThemeNameInfoContractToViewHostAdapter(DevExpress.Garsator.ThemeDesigner.Contracts.IThemeNameInfo contract) {
            this._contract = contract;
            // The ContractHandle keeps each element contract alive for as long as its view wrapper
            // lives, independently of the list that delivered it.
            this._handle = new System.AddIn.Pipeline.ContractHandle(contract);
        }
        public System.String Name {
            get {
                return this._contract.Name;
            }
        }
        public System.String FullName {
            get {
                return this._contract.FullName;
            }
        }
        internal DevExpress.Garsator.ThemeDesigner.Contracts.IThemeNameInfo GetSourceContract() {
            return this._contract;
        }
    }
    /// <summary>
    /// Supplies the Converter delegates that the model-provider adapters use for theme-name list
    /// elements. A null element maps to null in both directions.
    /// </summary>
    public class IThemeNameInfoHostAdapter {
        static internal DevExpress.Garsator.ThemeDesigner.HostViews.IThemeNameInfo ContractToViewAdapter(DevExpress.Garsator.ThemeDesigner.Contracts.IThemeNameInfo contract) {
            if (contract == null) return null;
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(IThemeNameInfoViewToContractHostAdapter)))
                return ((IThemeNameInfoViewToContractHostAdapter)contract).GetSourceView();
            return new IThemeNameInfoContractToViewHostAdapter(contract);
        }
        static internal DevExpress.Garsator.ThemeDesigner.Contracts.IThemeNameInfo ViewToContractAdapter(DevExpress.Garsator.ThemeDesigner.HostViews.IThemeNameInfo view) {
            if (view == null) return null;
            if (view.GetType().Equals(typeof(IThemeNameInfoContractToViewHostAdapter)))
                return ((IThemeNameInfoContractToViewHostAdapter)view).GetSourceContract();
            return new IThemeNameInfoViewToContractHostAdapter(view);
        }
    }
    /// <summary>
    /// Exposes a host Name/Value string pair as a contract; each property read goes straight to the
    /// view.
    /// </summary>
    public class IXmlDefinitionViewToContractHostAdapter : System.AddIn.Pipeline.ContractBase, DevExpress.Garsator.ThemeDesigner.Contracts.IXmlDefinition {
        DevExpress.Garsator.ThemeDesigner.HostViews.IXmlDefinition _view;
        public IXmlDefinitionViewToContractHostAdapter(DevExpress.Garsator.ThemeDesigner.HostViews.IXmlDefinition view) {
            this._view = view;
        }
        public System.String Name {
            get {
                return this._view.Name;
            }
        }
        public System.String Value {
            get {
                return this._view.Value;
            }
        }
        internal DevExpress.Garsator.ThemeDesigner.HostViews.IXmlDefinition GetSourceView() {
            return this._view;
        }
    }
    /// <summary>
    /// Contract-to-view counterpart, created once for each element when a contract list of XML
    /// definitions is read as a view list.
    /// </summary>
    public class IXmlDefinitionContractToViewHostAdapter : DevExpress.Garsator.ThemeDesigner.HostViews.IXmlDefinition {
        DevExpress.Garsator.ThemeDesigner.Contracts.IXmlDefinition _contract;
        System.AddIn.Pipeline.ContractHandle _handle;
        public IXmlDefinitionContractToViewHostAdapter(DevExpress.Garsator.ThemeDesigner.Contracts.IXmlDefinition contract) {
            this._contract = contract;
            // As with theme names, each element's ContractHandle lives as long as its wrapper, not
            // as long as the list.
            this._handle = new System.AddIn.Pipeline.ContractHandle(contract);
        }
        public System.String Name {
            get {
                return this._contract.Name;
            }
        }
        public System.String Value {
            get {
                return this._contract.Value;
            }
        }
        internal DevExpress.Garsator.ThemeDesigner.Contracts.IXmlDefinition GetSourceContract() {
            return this._contract;
        }
    }
    /// <summary>
    /// Unwrap-or-wrap rules for IXmlDefinition, matching the other helpers;
    /// GetXmlNamespacesAndPrefixes uses these as its element converters.
    /// </summary>
    public class IXmlDefinitionHostAdapter {
        static internal DevExpress.Garsator.ThemeDesigner.HostViews.IXmlDefinition ContractToViewAdapter(DevExpress.Garsator.ThemeDesigner.Contracts.IXmlDefinition contract) {
            if (contract == null) return null;
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(IXmlDefinitionViewToContractHostAdapter)))
                return ((IXmlDefinitionViewToContractHostAdapter)contract).GetSourceView();
            return new IXmlDefinitionContractToViewHostAdapter(contract);
        }
        static internal DevExpress.Garsator.ThemeDesigner.Contracts.IXmlDefinition ViewToContractAdapter(DevExpress.Garsator.ThemeDesigner.HostViews.IXmlDefinition view) {
            if (view == null) return null;
            if (view.GetType().Equals(typeof(IXmlDefinitionContractToViewHostAdapter)))
                return ((IXmlDefinitionContractToViewHostAdapter)view).GetSourceContract();
            return new IXmlDefinitionViewToContractHostAdapter(view);
        }
    }
    /// <summary>
    /// Exposes a host-side model provider as a contract. Strings, byte arrays and booleans pass
    /// straight through. The two list-returning members wrap the view's lists with element
    /// converters, so each theme name or XML definition crosses as its own contract.
    /// </summary>
    public class IPreviewModelProviderViewToContractHostAdapter : System.AddIn.Pipeline.ContractBase, DevExpress.Garsator.ThemeDesigner.Contracts.IPreviewModelProvider {
        DevExpress.Garsator.ThemeDesigner.HostViews.IPreviewModelProvider _view;
        public IPreviewModelProviderViewToContractHostAdapter(DevExpress.Garsator.ThemeDesigner.HostViews.IPreviewModelProvider view) {
            this._view = view;
        }
        public virtual System.String GetPreviews() {
            return this._view.GetPreviews();
        }
        public virtual System.String GetDemos() {
            return this._view.GetDemos();
        }
        /// <summary>
        /// Both converters are supplied because an IListContract can be written as well as read.
        /// The first turns host views into contracts for items leaving the list; the second turns
        /// contracts back into views for items placed into it from the other side.
        /// </summary>
        public virtual System.AddIn.Contract.IListContract<DevExpress.Garsator.ThemeDesigner.Contracts.IThemeNameInfo> GetThemeNameInfos() {
            return System.AddIn.Pipeline.CollectionAdapters.ToIListContract<DevExpress.Garsator.ThemeDesigner.HostViews.IThemeNameInfo, DevExpress.Garsator.ThemeDesigner.Contracts.IThemeNameInfo>(this._view.GetThemeNameInfos(), 
                new Converter<DevExpress.Garsator.ThemeDesigner.HostViews.IThemeNameInfo, DevExpress.Garsator.ThemeDesigner.Contracts.IThemeNameInfo>(DevExpress.Garsator.ThemeDesigner.HostSideAdapters.IThemeNameInfoHostAdapter.ViewToContractAdapter), 
                new Converter<DevExpress.Garsator.ThemeDesigner.Contracts.IThemeNameInfo, DevExpress.Garsator.ThemeDesigner.HostViews.IThemeNameInfo>(DevExpress.Garsator.ThemeDesigner.HostSideAdapters.IThemeNameInfoHostAdapter.ContractToViewAdapter)
            );
        }
        /// <summary>
        /// Returns the icon bytes exactly as the view produced them; name and isDemo are forwarded
        /// unchanged.
        /// </summary>
        public virtual System.Byte[] GetIcon(System.String name, System.Boolean isDemo) {
            return this._view.GetIcon(name, isDemo);
        }
        /// <summary>
        /// Forwards the version, directory and flag in the same order. With a void result, a
        /// failure in the view surfaces here only as an exception.
        /// </summary>
        public virtual void Initialize(System.String dxVersion, System.String assembliesDirectory, System.Boolean enableNewPreviews) {
            this._view.Initialize(dxVersion, assembliesDirectory, enableNewPreviews);
        }
        /// <summary>
        /// Uses the same list conversion as GetThemeNameInfos, with the IXmlDefinition helpers in
        /// place of the theme-name ones.
        /// </summary>
        public virtual System.AddIn.Contract.IListContract<DevExpress.Garsator.ThemeDesigner.Contracts.IXmlDefinition> GetXmlNamespacesAndPrefixes() {
            return System.AddIn.Pipeline.CollectionAdapters.ToIListContract<DevExpress.Garsator.ThemeDesigner.HostViews.IXmlDefinition, DevExpress.Garsator.ThemeDesigner.Contracts.IXmlDefinition>(this._view.GetXmlNamespacesAndPrefixes(), 
                new Converter<DevExpress.Garsator.ThemeDesigner.HostViews.IXmlDefinition, DevExpress.Garsator.ThemeDesigner.Contracts.IXmlDefinition>(DevExpress.Garsator.ThemeDesigner.HostSideAdapters.IXmlDefinitionHostAdapter.ViewToContractAdapter), 
                new Converter<DevExpress.Garsator.ThemeDesigner.Contracts.IXmlDefinition, DevExpress.Garsator.ThemeDesigner.HostViews.IXmlDefinition>(DevExpress.Garsator.ThemeDesigner.HostSideAdapters.IXmlDefinitionHostAdapter.ContractToViewAdapter)
            );
        }
        internal DevExpress.Garsator.ThemeDesigner.HostViews.IPreviewModelProvider GetSourceView() {
            return this._view;
        }
    }
    /// <summary>
    /// Discoverable host view over a model-provider contract; it reverses every conversion done by
    /// IPreviewModelProviderViewToContractHostAdapter.
    /// </summary>
    [System.AddIn.Pipeline.HostAdapter]
    public class IPreviewModelProviderContractToViewHostAdapter : DevExpress.Garsator.ThemeDesigner.HostViews.IPreviewModelProvider {
        DevExpress.Garsator.ThemeDesigner.Contracts.IPreviewModelProvider _contract;
        System.AddIn.Pipeline.ContractHandle _handle;
        public IPreviewModelProviderContractToViewHostAdapter(DevExpress.Garsator.ThemeDesigner.Contracts.IPreviewModelProvider contract) {
            this._contract = contract;
            this._handle = new System.AddIn.Pipeline.ContractHandle(contract);
        }
        public System.String GetPreviews() {
            return this._contract.GetPreviews();
        }
        public System.String GetDemos() {
            return this._contract.GetDemos();
        }
        /// <summary>
        /// Reverse of the contract-side wrapping: the converter order is swapped, so elements read
        /// from the contract list come out as host views. Each element is converted through
        /// IThemeNameInfoHostAdapter, so an element that is a same-domain view-to-contract adapter
        /// comes back as its original view.
        /// </summary>
        public System.Collections.Generic.IList<DevExpress.Garsator.ThemeDesigner.HostViews.IThemeNameInfo> GetThemeNameInfos() {
            return System.AddIn.Pipeline.CollectionAdapters.ToIList<DevExpress.Garsator.ThemeDesigner.Contracts.IThemeNameInfo, DevExpress.Garsator.ThemeDesigner.HostViews.IThemeNameInfo>(this._contract.GetThemeNameInfos(), 
                new Converter<DevExpress.Garsator.ThemeDesigner.Contracts.IThemeNameInfo, DevExpress.Garsator.ThemeDesigner.HostViews.IThemeNameInfo>(DevExpress.Garsator.ThemeDesigner.HostSideAdapters.IThemeNameInfoHostAdapter.ContractToViewAdapter), 
                new Converter<DevExpress.Garsator.ThemeDesigner.HostViews.IThemeNameInfo, DevExpress.Garsator.ThemeDesigner.Contracts.IThemeNameInfo>(DevExpress.Garsator.ThemeDesigner.HostSideAdapters.IThemeNameInfoHostAdapter.ViewToContractAdapter)
            );
        }
        /// <summary>
        /// The byte array from the contract is returned as it arrives, with no conversion.
        /// </summary>
        public System.Byte[] GetIcon(System.String name, System.Boolean isDemo) {
            return this._contract.GetIcon(name, isDemo);
        }
        public void Initialize(System.String dxVersion, System.String assembliesDirectory, System.Boolean enableNewPreviews) {
            // The initialization settings go to the contract unchanged; no conversion is needed
            // for strings and booleans.
            this._contract.Initialize(dxVersion, assembliesDirectory, enableNewPreviews);
        }
        /// <summary>
        /// Same reversed list conversion as GetThemeNameInfos, with the IXmlDefinition helpers.
        /// </summary>
        public System.Collections.Generic.IList<DevExpress.Garsator.ThemeDesigner.HostViews.IXmlDefinition> GetXmlNamespacesAndPrefixes() {
            return System.AddIn.Pipeline.CollectionAdapters.ToIList<DevExpress.Garsator.ThemeDesigner.Contracts.IXmlDefinition, DevExpress.Garsator.ThemeDesigner.HostViews.IXmlDefinition>(this._contract.GetXmlNamespacesAndPrefixes(), 
                new Converter<DevExpress.Garsator.ThemeDesigner.Contracts.IXmlDefinition, DevExpress.Garsator.ThemeDesigner.HostViews.IXmlDefinition>(DevExpress.Garsator.ThemeDesigner.HostSideAdapters.IXmlDefinitionHostAdapter.ContractToViewAdapter), 
                new Converter<DevExpress.Garsator.ThemeDesigner.HostViews.IXmlDefinition, DevExpress.Garsator.ThemeDesigner.Contracts.IXmlDefinition>(DevExpress.Garsator.ThemeDesigner.HostSideAdapters.IXmlDefinitionHostAdapter.ViewToContractAdapter)
            );
        }
        internal DevExpress.Garsator.ThemeDesigner.Contracts.IPreviewModelProvider GetSourceContract() {
            return this._contract;
        }
    }
    /// <summary>
    /// Unwrap-or-wrap rules for the model provider, following the same pattern as
    /// IPreviewProviderHostAdapter.
    /// </summary>
    public class IPreviewModelProviderHostAdapter {
        static internal DevExpress.Garsator.ThemeDesigner.HostViews.IPreviewModelProvider ContractToViewAdapter(DevExpress.Garsator.ThemeDesigner.Contracts.IPreviewModelProvider contract) {
            if (contract == null) return null;
            // Only a same-domain object whose exact type is
            // IPreviewModelProviderViewToContractHostAdapter is unwrapped to its view.
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(IPreviewModelProviderViewToContractHostAdapter)))
                return ((IPreviewModelProviderViewToContractHostAdapter)contract).GetSourceView();
            return new IPreviewModelProviderContractToViewHostAdapter(contract);
        }
        static internal DevExpress.Garsator.ThemeDesigner.Contracts.IPreviewModelProvider ViewToContractAdapter(DevExpress.Garsator.ThemeDesigner.HostViews.IPreviewModelProvider view) {
            if (view == null) return null;
            if (view.GetType().Equals(typeof(IPreviewModelProviderContractToViewHostAdapter)))
                return ((IPreviewModelProviderContractToViewHostAdapter)view).GetSourceContract();
            return new IPreviewModelProviderViewToContractHostAdapter(view);
        }
    }
    /// <summary>
    /// Converts between the two PreviewAddinErrorType enums by numeric cast, so values are matched
    /// by their underlying number, not by name. A number with no matching member on the target side
    /// passes through as an unnamed enum value instead of failing.
    /// </summary>
    public class PreviewAddinErrorTypeHostAdapter {
        internal static DevExpress.Garsator.ThemeDesigner.HostViews.PreviewAddinErrorType ContractToViewAdapter(DevExpress.Garsator.ThemeDesigner.Contracts.PreviewAddinErrorType contract) {
            return (DevExpress.Garsator.ThemeDesigner.HostViews.PreviewAddinErrorType)(contract);
        }
        internal static DevExpress.Garsator.ThemeDesigner.Contracts.PreviewAddinErrorType ViewToContractAdapter(DevExpress.Garsator.ThemeDesigner.HostViews.PreviewAddinErrorType view) {
            return (DevExpress.Garsator.ThemeDesigner.Contracts.PreviewAddinErrorType)(view);
        }
    }
    /// <summary>
    /// Array form of the error-type conversion, applying the single-value cast to each element.
    /// </summary>
    public class PreviewAddinErrorTypeArrayHostAdapter {
        /// <summary>
        /// Null stays null, and an empty array yields a new empty array. Otherwise a new array of
        /// the same length is filled index by index; for example, three contract values give a
        /// three-element view array in the same order.
        /// </summary>
        public static DevExpress.Garsator.ThemeDesigner.HostViews.PreviewAddinErrorType[] ContractToViewAdapter(DevExpress.Garsator.ThemeDesigner.Contracts.PreviewAddinErrorType[] contract) {
            if (contract == null)
                return null;
            DevExpress.Garsator.ThemeDesigner.HostViews.PreviewAddinErrorType[] view = new DevExpress.Garsator.ThemeDesigner.HostViews.PreviewAddinErrorType[contract.Length];
            for (int i = 0; i < contract.Length; i++)
                view[i] = PreviewAddinErrorTypeHostAdapter.ContractToViewAdapter(contract[i]);
            return view;
        }
        /// <summary>
        /// Same element-wise conversion in the other direction. The input array is only read, and a
        /// new array is always returned for non-null input.
        /// </summary>
        public static DevExpress.Garsator.ThemeDesigner.Contracts.PreviewAddinErrorType[] ViewToContractAdapter(DevExpress.Garsator.ThemeDesigner.HostViews.PreviewAddinErrorType[] view) {
            if (view == null)
                return null;
            DevExpress.Garsator.ThemeDesigner.Contracts.PreviewAddinErrorType[] contract = new DevExpress.Garsator.ThemeDesigner.Contracts.PreviewAddinErrorType[view.Length];
            for (int i = 0; i < view.Length; i++)
                contract[i] = PreviewAddinErrorTypeHostAdapter.ViewToContractAdapter(view[i]);
            return contract;
        }
    }
}
