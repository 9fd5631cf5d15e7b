/*
 * Finds the token that a formatting rule should anchor to for a given token, such as the start of
 * the enclosing call, lambda, initializer or declaration name. TokenAnchorResolver walks from the
 * token's parent up through its ancestors and keeps the first node that ColonAwareParentFinder
 * accepts, reached through PredicateWrapper. It then maps that node to one anchor token, and
 * IdentifierTokenFinder handles the declaration kinds. Local functions are recognised only through
 * the predicate and identifier getter passed in as the resolver's service pair. ListNodeTypeTester
 * and FirstTokenSelector2 are separate helpers that test for list-like nodes and take a node's
 * first token.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using System;
using System.Diagnostics;

namespace DevExpress.SolriNex.Formatting.Core {
  public static partial class FormattingTrivia {
    #region Inner Types
    internal sealed partial class ColonAwareParentFinder : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> {
      /// <summary>
      /// Chooser used with TryPick over ancestors-and-self, so it is called innermost node first.
      /// The first node that returns Some ends the search. A returned null is the F# None, which
      /// moves the search on to the next ancestor.
      /// </summary>
      public override FSharpOption<SyntaxNode> Invoke(SyntaxNode parent) {
        ConstructorInitializerSyntax constructorInitializerSyntax = parent as ConstructorInitializerSyntax;
        ConstructorInitializerSyntax unionEdgeVar0;
        bool piecewiseFunctionPart0;
        SyntaxNode syntaxNode1;
        SyntaxNode syntaxNode2;
        if (constructorInitializerSyntax != null) {
          unionEdgeVar0 = constructorInitializerSyntax;
          // When the token being anchored is this initializer's own colon, the search yields the
          // constructor declaration instead. Example: in Foo() : base(x), the colon anchors to the
          // constructor (and so to Foo), while the base keyword anchors to the initializer itself.
          piecewiseFunctionPart0 = HashCompare.GenericEqualityIntrinsic<SyntaxToken>(unionEdgeVar0.ColonToken, this.Token);
          syntaxNode1 = ((SyntaxNode) unionEdgeVar0).Parent;
          syntaxNode2 = (SyntaxNode) unionEdgeVar0;
          return FSharpOption<SyntaxNode>.Some(piecewiseFunctionPart0 ? syntaxNode1 : syntaxNode2);
        }
        // Any expression stops the search, including the innermost one around the token, so the
        // nearest enclosing expression wins over any outer declaration.
        ExpressionSyntax expressionSyntax = parent as ExpressionSyntax;
        ExpressionSyntax expressionSyntax1;
        if (expressionSyntax != null)
        {
          expressionSyntax1 = expressionSyntax;
          return FSharpOption<SyntaxNode>.Some((SyntaxNode) expressionSyntax1);
        }
        MemberDeclarationSyntax declarationSyntax = parent as MemberDeclarationSyntax;
        MemberDeclarationSyntax declarationSyntax1;
        if (declarationSyntax != null)
        {
          declarationSyntax1 = declarationSyntax;
          return FSharpOption<SyntaxNode>.Some((SyntaxNode) declarationSyntax1);
        }
        AccessorDeclarationSyntax declarationSyntax2 = parent as AccessorDeclarationSyntax;
        if (declarationSyntax2 != null)
        {
          AccessorDeclarationSyntax declarationSyntax3 = declarationSyntax2;
          return FSharpOption<SyntaxNode>.Some((SyntaxNode) declarationSyntax3);
        }
        // Other nodes are accepted only when the captured local-function predicate says so;
        // otherwise the walk continues upward.
        if (!this.isLocalFunction.Invoke(parent))
          return (FSharpOption<SyntaxNode>) null;
        syntaxNode1 = parent;
        return FSharpOption<SyntaxNode>.Some(syntaxNode1);
      }
    }

    /// <summary>
    /// Adapts the colon-aware chooser into the function value handed to SeqModule.TryPick; each
    /// call is forwarded unchanged.
    /// </summary>
    [Serializable]
    internal sealed class PredicateWrapper : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> predicate;
      
      [DebuggerNonUserCode]
      internal PredicateWrapper(FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> predicate) {
        this.predicate = predicate;
      }
      
      /// <summary>
      /// Returns the wrapped chooser's answer as is, so None and Some pass straight through.
      /// </summary>
      public override FSharpOption<SyntaxNode> Invoke(SyntaxNode parent) {
        return this.predicate.Invoke(parent);
      }
    }

    /// <summary>
    /// Picks the name-like token of a declaration or creation node. It is used as the last fallback
    /// once TokenAnchorResolver's expression and initializer cases do not match.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierTokenFinder : FSharpFunc<Unit, FSharpOption<SyntaxToken>> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<SyntaxNode, SyntaxToken> getLocalFunctionIdent;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public SyntaxNode parentNode;
      
      [DebuggerNonUserCode]
      internal IdentifierTokenFinder(FSharpFunc<SyntaxNode, SyntaxToken> getLocalFunctionIdent, SyntaxNode parentNode) {
        this.getLocalFunctionIdent = getLocalFunctionIdent;
        this.parentNode = parentNode;
      }
      
      public override FSharpOption<SyntaxToken> Invoke(Unit unitVar) {
        ObjectCreationExpressionSyntax creationExpressionSyntax = this.parentNode as ObjectCreationExpressionSyntax;
        ObjectCreationExpressionSyntax unionEdgeVar0;
        DelegateDeclarationSyntax declarationSyntax;
        DelegateDeclarationSyntax unionEdgeVar1;
        ConstructorDeclarationSyntax constructorDeclarationSyntax;
        ConstructorDeclarationSyntax unionEdgeVar2;
        DestructorDeclarationSyntax destructorDeclarationSyntax;
        DestructorDeclarationSyntax unionEdgeVar3;
        MethodDeclarationSyntax methodDeclarationSyntax;
        MethodDeclarationSyntax unionEdgeVar4;
        OperatorDeclarationSyntax operatorDeclarationSyntax;
        OperatorDeclarationSyntax unionEdgeVar5;
        ConversionOperatorDeclarationSyntax conversionOperatorDeclarationSyntax;
        ConversionOperatorDeclarationSyntax unionEdgeVar6;
        PropertyDeclarationSyntax propertyDeclarationSyntax;
        PropertyDeclarationSyntax unionEdgeVar7;
        IndexerDeclarationSyntax indexerDeclarationSyntax;
        IndexerDeclarationSyntax unionEdgeVar8;
        TypeDeclarationSyntax syntax;
        TypeDeclarationSyntax unionEdgeVar9;
        NamespaceDeclarationSyntax declarationSyntax3;
        NamespaceDeclarationSyntax unionEdgeVar10;
        AccessorDeclarationSyntax declarationSyntax1;
        AccessorDeclarationSyntax unionEdgeVar11;
        SyntaxNode syntaxNode;
        SyntaxToken syntaxToken;
        // An object creation anchors at its new keyword, e.g. new Foo(1) gives new.
        if (creationExpressionSyntax != null)
        {
          unionEdgeVar0 = creationExpressionSyntax;
          return FSharpOption<SyntaxToken>.Some(unionEdgeVar0.NewKeyword);
        }
        declarationSyntax = this.parentNode as DelegateDeclarationSyntax;
        if (declarationSyntax != null)
        {
          unionEdgeVar1 = declarationSyntax;
          return FSharpOption<SyntaxToken>.Some(unionEdgeVar1.Identifier);
        }
        constructorDeclarationSyntax = this.parentNode as ConstructorDeclarationSyntax;
        if (constructorDeclarationSyntax != null)
        {
          unionEdgeVar2 = constructorDeclarationSyntax;
          return FSharpOption<SyntaxToken>.Some(unionEdgeVar2.Identifier);
        }
        destructorDeclarationSyntax = this.parentNode as DestructorDeclarationSyntax;
        if (destructorDeclarationSyntax != null)
        {
          unionEdgeVar3 = destructorDeclarationSyntax;
          return FSharpOption<SyntaxToken>.Some(unionEdgeVar3.Identifier);
        }
        methodDeclarationSyntax = this.parentNode as MethodDeclarationSyntax;
        if (methodDeclarationSyntax != null)
        {
          unionEdgeVar4 = methodDeclarationSyntax;
          return FSharpOption<SyntaxToken>.Some(unionEdgeVar4.Identifier);
        }
        operatorDeclarationSyntax = this.parentNode as OperatorDeclarationSyntax;
        // Operators have no identifier, so the operator symbol stands in for one, e.g. + in
        // operator +(A a, A b).
        if (operatorDeclarationSyntax != null)
        {
          unionEdgeVar5 = operatorDeclarationSyntax;
          return FSharpOption<SyntaxToken>.Some(unionEdgeVar5.OperatorToken);
        }
        // A conversion operator anchors at the first token of its target type, e.g. int in
        // implicit operator int(A a).
        conversionOperatorDeclarationSyntax = this.parentNode as ConversionOperatorDeclarationSyntax;
        if (conversionOperatorDeclarationSyntax != null)
        {
          unionEdgeVar6 = conversionOperatorDeclarationSyntax;
          return FSharpOption<SyntaxToken>.Some(((CSharpSyntaxNode) unionEdgeVar6.Type).GetFirstToken(false, false, false, false));
        }
        propertyDeclarationSyntax = this.parentNode as PropertyDeclarationSyntax;
        if (propertyDeclarationSyntax != null)
        {
          unionEdgeVar7 = propertyDeclarationSyntax;
          return FSharpOption<SyntaxToken>.Some(unionEdgeVar7.Identifier);
        }
        // Indexers anchor at the this keyword, since they have no name.
        indexerDeclarationSyntax = this.parentNode as IndexerDeclarationSyntax;
        if (indexerDeclarationSyntax != null)
        {
          unionEdgeVar8 = indexerDeclarationSyntax;
          return FSharpOption<SyntaxToken>.Some(unionEdgeVar8.ThisKeyword);
        }
        // Classes, structs and interfaces match here. Enum declarations derive from
        // BaseTypeDeclarationSyntax but not TypeDeclarationSyntax, so they fall through to the
        // local-function getter.
        syntax = this.parentNode as TypeDeclarationSyntax;
        if (syntax != null)
        {
          unionEdgeVar9 = syntax;
          return FSharpOption<SyntaxToken>.Some(((BaseTypeDeclarationSyntax) unionEdgeVar9).Identifier);
        }
        // A dotted namespace name anchors at its first part, e.g. System in namespace System.Text.
        declarationSyntax3 = this.parentNode as NamespaceDeclarationSyntax;
        if (declarationSyntax3 != null)
        {
          unionEdgeVar10 = declarationSyntax3;
          return FSharpOption<SyntaxToken>.Some(((CSharpSyntaxNode) unionEdgeVar10.Name).GetFirstToken(false, false, false, false));
        }
        // Accessors anchor at their keyword, such as get or set.
        declarationSyntax1 = this.parentNode as AccessorDeclarationSyntax;
        if (declarationSyntax1 != null)
        {
          unionEdgeVar11 = declarationSyntax1;
          return FSharpOption<SyntaxToken>.Some(unionEdgeVar11.Keyword);
        }
        // Every other node, including null when the resolver found no node, goes to the injected
        // local-function getter.
        syntaxNode = this.parentNode;
        syntaxToken = this.getLocalFunctionIdent.Invoke(syntaxNode);
        // A token of kind None (as in a default SyntaxToken) means the getter found no identifier,
        // and it is reported as no anchor rather than as a token.
        if (syntaxToken.IsKind(SyntaxKind.None))
          return FSharpOption<SyntaxToken>.None;
        return FSharpOption<SyntaxToken>.Some(syntaxToken);
      }
    }

    /// <summary>
    /// Resolves the anchor for Token and returns it with a flag and the caller's Kind. The flag is
    /// false on every path here, and Kind is passed back unchanged.
    /// </summary>
    [Serializable]
    internal sealed class TokenAnchorResolver : FSharpFunc<Unit, Tuple<FSharpOption<SyntaxToken>, bool, int>> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public SyntaxToken Token;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Kind;
      /// <summary>
      /// Item1 tells whether a node is a local function; Item2 gets a local function's identifier
      /// token. Both are injected so this type makes no such test itself.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> service;
      
      [DebuggerNonUserCode]
      internal TokenAnchorResolver(SyntaxToken t, int kind_1, Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> service) {
        this.Token = t;
        this.Kind = kind_1;
        this.service = service;
      }
      
      public override Tuple<FSharpOption<SyntaxToken>, bool, int> Invoke(Unit unitVar) {
        FSharpFunc<SyntaxNode, bool> fsFunc = this.service.Item1;
        FSharpFunc<SyntaxNode, SyntaxToken> getLocalFunctionIdent = this.service.Item2;
        SyntaxNode syntaxNode;
        // The chooser captures Token so it can recognise the constructor-initializer colon case.
        FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> piecewiseFunctionPart0 = new FormattingTrivia.ColonAwareParentFinder(this.Token, fsFunc);
        SyntaxNode piecewiseFunctionPart1 = this.Token.Parent;
        // A token with no parent, or one with no accepted ancestor, leaves node null. Null matches
        // none of the type tests below and ends in IdentifierTokenFinder.
        SyntaxNode node = piecewiseFunctionPart1 == null ? (SyntaxNode) null
          : Operators.DefaultArg<SyntaxNode>(SeqModule.TryPick<SyntaxNode, SyntaxNode>((FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>>) new FormattingTrivia.PredicateWrapper(piecewiseFunctionPart0), piecewiseFunctionPart1.AncestorsAndSelf(true)), (SyntaxNode) null);
        // The node cases are tested in order, and the first match decides the anchor.
        ConstructorInitializerSyntax initializerSyntax = node as ConstructorInitializerSyntax;
        FSharpOption<SyntaxToken> option;
        if (initializerSyntax != null) {
          ConstructorInitializerSyntax unionEdgeVar0 = initializerSyntax;
          option = FSharpOption<SyntaxToken>.Some(((CSharpSyntaxNode) unionEdgeVar0).GetFirstToken(false, false, false, false));
        }
        else
        {
          // Calls and member accesses anchor at the start of their receiver expression, e.g. obj
          // in obj.Method(x) or a in a.b.
          InvocationExpressionSyntax expressionSyntax = node as InvocationExpressionSyntax;
          if (expressionSyntax != null) {
            InvocationExpressionSyntax unionEdgeVar1 = expressionSyntax;
            option = FSharpOption<SyntaxToken>.Some(((CSharpSyntaxNode) unionEdgeVar1.Expression).GetFirstToken(false, false, false, false));
          }
          else
          {
            MemberAccessExpressionSyntax accessExpressionSyntax = node as MemberAccessExpressionSyntax;
            if (accessExpressionSyntax != null) {
              MemberAccessExpressionSyntax unionEdgeVar2 = accessExpressionSyntax;
              option = FSharpOption<SyntaxToken>.Some(((CSharpSyntaxNode) unionEdgeVar2.Expression).GetFirstToken(false, false, false, false));
            }
            else
            {
              ParenthesizedLambdaExpressionSyntax lambdaExpressionSyntax = node as ParenthesizedLambdaExpressionSyntax;
              if (lambdaExpressionSyntax != null) {
                ParenthesizedLambdaExpressionSyntax unionEdgeVar3 = lambdaExpressionSyntax;
                option = FSharpOption<SyntaxToken>.Some(((CSharpSyntaxNode) unionEdgeVar3).GetFirstToken(false, false, false, false));
              }
              else
              {
                AnonymousMethodExpressionSyntax methodExpressionSyntax = node as AnonymousMethodExpressionSyntax;
                if (methodExpressionSyntax != null) {
                  AnonymousMethodExpressionSyntax unionEdgeVar4 = methodExpressionSyntax;
                  option = FSharpOption<SyntaxToken>.Some(unionEdgeVar4.DelegateKeyword);
                }
                else
                {
                  // An initializer with a parent anchors at the parent's first token, e.g. new in
                  // new List<int> { 1 }. A parentless initializer falls through to the declaration
                  // finder.
                  InitializerExpressionSyntax initializerExpressionSyntax = node as InitializerExpressionSyntax;
                  InitializerExpressionSyntax t1;
                  if (initializerExpressionSyntax != null && (syntaxNode = ((SyntaxNode) initializerExpressionSyntax).Parent) != null) {
                    t1 = initializerExpressionSyntax;
                    option = FSharpOption<SyntaxToken>.Some(((SyntaxNode) t1.Parent).GetFirstToken(false, false, false, false));
                  }
                  else
                  {
                    // The finder is invoked at once with a unit argument; only its result is kept.
                    FSharpFunc<Unit, FSharpOption<SyntaxToken>> func = new FormattingTrivia.IdentifierTokenFinder(getLocalFunctionIdent, node);
                    option = func.Invoke((Unit) null);
                  }
                }
              }
            }
          }
        }
        // The false flag and Kind are returned beside the anchor unchanged, so callers get the
        // same tuple shape from every resolver of this type.
        return new Tuple<FSharpOption<SyntaxToken>, bool, int>(option, false, this.Kind);
      }
    }

    /// <summary>
    /// Tests whether a node is list-like: a parameter list, argument list, initializer expression
    /// or base list, including subclasses such as bracketed lists. The node must be non-null
    /// because GetType is called on it.
    /// </summary>
    [Serializable]
    internal sealed class ListNodeTypeTester : FSharpFunc<SyntaxNode, bool> {
      [DebuggerNonUserCode]
      internal ListNodeTypeTester() { }

      public override bool Invoke(SyntaxNode node) {
        Type nodeType = node.GetType();
        Type parameterListSyntax = typeof (BaseParameterListSyntax);
        // Exact equality catches concrete types such as InitializerExpressionSyntax and
        // BaseListSyntax; IsSubclassOf catches derived lists like ParameterListSyntax and
        // BracketedArgumentListSyntax.
        if (HashCompare.GenericEqualityIntrinsic<Type>(nodeType, parameterListSyntax) || nodeType.IsSubclassOf(parameterListSyntax))
          return true;
        parameterListSyntax = typeof (BaseArgumentListSyntax);
        if (HashCompare.GenericEqualityIntrinsic<Type>(nodeType, parameterListSyntax) || nodeType.IsSubclassOf(parameterListSyntax))
          return true;
        parameterListSyntax = typeof (InitializerExpressionSyntax);
        if (HashCompare.GenericEqualityIntrinsic<Type>(nodeType, parameterListSyntax) || nodeType.IsSubclassOf(parameterListSyntax))
          return true;
        parameterListSyntax = typeof (BaseListSyntax);
        return HashCompare.GenericEqualityIntrinsic<Type>(nodeType, parameterListSyntax) || nodeType.IsSubclassOf(parameterListSyntax);
      }
    }

    /// <summary>
    /// Always returns Some with the node's first token, skipping zero-width, skipped, directive and
    /// documentation tokens, since all four flags are false.
    /// </summary>
    [Serializable]
    internal sealed class FirstTokenSelector2 : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> {
      [DebuggerNonUserCode]
      internal FirstTokenSelector2() { }

      public override FSharpOption<SyntaxToken> Invoke(SyntaxNode _arg1) {
        return FSharpOption<SyntaxToken>.Some(_arg1.GetFirstToken(false, false, false, false));
      }
    }

    [Serializable]
    internal sealed partial class FirstListElementFinder : FSharpFunc<Unit, Tuple<FSharpOption<SyntaxToken>, bool, int>> {
      /// <summary>
      /// Stores the token and kind it is built with. Its result type matches TokenAnchorResolver's:
      /// an optional anchor token, a flag and an int.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public SyntaxToken Token;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Kind;
      
      [DebuggerNonUserCode]
      internal FirstListElementFinder(SyntaxToken t, int kind_1) {
        this.Token = t;
        this.Kind = kind_1;
      }
    }
    #endregion
  }
}
