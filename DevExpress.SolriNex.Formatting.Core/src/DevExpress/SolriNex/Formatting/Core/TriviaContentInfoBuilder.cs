/*
 * Builds a TriviaContentInfo summary of the trivia between two tokens: the line-break count, the
 * spaces, tabs and other whitespace after the last break, the width of the last line, and flags
 * for comments, disabled text, directives and skipped tokens. Build takes token1's trailing and
 * token2's leading trivia. The list Update folds each trivia in order through the single-trivia
 * Update, which dispatches on kind and resets the trailing counts whenever a line ends.
 */
using System;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.CodeAnalysis;
using static Microsoft.CodeAnalysis.CSharp.SyntaxKind;
using O = Microsoft.CodeAnalysis.Options;

using DevExpress.SolriNex.Formatting.Core;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Text;

namespace DevExpress.SolriNex.Formatting.Core {
	[Serializable]
	public partial class TriviaContentInfoBuilder {

		/// <summary>
		/// Returns (spaces, tabs, other), but Item3 is set to 1 rather than incremented, so it only
		/// flags that some other character appeared; two spaces and a tab give (2, 1, 0).
		/// </summary>
		internal static Tuple<int, int, int> CountWhitespace( string str ) =>
			str.Fold( new Tuple<int, int, int>( 0, 0, 0 ),
				( acc, c ) => {
					switch( c ) {
						case ' ': return new Tuple<int, int, int>( acc.Item1 + 1, acc.Item2, acc.Item3 );
						case '\t': return new Tuple<int, int, int>( acc.Item1, acc.Item2 + 1, acc.Item3 );
						default:
							return new Tuple<int, int, int>( acc.Item1, acc.Item2, 1 );
					}
				} );

		internal static TriviaContentInfo UpdateMultiLineTrivia( TriviaContentInfo state, SyntaxTrivia trivia ) {
			var triviaText = trivia.ToString();
			// A comment spanning lines adds one line end however many breaks it holds, and its
			// trailing width becomes the tabSize-aware column of the text after its last newline;
			// without a newline it just adds its full length.
			if( triviaText.Exists( c => c == '\n' ) ) {
				++state.eolCount;
				state.trailingTabCount = 0;
				state.trailingSpaceCount = 0;
				state.trailingOtherSpaceCount = 0;
				state.trailingTriviaLength = 0;
				int tabSize = state.tabSize;
				var lastLine = triviaText.LastIndexOf( '\n' ) is var n
								&& n >= 0
					? triviaText.Substring( n + 1 )
					: triviaText;
				state.trailingTriviaLength =
					string.Equals( lastLine, triviaText )
						? triviaText.Take( triviaText.Length ).Fold( 0, ( acc, c ) => acc.UpdateColumnCount( tabSize, c ) )
						: lastLine.Take( lastLine.Length ).Fold( 0, ( acc, c ) => acc.UpdateColumnCount( tabSize, c ) );
			}
			else
				state.trailingTriviaLength += trivia.FullSpan.Length;
			return state;
		}

		private static TriviaContentInfo StartNewLine( TriviaContentInfo state ) {
			++state.eolCount;
			state.trailingTabCount = 0;
			state.trailingSpaceCount = 0;
			state.trailingOtherSpaceCount = 0;
			state.trailingTriviaLength = 0;
			return state;
		}

		internal static TriviaContentInfo Update( TriviaContentInfo state, SyntaxTrivia trivia ) {
			// Only Span length is added, and the whitespace case below changes the counts but not
			// trailingTriviaLength.
			state.length += trivia.Span.Length;
			switch( trivia.Kind() ) {
				case EndOfLineTrivia:
					return StartNewLine( state );
				case WhitespaceTrivia:
					var counts = CountWhitespace( trivia.ToString() );
					state.trailingSpaceCount += counts.Item1;
					state.trailingTabCount += counts.Item2;
					state.trailingOtherSpaceCount += counts.Item3;
					return state;
				case SingleLineCommentTrivia:
					state.containsComments = true;
					return state;
				case MultiLineCommentTrivia:
				case MultiLineDocumentationCommentTrivia:
					state.containsComments = true;
					return UpdateMultiLineTrivia( state, trivia );
				// Single-line documentation comment trivia ends with its line break, so it starts
				// a new line, as the directives below do.
				case SingleLineDocumentationCommentTrivia:
					state.containsComments = true;
					return StartNewLine( state );
				case DisabledTextTrivia:
				case PreprocessingMessageTrivia:
					state.containsDisabledText = true;
					return state;
				case IfDirectiveTrivia:
				case ElifDirectiveTrivia:
				case ElseDirectiveTrivia:
				case EndIfDirectiveTrivia:
				case RegionDirectiveTrivia:
				case EndRegionDirectiveTrivia:
				case DefineDirectiveTrivia:
				case UndefDirectiveTrivia:
				case ErrorDirectiveTrivia:
				case WarningDirectiveTrivia:
				case LineDirectiveTrivia:
				case PragmaWarningDirectiveTrivia:
				case PragmaChecksumDirectiveTrivia:
				case ReferenceDirectiveTrivia:
				case BadDirectiveTrivia:
					state.containsPreprocessorDirective = true;
					return StartNewLine( state );
				case SkippedTokensTrivia:
					state.containsSkippedTokens = true;
					return state;
				default:
					return state;
			}
		}

		/// <summary>
		/// Order matters: a line end resets the trailing counts, so only trivia after the last
		/// break shapes them.
		/// </summary>
		internal static TriviaContentInfo Update( TriviaContentInfo state, SyntaxTriviaList triviaList ) =>
			triviaList.Fold( state, ( acc, trivia ) => Update( acc, trivia ) );

		public static TriviaContentInfo Build( SyntaxToken token1, SyntaxToken token2, int tabSize ) =>
			Build( token1.TrailingTrivia, token2.LeadingTrivia, tabSize );
	}

}
