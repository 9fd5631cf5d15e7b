/*
 * Pins the equality, hashing and ordering of union and record types as C# sees them: a union
 * compares its case first and its fields only within the same case, and records compare their
 * fields in declaration order. The F# generic comparers are used so field values are compared
 * structurally.
 */
using System;
using System.Collections;
using DevExpress.SolriNex.Formatting.Core;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Core;
using Xunit;

public class UnionEqualityTests
{
    /// <summary>
    /// Structural comparers passed into Equals, GetHashCode and CompareTo.
    /// </summary>
    static readonly IEqualityComparer Eq = LanguagePrimitives.GenericEqualityComparer;
    static readonly IComparer Cmp = LanguagePrimitives.GenericComparer;

    [Fact]
    public void UserTriviaComparesByCaseThenItem()
    {
        // Same case and item: equal, with equal hashes.
        UserTrivia ws2 = UserTrivia.NewWhitespace(2);
        Assert.True(ws2.Equals(UserTrivia.NewWhitespace(2), Eq));
        Assert.Equal(ws2.GetHashCode(Eq), UserTrivia.NewWhitespace(2).GetHashCode(Eq));
        Assert.False(ws2.Equals(UserTrivia.NewWhitespace(3), Eq));
        Assert.False(ws2.Equals(UserTrivia.EndOfLine, Eq));
        Assert.True(ws2.CompareTo(UserTrivia.NewWhitespace(3), Cmp) < 0);
        // The case decides before the item: any whitespace sorts before a line break.
        Assert.True(UserTrivia.NewWhitespace(99).CompareTo(UserTrivia.EndOfLine, Cmp) < 0);
        // Comment items compare as strings, so "b" sorts after "a".
        Assert.True(UserTrivia.NewSingleComment("b").CompareTo(UserTrivia.NewSingleComment("a"), Cmp) > 0);
        UserTrivia indent = UserTrivia.NewIndent(Tuple.Create(BasedOnKind.ParentStatement, 1));
        Assert.Equal(UserTrivia.Tags.Indent, indent.Tag);
        Assert.True(indent.Equals(UserTrivia.NewIndent(Tuple.Create(BasedOnKind.ParentStatement, 1)), Eq));
        // Same base kind, so the level decides: 1 before 2.
        Assert.True(indent.CompareTo(UserTrivia.NewIndent(Tuple.Create(BasedOnKind.ParentStatement, 2)), Cmp) < 0);
        // ParentStatement sorts after ParentExpression whatever the level, here 1 against 9.
        Assert.True(indent.CompareTo(UserTrivia.NewIndent(Tuple.Create(BasedOnKind.ParentExpression, 9)), Cmp) > 0);
        // Any value sorts above null.
        Assert.True(ws2.CompareTo(null, Cmp) > 0);
    }

    [Fact]
    public void TokenKindCasesWithAPairCompareTheirPair()
    {
        TokenKind open12 = TokenKind.NewOpenParenOfParameterList(Tuple.Create(1, 2));
        Assert.True(open12.Equals(TokenKind.NewOpenParenOfParameterList(Tuple.Create(1, 2)), Eq));
        Assert.Equal(open12.GetHashCode(), TokenKind.NewOpenParenOfParameterList(Tuple.Create(1, 2)).GetHashCode());
        Assert.False(open12.Equals(TokenKind.NewOpenParenOfParameterList(Tuple.Create(1, 3)), Eq));
        Assert.False(open12.Equals(TokenKind.NewCloseParenOfParameterList(Tuple.Create(1, 2)), Eq));
        Assert.True(open12.IsOpenParenOfParameterList);
        // Tags follow case order, so these pinned numbers change if a case is added or moved ahead
        // of these.
        Assert.Equal(95, open12.Tag);
        Assert.Equal(161, TokenKind.NewCommaOfArrayInitializer(Tuple.Create(0, 0)).Tag);
        Assert.True(open12.CompareTo(TokenKind.NewOpenParenOfParameterList(Tuple.Create(1, 3)), Cmp) < 0);
        // Different cases: the open paren sorts first whatever the pair holds.
        Assert.True(open12.CompareTo(TokenKind.NewCloseParenOfParameterList(Tuple.Create(0, 0)), Cmp) < 0);
        Assert.True(TokenKind.Unknown.Equals(TokenKind.Unknown, Eq));
        Assert.False(TokenKind.Unknown.Equals(open12, Eq));
    }

    [Fact]
    public void TriviaKindAndFieldlessUnionsCompareByTag()
    {
        // Fieldless cases compare by tag alone.
        Assert.True(SyntaxUtils.TriviaKind.TriviaStart.CompareTo(SyntaxUtils.TriviaKind.TriviaStartEnd, Cmp) < 0);
        Assert.True(SyntaxUtils.TriviaKind.TriviaEnd.Equals(SyntaxUtils.TriviaKind.TriviaEnd, Eq));
        Assert.False(SyntaxUtils.TriviaKind.TriviaEnd.Equals(SyntaxUtils.TriviaKind.TriviaMiddle, Eq));
        Assert.Equal(SyntaxUtils.TriviaKind.Tags.TriviaStartEnd, SyntaxUtils.TriviaKind.TriviaStartEnd.Tag);
        Assert.False(SyntaxUtils.BracesContext.NoBraces.Equals(SyntaxUtils.BracesContext.InBraces, Eq));
        Assert.True(FormattingTrivia.DirectiveWalkerState.Start.CompareTo(FormattingTrivia.DirectiveWalkerState.Inside, Cmp) < 0);
    }

    [Fact]
    public void WrappingRecordsCompareTheirFieldsInOrder()
    {
        var align = Tuple.Create(AlignKind.WithExpression, 0);
        // Builds otherwise identical records that differ only in priority and the rest indent.
        DeclarationParameterListOptions Make(int priority, int restIndent) =>
            new DeclarationParameterListOptions(priority, WrapOption.NoWrap, align, WrapOption.NoWrap, Tuple.Create(AlignKind.WithExpression, restIndent));
        Assert.True(Make(1, 0).Equals(Make(1, 0)));
        Assert.Equal(Make(1, 0).GetHashCode(), Make(1, 0).GetHashCode());
        Assert.False(Make(1, 0).Equals(Make(1, 4)));
        // Priority is compared first: (1, 9) sorts before (2, 0).
        Assert.True(Make(1, 9).CompareTo(Make(2, 0)) < 0);
        // With equal priority the later rest indent decides: 0 before 4.
        Assert.True(Make(1, 0).CompareTo(Make(1, 4), Cmp) < 0);
        var ternary = new TernaryExpressionOptions(WrapOption.NoWrap, WrapOption.NoWrap, align);
        Assert.True(ternary.Equals(new TernaryExpressionOptions(WrapOption.NoWrap, WrapOption.NoWrap, align), Eq));
        // CompareTo without a comparer also compares structurally and gives 0 for equal records.
        Assert.Equal(0, ternary.CompareTo(new TernaryExpressionOptions(WrapOption.NoWrap, WrapOption.NoWrap, align)));
    }
}
