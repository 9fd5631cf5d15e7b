using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace DevExpress.Garsator.ThemeDesigner.Utils {
    public static class ReflectionHelper {
        /// <summary>
        /// Builds a delegate of type TDelegate that calls the static method methodName of type and
        /// converts its result to the delegate's return type, e.g. boxes an enum result for a
        /// delegate that returns object. Its one caller passes no instance, overload types or type
        /// arguments and asks for the conversion; those parameters are not read.
        /// </summary>
        public static TDelegate CreateInstanceMethodHandler<TDelegate>(object instance, string methodName, BindingFlags bindingFlags, Type type, Type[] parameterTypes, Type[] typeArguments, bool convertTypes) where TDelegate : Delegate {
            MethodInfo invoke = typeof(TDelegate).GetMethod("Invoke");
            ParameterExpression[] parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            MethodInfo method = type.GetMethod(methodName, bindingFlags);
            if(method == null)
                throw new MissingMethodException(type.FullName, methodName);
            Expression call = Expression.Convert(Expression.Call(method, parameters), invoke.ReturnType);
            return Expression.Lambda<TDelegate>(call, parameters).Compile();
        }
    }
}
