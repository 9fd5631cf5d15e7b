/*
 * Turns user-requested trivia into Roslyn trivia, and labels runs of existing trivia by where they
 * sit relative to comments and directives. Both jobs are done with F# closure classes so that F#
 * list and option functions can call them. TriviaFormatterFunc maps one user trivia/token pair to
 * a SyntaxTrivia, and FirstTriviaFinder applies it to the first pair tagged Indent.
 * TriviaKindStateFolder splits a trivia list into groups that each end at a comment or directive.
 * It passes every group to a state transition such as the one TriviaKindTypeFunc2 produces, which
 * tags each trivia as TriviaStart, TriviaMiddle, TriviaEnd or TriviaStartEnd through the four
 * collector closures. TriviaExtractor copies tagged pairs into a dictionary and yields the bare
 * trivia.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        internal sealed partial class TriviaFormatterFunc : FSharpFunc<Tuple<UserTrivia, SyntaxToken>, FSharpOption<SyntaxTrivia>>
        {
            /// <summary>
            /// Builds exactly one SyntaxTrivia from the user trivia's tag and always wraps it in
            /// Some, so a caller that binds through this function gets None only when it had no
            /// input pair. The token is used only by the Indent case.
            /// </summary>
            public override FSharpOption<SyntaxTrivia> Invoke(Tuple<UserTrivia, SyntaxToken> tupledArg)
            {
                UserTrivia userTrivia = tupledArg.Item1;
                SyntaxToken token = tupledArg.Item2;
                SyntaxTrivia trivia;
                switch (userTrivia.Tag)
                {
                    // Every EndOfLine request reuses the same shared SyntaxUtils.endOfLine value
                    // instead of creating new trivia.
                    case UserTrivia.Tags.EndOfLine:
                        trivia = SyntaxUtils.endOfLine;
                        break;
                    case UserTrivia.Tags.SingleComment:
                        UserTrivia.SingleComment singleComment = (UserTrivia.SingleComment)userTrivia;
                        // The comment text in item is placed into the trivia as it stands, with no
                        // comment markers added or checked here.
                        trivia = SyntaxFactory.SyntaxTrivia(SyntaxKind.SingleLineCommentTrivia, singleComment.item);
                        break;
                    case UserTrivia.Tags.MultiComment:
                        UserTrivia.MultiComment multiComment = (UserTrivia.MultiComment)userTrivia;
                        trivia = SyntaxFactory.SyntaxTrivia(SyntaxKind.MultiLineCommentTrivia, multiComment.item);
                        break;
                    case UserTrivia.Tags.Indent:
                        // Indent trivia is built lazily by a unit-taking closure that captures the
                        // context, the user trivia and the token, and it is invoked at once with
                        // null, which is how F# unit is passed.
                        FSharpFunc<Unit, SyntaxTrivia> f = new IndentTriviaFactory(context, userTrivia, token);
                        trivia = f.Invoke(null);
                        break;
                    case UserTrivia.Tags.ExistTrivia:
                        trivia = ((UserTrivia.ExistTrivia)userTrivia).item;
                        break;
                    default:
                        // Any tag not matched above is assumed to be Whitespace. Any other case
                        // type makes this cast throw InvalidCastException.
                        UserTrivia.Whitespace whitespace = (UserTrivia.Whitespace)userTrivia;
                        // item is a count of spaces, so a Whitespace of 4 yields "    ". A
                        // negative count makes the string constructor throw
                        // ArgumentOutOfRangeException.
                        trivia = SyntaxFactory.SyntaxTrivia(SyntaxKind.WhitespaceTrivia, new string(' ', whitespace.item));
                        break;
                }
                return FSharpOption<SyntaxTrivia>.Some(trivia);
            }
        }

        [Serializable]
        internal sealed class ExistTriviaPredicate : FSharpFunc<Tuple<UserTrivia, SyntaxToken>, bool>
        {
            internal ExistTriviaPredicate()
            {
            }

            /// <summary>
            /// Selects pairs whose user trivia is an Indent request. The token part of the pair is
            /// ignored.
            /// </summary>
            public override bool Invoke(Tuple<UserTrivia, SyntaxToken> tupledArg)
            {
                return tupledArg.Item1.Tag == UserTrivia.Tags.Indent;
            }
        }

        [Serializable]
        internal sealed class FirstTriviaFinder : FSharpFunc<Unit, FSharpOption<SyntaxTrivia>>
        {
            /// <summary>
            /// Context handed on to TriviaFormatterFunc when the found pair is converted.
            /// </summary>
            public FormattingContext context;
            public FSharpList<Tuple<UserTrivia, SyntaxToken>> users;

            internal FirstTriviaFinder(FormattingContext context, FSharpList<Tuple<UserTrivia, SyntaxToken>> users)
            {
                this.context = context;
                this.users = users;
            }

            /// <summary>
            /// TryFind returns the first Indent pair in list order, and Bind converts it through
            /// TriviaFormatterFunc. The result is None only when users holds no Indent pair,
            /// because the formatter always returns Some.
            /// </summary>
            public override FSharpOption<SyntaxTrivia> Invoke(Unit unitVar0)
            {
                return OptionModule.Bind<Tuple<UserTrivia, SyntaxToken>, SyntaxTrivia>(new TriviaFormatterFunc(context), ListModule.TryFind<Tuple<UserTrivia, SyntaxToken>>(new ExistTriviaPredicate(), users));
            }
        }

        [Serializable]
        internal sealed class TriviaStartCollector<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
        {
            internal TriviaStartCollector()
            {
            }

            /// <summary>
            /// Prepends t tagged TriviaStart. Folding a list through this closure reverses it, so
            /// folding [c; b; a] onto r gives a :: b :: c :: r.
            /// </summary>
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStart), state);
            }
        }

        [Serializable]
        internal sealed class TriviaStartEndCollector<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
        {
            internal TriviaStartEndCollector()
            {
            }

            /// <summary>
            /// Same prepend-and-reverse step as the start collector, but tags each element
            /// TriviaStartEnd.
            /// </summary>
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStartEnd), state);
            }
        }

        [Serializable]
        internal sealed class TriviaMiddleCollector<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
        {
            internal TriviaMiddleCollector()
            {
            }

            /// <summary>
            /// Same prepend-and-reverse step, tagging each element TriviaMiddle.
            /// </summary>
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaMiddle), state);
            }
        }

        [Serializable]
        internal sealed class TriviaEndCollector<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
        {
            internal TriviaEndCollector()
            {
            }

            /// <summary>
            /// Same prepend-and-reverse step, tagging each element TriviaEnd.
            /// </summary>
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaEnd), state);
            }
        }

        [Serializable]
        internal sealed class TriviaKindTypeFunc2 : FSharpTypeFunc
        {
            internal TriviaKindTypeFunc2()
            {
            }

            /// <summary>
            /// Returns the four-argument state transition specialised to T, so one type function
            /// can serve any trivia element type.
            /// </summary>
            public override object Specialize<T>()
            {
                return new TriviaStateTransition8<T>(this);
            }
        }

        [Serializable]
        internal sealed class TriviaStateTransition8<T> : OptimizedClosures.FSharpFunc<SyntaxUtils.TriviaKind, SyntaxUtils.TriviaKind, FSharpList<T>, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>>
        {
            public TriviaKindTypeFunc2 specializer;

            internal TriviaStateTransition8(TriviaKindTypeFunc2 specializer)
            {
                this.specializer = specializer;
            }

            /// <summary>
            /// Decides how to tag a group of trivia from the current state and the state being
            /// entered, and returns the resulting state with the extended result list. trivia is
            /// expected in reverse order, because the fold reverses it back while prepending.
            /// </summary>
            public override Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> Invoke(SyntaxUtils.TriviaKind currentState, SyntaxUtils.TriviaKind newState, FSharpList<T> trivia, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> result)
            {
                // Leaving TriviaStartEnd means no earlier group was tagged. Entering Middle
                // therefore marks this group as the start, while entering End directly means this
                // one group is both start and end.
                if (currentState.IsTriviaStartEnd)
                {
                    if (newState.IsTriviaMiddle)
                    {
                        return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new TriviaStartCollector<T>(), result, trivia));
                    }
                    if (newState.IsTriviaEnd)
                    {
                        return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new TriviaStartEndCollector<T>(), result, trivia));
                    }
                }
                else if (currentState.IsTriviaMiddle)
                {
                    if (newState.IsTriviaMiddle)
                    {
                        return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new TriviaMiddleCollector<T>(), result, trivia));
                    }
                    if (newState.IsTriviaEnd)
                    {
                        return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new TriviaEndCollector<T>(), result, trivia));
                    }
                }
                // For any other pair of states, such as a current state of TriviaStart or
                // TriviaEnd, the group is not added to result and only the state moves to
                // newState.
                return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(newState, result);
            }
        }

        [Serializable]
        internal sealed class TriviaKindStateFolder : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind, FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>
        {
            /// <summary>
            /// Generic type function specialised to SyntaxTrivia on every ChangeState call. Its
            /// specialisation must be a curried four-argument function of the cast shape in
            /// ChangeState.
            /// </summary>
            public FSharpTypeFunc changeTriviaKindState;

            internal TriviaKindStateFolder(FSharpTypeFunc changeTriviaKindState)
            {
                this.changeTriviaKindState = changeTriviaKindState;
            }

            /// <summary>
            /// A loop stands in for tail recursion. exists is consumed head first, and stateList
            /// gathers the current group in reverse. Starting from TriviaStartEnd with [ws;
            /// comment; eol], the comment closes [comment; ws] as TriviaStart and moves to Middle,
            /// and end of input closes [eol] as TriviaEnd, giving [eol; ws; comment]. Groups end up
            /// latest first, each in original order.
            /// </summary>
            public override FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> Invoke(FSharpList<SyntaxTrivia> exists, SyntaxUtils.TriviaKind currentState, FSharpList<SyntaxTrivia> stateList, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> result)
            {
                while (true)
                {
                    // A null tail means exists is the empty list. The pending group is then closed
                    // with TriviaEnd, and only the list part of the result is returned.
                    if (exists.TailOrNull == null)
                    {
                        return ChangeState(currentState, SyntaxUtils.TriviaKind.TriviaEnd, stateList, result).Item2;
                    }
                    SyntaxTrivia head = exists.HeadOrDefault;
                    // A comment or directive ends the current group and is itself included as that
                    // group's last element. The following trivia start a new, empty group.
                    if (IsBoundaryTrivia(head))
                    {
                        Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>> next = ChangeState(currentState, SyntaxUtils.TriviaKind.TriviaMiddle, FSharpList<SyntaxTrivia>.Cons(head, stateList), result);
                        exists = exists.TailOrNull;
                        stateList = FSharpList<SyntaxTrivia>.Empty;
                        currentState = next.Item1;
                        result = next.Item2;
                        continue;
                    }
                    stateList = FSharpList<SyntaxTrivia>.Cons(head, stateList);
                    exists = exists.TailOrNull;
                }
            }

            private Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>> ChangeState(SyntaxUtils.TriviaKind currentState, SyntaxUtils.TriviaKind newState, FSharpList<SyntaxTrivia> trivia, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> result)
            {
                // The cast fails with InvalidCastException if the type function yields anything
                // other than this curried shape.
                FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>>> transition =
                    (FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>>>)changeTriviaKindState.Specialize<SyntaxTrivia>();
                // InvokeFast takes the optimised four-argument path when the transition derives
                // from the matching OptimizedClosures class, and otherwise applies the arguments
                // one at a time.
                return FSharpFunc<SyntaxUtils.TriviaKind, SyntaxUtils.TriviaKind>.InvokeFast(transition, currentState, newState, trivia, result);
            }

            /// <summary>
            /// Comments, documentation comments and most preprocessor directives count as group
            /// boundaries. Whitespace, end-of-line and any kind not listed here, including other
            /// directives, do not.
            /// </summary>
            private static bool IsBoundaryTrivia(SyntaxTrivia trivia)
            {
                switch (trivia.Kind())
                {
                    case SyntaxKind.SingleLineCommentTrivia:
                    case SyntaxKind.MultiLineCommentTrivia:
                    case SyntaxKind.SingleLineDocumentationCommentTrivia:
                    case SyntaxKind.MultiLineDocumentationCommentTrivia:
                    case SyntaxKind.IfDirectiveTrivia:
                    case SyntaxKind.ElifDirectiveTrivia:
                    case SyntaxKind.ElseDirectiveTrivia:
                    case SyntaxKind.EndIfDirectiveTrivia:
                    case SyntaxKind.RegionDirectiveTrivia:
                    case SyntaxKind.EndRegionDirectiveTrivia:
                    case SyntaxKind.ErrorDirectiveTrivia:
                    case SyntaxKind.WarningDirectiveTrivia:
                    case SyntaxKind.LineDirectiveTrivia:
                    case SyntaxKind.PragmaWarningDirectiveTrivia:
                    case SyntaxKind.PragmaChecksumDirectiveTrivia:
                        return true;
                    default:
                        return false;
                }
            }
        }

        [Serializable]
        internal sealed class TriviaExtractor : FSharpFunc<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia>
        {
            public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map;

            internal TriviaExtractor(Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map)
            {
                this.map = map;
            }

            /// <summary>
            /// Records the kind of each trivia as a side effect of mapping a tagged pair back to
            /// its trivia. Dictionary.Add throws ArgumentException if an equal trivia is already in
            /// the map, so each trivia can be extracted only once per dictionary.
            /// </summary>
            public override SyntaxTrivia Invoke(Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind> tupledArg)
            {
                SyntaxTrivia trivia = tupledArg.Item1;
                map.Add(trivia, tupledArg.Item2);
                return trivia;
            }
        }

        [Serializable]
        internal sealed partial class KeepTriviaThunk : FSharpFunc<Unit, FSharpList<SyntaxTrivia>>
        {
            /// <summary>
            /// Options and captured lists are held as fields so that the work described by this
            /// unit-taking closure can run later with the same inputs.
            /// </summary>
            public FormattingTrivia.KeepTriviaOptions keepOpts;
            public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds;
            /// <summary>
            /// Curried function taking three trivia lists and returning a trivia list.
            /// </summary>
            public FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> nextFunc;
            public FSharpList<SyntaxTrivia> exists;
            public FSharpList<SyntaxTrivia> users;
            public FSharpList<SyntaxTrivia> state;

            internal KeepTriviaThunk(FormattingTrivia.KeepTriviaOptions keepOpts, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> nextFunc, FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state)
            {
                this.keepOpts = keepOpts;
                this.kinds = kinds;
                this.nextFunc = nextFunc;
                this.exists = exists;
                this.users = users;
                this.state = state;
            }
        }
    }
}
