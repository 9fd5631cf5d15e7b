/*
 * Presents a ReadOnlyCollection<> from the preview's loaded assemblies as a typed sequence. Wrap
 * keeps the foreign collection, never a wrapper of it, and enumeration either casts each item or
 * wraps it. Equality and hashing go by the wrapped object, so two wrappers around one collection
 * compare equal. The static constructor resolves the closed foreign collection type once for each
 * T.
 */
namespace DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers {
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    /// <summary>
    /// Wraps a foreign ReadOnlyCollection&lt;&gt; as ListRuntimeWrapper&lt;T&gt; wraps a List&lt;&gt;:
    /// it enumerates as T, wrapping each element as it is read when T is a wrapper type.
    /// </summary>
    internal class ReadOnlyCollectionRuntimeWrapper<T> : IWrapper, IEnumerable<T> {
        /// <summary>
        /// Set by the static constructor to ReadOnlyCollection`1 closed over the foreign type that
        /// T stands for.
        /// </summary>
        protected static Type __type;

        public object Object { get; protected set; }

        /// <summary>
        /// Passing an existing wrapper stores its underlying object, so wrappers never nest.
        /// </summary>
        protected ReadOnlyCollectionRuntimeWrapper(object obj, Token token) {
            var wrapper = obj as IWrapper;
            if (wrapper != null) obj = wrapper.Object;
            Object = obj;
        }

        /// <summary>
        /// Matches by name only, so a ReadOnlyCollection of any element type passes, whether found
        /// among the interfaces or along the base type chain.
        /// </summary>
        public static bool IsCompatible(Type type) {
            foreach (var i in type.GetInterfaces())
                if (i.Name == "ReadOnlyCollection`1")
                    return true;
            while (type != null) {
                if (type.Name == "ReadOnlyCollection`1")
                    return true;
                type = type.BaseType;
            }
            return false;
        }

        public static ReadOnlyCollectionRuntimeWrapper<T> Wrap(object obj) {
            // A null collection gives a null wrapper, not a wrapper around null.
            if (obj == null) return null;
            return new ReadOnlyCollectionRuntimeWrapper<T>(obj, null);
        }

        /// <summary>
        /// Unwrapping obj first lets a wrapper equal either another wrapper of the same collection
        /// or the raw collection itself.
        /// </summary>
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

        public static bool operator ==(ReadOnlyCollectionRuntimeWrapper<T> left, ReadOnlyCollectionRuntimeWrapper<T> right) {
            // A public static op_Equality on the foreign type is preferred; with none, or with a
            // null left side, nulls are checked and then the wrapped objects are compared by
            // reference.
            var method = (object)left == null ? null : left.Object.GetType().GetMethod("op_Equality", BindingFlags.Static | BindingFlags.Public);
            if (method == null) {
                if ((object)left == null) return (object)right == null;
                if ((object)right == null) return (object)left == null;
                return left.Object == right.Object;
            }
            return (bool)method.Invoke(null, new object[] {(object)left == null ? null : left.Object, (object)right == null ? null : right.Object});
        }

        public static bool operator !=(ReadOnlyCollectionRuntimeWrapper<T> left, ReadOnlyCollectionRuntimeWrapper<T> right) {
            var method = (object)left == null ? null : left.Object.GetType().GetMethod("op_Inequality", BindingFlags.Static | BindingFlags.Public);
            if (method == null) {
                if ((object)left == null) return (object)right != null;
                if ((object)right == null) return (object)left != null;
                return left.Object != right.Object;
            }
            return (bool)method.Invoke(null, new object[] {(object)left == null ? null : left.Object, (object)right == null ? null : right.Object});
        }

        /// <summary>
        /// UnpackWrappedType turns a wrapper T into the foreign type it wraps, so the closed type
        /// matches what the foreign collection holds.
        /// </summary>
        static ReadOnlyCollectionRuntimeWrapper() {
            var assembly = RuntimeTypesHelper.LoadAssembly("mscorlib");
            __type = assembly.GetType("System.Collections.ObjectModel.ReadOnlyCollection`1");
            __type = __type.MakeGenericType(new Type[] { RuntimeTypesHelper.UnpackWrappedType(typeof(T)) });
        }

        /// <summary>
        /// Enumerates the live foreign collection; a new wrapper is made for each element read.
        /// </summary>
        public IEnumerator<T> GetEnumerator() {
            // Whether T implements IWrapper is tested by the interface's name; otherwise each item
            // is cast to T directly.
            foreach (var item in (System.Collections.IEnumerable)Object)
                yield return typeof(T).GetInterface("IWrapper") != null ? (T)Wrapper.Wrap(typeof(T), item) : (T)item;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return this.GetEnumerator();
        }

        /// <summary>
        /// The constructor's token parameter is of this type; Wrap passes null for it.
        /// </summary>
        protected class Token {}
    }
}
