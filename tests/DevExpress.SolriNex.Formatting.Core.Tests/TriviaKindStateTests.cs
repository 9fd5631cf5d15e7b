/*
 * Checks how runs of leading trivia are tagged Start, Middle, End or StartEnd by their place
 * between comments, and that five transition functions follow the same table. A transition takes
 * the current state, the next state, the pending items and an accumulator, and returns the new
 * state with the pending items tagged.
 */
using System;
using System.Linq;
using DevExpress.SolriNex.Formatting.Core;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TriviaFormatting;
using Xunit;
using TK = SyntaxUtils.TriviaKind;

public class TriviaKindStateTests
{
    /// <summary>
    /// Parses the text as leading trivia into an F# list.
    /// </summary>
    static FSharpList<SyntaxTrivia> Trivia(string text) => SeqModule.ToList(SyntaxFactory.ParseLeadingTrivia(text));

    static string[] Classify(string text)
    {
        var tracker = new SyntaxUtils.TriviaKindTracker(new SyntaxUtils.GenericTriviaMapper());
        // Starts in TriviaStartEnd with nothing pending and an empty accumulator.
        var kinds = tracker.Invoke(Trivia(text), TK.TriviaStartEnd, FSharpList<SyntaxTrivia>.Empty, FSharpList<Tuple<SyntaxTrivia, TK>>.Empty);
        // The accumulator is built in reverse, so it is reversed back to text order; each entry
        // reads as "Kind:tag".
        return ListModule.Reverse(kinds).Select(p => p.Item1.Kind() + ":" + p.Item2.Tag).ToArray();
    }

    [Fact]
    public void RunsClosedByCommentsAreTaggedStartMiddleEnd()
    {
        // Runs end at comments: " /* a */" opens, " \r\n// b" is between, "\r\n  " closes.
        string[] kinds = Classify(" /* a */ \r\n// b\r\n  ");
        // Finds the nth trivia of the kind and parses its numeric tag.
        int Tag(SyntaxKind kind, int nth) => int.Parse(kinds.Where(k => k.StartsWith(kind + ":")).ElementAt(nth).Split(':')[1]);
        Assert.Equal(TK.Tags.TriviaStart, Tag(SyntaxKind.MultiLineCommentTrivia, 0));
        Assert.Equal(TK.Tags.TriviaMiddle, Tag(SyntaxKind.SingleLineCommentTrivia, 0));
        Assert.Equal(TK.Tags.TriviaEnd, Tag(SyntaxKind.EndOfLineTrivia, 1));
        // Whitespace, block comment, whitespace, line break, line comment, line break, whitespace:
        // seven trivia, and entry 1 of EndOfLine is the break after "// b".
        Assert.Equal(7, kinds.Length);
    }

    [Fact]
    public void ARunWithoutCommentsOpensAndClosesAtOnce()
    {
        // With no comment, the whitespace, line break and whitespace all form one run.
        Assert.All(Classify("  \r\n  "), k => Assert.EndsWith(":" + TK.Tags.TriviaStartEnd, k));
    }

    // Every copy of the transition must open in TriviaStartEnd, as the state machine does.
    public static TheoryData<string> Transitions => new TheoryData<string> { "state machine", "generated", "advance", "change", "folder" };

    /// <summary>
    /// Runs one of the five transitions by name; any name not listed falls to the folder.
    /// </summary>
    static Tuple<TK, FSharpList<Tuple<int, TK>>> Step(string which, TK current, TK next, FSharpList<int> items)
    {
        var empty = FSharpList<Tuple<int, TK>>.Empty;
        switch (which)
        {
            case "state machine": return new SyntaxUtils.TriviaStateTransition<int>(new SyntaxUtils.GenericTriviaMapper()).Invoke(current, next, items, empty);
            case "generated": return TriviaFormatter.TransitionTriviaState(current, next, items, empty);
            case "advance": return TriviaFormatter.AdvanceTriviaState2(current, next, items, empty);
            case "change": return TriviaFormatter.ChangeTriviaState(current, next, items, empty);
            default: return new FormattingTrivia.TriviaKindFolder2<int>(new FormattingTrivia.StartEndKindSelector()).Invoke(current, next, items, empty);
        }
    }

    [Theory]
    [MemberData(nameof(Transitions))]
    public void TransitionsTagRunsByTheirPlace(string which)
    {
        // Both pending items must get the same tag.
        var items = ListModule.OfArray(new[] { 1, 2 });
        // From StartEnd into Middle the state becomes Middle and the pending items are tagged
        // Start.
        var open = Step(which, TK.TriviaStartEnd, TK.TriviaMiddle, items);
        Assert.Equal(TK.Tags.TriviaMiddle, open.Item1.Tag);
        Assert.Equal(new[] { TK.Tags.TriviaStart, TK.Tags.TriviaStart }, open.Item2.Select(p => p.Item2.Tag));
        Assert.Equal(new[] { TK.Tags.TriviaStartEnd, TK.Tags.TriviaStartEnd }, Step(which, TK.TriviaStartEnd, TK.TriviaEnd, items).Item2.Select(p => p.Item2.Tag));
        Assert.Equal(new[] { TK.Tags.TriviaMiddle, TK.Tags.TriviaMiddle }, Step(which, TK.TriviaMiddle, TK.TriviaMiddle, items).Item2.Select(p => p.Item2.Tag));
        // Middle to Middle tags Middle; Middle to End tags End; StartEnd straight to End tags
        // StartEnd.
        Assert.Equal(new[] { TK.Tags.TriviaEnd, TK.Tags.TriviaEnd }, Step(which, TK.TriviaMiddle, TK.TriviaEnd, items).Item2.Select(p => p.Item2.Tag));
        // Leaving the end state adds nothing and takes the new state.
        var after = Step(which, TK.TriviaEnd, TK.TriviaMiddle, items);
        Assert.Empty(after.Item2);
        Assert.Equal(TK.Tags.TriviaMiddle, after.Item1.Tag);
    }
}
