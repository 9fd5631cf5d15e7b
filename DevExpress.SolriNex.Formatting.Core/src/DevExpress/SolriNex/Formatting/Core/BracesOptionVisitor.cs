/*
 * Dispatches a BracesOption case to one of seven abstract handlers, each of which gets that case's
 * BracesOptions payload and returns a T. A subclass supplies all seven handlers, and callers then
 * call Visit. Visit tests the option's flags in a fixed order and hands the matching case's Item
 * to its handler.
 */
using System;
using Microsoft.FSharp.Core;
namespace DevExpress.SolriNex.Formatting.Core
{
    [Serializable]
    [AbstractClass]
    public abstract class BracesOptionVisitor<T>
    {
        public abstract T VisitNamespace<T0>(BracesOptions parameter);
        public abstract T VisitType<T0>(BracesOptions parameter);
        public abstract T VisitMethod<T0>(BracesOptions parameter);
        public abstract T VisitProperty<T0>(BracesOptions parameter);
        public abstract T VisitAccessor<T0>(BracesOptions parameter);
        public abstract T VisitAnonymousMethod<T0>(BracesOptions parameter);
        public abstract T VisitStatement<T0>(BracesOptions parameter);
        /// <summary>
        /// Cases are checked in this order: namespace, type, method, property, accessor and
        /// anonymous method. Any option that passes none of these checks is handled as statement
        /// braces.
        /// </summary>
        public T Visit(BracesOption option)
        {
            if (option.IsNamespaceBraces)
            {
                // The flag check just above is what this cast relies on. Item holds the case's
                // BracesOptions.
                BracesOption.NamespaceBraces a = option as BracesOption.NamespaceBraces;
                return VisitNamespace<object>(a.Item);
            }
            if (option.IsTypeBraces)
            {
                BracesOption.TypeBraces a = option as BracesOption.TypeBraces;
                return VisitType<object>(a.Item);
            }
            if (option.IsMethodBraces)
            {
                BracesOption.MethodBraces a = option as BracesOption.MethodBraces;
                return VisitMethod<object>(a.Item);
            }
            if (option.IsPropertyBraces)
            {
                BracesOption.PropertyBraces a = option as BracesOption.PropertyBraces;
                return VisitProperty<object>(a.Item);
            }
            if (option.IsAccessorBraces)
            {
                BracesOption.AccessorBraces a = option as BracesOption.AccessorBraces;
                return VisitAccessor<object>(a.Item);
            }
            if (option.IsAnonymousMethodBraces)
            {
                BracesOption.AnonymousMethodBraces a = option as BracesOption.AnonymousMethodBraces;
                return VisitAnonymousMethod<object>(a.Item);
            }
            else
            {
                // No flag is tested here, so this branch relies on every remaining option being a
                // StatementBraces.
                BracesOption.StatementBraces a = option as BracesOption.StatementBraces;
                return VisitStatement<object>(a.Item);

            }
        }
    }
}
