/*
 * Defines part of the TokenKind union: one member group per case, for the case tags running from
 * 144 up to 177. Cases that carry no data are reached through static properties that return a
 * stored _unique_ instance. Cases that carry a Tuple<int, int> are built through New... factory
 * methods, each of which creates an instance of the matching nested TokenKind type. Each Is...
 * property tests a value by comparing its Tag with one fixed number. That number must stay equal
 * to the index in the case's CompilationMapping attribute, or the predicate and the case it
 * belongs to stop agreeing.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;


namespace DevExpress.SolriNex.Formatting.Core
{
  public partial class TokenKind : IEquatable<TokenKind>, IStructuralEquatable, IComparable<TokenKind>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// DebuggerBrowsable Never hides the member from debugger variable windows, and
    /// DebuggerNonUserCode makes the debugger step over it. Every member below uses the same pair.
    /// </summary>
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsSlashEqualsOfAssignmentStmt { [DebuggerNonUserCode] get { return Tag == 144; } }
    /// <summary>
    /// The getter allocates nothing and returns the stored _unique_ field, so every read yields the
    /// same reference as long as that field is not reassigned.
    /// </summary>
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public static TokenKind PercentEqualsOfAssignmentStmt
    {
      // The UnionCase index 145 here is the same number that IsPercentEqualsOfAssignmentStmt
      // compares Tag against, and the two must change together.
      [CompilationMapping( SourceConstructFlags.UnionCase, 145 )]
      get { return _unique_PercentEqualsOfAssignmentStmt; }
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsPercentEqualsOfAssignmentStmt { [DebuggerNonUserCode] get { return Tag == 145; } }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public static TokenKind LessThanLessThanEqualsOfAssignmentStmt
    {
      [CompilationMapping( SourceConstructFlags.UnionCase, 146 )]
      get { return _unique_LessThanLessThanEqualsOfAssignmentStmt; }
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsLessThanLessThanEqualsOfAssignmentStmt { [DebuggerNonUserCode] get { return Tag == 146; } }
    /// <summary>
    /// The compound-assignment cases run from 144 to 150 in steps of one, so the index of each case
    /// is one more than the case before it.
    /// </summary>
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public static TokenKind GreaterThanGreaterThanEqualsOfAssignmentStmt
    {
      [CompilationMapping( SourceConstructFlags.UnionCase, 147 )]
      get { return _unique_GreaterThanGreaterThanEqualsOfAssignmentStmt; }
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsGreaterThanGreaterThanEqualsOfAssignmentStmt { [DebuggerNonUserCode] get { return Tag == 147; } }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public static TokenKind AmpersandEqualsOfAssignmentStmt
    {
      [CompilationMapping( SourceConstructFlags.UnionCase, 148 )]
      get { return _unique_AmpersandEqualsOfAssignmentStmt; }
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsAmpersandEqualsOfAssignmentStmt { [DebuggerNonUserCode] get { return Tag == 148; } }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public static TokenKind BarEqualsOfAssignmentStmt
    {
      [CompilationMapping( SourceConstructFlags.UnionCase, 149 )]
      get { return _unique_BarEqualsOfAssignmentStmt; }
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsBarEqualsOfAssignmentStmt { [DebuggerNonUserCode] get { return Tag == 149; } }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public static TokenKind CaretEqualsOfAssignmentStmt
    {
      [CompilationMapping( SourceConstructFlags.UnionCase, 150 )]
      get { return _unique_CaretEqualsOfAssignmentStmt; }
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsCaretEqualsOfAssignmentStmt { [DebuggerNonUserCode] get { return Tag == 150; } }
    /// <summary>
    /// Tag 151 closes the run of data-less cases; from 152 onward the cases carry a tuple and are
    /// built through factories.
    /// </summary>
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public static TokenKind EqualsOfEqualsValueClause
    {
      [CompilationMapping( SourceConstructFlags.UnionCase, 151 )]
      get { return _unique_EqualsOfEqualsValueClause; }
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsEqualsOfEqualsValueClause { [DebuggerNonUserCode] get { return Tag == 151; } }

    /// <summary>
    /// Here the attribute sits on a factory method instead of a getter, because this case carries
    /// data and has no single shared instance.
    /// </summary>
    [CompilationMapping( SourceConstructFlags.UnionCase, 152 )]
    public static TokenKind NewOpenBracketOfParameterList( Tuple<int, int> item )
    {
      // Each call runs new, so two calls always return two distinct objects, even when they get
      // equal tuples.
      return new TokenKind.OpenBracketOfParameterList( item );
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsOpenBracketOfParameterList { [DebuggerNonUserCode] get { return Tag == 152; } }

    [CompilationMapping( SourceConstructFlags.UnionCase, 153 )]
    public static TokenKind NewCloseBracketOfParameterList( Tuple<int, int> item )
    {
      return new TokenKind.CloseBracketOfParameterList( item );
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsCloseBracketOfParameterList { [DebuggerNonUserCode] get { return Tag == 153; } }

    /// <summary>
    /// Argument lists have five cases: parenthesis open and close (154, 155), bracket open and
    /// close (156, 157), and the comma (158).
    /// </summary>
    [CompilationMapping( SourceConstructFlags.UnionCase, 154 )]
    public static TokenKind NewOpenParenOfArgumentList( Tuple<int, int> item )
    {
      return new TokenKind.OpenParenOfArgumentList( item );
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsOpenParenOfArgumentList { [DebuggerNonUserCode] get { return Tag == 154; } }

    [CompilationMapping( SourceConstructFlags.UnionCase, 155 )]
    public static TokenKind NewCloseParenOfArgumentList( Tuple<int, int> item )
    {
      return new TokenKind.CloseParenOfArgumentList( item );
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsCloseParenOfArgumentList { [DebuggerNonUserCode] get { return Tag == 155; } }

    [CompilationMapping( SourceConstructFlags.UnionCase, 156 )]
    public static TokenKind NewOpenBracketOfArgumentList( Tuple<int, int> item )
    {
      return new TokenKind.OpenBracketOfArgumentList( item );
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsOpenBracketOfArgumentList { [DebuggerNonUserCode] get { return Tag == 156; } }

    [CompilationMapping( SourceConstructFlags.UnionCase, 157 )]
    public static TokenKind NewCloseBracketOfArgumentList( Tuple<int, int> item )
    {
      return new TokenKind.CloseBracketOfArgumentList( item );
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsCloseBracketOfArgumentList { [DebuggerNonUserCode] get { return Tag == 157; } }

    [CompilationMapping( SourceConstructFlags.UnionCase, 158 )]
    public static TokenKind NewCommaOfArgumentList( Tuple<int, int> item )
    {
      return new TokenKind.CommaOfArgumentList( item );
    }
    /// <summary>
    /// Example: a value whose Tag is 158 gives true here, but false for IsCommaOfArrayInitializer
    /// (161) and IsCommaOfCollectionInitializer (164).
    /// </summary>
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsCommaOfArgumentList { [DebuggerNonUserCode] get { return Tag == 158; } }

    /// <summary>
    /// Array, collection and object initializers each get an open-brace, close-brace and comma
    /// case, in that order, at 159–161, 162–164 and 165–167.
    /// </summary>
    [CompilationMapping( SourceConstructFlags.UnionCase, 159 )]
    public static TokenKind NewOpenBraceOfArrayInitializer( Tuple<int, int> item )
    {
      return new TokenKind.OpenBraceOfArrayInitializer( item );
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsOpenBraceOfArrayInitializer { [DebuggerNonUserCode] get { return Tag == 159; } }

    [CompilationMapping( SourceConstructFlags.UnionCase, 160 )]
    public static TokenKind NewCloseBraceOfArrayInitializer( Tuple<int, int> item )
    {
      return new TokenKind.CloseBraceOfArrayInitializer( item );
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsCloseBraceOfArrayInitializer { [DebuggerNonUserCode] get { return Tag == 160; } }

    [CompilationMapping( SourceConstructFlags.UnionCase, 161 )]
    public static TokenKind NewCommaOfArrayInitializer( Tuple<int, int> item )
    {
      // Returns the nested CommaOfArrayInitializer type, not the argument-list or collection comma
      // type; each of these factories names its own nested type.
      return new TokenKind.CommaOfArrayInitializer( item );
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsCommaOfArrayInitializer { [DebuggerNonUserCode] get { return Tag == 161; } }

    [CompilationMapping( SourceConstructFlags.UnionCase, 162 )]
    public static TokenKind NewOpenBraceOfCollectionInitializer( Tuple<int, int> item )
    {
      return new TokenKind.OpenBraceOfCollectionInitializer( item );
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsOpenBraceOfCollectionInitializer { [DebuggerNonUserCode] get { return Tag == 162; } }

    [CompilationMapping( SourceConstructFlags.UnionCase, 163 )]
    public static TokenKind NewCloseBraceOfCollectionInitializer( Tuple<int, int> item )
    {
      return new TokenKind.CloseBraceOfCollectionInitializer( item );
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsCloseBraceOfCollectionInitializer { [DebuggerNonUserCode] get { return Tag == 163; } }

    [CompilationMapping( SourceConstructFlags.UnionCase, 164 )]
    public static TokenKind NewCommaOfCollectionInitializer( Tuple<int, int> item )
    {
      return new TokenKind.CommaOfCollectionInitializer( item );
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsCommaOfCollectionInitializer { [DebuggerNonUserCode] get { return Tag == 164; } }

    /// <summary>
    /// The object-initializer cases 165 to 167 are the last tuple-carrying cases in this group.
    /// </summary>
    [CompilationMapping( SourceConstructFlags.UnionCase, 165 )]
    public static TokenKind NewOpenBraceOfObjectInitializer( Tuple<int, int> item )
    {
      return new TokenKind.OpenBraceOfObjectInitializer( item );
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsOpenBraceOfObjectInitializer { [DebuggerNonUserCode] get { return Tag == 165; } }

    [CompilationMapping( SourceConstructFlags.UnionCase, 166 )]
    public static TokenKind NewCloseBraceOfObjectInitializer( Tuple<int, int> item )
    {
      return new TokenKind.CloseBraceOfObjectInitializer( item );
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsCloseBraceOfObjectInitializer { [DebuggerNonUserCode] get { return Tag == 166; } }

    /// <summary>
    /// Tag 167 is the highest factory-built tag here; the next case, 168, goes back to a shared
    /// instance.
    /// </summary>
    [CompilationMapping( SourceConstructFlags.UnionCase, 167 )]
    public static TokenKind NewCommaOfObjectInitializer( Tuple<int, int> item )
    {
      return new TokenKind.CommaOfObjectInitializer( item );
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsCommaOfObjectInitializer { [DebuggerNonUserCode] get { return Tag == 167; } }
    /// <summary>
    /// Data-less again: like the assignment cases, it returns a stored _unique_ field rather than
    /// calling a constructor.
    /// </summary>
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public static TokenKind DotOfInvocationExpression
    {
      [CompilationMapping( SourceConstructFlags.UnionCase, 168 )]
      get { return _unique_DotOfInvocationExpression; }
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsDotOfInvocationExpression { [DebuggerNonUserCode] get { return Tag == 168; } }
    /// <summary>
    /// The two lambda arrow cases at 169 and 170 are separate tags, so a simple-lambda arrow never
    /// passes the parenthesized-lambda check, and the reverse holds too.
    /// </summary>
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public static TokenKind EqualsGreaterThanOfSimpleLambda
    {
      [CompilationMapping( SourceConstructFlags.UnionCase, 169 )]
      get { return _unique_EqualsGreaterThanOfSimpleLambda; }
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsEqualsGreaterThanOfSimpleLambda { [DebuggerNonUserCode] get { return Tag == 169; } }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public static TokenKind EqualsGreaterThanOfParenthesizedLambda
    {
      [CompilationMapping( SourceConstructFlags.UnionCase, 170 )]
      get { return _unique_EqualsGreaterThanOfParenthesizedLambda; }
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsEqualsGreaterThanOfParenthesizedLambda { [DebuggerNonUserCode] get { return Tag == 170; } }
    /// <summary>
    /// Case 171 is separate from both lambda arrow cases; telling them apart takes Tag alone.
    /// </summary>
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public static TokenKind ArrowOfArrowExpressionClause
    {
      [CompilationMapping( SourceConstructFlags.UnionCase, 171 )]
      get { return _unique_ArrowOfArrowExpressionClause; }
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsArrowOfArrowExpressionClause { [DebuggerNonUserCode] get { return Tag == 171; } }
    /// <summary>
    /// The if-statement parentheses use 172 and 173, and these are separate tags from the
    /// argument-list parentheses at 154 and 155.
    /// </summary>
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public static TokenKind OpenParenOfIfStatement
    {
      [CompilationMapping( SourceConstructFlags.UnionCase, 172 )]
      get { return _unique_OpenParenOfIfStatement; }
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsOpenParenOfIfStatement { [DebuggerNonUserCode] get { return Tag == 172; } }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public static TokenKind CloseParenOfIfStatement
    {
      [CompilationMapping( SourceConstructFlags.UnionCase, 173 )]
      get { return _unique_CloseParenOfIfStatement; }
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsCloseParenOfIfStatement { [DebuggerNonUserCode] get { return Tag == 173; } }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public static TokenKind OpenParenOfForStatement
    {
      [CompilationMapping( SourceConstructFlags.UnionCase, 174 )]
      get { return _unique_OpenParenOfForStatement; }
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsOpenParenOfForStatement { [DebuggerNonUserCode] get { return Tag == 174; } }
    /// <summary>
    /// The for-statement semicolon at 175 lies between its open (174) and close (176) parentheses
    /// in tag order.
    /// </summary>
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public static TokenKind SemicolonOfForStatement
    {
      [CompilationMapping( SourceConstructFlags.UnionCase, 175 )]
      get { return _unique_SemicolonOfForStatement; }
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsSemicolonOfForStatement { [DebuggerNonUserCode] get { return Tag == 175; } }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public static TokenKind CloseParenOfForStatement
    {
      [CompilationMapping( SourceConstructFlags.UnionCase, 176 )]
      get { return _unique_CloseParenOfForStatement; }
    }
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public bool IsCloseParenOfForStatement { [DebuggerNonUserCode] get { return Tag == 176; } }
    /// <summary>
    /// Tag 177 is the last index in this group; its getter follows the same pattern of returning
    /// the stored _unique_ field.
    /// </summary>
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [DebuggerNonUserCode]
    public static TokenKind OpenParenOfForEachStatement
    {
      [CompilationMapping( SourceConstructFlags.UnionCase, 177 )]
      get { return _unique_OpenParenOfForEachStatement; }
    }
  }
}
