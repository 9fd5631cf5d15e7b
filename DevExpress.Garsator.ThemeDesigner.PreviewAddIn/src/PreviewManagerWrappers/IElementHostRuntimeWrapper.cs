/*
 * Wraps the run-time IElementHost type and exposes only its Parent, typed as a WPF
 * FrameworkElement. The static constructor resolves the type and a Parent getter once. Instances
 * share that getter and differ only in the target object they hold. The wrapper is reached from
 * FrameworkRenderElementContextRuntimeWrapper.ElementHost, giving the path from a render context
 * up to the WPF element that hosts it.
 */
namespace DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers {
    using System;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Windows;

    internal class IElementHostRuntimeWrapper : IWrapper {
        protected static Type __type;
        private static Func<object, object> getParentFunc;
        
        /// <summary>
        /// Loads the same core assembly as the other wrappers here. A failure in this constructor
        /// makes every later use of the class throw TypeInitializationException.
        /// </summary>
        static IElementHostRuntimeWrapper() {
            Assembly _asm;
            _asm = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Core.v18.1");
            IElementHostRuntimeWrapper.__type = _asm.GetType("DevExpress.Garsator.Core.Native.IElementHost");
            PropertyInfo _p0 = RuntimeTypesHelper.GetProperty(__type, "Parent");
            IElementHostRuntimeWrapper.getParentFunc = RuntimeTypesHelper.MakeGetter(__type, _p0);
        }
        public FrameworkElement Parent {
            get {
                // A plain cast: null comes back as null, while a Parent that is not a
                // FrameworkElement throws InvalidCastException.
                return (FrameworkElement)IElementHostRuntimeWrapper.getParentFunc(this.Object);
            }
        }
    
        /// <summary>
        /// Gets an encapsulated object.
        /// </summary>
        public object Object { get; protected set; }
        /// <summary>
        /// Unwraps wrapper input, so this wrapper and the one it was built from share one target.
        /// </summary>
        protected IElementHostRuntimeWrapper(object obj, IElementHostRuntimeWrapper.Token token) {
            IWrapper wrapper = obj as IWrapper;
            if(wrapper != null)
                obj = wrapper.Object;
            this.Object = obj;
        }

        protected class Token {
        }
        /// <summary>
        /// The name comparison is case-sensitive and ignores namespaces, so any interface or class
        /// called IElementHost from any assembly is accepted.
        /// </summary>
        public static bool IsCompatible(Type type) {
            foreach (Type interfaceType in type.GetInterfaces()) {
                if (interfaceType.Name == "IElementHost") return true;
            }
            while (type != null) {
                if (type.Name == "IElementHost") return true;
                type = type.BaseType;
            }
            return false;
        }
        
        /// <summary>
        /// A new wrapper is created on each call, so compare wrappers with Equals or == rather than
        /// by reference.
        /// </summary>
        public static IElementHostRuntimeWrapper Wrap(object obj) {
            if(obj == null)
                return null;
            return new IElementHostRuntimeWrapper(obj, null);
        }
        
        /// <summary>
        /// Equal whenever the wrapped objects are equal by their own Equals. With a null Object,
        /// this falls back to reference equality of this wrapper against the unwrapped obj.
        /// </summary>
        public override bool Equals(object obj) {
            IWrapper wrapper = obj as IWrapper;
            if(wrapper != null)
                obj = wrapper.Object;
            if(this.Object != null)
                return this.Object.Equals(obj);
            return base.Equals(obj);
        }
        
        /// <summary>
        /// Matches Equals by using the hash of the wrapped object, so two wrappers around one
        /// target hash alike.
        /// </summary>
        public override int GetHashCode() {
            if(this.Object != null)
                return this.Object.GetHashCode();
            return base.GetHashCode();
        }
        /// <summary>
        /// Prefers a public static op_Equality declared on the target's runtime class. Without one,
        /// it compares the two targets as object references.
        /// </summary>
        public static bool operator ==(IElementHostRuntimeWrapper left, IElementHostRuntimeWrapper right) {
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
        /// Logical inverse of operator ==.
        /// </summary>
        public static bool operator !=(IElementHostRuntimeWrapper left, IElementHostRuntimeWrapper right) {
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
