/*
 * Wraps the run-time Theme class, giving typed access to its AssemblyName, Name and FullName and
 * to its static members Themes, FindTheme, RegisterTheme and RemoveTheme. Instance properties go
 * through getter and setter delegates that the static constructor resolves once. The static
 * members instead re-resolve the assembly and type on each call and look up the member by name.
 * RegisterTheme takes a wrapper and passes its target, while FindTheme returns its result wrapped,
 * so values cross between the two sides through Object and Wrap.
 */
namespace DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers {
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Windows;

    internal class ThemeRuntimeWrapper : IWrapper {
        protected static Type __type;
        private static Func<object, object> getAssemblyNameFunc;
        private static Action<object, object> setAssemblyNameFunc;
        private static Func<object, object> getNameFunc;
        private static Func<object, object> getFullNameFunc;
        private static Action<object, object> setFullNameFunc;
        
        /// <summary>
        /// Name gets only a getter delegate, while AssemblyName and FullName get both a getter and
        /// a setter, each pair built from a single PropertyInfo.
        /// </summary>
        static ThemeRuntimeWrapper() {
            Assembly _asm;
            _asm = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Core.v18.1");
            ThemeRuntimeWrapper.__type = _asm.GetType("DevExpress.Garsator.Core.Theme");
            PropertyInfo _p0 = RuntimeTypesHelper.GetProperty(__type, "AssemblyName");
            ThemeRuntimeWrapper.getAssemblyNameFunc = RuntimeTypesHelper.MakeGetter(__type, _p0);
            ThemeRuntimeWrapper.setAssemblyNameFunc = RuntimeTypesHelper.MakeSetter(__type, _p0);
            PropertyInfo _p1 = RuntimeTypesHelper.GetProperty(__type, "Name");
            ThemeRuntimeWrapper.getNameFunc = RuntimeTypesHelper.MakeGetter(__type, _p1);
            PropertyInfo _p2 = RuntimeTypesHelper.GetProperty(__type, "FullName");
            ThemeRuntimeWrapper.getFullNameFunc = RuntimeTypesHelper.MakeGetter(__type, _p2);
            ThemeRuntimeWrapper.setFullNameFunc = RuntimeTypesHelper.MakeSetter(__type, _p2);
        }
        /// <summary>
        /// Calls the Theme constructor that takes the name as its only argument. A string is never
        /// an IWrapper, so the check passes name through as given, null included.
        /// </summary>
        public ThemeRuntimeWrapper(string name) {
            this.Object = Activator.CreateInstance(__type, new object[] {
                        ((object)name as IWrapper) == null ? name : ((IWrapper)(object)name).Object});
        }
        public string AssemblyName {
            get {
                return (string)ThemeRuntimeWrapper.getAssemblyNameFunc(this.Object);
            }
            set {
                ThemeRuntimeWrapper.setAssemblyNameFunc(this.Object, (object)value);
            }
        }
        public string Name {
            get {
                return (string)ThemeRuntimeWrapper.getNameFunc(this.Object);
            }
        }
        /// <summary>
        /// Reads and writes go straight to the target, so a value set here is seen by any other
        /// wrapper around the same theme.
        /// </summary>
        public string FullName {
            get {
                return (string)ThemeRuntimeWrapper.getFullNameFunc(this.Object);
            }
            set {
                ThemeRuntimeWrapper.setFullNameFunc(this.Object, (object)value);
            }
        }
        /// <summary>
        /// Resolves the assembly and type again instead of using the static fields, then reads the
        /// static Themes property with a null target. The raw collection is handed to
        /// ReadOnlyCollectionRuntimeWrapper&lt;ThemeRuntimeWrapper&gt;.Wrap.
        /// </summary>
        public static ReadOnlyCollectionRuntimeWrapper<ThemeRuntimeWrapper> Themes {
            get {
                Assembly _asm = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Core.v18.1");
                Type __type = _asm.GetType("DevExpress.Garsator.Core.Theme");
                return RuntimeTypesHelper.UnwrapInvocationException(() => ReadOnlyCollectionRuntimeWrapper<ThemeRuntimeWrapper>.Wrap(RuntimeTypesHelper.GetProperty(__type, "Themes").GetValue(null, null)));
            }
        }
        /// <summary>
        /// Among the methods named RemoveTheme returned by GetMethods, this keeps those whose
        /// parameter type names are exactly the single entry String and invokes the first as a
        /// static method. Enumerable.First throws InvalidOperationException if none matches, for
        /// example when the only overload takes two parameters.
        /// </summary>
        public static void RemoveTheme(string name) {
            Assembly _asm = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Core.v18.1");
            Type __type = _asm.GetType("DevExpress.Garsator.Core.Theme");
            RuntimeTypesHelper.UnwrapInvocationExceptionVoid(() => RuntimeTypesHelper.GetMethods(__type, "RemoveTheme", false).Select(m => new { m, parameters = new[]{"String"}}).Where(a => a.m.GetParameters()
            .Select(x => x.ParameterType.Name).SequenceEqual(a.parameters))
            .Select(a => a.m).First().Invoke(null, new object[] { ((object)name as IWrapper) == null ? name : ((IWrapper)(object)name).Object}));
        }
        /// <summary>
        /// Uses the same overload selection as RemoveTheme, and the result is wrapped. Example: if
        /// the target's FindTheme returns null for "x", this returns null, not a wrapper with a
        /// null Object.
        /// </summary>
        public static ThemeRuntimeWrapper FindTheme(string name) {
            Assembly _asm = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Core.v18.1");
            Type __type = _asm.GetType("DevExpress.Garsator.Core.Theme");
            return RuntimeTypesHelper.UnwrapInvocationException(() => ThemeRuntimeWrapper.Wrap(RuntimeTypesHelper.GetMethods(__type, "FindTheme", false).Select(m => new { m, parameters = new[]{"String"}}).Where(a => a.m.GetParameters()
            .Select(x => x.ParameterType.Name).SequenceEqual(a.parameters))
            .Select(a => a.m).First().Invoke(null, new object[] { ((object)name as IWrapper) == null ? name : ((IWrapper)(object)name).Object})));
        }
        /// <summary>
        /// Selects the overload whose single parameter type is named Theme, matched by simple name
        /// only, and passes theme.Object, so theme must not be null. A wrapper returned by
        /// FindTheme and one built with the public constructor both qualify.
        /// </summary>
        public static void RegisterTheme(ThemeRuntimeWrapper theme) {
            Assembly _asm = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Core.v18.1");
            Type __type = _asm.GetType("DevExpress.Garsator.Core.Theme");
            RuntimeTypesHelper.UnwrapInvocationExceptionVoid(() => RuntimeTypesHelper.GetMethods(__type, "RegisterTheme", false).Select(m => new { m, parameters = new[]{"Theme"}}).Where(a => a.m.GetParameters()
            .Select(x => x.ParameterType.Name).SequenceEqual(a.parameters))
            .Select(a => a.m).First().Invoke(null, new object[] { theme.Object}));
        }
    
        /// <summary>
        /// Gets an encapsulated object.
        /// </summary>
        public object Object { get; protected set; }
        /// <summary>
        /// Adopts an existing Theme object for Wrap, unwrapping wrapper arguments so that Object
        /// holds the target itself.
        /// </summary>
        protected ThemeRuntimeWrapper(object obj, ThemeRuntimeWrapper.Token token) {
            IWrapper wrapper = obj as IWrapper;
            if(wrapper != null)
                obj = wrapper.Object;
            this.Object = obj;
        }

        protected class Token {
        }
        /// <summary>
        /// Matches any class, base class or interface whose simple name is Theme, so a subclass of
        /// the run-time Theme passes through the base-type walk.
        /// </summary>
        public static bool IsCompatible(Type type) {
            foreach (Type interfaceType in type.GetInterfaces()) {
                if (interfaceType.Name == "Theme") return true;
            }
            while (type != null) {
                if (type.Name == "Theme") return true;
                type = type.BaseType;
            }
            return false;
        }
        
        /// <summary>
        /// Used by FindTheme to wrap its result, and null stays null.
        /// </summary>
        public static ThemeRuntimeWrapper Wrap(object obj) {
            if(obj == null)
                return null;
            return new ThemeRuntimeWrapper(obj, null);
        }
        
        /// <summary>
        /// Wrappers compare by the target's Equals, so the same theme reached through FindTheme and
        /// through a separate Wrap call compares equal.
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
        /// If the target's runtime class declares a public static op_Equality, that operator
        /// decides. Otherwise the result comes from null handling plus reference comparison of the
        /// targets.
        /// </summary>
        public static bool operator ==(ThemeRuntimeWrapper left, ThemeRuntimeWrapper right) {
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
        /// The inverse of operator ==, using op_Inequality.
        /// </summary>
        public static bool operator !=(ThemeRuntimeWrapper left, ThemeRuntimeWrapper right) {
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
