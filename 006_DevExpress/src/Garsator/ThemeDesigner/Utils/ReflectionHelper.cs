using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace DevExpress.Garsator.ThemeDesigner.Utils {
    public static class ReflectionHelper {
        /// <summary>
        /// Builds a delegate of type TDelegate that calls the method methodName of type (on
        /// instance, or static when instance is null). parameterTypes picks an overload; null takes
        /// the first one with as many parameters as the delegate. typeArguments closes a generic
        /// method. convertTypes converts the arguments and the result to the delegate's types,
        /// e.g. boxes an enum result for a delegate that returns object.
        /// </summary>
        public static TDelegate CreateInstanceMethodHandler<TDelegate>(object instance, string methodName, BindingFlags bindingFlags, Type type, Type[] parameterTypes, Type[] typeArguments, bool convertTypes) where TDelegate : Delegate {
            type = type ?? instance.GetType();
            MethodInfo invoke = typeof(TDelegate).GetMethod("Invoke");
            ParameterExpression[] parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            MethodInfo method = type.GetMethods(bindingFlags).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == parameters.Length
                && (parameterTypes == null || m.GetParameters().Select(p => p.ParameterType).SequenceEqual(parameterTypes)));
            if(method == null)
                throw new MissingMethodException(type.FullName, methodName);
            if(typeArguments != null)
                method = method.MakeGenericMethod(typeArguments);
            Expression[] arguments = method.GetParameters().Select((p, i) => convertTypes ? Expression.Convert(parameters[i], p.ParameterType) : (Expression)parameters[i]).ToArray();
            Expression target = method.IsStatic ? null : Expression.Convert(Expression.Constant(instance), type);
            Expression call = Expression.Call(target, method, arguments);
            if(convertTypes && invoke.ReturnType != typeof(void) && invoke.ReturnType != method.ReturnType)
                call = Expression.Convert(call, invoke.ReturnType);
            return Expression.Lambda<TDelegate>(call, parameters).Compile();
        }
    }
}
