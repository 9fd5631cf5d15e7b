/*
 * Reads a syntax tree's SourceText to give the raw text between two tokens and the column where a
 * token starts; both methods use only the text field, so it must be set first.
 */
using System;
using System.Linq;

using DevExpress.SolriNex.Formatting.Core;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.Text;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Shared.Utilities;
using System.ComponentModel.Composition;
using O = Microsoft.CodeAnalysis.Options;

namespace DevExpress.SolriNex.Formatting.Core {
	[Serializable]
	public partial class SyntaxNodeTextInfo : ISyntaxTreeInfo {
		public string GetText( SyntaxToken token1, SyntaxToken token2 ) {
			// A RawKind of 0 is a default (None) token, so the gap falls back to token2's leading
			// trivia alone, and likewise to token1's trailing trivia when token2 is missing.
			if( token1.RawKind == 0 )
				return text.ToString( TextSpan.FromBounds( token2.FullSpan.Start, token2.SpanStart ) );
			if( token2.RawKind == 0 )
				return text.ToString( TextSpan.FromBounds( token1.Span.End, token1.FullSpan.End ) );
			return text.ToString( TextSpan.FromBounds( token1.Span.End, token2.SpanStart ) );
		}

		public int GetColumn( int tabSize, SyntaxToken token ) {
			var line = text.Lines.GetLineFromPosition( token.SpanStart );
			var count = token.SpanStart - line.Start;
			var str = line.ToString();
			// Folds just the characters before the token through UpdateColumnCount from 0, passing
			// tabSize for tab handling.
			return str.Take( count ).Fold( 0, ( acc, c ) => acc.UpdateColumnCount( tabSize, c ) ) - 0;
		}

		internal SourceText text;

		internal SyntaxNode root;

		internal SyntaxToken firstToken;

		internal SyntaxToken lastToken;
	}
}
