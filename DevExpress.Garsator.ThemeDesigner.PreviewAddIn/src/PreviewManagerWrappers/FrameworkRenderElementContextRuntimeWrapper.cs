/*
 * Gives typed access to an object of a class that is resolved only at run time by assembly and
 * type name: Factory, ThemeInfo, ElementHost and RenderSize can be read, and RenderSize can also
 * be written. The static constructor resolves the type once and builds one getter or setter
 * delegate per property. Every instance shares those delegates and holds only its own target in
 * Object. Properties that return other reflected objects pass them to the matching wrapper's Wrap,
 * so a null on the far side comes back as a null wrapper rather than an empty one. Equality,
 * hashing and the operators all defer to the wrapped object.
 */
namespace DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers {
    using System;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Windows;

    internal class FrameworkRenderElementContextRuntimeWrapper : IWrapper {
        protected static Type __type;
        private static Func<object, object> getFactoryFunc;
        private static Func<object, object> getThemeInfoFunc;
        private static Func<object, object> getElementHostFunc;
        private static Func<object, object> getRenderSizeFunc;
        private static Action<object, object> setRenderSizeFunc;
        
        /// <summary>
        /// Runs once, before the first use of the class. If anything here throws, every later use
        /// of the class fails with TypeInitializationException. Assembly.GetType returns null for
        /// an unknown name, so a renamed type shows up here and not at the call site.
        /// </summary>
        static FrameworkRenderElementContextRuntimeWrapper() {
            Assembly _asm;
            _asm = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Core.v18.1");
            FrameworkRenderElementContextRuntimeWrapper.__type = _asm.GetType("DevExpress.Garsator.Core.Native.FrameworkRenderElementContext");
            PropertyInfo _p0 = RuntimeTypesHelper.GetProperty(__type, "Factory");
            FrameworkRenderElementContextRuntimeWrapper.getFactoryFunc = RuntimeTypesHelper.MakeGetter(__type, _p0);
            PropertyInfo _p1 = RuntimeTypesHelper.GetProperty(__type, "ThemeInfo");
            FrameworkRenderElementContextRuntimeWrapper.getThemeInfoFunc = RuntimeTypesHelper.MakeGetter(__type, _p1);
            PropertyInfo _p2 = RuntimeTypesHelper.GetProperty(__type, "ElementHost");
            FrameworkRenderElementContextRuntimeWrapper.getElementHostFunc = RuntimeTypesHelper.MakeGetter(__type, _p2);
            PropertyInfo _p3 = RuntimeTypesHelper.GetProperty(__type, "RenderSize");
            FrameworkRenderElementContextRuntimeWrapper.getRenderSizeFunc = RuntimeTypesHelper.MakeGetter(__type, _p3);
            // RenderSize is the only property here given a setter, and the same PropertyInfo
            // serves both of its delegates.
            FrameworkRenderElementContextRuntimeWrapper.setRenderSizeFunc = RuntimeTypesHelper.MakeSetter(__type, _p3);
        }
        public FrameworkRenderElementRuntimeWrapper Factory {
            get {
                // Wrap returns null for a null factory, so callers must check the result before
                // reading its ThemeInfo.
                return FrameworkRenderElementRuntimeWrapper.Wrap(FrameworkRenderElementContextRuntimeWrapper.getFactoryFunc(this.Object));
            }
        }
        public string ThemeInfo {
            get {
                return (string)FrameworkRenderElementContextRuntimeWrapper.getThemeInfoFunc(this.Object);
            }
        }
        public IElementHostRuntimeWrapper ElementHost {
            get {
                return IElementHostRuntimeWrapper.Wrap(FrameworkRenderElementContextRuntimeWrapper.getElementHostFunc(this.Object));
            }
        }
        /// <summary>
        /// The getter unboxes the returned object into a Size, and the setter boxes value before
        /// handing it to the delegate.
        /// </summary>
        public Size RenderSize {
            get {
                return (Size)FrameworkRenderElementContextRuntimeWrapper.getRenderSizeFunc(this.Object);
            }
            set {
                FrameworkRenderElementContextRuntimeWrapper.setRenderSizeFunc(this.Object, (object)value);
            }
        }
    
        /// <summary>
        /// Gets an encapsulated object.
        /// </summary>
        public object Object { get; protected set; }
        /// <summary>
        /// If obj is itself a wrapper, its Object is taken instead, so wrapping never nests:
        /// Wrap(Wrap(x)).Object is x. The token parameter only sets this constructor apart from a
        /// public one, and Wrap passes null for it.
        /// </summary>
        protected FrameworkRenderElementContextRuntimeWrapper(object obj, FrameworkRenderElementContextRuntimeWrapper.Token token) {
            IWrapper wrapper = obj as IWrapper;
            if(wrapper != null)
                obj = wrapper.Object;
            this.Object = obj;
        }

        protected class Token {
        }
        /// <summary>
        /// Matches by simple Name only, ignoring the namespace. It checks every interface the type
        /// implements first, then walks up the base-type chain. Example: a class deriving from a
        /// class named FrameworkRenderElementContext fails the interface loop and returns true on
        /// the second step of the walk.
        /// </summary>
        public static bool IsCompatible(Type type) {
            foreach (Type interfaceType in type.GetInterfaces()) {
                if (interfaceType.Name == "FrameworkRenderElementContext") return true;
            }
            while (type != null) {
                if (type.Name == "FrameworkRenderElementContext") return true;
                type = type.BaseType;
            }
            return false;
        }
        
        public static FrameworkRenderElementContextRuntimeWrapper Wrap(object obj) {
            if(obj == null)
                return null;
            return new FrameworkRenderElementContextRuntimeWrapper(obj, null);
        }
        
        /// <summary>
        /// Unwraps obj the same way the constructor does. A wrapper therefore compares equal to the
        /// raw object it wraps, and to any other wrapper around that object, as judged by the
        /// wrapped object's Equals.
        /// </summary>
        public override bool Equals(object obj) {
            IWrapper wrapper = obj as IWrapper;
            if(wrapper != null)
                obj = wrapper.Object;
            if(this.Object != null)
                return this.Object.Equals(obj);
            return base.Equals(obj);
        }
        
        public override int GetHashCode() {
            if(this.Object != null)
                return this.Object.GetHashCode();
            return base.GetHashCode();
        }
        /// <summary>
        /// Looks up a public static op_Equality on the wrapped object's runtime type and, if found,
        /// invokes it with both unwrapped objects. Otherwise two nulls are equal and one null is
        /// unequal. Two wrappers compare their Object values by reference, since both are typed as
        /// object.
        /// </summary>
        public static bool operator ==(FrameworkRenderElementContextRuntimeWrapper left, FrameworkRenderElementContextRuntimeWrapper right) {
            MethodInfo equalityOpertator = (object)left == null ? null : left.Object.GetType().GetMethod("op_Equality", BindingFlags.Static | BindingFlags.Public);
            if(equalityOpertator != null) return (bool)equalityOpertator.Invoke(null, new object[] { ((object)left == null ? null : left.Object), ((object)right == null ? null : right.Object) });
            if(object.ReferenceEquals(left, null)) {
                return object.ReferenceEquals(right, null);
            }
            if(object.ReferenceEquals(right, null)) {
                return object.ReferenceEquals(left, null);
            }
            return left.Object == right.Object;
        }
        /// <summary>
        /// Mirrors operator == using op_Inequality, and the fallback returns the negation of each
        /// branch there.
        /// </summary>
        public static bool operator !=(FrameworkRenderElementContextRuntimeWrapper left, FrameworkRenderElementContextRuntimeWrapper right) {
            MethodInfo inequalityOperator = (object)left == null ? null : left.Object.GetType().GetMethod("op_Inequality", BindingFlags.Static | BindingFlags.Public);
            if(inequalityOperator != null) return (bool)inequalityOperator.Invoke(null, new object[] { ((object)left == null ? null : left.Object), ((object)right == null ? null : right.Object) });
            if(object.ReferenceEquals(left, null)) {
                return !object.ReferenceEquals(right, null);
            }
            if(object.ReferenceEquals(right, null)) {
                return !object.ReferenceEquals(left, null);
            }
            return !(left.Object == right.Object);
        }
    }
}
