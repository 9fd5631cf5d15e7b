/*
 * Maps a Roslyn token to the TokenKind cases it stands for, each paired with the syntax node that
 * a formatting option should measure. tokenKinds is the entry point: addTokenKinds dispatches on
 * the token's SyntaxKind to helpers for braces, parentheses, brackets, list separators, colons,
 * semicolons and operators, and tokenKinds then adds first-token kinds when the token begins a
 * declaration. Kinds without data are read from kindsByTag by tag number, and several helpers
 * compute a tag as an offset from a base tag, which relies on the TokenKind cases keeping their
 * order. List kinds are instead built with (position, count) data. declarationFamily numbers the
 * declarations, while siblingDeclaration and sameFamily choose the First/Next and Last/Prev
 * variants from the neighbouring member or statement; the service tuple is passed through so that
 * its first function can classify nodes the kind switch does not match.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using DevExpress.SolriNex.Formatting.Core;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using KindList = System.Collections.Generic.List<System.Tuple<DevExpress.SolriNex.Formatting.Core.TokenKind, Microsoft.CodeAnalysis.SyntaxNode>>;

namespace TriviaFormatting
{
  /// <summary>
  /// Which TokenKind cases a token stands for, each with the node that satisfies it: the node whose
  /// length and line breaks decide a wrap-if-long option for that token (a list, an operator's
  /// whole chain, a clause), never a whole declaration whose body spans lines anyway. The option lists of
  /// FormattingOptions name token kinds only; this is where a kind is matched against the syntax.
  /// </summary>
  internal static partial class OptionClosures
  {
    /// <summary>
    /// The shared instance of every kind without data, indexed by its tag. The data-carrying kinds
    /// (95 to 97 and 152 to 167) have no shared instance and read as null here.
    /// </summary>
    internal static readonly TokenKind[] kindsByTag = new TokenKind[] {
      TokenKind._unique_Unknown, TokenKind._unique_FirstTokenOfNamespaceDeclaration, TokenKind._unique_FirstTokenOfFirstNamespaceDeclaration,
      TokenKind._unique_FirstTokenOfNextNamespaceDeclaration, TokenKind._unique_FirstTokenOfClassDeclaration, TokenKind._unique_FirstTokenOfFirstClassDeclaration,
      TokenKind._unique_FirstTokenOfNextClassDeclaration, TokenKind._unique_FirstTokenOfInterfaceDeclaration, TokenKind._unique_FirstTokenOfFirstInterfaceDeclaration,
      TokenKind._unique_FirstTokenOfNextInterfaceDeclaration, TokenKind._unique_FirstTokenOfStructDeclaration, TokenKind._unique_FirstTokenOfFirstStructDeclaration,
      TokenKind._unique_FirstTokenOfNextStructDeclaration, TokenKind._unique_FirstTokenOfEnumDeclaration, TokenKind._unique_FirstTokenOfFirstEnumDeclaration,
      TokenKind._unique_FirstTokenOfNextEnumDeclaration, TokenKind._unique_FirstTokenOfConstructorDeclaration, TokenKind._unique_FirstTokenOfFirstConstructorDeclaration,
      TokenKind._unique_FirstTokenOfNextConstructorDeclaration, TokenKind._unique_FirstTokenOfDestructorDeclaration,
      TokenKind._unique_FirstTokenOfFirstDestructorDeclaration, TokenKind._unique_FirstTokenOfNextDestructorDeclaration, TokenKind._unique_FirstTokenOfMethodDeclaration,
      TokenKind._unique_FirstTokenOfFirstMethodDeclaration, TokenKind._unique_FirstTokenOfNextMethodDeclaration, TokenKind._unique_FirstTokenOfSingleLineMethodDeclaration,
      TokenKind._unique_FirstTokenOfFirstSingleLineMethodDeclaration, TokenKind._unique_FirstTokenOfNextSingleLineMethodDeclaration,
      TokenKind._unique_FirstTokenOfPropertyDeclaration, TokenKind._unique_FirstTokenOfFirstPropertyDeclaration, TokenKind._unique_FirstTokenOfNextPropertyDeclaration,
      TokenKind._unique_FirstTokenOfEventDeclaration, TokenKind._unique_FirstTokenOfFirstEventDeclaration, TokenKind._unique_FirstTokenOfNextEventDeclaration,
      TokenKind._unique_FirstTokenOfEventFieldDeclaration, TokenKind._unique_FirstTokenOfFirstEventFieldDeclaration, TokenKind._unique_FirstTokenOfNextEventFieldDeclaration,
      TokenKind._unique_FirstTokenOfIndexerDeclaration, TokenKind._unique_FirstTokenOfFirstIndexerDeclaration, TokenKind._unique_FirstTokenOfNextIndexerDeclaration,
      TokenKind._unique_FirstTokenOfFieldDeclaration, TokenKind._unique_FirstTokenOfFirstFieldDeclaration, TokenKind._unique_FirstTokenOfNextFieldDeclaration,
      TokenKind._unique_OpenBraceOfNamespaceDeclaration, TokenKind._unique_OpenBraceOfClassDeclaration, TokenKind._unique_OpenBraceOfInterfaceDeclaration,
      TokenKind._unique_OpenBraceOfStructDeclaration, TokenKind._unique_OpenBraceOfEnumDeclaration, TokenKind._unique_OpenBraceOfConstructorDeclaration,
      TokenKind._unique_OpenBraceOfDestructorDeclaration, TokenKind._unique_OpenBraceOfMethodDeclaration, TokenKind._unique_OpenBraceOfPropertyDeclaration,
      TokenKind._unique_OpenBraceOfIndexerDeclaration, TokenKind._unique_OpenBraceOfEventDeclaration, TokenKind._unique_OpenBraceOfAccessorDeclaration,
      TokenKind._unique_OpenBraceOfAnonymousMethodDeclaration, TokenKind._unique_OpenBraceOfSimpleLambda, TokenKind._unique_OpenBraceOfParenthesizedLambda,
      TokenKind._unique_CloseBraceOfNamespaceDeclaration, TokenKind._unique_CloseBraceOfLastNamespaceDeclaration, TokenKind._unique_CloseBraceOfPrevNamespaceDeclaration,
      TokenKind._unique_CloseBraceOfClassDeclaration, TokenKind._unique_CloseBraceOfLastClassDeclaration, TokenKind._unique_CloseBraceOfPrevClassDeclaration,
      TokenKind._unique_CloseBraceOfInterfaceDeclaration, TokenKind._unique_CloseBraceOfLastInterfaceDeclaration, TokenKind._unique_CloseBraceOfPrevInterfaceDeclaration,
      TokenKind._unique_CloseBraceOfStructDeclaration, TokenKind._unique_CloseBraceOfLastStructDeclaration, TokenKind._unique_CloseBraceOfPrevStructDeclaration,
      TokenKind._unique_CloseBraceOfEnumDeclaration, TokenKind._unique_CloseBraceOfLastEnumDeclaration, TokenKind._unique_CloseBraceOfPrevEnumDeclaration,
      TokenKind._unique_CloseBraceOfConstructorDeclaration, TokenKind._unique_CloseBraceOfLastConstructorDeclaration,
      TokenKind._unique_CloseBraceOfPrevConstructorDeclaration, TokenKind._unique_CloseBraceOfDestructorDeclaration, TokenKind._unique_CloseBraceOfLastDestructorDeclaration,
      TokenKind._unique_CloseBraceOfPrevDestructorDeclaration, TokenKind._unique_CloseBraceOfMethodDeclaration, TokenKind._unique_CloseBraceOfLastMethodDeclaration,
      TokenKind._unique_CloseBraceOfPrevMethodDeclaration, TokenKind._unique_CloseBraceOfPropertyDeclaration, TokenKind._unique_CloseBraceOfLastPropertyDeclaration,
      TokenKind._unique_CloseBraceOfPrevPropertyDeclaration, TokenKind._unique_CloseBraceOfIndexerDeclaration, TokenKind._unique_CloseBraceOfLastIndexerDeclaration,
      TokenKind._unique_CloseBraceOfPrevIndexerDeclaration, TokenKind._unique_CloseBraceOfEventDeclaration, TokenKind._unique_CloseBraceOfLastEventDeclaration,
      TokenKind._unique_CloseBraceOfPrevEventDeclaration, TokenKind._unique_CloseBraceOfAccessorDeclaration, TokenKind._unique_CloseBraceOfAnonymousMethodDeclaration,
      TokenKind._unique_CloseBraceOfSimpleLambda, TokenKind._unique_CloseBraceOfParenthesizedLambda, null, null, null, TokenKind._unique_QuestionOfTernaryExpression,
      TokenKind._unique_ColonOfTernaryExpression, TokenKind._unique_WhereOfQueryExpression, TokenKind._unique_OrderByOfQueryExpression, TokenKind._unique_SelectOfQueryExpression,
      TokenKind._unique_PlusOfBinaryExpression, TokenKind._unique_MinusOfBinaryExpression, TokenKind._unique_AsteriskOfBinaryExpression, TokenKind._unique_SlashOfBinaryExpression,
      TokenKind._unique_PercentOfBinaryExpression, TokenKind._unique_LessThanLessThanOfBinaryExpression, TokenKind._unique_GreaterThanGreaterThanOfBinaryExpression,
      TokenKind._unique_BarBarOfBinaryExpression, TokenKind._unique_AmperAmperOfBinaryExpression, TokenKind._unique_AmpersandOfBinaryExpression,
      TokenKind._unique_BarOfBinaryExpression, TokenKind._unique_CaretOfBinaryExpression, TokenKind._unique_GreaterThanOfBinaryExpression,
      TokenKind._unique_LessThanOfBinaryExpression, TokenKind._unique_GreaterThanOrEqualOfBinaryExpression, TokenKind._unique_LessThanOrEqualOfBinaryExpression,
      TokenKind._unique_EqualsOfBinaryExpression, TokenKind._unique_NotEqualsOfBinaryExpression, TokenKind._unique_PlusOfUnaryExpression, TokenKind._unique_MinusOfUnaryExpression,
      TokenKind._unique_ExclamationOfLogicalNotExpression, TokenKind._unique_TildeOfBitwiseNotExpression, TokenKind._unique_PlusPlusOfPreIncrementExpression,
      TokenKind._unique_MinusMinusOfPreDecrementExpression, TokenKind._unique_PlusPlusOfPostIncrementExpression, TokenKind._unique_MinusMinusOfPostDecrementExpression,
      TokenKind._unique_EqualsOfAssignmentExpression, TokenKind._unique_PlusEqualsOfAssignmentExpression, TokenKind._unique_MinusEqualsOfAssignmentExpression,
      TokenKind._unique_AsteriskEqualsOfAssignmentExpression, TokenKind._unique_SlashEqualsOfAssignmentExpression, TokenKind._unique_PercentEqualsOfAssignmentExpression,
      TokenKind._unique_LessThanLessThanEqualsOfAssignmentExpression, TokenKind._unique_GreaterThanGreaterThanEqualsOfAssignmentExpression,
      TokenKind._unique_AmpersandEqualsOfAssignmentExpression, TokenKind._unique_BarEqualsOfAssignmentExpression, TokenKind._unique_CaretEqualsOfAssignmentExpression,
      TokenKind._unique_EqualsOfAssignmentStmt, TokenKind._unique_PlusEqualsOfAssignmentStmt, TokenKind._unique_MinusEqualsOfAssignmentStmt,
      TokenKind._unique_AsteriskEqualsOfAssignmentStmt, TokenKind._unique_SlashEqualsOfAssignmentStmt, TokenKind._unique_PercentEqualsOfAssignmentStmt,
      TokenKind._unique_LessThanLessThanEqualsOfAssignmentStmt, TokenKind._unique_GreaterThanGreaterThanEqualsOfAssignmentStmt,
      TokenKind._unique_AmpersandEqualsOfAssignmentStmt, TokenKind._unique_BarEqualsOfAssignmentStmt, TokenKind._unique_CaretEqualsOfAssignmentStmt,
      TokenKind._unique_EqualsOfEqualsValueClause, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
      TokenKind._unique_DotOfInvocationExpression, TokenKind._unique_EqualsGreaterThanOfSimpleLambda, TokenKind._unique_EqualsGreaterThanOfParenthesizedLambda,
      TokenKind._unique_ArrowOfArrowExpressionClause, TokenKind._unique_OpenParenOfIfStatement, TokenKind._unique_CloseParenOfIfStatement, TokenKind._unique_OpenParenOfForStatement,
      TokenKind._unique_SemicolonOfForStatement, TokenKind._unique_CloseParenOfForStatement, TokenKind._unique_OpenParenOfForEachStatement,
      TokenKind._unique_CloseParenOfForEachStatement, TokenKind._unique_OpenParenOfUsingStatement, TokenKind._unique_CloseParenOfUsingStatement,
      TokenKind._unique_OpenParenOfLockStatement, TokenKind._unique_CloseParenOfLockStatement, TokenKind._unique_OpenParenOfFixedStatement,
      TokenKind._unique_CloseParenOfFixedStatement, TokenKind._unique_OpenParenOfWhileStatement, TokenKind._unique_CloseParenOfWhileStatement,
      TokenKind._unique_OpenParenOfCatchDeclaration, TokenKind._unique_CloseParenOfCatchDeclaration, TokenKind._unique_OpenParenOfSwitchStatement,
      TokenKind._unique_ColonOfCaseSwitchLabel, TokenKind._unique_ColonOfDefaultSwitchLabel, TokenKind._unique_CloseParenOfSwitchStatement, TokenKind._unique_OpenBraceOfIfStatement,
      TokenKind._unique_OpenBraceOfForStatement, TokenKind._unique_OpenBraceOfForEachStatement, TokenKind._unique_OpenBraceOfUsingStatement,
      TokenKind._unique_OpenBraceOfLockStatement, TokenKind._unique_OpenBraceOfSwitchStatement, TokenKind._unique_OpenBraceOfWhileStatement,
      TokenKind._unique_OpenBraceOfElseStatement, TokenKind._unique_OpenBraceOfDoStatement, TokenKind._unique_OpenBraceOfFixedStatement,
      TokenKind._unique_OpenBraceOfCheckedStatement, TokenKind._unique_OpenBraceOfUncheckedStatement, TokenKind._unique_CloseBraceOfIfStatement,
      TokenKind._unique_CloseBraceOfForStatement, TokenKind._unique_CloseBraceOfForEachStatement, TokenKind._unique_CloseBraceOfUsingStatement,
      TokenKind._unique_CloseBraceOfLockStatement, TokenKind._unique_CloseBraceOfSwitchStatement, TokenKind._unique_CloseBraceOfWhileStatement,
      TokenKind._unique_CloseBraceOfElseStatement, TokenKind._unique_CloseBraceOfDoStatement, TokenKind._unique_CloseBraceOfFixedStatement,
      TokenKind._unique_CloseBraceOfCheckedStatement, TokenKind._unique_CloseBraceOfUncheckedStatement, TokenKind._unique_OpenParenOfTypeOfExpression,
      TokenKind._unique_CloseParenOfTypeOfExpression, TokenKind._unique_OpenParenOfNameOfExpression, TokenKind._unique_CloseParenOfNameOfExpression,
      TokenKind._unique_OpenParenOfDefaultExpression, TokenKind._unique_CloseParenOfDefaultExpression, TokenKind._unique_OpenParenOfSizeOfExpression,
      TokenKind._unique_CloseParenOfSizeOfExpression, TokenKind._unique_OpenParenOfCheckedExpression, TokenKind._unique_CloseParenOfCheckedExpression,
      TokenKind._unique_OpenParenOfUncheckedExpression, TokenKind._unique_CloseParenOfUncheckedExpression, TokenKind._unique_OpenParenOfParenthesizedExpression,
      TokenKind._unique_CloseParenOfParenthesizedExpression, TokenKind._unique_OpenParenOfCastExpression, TokenKind._unique_CloseParenOfCastExpression,
      TokenKind._unique_SemicolonOfReturnStatement, TokenKind._unique_SemicolonOfBreakStatement, TokenKind._unique_SemicolonOfContinueStatement,
      TokenKind._unique_SemicolonOfThrowStatement, TokenKind._unique_SemicolonOfYieldReturnStatement, TokenKind._unique_SemicolonOfYieldBreakStatement,
      TokenKind._unique_SemicolonOfLocalDeclarationStatement, TokenKind._unique_SemicolonOfExpressionStatement, TokenKind._unique_SemicolonOfFieldDeclaration,
      TokenKind._unique_SemicolonOfLastFieldDeclaration, TokenKind._unique_SemicolonOfPrevFieldDeclaration, TokenKind._unique_SemicolonOfPropertyDeclaration,
      TokenKind._unique_SemicolonOfLastPropertyDeclaration, TokenKind._unique_SemicolonOfPrevPropertyDeclaration, TokenKind._unique_SemicolonOfEventFieldDeclaration,
      TokenKind._unique_SemicolonOfLastEventFieldDeclaration, TokenKind._unique_SemicolonOfPrevEventFieldDeclaration, TokenKind._unique_SemicolonOfMethodDeclaration,
      TokenKind._unique_SemicolonOfLastMethodDeclaration, TokenKind._unique_SemicolonOfPrevMethodDeclaration, TokenKind._unique_ColonOfNamedArgument,
      TokenKind._unique_OpenAngleOfTypeParameterList, TokenKind._unique_CloseAngleOfTypeParameterList, TokenKind._unique_CommaOfTypeParameterList,
      TokenKind._unique_ColonOfTypeParameterConstraint, TokenKind._unique_FirstWhereOfTypeParameterConstraint, TokenKind._unique_WhereOfTypeParameterConstraint,
      TokenKind._unique_OpenAngleOfTypeArgumentList, TokenKind._unique_CloseAngleOfTypeArgumentList, TokenKind._unique_CommaOfTypeArgumentList,
      TokenKind._unique_OpenBracketOfAttributeList, TokenKind._unique_CloseBracketOfAttributeList, TokenKind._unique_ColonOfAttributeTargetSpecifier,
      TokenKind._unique_QuestionQuestionOfCoalesceExpression, TokenKind._unique_ColonOfBaseList, TokenKind._unique_CommaOfBaseList, TokenKind._unique_ColonOfConstructorInitializer,
      TokenKind._unique_ElseOfElseClause, TokenKind._unique_WhileOfDoStatement, TokenKind._unique_CatchOfCatchClause, TokenKind._unique_FinallyOfFinallyClause
    };

    /// <summary>
    /// Declaration families in the order of the TokenKind cases: the first-token kinds of family i
    /// are tags 1 + 3i (plain), 2 + 3i (first of a run) and 3 + 3i (next in a run). Returns -1 for
    /// any node that is not one of these declarations.
    /// </summary>
    internal static int declarationFamily(SyntaxNode node, Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> service)
    {
      // The family numbers serve as offsets into the first-token kinds. They are also case labels
      // in addBraceKinds and addSemicolonKind, so all three places use the same numbering.
      switch (node.Kind())
      {
        case SyntaxKind.NamespaceDeclaration:
        // A file-scoped namespace has no braces but still gets the namespace first-token kinds,
        // and it counts as a like neighbour of a block namespace.
        case SyntaxKind.FileScopedNamespaceDeclaration:
          return 0;
        case SyntaxKind.ClassDeclaration:
        // Records share family 1 with classes, so a record that follows a class makes the class's
        // close brace a Prev kind.
        case SyntaxKind.RecordDeclaration:
          return 1;
        case SyntaxKind.InterfaceDeclaration:
          return 2;
        case SyntaxKind.StructDeclaration:
        // Record structs share family 3 with structs.
        case SyntaxKind.RecordStructDeclaration:
          return 3;
        case SyntaxKind.EnumDeclaration:
          return 4;
        case SyntaxKind.ConstructorDeclaration:
          return 5;
        case SyntaxKind.DestructorDeclaration:
          return 6;
        // All three kinds are BaseMethodDeclarationSyntax nodes, so the cast that reads Body
        // holds. Example: int M() => 1; gives 8 and int M() { return 1; } gives 7.
        case SyntaxKind.MethodDeclaration:
        case SyntaxKind.OperatorDeclaration:
        case SyntaxKind.ConversionOperatorDeclaration:
          // A method without a block body (expression-bodied, abstract or extern) is a
          // single-line method.
          return ((BaseMethodDeclarationSyntax)node).Body == null ? 8 : 7;
        case SyntaxKind.PropertyDeclaration:
          return 9;
        case SyntaxKind.EventDeclaration:
          return 10;
        case SyntaxKind.EventFieldDeclaration:
          return 11;
        case SyntaxKind.IndexerDeclaration:
          return 12;
        case SyntaxKind.FieldDeclaration:
          return 13;
        default:
          // A local function is laid out like a method; the host's syntax service recognises it.
          if (service != null && service.Item1.Invoke(node))
            return 7;
          // Reached when the service is null or its first function returns false, as for accessors
          // and lambdas that it does not classify.
          return -1;
      }
    }

    /// <summary>
    /// The sibling before (offset -1) or after (offset 1) a declaration among its parent's child
    /// nodes, or null at either end.
    /// </summary>
    internal static SyntaxNode siblingDeclaration(SyntaxNode decl, int offset)
    {
      // A root node has no parent and therefore no siblings, so both neighbours are null.
      if (decl.Parent == null)
        return null;
      // Only member declarations and statements count as siblings. Usings, attribute lists, base
      // lists and other child nodes therefore never sit between two declarations.
      List<SyntaxNode> siblings = decl.Parent.ChildNodes().Where(n => n is MemberDeclarationSyntax || n is StatementSyntax).ToList();
      // IndexOf finds the node by reference. Example: with siblings [A, B, C], B and offset 1 give
      // index 2, which is C; C and offset 1 give 3, which equals Count, so the result is null.
      int index = siblings.IndexOf(decl) + offset;
      return index >= 0 && index < siblings.Count ? siblings[index] : null;
    }

    internal static bool sameFamily(SyntaxNode other, int family, Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> service)
    {
      // A missing neighbour never matches, so a declaration at either end of the list takes the
      // First or Last variant.
      return other != null && declarationFamily(other, service) == family;
    }

    /// <summary>
    /// Close-brace kinds come as plain, Last and Prev for the declarations 58 to 90: Prev when a
    /// declaration of the same family follows, Last otherwise.
    /// </summary>
    internal static void addCloseKinds(KindList acc, SyntaxNode decl, int plainTag, int family, Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> service)
    {
      // The Last or Prev kind is pushed before the plain one, so the more specific kind comes
      // first. Example: a field followed by another field gets SemicolonOfPrevFieldDeclaration
      // (plain + 2) and then the plain kind; the final field gets plain + 1, the Last kind.
      acc.Add(Tuple.Create(kindsByTag[sameFamily(siblingDeclaration(decl, 1), family, service) ? plainTag + 2 : plainTag + 1], decl));
      acc.Add(Tuple.Create(kindsByTag[plainTag], decl));
    }

    /// <summary>
    /// Open brace tags 43 to 57 and close brace tags 58 to 94 of the declaration that owns a brace.
    /// </summary>
    internal static void addBraceKinds(KindList acc, SyntaxNode owner, bool isOpen, Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> service)
    {
      // Family -1, and families whose declarations own no braces, fall to the default branch,
      // where the owner's syntax type decides.
      int family = declarationFamily(owner, service);
      int openTag;
      switch (family)
      {
        case 0: openTag = TokenKind.Tags.OpenBraceOfNamespaceDeclaration; break;
        case 1: openTag = TokenKind.Tags.OpenBraceOfClassDeclaration; break;
        case 2: openTag = TokenKind.Tags.OpenBraceOfInterfaceDeclaration; break;
        case 3: openTag = TokenKind.Tags.OpenBraceOfStructDeclaration; break;
        case 4: openTag = TokenKind.Tags.OpenBraceOfEnumDeclaration; break;
        case 5: openTag = TokenKind.Tags.OpenBraceOfConstructorDeclaration; break;
        case 6: openTag = TokenKind.Tags.OpenBraceOfDestructorDeclaration; break;
        case 7:
        // Block-bodied and single-line methods share the method brace kinds.
        case 8: openTag = TokenKind.Tags.OpenBraceOfMethodDeclaration; break;
        case 9: openTag = TokenKind.Tags.OpenBraceOfPropertyDeclaration; break;
        case 12: openTag = TokenKind.Tags.OpenBraceOfIndexerDeclaration; break;
        case 10: openTag = TokenKind.Tags.OpenBraceOfEventDeclaration; break;
        // Event fields, fields and every node without a family arrive here. Only accessors,
        // anonymous methods and the two lambda forms get a tag; any other owner adds nothing.
        default:
          if (owner is AccessorDeclarationSyntax)
            openTag = TokenKind.Tags.OpenBraceOfAccessorDeclaration;
          else if (owner is AnonymousMethodExpressionSyntax)
            openTag = TokenKind.Tags.OpenBraceOfAnonymousMethodDeclaration;
          else if (owner is SimpleLambdaExpressionSyntax)
            openTag = TokenKind.Tags.OpenBraceOfSimpleLambda;
          else if (owner is ParenthesizedLambdaExpressionSyntax)
            openTag = TokenKind.Tags.OpenBraceOfParenthesizedLambda;
          else
            return;
          break;
      }
      // An open brace has one kind; only close braces get neighbour-dependent variants.
      if (isOpen)
      {
        acc.Add(Tuple.Create(kindsByTag[openTag], owner));
        return;
      }
      // Declarations 43 to 53 have three close kinds each, from 58 on; the four kinds after them
      // (accessor, anonymous method and both lambdas) have one each, from 91 on.
      if (openTag <= TokenKind.Tags.OpenBraceOfEventDeclaration)
        addCloseKinds(acc, owner, TokenKind.Tags.CloseBraceOfNamespaceDeclaration + 3 * (openTag - TokenKind.Tags.OpenBraceOfNamespaceDeclaration), family == 8 ? 7 : family, service);
      else
        acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.CloseBraceOfAccessorDeclaration + openTag - TokenKind.Tags.OpenBraceOfAccessorDeclaration], owner));
    }

    /// <summary>
    /// Statement braces: open 193 to 204 and close 205 to 216, in the order if, for, foreach,
    /// using, lock, switch, while, else, do, fixed, checked, unchecked.
    /// </summary>
    internal static int statementBraceIndex(SyntaxNode owner)
    {
      // Both foreach forms share index 2, so they get the same brace and parenthesis kinds.
      switch (owner.Kind())
      {
        case SyntaxKind.IfStatement: return 0;
        case SyntaxKind.ForStatement: return 1;
        case SyntaxKind.ForEachStatement:
        case SyntaxKind.ForEachVariableStatement: return 2;
        case SyntaxKind.UsingStatement: return 3;
        case SyntaxKind.LockStatement: return 4;
        case SyntaxKind.SwitchStatement: return 5;
        case SyntaxKind.WhileStatement: return 6;
        // The block of an else hangs under the ElseClause, not under the if statement, so else
        // braces are told apart from the if's own braces.
        case SyntaxKind.ElseClause: return 7;
        case SyntaxKind.DoStatement: return 8;
        case SyntaxKind.FixedStatement: return 9;
        case SyntaxKind.CheckedStatement: return 10;
        case SyntaxKind.UncheckedStatement: return 11;
        // -1 tells addBraces that the block's owner is not one of these statements.
        default: return -1;
      }
    }

    internal static void addBraces(KindList acc, SyntaxToken token, SyntaxNode parent, bool isOpen, Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> service)
    {
      // Initializer braces are list tokens with position data, so they get initializer kinds and
      // never declaration kinds.
      InitializerExpressionSyntax initializer = parent as InitializerExpressionSyntax;
      if (initializer != null)
      {
        addInitializerKind(acc, token, initializer, isOpen ? 0 : 1);
        return;
      }
      SyntaxNode owner;
      // A block's braces belong to the node whose body the block is, so the owner is the block's
      // parent.
      if (parent is BlockSyntax)
      {
        owner = parent.Parent;
        // Example: the body of a while loop has index 6, so its open brace gets
        // OpenBraceOfIfStatement + 6, which is OpenBraceOfWhileStatement, with the while statement
        // as its node.
        if (owner is CheckedStatementSyntax || (owner != null && statementBraceIndex(owner) >= 0))
        {
          int index = statementBraceIndex(owner);
          acc.Add(Tuple.Create(kindsByTag[(isOpen ? TokenKind.Tags.OpenBraceOfIfStatement : TokenKind.Tags.CloseBraceOfIfStatement) + index], owner));
          return;
        }
        // A block nested directly in another block, or the body of a local function the service
        // does not classify, gets no brace kind.
        if (owner is BlockSyntax || owner is LocalFunctionStatementSyntax && declarationFamily(owner, service) < 0)
          return;
      }
      else if (parent is SwitchStatementSyntax)
      {
        // A switch statement's braces sit on the statement itself rather than on a block, so the
        // switch is both owner and node.
        acc.Add(Tuple.Create(kindsByTag[isOpen ? TokenKind.Tags.OpenBraceOfSwitchStatement : TokenKind.Tags.CloseBraceOfSwitchStatement], parent));
        return;
      }
      else if (parent is AccessorListSyntax)
        owner = parent.Parent;
      else
        owner = parent;
      // Property, indexer and event braces reach this point through the accessor list's parent,
      // and type and namespace braces through the declaration itself. addBraceKinds adds nothing
      // for an owner it cannot classify.
      if (owner != null)
        addBraceKinds(acc, owner, isOpen, service);
    }

    /// <summary>
    /// The data of a list kind is (position, count): the number of list items before the token and
    /// the number of items in the list. An open token is at 0, a close token at the count, and the
    /// comma before item i at i.
    /// </summary>
    internal static Tuple<int, int> listPosition(SyntaxToken token, SyntaxNode list, int count, int role)
    {
      // role 0 is an open token, 1 a close token and anything else a comma.
      switch (role)
      {
        case 0:
          return Tuple.Create(0, count);
        case 1:
          return Tuple.Create(count, count);
        default:
          // Counts the commas that come before this token among the list's own tokens, then adds
          // 1. Example: in f(a, b, c) the first comma gets (1, 3) and the second (2, 3); the
          // parentheses get (0, 3) and (3, 3). A trailing comma in { a, b, } gets (2, 2).
          int position = list.ChildTokens().Where(t => t.IsKind(SyntaxKind.CommaToken)).TakeWhile(t => t != token).Count() + 1;
          return Tuple.Create(position, count);
      }
    }

    /// <summary>
    /// role is 0 for the open brace, 1 for the close brace and 2 for a comma.
    /// </summary>
    internal static void addInitializerKind(KindList acc, SyntaxToken token, InitializerExpressionSyntax initializer, int role)
    {
      // The count is the number of elements, so an empty {} gives (0, 0) for both braces.
      Tuple<int, int> position = listPosition(token, initializer, initializer.Expressions.Count, role);
      FSharpFunc<Tuple<int, int>, TokenKind>[] kinds;
      // Object and with initializers share the object kinds. Collection initializers and every
      // other initializer kind, such as the inner braces of a complex element initializer, get the
      // collection kinds.
      switch (initializer.Kind())
      {
        case SyntaxKind.ArrayInitializerExpression:
          kinds = new FSharpFunc<Tuple<int, int>, TokenKind>[] { new ArrayOpenBraceKind(), new ArrayCloseBraceKind(), new ArrayCommaKind() };
          break;
        case SyntaxKind.ObjectInitializerExpression:
        case SyntaxKind.WithInitializerExpression:
          kinds = new FSharpFunc<Tuple<int, int>, TokenKind>[] { new ObjectOpenBraceKind(), new ObjectCloseBraceKind(), new ObjectCommaKind() };
          break;
        default:
          kinds = new FSharpFunc<Tuple<int, int>, TokenKind>[] { new CollectionOpenBraceKind(), new CollectionCloseBraceKind(), new CollectionCommaKind() };
          break;
      }
      // role indexes the three closures in open, close, comma order; each builds its kind from the
      // (position, count) pair.
      acc.Add(Tuple.Create(kinds[role].Invoke(position), (SyntaxNode)initializer));
    }

    internal static void addParameterListKind(KindList acc, SyntaxToken token, BaseParameterListSyntax list, int role)
    {
      // Parenthesized and bracketed (indexer) lists share this path. The node is the list itself,
      // so a wrap decision measures only the parameters, not the whole declaration.
      Tuple<int, int> position = listPosition(token, list, list.Parameters.Count, role);
      SyntaxNode owner = list;
      bool bracketed = list is BracketedParameterListSyntax;
      TokenKind kind;
      switch (role)
      {
        case 0:
          // Example: the open parenthesis of M(int a, int b) gets OpenParenOfParameterList with
          // (0, 2); an indexer's [ gets the bracket form with the same kind of data.
          kind = bracketed ? TokenKind.NewOpenBracketOfParameterList(position) : TokenKind.NewOpenParenOfParameterList(position);
          break;
        case 1:
          kind = bracketed ? TokenKind.NewCloseBracketOfParameterList(position) : TokenKind.NewCloseParenOfParameterList(position);
          break;
        default:
          // Commas of both list forms use the same kind; only the position data differs.
          kind = TokenKind.NewCommaOfParameterList(position);
          break;
      }
      acc.Add(Tuple.Create(kind, owner));
    }

    internal static void addArgumentListKind(KindList acc, SyntaxToken token, BaseArgumentListSyntax list, int role)
    {
      // The node is the argument list, so an invocation's receiver and method name do not count
      // toward its length.
      Tuple<int, int> position = listPosition(token, list, list.Arguments.Count, role);
      SyntaxNode owner = list;
      bool bracketed = list is BracketedArgumentListSyntax;
      TokenKind kind;
      switch (role)
      {
        case 0:
          kind = bracketed ? TokenKind.NewOpenBracketOfArgumentList(position) : TokenKind.NewOpenParenOfArgumentList(position);
          break;
        case 1:
          kind = bracketed ? TokenKind.NewCloseBracketOfArgumentList(position) : TokenKind.NewCloseParenOfArgumentList(position);
          break;
        default:
          kind = TokenKind.NewCommaOfArgumentList(position);
          break;
      }
      acc.Add(Tuple.Create(kind, owner));
    }

    /// <summary>
    /// Open and close parentheses 172 to 192 and 217 to 232. Returns -1 for a parenthesis without
    /// a kind of its own.
    /// </summary>
    internal static int parenTag(SyntaxNode parent, bool isOpen)
    {
      // Parentheses of parameter and argument lists are handled before this is called. Both
      // foreach forms share one pair of tags.
      switch (parent.Kind())
      {
        case SyntaxKind.IfStatement: return isOpen ? TokenKind.Tags.OpenParenOfIfStatement : TokenKind.Tags.CloseParenOfIfStatement;
        case SyntaxKind.ForStatement: return isOpen ? TokenKind.Tags.OpenParenOfForStatement : TokenKind.Tags.CloseParenOfForStatement;
        case SyntaxKind.ForEachStatement:
        case SyntaxKind.ForEachVariableStatement: return isOpen ? TokenKind.Tags.OpenParenOfForEachStatement : TokenKind.Tags.CloseParenOfForEachStatement;
        case SyntaxKind.UsingStatement: return isOpen ? TokenKind.Tags.OpenParenOfUsingStatement : TokenKind.Tags.CloseParenOfUsingStatement;
        case SyntaxKind.LockStatement: return isOpen ? TokenKind.Tags.OpenParenOfLockStatement : TokenKind.Tags.CloseParenOfLockStatement;
        case SyntaxKind.FixedStatement: return isOpen ? TokenKind.Tags.OpenParenOfFixedStatement : TokenKind.Tags.CloseParenOfFixedStatement;
        case SyntaxKind.WhileStatement: return isOpen ? TokenKind.Tags.OpenParenOfWhileStatement : TokenKind.Tags.CloseParenOfWhileStatement;
        case SyntaxKind.CatchDeclaration: return isOpen ? TokenKind.Tags.OpenParenOfCatchDeclaration : TokenKind.Tags.CloseParenOfCatchDeclaration;
        case SyntaxKind.SwitchStatement: return isOpen ? TokenKind.Tags.OpenParenOfSwitchStatement : TokenKind.Tags.CloseParenOfSwitchStatement;
        case SyntaxKind.TypeOfExpression: return isOpen ? TokenKind.Tags.OpenParenOfTypeOfExpression : TokenKind.Tags.CloseParenOfTypeOfExpression;
        case SyntaxKind.DefaultExpression: return isOpen ? TokenKind.Tags.OpenParenOfDefaultExpression : TokenKind.Tags.CloseParenOfDefaultExpression;
        case SyntaxKind.SizeOfExpression: return isOpen ? TokenKind.Tags.OpenParenOfSizeOfExpression : TokenKind.Tags.CloseParenOfSizeOfExpression;
        case SyntaxKind.CheckedExpression: return isOpen ? TokenKind.Tags.OpenParenOfCheckedExpression : TokenKind.Tags.CloseParenOfCheckedExpression;
        case SyntaxKind.UncheckedExpression: return isOpen ? TokenKind.Tags.OpenParenOfUncheckedExpression : TokenKind.Tags.CloseParenOfUncheckedExpression;
        case SyntaxKind.ParenthesizedExpression: return isOpen ? TokenKind.Tags.OpenParenOfParenthesizedExpression : TokenKind.Tags.CloseParenOfParenthesizedExpression;
        case SyntaxKind.CastExpression: return isOpen ? TokenKind.Tags.OpenParenOfCastExpression : TokenKind.Tags.CloseParenOfCastExpression;
        // Any other parenthesis, for example of a tuple or a catch filter, gets -1 and adds
        // nothing.
        default: return -1;
      }
    }

    internal static int binaryOperatorTag(SyntaxKind kind)
    {
      // Returns the tag directly rather than an offset. ?? and the is and as keywords are not
      // listed, so they give -1.
      switch (kind)
      {
        case SyntaxKind.PlusToken: return TokenKind.Tags.PlusOfBinaryExpression;
        case SyntaxKind.MinusToken: return TokenKind.Tags.MinusOfBinaryExpression;
        case SyntaxKind.AsteriskToken: return TokenKind.Tags.AsteriskOfBinaryExpression;
        case SyntaxKind.SlashToken: return TokenKind.Tags.SlashOfBinaryExpression;
        case SyntaxKind.PercentToken: return TokenKind.Tags.PercentOfBinaryExpression;
        case SyntaxKind.LessThanLessThanToken: return TokenKind.Tags.LessThanLessThanOfBinaryExpression;
        case SyntaxKind.GreaterThanGreaterThanToken: return TokenKind.Tags.GreaterThanGreaterThanOfBinaryExpression;
        case SyntaxKind.BarBarToken: return TokenKind.Tags.BarBarOfBinaryExpression;
        case SyntaxKind.AmpersandAmpersandToken: return TokenKind.Tags.AmperAmperOfBinaryExpression;
        case SyntaxKind.AmpersandToken: return TokenKind.Tags.AmpersandOfBinaryExpression;
        case SyntaxKind.BarToken: return TokenKind.Tags.BarOfBinaryExpression;
        case SyntaxKind.CaretToken: return TokenKind.Tags.CaretOfBinaryExpression;
        case SyntaxKind.GreaterThanToken: return TokenKind.Tags.GreaterThanOfBinaryExpression;
        case SyntaxKind.LessThanToken: return TokenKind.Tags.LessThanOfBinaryExpression;
        case SyntaxKind.GreaterThanEqualsToken: return TokenKind.Tags.GreaterThanOrEqualOfBinaryExpression;
        case SyntaxKind.LessThanEqualsToken: return TokenKind.Tags.LessThanOrEqualOfBinaryExpression;
        case SyntaxKind.EqualsEqualsToken: return TokenKind.Tags.EqualsOfBinaryExpression;
        case SyntaxKind.ExclamationEqualsToken: return TokenKind.Tags.NotEqualsOfBinaryExpression;
        default: return -1;
      }
    }

    /// <summary>
    /// Compound assignment operators: 129 to 139 inside an expression, 140 to 150 when the
    /// assignment is a statement of its own.
    /// </summary>
    internal static int assignmentOperatorIndex(SyntaxKind kind)
    {
      // The index is added to the first tag of either run, so both runs must list the eleven
      // operators in this order. Example: x += 1; as a statement gives EqualsOfAssignmentStmt + 1,
      // which is PlusEqualsOfAssignmentStmt. ??= gives -1.
      switch (kind)
      {
        case SyntaxKind.EqualsToken: return 0;
        case SyntaxKind.PlusEqualsToken: return 1;
        case SyntaxKind.MinusEqualsToken: return 2;
        case SyntaxKind.AsteriskEqualsToken: return 3;
        case SyntaxKind.SlashEqualsToken: return 4;
        case SyntaxKind.PercentEqualsToken: return 5;
        case SyntaxKind.LessThanLessThanEqualsToken: return 6;
        case SyntaxKind.GreaterThanGreaterThanEqualsToken: return 7;
        case SyntaxKind.AmpersandEqualsToken: return 8;
        case SyntaxKind.BarEqualsToken: return 9;
        case SyntaxKind.CaretEqualsToken: return 10;
        default: return -1;
      }
    }

    /// <summary>
    /// The top of a chain of like nodes: for a + b + c the whole sum, for a.B().C() the outermost
    /// invocation. Wrapping a chain is decided once, on this node.
    /// </summary>
    internal static SyntaxNode chainTop(SyntaxNode node, Func<SyntaxNode, bool> isLink)
    {
      // Climbs while each parent passes isLink and stops at the first parent that fails. Example:
      // in (a + b) * c the + token stops at a + b, because that node's parent is a parenthesized
      // expression, while the * token takes the whole product.
      SyntaxNode top = node;
      while (top.Parent != null && isLink(top.Parent))
        top = top.Parent;
      return top;
    }

    /// <summary>
    /// Every kind the token stands for, most specific first, each with its satisfied node.
    /// </summary>
    internal static FSharpList<Tuple<TokenKind, SyntaxNode>> tokenKinds(SyntaxToken token, Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> service)
    {
      // The token's own kinds are added first and any first-token kinds after them.
      KindList acc = new KindList();
      SyntaxNode parent = token.Parent;
      // A default or detached token has no parent and so no kinds.
      if (parent == null)
        return FSharpList<Tuple<TokenKind, SyntaxNode>>.Empty;
      addTokenKinds(acc, token, parent, service);
      // The first token of a declaration (its attributes included) also carries the declaration's
      // first-token kinds: First when no like declaration precedes it, Next when one does.
      foreach (SyntaxNode node in parent.AncestorsAndSelf())
      {
        // Walks outward only while the token is the node's first token, so a declaration that
        // begins elsewhere is never reached. The break stops the walk at the innermost declaration
        // the token starts.
        if (node.GetFirstToken() != token)
          break;
        int family = declarationFamily(node, service);
        if (family >= 0)
        {
          // Example: a field is family 13, so plain = 1 + 39 = 40. A field whose previous sibling
          // is also a field gets 42 (Next), otherwise 41 (First), and then 40.
          int plain = TokenKind.Tags.FirstTokenOfNamespaceDeclaration + 3 * family;
          acc.Add(Tuple.Create(kindsByTag[sameFamily(siblingDeclaration(node, -1), family, service) ? plain + 2 : plain + 1], node));
          acc.Add(Tuple.Create(kindsByTag[plain], node));
          break;
        }
      }
      // The list keeps insertion order, so specific kinds stay ahead of plain ones.
      return ListModule.OfSeq(acc);
    }

    internal static void addTokenKinds(KindList acc, SyntaxToken token, SyntaxNode parent, Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> service)
    {
      SyntaxKind kind = token.Kind();
      // A case that returns handles the token completely. The < and > case breaks out when the
      // token is not a generic bracket, and every token kind not listed goes on to
      // addOperatorKind.
      switch (kind)
      {
        case SyntaxKind.OpenBraceToken:
        case SyntaxKind.CloseBraceToken:
          addBraces(acc, token, parent, kind == SyntaxKind.OpenBraceToken, service);
          return;
        case SyntaxKind.OpenParenToken:
        case SyntaxKind.CloseParenToken:
        {
          // 0 for open and 1 for close, matching the roles of listPosition.
          int role = kind == SyntaxKind.OpenParenToken ? 0 : 1;
          // Parameter and argument list parentheses are matched first, so they get list kinds with
          // positions; any other parenthesis is looked up by its parent's kind.
          if (parent is ParameterListSyntax)
            addParameterListKind(acc, token, (BaseParameterListSyntax)parent, role);
          else if (parent is ArgumentListSyntax)
            addArgumentListKind(acc, token, (BaseArgumentListSyntax)parent, role);
          else
          {
            int tag = parenTag(parent, role == 0);
            if (tag >= 0)
              acc.Add(Tuple.Create(kindsByTag[tag], parent));
          }
          return;
        }
        case SyntaxKind.OpenBracketToken:
        case SyntaxKind.CloseBracketToken:
        {
          int role = kind == SyntaxKind.OpenBracketToken ? 0 : 1;
          // Brackets form indexer parameter lists, element access argument lists or attribute
          // lists. Others, such as array rank specifiers, add nothing.
          if (parent is BracketedParameterListSyntax)
            addParameterListKind(acc, token, (BaseParameterListSyntax)parent, role);
          else if (parent is BracketedArgumentListSyntax)
            addArgumentListKind(acc, token, (BaseArgumentListSyntax)parent, role);
          else if (parent is AttributeListSyntax)
            acc.Add(Tuple.Create(kindsByTag[role == 0 ? TokenKind.Tags.OpenBracketOfAttributeList : TokenKind.Tags.CloseBracketOfAttributeList], parent));
          return;
        }
        case SyntaxKind.CommaToken:
          // Commas that separate parameters, arguments, initializer elements, type parameters,
          // type arguments or base types get kinds. Only the first three carry positions. Commas
          // elsewhere, such as between declared variables, add nothing.
          if (parent is BaseParameterListSyntax)
            addParameterListKind(acc, token, (BaseParameterListSyntax)parent, 2);
          else if (parent is BaseArgumentListSyntax)
            addArgumentListKind(acc, token, (BaseArgumentListSyntax)parent, 2);
          else if (parent is InitializerExpressionSyntax)
            addInitializerKind(acc, token, (InitializerExpressionSyntax)parent, 2);
          else if (parent is TypeParameterListSyntax)
            acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.CommaOfTypeParameterList], parent));
          else if (parent is TypeArgumentListSyntax)
            acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.CommaOfTypeArgumentList], parent));
          else if (parent is BaseListSyntax)
            acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.CommaOfBaseList], parent));
          return;
        case SyntaxKind.LessThanToken:
        case SyntaxKind.GreaterThanToken:
          if (parent is TypeParameterListSyntax)
          {
            acc.Add(Tuple.Create(kindsByTag[kind == SyntaxKind.LessThanToken ? TokenKind.Tags.OpenAngleOfTypeParameterList : TokenKind.Tags.CloseAngleOfTypeParameterList], parent));
            return;
          }
          if (parent is TypeArgumentListSyntax)
          {
            acc.Add(Tuple.Create(kindsByTag[kind == SyntaxKind.LessThanToken ? TokenKind.Tags.OpenAngleOfTypeArgumentList : TokenKind.Tags.CloseAngleOfTypeArgumentList], parent));
            return;
          }
          // A < or > that is not a generic bracket is a relational operator, so it falls through
          // to addOperatorKind.
          break;
        case SyntaxKind.QuestionToken:
          // The node is the outermost of directly nested ternaries, so a ? b : c ? d : e is
          // measured as one chain. The ? of a nullable type adds nothing and returns.
          if (parent is ConditionalExpressionSyntax)
            acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.QuestionOfTernaryExpression], chainTop(parent, n => n is ConditionalExpressionSyntax)));
          return;
        case SyntaxKind.ColonToken:
          addColonKind(acc, parent);
          return;
        case SyntaxKind.WhereKeyword:
          // A query clause's node is two levels up, through the query body to the enclosing query
          // node, so where, orderby and select of one query share it. The clause itself is used
          // when that path is cut short.
          if (parent is WhereClauseSyntax)
            acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.WhereOfQueryExpression], parent.Parent?.Parent ?? parent));
          else if (parent is TypeParameterConstraintClauseSyntax)
          {
            SyntaxNode owner = parent.Parent ?? parent;
            // Only the first constraint clause of the declaration gets FirstWhere; the comparison
            // is by node reference. Example: in where T : class where U : struct, the second where
            // gets the plain kind. Both take the declaration as their node.
            bool first = owner.ChildNodes().OfType<TypeParameterConstraintClauseSyntax>().FirstOrDefault() == parent;
            acc.Add(Tuple.Create(kindsByTag[first ? TokenKind.Tags.FirstWhereOfTypeParameterConstraint : TokenKind.Tags.WhereOfTypeParameterConstraint], owner));
          }
          return;
        case SyntaxKind.OrderByKeyword:
          if (parent is OrderByClauseSyntax)
            acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.OrderByOfQueryExpression], parent.Parent?.Parent ?? parent));
          return;
        case SyntaxKind.SelectKeyword:
          if (parent is SelectClauseSyntax)
            acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.SelectOfQueryExpression], parent.Parent?.Parent ?? parent));
          return;
        case SyntaxKind.QuestionQuestionToken:
          // Only coalesce parents continue the chain, so in a ?? b ?? c both ?? tokens share the
          // outer expression.
          if (parent is BinaryExpressionSyntax)
            acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.QuestionQuestionOfCoalesceExpression], chainTop(parent, n => n.IsKind(SyntaxKind.CoalesceExpression))));
          return;
        case SyntaxKind.EqualsGreaterThanToken:
          // The arrow of a lambda or of an expression body gets a kind with that node; other
          // arrows, such as switch expression arms, add nothing.
          if (parent is SimpleLambdaExpressionSyntax)
            acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.EqualsGreaterThanOfSimpleLambda], parent));
          else if (parent is ParenthesizedLambdaExpressionSyntax)
            acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.EqualsGreaterThanOfParenthesizedLambda], parent));
          else if (parent is ArrowExpressionClauseSyntax)
            acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.ArrowOfArrowExpressionClause], parent));
          return;
        case SyntaxKind.DotToken:
          // Only a dot whose member access is being called gets a kind, so a.B().C() gives one for
          // both dots while a.P gives none. The chain climbs through calls and member accesses
          // only, so an element access ends it.
          if (parent is MemberAccessExpressionSyntax && parent.Parent is InvocationExpressionSyntax)
            acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.DotOfInvocationExpression], chainTop(parent, n => n is InvocationExpressionSyntax || n is MemberAccessExpressionSyntax)));
          return;
        case SyntaxKind.SemicolonToken:
          addSemicolonKind(acc, parent, service);
          return;
        case SyntaxKind.ElseKeyword:
          // The else, catch and finally keywords take as their node the statement they belong to:
          // the if or the try statement.
          if (parent is ElseClauseSyntax)
            acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.ElseOfElseClause], parent.Parent ?? parent));
          return;
        case SyntaxKind.WhileKeyword:
          // Only the while of a do loop gets a kind. A while statement's keyword returns here with
          // none and never reaches the operator path.
          if (parent is DoStatementSyntax)
            acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.WhileOfDoStatement], parent));
          return;
        case SyntaxKind.CatchKeyword:
          if (parent is CatchClauseSyntax)
            acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.CatchOfCatchClause], parent.Parent ?? parent));
          return;
        case SyntaxKind.FinallyKeyword:
          if (parent is FinallyClauseSyntax)
            acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.FinallyOfFinallyClause], parent.Parent ?? parent));
          return;
      }
      // Reached for every token kind the switch does not return on, including the arithmetic,
      // logical, relational, unary and assignment operators.
      addOperatorKind(acc, kind, parent);
    }

    internal static void addOperatorKind(KindList acc, SyntaxKind kind, SyntaxNode parent)
    {
      // Every binary operator measures the whole chain of directly nested binary expressions,
      // whatever their operators. In x && y == z the node of the == token is the whole &&
      // expression.
      if (parent is BinaryExpressionSyntax)
      {
        int tag = binaryOperatorTag(kind);
        if (tag >= 0)
          acc.Add(Tuple.Create(kindsByTag[tag], chainTop(parent, n => n is BinaryExpressionSyntax)));
        return;
      }
      // Prefix operators not listed, such as & or * on pointers, add nothing.
      if (parent is PrefixUnaryExpressionSyntax)
      {
        switch (kind)
        {
          case SyntaxKind.PlusToken: acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.PlusOfUnaryExpression], parent)); break;
          case SyntaxKind.MinusToken: acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.MinusOfUnaryExpression], parent)); break;
          case SyntaxKind.ExclamationToken: acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.ExclamationOfLogicalNotExpression], parent)); break;
          case SyntaxKind.TildeToken: acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.TildeOfBitwiseNotExpression], parent)); break;
          case SyntaxKind.PlusPlusToken: acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.PlusPlusOfPreIncrementExpression], parent)); break;
          case SyntaxKind.MinusMinusToken: acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.MinusMinusOfPreDecrementExpression], parent)); break;
        }
        return;
      }
      if (parent is PostfixUnaryExpressionSyntax)
      {
        if (kind == SyntaxKind.PlusPlusToken)
          acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.PlusPlusOfPostIncrementExpression], parent));
        else if (kind == SyntaxKind.MinusMinusToken)
          acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.MinusMinusOfPostDecrementExpression], parent));
        return;
      }
      if (parent is AssignmentExpressionSyntax)
      {
        int index = assignmentOperatorIndex(kind);
        if (index >= 0)
          acc.Add(Tuple.Create(kindsByTag[(parent.Parent is ExpressionStatementSyntax ? TokenKind.Tags.EqualsOfAssignmentStmt : TokenKind.Tags.EqualsOfAssignmentExpression) + index], parent));
        return;
      }
      // The equals of a variable, parameter, property or enum member initializer takes the
      // clause's owner as its node.
      if (parent is EqualsValueClauseSyntax && kind == SyntaxKind.EqualsToken)
        acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.EqualsOfEqualsValueClause], parent.Parent ?? parent));
    }

    internal static void addColonKind(KindList acc, SyntaxNode parent)
    {
      // Each colon's node is chosen by its parent kind. Colons in places not listed, such as a
      // labelled statement, add nothing.
      switch (parent.Kind())
      {
        case SyntaxKind.ConditionalExpression:
          acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.ColonOfTernaryExpression], chainTop(parent, n => n is ConditionalExpressionSyntax)));
          break;
        case SyntaxKind.CaseSwitchLabel:
        // Pattern case labels share the case label kind; both take their switch section as their
        // node.
        case SyntaxKind.CasePatternSwitchLabel:
          acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.ColonOfCaseSwitchLabel], parent.Parent ?? parent));
          break;
        case SyntaxKind.DefaultSwitchLabel:
          acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.ColonOfDefaultSwitchLabel], parent.Parent ?? parent));
          break;
        case SyntaxKind.NameColon:
          // A named argument's colon takes the argument as its node, so the kind covers the name
          // together with its value.
          acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.ColonOfNamedArgument], parent.Parent ?? parent));
          break;
        case SyntaxKind.TypeParameterConstraintClause:
          acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.ColonOfTypeParameterConstraint], parent.Parent ?? parent));
          break;
        case SyntaxKind.AttributeTargetSpecifier:
          acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.ColonOfAttributeTargetSpecifier], parent.Parent ?? parent));
          break;
        case SyntaxKind.BaseList:
          // Base list and constructor initializer colons take the node itself rather than its
          // parent.
          acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.ColonOfBaseList], parent));
          break;
        case SyntaxKind.BaseConstructorInitializer:
        case SyntaxKind.ThisConstructorInitializer:
          acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.ColonOfConstructorInitializer], parent));
          break;
      }
    }

    /// <summary>
    /// Statement semicolons 233 to 240 and declaration semicolons 241 to 252, the latter with Last
    /// and Prev kinds like the close braces.
    /// </summary>
    internal static void addSemicolonKind(KindList acc, SyntaxNode parent, Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> service)
    {
      // The semicolon of an arrow clause is attributed to the member that owns the clause.
      SyntaxNode declaration = parent is ArrowExpressionClauseSyntax ? parent.Parent : parent;
      // Statement semicolons are matched first and return. Both semicolons of a for header share
      // one kind, with the for statement as their node.
      switch (parent.Kind())
      {
        case SyntaxKind.ForStatement: acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.SemicolonOfForStatement], parent)); return;
        case SyntaxKind.ReturnStatement: acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.SemicolonOfReturnStatement], parent)); return;
        case SyntaxKind.BreakStatement: acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.SemicolonOfBreakStatement], parent)); return;
        case SyntaxKind.ContinueStatement: acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.SemicolonOfContinueStatement], parent)); return;
        case SyntaxKind.ThrowStatement: acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.SemicolonOfThrowStatement], parent)); return;
        case SyntaxKind.YieldReturnStatement: acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.SemicolonOfYieldReturnStatement], parent)); return;
        case SyntaxKind.YieldBreakStatement: acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.SemicolonOfYieldBreakStatement], parent)); return;
        case SyntaxKind.LocalDeclarationStatement: acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.SemicolonOfLocalDeclarationStatement], parent)); return;
        case SyntaxKind.ExpressionStatement: acc.Add(Tuple.Create(kindsByTag[TokenKind.Tags.SemicolonOfExpressionStatement], parent)); return;
      }
      // Reached only when the parent is not one of the listed statements; declaration is null only
      // for an arrow clause with no parent.
      if (declaration == null)
        return;
      // Only the field, property, event field and method families have semicolon kinds; other
      // parents, such as a using directive, add nothing.
      int family = declarationFamily(declaration, service);
      switch (family)
      {
        case 13: addCloseKinds(acc, declaration, TokenKind.Tags.SemicolonOfFieldDeclaration, family, service); break;
        case 9: addCloseKinds(acc, declaration, TokenKind.Tags.SemicolonOfPropertyDeclaration, family, service); break;
        case 11: addCloseKinds(acc, declaration, TokenKind.Tags.SemicolonOfEventFieldDeclaration, family, service); break;
        case 7:
        // A method semicolon is compared against neighbours of its own family. Two consecutive
        // abstract methods (both 8) make the first one's semicolon Prev, while an abstract method
        // followed by a block-bodied method (7) gets Last. A local function the service classifies
        // is family 7.
        case 8: addCloseKinds(acc, declaration, TokenKind.Tags.SemicolonOfMethodDeclaration, family, service); break;
      }
    }
  }
}
