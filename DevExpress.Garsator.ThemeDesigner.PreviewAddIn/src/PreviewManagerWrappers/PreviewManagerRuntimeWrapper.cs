/*
 * Wraps the run-time PreviewManager type from the previews assembly. Unlike the other wrappers
 * here, it can create a new target itself. The static constructor only resolves the type, and no
 * properties are exposed, so the wrapper offers its target only through Object, along with the
 * shared equality members. The public constructor builds a fresh PreviewManager, while Wrap adopts
 * an existing one.
 */
namespace DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers {
    using System;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Windows;

    internal class PreviewManagerRuntimeWrapper : IWrapper {
        protected static Type __type;
        
        /// <summary>
        /// Loads a different assembly from the other wrappers in this folder, so a missing previews
        /// assembly affects only this class.
        /// </summary>
        static PreviewManagerRuntimeWrapper() {
            Assembly _asm;
            _asm = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Previews.v18.1");
            PreviewManagerRuntimeWrapper.__type = _asm.GetType("DevExpress.Garsator.Previews.PreviewManager");
        }
        /// <summary>
        /// Passing an empty argument array makes Activator.CreateInstance pick the type's
        /// parameterless constructor. It throws MissingMethodException if there is none, and
        /// exceptions from that constructor come back wrapped in TargetInvocationException.
        /// </summary>
        public PreviewManagerRuntimeWrapper() {
            this.Object = Activator.CreateInstance(__type, new object[] {
                    });
        }

        /// <summary>
        /// Gets an encapsulated object.
        /// </summary>
        public object Object { get; protected set; }
        /// <summary>
        /// Adopts an existing object, unwrapping first an argument that is already a wrapper.
        /// </summary>
        protected PreviewManagerRuntimeWrapper(object obj, PreviewManagerRuntimeWrapper.Token token) {
            IWrapper wrapper = obj as IWrapper;
            if(wrapper != null)
                obj = wrapper.Object;
            this.Object = obj;
        }

        protected class Token {
        }
        /// <summary>
        /// Accepts a type when it, one of its base classes or an implemented interface is named
        /// PreviewManager.
        /// </summary>
        public static bool IsCompatible(Type type) {
            foreach (Type interfaceType in type.GetInterfaces()) {
                if (interfaceType.Name == "PreviewManager") return true;
            }
            while (type != null) {
                if (type.Name == "PreviewManager") return true;
                type = type.BaseType;
            }
            return false;
        }
        
        /// <summary>
        /// Unlike the public constructor, this creates nothing on the target side: null gives null,
        /// and any other object is adopted as is.
        /// </summary>
        public static PreviewManagerRuntimeWrapper Wrap(object obj) {
            if(obj == null)
                return null;
            return new PreviewManagerRuntimeWrapper(obj, null);
        }
        
        /// <summary>
        /// Two wrappers built by separate public-constructor calls hold separate PreviewManager
        /// objects, so they compare equal only if those objects' Equals says so.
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
        /// Uses the target class's public static op_Equality when present, and otherwise null
        /// checks plus reference comparison of the targets.
        /// </summary>
        public static bool operator ==(PreviewManagerRuntimeWrapper left, PreviewManagerRuntimeWrapper right) {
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
        /// Negation of operator ==.
        /// </summary>
        public static bool operator !=(PreviewManagerRuntimeWrapper left, PreviewManagerRuntimeWrapper right) {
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
