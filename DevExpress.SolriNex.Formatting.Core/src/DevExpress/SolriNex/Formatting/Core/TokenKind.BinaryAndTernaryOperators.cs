/*
 * Provides TokenKind values for closing braces of indexer, event, accessor, anonymous-method and
 * lambda bodies, the ternary '?' and ':', the query-clause keywords where, orderby and select, the
 * binary operators, and parameter-list parentheses and commas. Most kinds come from parameterless
 * static getters that return a value already held in a static field. The three parameter-list
 * kinds are instead built on each call by factory methods that attach a Tuple<int, int>. The Is...
 * properties classify any instance by comparing its Tag with a Tags constant, so a caller can test
 * a token's kind without knowing which object produced it. No member here writes a field.
 */
using System;
using System.Diagnostics;

namespace DevExpress.SolriNex.Formatting.Core {
    public partial class TokenKind {
        /// <summary>
        /// Hands back whatever the static field holds rather than constructing a TokenKind, so
        /// repeated reads cost no allocation; the same pattern repeats for every parameterless kind
        /// below.
        /// </summary>
        public static TokenKind CloseBraceOfLastIndexerDeclaration {
            get {
                return _unique_CloseBraceOfLastIndexerDeclaration;
            }
        }

        /// <summary>
        /// The Last and Prev forms are separate kinds with their own fields and their own Tag
        /// checks further down, so code that handles one does not see the other unless it tests
        /// both.
        /// </summary>
        public static TokenKind CloseBraceOfPrevIndexerDeclaration {
            get {
                return _unique_CloseBraceOfPrevIndexerDeclaration;
            }
        }

        public static TokenKind CloseBraceOfEventDeclaration {
            get {
                return _unique_CloseBraceOfEventDeclaration;
            }
        }

        public static TokenKind CloseBraceOfLastEventDeclaration {
            get {
                return _unique_CloseBraceOfLastEventDeclaration;
            }
        }

        public static TokenKind CloseBraceOfPrevEventDeclaration {
            get {
                return _unique_CloseBraceOfPrevEventDeclaration;
            }
        }

        public static TokenKind CloseBraceOfAccessorDeclaration {
            get {
                return _unique_CloseBraceOfAccessorDeclaration;
            }
        }

        public static TokenKind CloseBraceOfAnonymousMethodDeclaration {
            get {
                return _unique_CloseBraceOfAnonymousMethodDeclaration;
            }
        }

        public static TokenKind CloseBraceOfSimpleLambda {
            get {
                return _unique_CloseBraceOfSimpleLambda;
            }
        }

        public static TokenKind CloseBraceOfParenthesizedLambda {
            get {
                return _unique_CloseBraceOfParenthesizedLambda;
            }
        }

        /// <summary>
        /// The '?' and ':' of a conditional expression get their own kinds, so a rule written for
        /// them does not fire on a colon or question mark that has a different kind.
        /// </summary>
        public static TokenKind QuestionOfTernaryExpression {
            get {
                return _unique_QuestionOfTernaryExpression;
            }
        }

        public static TokenKind ColonOfTernaryExpression {
            get {
                return _unique_ColonOfTernaryExpression;
            }
        }

        /// <summary>
        /// Only three query clauses have kinds here: where, orderby and select; any other clause
        /// needs a kind from elsewhere.
        /// </summary>
        public static TokenKind WhereOfQueryExpression {
            get {
                return _unique_WhereOfQueryExpression;
            }
        }

        public static TokenKind OrderByOfQueryExpression {
            get {
                return _unique_OrderByOfQueryExpression;
            }
        }

        public static TokenKind SelectOfQueryExpression {
            get {
                return _unique_SelectOfQueryExpression;
            }
        }

        /// <summary>
        /// Each binary operator maps to its own kind, so spacing or wrapping rules can target, for
        /// example, '+' without affecting '*'.
        /// </summary>
        public static TokenKind PlusOfBinaryExpression {
            get {
                return _unique_PlusOfBinaryExpression;
            }
        }

        public static TokenKind MinusOfBinaryExpression {
            get {
                return _unique_MinusOfBinaryExpression;
            }
        }

        public static TokenKind AsteriskOfBinaryExpression {
            get {
                return _unique_AsteriskOfBinaryExpression;
            }
        }

        public static TokenKind SlashOfBinaryExpression {
            get {
                return _unique_SlashOfBinaryExpression;
            }
        }

        public static TokenKind PercentOfBinaryExpression {
            get {
                return _unique_PercentOfBinaryExpression;
            }
        }

        public static TokenKind LessThanLessThanOfBinaryExpression {
            get {
                return _unique_LessThanLessThanOfBinaryExpression;
            }
        }

        public static TokenKind GreaterThanGreaterThanOfBinaryExpression {
            get {
                return _unique_GreaterThanGreaterThanOfBinaryExpression;
            }
        }

        /// <summary>
        /// The doubled logical operators '||' and '&amp;&amp;' are kinds distinct from the single
        /// '|' and '&amp;' further down, so a check such as IsBarOfBinaryExpression is false for
        /// '||'.
        /// </summary>
        public static TokenKind BarBarOfBinaryExpression {
            get {
                return _unique_BarBarOfBinaryExpression;
            }
        }

        public static TokenKind AmperAmperOfBinaryExpression {
            get {
                return _unique_AmperAmperOfBinaryExpression;
            }
        }

        public static TokenKind AmpersandOfBinaryExpression {
            get {
                return _unique_AmpersandOfBinaryExpression;
            }
        }

        public static TokenKind BarOfBinaryExpression {
            get {
                return _unique_BarOfBinaryExpression;
            }
        }

        public static TokenKind CaretOfBinaryExpression {
            get {
                return _unique_CaretOfBinaryExpression;
            }
        }

        /// <summary>
        /// The comparison '&gt;' is a kind distinct from the shift '&gt;&gt;' above, so a '&gt;'
        /// token and a '&gt;&gt;' token are told apart by their kind.
        /// </summary>
        public static TokenKind GreaterThanOfBinaryExpression {
            get {
                return _unique_GreaterThanOfBinaryExpression;
            }
        }

        /// <summary>
        /// Unlike the getters above, every call allocates a new object that carries its own tuple,
        /// so two parameter-list tokens can hold different pairs while sharing a kind. The item is
        /// passed to the constructor without any check here, so a null tuple reaches it unchanged.
        /// </summary>
        public static TokenKind NewOpenParenOfParameterList(Tuple<int, int> item) {
            return new OpenParenOfParameterList(item);
        }

        /// <summary>
        /// Built the same way as the opening parenthesis: a new instance per call, holding the
        /// caller's tuple.
        /// </summary>
        public static TokenKind NewCloseParenOfParameterList(Tuple<int, int> item) {
            return new CloseParenOfParameterList(item);
        }

        /// <summary>
        /// Each comma in a parameter list gets its own instance, so a list with three commas yields
        /// three separate objects, each with its own tuple.
        /// </summary>
        public static TokenKind NewCommaOfParameterList(Tuple<int, int> item) {
            return new CommaOfParameterList(item);
        }

        /// <summary>
        /// DebuggerBrowsable set to Never hides this property from debugger variable windows, so
        /// the many Is... flags do not clutter the view of a TokenKind; every check below carries
        /// the same attribute.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfIndexerDeclaration {
            // DebuggerNonUserCode lets the debugger step over this trivial getter when only user
            // code is being debugged.
            [DebuggerNonUserCode]
            get {
                // Matches on Tag only, so any instance whose Tag equals this constant passes,
                // whichever object or factory produced it.
                return this.Tag == Tags.CloseBraceOfIndexerDeclaration;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfLastIndexerDeclaration {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.CloseBraceOfLastIndexerDeclaration;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfPrevIndexerDeclaration {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.CloseBraceOfPrevIndexerDeclaration;
            }
        }

        /// <summary>
        /// Tests only the plain event kind; a token of the Last or Prev event kind yields false
        /// here and needs its own check.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfEventDeclaration {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.CloseBraceOfEventDeclaration;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfLastEventDeclaration {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.CloseBraceOfLastEventDeclaration;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfPrevEventDeclaration {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.CloseBraceOfPrevEventDeclaration;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfAccessorDeclaration {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.CloseBraceOfAccessorDeclaration;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfAnonymousMethodDeclaration {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.CloseBraceOfAnonymousMethodDeclaration;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfSimpleLambda {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.CloseBraceOfSimpleLambda;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfParenthesizedLambda {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.CloseBraceOfParenthesizedLambda;
            }
        }

        /// <summary>
        /// Because the check reads only Tag, every object returned by NewOpenParenOfParameterList
        /// passes it whatever tuple it carries, so callers that need the pair must read it from the
        /// instance itself.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenParenOfParameterList {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.OpenParenOfParameterList;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseParenOfParameterList {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.CloseParenOfParameterList;
            }
        }

        /// <summary>
        /// True for any comma built by NewCommaOfParameterList, regardless of which position or
        /// tuple that comma holds.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCommaOfParameterList {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.CommaOfParameterList;
            }
        }

        /// <summary>
        /// Paired with IsColonOfTernaryExpression: a conditional expression's two separators are
        /// checked separately, so a rule covering both must test both flags.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsQuestionOfTernaryExpression {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.QuestionOfTernaryExpression;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsColonOfTernaryExpression {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.ColonOfTernaryExpression;
            }
        }

        /// <summary>
        /// Each query keyword has its own flag, so a check for where gives false for orderby and
        /// select tokens.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWhereOfQueryExpression {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.WhereOfQueryExpression;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOrderByOfQueryExpression {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.OrderByOfQueryExpression;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSelectOfQueryExpression {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.SelectOfQueryExpression;
            }
        }

        /// <summary>
        /// Each binary-operator flag checks a single operator; a rule for all arithmetic operators
        /// must test '+', '-', '*', '/' and '%' one by one.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPlusOfBinaryExpression {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.PlusOfBinaryExpression;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsMinusOfBinaryExpression {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.MinusOfBinaryExpression;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAsteriskOfBinaryExpression {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.AsteriskOfBinaryExpression;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSlashOfBinaryExpression {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.SlashOfBinaryExpression;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPercentOfBinaryExpression {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.PercentOfBinaryExpression;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsLessThanLessThanOfBinaryExpression {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.LessThanLessThanOfBinaryExpression;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsGreaterThanGreaterThanOfBinaryExpression {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.GreaterThanGreaterThanOfBinaryExpression;
            }
        }

        /// <summary>
        /// True only for '||'; a single '|' has its own Tag and is reported by
        /// IsBarOfBinaryExpression instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsBarBarOfBinaryExpression {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.BarBarOfBinaryExpression;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAmperAmperOfBinaryExpression {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.AmperAmperOfBinaryExpression;
            }
        }

        /// <summary>
        /// True only for the single '&amp;'; '&amp;&amp;' is reported by
        /// IsAmperAmperOfBinaryExpression.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAmpersandOfBinaryExpression {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.AmpersandOfBinaryExpression;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsBarOfBinaryExpression {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.BarOfBinaryExpression;
            }
        }

        /// <summary>
        /// True only for the '^' binary-operator kind; like the other checks, it compares only Tag,
        /// so no other kind can satisfy it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCaretOfBinaryExpression {
            [DebuggerNonUserCode]
            get {
                return this.Tag == Tags.CaretOfBinaryExpression;
            }
        }
    }
}
