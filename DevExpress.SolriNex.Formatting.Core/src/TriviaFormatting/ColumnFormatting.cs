/*
 * Finds the column where a token starts by walking left over the tokens and trivia on its line,
 * and supplies small function objects that fold over characters, trivia and tokens.
 * ComputeColumnAfterTrivia and ComputeColumnAfterTriviaAlt do that walk in a loop.
 * ColumnCalculator takes one step per call and reaches the next step through a factory it holds
 * only as an object. Each of the three factory families is reached through its own binder chain,
 * which takes a SyntaxTokenStream, then a token, then a trivia lookup, then a starting column,
 * passing each argument on unchanged. The trivia lookups choose between the source trivia and the
 * current trivia of one stream, and the accumulators count characters, expand tabs to tab stops or
 * detect line-break characters.
 */
using DevExpress.SolriNex.Formatting.Core;
using Core = DevExpress.SolriNex.Formatting.Core;
using Microsoft.FSharp.Core;
using System;
namespace TriviaFormatting {
    using System.Collections.Generic;
    internal static partial class ColumnFormatting {

        internal static Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Core.TokenContentInfo> GetTokenContentFunc(Core.SyntaxTokenStream @this, Core.ISyntaxTokenStream stream) {
            return new ColumnFormatting.TokenContentInfoFunc(@this,stream);
        }

        /// <summary>
        /// Adds to column the width of every trivia gap and every token between info and the
        /// nearest line boundary on its left, so with column 0 the result is the column at which
        /// info starts. The walk ends at the first gap whose trivia contains a line break, at a
        /// previous token that itself contains line breaks, or at a token whose RawKind is 0. It
        /// only ends if GetPrevious eventually reaches one of these.
        /// </summary>
        internal static int ComputeColumnAfterTrivia<TTrivia>(Core.SyntaxTokenStream @this, Core.ISyntaxTokenStream stream, Core.ITokenInfo info, Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,TTrivia> getTriviaInfo, int column) where TTrivia:Core.ITriviaInfo {
            while (true) {
                // The lookup gets the pair in left-to-right order: the token before, then the
                // token whose start is being measured.
                var prev = info.GetPrevious();
                var triviaInfo = getTriviaInfo.Invoke(Tuple.Create(prev,info));
                var token = prev.Token;
                // A RawKind of 0 is Roslyn's None kind, meaning no real token lies to the left.
                // Only the spaces of the leading trivia are added and the walk stops.
                if (token.RawKind==0) {
                    return column + @this.calcSpaces(triviaInfo);
                } else     if (@this.containsLineBreaks(triviaInfo)) {
                    return column + @this.calcSpaces(triviaInfo);
                } else {
                    var columnAfterTrivia = column + @this.calcSpaces(triviaInfo);
                    // getTokenLength yields a pair: Item1 is the token's length, Item2 whether its
                    // text contains line breaks.
                    var tupledArg = @this.getTokenLength(stream,prev.Token);
                    var length = tupledArg.Item1;
                    var hasLineBreaks = tupledArg.Item2;
                    // A token spanning lines ends the walk once its reported length has been
                    // added. Tokens before it sit on an earlier line.
                    if (hasLineBreaks) {
                       return columnAfterTrivia + length;
                    } else {
                       // Worked trace: column 0, a gap where calcSpaces gives 1, and a single-line
                       // previous token of length 3 give column 4. If the next gap to the left
                       // holds a line break and calcSpaces gives 4, the method returns 8.
                       column = columnAfterTrivia + length;
                       info = prev;
                    }
                }
            }
        }

        /// <summary>
        /// Same walk as ComputeColumnAfterTrivia with its two early exits merged into one
        /// condition. For the same inputs and the same lookups it returns the same column.
        /// </summary>
        internal static int ComputeColumnAfterTriviaAlt<TTrivia>(Core.SyntaxTokenStream @this, Core.ISyntaxTokenStream stream, Core.ITokenInfo info, Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,TTrivia> getTriviaInfo, int column) where TTrivia:Core.ITriviaInfo {
            while (true) {
                var previous = info.GetPrevious();
                var trivia = getTriviaInfo.Invoke(Tuple.Create(previous,info));
                // The || short-circuits, so containsLineBreaks is not consulted when the previous
                // token has RawKind 0, just as in the nested form.
                if (previous.Token.RawKind==0 || @this.containsLineBreaks(trivia)) {
                    return column + @this.calcSpaces(trivia);
                }
                var startColumn = column + @this.calcSpaces(trivia);
                // Item1 is the token length and Item2 reports whether the token contains line
                // breaks.
                var tokenLength = @this.getTokenLength(stream,previous.Token);
                if (tokenLength.Item2) {
                    // A multi-line token closes the walk after its length is added.
                    return startColumn + tokenLength.Item1;
                }
                // The carried column now covers this gap and this token, and the loop repeats with
                // previous as the new right-hand token.
                column = startColumn + tokenLength.Item1;
                info = previous;
            }
        }
        /// <summary>
        /// Fold step for tab expansion: acc is the column reached so far and each character moves
        /// it on. A tab jumps to the next multiple of tabSize and any other character adds one.
        /// </summary>
        [Serializable]internal sealed class TabWidthAccumulator:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int,char,int> {
          /// <summary>
          /// Width of one tab stop, fixed at construction. A value of 0 makes the modulo throw
          /// DivideByZeroException on the first tab.
          /// </summary>
          public int tabSize;
          [System.Diagnostics.DebuggerNonUserCodeAttribute]internal TabWidthAccumulator(int tabSize
          ) {
                this.tabSize = tabSize;
          }
          public override int Invoke(int acc,char elem) {
              switch (elem) {
                 // With tabSize 4: acc 5 gives 5 + 4 - 1 = 8. acc 8 gives 8 + 4 - 0 = 12, so a tab
                 // already on a stop still moves a full width.
                 case '\t': return acc + tabSize - acc % tabSize;
default : return acc + 1;
              }
          }
        }
        /// <summary>
        /// Fold step that tallies characters into a (spaces, tabs, others) triple. Each call
        /// returns a new tuple and leaves the old one untouched.
        /// </summary>
        [Serializable]internal sealed class CharKindCounter:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Tuple<int,int,int>,char,Tuple<int,int,int>> {
          [System.Diagnostics.DebuggerNonUserCodeAttribute]internal CharKindCounter() {
          }
          public override Tuple<int,int,int> Invoke(Tuple<int,int,int> tupledArg,char ch) {
              var spaces = tupledArg.Item1;
              var tabs = tupledArg.Item2;
              var others = tupledArg.Item3;
              switch (ch) {
                     // Starting from (0,0,0), the text "\t a" yields (0,1,0), then (1,1,0), then
                     // (1,1,1). Carriage returns and line feeds fall into the third count.
                     case '\t': return new Tuple<int,int,int>(spaces, tabs + 1, others);
 case ' ': return new Tuple<int,int,int>(spaces + 1, tabs, others);
default : return new Tuple<int,int,int>(spaces, tabs, others + 1);
              }
          }
        }
        /// <summary>
        /// Predicate that is true only for '\r' and '\n'. Other Unicode line separators return
        /// false, and "\r\n" matches twice when tested per character.
        /// </summary>
        [Serializable]internal sealed class NewLineCharTest:Microsoft.FSharp.Core.FSharpFunc<char,bool> {
          [System.Diagnostics.DebuggerNonUserCodeAttribute]internal NewLineCharTest() {
          }
          public override bool Invoke(char ch) {
              switch (ch) {
                 case '\r':
 case '\n': return true;
default : return false;
              }
          }
        }
        /// <summary>
        /// Same tab-stop rule as TabWidthAccumulator, used as a fold step over characters.
        /// </summary>
        [Serializable]internal sealed class TabAlignAccumulator:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int,char,int> {
          public int tabSize;
          [System.Diagnostics.DebuggerNonUserCodeAttribute]internal TabAlignAccumulator(int tabSize
          ) {
                this.tabSize = tabSize;
          }
          public override int Invoke(int acc,char elem) {
              switch (elem) {
                 // With tabSize 8: acc 3 gives 3 + 8 - 3 = 8, and a plain character after that
                 // gives 9.
                 case '\t': return acc + tabSize - acc % tabSize;
default : return acc + 1;
              }
          }
        }
        /// <summary>
        /// Same tab-stop rule again, with its own tab width captured at construction.
        /// </summary>
        [Serializable]internal sealed class TabExpandAccumulator:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int,char,int> {
          public int tabSize;
          [System.Diagnostics.DebuggerNonUserCodeAttribute]internal TabExpandAccumulator(int tabSize
          ) {
                this.tabSize = tabSize;
          }
          public override int Invoke(int acc,char elem) {
              switch (elem) {
                 // With tabSize 2: acc 0 gives 2, and acc 1 also gives 2, because the tab fills
                 // out the current stop.
                 case '\t': return acc + tabSize - acc % tabSize;
default : return acc + 1;
              }
          }
        }
        /// <summary>
        /// Adapts TriviaContentInfoBuilder.Update to the two-argument fold shape, so trivia items
        /// can be folded one by one into a TriviaContentInfo. The state returned by one call is the
        /// state passed to the next.
        /// </summary>
        [Serializable]internal sealed class TriviaContentAccumulator:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Core.TriviaContentInfo,Microsoft.CodeAnalysis.SyntaxTrivia,Core.TriviaContentInfo> {
          [System.Diagnostics.DebuggerNonUserCodeAttribute]internal TriviaContentAccumulator() {
          }
          public override Core.TriviaContentInfo Invoke(Core.TriviaContentInfo state,Microsoft.CodeAnalysis.SyntaxTrivia trivia) {
              return Core.TriviaContentInfoBuilder.Update(state,trivia);
          }
        }
        /// <summary>
        /// Fold step that records each token with its position in a dictionary supplied by the
        /// caller. Entries are written into that shared map and not into a copy.
        /// </summary>
        [Serializable]internal sealed class TokenIndexMapAdder:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int,Microsoft.CodeAnalysis.SyntaxToken,Microsoft.FSharp.Core.Unit> {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public Dictionary<Microsoft.CodeAnalysis.SyntaxToken,int> map;
          [System.Diagnostics.DebuggerNonUserCodeAttribute]internal TokenIndexMapAdder(Dictionary<Microsoft.CodeAnalysis.SyntaxToken,int> map
          ) {
                this.map = map;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(int idx,Microsoft.CodeAnalysis.SyntaxToken elem) {
              // Dictionary.Add throws ArgumentException if the same token key is already present,
              // so each token may appear only once in the sequence.
              map.Add(elem,idx);
              // F# represents the unit value as null at run time, so this is the normal result.
              return null;
          }
        }
        [Serializable]internal sealed partial class ColumnCalculator<TTrivia>:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Core.ISyntaxTokenStream,Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,TTrivia>,int,int> where TTrivia:Core.ITriviaInfo {
          /// <summary>
          /// Stream whose calcSpaces, containsLineBreaks and getTokenLength measure every step of
          /// this walk.
          /// </summary>
          public Core.SyntaxTokenStream @this;
          /// <summary>
          /// Stored untyped and cast to ColumnCalcFactoryBase on each recursive step. Anything else
          /// here throws InvalidCastException once a step needs to continue.
          /// </summary>
          public object getColumnInner;
          internal ColumnCalculator(Core.SyntaxTokenStream @this, object getColumnInner)
          {
              this.@this = @this;
              this.getColumnInner = getColumnInner;
          }
          /// <summary>
          /// Takes one step of the leftward walk and hands the rest to a fresh calculator. The
          /// stopping rules match ComputeColumnAfterTrivia, but each further token costs one nested
          /// call instead of a loop pass.
          /// </summary>
          public override int Invoke(Core.ISyntaxTokenStream stream,Core.ITokenInfo info,Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,TTrivia> getTriviaInfo,int column) {
              var prev = info.GetPrevious();
              var triviaInfo = getTriviaInfo.Invoke(Tuple.Create(prev,info));
              var token = prev.Token;
              // RawKind 0 (Roslyn's None) means no real token to the left, so only the trivia
              // spaces count.
              if (token.RawKind==0) {
                  return column + @this.calcSpaces(triviaInfo);
              } else     {
                  // Upcasting to ITriviaInfo lets the generic trivia go to containsLineBreaks.
                  Core.ITriviaInfo trivia = triviaInfo;
                  if (@this.containsLineBreaks(trivia)) {
                      return column + @this.calcSpaces(triviaInfo);
                  } else        {
                      var columnAfterTrivia = column + @this.calcSpaces(triviaInfo);
                      var tupledArg = @this.getTokenLength(stream,prev.Token);
                      var length = tupledArg.Item1;
                      var hasLineBreaks = tupledArg.Item2;
                      // A token containing line breaks ends the walk once its length has been
                      // added.
                      if (hasLineBreaks) {
                         return columnAfterTrivia + length;
                      } else {
                         // DirectInvoke builds a new ColumnCalculator over the same @this and
                         // getColumnInner. InvokeFast applies all four arguments in one call,
                         // since the target is a four-argument closure, with prev as the new token
                         // and the widened column as the new start.
                         return Microsoft.FSharp.Core.FSharpFunc<Core.ISyntaxTokenStream,Core.ITokenInfo>.InvokeFast<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,TTrivia>,int,int>(((ColumnFormatting.ColumnCalcFactoryBase)getColumnInner).DirectInvoke<TTrivia>(),stream,prev,getTriviaInfo,columnAfterTrivia + length);
                      }
                  }
              }
          }
        }
        /// <summary>
        /// Abstract base that lets a generic method be called through an object reference.
        /// ColumnCalculator and ColumnCalcBinder reach the factory only through this type.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Closure)]
        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]internal abstract class ColumnCalcFactoryBase {
          /// <summary>
          /// Returns the column function in curried form: stream, then token, then trivia lookup,
          /// then starting column, giving an int.
          /// </summary>
          internal abstract Microsoft.FSharp.Core.FSharpFunc<Core.ISyntaxTokenStream,Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,TTrivia>,Microsoft.FSharp.Core.FSharpFunc<int,int>>>> DirectInvoke < TTrivia >() where TTrivia:Core.ITriviaInfo;
        }
        /// <summary>
        /// Creates ColumnCalculator instances that carry this factory's two fields. When
        /// getColumnInner refers to this same factory, each step builds the next from it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Closure)]
        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]internal sealed class ColumnCalcFactory:ColumnCalcFactoryBase {
          public Core.SyntaxTokenStream @this;
          public object getColumnInner;
          internal ColumnCalcFactory(Core.SyntaxTokenStream @this, object getColumnInner)
          {
              this.@this = @this;
              this.getColumnInner = getColumnInner;
          }
          /// <summary>
          /// A new calculator is allocated on every call, specialised to the requested trivia type.
          /// </summary>
          internal override Microsoft.FSharp.Core.FSharpFunc<Core.ISyntaxTokenStream,Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,TTrivia>,Microsoft.FSharp.Core.FSharpFunc<int,int>>>> DirectInvoke < TTrivia >() {
              return new ColumnFormatting.ColumnCalculator<TTrivia>(@this,getColumnInner);
          }
        }
        /// <summary>
        /// Last link of the first binder chain: takes the starting column and passes it to the
        /// inner function, whose result is the computed column.
        /// </summary>
        [Serializable]internal sealed class ColumnOffsetWrapper:Microsoft.FSharp.Core.FSharpFunc<int,int> {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public Microsoft.FSharp.Core.FSharpFunc<int,int> Inner;
          [System.Diagnostics.DebuggerNonUserCodeAttribute]internal ColumnOffsetWrapper(Microsoft.FSharp.Core.FSharpFunc<int,int> inner
          ) {
                this.Inner = inner;
          }
          public override int Invoke(int column) {
              return Inner.Invoke(column);
          }
        }
        /// <summary>
        /// Applies the trivia lookup to the inner curried function and wraps what remains so that
        /// only the column is still missing.
        /// </summary>
        [Serializable]internal sealed class ColumnOffsetBinder:Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>> {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>> Inner;
          [System.Diagnostics.DebuggerNonUserCodeAttribute]internal ColumnOffsetBinder(Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>> inner
          ) {
                this.Inner = inner;
          }
          public override Microsoft.FSharp.Core.FSharpFunc<int,int> Invoke(Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo> getTriviaInfo) {
              var next = Inner.Invoke(getTriviaInfo);
              return new ColumnFormatting.ColumnOffsetWrapper(next);
          }
        }
        /// <summary>
        /// Applies the token to the inner curried function and wraps the remainder in
        /// ColumnOffsetBinder.
        /// </summary>
        [Serializable]internal sealed class TokenColumnBinder:Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>>> {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>>> Inner;
          [System.Diagnostics.DebuggerNonUserCodeAttribute]internal TokenColumnBinder(Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>>> inner
          ) {
                this.Inner = inner;
          }
          public override Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>> Invoke(Core.ITokenInfo info) {
              var next = Inner.Invoke(info);
              return new ColumnFormatting.ColumnOffsetBinder(next);
          }
        }
        /// <summary>
        /// Entry of the first binder chain. The factory is fixed to ITriviaInfo as the trivia type,
        /// and the given SyntaxTokenStream is applied as the ISyntaxTokenStream argument.
        /// </summary>
        [Serializable]internal sealed class ColumnCalcBinder:Microsoft.FSharp.Core.FSharpFunc<Core.SyntaxTokenStream,Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>>>> {
          public object getColumnInner;
          [System.Diagnostics.DebuggerNonUserCodeAttribute]internal ColumnCalcBinder(object getColumnInner
          ) {
                this.getColumnInner = getColumnInner;
          }
          public override Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>>> Invoke(Core.SyntaxTokenStream stream) {
              // getColumnInner must be a ColumnCalcFactoryBase here, or the cast throws
              // InvalidCastException.
              var factory = (ColumnFormatting.ColumnCalcFactoryBase)getColumnInner;
              // Invoking the four-argument closure with only the stream partially applies it,
              // following F# optimized-closure behaviour, and returns a function that still needs
              // token, lookup and column.
              var columnFunc = factory.DirectInvoke<Core.ITriviaInfo>().Invoke(stream);
              return new ColumnFormatting.TokenColumnBinder(columnFunc);
          }
        }
        [Serializable]internal sealed partial class SourceTriviaInfoFunc:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Core.ISyntaxTokenStream,Core.ITokenInfo,Core.ITokenInfo,Core.ITriviaInfo> {
          /// <summary>
          /// Stream that answers the trivia query and is also passed to it as the stream argument
          /// when called through TriviaInfoByKindFunc.
          /// </summary>
          public Core.SyntaxTokenStream @this;
          internal SourceTriviaInfoFunc(Core.SyntaxTokenStream @this)
          {
              this.@this = @this;
          }
          /// <summary>
          /// Takes both tokens as separate arguments and returns the trivia that
          /// getSourceTriviaInfoByTokens finds between them.
          /// </summary>
          public override Core.ITriviaInfo Invoke(Core.ISyntaxTokenStream stream,Core.ITokenInfo token1,Core.ITokenInfo token2) {
              return @this.getSourceTriviaInfoByTokens(stream,token1,token2);
          }
        }
        [Serializable]internal sealed partial class CurrentTriviaInfoFunc:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Core.ISyntaxTokenStream,Core.ITokenInfo,Core.ITokenInfo,Core.ITriviaInfo> {
          /// <summary>
          /// Stream that answers the current-trivia query.
          /// </summary>
          public Core.SyntaxTokenStream @this;
          internal CurrentTriviaInfoFunc(Core.SyntaxTokenStream @this)
          {
              this.@this = @this;
          }
          /// <summary>
          /// Reads trivia between the two tokens through getCurrentTriviaInfoByTokens instead of
          /// the source variant.
          /// </summary>
          public override Core.ITriviaInfo Invoke(Core.ISyntaxTokenStream stream,Core.ITokenInfo token1,Core.ITokenInfo token2) {
              return @this.getCurrentTriviaInfoByTokens(stream,token1,token2);
          }
        }
        [Serializable]internal sealed class TriviaInfoByKindFunc:Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo> {
          public Core.SyntaxTokenStream @this;
          /// <summary>
          /// Compared against "source" on every call; no other value is tested.
          /// </summary>
          public string kind;
          internal TriviaInfoByKindFunc(Core.SyntaxTokenStream @this, string kind)
          {
              this.@this = @this;
              this.kind = kind;
          }
          public override Core.ITriviaInfo Invoke(Tuple<Core.ITokenInfo,Core.ITokenInfo> tupledArg) {
              var token1 = tupledArg.Item1;
              var token2 = tupledArg.Item2;
              // string.Equals here is ordinal and case-sensitive. Only the exact text "source"
              // selects source trivia, and null or any other text reads current trivia.
              if (string.Equals(kind,"source")) {
                 Microsoft.FSharp.Core.FSharpFunc<Core.ISyntaxTokenStream,Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Core.ITriviaInfo>>> sourceFunc = new ColumnFormatting.SourceTriviaInfoFunc(@this);
                 // A new closure is allocated on each lookup, and @this is supplied as the stream
                 // argument. The result equals calling getSourceTriviaInfoByTokens directly.
                 return Microsoft.FSharp.Core.FSharpFunc<Core.ISyntaxTokenStream,Core.ITokenInfo>.InvokeFast<Core.ITokenInfo,Core.ITriviaInfo>(sourceFunc,@this,token1,token2);
              } else {
                 Microsoft.FSharp.Core.FSharpFunc<Core.ISyntaxTokenStream,Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Core.ITriviaInfo>>> currentFunc = new ColumnFormatting.CurrentTriviaInfoFunc(@this);
                 // Same shape as the source branch, routed to getCurrentTriviaInfoByTokens.
                 return Microsoft.FSharp.Core.FSharpFunc<Core.ISyntaxTokenStream,Core.ITokenInfo>.InvokeFast<Core.ITokenInfo,Core.ITriviaInfo>(currentFunc,@this,token1,token2);
              }
          }
        }
        [Serializable]internal sealed partial class TokenContentInfoFunc:Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Core.TokenContentInfo> {
          /// <summary>
          /// Object that computes the content information.
          /// </summary>
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public Core.SyntaxTokenStream @this;
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public Core.ISyntaxTokenStream stream;
          internal TokenContentInfoFunc(Core.SyntaxTokenStream @this, Core.ISyntaxTokenStream stream)
          {
              this.@this = @this;
              this.stream = stream;
          }
          /// <summary>
          /// One query per call on the bound objects.
          /// </summary>
          public override Core.TokenContentInfo Invoke(Core.ITokenInfo token) {
              return @this.getTokenContentInfo(stream,token);
          }
        }
        /// <summary>
        /// Forwards each token to the inner content function and returns its result as is.
        /// </summary>
        [Serializable]internal sealed class TokenContentWrapper:Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Core.TokenContentInfo> {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Core.TokenContentInfo> Inner;
          [System.Diagnostics.DebuggerNonUserCodeAttribute]internal TokenContentWrapper(Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Core.TokenContentInfo> inner
          ) {
                this.Inner = inner;
          }
          public override Core.TokenContentInfo Invoke(Core.ITokenInfo token) {
              return Inner.Invoke(token);
          }
        }
        /// <summary>
        /// Takes a SyntaxTokenStream and returns a token-to-content function bound to it.
        /// </summary>
        [Serializable]internal sealed class TokenContentBinder:Microsoft.FSharp.Core.FSharpFunc<Core.SyntaxTokenStream,Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Core.TokenContentInfo>> {
          public Core.SyntaxTokenStream @this;
          internal TokenContentBinder(Core.SyntaxTokenStream @this)
          {
              this.@this = @this;
          }
          public override Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Core.TokenContentInfo> Invoke(Core.SyntaxTokenStream stream) {
              // @this does the work while the incoming stream is the one queried, so the two roles
              // can be filled by different streams.
              var contentFunc = ColumnFormatting.GetTokenContentFunc(@this,stream);
              return new ColumnFormatting.TokenContentWrapper(contentFunc);
          }
        }
        [Serializable]internal sealed partial class ColumnWithTriviaFunc<TTrivia>:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Core.ISyntaxTokenStream,Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,TTrivia>,int,int> where TTrivia:Core.ITriviaInfo {
          /// <summary>
          /// Stream used for spacing, line-break and length measurements during the walk.
          /// </summary>
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public Core.SyntaxTokenStream @this;
          internal ColumnWithTriviaFunc(Core.SyntaxTokenStream @this)
          {
              this.@this = @this;
          }
          /// <summary>
          /// Passes all four arguments to the looping ComputeColumnAfterTrivia, so no nested calls
          /// build up per token.
          /// </summary>
          public override int Invoke(Core.ISyntaxTokenStream stream,Core.ITokenInfo info,Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,TTrivia> getTriviaInfo,int column) {
              return ColumnFormatting.ComputeColumnAfterTrivia<TTrivia>(@this,stream,info,getTriviaInfo,column);
          }
        }
        /// <summary>
        /// Base for the second factory family, used only through the cast in ColumnCalcBinderB.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Closure)]
        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]internal abstract class TriviaColumnFactoryBase {
          internal abstract Microsoft.FSharp.Core.FSharpFunc<Core.ISyntaxTokenStream,Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,TTrivia>,Microsoft.FSharp.Core.FSharpFunc<int,int>>>> DirectInvoke < TTrivia >() where TTrivia:Core.ITriviaInfo;
        }
        /// <summary>
        /// Produces ColumnWithTriviaFunc instances over one stream.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Closure)]
        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]internal sealed class TriviaColumnFactory:TriviaColumnFactoryBase {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public Core.SyntaxTokenStream @this;
          internal TriviaColumnFactory(Core.SyntaxTokenStream @this)
          {
              this.@this = @this;
          }
          /// <summary>
          /// Allocates a new function for each requested trivia type.
          /// </summary>
          internal override Microsoft.FSharp.Core.FSharpFunc<Core.ISyntaxTokenStream,Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,TTrivia>,Microsoft.FSharp.Core.FSharpFunc<int,int>>>> DirectInvoke < TTrivia >() {
              return new ColumnFormatting.ColumnWithTriviaFunc<TTrivia>(@this);
          }
        }
        /// <summary>
        /// Final link of the second chain: passes the starting column to the inner function.
        /// </summary>
        [Serializable]internal sealed class ColumnOffsetWrapperB:Microsoft.FSharp.Core.FSharpFunc<int,int> {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public Microsoft.FSharp.Core.FSharpFunc<int,int> Inner;
          [System.Diagnostics.DebuggerNonUserCodeAttribute]internal ColumnOffsetWrapperB(Microsoft.FSharp.Core.FSharpFunc<int,int> inner
          ) {
                this.Inner = inner;
          }
          public override int Invoke(int column) {
              return Inner.Invoke(column);
          }
        }
        /// <summary>
        /// Applies the trivia lookup and wraps the rest in ColumnOffsetWrapperB.
        /// </summary>
        [Serializable]internal sealed class ColumnOffsetBinderB:Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>> {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>> Inner;
          [System.Diagnostics.DebuggerNonUserCodeAttribute]internal ColumnOffsetBinderB(Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>> inner
          ) {
                this.Inner = inner;
          }
          public override Microsoft.FSharp.Core.FSharpFunc<int,int> Invoke(Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo> getTriviaInfo) {
              var next = Inner.Invoke(getTriviaInfo);
              return new ColumnFormatting.ColumnOffsetWrapperB(next);
          }
        }
        /// <summary>
        /// Applies the token and wraps the rest in ColumnOffsetBinderB.
        /// </summary>
        [Serializable]internal sealed class TokenColumnBinderB:Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>>> {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>>> Inner;
          [System.Diagnostics.DebuggerNonUserCodeAttribute]internal TokenColumnBinderB(Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>>> inner
          ) {
                this.Inner = inner;
          }
          public override Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>> Invoke(Core.ITokenInfo info) {
              var next = Inner.Invoke(info);
              return new ColumnFormatting.ColumnOffsetBinderB(next);
          }
        }
        /// <summary>
        /// Entry of the second chain. Its column function comes from a TriviaColumnFactoryBase with
        /// ITriviaInfo as the trivia type.
        /// </summary>
        [Serializable]internal sealed class ColumnCalcBinderB:Microsoft.FSharp.Core.FSharpFunc<Core.SyntaxTokenStream,Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>>>> {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public object getColumnInner;
          [System.Diagnostics.DebuggerNonUserCodeAttribute]internal ColumnCalcBinderB(object getColumnInner
          ) {
                this.getColumnInner = getColumnInner;
          }
          public override Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>>> Invoke(Core.SyntaxTokenStream stream) {
              // getColumnInner must be a TriviaColumnFactoryBase; any other object throws
              // InvalidCastException.
              var factory = (ColumnFormatting.TriviaColumnFactoryBase)getColumnInner;
              // Supplying only the stream partially applies the four-argument function.
              var columnFunc = factory.DirectInvoke<Core.ITriviaInfo>().Invoke(stream);
              return new ColumnFormatting.TokenColumnBinderB(columnFunc);
          }
        }
        [Serializable]internal sealed class TriviaSourceDispatch:Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo> {
          public Core.SyntaxTokenStream @this;
          internal TriviaSourceDispatch(Core.SyntaxTokenStream @this)
          {
              this.@this = @this;
          }
          public override Core.ITriviaInfo Invoke(Tuple<Core.ITokenInfo,Core.ITokenInfo> tupledArg) {
              var token1 = tupledArg.Item1;
              var token2 = tupledArg.Item2;
              // The two literals differ, so this comparison is false on every call and the
              // current-trivia branch is the one that runs.
              if (string.Equals("current","source")) {
                 Core.ISyntaxTokenStream stream;
                 stream = @this;
                 return @this.getSourceTriviaInfoByTokens(stream,token1,token2);
              } else {
                 Core.ISyntaxTokenStream currentStream;
                 currentStream = @this;
                 // @this is passed both as the receiver and as the stream argument.
                 return @this.getCurrentTriviaInfoByTokens(currentStream,token1,token2);
              }
          }
        }
        [Serializable]internal sealed partial class ColumnWithTriviaCopyFunc<TTrivia>:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Core.ISyntaxTokenStream,Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,TTrivia>,int,int> where TTrivia:Core.ITriviaInfo {
          /// <summary>
          /// Stream used for every measurement in the walk.
          /// </summary>
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public Core.SyntaxTokenStream @this;
          internal ColumnWithTriviaCopyFunc(Core.SyntaxTokenStream @this)
          {
              this.@this = @this;
          }
          /// <summary>
          /// Passes the arguments to ComputeColumnAfterTriviaAlt, the merged-condition loop.
          /// </summary>
          public override int Invoke(Core.ISyntaxTokenStream stream,Core.ITokenInfo info,Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,TTrivia> getTriviaInfo,int column) {
              return ColumnFormatting.ComputeColumnAfterTriviaAlt<TTrivia>(@this,stream,info,getTriviaInfo,column);
          }
        }
        /// <summary>
        /// Base for the third factory family, reached through the cast in ColumnCalcBinderC.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Closure)]
        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]internal abstract class TabColumnFactoryBase {
          internal abstract Microsoft.FSharp.Core.FSharpFunc<Core.ISyntaxTokenStream,Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,TTrivia>,Microsoft.FSharp.Core.FSharpFunc<int,int>>>> DirectInvoke < TTrivia >() where TTrivia:Core.ITriviaInfo;
        }
        /// <summary>
        /// Produces ColumnWithTriviaCopyFunc instances over one stream.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Closure)]
        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]internal sealed class TabColumnFactory:TabColumnFactoryBase {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public Core.SyntaxTokenStream @this;
          internal TabColumnFactory(Core.SyntaxTokenStream @this)
          {
              this.@this = @this;
          }
          /// <summary>
          /// A new function is allocated for each requested trivia type.
          /// </summary>
          internal override Microsoft.FSharp.Core.FSharpFunc<Core.ISyntaxTokenStream,Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,TTrivia>,Microsoft.FSharp.Core.FSharpFunc<int,int>>>> DirectInvoke < TTrivia >() {
              return new ColumnFormatting.ColumnWithTriviaCopyFunc<TTrivia>(@this);
          }
        }
        /// <summary>
        /// Final link of the third chain: forwards the starting column.
        /// </summary>
        [Serializable]internal sealed class ColumnOffsetWrapperC:Microsoft.FSharp.Core.FSharpFunc<int,int> {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public Microsoft.FSharp.Core.FSharpFunc<int,int> Inner;
          [System.Diagnostics.DebuggerNonUserCodeAttribute]internal ColumnOffsetWrapperC(Microsoft.FSharp.Core.FSharpFunc<int,int> inner
          ) {
                this.Inner = inner;
          }
          public override int Invoke(int column) {
              return Inner.Invoke(column);
          }
        }
        /// <summary>
        /// Applies the trivia lookup and wraps the rest in ColumnOffsetWrapperC.
        /// </summary>
        [Serializable]internal sealed class ColumnOffsetBinderC:Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>> {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>> Inner;
          [System.Diagnostics.DebuggerNonUserCodeAttribute]internal ColumnOffsetBinderC(Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>> inner
          ) {
                this.Inner = inner;
          }
          public override Microsoft.FSharp.Core.FSharpFunc<int,int> Invoke(Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo> getTriviaInfo) {
              var next = Inner.Invoke(getTriviaInfo);
              return new ColumnFormatting.ColumnOffsetWrapperC(next);
          }
        }
        /// <summary>
        /// Applies the token and wraps the rest in ColumnOffsetBinderC.
        /// </summary>
        [Serializable]internal sealed class TokenColumnBinderC:Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>>> {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>>> Inner;
          [System.Diagnostics.DebuggerNonUserCodeAttribute]internal TokenColumnBinderC(Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>>> inner
          ) {
                this.Inner = inner;
          }
          public override Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>> Invoke(Core.ITokenInfo info) {
              var next = Inner.Invoke(info);
              return new ColumnFormatting.ColumnOffsetBinderC(next);
          }
        }
        /// <summary>
        /// Entry of the third chain. It resolves a column function from a TabColumnFactoryBase with
        /// ITriviaInfo as the trivia type.
        /// </summary>
        [Serializable]internal sealed class ColumnCalcBinderC:Microsoft.FSharp.Core.FSharpFunc<Core.SyntaxTokenStream,Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>>>> {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public object getColumnInner;
          [System.Diagnostics.DebuggerNonUserCodeAttribute]internal ColumnCalcBinderC(object getColumnInner
          ) {
                this.getColumnInner = getColumnInner;
          }
          public override Microsoft.FSharp.Core.FSharpFunc<Core.ITokenInfo,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo>,Microsoft.FSharp.Core.FSharpFunc<int,int>>> Invoke(Core.SyntaxTokenStream stream) {
              // getColumnInner must be a TabColumnFactoryBase, or the cast throws
              // InvalidCastException.
              var factory = (ColumnFormatting.TabColumnFactoryBase)getColumnInner;
              // Applying only the stream leaves a function awaiting token, lookup and column.
              var columnFunc = factory.DirectInvoke<Core.ITriviaInfo>().Invoke(stream);
              return new ColumnFormatting.TokenColumnBinderC(columnFunc);
          }
        }
        [Serializable]internal sealed class TriviaCurrentOrSourceFunc:Microsoft.FSharp.Core.FSharpFunc<Tuple<Core.ITokenInfo,Core.ITokenInfo>,Core.ITriviaInfo> {
          public Core.SyntaxTokenStream @this;
          internal TriviaCurrentOrSourceFunc(Core.SyntaxTokenStream @this)
          {
              this.@this = @this;
          }
          public override Core.ITriviaInfo Invoke(Tuple<Core.ITokenInfo,Core.ITokenInfo> tupledArg) {
              var token1 = tupledArg.Item1;
              var token2 = tupledArg.Item2;
              // Both literals are the same text, so this is true on every call and source trivia
              // is read.
              if (string.Equals("source","source")) {
                 Core.ISyntaxTokenStream stream;
                 stream = @this;
                 return @this.getSourceTriviaInfoByTokens(stream,token1,token2);
              } else {
                 Core.ISyntaxTokenStream currentStream;
                 currentStream = @this;
                 return @this.getCurrentTriviaInfoByTokens(currentStream,token1,token2);
              }
          }
        }
        /// <summary>
        /// Fold step over token indices that rebuilds text: the token's own text, then the full
        /// text of the trivia between it and the next index.
        /// </summary>
        [Serializable]internal sealed class TokenTextConcatenator:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<string,int,string> {
          public Core.SyntaxTokenStream @this;
          internal TokenTextConcatenator(Core.SyntaxTokenStream @this)
          {
              this.@this = @this;
          }
          public override string Invoke(string acc,int idx) {
              var token1 = @this.getToken(idx);
              // Each step also reads the token at idx + 1, so the caller's index range decides
              // which follower the last token is paired with.
              var token2 = @this.getToken(idx + 1);
              var triviaInfo = @this.GetTriviaInfo(token1,token2);
              // Example: folding from "" over index 0, where token 0 prints "a" and the trivia
              // before token 1 is one space, gives "a ". The next index appends token 1 and its
              // following trivia.
              return (acc + token1.ToString()) + triviaInfo.ToFullString();
          }
        }
        /// <summary>
        /// Same test as NewLineCharTest: true only for '\r' or '\n'.
        /// </summary>
        [Serializable]internal sealed class NewLineCharTestB:Microsoft.FSharp.Core.FSharpFunc<char,bool> {
          [System.Diagnostics.DebuggerNonUserCodeAttribute]internal NewLineCharTestB() {
          }
          public override bool Invoke(char ch) {
              switch (ch) {
                 case '\r':
 case '\n': return true;
default : return false;
              }
          }
        }
        /// <summary>
        /// Same tab-stop rule as the other accumulators, with its own captured width.
        /// </summary>
        [Serializable]internal sealed class TabStopAccumulator:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int,char,int> {
          public int tabSize;
          [System.Diagnostics.DebuggerNonUserCodeAttribute]internal TabStopAccumulator(int tabSize
          ) {
                this.tabSize = tabSize;
          }
          public override int Invoke(int acc,char elem) {
              switch (elem) {
                 // With tabSize 4: acc 7 gives 7 + 4 - 3 = 8, and acc 2 gives 4.
                 case '\t': return acc + tabSize - acc % tabSize;
default : return acc + 1;
              }
          }
        }
        /// <summary>
        /// Same tab-stop rule again. tabSize must not be 0, or the modulo throws.
        /// </summary>
        [Serializable]internal sealed class TabColumnAccumulator:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int,char,int> {
          public int tabSize;
          [System.Diagnostics.DebuggerNonUserCodeAttribute]internal TabColumnAccumulator(int tabSize
          ) {
                this.tabSize = tabSize;
          }
          public override int Invoke(int acc,char elem) {
              switch (elem) {
                 // With tabSize 3: acc 4 gives 4 + 3 - 1 = 6.
                 case '\t': return acc + tabSize - acc % tabSize;
default : return acc + 1;
              }
          }
        }
        /// <summary>
        /// True only for the tab character. Spaces and other whitespace return false.
        /// </summary>
        [Serializable]internal sealed class TabCharTest:Microsoft.FSharp.Core.FSharpFunc<char,bool> {
          [System.Diagnostics.DebuggerNonUserCodeAttribute]internal TabCharTest() {
          }
          public override bool Invoke(char ch) {
              return ch == '\t';
          }
        }
        /// <summary>
        /// Same tab-stop rule as the other tab accumulators.
        /// </summary>
        [Serializable]internal sealed class TabAwareColumnAccumulator:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int,char,int> {
          public int tabSize;
          [System.Diagnostics.DebuggerNonUserCodeAttribute]internal TabAwareColumnAccumulator(int tabSize
          ) {
                this.tabSize = tabSize;
          }
          public override int Invoke(int acc,char elem) {
              switch (elem) {
                 // With tabSize 4: acc 0 gives 4, and acc 4 gives 8.
                 case '\t': return acc + tabSize - acc % tabSize;
default : return acc + 1;
              }
          }
        }
    }
}
