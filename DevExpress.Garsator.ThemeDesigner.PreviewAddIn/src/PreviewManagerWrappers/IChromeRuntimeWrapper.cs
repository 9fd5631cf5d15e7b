/*
 * Wraps the run-time IChrome type and exposes one read-only property, Root, returned as a
 * FrameworkRenderElementContextRuntimeWrapper. The static constructor resolves the type and a
 * getter for Root once, and each instance applies that getter to its own target object. Root is
 * the entry point into the other wrappers: from the context one reaches Factory and, through
 * ElementHost, the hosting FrameworkElement.
 */
namespace DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers {
    using System;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Windows;

    internal class IChromeRuntimeWrapper : IWrapper {
        protected static Type __type;
        private static Func<object, object> getRootFunc;
        
        /// <summary>
        /// Runs once before first use, and the resolved type and getter are shared by every
        /// instance.
        /// </summary>
        static IChromeRuntimeWrapper() {
            Assembly _asm;
            _asm = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Core.v18.1");
            IChromeRuntimeWrapper.__type = _asm.GetType("DevExpress.Garsator.Core.Native.IChrome");
            PropertyInfo _p0 = RuntimeTypesHelper.GetProperty(__type, "Root");
            IChromeRuntimeWrapper.getRootFunc = RuntimeTypesHelper.MakeGetter(__type, _p0);
        }
        public FrameworkRenderElementContextRuntimeWrapper Root {
            get {
                // A null Root yields null rather than a wrapper, so chains such as
                // chrome.Root.Factory need a null check in between.
                return FrameworkRenderElementContextRuntimeWrapper.Wrap(IChromeRuntimeWrapper.getRootFunc(this.Object));
            }
        }
    
        /// <summary>
        /// Gets an encapsulated object.
        /// </summary>
        public object Object { get; protected set; }
        /// <summary>
        /// Unwraps the argument, so wrapping an IChrome wrapper gives a new wrapper around the same
        /// underlying object.
        /// </summary>
        protected IChromeRuntimeWrapper(object obj, IChromeRuntimeWrapper.Token token) {
            IWrapper wrapper = obj as IWrapper;
            if(wrapper != null)
                obj = wrapper.Object;
            this.Object = obj;
        }

        protected class Token {
        }
        /// <summary>
        /// IChrome is matched by simple name in the interface loop, so any implementing class
        /// passes. The base-type walk covers a type that is itself named IChrome, since an
        /// interface has no base type and the walk stops after it.
        /// </summary>
        public static bool IsCompatible(Type type) {
            foreach (Type interfaceType in type.GetInterfaces()) {
                if (interfaceType.Name == "IChrome") return true;
            }
            while (type != null) {
                if (type.Name == "IChrome") return true;
                type = type.BaseType;
            }
            return false;
        }
        
        /// <summary>
        /// Null in gives null out. Any other object is wrapped without being checked by
        /// IsCompatible.
        /// </summary>
        public static IChromeRuntimeWrapper Wrap(object obj) {
            if(obj == null)
                return null;
            return new IChromeRuntimeWrapper(obj, null);
        }
        
        /// <summary>
        /// A wrapper on the right is unwrapped first, so comparing two wrappers compares their
        /// underlying objects.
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
        /// GetType gives the concrete class, so op_Equality is looked up there and not on IChrome
        /// itself.
        /// </summary>
        public static bool operator ==(IChromeRuntimeWrapper left, IChromeRuntimeWrapper right) {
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
        /// Inverse of operator ==, with op_Inequality looked up on the same concrete class.
        /// </summary>
        public static bool operator !=(IChromeRuntimeWrapper left, IChromeRuntimeWrapper right) {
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
