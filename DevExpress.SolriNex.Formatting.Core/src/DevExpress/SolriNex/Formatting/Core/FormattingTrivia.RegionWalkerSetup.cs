/*
 * Defines the small F# closure objects that a trivia formatter composes. Some predicates classify
 * Roslyn trivia as comments, as preprocessor directives or as disabled text. A selector keeps a
 * trivia only when a supplied type function accepts it together with a list of those predicates.
 * Option helpers map a separator lookup over an optional trivia and fall back to a default list.
 * Chains of type functions end in closures that build a directive walker's start state or pick a
 * region or endregion count. The generic closures must first be specialized through
 * FSharpTypeFunc.Specialize, once per type parameter and in order, before they are invoked.
 */
namespace DevExpress.SolriNex.Formatting.Core
{
  using System;
  using System.Diagnostics;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;
  using Microsoft.CodeAnalysis;
  using Microsoft.CodeAnalysis.CSharp;

  public static partial class FormattingTrivia
  {
    internal sealed partial class TriviaPredicateFold<a> : OptimizedClosures.FSharpFunc<a, FSharpList<FSharpFunc<a, bool>>, bool>
    {
      /// <summary>
      /// Folds the predicate list from an initial value of false, using a folder object built
      /// around this trivia. With an empty list, the fold returns that initial false without
      /// calling the folder.
      /// </summary>
      public override bool Invoke(a trivia, FSharpList<FSharpFunc<a, bool>> funcs)
      {
        // The combining rule for each predicate lives in
        // TriviaFormatting.TriviaFormatter.TriviaPredicateFold, which receives the trivia once at
        // construction rather than on every step.
        return ListModule.Fold<FSharpFunc<a, bool>, bool>(new TriviaFormatting.TriviaFormatter.TriviaPredicateFold<a>(trivia), false, funcs);
      }
    }

    /// <summary>
    /// Accepts the four comment kinds: single-line comments, multi-line comments, single-line
    /// documentation comments and multi-line documentation comments. Any other trivia, including
    /// whitespace and end-of-line trivia, gives false.
    /// </summary>
    [Serializable]
    internal sealed class IsLayoutTrivia : FSharpFunc<SyntaxTrivia, bool>
    {
      [DebuggerNonUserCode]
      internal IsLayoutTrivia()
      {
      }

      public override bool Invoke(SyntaxTrivia t)
      {
        bool flag;
        if (t.Kind() == SyntaxKind.SingleLineCommentTrivia)
        {
          flag = true;
        }
        else
        {
          flag = t.Kind() == SyntaxKind.MultiLineCommentTrivia;
        }
        // Ordinary comments return early, so only trivia that are not ordinary comments reach the
        // documentation-comment checks below.
        if (flag)
        {
          return true;
        }
        if (t.Kind() == SyntaxKind.SingleLineDocumentationCommentTrivia)
        {
          return true;
        }
        return t.Kind() == SyntaxKind.MultiLineDocumentationCommentTrivia;
      }
    }

    [Serializable]
    internal sealed class IsCommentTrivia2 : FSharpFunc<SyntaxTrivia, bool>
    {
      [DebuggerNonUserCode]
      internal IsCommentTrivia2()
      {
      }

      public override bool Invoke(SyntaxTrivia trivia)
      {
        SyntaxKind kind = trivia.Kind();
        // Both case groups break out to the shared return of true. Only the inner default returns
        // false, so a kind matches only when it appears in one of the two groups.
        switch (kind)
        {
          case SyntaxKind.IfDirectiveTrivia:
          case SyntaxKind.ElifDirectiveTrivia:
          case SyntaxKind.ElseDirectiveTrivia:
          case SyntaxKind.EndIfDirectiveTrivia:
          case SyntaxKind.RegionDirectiveTrivia:
          case SyntaxKind.EndRegionDirectiveTrivia:
            break;
          default:
            switch (kind)
            {
              case SyntaxKind.ErrorDirectiveTrivia:
              case SyntaxKind.WarningDirectiveTrivia:
              case SyntaxKind.LineDirectiveTrivia:
              case SyntaxKind.PragmaWarningDirectiveTrivia:
              case SyntaxKind.PragmaChecksumDirectiveTrivia:
                break;
              default:
                return false;
            }
            break;
        }
        return true;
      }
    }

    /// <summary>
    /// Matches only DisabledTextTrivia, the text Roslyn keeps for an inactive
    /// conditional-compilation branch. Every other kind gives false, end-of-line trivia included.
    /// </summary>
    [Serializable]
    internal sealed class IsEndOfLineTrivia4 : FSharpFunc<SyntaxTrivia, bool>
    {
      [DebuggerNonUserCode]
      internal IsEndOfLineTrivia4()
      {
      }

      public override bool Invoke(SyntaxTrivia t)
      {
        return t.Kind() == SyntaxKind.DisabledTextTrivia;
      }
    }

    /// <summary>
    /// Acts as a step for a list collect. It returns a one-element list holding the trivia when the
    /// isTrivia check passes, and an empty list otherwise, so rejected trivia drop out of the
    /// collected result.
    /// </summary>
    [Serializable]
    internal sealed class SelectTrivia : FSharpFunc<SyntaxTrivia, FSharpList<SyntaxTrivia>>
    {
      /// <summary>
      /// Generic type function. It must specialize to a curried function that takes a trivia and
      /// then a list of predicates, or the explicit cast in Invoke throws.
      /// </summary>
      public FSharpTypeFunc isTrivia;

      [DebuggerNonUserCode]
      internal SelectTrivia(FSharpTypeFunc isTrivia)
      {
        this.isTrivia = isTrivia;
      }

      public override FSharpList<SyntaxTrivia> Invoke(SyntaxTrivia trivia)
      {
        bool flag;
        // Passes the predicates in the order comment, directive, disabled text. A fresh list and
        // fresh predicate instances are built on every call.
        FSharpList<FSharpFunc<SyntaxTrivia, bool>> funcs = FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new FormattingTrivia.IsLayoutTrivia(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new FormattingTrivia.IsCommentTrivia2(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new FormattingTrivia.IsEndOfLineTrivia4(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Empty)));
        FSharpTypeFunc typeFunc = this.isTrivia;
        SyntaxTrivia current = trivia;
        // Specializes the type function to SyntaxTrivia, then applies it to the trivia and the
        // predicate list in two curried steps. The boolean it returns alone decides whether the
        // trivia is kept.
        flag = ((FSharpFunc<SyntaxTrivia, FSharpFunc<FSharpList<FSharpFunc<SyntaxTrivia, bool>>, bool>>) typeFunc.Specialize<SyntaxTrivia>()).Invoke(current).Invoke(funcs);
        if (flag)
        {
          // Keeps the original trivia value unchanged, so the caller sees the same trivia it
          // passed in.
          return FSharpList<SyntaxTrivia>.Cons(trivia, FSharpList<SyntaxTrivia>.Empty);
        }
        return FSharpList<SyntaxTrivia>.Empty;
      }
    }

    /// <summary>
    /// Maps an optional trivia through getSeparatorTrivia. None stays None without calling the
    /// function, and Some t becomes Some of the list that the function returns for t.
    /// </summary>
    [Serializable]
    internal sealed class MapSeparatorTrivia : FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<FSharpList<SyntaxTrivia>>>
    {
      /// <summary>
      /// Function from a trivia to its separator trivia list. It is supplied at construction and
      /// called at most once per Invoke.
      /// </summary>
      public FSharpFunc<SyntaxTrivia, FSharpList<SyntaxTrivia>> getSeparatorTrivia;

      [DebuggerNonUserCode]
      internal MapSeparatorTrivia(FSharpFunc<SyntaxTrivia, FSharpList<SyntaxTrivia>> getSeparatorTrivia)
      {
        this.getSeparatorTrivia = getSeparatorTrivia;
      }

      public override FSharpOption<FSharpList<SyntaxTrivia>> Invoke(FSharpOption<SyntaxTrivia> option)
      {
        return OptionModule.Map<SyntaxTrivia, FSharpList<SyntaxTrivia>>(this.getSeparatorTrivia, option);
      }
    }

    /// <summary>
    /// Unwraps an optional trivia list, returning defaultValue when the option is None. A Some that
    /// holds an empty list returns that empty list and does not fall back to the default.
    /// </summary>
    [Serializable]
    internal sealed class DefaultTriviaList : FSharpFunc<FSharpOption<FSharpList<SyntaxTrivia>>, FSharpList<SyntaxTrivia>>
    {
      /// <summary>
      /// The list returned whenever the input option is None.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpList<SyntaxTrivia> defaultValue;

      [DebuggerNonUserCode]
      internal DefaultTriviaList(FSharpList<SyntaxTrivia> defaultValue)
      {
        this.defaultValue = defaultValue;
      }

      public override FSharpList<SyntaxTrivia> Invoke(FSharpOption<FSharpList<SyntaxTrivia>> arg)
      {
        return Operators.DefaultArg<FSharpList<SyntaxTrivia>>(arg, this.defaultValue);
      }
    }

    /// <summary>
    /// Composes First and then Second into one function from an optional trivia to a list. When it
    /// is built from a MapSeparatorTrivia and a DefaultTriviaList, None becomes the default list
    /// and Some t becomes the separator list for t.
    /// </summary>
    [Serializable]
    internal sealed class TriviaOptionPipeline : FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<FSharpList<SyntaxTrivia>>> First;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<FSharpOption<FSharpList<SyntaxTrivia>>, FSharpList<SyntaxTrivia>> Second;

      [DebuggerNonUserCode]
      internal TriviaOptionPipeline(FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<FSharpList<SyntaxTrivia>>> first, FSharpFunc<FSharpOption<FSharpList<SyntaxTrivia>>, FSharpList<SyntaxTrivia>> second)
      {
        this.First = first;
        this.Second = second;
      }

      public override FSharpList<SyntaxTrivia> Invoke(FSharpOption<SyntaxTrivia> x)
      {
        // Second receives First's output directly. The types of the two fields only line up in
        // this order, so the steps cannot be swapped.
        return this.Second.Invoke(this.First.Invoke(x));
      }
    }

    /// <summary>
    /// Root of a chain of type functions. Each Specialize call fixes one more type parameter and
    /// returns the next level, which keeps references to every earlier level. Five calls, for a
    /// through e in that order, end in a DirectiveWalkerStartClosure.
    /// </summary>
    [Serializable]
    internal sealed class FunctionSpecializer : FSharpTypeFunc
    {
      [DebuggerNonUserCode]
      internal FunctionSpecializer()
      {
      }

      [DebuggerNonUserCode]
      public override object Specialize<a>()
      {
        // Passes itself to the next level so that the root reference travels down the whole chain.
        return new FormattingTrivia.FunctionSpecializerOne<a>(this);
      }
    }

    /// <summary>
    /// Second level of the chain, with type a fixed. It holds the root so that later levels can
    /// carry it forward.
    /// </summary>
    [Serializable]
    internal sealed class FunctionSpecializerOne<a> : FSharpTypeFunc
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FormattingTrivia.FunctionSpecializer OuterSpecializer;

      [DebuggerNonUserCode]
      internal FunctionSpecializerOne(FormattingTrivia.FunctionSpecializer outerSpecializer)
      {
        this.OuterSpecializer = outerSpecializer;
      }

      [DebuggerNonUserCode]
      public override object Specialize<b>()
      {
        // Hands on the root and this level, fixing type b for the third level.
        return new FormattingTrivia.FunctionSpecializerTwo<a, b>(this.OuterSpecializer, this);
      }
    }

    /// <summary>
    /// Third level of the chain, with types a and b fixed. It passes the root and the first level
    /// along.
    /// </summary>
    [Serializable]
    internal sealed class FunctionSpecializerTwo<a, b> : FSharpTypeFunc
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FormattingTrivia.FunctionSpecializer OuterTypeSpecializer;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FormattingTrivia.FunctionSpecializerOne<a> InnerTypeSpecializer;

      [DebuggerNonUserCode]
      internal FunctionSpecializerTwo(FormattingTrivia.FunctionSpecializer outerTypeSpecializer, FormattingTrivia.FunctionSpecializerOne<a> innerTypeSpecializer)
      {
        this.OuterTypeSpecializer = outerTypeSpecializer;
        this.InnerTypeSpecializer = innerTypeSpecializer;
      }

      [DebuggerNonUserCode]
      public override object Specialize<c>()
      {
        // Adds this level to the references carried forward and fixes type c.
        return new FormattingTrivia.FunctionSpecializerThree<a, b, c>(this.OuterTypeSpecializer, this.InnerTypeSpecializer, this);
      }
    }

    /// <summary>
    /// Fourth level of the chain, with types a, b and c fixed.
    /// </summary>
    [Serializable]
    internal sealed class FunctionSpecializerThree<a, b, c> : FSharpTypeFunc
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FormattingTrivia.FunctionSpecializer RootSpecializer;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FormattingTrivia.FunctionSpecializerOne<a> LevelOneSpecializer;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FormattingTrivia.FunctionSpecializerTwo<a, b> LevelTwoSpecializer;

      [DebuggerNonUserCode]
      internal FunctionSpecializerThree(FormattingTrivia.FunctionSpecializer rootSpecializer, FormattingTrivia.FunctionSpecializerOne<a> levelOneSpecializer, FormattingTrivia.FunctionSpecializerTwo<a, b> levelTwoSpecializer)
      {
        this.RootSpecializer = rootSpecializer;
        this.LevelOneSpecializer = levelOneSpecializer;
        this.LevelTwoSpecializer = levelTwoSpecializer;
      }

      [DebuggerNonUserCode]
      public override object Specialize<d>()
      {
        // Fixes type d and passes all four earlier references to the last type-function level.
        return new FormattingTrivia.FunctionSpecializerFour<a, b, c, d>(this.RootSpecializer, this.LevelOneSpecializer, this.LevelTwoSpecializer, this);
      }
    }

    /// <summary>
    /// Last type-function level. Specializing e yields the two-argument closure rather than another
    /// type function.
    /// </summary>
    [Serializable]
    internal sealed class FunctionSpecializerFour<a, b, c, d> : FSharpTypeFunc
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FormattingTrivia.FunctionSpecializer RootTypeSpecializer;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FormattingTrivia.FunctionSpecializerOne<a> LevelOneTypeSpecializer;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FormattingTrivia.FunctionSpecializerTwo<a, b> LevelTwoTypeSpecializer;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FormattingTrivia.FunctionSpecializerThree<a, b, c> LevelThreeTypeSpecializer;

      [DebuggerNonUserCode]
      internal FunctionSpecializerFour(FormattingTrivia.FunctionSpecializer rootTypeSpecializer, FormattingTrivia.FunctionSpecializerOne<a> levelOneTypeSpecializer, FormattingTrivia.FunctionSpecializerTwo<a, b> levelTwoTypeSpecializer, FormattingTrivia.FunctionSpecializerThree<a, b, c> levelThreeTypeSpecializer)
      {
        this.RootTypeSpecializer = rootTypeSpecializer;
        this.LevelOneTypeSpecializer = levelOneTypeSpecializer;
        this.LevelTwoTypeSpecializer = levelTwoTypeSpecializer;
        this.LevelThreeTypeSpecializer = levelThreeTypeSpecializer;
      }

      [DebuggerNonUserCode]
      public override object Specialize<e>()
      {
        // After this call, all five type parameters are fixed and the result can be invoked with
        // two arguments.
        return new FormattingTrivia.DirectiveWalkerStartClosure<a, b, c, d, e>(this.RootTypeSpecializer, this.LevelOneTypeSpecializer, this.LevelTwoTypeSpecializer, this.LevelThreeTypeSpecializer, this);
      }
    }

    /// <summary>
    /// Two-argument closure that builds the initial tuple for a directive walker from the two
    /// values it is given.
    /// </summary>
    [Serializable]
    internal sealed class DirectiveWalkerStartClosure<a, b, c, d, e> : OptimizedClosures.FSharpFunc<a, b, Tuple<FormattingTrivia.DirectiveWalkerState, a, b, Tuple<FSharpList<c>, FSharpOption<d>, FSharpList<e>>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FormattingTrivia.FunctionSpecializer RootSpecializerSeven;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FormattingTrivia.FunctionSpecializerOne<a> LevelOneSpecializerSeven;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FormattingTrivia.FunctionSpecializerTwo<a, b> LevelTwoSpecializerSeven;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FormattingTrivia.FunctionSpecializerThree<a, b, c> LevelThreeSpecializerSeven;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FormattingTrivia.FunctionSpecializerFour<a, b, c, d> LevelFourSpecializerSeven;

      [DebuggerNonUserCode]
      internal DirectiveWalkerStartClosure(FormattingTrivia.FunctionSpecializer rootSpecializer, FormattingTrivia.FunctionSpecializerOne<a> levelOneSpecializer, FormattingTrivia.FunctionSpecializerTwo<a, b> levelTwoSpecializer, FormattingTrivia.FunctionSpecializerThree<a, b, c> levelThreeSpecializer, FormattingTrivia.FunctionSpecializerFour<a, b, c, d> levelFourSpecializer)
      {
        this.RootSpecializerSeven = rootSpecializer;
        this.LevelOneSpecializerSeven = levelOneSpecializer;
        this.LevelTwoSpecializerSeven = levelTwoSpecializer;
        this.LevelThreeSpecializerSeven = levelThreeSpecializer;
        this.LevelFourSpecializerSeven = levelFourSpecializer;
      }

      /// <summary>
      /// Returns (Start, collected, removedEols, ([], None, [])). For example, Invoke(x, y) gives
      /// the state Start with x and y in the second and third slots, two empty lists and a None
      /// between them.
      /// </summary>
      public override Tuple<FormattingTrivia.DirectiveWalkerState, a, b, Tuple<FSharpList<c>, FSharpOption<d>, FSharpList<e>>> Invoke(a collected, b removedEols)
      {
        // The null in the inner tuple is how F# represents None for FSharpOption<d>.
        var result = new Tuple<FormattingTrivia.DirectiveWalkerState, a, b, Tuple<FSharpList<c>, FSharpOption<d>, FSharpList<e>>>(FormattingTrivia.DirectiveWalkerState.Start, collected, removedEols, new Tuple<FSharpList<c>, FSharpOption<d>, FSharpList<e>>(FSharpList<c>.Empty, null, FSharpList<e>.Empty));
        return result;
      }
    }

    /// <summary>
    /// Type function whose only job is to produce a SelectRegionCount for the requested type a.
    /// </summary>
    [Serializable]
    internal sealed class RegionTypeSpecializer : FSharpTypeFunc
    {
      [DebuggerNonUserCode]
      internal RegionTypeSpecializer()
      {
      }

      [DebuggerNonUserCode]
      public override object Specialize<a>()
      {
        // Each specialization creates a new closure that holds a reference back to this
        // specializer.
        return new FormattingTrivia.SelectRegionCount<a>(this);
      }
    }

    /// <summary>
    /// Chooses between two values of the same type according to the kind of an optional directive
    /// trivia.
    /// </summary>
    [Serializable]
    internal sealed class SelectRegionCount<a> : OptimizedClosures.FSharpFunc<a, a, FSharpOption<SyntaxTrivia>, FSharpOption<a>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FormattingTrivia.RegionTypeSpecializer RegionSpecializer;

      [DebuggerNonUserCode]
      internal SelectRegionCount(FormattingTrivia.RegionTypeSpecializer regionSpecializer)
      {
        this.RegionSpecializer = regionSpecializer;
      }

      /// <summary>
      /// regionCount and endRegionCount share type a, and which one is returned depends only on
      /// dir.
      /// </summary>
      public override FSharpOption<a> Invoke(a regionCount, a endRegionCount, FSharpOption<SyntaxTrivia> dir)
      {
        FSharpOption<SyntaxTrivia> option;
        SyntaxTrivia syntaxTrivia;
        // A null option is F#'s None, so when no directive is given the result is None.
        if (dir != null)
        {
          option = dir;
          syntaxTrivia = option.Value;
          // Worked case: with counts 3 and 5, a #region directive gives Some 3, an #endregion
          // gives Some 5, and any other kind, such as #if, gives None.
          switch (syntaxTrivia.Kind())
          {
            case SyntaxKind.RegionDirectiveTrivia:
              return FSharpOption<a>.Some(regionCount);
            case SyntaxKind.EndRegionDirectiveTrivia:
              return FSharpOption<a>.Some(endRegionCount);
            default:
              // Returning null here is None, the same result as having no directive at all.
              return null;
          }
        }
        return null;
      }
    }

    /// <summary>
    /// Same check as IsLayoutTrivia: true for single-line comments, multi-line comments and both
    /// kinds of documentation comment, false for anything else.
    /// </summary>
    [Serializable]
    internal sealed class IsLayoutTriviaAlt : FSharpFunc<SyntaxTrivia, bool>
    {
      [DebuggerNonUserCode]
      internal IsLayoutTriviaAlt()
      {
      }

      public override bool Invoke(SyntaxTrivia t)
      {
        bool flag;
        if (t.Kind() == SyntaxKind.SingleLineCommentTrivia)
        {
          flag = true;
        }
        else
        {
          flag = t.Kind() == SyntaxKind.MultiLineCommentTrivia;
        }
        if (flag)
        {
          return true;
        }
        if (t.Kind() == SyntaxKind.SingleLineDocumentationCommentTrivia)
        {
          return true;
        }
        return t.Kind() == SyntaxKind.MultiLineDocumentationCommentTrivia;
      }
    }

    /// <summary>
    /// Same directive set as IsCommentTrivia2. A kind outside both case groups returns false.
    /// </summary>
    [Serializable]
    internal sealed class IsCommentTriviaAlt : FSharpFunc<SyntaxTrivia, bool>
    {
      [DebuggerNonUserCode]
      internal IsCommentTriviaAlt()
      {
      }

      public override bool Invoke(SyntaxTrivia trivia)
      {
        SyntaxKind kind = trivia.Kind();
        // Both switches fall through to the shared return of true, so the order of the case labels
        // does not affect the result.
        switch (kind)
        {
          case SyntaxKind.IfDirectiveTrivia:
          case SyntaxKind.ElifDirectiveTrivia:
          case SyntaxKind.ElseDirectiveTrivia:
          case SyntaxKind.EndIfDirectiveTrivia:
          case SyntaxKind.RegionDirectiveTrivia:
          case SyntaxKind.EndRegionDirectiveTrivia:
            break;
          default:
            switch (kind)
            {
              case SyntaxKind.ErrorDirectiveTrivia:
              case SyntaxKind.WarningDirectiveTrivia:
              case SyntaxKind.LineDirectiveTrivia:
              case SyntaxKind.PragmaWarningDirectiveTrivia:
              case SyntaxKind.PragmaChecksumDirectiveTrivia:
                break;
              default:
                return false;
            }
            break;
        }
        return true;
      }
    }

    /// <summary>
    /// Same comment check as IsLayoutTrivia and IsLayoutTriviaAlt, evaluated in the same order,
    /// ordinary comments first.
    /// </summary>
    [Serializable]
    internal sealed class IsLayoutTriviaSecond : FSharpFunc<SyntaxTrivia, bool>
    {
      [DebuggerNonUserCode]
      internal IsLayoutTriviaSecond()
      {
      }

      public override bool Invoke(SyntaxTrivia t)
      {
        bool flag;
        if (t.Kind() == SyntaxKind.SingleLineCommentTrivia)
        {
          flag = true;
        }
        else
        {
          flag = t.Kind() == SyntaxKind.MultiLineCommentTrivia;
        }
        if (flag)
        {
          return true;
        }
        if (t.Kind() == SyntaxKind.SingleLineDocumentationCommentTrivia)
        {
          return true;
        }
        return t.Kind() == SyntaxKind.MultiLineDocumentationCommentTrivia;
      }
    }

    /// <summary>
    /// Same directive set as IsCommentTrivia2 and IsCommentTriviaAlt. All eleven listed kinds give
    /// true.
    /// </summary>
    [Serializable]
    internal sealed class IsCommentTriviaSecond : FSharpFunc<SyntaxTrivia, bool>
    {
      [DebuggerNonUserCode]
      internal IsCommentTriviaSecond()
      {
      }

      public override bool Invoke(SyntaxTrivia trivia)
      {
        SyntaxKind kind = trivia.Kind();
        switch (kind)
        {
          case SyntaxKind.IfDirectiveTrivia:
          case SyntaxKind.ElifDirectiveTrivia:
          case SyntaxKind.ElseDirectiveTrivia:
          case SyntaxKind.EndIfDirectiveTrivia:
          case SyntaxKind.RegionDirectiveTrivia:
          case SyntaxKind.EndRegionDirectiveTrivia:
            break;
          default:
            switch (kind)
            {
              case SyntaxKind.ErrorDirectiveTrivia:
              case SyntaxKind.WarningDirectiveTrivia:
              case SyntaxKind.LineDirectiveTrivia:
              case SyntaxKind.PragmaWarningDirectiveTrivia:
              case SyntaxKind.PragmaChecksumDirectiveTrivia:
                break;
              default:
                return false;
            }
            break;
        }
        return true;
      }
    }

    [Serializable]
    internal sealed partial class SpacingResolver : FSharpFunc<Unit, FSharpOption<int>>
    {
      /// <summary>
      /// State of a closure from unit to an optional int. All nine values are fixed at construction
      /// and stored as given.
      /// </summary>
      public int within;

      public int around;

      /// <summary>
      /// Generic type function, supplied at construction like the other fields.
      /// </summary>
      public FSharpTypeFunc isTrivia;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int FirstPattern;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int SecondPattern;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int ThirdPattern;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int FourthPattern;

      /// <summary>
      /// Two separator trivia, passed to the constructor in the order sep2 then sep1.
      /// </summary>
      public SyntaxTrivia sep2Trivia;

      public SyntaxTrivia sep1Trivia;

      /// <summary>
      /// Takes the values in field order and assigns each one to the field of the same name without
      /// validation. The four pattern values go to FirstPattern through FourthPattern.
      /// </summary>
      [DebuggerNonUserCode]
      internal SpacingResolver(int within, int around, FSharpTypeFunc isTrivia, int firstPattern, int secondPattern, int thirdPattern, int fourthPattern, SyntaxTrivia sep2Trivia, SyntaxTrivia sep1Trivia)
      {
        this.within = within;
        this.around = around;
        this.isTrivia = isTrivia;
        this.FirstPattern = firstPattern;
        this.SecondPattern = secondPattern;
        this.ThirdPattern = thirdPattern;
        this.FourthPattern = fourthPattern;
        this.sep2Trivia = sep2Trivia;
        this.sep1Trivia = sep1Trivia;
      }
    }
  }
}
