/*
 * Gives typed access to objects whose types live in assemblies loaded by name at run time. Each
 * such object is held in a wrapper class, and its properties are read through getter delegates
 * built once per wrapper type. Each wrapper's static constructor loads the assembly, resolves the
 * target type by full name and prepares the getters; instance properties then call those delegates
 * on the held Object and either cast the result or wrap it again. List-valued properties return
 * ListRuntimeWrapper, whose enumerator sends each element through Wrapper.Wrap so items come back
 * as the matching wrapper type. Equality, hashing and the == and != operators act on the held
 * object rather than on the wrapper, so two wrappers around one instance compare equal.
 */
namespace DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers {
    using System;

    /// <summary>
    /// Central lookup from a wrapper type to its static Wrap factory, used by ListRuntimeWrapper's
    /// enumerator to turn raw elements into typed wrappers.
    /// </summary>
    internal static class Wrapper {
        /// <summary>
        /// Dispatch is by exact type identity, not assignability: the first listed type equal to
        /// the type argument has its static Wrap called on obj, and any other type falls through to
        /// return obj unchanged. IPreviewGroupRuntimeWrapper.Wrap, for instance, gives null for a
        /// null obj, and the fallthrough path returns a null obj as is.
        /// </summary>
        public static object Wrap(System.Type type, object obj) {
            if (type == typeof(IPreviewManagerRuntimeWrapper)) return IPreviewManagerRuntimeWrapper.Wrap(obj);
            if (type == typeof(IPreviewRuntimeWrapper)) return IPreviewRuntimeWrapper.Wrap(obj);
            // IPreview2RuntimeWrapper derives from IPreviewRuntimeWrapper, yet the branch above
            // never catches it because the test is equality; Wrap(typeof(IPreview2RuntimeWrapper),
            // x) reaches this line and yields an IPreview2RuntimeWrapper.
            if (type == typeof(IPreview2RuntimeWrapper)) return IPreview2RuntimeWrapper.Wrap(obj);
            if (type == typeof(IPreviewGroupRuntimeWrapper)) return IPreviewGroupRuntimeWrapper.Wrap(obj);
            if (type == typeof(WPFPreviewManagerRuntimeWrapper)) return WPFPreviewManagerRuntimeWrapper.Wrap(obj);
            if (type == typeof(PreviewManagerRuntimeWrapper)) return PreviewManagerRuntimeWrapper.Wrap(obj);
            if (type == typeof(ThemeRuntimeWrapper)) return ThemeRuntimeWrapper.Wrap(obj);
            if (type == typeof(FrameworkRenderElementRuntimeWrapper)) return FrameworkRenderElementRuntimeWrapper.Wrap(obj);
            if (type == typeof(IElementHostRuntimeWrapper)) return IElementHostRuntimeWrapper.Wrap(obj);
            if (type == typeof(FrameworkRenderElementContextRuntimeWrapper)) return FrameworkRenderElementContextRuntimeWrapper.Wrap(obj);
            if (type == typeof(IChromeRuntimeWrapper)) return IChromeRuntimeWrapper.Wrap(obj);
            if (type == typeof(DataLoaderActionsRuntimeWrapper)) return DataLoaderActionsRuntimeWrapper.Wrap(obj);
            if (type == typeof(DemoBaseControlDataRuntimeWrapper)) return DemoBaseControlDataRuntimeWrapper.Wrap(obj);
            if (type == typeof(ProductDescriptionRuntimeWrapper)) return ProductDescriptionRuntimeWrapper.Wrap(obj);
            if (type == typeof(WpfModuleRuntimeWrapper)) return WpfModuleRuntimeWrapper.Wrap(obj);
            if (type == typeof(ModuleDescriptionRuntimeWrapper)) return ModuleDescriptionRuntimeWrapper.Wrap(obj);
            if (type == typeof(DemoModuleControlRuntimeWrapper)) return DemoModuleControlRuntimeWrapper.Wrap(obj);
            // Unlisted types, including every ListRuntimeWrapper instantiation and plain framework
            // types, get the original object back, and the caller's cast then decides whether that
            // succeeds.
            return obj;
        }
    }

    /// <summary>
    /// Read-only enumerable view over a list object created at run time; T is the element type
    /// callers see, either a wrapper type or a type the raw elements can be cast to directly. It
    /// offers enumeration only, with no Count or indexer.
    /// </summary>
    internal class ListRuntimeWrapper<T> : IWrapper, System.Collections.Generic.IEnumerable<T> {
        /// <summary>
        /// Closed List type built by the static constructor; each generic instantiation of this
        /// class has its own copy, set once per T.
        /// </summary>
        protected static System.Type __type;

        /// <summary>
        /// The underlying target instance that all equality, hashing and enumeration work on.
        /// </summary>
        public object Object { get; protected set; }

        /// <summary>
        /// The Token argument is not read here; Wrap always passes null.
        /// </summary>
        protected ListRuntimeWrapper(object obj, Token token) {
            var wrapper = obj as IWrapper;
            // Peeling one wrapper layer means wrapping a wrapper stores the same underlying
            // object, so the new wrapper compares equal to the old one.
            if (wrapper != null) obj = wrapper.Object;
    		Object = obj;
        }

        /// <summary>
        /// Matches by simple type name only, ignoring namespace and generic arguments: any type
        /// named List`1 qualifies. For typeof(List&lt;int&gt;) the interface scan finds nothing,
        /// but the first pass of the base-type walk sees the name List`1 and returns true.
        /// </summary>
        public static bool IsCompatible(System.Type type) {
            foreach (var i in type.GetInterfaces())
                if (i.Name == "List`1")
                    return true;
            while (type != null) {
                if (type.Name == "List`1")
                    return true;
                type = type.BaseType;
            }
            return false;
        }

        /// <summary>
        /// The only way in from outside, since the constructor is protected; null input yields null
        /// rather than an empty wrapper.
        /// </summary>
        public static ListRuntimeWrapper<T> Wrap(object obj) {
            if (obj == null) return null;
            return new ListRuntimeWrapper<T>(obj, null);
        }

        /// <summary>
        /// Unwrapping the argument makes the wrapper equal both to its raw object and to any other
        /// wrapper holding that object, e.g. Wrap(list).Equals(list) and
        /// Wrap(list).Equals(Wrap(list)) are both true.
        /// </summary>
        public override bool Equals(object obj) {
            var wrapper = obj as IWrapper;
            if (wrapper != null) obj = wrapper.Object;
            if (Object != null)
                return Object.Equals(obj);
    		// Reached only when Object is null; Wrap never builds such a wrapper, so this path
    		// then falls back to reference identity against the unwrapped argument.
    		return base.Equals(obj);
        }

        /// <summary>
        /// Hashes the held object so the result stays consistent with Equals above.
        /// </summary>
        public override int GetHashCode() {
            if (Object != null)
                return Object.GetHashCode();
            return base.GetHashCode();
        }

        /// <summary>
        /// Looks for a public static op_Equality on the wrapped object's run-time type and, if one
        /// exists, lets it decide on the unwrapped operands. With a null left operand no lookup is
        /// done.
        /// </summary>
        public static bool operator ==(ListRuntimeWrapper<T> left, ListRuntimeWrapper<T> right) {
            var method = (object)left == null ? null : left.Object.GetType().GetMethod("op_Equality",
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            if (method == null) {
                // Null handling without a user operator: two nulls are equal, and one null against
                // a non-null wrapper is not equal.
                if ((object)left == null) return (object)right == null;
                if ((object)right == null) return (object)left == null;
                // Both Object properties are typed object, so this is reference identity on the
                // underlying instances, not a call to Equals.
                return left.Object == right.Object;
            }
            // Both operands are passed unwrapped, so the target type's own operator sees its
            // native objects; a null wrapper is passed as null.
            return (bool)method.Invoke(null, new object[] {(object)left == null ? null : left.Object, (object)right == null ? null : right.Object});
        }

        /// <summary>
        /// Mirrors operator == using op_Inequality, with the fallback giving the negated results:
        /// true when exactly one side is null, and reference inequality otherwise.
        /// </summary>
        public static bool operator !=(ListRuntimeWrapper<T> left, ListRuntimeWrapper<T> right) {
            var method = (object)left == null ? null : left.Object.GetType().GetMethod("op_Inequality",
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            if (method == null) {
                if ((object)left == null) return (object)right != null;
                if ((object)right == null) return (object)left != null;
                return left.Object != right.Object;
            }
            return (bool)method.Invoke(null, new object[] {(object)left == null ? null : left.Object, (object)right == null ? null : right.Object});
        }
        /// <summary>
        /// Runs once per closed generic type before first use; an exception here surfaces as
        /// TypeInitializationException, and that instantiation stays unusable for the rest of the
        /// application domain.
        /// </summary>
        static ListRuntimeWrapper() {
            var assembly = RuntimeTypesHelper.LoadAssembly("mscorlib");
            __type = assembly.GetType("System.Collections.Generic.List`1");
            // Closes List`1 over the type RuntimeTypesHelper.UnpackWrappedType reports for T, so
            // the element type matches the run-time list rather than the wrapper type.
            __type = __type.MakeGenericType(new Type[] { RuntimeTypesHelper.UnpackWrappedType(typeof(T)) });
        }

        /// <summary>
        /// Each call builds a fresh enumerator over the held object, which must implement
        /// non-generic IEnumerable or the cast throws InvalidCastException.
        /// </summary>
        public System.Collections.Generic.IEnumerator<T> GetEnumerator() {
            return new E(((System.Collections.IEnumerable)Object).GetEnumerator());
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Marker type for the constructor's second parameter.
        /// </summary>
        protected class Token {}
        /// <summary>
        /// Adapts the non-generic enumerator of the held list to IEnumerator&lt;T&gt;, converting
        /// each element on access.
        /// </summary>
        class E : System.Collections.Generic.IEnumerator<T> {
            System.Collections.IEnumerator e;
            public E(System.Collections.IEnumerator e) {
                this.e = e;
            }
            public T Current {
                // Checks by name whether T implements an interface called IWrapper. If so, the raw
                // element goes through Wrapper.Wrap for T; otherwise it is cast straight to T.
                // Every read of Current creates a new wrapper, so repeated reads give equal but
                // not identical objects.
                get { return typeof(T).GetInterface("IWrapper") != null ? (T)Wrapper.Wrap(typeof(T), e.Current) : (T)e.Current; }
            }

            object System.Collections.IEnumerator.Current {
                get { return this.Current; }
            }

            public void Dispose() {
            }

            /// <summary>
            /// Advancing and resetting are passed straight to the inner enumerator, so its rules on
            /// list changes during enumeration still apply.
            /// </summary>
            public bool MoveNext() {
                return e.MoveNext();
            }

            public void Reset() {
                e.Reset();
            }
        }
    }

    /// <summary>
    /// Wrapper for the preview manager interface resolved in the static constructor; the only
    /// member it exposes beyond the common equality plumbing is Groups.
    /// </summary>
    internal class IPreviewManagerRuntimeWrapper : IWrapper {
        protected static System.Type __type;

        public object Object { get; protected set; }

        /// <summary>
        /// Same construction rule as ListRuntimeWrapper: one wrapper layer is stripped before
        /// storing.
        /// </summary>
        protected IPreviewManagerRuntimeWrapper(object obj, Token token) {
            var wrapper = obj as IWrapper;
            if (wrapper != null) obj = wrapper.Object;
    		Object = obj;
        }

        /// <summary>
        /// Matches any type or interface whose simple name is IPreviewManager, whatever its
        /// namespace.
        /// </summary>
        public static bool IsCompatible(System.Type type) {
            foreach (var i in type.GetInterfaces())
                if (i.Name == "IPreviewManager")
                    return true;
            while (type != null) {
                if (type.Name == "IPreviewManager")
                    return true;
                type = type.BaseType;
            }
            return false;
        }

        /// <summary>
        /// Returns null for null input, so a missing manager stays null instead of turning into an
        /// empty wrapper.
        /// </summary>
        public static IPreviewManagerRuntimeWrapper Wrap(object obj) {
            if (obj == null) return null;
            return new IPreviewManagerRuntimeWrapper(obj, null);
        }

        public override bool Equals(object obj) {
            var wrapper = obj as IWrapper;
            if (wrapper != null) obj = wrapper.Object;
            if (Object != null)
                return Object.Equals(obj);
    		return base.Equals(obj);
        }

        public override int GetHashCode() {
            if (Object != null)
                return Object.GetHashCode();
            return base.GetHashCode();
        }

        /// <summary>
        /// Same operator scheme as ListRuntimeWrapper: a public static op_Equality on the held
        /// object's run-time type wins, otherwise nulls and reference identity decide.
        /// </summary>
        public static bool operator ==(IPreviewManagerRuntimeWrapper left, IPreviewManagerRuntimeWrapper right) {
            var method = (object)left == null ? null : left.Object.GetType().GetMethod("op_Equality",
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            if (method == null) {
                if ((object)left == null) return (object)right == null;
                if ((object)right == null) return (object)left == null;
                return left.Object == right.Object;
            }
            return (bool)method.Invoke(null, new object[] {(object)left == null ? null : left.Object, (object)right == null ? null : right.Object});
        }

        public static bool operator !=(IPreviewManagerRuntimeWrapper left, IPreviewManagerRuntimeWrapper right) {
            var method = (object)left == null ? null : left.Object.GetType().GetMethod("op_Inequality",
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            if (method == null) {
                if ((object)left == null) return (object)right != null;
                if ((object)right == null) return (object)left != null;
                return left.Object != right.Object;
            }
            return (bool)method.Invoke(null, new object[] {(object)left == null ? null : left.Object, (object)right == null ? null : right.Object});
        }
        /// <summary>
        /// Resolves the interface type by full name and builds its Groups getter once; later
        /// property reads reuse the cached delegate instead of reflecting each time.
        /// </summary>
        static IPreviewManagerRuntimeWrapper() {
            var assembly = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Core.v18.1");
            __type = assembly.GetType("DevExpress.Garsator.Core.ThemeEditor.Interop.IPreviewManager");
            var property_Groups = RuntimeTypesHelper.GetProperty(__type, "Groups");
            // The delegate takes the target instance as object and returns the property value as
            // object; the Groups property below does the typing.
            getGroupsFunc = RuntimeTypesHelper.MakeGetter(__type, property_Groups);
        }
        /// <summary>
        /// Cached getter for the Groups property of the resolved type, filled by the static
        /// constructor above.
        /// </summary>
        static Func<object, object> getGroupsFunc;
        /// <summary>
        /// Every read calls the getter again and wraps the result in a new list wrapper, so changes
        /// in the underlying collection show up on the next enumeration; a null collection gives
        /// null.
        /// </summary>
        public ListRuntimeWrapper<DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers.IPreviewGroupRuntimeWrapper> Groups {
            get {
                return ListRuntimeWrapper<DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers.IPreviewGroupRuntimeWrapper>.Wrap(getGroupsFunc(Object));
            }
        }

        protected class Token {}
    }

    /// <summary>
    /// Wrapper for a single preview, exposing its control and header text; IPreview2RuntimeWrapper
    /// builds on it.
    /// </summary>
    internal class IPreviewRuntimeWrapper : IWrapper {
        protected static System.Type __type;

        public object Object { get; protected set; }

        protected IPreviewRuntimeWrapper(object obj, Token token) {
            var wrapper = obj as IWrapper;
            if (wrapper != null) obj = wrapper.Object;
    		Object = obj;
        }

        /// <summary>
        /// Matches by simple name IPreview, so a type named IPreview2 does not match here;
        /// IPreview2RuntimeWrapper has its own check.
        /// </summary>
        public static bool IsCompatible(System.Type type) {
            foreach (var i in type.GetInterfaces())
                if (i.Name == "IPreview")
                    return true;
            while (type != null) {
                if (type.Name == "IPreview")
                    return true;
                type = type.BaseType;
            }
            return false;
        }

        /// <summary>
        /// Returns null for null input, otherwise a new wrapper around the unwrapped object.
        /// </summary>
        public static IPreviewRuntimeWrapper Wrap(object obj) {
            if (obj == null) return null;
            return new IPreviewRuntimeWrapper(obj, null);
        }

        public override bool Equals(object obj) {
            var wrapper = obj as IWrapper;
            if (wrapper != null) obj = wrapper.Object;
            if (Object != null)
                return Object.Equals(obj);
    		return base.Equals(obj);
        }

        public override int GetHashCode() {
            if (Object != null)
                return Object.GetHashCode();
            return base.GetHashCode();
        }

        public static bool operator ==(IPreviewRuntimeWrapper left, IPreviewRuntimeWrapper right) {
            var method = (object)left == null ? null : left.Object.GetType().GetMethod("op_Equality",
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            if (method == null) {
                if ((object)left == null) return (object)right == null;
                if ((object)right == null) return (object)left == null;
                return left.Object == right.Object;
            }
            return (bool)method.Invoke(null, new object[] {(object)left == null ? null : left.Object, (object)right == null ? null : right.Object});
        }

        public static bool operator !=(IPreviewRuntimeWrapper left, IPreviewRuntimeWrapper right) {
            var method = (object)left == null ? null : left.Object.GetType().GetMethod("op_Inequality",
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            if (method == null) {
                if ((object)left == null) return (object)right != null;
                if ((object)right == null) return (object)left != null;
                return left.Object != right.Object;
            }
            return (bool)method.Invoke(null, new object[] {(object)left == null ? null : left.Object, (object)right == null ? null : right.Object});
        }
        /// <summary>
        /// Builds getters for both Control and Header in one pass, once per application domain.
        /// </summary>
        static IPreviewRuntimeWrapper() {
            var assembly = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Core.v18.1");
            __type = assembly.GetType("DevExpress.Garsator.Core.ThemeEditor.Interop.IPreview");
            var property_Control = RuntimeTypesHelper.GetProperty(__type, "Control");
            getControlFunc = RuntimeTypesHelper.MakeGetter(__type, property_Control);
            var property_Header = RuntimeTypesHelper.GetProperty(__type, "Header");
            getHeaderFunc = RuntimeTypesHelper.MakeGetter(__type, property_Header);
        }
        static Func<object, object> getControlFunc;
        /// <summary>
        /// The getter's result is cast to UserControl, so a value of any other type throws
        /// InvalidCastException; null passes the cast and comes back as null.
        /// </summary>
        public System.Windows.Controls.UserControl Control {
            get {
                return (System.Windows.Controls.UserControl)getControlFunc(Object);
            }
        }
    
        static Func<object, object> getHeaderFunc;
        /// <summary>
        /// Same getter pattern for the header text; a null header returns null.
        /// </summary>
        public System.String Header {
            get {
                return (System.String)getHeaderFunc(Object);
            }
        }

        /// <summary>
        /// IPreview2RuntimeWrapper declares no Token of its own, so its constructor's Token
        /// parameter refers to this nested class.
        /// </summary>
        protected class Token {}
    }

    /// <summary>
    /// Extends the preview wrapper with CanZoom while inheriting Object, Control and Header, whose
    /// getters were built by the base static constructor.
    /// </summary>
    internal class IPreview2RuntimeWrapper : IPreviewRuntimeWrapper, IWrapper {
        /// <summary>
        /// Passes straight to the base constructor, which strips one wrapper layer and stores the
        /// object.
        /// </summary>
        protected IPreview2RuntimeWrapper(object obj, Token token) : base(obj, token) {
        }

        /// <summary>
        /// Matches by the simple name IPreview2 through interfaces first, then the base-type chain.
        /// </summary>
        public static bool IsCompatible(System.Type type) {
            foreach (var i in type.GetInterfaces())
                if (i.Name == "IPreview2")
                    return true;
            while (type != null) {
                if (type.Name == "IPreview2")
                    return true;
                type = type.BaseType;
            }
            return false;
        }

        /// <summary>
        /// Hides the base Wrap so callers get the derived type; Wrapper.Wrap routes here when asked
        /// for IPreview2RuntimeWrapper.
        /// </summary>
        public static IPreview2RuntimeWrapper Wrap(object obj) {
            if (obj == null) return null;
            return new IPreview2RuntimeWrapper(obj, null);
        }

        public override bool Equals(object obj) {
            var wrapper = obj as IWrapper;
            if (wrapper != null) obj = wrapper.Object;
            if (Object != null)
                return Object.Equals(obj);
    		return base.Equals(obj);
        }

        public override int GetHashCode() {
            if (Object != null)
                return Object.GetHashCode();
            return base.GetHashCode();
        }

        /// <summary>
        /// Operators are chosen by static type at compile time, so two variables typed
        /// IPreviewRuntimeWrapper use the base operator even when they hold IPreview2RuntimeWrapper
        /// instances.
        /// </summary>
        public static bool operator ==(IPreview2RuntimeWrapper left, IPreview2RuntimeWrapper right) {
            var method = (object)left == null ? null : left.Object.GetType().GetMethod("op_Equality",
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            if (method == null) {
                if ((object)left == null) return (object)right == null;
                if ((object)right == null) return (object)left == null;
                return left.Object == right.Object;
            }
            return (bool)method.Invoke(null, new object[] {(object)left == null ? null : left.Object, (object)right == null ? null : right.Object});
        }

        public static bool operator !=(IPreview2RuntimeWrapper left, IPreview2RuntimeWrapper right) {
            var method = (object)left == null ? null : left.Object.GetType().GetMethod("op_Inequality",
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            if (method == null) {
                if ((object)left == null) return (object)right != null;
                if ((object)right == null) return (object)left != null;
                return left.Object != right.Object;
            }
            return (bool)method.Invoke(null, new object[] {(object)left == null ? null : left.Object, (object)right == null ? null : right.Object});
        }
        /// <summary>
        /// Resolves the interface from a different assembly than the base wrapper and builds only
        /// the CanZoom getter.
        /// </summary>
        static IPreview2RuntimeWrapper() {
            var assembly = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Previews.v18.1");
            __type = assembly.GetType("DevExpress.Garsator.Previews.IPreview2");
            var property_CanZoom = RuntimeTypesHelper.GetProperty(__type, "CanZoom");
            getCanZoomFunc = RuntimeTypesHelper.MakeGetter(__type, property_CanZoom);
        }
        static Func<object, object> getCanZoomFunc;
        /// <summary>
        /// The boxed result is unboxed to bool, so a null value throws NullReferenceException and a
        /// non-bool throws InvalidCastException.
        /// </summary>
        public System.Boolean CanZoom {
            get {
                return (System.Boolean)getCanZoomFunc(Object);
            }
        }
    }

    /// <summary>
    /// Wrapper for a named group of previews, reached through IPreviewManagerRuntimeWrapper.Groups.
    /// </summary>
    internal class IPreviewGroupRuntimeWrapper : IWrapper {
        protected static System.Type __type;

        public object Object { get; protected set; }

        protected IPreviewGroupRuntimeWrapper(object obj, Token token) {
            var wrapper = obj as IWrapper;
            if (wrapper != null) obj = wrapper.Object;
    		Object = obj;
        }

        /// <summary>
        /// Matches by simple name IPreviewGroup through interfaces, then base types.
        /// </summary>
        public static bool IsCompatible(System.Type type) {
            foreach (var i in type.GetInterfaces())
                if (i.Name == "IPreviewGroup")
                    return true;
            while (type != null) {
                if (type.Name == "IPreviewGroup")
                    return true;
                type = type.BaseType;
            }
            return false;
        }

        /// <summary>
        /// Returns null for null input, otherwise a new wrapper around the unwrapped object.
        /// </summary>
        public static IPreviewGroupRuntimeWrapper Wrap(object obj) {
            if (obj == null) return null;
            return new IPreviewGroupRuntimeWrapper(obj, null);
        }

        public override bool Equals(object obj) {
            var wrapper = obj as IWrapper;
            if (wrapper != null) obj = wrapper.Object;
            if (Object != null)
                return Object.Equals(obj);
    		return base.Equals(obj);
        }

        public override int GetHashCode() {
            if (Object != null)
                return Object.GetHashCode();
            return base.GetHashCode();
        }

        public static bool operator ==(IPreviewGroupRuntimeWrapper left, IPreviewGroupRuntimeWrapper right) {
            var method = (object)left == null ? null : left.Object.GetType().GetMethod("op_Equality",
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            if (method == null) {
                if ((object)left == null) return (object)right == null;
                if ((object)right == null) return (object)left == null;
                return left.Object == right.Object;
            }
            return (bool)method.Invoke(null, new object[] {(object)left == null ? null : left.Object, (object)right == null ? null : right.Object});
        }

        public static bool operator !=(IPreviewGroupRuntimeWrapper left, IPreviewGroupRuntimeWrapper right) {
            var method = (object)left == null ? null : left.Object.GetType().GetMethod("op_Inequality",
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            if (method == null) {
                if ((object)left == null) return (object)right != null;
                if ((object)right == null) return (object)left != null;
                return left.Object != right.Object;
            }
            return (bool)method.Invoke(null, new object[] {(object)left == null ? null : left.Object, (object)right == null ? null : right.Object});
        }
        /// <summary>
        /// Builds the Previews and Header getters once, against the interface type resolved by full
        /// name.
        /// </summary>
        static IPreviewGroupRuntimeWrapper() {
            var assembly = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Core.v18.1");
            __type = assembly.GetType("DevExpress.Garsator.Core.ThemeEditor.Interop.IPreviewGroup");
            var property_Previews = RuntimeTypesHelper.GetProperty(__type, "Previews");
            getPreviewsFunc = RuntimeTypesHelper.MakeGetter(__type, property_Previews);
            var property_Header = RuntimeTypesHelper.GetProperty(__type, "Header");
            getHeaderFunc = RuntimeTypesHelper.MakeGetter(__type, property_Header);
        }
        static Func<object, object> getPreviewsFunc;
        /// <summary>
        /// Enumerated items come back as IPreviewRuntimeWrapper even when the underlying object
        /// also implements IPreview2, because Wrapper.Wrap is asked for exactly that type; to read
        /// CanZoom, pass an item to IPreview2RuntimeWrapper.Wrap.
        /// </summary>
        public ListRuntimeWrapper<DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers.IPreviewRuntimeWrapper> Previews {
            get {
                return ListRuntimeWrapper<DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers.IPreviewRuntimeWrapper>.Wrap(getPreviewsFunc(Object));
            }
        }
    
        static Func<object, object> getHeaderFunc;
        /// <summary>
        /// A null header returns null; the cast fails only for a non-string value.
        /// </summary>
        public System.String Header {
            get {
                return (System.String)getHeaderFunc(Object);
            }
        }

        protected class Token {}
    }

    /// <summary>
    /// Wrapper for a concrete preview manager class; it exposes no properties and is mainly a way
    /// to create a new instance of that class by name.
    /// </summary>
    internal class WPFPreviewManagerRuntimeWrapper : IWrapper {
        protected static System.Type __type;

        public object Object { get; protected set; }

        protected WPFPreviewManagerRuntimeWrapper(object obj, Token token) {
            var wrapper = obj as IWrapper;
            if (wrapper != null) obj = wrapper.Object;
    		Object = obj;
        }

        /// <summary>
        /// Compares simple names through interfaces and base classes, so a subclass of
        /// WPFPreviewManager also matches.
        /// </summary>
        public static bool IsCompatible(System.Type type) {
            foreach (var i in type.GetInterfaces())
                if (i.Name == "WPFPreviewManager")
                    return true;
            while (type != null) {
                if (type.Name == "WPFPreviewManager")
                    return true;
                type = type.BaseType;
            }
            return false;
        }

        /// <summary>
        /// Wraps an existing instance; use the public constructor below to create a new one.
        /// </summary>
        public static WPFPreviewManagerRuntimeWrapper Wrap(object obj) {
            if (obj == null) return null;
            return new WPFPreviewManagerRuntimeWrapper(obj, null);
        }

        public override bool Equals(object obj) {
            var wrapper = obj as IWrapper;
            if (wrapper != null) obj = wrapper.Object;
            if (Object != null)
                return Object.Equals(obj);
    		return base.Equals(obj);
        }

        public override int GetHashCode() {
            if (Object != null)
                return Object.GetHashCode();
            return base.GetHashCode();
        }

        public static bool operator ==(WPFPreviewManagerRuntimeWrapper left, WPFPreviewManagerRuntimeWrapper right) {
            var method = (object)left == null ? null : left.Object.GetType().GetMethod("op_Equality",
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            if (method == null) {
                if ((object)left == null) return (object)right == null;
                if ((object)right == null) return (object)left == null;
                return left.Object == right.Object;
            }
            return (bool)method.Invoke(null, new object[] {(object)left == null ? null : left.Object, (object)right == null ? null : right.Object});
        }

        public static bool operator !=(WPFPreviewManagerRuntimeWrapper left, WPFPreviewManagerRuntimeWrapper right) {
            var method = (object)left == null ? null : left.Object.GetType().GetMethod("op_Inequality",
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            if (method == null) {
                if ((object)left == null) return (object)right != null;
                if ((object)right == null) return (object)left != null;
                return left.Object != right.Object;
            }
            return (bool)method.Invoke(null, new object[] {(object)left == null ? null : left.Object, (object)right == null ? null : right.Object});
        }
        /// <summary>
        /// Resolves only the type; no getters are needed because the wrapper has no properties.
        /// </summary>
        static WPFPreviewManagerRuntimeWrapper() {
            var assembly = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.ThemeEditor.v18.1.Preview");
            __type = assembly.GetType("DevExpress.Garsator.ThemeEditor.Preview.Previews.WPFPreviewManager");
        }

        /// <summary>
        /// Creates a new target instance instead of wrapping one; Activator.CreateInstance needs a
        /// public parameterless constructor on the resolved type and throws MissingMethodException
        /// without one. The static constructor has run by then, so __type is set.
        /// </summary>
        public WPFPreviewManagerRuntimeWrapper() {
            Object = Activator.CreateInstance(__type);
        }
        protected class Token {}
    }
}
