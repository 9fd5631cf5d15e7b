/*
 * Dispatches a wrapping option, modelled as an F# discriminated union, to one strongly typed
 * handler per union case and returns whatever that handler computes. A subclass overrides every
 * abstract Visit method and then calls Visit with an option. Visit reads the union's Tag, casts
 * the option to the nested case class for that tag, and passes the case's item payload to the
 * matching handler. No state is kept between calls, so one visitor instance can handle any number
 * of options.
 */
namespace DevExpress.SolriNex.Formatting.Core
{
    using System;
    using Microsoft.FSharp.Core;

    /// <summary>
    /// SerializableAttribute is not inherited, so each concrete subclass that must be serialized
    /// needs the attribute too.
    /// </summary>
    [Serializable]
    public abstract class WrappingOptionVisitor<T>
    {
        /// <summary>
        /// Each handler receives only the case payload, not the union value. The type parameter T0
        /// appears nowhere in the signatures, and Visit always supplies object for it, so overrides
        /// cannot depend on it.
        /// </summary>
        public abstract T VisitAssignmentExpression<T0>(AssignmentExpressionOptions p0);
        /// <summary>
        /// Array, collection and object initializers all carry InitializerExpressionOptions, so the
        /// handler that gets called is the only thing that tells them apart; a shared helper for
        /// the three must be told the kind separately.
        /// </summary>
        public abstract T VisitArrayInitializer<T0>(InitializerExpressionOptions p0);
        public abstract T VisitArrowExpression<T0>(ArrowExpressionOptions p0);
        public abstract T VisitBaseList<T0>(BaseListWrappingOptions p0);
        public abstract T VisitBinaryExpression<T0>(BinaryExpressionOptions p0);
        public abstract T VisitBitwiseExpression<T0>(BitwiseExpressionOptions p0);
        public abstract T VisitChainedMethodCalls<T0>(ChainedMethodCallsOptions p0);
        public abstract T VisitCoalesceExpression<T0>(CoalesceExpressionOptions p0);
        public abstract T VisitCollectionInitializer<T0>(InitializerExpressionOptions p0);
        public abstract T VisitCtorInit<T0>(CtorInitWrappingOptions p0);
        public abstract T VisitDeclarationParameterList<T0>(DeclarationParameterListOptions p0);
        public abstract T VisitInvocationArgumentList<T0>(InvocationArgumentListOptions p0);
        public abstract T VisitLambdaExpression<T0>(LambdaExpressionOptions p0);
        public abstract T VisitLogicalExpression<T0>(LogicalExpressionOptions p0);
        public abstract T VisitObjectInitializer<T0>(InitializerExpressionOptions p0);
        public abstract T VisitQueryExpression<T0>(QueryExpressionOptions p0);
        public abstract T VisitRelationalExpression<T0>(RelationalExpressionOptions p0);
        public abstract T VisitTernaryExpression<T0>(TernaryExpressionOptions p0);
        public abstract T VisitTypeParameterList<T0>(TypeParameterOptions p0);

        /// <summary>
        /// The result type T comes from the subclass. For example, a visitor built on string
        /// returns the text from whichever handler the tag selects. A null option throws
        /// NullReferenceException when Tag is read, before any handler runs.
        /// </summary>
        public T Visit(WrappingOption option)
        {
            // Switching on the integer Tag selects the case with a single jump and no chain of
            // type tests. Each cast below is correct only because the case class always matches
            // its tag.
            switch(option.Tag)
            {
                case WrappingOption.Tags.QueryExpression:
                {
                    // item is the payload of the union case. Reading it after the cast avoids a
                    // second type test in the handler.
                    var casted = (WrappingOption.QueryExpression) option;
                    return this.VisitQueryExpression<object>(casted.item);
                }

                case WrappingOption.Tags.BinaryExpression:
                {
                    var casted = (WrappingOption.BinaryExpression) option;
                    return this.VisitBinaryExpression<object>(casted.item);
                }

                case WrappingOption.Tags.RelationalExpression:
                {
                    var casted = (WrappingOption.RelationalExpression) option;
                    return this.VisitRelationalExpression<object>(casted.item);
                }

                case WrappingOption.Tags.BitwiseExpression:
                {
                    var casted = (WrappingOption.BitwiseExpression) option;
                    return this.VisitBitwiseExpression<object>(casted.item);
                }

                case WrappingOption.Tags.AssignmentExpression:
                {
                    var casted = (WrappingOption.AssignmentExpression) option;
                    return this.VisitAssignmentExpression<object>(casted.item);
                }

                case WrappingOption.Tags.LogicalExpression:
                {
                    var casted = (WrappingOption.LogicalExpression) option;
                    return this.VisitLogicalExpression<object>(casted.item);
                }

                case WrappingOption.Tags.DeclarationParameterList:
                {
                    var casted = (WrappingOption.DeclarationParameterList) option;
                    return this.VisitDeclarationParameterList<object>(casted.item);
                }

                case WrappingOption.Tags.InvocationArgumentList:
                {
                    var casted = (WrappingOption.InvocationArgumentList) option;
                    return this.VisitInvocationArgumentList<object>(casted.item);
                }

                case WrappingOption.Tags.ArrayInitializer:
                {
                    var casted = (WrappingOption.ArrayInitializer) option;
                    return this.VisitArrayInitializer<object>(casted.item);
                }

                case WrappingOption.Tags.CollectionInitializer:
                {
                    var casted = (WrappingOption.CollectionInitializer) option;
                    return this.VisitCollectionInitializer<object>(casted.item);
                }

                case WrappingOption.Tags.ObjectInitializer:
                {
                    var casted = (WrappingOption.ObjectInitializer) option;
                    return this.VisitObjectInitializer<object>(casted.item);
                }

                case WrappingOption.Tags.ChainedMethodCalls:
                {
                    var casted = (WrappingOption.ChainedMethodCalls) option;
                    return this.VisitChainedMethodCalls<object>(casted.item);
                }

                case WrappingOption.Tags.LambdaExpression:
                {
                    var casted = (WrappingOption.LambdaExpression) option;
                    return this.VisitLambdaExpression<object>(casted.item);
                }

                case WrappingOption.Tags.ArrowExpression:
                {
                    var casted = (WrappingOption.ArrowExpression) option;
                    return this.VisitArrowExpression<object>(casted.item);
                }

                case WrappingOption.Tags.TypeParameterList:
                {
                    var casted = (WrappingOption.TypeParameterList) option;
                    return this.VisitTypeParameterList<object>(casted.item);
                }

                case WrappingOption.Tags.CoalesceExpression:
                {
                    var casted = (WrappingOption.CoalesceExpression) option;
                    return this.VisitCoalesceExpression<object>(casted.item);
                }

                case WrappingOption.Tags.BaseListWrapping:
                {
                    var casted = (WrappingOption.BaseListWrapping) option;
                    return this.VisitBaseList<object>(casted.item);
                }

                case WrappingOption.Tags.CtorInitWrapping:
                {
                    var casted = (WrappingOption.CtorInitWrapping) option;
                    return this.VisitCtorInit<object>(casted.item);
                }

                // Every tag not listed above lands here and is cast as the ternary case. A new
                // case added to the union needs its own branch above; otherwise this cast fails at
                // run time with InvalidCastException instead of reaching a handler.
                default:
                {
                    var casted = (WrappingOption.TernaryExpression) option;
                    // The ternary handler is reached only through this default branch. Keeping it
                    // last means no earlier branch can catch a ternary option first.
                    return this.VisitTernaryExpression<object>(casted.item);
                }
            }
        }
    }
}
