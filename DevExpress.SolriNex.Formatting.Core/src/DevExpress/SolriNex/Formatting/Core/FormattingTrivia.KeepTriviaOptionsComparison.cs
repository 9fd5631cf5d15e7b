/*
 * Supplies the ordering, equality, hashing and printing of KeepTriviaOptions, plus small F#-style
 * function objects that read settings and walk Roslyn syntax trees while trivia is being
 * formatted. Each comparison and equality method first checks KeepExistLineBreaks2 itself and
 * passes any tie to a FormattingTrivia helper (CompareOptions, CompareOptionsWithComparer,
 * OptionsEquals, OptionsEqualWithComparer, GetOptionsHash). The selectors read one limit or flag
 * from KeepBlankLinesOptions. The tree walkers find the nearest expression or statement ancestor,
 * the first token of a top expression, the token after a declaration's attributes, whether a node
 * is block-level, and the outermost if of an else-if chain.
 */
namespace DevExpress.SolriNex.Formatting.Core
{
    using DevExpress.SolriNex.Formatting.Core;
    using Microsoft.CodeAnalysis;
    using Microsoft.CodeAnalysis.CSharp.Syntax;
    using Microsoft.FSharp.Core;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    public static partial class FormattingTrivia
    {
        public sealed partial class KeepTriviaOptions : IEquatable<FormattingTrivia.KeepTriviaOptions>, IStructuralEquatable, IComparable<FormattingTrivia.KeepTriviaOptions>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Stores all nine values as given, with no checks. The FSharpOption parameters may be
            /// null, which is how F# represents None, so an unset limit or flag reaches the object
            /// as null rather than as a default number.
            /// </summary>
            public KeepTriviaOptions(bool keepExistLineBreaks, bool keepExistSpaces, FSharpOption<int> keepMaxLinesDeclarations, FSharpOption<int> keepMaxLinesCode, FSharpOption<bool> removeBeforeAfterBraceInDeclarations, FSharpOption<bool> removeBeforeAfterBraceInCode, bool isInBeforeAfterBrace, SyntaxUtils.BracesContext bracesContext, bool isInCodeContext)
            {
                this.KeepExistLineBreaks2 = keepExistLineBreaks;
                this.KeepExistSpaces2 = keepExistSpaces;
                this.KeepMaxLinesDeclarations2 = keepMaxLinesDeclarations;
                this.KeepMaxLinesCode2 = keepMaxLinesCode;
                this.RemoveBeforeAfterBraceInDeclarations2 = removeBeforeAfterBraceInDeclarations;
                this.RemoveBeforeAfterBraceInCode2 = removeBeforeAfterBraceInCode;
                this.IsInBeforeAfterBrace2 = isInBeforeAfterBrace;
                this.BracesContextInfo = bracesContext;
                this.IsInCodeContext2 = isInCodeContext;
            }

            public override string ToString()
            {
                // Builds an F# printf function from the "%+A" structured format and applies it to
                // this instance, so the text lists the record's values in F# layout rather than
                // the type name.
                FSharpFunc<KeepTriviaOptions, string> msg =
                    ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<KeepTriviaOptions, string>>(
                        new PrintfFormat<FSharpFunc<KeepTriviaOptions, string>, Unit, string, string, KeepTriviaOptions>("%+A"));
                return msg.Invoke(this);
            }

            /// <summary>
            /// Orders on KeepExistLineBreaks2 first, with false before true. For example,
            /// this=false and obj=true gives -1, and the reverse gives 1. Only a tie falls through
            /// to CompareOptions for the remaining fields.
            /// </summary>
            public int CompareTo(KeepTriviaOptions obj)
            {
                int num;
                if (this == null)
                {
                    // A null left side equals a null right side and sorts before any instance.
                    return (obj == null) ? 0 : -1;
                }
                if (obj == null)
                {
                    // Any instance sorts after null.
                    return 1;
                }
                bool keepExistLineBreaks = this.KeepExistLineBreaks2;
                bool flag2 = obj.KeepExistLineBreaks2;
                if (!keepExistLineBreaks && flag2)
                {
                    num = -1;
                }
                else if (keepExistLineBreaks && !flag2)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                // Any non-zero result is final, so later fields are never compared when the
                // line-break flags differ.
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                return FormattingTrivia.CompareOptions(this, obj, null);
            }

            public int CompareTo(object obj)
            {
                // The cast throws InvalidCastException when obj is not a KeepTriviaOptions. A null
                // obj passes the cast and yields 1 from the typed overload.
                return this.CompareTo((KeepTriviaOptions) obj);
            }

            /// <summary>
            /// Same ordering as the typed CompareTo, but the tie-break passes the caller's comparer
            /// on, so nested values are compared with comp. Note that the comparer comes first in
            /// the argument order for CompareOptionsWithComparer.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                int num;
                // Unlike the typed overload, the cast happens here, so a wrong type throws before
                // any null check runs.
                KeepTriviaOptions right = (KeepTriviaOptions) obj;
                if (this == null)
                {
                    return (right == null) ? 0 : -1;
                }
                if (right == null)
                {
                    return 1;
                }
                bool keepExistLineBreaks = this.KeepExistLineBreaks2;
                bool flag2 = right.KeepExistLineBreaks2;
                if (!keepExistLineBreaks && flag2)
                {
                    num = -1;
                }
                else if (keepExistLineBreaks && !flag2)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                return FormattingTrivia.CompareOptionsWithComparer(comp, this, right, null);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // A null receiver hashes to 0. Otherwise all hashing goes through GetOptionsHash
                // with the given comparer.
                return ((this != null) ? FormattingTrivia.GetOptionsHash(comp, this, null) : 0);
            }

            public sealed override int GetHashCode()
            {
                // Uses F#'s generic equality comparer so that the default hash matches the
                // structural equality used by Equals.
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                KeepTriviaOptions options;
                if (this == null)
                {
                    return obj == null;
                }
                // Returns false when obj is not a KeepTriviaOptions or when the line-break flags
                // differ. The comparer-based field check runs only after both of these pass.
                return ((((options = obj as KeepTriviaOptions) != null) && (this.KeepExistLineBreaks2 == options.KeepExistLineBreaks2)) && FormattingTrivia.OptionsEqualWithComparer(this, options, comp, null));
            }

            public sealed override bool Equals(object obj)
            {
                KeepTriviaOptions options;
                // Null or any other type gives false. Otherwise the typed Equals does the
                // structural check.
                return (((options = obj as KeepTriviaOptions) != null) && this.Equals(options));
            }

            public bool Equals(KeepTriviaOptions obj)
            {
                // Delegates field-by-field equality to OptionsEquals. Only a null receiver is
                // decided here.
                return ((this != null) ? FormattingTrivia.OptionsEquals(this, obj, null) : (obj == null));
            }
        }

        /// <summary>
        /// Selects the KeepBlankLines case of a BlankLinesOption and returns its
        /// KeepBlankLinesOptions payload. Every other case yields null, which F# reads as None, so
        /// the function fits option-picking searches.
        /// </summary>
        [Serializable]
        internal sealed class FindBlankLinesOption : FSharpFunc<BlankLinesOptionWithInfo, FSharpOption<KeepBlankLinesOptions>>
        {
            [DebuggerNonUserCode]
            internal FindBlankLinesOption()
            {
            }

            public override FSharpOption<KeepBlankLinesOptions> Invoke(BlankLinesOptionWithInfo opt)
            {
                BlankLinesOption option = opt.option;
                // The check is on the union tag, so the cast on the next line cannot fail.
                if (option.Tag == BlankLinesOption.Tags.KeepBlankLines)
                {
                    return FSharpOption<KeepBlankLinesOptions>.Some(((BlankLinesOption.KeepBlankLines) option).item);
                }
                return null;
            }
        }

        /// <summary>
        /// Reads the blank-line limit for declarations out of a KeepBlankLinesOptions.
        /// </summary>
        [Serializable]
        internal sealed class DeclarationMaxLinesSelector : FSharpFunc<KeepBlankLinesOptions, int>
        {
            [DebuggerNonUserCode]
            internal DeclarationMaxLinesSelector()
            {
            }

            public override int Invoke(KeepBlankLinesOptions opt)
            {
                return opt.DeclarationLineLimit;
            }
        }

        /// <summary>
        /// Reads the blank-line limit for code out of a KeepBlankLinesOptions.
        /// </summary>
        [Serializable]
        internal sealed class CodeMaxLinesSelector : FSharpFunc<KeepBlankLinesOptions, int>
        {
            [DebuggerNonUserCode]
            internal CodeMaxLinesSelector()
            {
            }

            public override int Invoke(KeepBlankLinesOptions opt)
            {
                return opt.CodeLineLimit;
            }
        }

        /// <summary>
        /// Reads whether brace-adjacent blank lines are trimmed in code.
        /// </summary>
        [Serializable]
        internal sealed class CodeFlagSelector : FSharpFunc<KeepBlankLinesOptions, bool>
        {
            [DebuggerNonUserCode]
            internal CodeFlagSelector()
            {
            }

            public override bool Invoke(KeepBlankLinesOptions opt)
            {
                return opt.TrimBraceInCode;
            }
        }

        /// <summary>
        /// Reads whether brace-adjacent blank lines are trimmed in declarations.
        /// </summary>
        [Serializable]
        internal sealed class DeclarationFlagSelector : FSharpFunc<KeepBlankLinesOptions, bool>
        {
            [DebuggerNonUserCode]
            internal DeclarationFlagSelector()
            {
            }

            public override bool Invoke(KeepBlankLinesOptions opt)
            {
                return opt.TrimBraceInDeclarations;
            }
        }

        /// <summary>
        /// Matches any node whose runtime type is ExpressionSyntax or derives from it.
        /// </summary>
        [Serializable]
        internal sealed class IsExpressionNodePredicate
        {
            public IsExpressionNodePredicate()
            {
            }

            internal bool Invoke(SyntaxNode n)
            {
                return (n is ExpressionSyntax);
            }
        }

        [Serializable]
        internal sealed class FindExpressionAncestor : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>>
        {
            [DebuggerNonUserCode]
            internal FindExpressionAncestor()
            {
            }

            public override FSharpOption<SyntaxNode> Invoke(SyntaxNode _arg1)
            {
                // Starts at the node itself, and because the argument is true it climbs out of
                // structured trivia. The result is always Some. When no expression is found, it
                // wraps the null from FirstOrDefault, so None never comes from here.
                return FSharpOption<SyntaxNode>.Some(_arg1.AncestorsAndSelf(true).FirstOrDefault<SyntaxNode>(new Func<SyntaxNode, bool>(new FormattingTrivia.IsExpressionNodePredicate().Invoke)));
            }
        }

        /// <summary>
        /// Filters out only plain assignment statements.
        /// </summary>
        [Serializable]
        internal sealed class IsNotStandaloneAssignment3 : FSharpFunc<SyntaxNode, bool>
        {
            [DebuggerNonUserCode]
            internal IsNotStandaloneAssignment3()
            {
            }

            public override bool Invoke(SyntaxNode expr)
            {
                // For example, `x = 1;` gives false, because the assignment's parent is an
                // ExpressionStatementSyntax. An assignment inside an initializer, or the inner `b
                // = c` of `a = b = c`, gives true.
                return !((expr is AssignmentExpressionSyntax) && (expr.Parent is ExpressionStatementSyntax));
            }
        }

        [Serializable]
        internal sealed class FirstTokenSelector3 : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>>
        {
            [DebuggerNonUserCode]
            internal FirstTokenSelector3()
            {
            }

            public override FSharpOption<SyntaxToken> Invoke(SyntaxNode _arg2)
            {
                // All four flags are false, so zero-width, skipped, directive and
                // documentation-comment tokens are passed over. The result is always Some, even if
                // the token is default.
                return FSharpOption<SyntaxToken>.Some(_arg2.GetFirstToken(false, false, false, false));
            }
        }

        [Serializable]
        internal sealed class GetFirstTokenOfNode : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>>
        {
            [DebuggerNonUserCode]
            internal GetFirstTokenOfNode()
            {
            }

            public override FSharpOption<SyntaxToken> Invoke(SyntaxNode _arg1)
            {
                BinaryExpressionSyntax syntax = _arg1 as BinaryExpressionSyntax;
                AssignmentExpressionSyntax syntax2 = _arg1 as AssignmentExpressionSyntax;
                // Widens the node before taking its first token. Binary expressions go to
                // getTopExpressionOfType. Assignments go to getTopExpressionOfTypeCond with the
                // standalone-assignment filter. Any other node is used as is.
                SyntaxNode tne = ((syntax != null) ? SyntaxUtils.getTopExpressionOfType<BinaryExpressionSyntax>(_arg1, _arg1) : ((syntax2 != null) ? SyntaxUtils.getTopExpressionOfTypeCond<AssignmentExpressionSyntax>(_arg1, _arg1, new FormattingTrivia.IsNotStandaloneAssignment3()) : _arg1));
                FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> func = new FormattingTrivia.FirstTokenSelector3();
                // A null widened node gives None. Otherwise the result is Some holding the first
                // significant token.
                return ((tne != null) ? func.Invoke(tne) : null);
            }
        }

        /// <summary>
        /// Matches any node whose runtime type is StatementSyntax or derives from it, including
        /// BlockSyntax.
        /// </summary>
        [Serializable]
        internal sealed class IsStatementNodePredicate
        {
            public IsStatementNodePredicate()
            {
            }

            internal bool Invoke(SyntaxNode n)
            {
                return (n is StatementSyntax);
            }
        }

        [Serializable]
        internal sealed class FindStatementAncestor : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>>
        {
            [DebuggerNonUserCode]
            internal FindStatementAncestor()
            {
            }

            public override FSharpOption<SyntaxNode> Invoke(SyntaxNode _arg1)
            {
                // Climbs from the node itself out through structured trivia. As with the
                // expression search, the result is Some even when it holds null.
                return FSharpOption<SyntaxNode>.Some(_arg1.AncestorsAndSelf(true).FirstOrDefault<SyntaxNode>(new Func<SyntaxNode, bool>(new FormattingTrivia.IsStatementNodePredicate().Invoke)));
            }
        }

        /// <summary>
        /// Rejects every node. Pass it where a SyntaxNode predicate is required but nothing should
        /// match.
        /// </summary>
        [Serializable]
        internal sealed class AlwaysFalsePredicate : FSharpFunc<SyntaxNode, bool>
        {
            [DebuggerNonUserCode]
            internal AlwaysFalsePredicate()
            {
            }

            public override bool Invoke(SyntaxNode _arg1)
            {
                return false;
            }
        }

        [Serializable]
        internal sealed class AttributeEndTokenSelector : FSharpFunc<SyntaxNode, SyntaxToken>
        {
            [DebuggerNonUserCode]
            internal AttributeEndTokenSelector()
            {
            }

            /// <summary>
            /// Finds where a declaration's own text starts after its attributes. For `[Obsolete]
            /// public void M()` it returns the `public` token that follows the last `]`.
            /// </summary>
            public override SyntaxToken Invoke(SyntaxNode parent)
            {
                FSharpOption<SyntaxList<AttributeListSyntax>> option;
                // BaseTypeDeclarationSyntax covers classes, structs, interfaces and enums. Only
                // the listed declaration kinds are inspected, and any other node leaves the option
                // null.
                if (parent is BaseTypeDeclarationSyntax)
                {
                    option = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(((BaseTypeDeclarationSyntax) parent).AttributeLists);
                }
                else if (parent is DelegateDeclarationSyntax)
                {
                    option = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(((DelegateDeclarationSyntax) parent).AttributeLists);
                }
                else if (parent is EnumMemberDeclarationSyntax)
                {
                    option = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(((EnumMemberDeclarationSyntax) parent).AttributeLists);
                }
                else if (parent is BaseFieldDeclarationSyntax)
                {
                    option = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(((BaseFieldDeclarationSyntax) parent).AttributeLists);
                }
                else if (parent is BaseMethodDeclarationSyntax)
                {
                    option = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(((BaseMethodDeclarationSyntax) parent).AttributeLists);
                }
                else
                {
                    option = parent is BasePropertyDeclarationSyntax ? FSharpOption<SyntaxList<AttributeListSyntax>>.Some(((BasePropertyDeclarationSyntax) parent).AttributeLists) : null;
                }
                FSharpOption<SyntaxList<AttributeListSyntax>> fsOptAttrList = option;
                if (fsOptAttrList != null)
                {
                    AttributeListSyntax node = fsOptAttrList.Value.LastOrDefault();
                    // An empty attribute list gives a null last element, so the code falls back to
                    // the first token just as for kinds without attributes.
                    if (node != null)
                    {
                        return node.GetLastToken(false, false, false, false).GetNextToken(false, false, false, false);
                    }
                }
                return parent.GetFirstToken(false, false, false, false);
            }
        }

        [Serializable]
        internal sealed class IsBlockLevelNodePredicate : FSharpFunc<SyntaxNode, bool>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<SyntaxNode, bool> service;

            [DebuggerNonUserCode]
            internal IsBlockLevelNodePredicate(FSharpFunc<SyntaxNode, bool> service)
            {
                this.service = service;
            }

            /// <summary>
            /// A node counts as block-level when its runtime type is a statement (but not exactly
            /// BlockSyntax), a member declaration or an accessor declaration. Failing that, the
            /// supplied service predicate can accept it. As a last case, an assignment directly
            /// inside an object or collection initializer counts, such as `X = 1` in `new C { X = 1
            /// }`.
            /// </summary>
            public override bool Invoke(SyntaxNode node)
            {
                bool isBlockLevel;
                Type c = node.GetType();
                Type type = typeof(StatementSyntax);
                bool flag = LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(c, type) || c.IsSubclassOf(type);
                // The BlockSyntax test compares exact types, so a bare `{ }` block is not
                // block-level by type and can only pass through service or the initializer rule.
                if (flag && !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(c, typeof(BlockSyntax)))
                {
                    isBlockLevel = true;
                }
                else
                {
                    type = typeof(MemberDeclarationSyntax);
                    if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(c, type) || c.IsSubclassOf(type))
                    {
                        isBlockLevel = true;
                    }
                    else
                    {
                        type = typeof(AccessorDeclarationSyntax);
                        isBlockLevel = LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(c, type) || c.IsSubclassOf(type);
                    }
                }
                // The injected predicate is asked only when the type checks fail.
                if (isBlockLevel || this.service.Invoke(node))
                {
                    return true;
                }
                SyntaxNode parent = node.Parent;
                if (parent != null)
                {
                    return (node is AssignmentExpressionSyntax) && (parent is InitializerExpressionSyntax);
                }
                return false;
            }
        }

        [Serializable]
        internal sealed class GetTopIfStatement : OptimizedClosures.FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax>
        {
            [DebuggerNonUserCode]
            internal GetTopIfStatement()
            {
            }

            /// <summary>
            /// Climbs an else-if chain to its outermost if. For `if (a) {} else if (b) {} else if
            /// (c) {}` starting at `if (c)`, the parent else clause leads to `if (b)`, then to `if
            /// (a)`, whose parent is not an else clause, so `if (a)` is returned.
            /// </summary>
            public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result)
            {
                while (true)
                {
                    if (stmt is IfStatementSyntax)
                    {
                        IfStatementSyntax syntax = (IfStatementSyntax) stmt;
                        if (syntax.Parent is ElseClauseSyntax)
                        {
                            ElseClauseSyntax syntax2 = (ElseClauseSyntax) syntax.Parent;
                            SyntaxNode parent = syntax2.Parent;
                            // Remembers the last if seen before stepping up to the else clause's
                            // owner. If the owner is not an if, this remembered statement is
                            // returned.
                            result = syntax;
                            stmt = parent;
                            continue;
                        }
                        return syntax;
                    }
                    // Reached only when stmt is not an if. On the first pass that returns the
                    // caller's seed unchanged.
                    return result;
                }
            }
        }

        [Serializable]
        internal sealed class IfStatementFunctionWrapper : FSharpFunc<IfStatementSyntax, IfStatementSyntax>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IfStatementSyntax, IfStatementSyntax> WrappedClosure;

            [DebuggerNonUserCode]
            internal IfStatementFunctionWrapper(FSharpFunc<IfStatementSyntax, IfStatementSyntax> clo1)
            {
                this.WrappedClosure = clo1;
            }

            /// <summary>
            /// Forwards to the wrapped closure with no change to the argument or the result.
            /// </summary>
            public override IfStatementSyntax Invoke(IfStatementSyntax arg10)
            {
                return this.WrappedClosure.Invoke(arg10);
            }
        }

        [Serializable]
        internal sealed class TopIfStatementCurriedFunction : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;

            [DebuggerNonUserCode]
            internal TopIfStatementCurriedFunction(FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner)
            {
                this.getTopIfStatementInner = getTopIfStatementInner;
            }

            /// <summary>
            /// Partially applies the curried inner function to the first if statement. The rest of
            /// the function is wrapped, so Invoke(a).Invoke(b) gives the same result as
            /// getTopIfStatementInner(a)(b).
            /// </summary>
            public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(IfStatementSyntax arg00)
            {
                FSharpFunc<IfStatementSyntax, IfStatementSyntax> clo = this.getTopIfStatementInner.Invoke(arg00);
                return new FormattingTrivia.IfStatementFunctionWrapper(clo);
            }
        }

        [Serializable]
        internal sealed partial class ElseChainRootFinder : OptimizedClosures.FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax>
        {
            /// <summary>
            /// Captures nothing, so constructing it has no side effects and each instance behaves
            /// the same.
            /// </summary>
            [DebuggerNonUserCode]
            internal ElseChainRootFinder()
            {
            }
        }
    }
}
