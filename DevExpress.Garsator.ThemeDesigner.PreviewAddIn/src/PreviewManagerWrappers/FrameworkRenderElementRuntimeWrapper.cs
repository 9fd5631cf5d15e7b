/*
 * Wraps the run-time FrameworkRenderElement type so that its string ThemeInfo can be read and
 * written, in the same shape as the other wrappers here. The static constructor resolves the type
 * and a getter and a setter for ThemeInfo once, and each instance keeps only the target object on
 * which both delegates act. FrameworkRenderElementContextRuntimeWrapper.Factory returns this type,
 * so setting ThemeInfo here writes to the factory object. The ThemeInfo read through the context
 * wrapper is a separate property with no setter there.
 */
namespace DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers {
    using System;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Windows;

    internal class FrameworkRenderElementRuntimeWrapper : IWrapper {
        protected static Type __type;
        private static Func<object, object> getThemeInfoFunc;
        private static Action<object, object> setThemeInfoFunc;
        
        /// <summary>
        /// Executes once per application domain before the first member access. An exception here
        /// leaves the class unusable for the rest of the run.
        /// </summary>
        static FrameworkRenderElementRuntimeWrapper() {
            Assembly _asm;
            _asm = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Core.v18.1");
            FrameworkRenderElementRuntimeWrapper.__type = _asm.GetType("DevExpress.Garsator.Core.Native.FrameworkRenderElement");
            PropertyInfo _p0 = RuntimeTypesHelper.GetProperty(__type, "ThemeInfo");
            FrameworkRenderElementRuntimeWrapper.getThemeInfoFunc = RuntimeTypesHelper.MakeGetter(__type, _p0);
            FrameworkRenderElementRuntimeWrapper.setThemeInfoFunc = RuntimeTypesHelper.MakeSetter(__type, _p0);
        }
        public string ThemeInfo {
            get {
                // The cast is a reference conversion, so a null ThemeInfo returns null and a
                // non-string value throws InvalidCastException.
                return (string)FrameworkRenderElementRuntimeWrapper.getThemeInfoFunc(this.Object);
            }
            set {
                // value is passed as object, and null is forwarded unchanged to the setter
                // delegate.
                FrameworkRenderElementRuntimeWrapper.setThemeInfoFunc(this.Object, (object)value);
            }
        }
    
        /// <summary>
        /// Gets an encapsulated object.
        /// </summary>
        public object Object { get; protected set; }
        /// <summary>
        /// Unwraps a wrapper argument so that Object holds the reflected object itself rather than
        /// another wrapper.
        /// </summary>
        protected FrameworkRenderElementRuntimeWrapper(object obj, FrameworkRenderElementRuntimeWrapper.Token token) {
            IWrapper wrapper = obj as IWrapper;
            if(wrapper != null)
                obj = wrapper.Object;
            this.Object = obj;
        }

        protected class Token {
        }
        /// <summary>
        /// Checks interfaces first, then the class and each of its bases. A type is accepted if any
        /// of them has the simple name FrameworkRenderElement, whatever its namespace.
        /// </summary>
        public static bool IsCompatible(Type type) {
            foreach (Type interfaceType in type.GetInterfaces()) {
                if (interfaceType.Name == "FrameworkRenderElement") return true;
            }
            while (type != null) {
                if (type.Name == "FrameworkRenderElement") return true;
                type = type.BaseType;
            }
            return false;
        }
        
        /// <summary>
        /// Returns null for null, so a missing factory on a context stays null instead of yielding
        /// a wrapper with a null Object.
        /// </summary>
        public static FrameworkRenderElementRuntimeWrapper Wrap(object obj) {
            if(obj == null)
                return null;
            return new FrameworkRenderElementRuntimeWrapper(obj, null);
        }
        
        /// <summary>
        /// Equality is that of the wrapped object. GetHashCode below follows the same target, so
        /// hashing stays consistent with Equals when wrappers are used as dictionary keys.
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
        /// A custom op_Equality on the wrapped runtime type wins. Without one, the comparison falls
        /// back to null checks and reference identity of the two Object values.
        /// </summary>
        public static bool operator ==(FrameworkRenderElementRuntimeWrapper left, FrameworkRenderElementRuntimeWrapper right) {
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
        /// Same lookup with op_Inequality, and the fallback is the exact negation of operator ==.
        /// </summary>
        public static bool operator !=(FrameworkRenderElementRuntimeWrapper left, FrameworkRenderElementRuntimeWrapper right) {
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
