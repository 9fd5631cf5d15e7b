/*
 * Defines an abstract visitor over the SpacesOption union, so callers can compute a value of type
 * T from any spacing option without matching on its cases themselves. A subclass supplies one
 * handler per case, twenty in all. Visit reads the option's Tag, casts the option to the matching
 * case class, takes its item payload and hands that to the handler, returning the handler's result
 * unchanged. The visitor holds no state of its own, so one instance can be reused across any
 * number of options; any state lives in subclasses.
 */
using System;
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core
{
    /// <summary>
    /// Carries F# core attributes marking it as an abstract object type; T is the result type
    /// shared by every handler and by Visit.
    /// </summary>
    [Serializable]
    [AbstractClass]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public abstract class SpacesOptionVisitor<T>
    {
        /// <summary>
        /// Each handler receives the payload already unwrapped from its union case, so an
        /// implementation deals only with the specific option record. Visit always calls these with
        /// T0 set to the visitor's own T; T0 appears in neither the parameter nor the return type.
        /// </summary>
        public abstract T VisitBinaryExpressionSpaces<T0>(BinaryExpressionSpacesOption p0);

        public abstract T VisitRelationalExpressionSpaces<T0>(RelationalExpressionSpacesOption p0);

        public abstract T VisitBitwiseExpressionSpaces<T0>(BitwiseExpressionSpacesOption p0);

        public abstract T VisitAssignmentExpressionSpaces<T0>(AssignmentExpressionSpacesOption p0);

        public abstract T VisitLogicalExpressionSpaces<T0>(LogicalExpressionSpacesOption p0);

        public abstract T VisitArgumentListSpaces<T0>(ArgumentListSpacesOption p0);

        public abstract T VisitParameterListSpaces<T0>(ParameterListSpacesOption p0);

        public abstract T VisitInitializerSpaces<T0>(InitializerSpacesOption p0);

        public abstract T VisitLambdaExpressionSpaces<T0>(LambdaExpressionSpacesOption p0);

        public abstract T VisitArrowExpressionSpaces<T0>(ArrowExpressionSpacesOption p0);

        public abstract T VisitStatementSpaces<T0>(StatementSpacesOption p0);

        public abstract T VisitUnaryExpressionSpaces<T0>(UnaryExpressionSpacesOption p0);

        public abstract T VisitExpressionSpaces<T0>(ExpressionSpacesOption p0);

        public abstract T VisitTernaryExpression<T0>(TernaryExpressionSpacesOption p0);

        public abstract T VisitTypeParameterListSpaces<T0>(TypeParameterListSpacesOption p0);

        public abstract T VisitTypeArgumentListSpaces<T0>(TypeArgumentListSpacesOption p0);

        public abstract T VisitAttributeListSpaces<T0>(AttributeListSpacesOption p0);

        public abstract T VisitCoalesceExpressionSpaces<T0>(CoalesceExpressionSpacesOption p0);

        public abstract T VisitBaseListSpaces<T0>(BaseListSpacesOption p0);

        /// <summary>
        /// Handler for the last case; Visit routes every Tag not matched by cases 0 through 18
        /// here.
        /// </summary>
        public abstract T VisitCtorInitSpaces<T0>(CtorInitSpacesOption p0);

        /// <summary>
        /// Dispatches one option to exactly one handler and returns that handler's result. The
        /// option must be non-null, since its Tag is read before anything else. For example, an
        /// option whose Tag is 13 is cast to SpacesOption.TernaryExpressionSpaces, and its item
        /// goes to VisitTernaryExpression.
        /// </summary>
        public T Visit(SpacesOption option)
        {
            // Each numbered case pairs one Tag value with one case class. If the union's tag
            // numbering changes, these pairs must change with it, because a mismatched pair makes
            // the cast throw InvalidCastException at run time.
            switch (option.Tag)
            {
            case 0:
                {
                    // The cast exposes the case class's item field. The same cast-then-extract
                    // step repeats in every branch below, each time with a different case class
                    // and handler.
                    BinaryExpressionSpacesOption item = ((SpacesOption.BinaryExpressionSpaces)option).item;
                    return this.VisitBinaryExpressionSpaces<T>(item);
                }

            case 1:
                {
                    RelationalExpressionSpacesOption item2 = ((SpacesOption.RelationalExpressionSpaces)option).item;
                    return this.VisitRelationalExpressionSpaces<T>(item2);
                }

            case 2:
                {
                    BitwiseExpressionSpacesOption item3 = ((SpacesOption.BitwiseExpressionSpaces)option).item;
                    return this.VisitBitwiseExpressionSpaces<T>(item3);
                }

            case 3:
                {
                    AssignmentExpressionSpacesOption item4 = ((SpacesOption.AssignmentExpressionSpaces)option).item;
                    return this.VisitAssignmentExpressionSpaces<T>(item4);
                }

            case 4:
                {
                    LogicalExpressionSpacesOption item5 = ((SpacesOption.LogicalExpressionSpaces)option).item;
                    return this.VisitLogicalExpressionSpaces<T>(item5);
                }

            case 5:
                {
                    ArgumentListSpacesOption item6 = ((SpacesOption.ArgumentListSpaces)option).item;
                    return this.VisitArgumentListSpaces<T>(item6);
                }

            case 6:
                {
                    ParameterListSpacesOption item7 = ((SpacesOption.ParameterListSpaces)option).item;
                    return this.VisitParameterListSpaces<T>(item7);
                }

            case 7:
                {
                    InitializerSpacesOption item8 = ((SpacesOption.InitializerSpaces)option).item;
                    return this.VisitInitializerSpaces<T>(item8);
                }

            case 8:
                {
                    LambdaExpressionSpacesOption item9 = ((SpacesOption.LambdaExpressionSpaces)option).item;
                    return this.VisitLambdaExpressionSpaces<T>(item9);
                }

            case 9:
                {
                    ArrowExpressionSpacesOption item10 = ((SpacesOption.ArrowExpressionSpaces)option).item;
                    return this.VisitArrowExpressionSpaces<T>(item10);
                }

            case 10:
                {
                    StatementSpacesOption item11 = ((SpacesOption.StatementSpaces)option).item;
                    return this.VisitStatementSpaces<T>(item11);
                }

            case 11:
                {
                    UnaryExpressionSpacesOption item12 = ((SpacesOption.UnaryExpressionSpaces)option).item;
                    return this.VisitUnaryExpressionSpaces<T>(item12);
                }

            case 12:
                {
                    ExpressionSpacesOption item13 = ((SpacesOption.ExpressionSpaces)option).item;
                    return this.VisitExpressionSpaces<T>(item13);
                }

            case 13:
                {
                    TernaryExpressionSpacesOption item14 = ((SpacesOption.TernaryExpressionSpaces)option).item;
                    return this.VisitTernaryExpression<T>(item14);
                }

            case 14:
                {
                    TypeParameterListSpacesOption item15 = ((SpacesOption.TypeParameterListSpaces)option).item;
                    return this.VisitTypeParameterListSpaces<T>(item15);
                }

            case 15:
                {
                    TypeArgumentListSpacesOption item16 = ((SpacesOption.TypeArgumentListSpaces)option).item;
                    return this.VisitTypeArgumentListSpaces<T>(item16);
                }

            case 16:
                {
                    AttributeListSpacesOption item17 = ((SpacesOption.AttributeListSpaces)option).item;
                    return this.VisitAttributeListSpaces<T>(item17);
                }

            case 17:
                {
                    CoalesceExpressionSpacesOption item18 = ((SpacesOption.CoalesceExpressionSpaces)option).item;
                    return this.VisitCoalesceExpressionSpaces<T>(item18);
                }

            case 18:
                {
                    BaseListSpacesOption item19 = ((SpacesOption.BaseListSpaces)option).item;
                    return this.VisitBaseListSpaces<T>(item19);
                }

            // There is no explicit case 19. This branch covers it, along with any other unmatched
            // Tag, by treating the option as CtorInitSpaces; an option of any other case class
            // arriving here would fail the cast.
            default:
                {
                    CtorInitSpacesOption item20 = ((SpacesOption.CtorInitSpaces)option).item;
                    return this.VisitCtorInitSpaces<T>(item20);
                }
            }
        }
    }
}
