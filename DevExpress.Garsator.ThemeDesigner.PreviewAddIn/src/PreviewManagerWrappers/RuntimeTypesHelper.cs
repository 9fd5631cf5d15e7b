using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers {
    /// <summary>
    /// The reflection the runtime wrappers are built on: assemblies are loaded by name through
    /// LoadAssemblyFunc (the add-in sets it to redirect the names to the host's version and folder),
    /// and properties are read and written through compiled accessors.
    /// </summary>
    internal static class RuntimeTypesHelper {
        public static Func<string, Assembly> LoadAssemblyFunc { get; set; }

        public static Assembly LoadAssembly(string name) {
            return LoadAssemblyFunc != null ? LoadAssemblyFunc(name) : Assembly.Load(name);
        }

        /// <summary>
        /// A wrapper type stands for the runtime type it wraps (its __type); any other type is
        /// itself.
        /// </summary>
        public static Type UnpackWrappedType(Type type) {
            if(!typeof(IWrapper).IsAssignableFrom(type))
                return type;
            // The wrapper's static constructor resolves the type; a derived wrapper sets the field
            // of its base.
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            var field = type.GetField("__type", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            return (Type)field.GetValue(null);
        }

        /// <summary>
        /// Looks on the type itself, then on the interfaces it derives from, since an interface
        /// does not list the properties of its base interfaces.
        /// </summary>
        public static PropertyInfo GetProperty(Type type, string name) {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
            foreach(var candidate in new[] { type }.Concat(type.GetInterfaces())) {
                var property = candidate.GetProperties(flags).FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0);
                if(property != null)
                    return property;
            }
            throw new MissingMemberException(type.FullName, name);
        }

        public static Func<object, object> MakeGetter(Type type, PropertyInfo property) {
            var getter = property.GetGetMethod(true);
            if(getter == null)
                return target => { throw new InvalidOperationException(type.FullName + "." + property.Name + " has no getter."); };
            var targetParameter = Expression.Parameter(typeof(object), "target");
            var body = Expression.Convert(Expression.Call(Instance(getter, targetParameter), getter), typeof(object));
            return Expression.Lambda<Func<object, object>>(body, targetParameter).Compile();
        }

        public static Action<object, object> MakeSetter(Type type, PropertyInfo property) {
            var setter = property.GetSetMethod(true);
            if(setter == null)
                return (target, value) => { throw new InvalidOperationException(type.FullName + "." + property.Name + " has no setter."); };
            var targetParameter = Expression.Parameter(typeof(object), "target");
            var valueParameter = Expression.Parameter(typeof(object), "value");
            var body = Expression.Call(Instance(setter, targetParameter), setter, Expression.Convert(valueParameter, property.PropertyType));
            return Expression.Lambda<Action<object, object>>(body, targetParameter, valueParameter).Compile();
        }

        static Expression Instance(MethodInfo accessor, ParameterExpression target) {
            return accessor.IsStatic ? null : Expression.Convert(target, accessor.DeclaringType);
        }

        /// <summary>
        /// The overloads of a method by name; instance selects instance methods over static ones.
        /// </summary>
        public static IEnumerable<MethodInfo> GetMethods(Type type, string name, bool instance) {
            var flags = BindingFlags.Public | BindingFlags.NonPublic | (instance ? BindingFlags.Instance : BindingFlags.Static | BindingFlags.FlattenHierarchy);
            return type.GetMethods(flags).Where(m => m.Name == name);
        }

        /// <summary>
        /// A call made through reflection throws TargetInvocationException; its inner exception is
        /// rethrown instead, with its own stack trace.
        /// </summary>
        public static T UnwrapInvocationException<T>(Func<T> func) {
            try {
                return func();
            } catch(TargetInvocationException e) when(e.InnerException != null) {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public static void UnwrapInvocationExceptionVoid(Action action) {
            UnwrapInvocationException<object>(() => {
                action();
                return null;
            });
        }
    }
}
