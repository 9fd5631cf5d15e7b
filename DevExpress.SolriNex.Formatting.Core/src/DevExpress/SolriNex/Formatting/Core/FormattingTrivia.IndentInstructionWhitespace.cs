/*
 * Converts formatter-level UserTrivia values into Roslyn SyntaxTrivia and supplies the small
 * syntax-tree helpers used to choose anchor tokens and nodes. UserTriviaConverter maps each
 * (UserTrivia, token) pair directly for line breaks, comments, plain spaces and trivia that
 * already exists. It hands Indent entries to IndentationTriviaFactory, which picks an anchor token
 * according to the indent's BasedOnKind, measures that token's column and adds multiples of the
 * indentation size. A FormattingContext shared by both supplies the tab settings, token columns,
 * the indent map and the boundary service. The remaining function objects are predicates and
 * selectors over nodes: enclosing expressions or statements, the top of binary or assignment
 * chains, the token after attribute lists, breakable nodes and the outermost if of an else-if
 * chain.
 */
namespace DevExpress.SolriNex.Formatting.Core
{
   using System;
   using System.Diagnostics;
   using System.Linq;
   using System.Runtime.CompilerServices;
   using System.Runtime.InteropServices;
   using Microsoft.FSharp.Collections;
   using Microsoft.FSharp.Core;
   using Microsoft.CodeAnalysis;
   using Microsoft.CodeAnalysis.CSharp;
   using Microsoft.CodeAnalysis.CSharp.Syntax;

   public static partial class FormattingTrivia
   {
      internal sealed partial class IndentationTriviaFactory : FSharpFunc<Microsoft.FSharp.Core.Unit, SyntaxTrivia> {
         /// <summary>
         /// Builds one whitespace trivia for an Indent entry in two stages. The switch first turns
         /// the indent's kind into a tuple of (anchor token option, whether to add the indent map's
         /// level, indent count). The tail then converts that tuple into a column width and an
         /// indentation string.
         /// </summary>
         public override SyntaxTrivia Invoke(Microsoft.FSharp.Core.Unit unitVar) {
            // UserTriviaConverter creates this object only in its Indent branch, so the cast holds
            // on that path.
            UserTrivia.Indent indent = (UserTrivia.Indent)(object)user;
            Tuple<BasedOnKind, int> setting = indent.item;
            BasedOnKind kind = setting.Item1;
            int num = setting.Item2;
            DevExpress.CodeAnalysis.Workspaces.Formatting.ILanguageTabSettings tabSettings = context.TabSettings;
            // Item1 is the boundary predicate that case 2 uses for its fallback search; case 3
            // receives the whole pair.
            Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> service = context.Service;
            FSharpFunc<SyntaxNode, bool> isBoundary = service.Item1;
            Tuple<FSharpOption<SyntaxToken>, bool, int> tup;
            // Of the branches built inline, only case 2 sets the add-indent flag to true, while
            // case 5 and the default set it to false. Cases 1, 3 and 4 take all three tuple values
            // from their locator objects.
            switch (kind.Tag) {
               case 1: {
                  FSharpFunc<Microsoft.FSharp.Core.Unit, Tuple<FSharpOption<SyntaxToken>, bool, int>> locator = new FormattingTrivia.TriviaContext(token, num);
                  tup = locator.Invoke((Microsoft.FSharp.Core.Unit)null);
                  break;
               }
               case 2: {
                  SyntaxNode parent = token.Parent;
                  FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> findAncestor = new FormattingTrivia.ExpressionAncestorFinder();
                  FSharpOption<SyntaxNode> found;
                  // A token with no parent skips the search and yields None.
                  if ((object)parent != null) {
                     found = findAncestor.Invoke(parent);
                  } else {
                     found = null;
                  }
                  // DefaultArg turns None into null, so the cast below also yields null and the
                  // initializer path is skipped.
                  SyntaxNode node = Microsoft.FSharp.Core.Operators.DefaultArg<SyntaxNode>(found, (SyntaxNode)null);
                  InitializerExpressionSyntax initializer = (object)node as InitializerExpressionSyntax;
                  FSharpOption<SyntaxToken> initializerToken;
                  // The initializer's parent is searched for a token only when the ancestor that
                  // was found is itself an initializer expression.
                  if ((object)initializer != null) {
                     SyntaxNode initializerParent = initializer.Parent;
                     FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> findToken = new FormattingTrivia.InitializerTokenFinder();
                     if ((object)initializerParent != null) {
                        initializerToken = findToken.Invoke(initializerParent);
                     } else {
                        initializerToken = null;
                     }
                  } else {
                     initializerToken = null;
                  }
                  FSharpOption<SyntaxToken> anchor;
                  // If no initializer token was found, the anchor falls back to the first node
                  // among the token's parent and its ancestors that satisfies the boundary
                  // predicate, mapped to a token by AttributeEndTokenFinder. When no node matches,
                  // the anchor is None.
                  if ((object)initializerToken != null) {
                     anchor = FSharpOption<SyntaxToken>.Some(initializerToken.Value);
                  } else {
                     parent = token.Parent;
                     anchor = OptionModule.Map<SyntaxNode, SyntaxToken>(
                        (FSharpFunc<SyntaxNode, SyntaxToken>)new FormattingTrivia.AttributeEndTokenFinder(),
                        SeqModule.TryFind<SyntaxNode>((FSharpFunc<SyntaxNode, bool>)new FormattingTrivia.BoundaryNodePredicate(isBoundary), parent.AncestorsAndSelf(true)));
                  }
                  // The indent count passes through unchanged, and true makes the tail add the
                  // indent map's level for the token's parent.
                  tup = new Tuple<FSharpOption<SyntaxToken>, bool, int>(anchor, true, num);
                  break;
               }
               case 3: {
                  FSharpFunc<Microsoft.FSharp.Core.Unit, Tuple<FSharpOption<SyntaxToken>, bool, int>> locator = new FormattingTrivia.ArgumentTokenLocator(token, num, service);
                  tup = locator.Invoke((Microsoft.FSharp.Core.Unit)null);
                  break;
               }
               case 4: {
                  FSharpFunc<Microsoft.FSharp.Core.Unit, Tuple<FSharpOption<SyntaxToken>, bool, int>> locator = new FormattingTrivia.ListElementTokenSelector(token, num);
                  tup = locator.Invoke((Microsoft.FSharp.Core.Unit)null);
                  break;
               }
               case 5: {
                  SyntaxNode node = token.Parent;
                  MemberAccessExpressionSyntax memberAccessExpr;
                  // A parentless token cannot sit in a member access, so it gets no anchor.
                  if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<SyntaxNode>(node, (SyntaxNode)null)) {
                     memberAccessExpr = null;
                  } else {
                     // Only the simple form `a.b` qualifies. A pointer access `p->x` is also a
                     // MemberAccessExpressionSyntax, but it has a different kind, so it ends with
                     // no anchor.
                     if (node.Kind() == SyntaxKind.SimpleMemberAccessExpression) {
                        object candidate = node;
                        if (candidate is MemberAccessExpressionSyntax) {
                           memberAccessExpr = (MemberAccessExpressionSyntax)candidate;
                        } else {
                           memberAccessExpr = null;
                        }
                     } else {
                        memberAccessExpr = null;
                     }
                  }
                  FSharpFunc<MemberAccessExpressionSyntax, FSharpOption<SyntaxToken>> selectOperator = new FormattingTrivia.BottomOperatorTokenSelector();
                  FSharpOption<SyntaxToken> opt;
                  if ((object)memberAccessExpr != null) {
                     opt = selectOperator.Invoke(memberAccessExpr);
                  } else {
                     opt = null;
                  }
                  // When no operator token is chosen, the anchor is None, and the tail measures
                  // from column 0.
                  tup = new Tuple<FSharpOption<SyntaxToken>, bool, int>(opt, false, num);
                  break;
               }
               default: {
                  // Any other tag anchors on the first token chosen by GetTopExpressionFirstToken
                  // from the expression that FindEnclosingExpression finds above the token.
                  SyntaxNode parent = token.Parent;
                  FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> findExpression = new FormattingTrivia.FindEnclosingExpression();
                  FSharpOption<SyntaxNode> found;
                  if ((object)parent != null) {
                     found = findExpression.Invoke(parent);
                  } else {
                     found = null;
                  }
                  SyntaxNode node = Microsoft.FSharp.Core.Operators.DefaultArg<SyntaxNode>(found, (SyntaxNode)null);
                  FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> firstToken = new FormattingTrivia.GetTopExpressionFirstToken();
                  FSharpOption<SyntaxToken> opt;
                  if ((object)node != null) {
                     opt = firstToken.Invoke(node);
                  } else {
                     opt = null;
                  }
                  tup = new Tuple<FSharpOption<SyntaxToken>, bool, int>(opt, false, num);
                  break;
               }
            }

            FSharpOption<SyntaxToken> anchorToken = tup.Item1;
            bool addIndent = tup.Item2;
            int count = tup.Item3;
            // With no anchor token the indentation counts from column 0 rather than from a token's
            // position.
            int column = ((object)anchorToken == null) ? 0 : context.GetTokenColumn(anchorToken.Value);
            // The indent map's level is added only when the count is nonzero and the branch asked
            // for it. For example, count 0 gives an extra of 0 even if the flag is true, and count
            // 1 with flag true and a map value of 2 gives an extra of 2.
            int extraIndent = (count != 0 && addIndent) ? context.IndentMap.GetIndent.Invoke(token.Parent) : 0;
            // The width is column plus IndentationSize times (count + extra). For example, an
            // anchor at column 8 with size 4, count 1 and extra 2 gives 8 + 4*3 = 20; with the
            // flag false it gives 8 + 4*1 = 12. The tab settings turn that width into the actual
            // string.
            return SyntaxFactory.SyntaxTrivia(SyntaxKind.WhitespaceTrivia, tabSettings.GetIndentationString(column + tabSettings.IndentationSize * (count + extraIndent)));
         }
      }
   
      /// <summary>
      /// Function object that turns one (UserTrivia, token) pair into a single SyntaxTrivia. The
      /// token matters only for Indent entries, whose width depends on where the token sits.
      /// </summary>
      [Serializable]
      internal sealed class UserTriviaConverter : FSharpFunc<Tuple<UserTrivia, SyntaxToken>, SyntaxTrivia> {
         /// <summary>
         /// Supplies the tab settings, column lookup, indent map and service that Indent entries
         /// need. It is passed on to a new IndentationTriviaFactory for each Indent entry.
         /// </summary>
         public FormattingContext context;
         
         [DebuggerNonUserCode]
         internal UserTriviaConverter(FormattingContext context) {
            this.context = context;
         }

         /// <summary>
         /// Dispatches on the union tag. Each case except Indent builds its trivia directly from
         /// the stored item.
         /// </summary>
         public override SyntaxTrivia Invoke(Tuple<UserTrivia, SyntaxToken> tupledArg) {
            UserTrivia user = tupledArg.Item1;
            SyntaxToken token = tupledArg.Item2;
            switch (user.Tag) {
               case UserTrivia.Tags.EndOfLine:
                  // Returns the shared end-of-line trivia from SyntaxUtils rather than building a
                  // new one.
                  return SyntaxUtils.endOfLine;
               case UserTrivia.Tags.SingleComment: {
                  UserTrivia.SingleComment singleComment = (UserTrivia.SingleComment)(object)user;
                  // SyntaxFactory.SyntaxTrivia adds no comment markers, so the stored text is
                  // emitted exactly as it is held.
                  return SyntaxFactory.SyntaxTrivia(SyntaxKind.SingleLineCommentTrivia, singleComment.item);
               }
               case UserTrivia.Tags.MultiComment: {
                  UserTrivia.MultiComment multiComment = (UserTrivia.MultiComment)(object)user;
                  return SyntaxFactory.SyntaxTrivia(SyntaxKind.MultiLineCommentTrivia, multiComment.item);
               }
               case UserTrivia.Tags.Indent: {
                  // A fresh factory captures context, user and token for this one call and is
                  // invoked immediately.
                  FSharpFunc<Microsoft.FSharp.Core.Unit, SyntaxTrivia> indentation = new FormattingTrivia.IndentationTriviaFactory(context, user, token);
                  return indentation.Invoke((Microsoft.FSharp.Core.Unit)null);
               }
               case UserTrivia.Tags.ExistTrivia:
                  // Trivia that already existed is returned unchanged.
                  return ((UserTrivia.ExistTrivia)(object)user).item;
               default: {
                  // Every tag not matched above is treated as Whitespace by this cast.
                  UserTrivia.Whitespace whitespace = (UserTrivia.Whitespace)(object)user;
                  int num = whitespace.item;
                  // Emits exactly that many spaces, for example 3 gives three spaces and 0 gives
                  // an empty whitespace trivia; no tab settings apply here.
                  return SyntaxFactory.SyntaxTrivia(SyntaxKind.WhitespaceTrivia, new string(' ', num));
               }
            }
         }
      }
   
      /// <summary>
      /// Predicate that matches any ExpressionSyntax, derived expression types included.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Closure), Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName]
      internal sealed class IsExpressionNode3 {
         internal bool Invoke(SyntaxNode n) {
            object node = n;
            return node is ExpressionSyntax;
         }
      }

      [Serializable]
      internal sealed class FirstExpressionAncestor : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> {
         [DebuggerNonUserCode]
         internal FirstExpressionAncestor() {
         }

         /// <summary>
         /// Scans the node itself first, then its ancestors outward. The result is always Some, and
         /// it holds null when no expression is found, not None.
         /// </summary>
         public override FSharpOption<SyntaxNode> Invoke(SyntaxNode node) {
            return FSharpOption<SyntaxNode>.Some(Enumerable.FirstOrDefault<SyntaxNode>(node.AncestorsAndSelf(true), new Func<SyntaxNode, bool>(new FormattingTrivia.IsExpressionNode3().Invoke)));
         }
      }
      
      [Serializable]
      internal sealed class IsNotStandaloneAssignment2 : FSharpFunc<SyntaxNode, bool> {
         [DebuggerNonUserCode]
         internal IsNotStandaloneAssignment2() {
         }

         /// <summary>
         /// Returns false only for an assignment that is an entire expression statement, such as `x
         /// = y;`. It returns true for any other node, including the inner `b = c` in `a = b = c;`.
         /// </summary>
         public override bool Invoke(SyntaxNode expr) {
            return !((expr is AssignmentExpressionSyntax) && (expr.Parent is ExpressionStatementSyntax));
         }
      }
   
      [Serializable]
      internal sealed class FirstTokenOf : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> {
         [DebuggerNonUserCode]
         internal FirstTokenOf() {
         }

         /// <summary>
         /// The four false flags leave out zero-width, skipped, directive and documentation-comment
         /// tokens. The result is always Some.
         /// </summary>
         public override FSharpOption<SyntaxToken> Invoke(SyntaxNode node) {
            return FSharpOption<SyntaxToken>.Some(node.GetFirstToken(false, false, false, false));
         }
      }
   
      [Serializable]
      internal sealed class TopExpressionFirstToken : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> {
         [DebuggerNonUserCode]
         internal TopExpressionFirstToken() {
         }

         /// <summary>
         /// For binary and assignment nodes, the start node is replaced by the node SyntaxUtils
         /// returns for that type, and assignments are given IsNotStandaloneAssignment2 as their
         /// condition. Any other node is used as it is.
         /// </summary>
         public override FSharpOption<SyntaxToken> Invoke(SyntaxNode node) {
            SyntaxNode topExpression;
            if (!((node as BinaryExpressionSyntax) != null)) {
               if (!((node as AssignmentExpressionSyntax) != null)) {
                  topExpression = node;
               } else {
                  topExpression = SyntaxUtils.getTopExpressionOfTypeCond<AssignmentExpressionSyntax>(node, node, new FormattingTrivia.IsNotStandaloneAssignment2());
               }
            } else {
               topExpression = SyntaxUtils.getTopExpressionOfType<BinaryExpressionSyntax>(node, node);
            }
            FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> firstToken = new FormattingTrivia.FirstTokenOf();
            if ((object)topExpression != null) {
               return firstToken.Invoke(topExpression);
            }
            // Reached when the input or the chosen top node is null, giving None instead of a
            // token.
            return null;
         }
      }

      /// <summary>
      /// Predicate that matches any StatementSyntax, derived statement types included.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Closure), Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName]
      internal sealed class IsStatementNode3 {
         internal bool Invoke(SyntaxNode n) {
            object node = n;
            return node is StatementSyntax;
         }
      }
   
      [Serializable]
      internal sealed class FirstStatementAncestor : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> {
         [DebuggerNonUserCode]
         internal FirstStatementAncestor() {
         }

         /// <summary>
         /// Mirrors FirstExpressionAncestor but for statements, and likewise returns Some(null)
         /// rather than None when nothing matches.
         /// </summary>
         public override FSharpOption<SyntaxNode> Invoke(SyntaxNode node) {
            return FSharpOption<SyntaxNode>.Some(Enumerable.FirstOrDefault<SyntaxNode>(node.AncestorsAndSelf(true), new Func<SyntaxNode, bool>(new FormattingTrivia.IsStatementNode3().Invoke)));
         }
      }
   
      /// <summary>
      /// Constant predicate that rejects every node.
      /// </summary>
      [Serializable]
      internal sealed class NeverMatches : FSharpFunc<SyntaxNode, bool> {
         [DebuggerNonUserCode]
         internal NeverMatches() {
         }

         public override bool Invoke(SyntaxNode node) {
            return false;
         }
      }
   
      [Serializable]
      internal sealed class GetTokenAfterAttributes : FSharpFunc<SyntaxNode, SyntaxToken> {
         [DebuggerNonUserCode]
         internal GetTokenAfterAttributes() {
         }

         /// <summary>
         /// For a type, delegate, enum member, field, method-like or property-like declaration,
         /// returns the token right after its last attribute list. For `[A][B] public int X;` that
         /// token is `public`.
         /// </summary>
         public override SyntaxToken Invoke(SyntaxNode parent) {
            FSharpOption<SyntaxList<AttributeListSyntax>> attributeLists;
            BaseTypeDeclarationSyntax typeDeclaration = (object)parent as BaseTypeDeclarationSyntax;
            if ((object)typeDeclaration != null) {
               attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(typeDeclaration.AttributeLists);
            } else {
               DelegateDeclarationSyntax delegateDeclaration = (object)parent as DelegateDeclarationSyntax;
               if ((object)delegateDeclaration != null) {
                  attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(delegateDeclaration.AttributeLists);
               } else {
                  EnumMemberDeclarationSyntax enumMember = (object)parent as EnumMemberDeclarationSyntax;
                  if ((object)enumMember != null) {
                     attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(enumMember.AttributeLists);
                  } else {
                     BaseFieldDeclarationSyntax fieldDeclaration = (object)parent as BaseFieldDeclarationSyntax;
                     if ((object)fieldDeclaration != null) {
                        attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(fieldDeclaration.AttributeLists);
                     } else {
                        BaseMethodDeclarationSyntax methodDeclaration = (object)parent as BaseMethodDeclarationSyntax;
                        if ((object)methodDeclaration != null) {
                           attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(methodDeclaration.AttributeLists);
                        } else {
                           BasePropertyDeclarationSyntax propertyDeclaration = (object)parent as BasePropertyDeclarationSyntax;
                           if ((object)propertyDeclaration != null) {
                              attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(propertyDeclaration.AttributeLists);
                           } else {
                              attributeLists = null;
                           }
                        }
                     }
                  }
               }
            }
            AttributeListSyntax lastAttributeList;
            if ((object)attributeLists != null) {
               SyntaxList<AttributeListSyntax> lists = attributeLists.Value;
               // An empty attribute list collection gives null here, which leads to the
               // first-token fallback.
               lastAttributeList = lists.LastOrDefault();
            } else {
               lastAttributeList = null;
            }
            if ((object)lastAttributeList != null) {
               SyntaxToken lastToken = lastAttributeList.GetLastToken(false, false, false, false);
               // The token after the closing `]` of the last attribute list.
               return lastToken.GetNextToken(false, false, false, false);
            } else {
               // Reached for declarations without attributes and for node kinds not listed above.
               return parent.GetFirstToken(false, false, false, false);
            }
         }
      }
   
      /// <summary>
      /// Predicate deciding whether a node counts as breakable. The fixed type rules are checked
      /// first, then the injected service, then the initializer-assignment rule.
      /// </summary>
      [Serializable]
      internal sealed class IsBreakableNode : FSharpFunc<SyntaxNode, bool> {
         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         public FSharpFunc<SyntaxNode, bool> service;
         
         [DebuggerNonUserCode]
         internal IsBreakableNode(FSharpFunc<SyntaxNode, bool> service) {
            this.service = service;
         }

         public override bool Invoke(SyntaxNode node) {
            // Each type rule compares the exact type and then IsSubclassOf, so a rule matches the
            // named type and every type derived from it.
            Type type = ((object)node).GetType();
            Type type2 = typeof(StatementSyntax); 
            bool f; 
            if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, type2)) { 
               f = true; 
            } else { 
               f = type.IsSubclassOf(type2); 
            } 
            bool g; 
            if (f) { 
               // A block is excluded only from the statement rule, so it can still match through
               // the service.
               type2 = typeof(BlockSyntax); 
               g = !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, type2); 
            } else { 
               g = false; 
            } 
            bool n; 
            if (g) { 
               n = true; 
            } else { 
               type2 = typeof(MemberDeclarationSyntax); 
               bool i; 
               if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, type2)) { 
                  i = true; 
               } else { 
                  i = type.IsSubclassOf(type2); 
               } 
               if (i) { 
                  n = true; 
               } else { 
                  type2 = typeof(AccessorDeclarationSyntax); 
                  if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, type2)) { 
                     n = true; 
                  } else { 
                     n = type.IsSubclassOf(type2); 
                  } 
               } 
            } 
            bool t; 
            if (n) { 
               t = true; 
            } else { 
               // The service is consulted only when none of the type rules matched.
               t = service.Invoke(node); 
            } 
            if (t) { 
               return true; 
            } 
            SyntaxNode parent = node.Parent; 
            // An assignment directly inside an initializer, such as `A = 1` in `new C { A = 1 }`,
            // is also breakable. Every other remaining node is not.
            if ((object)node != null && (object)parent != null) { 
               AssignmentExpressionSyntax assignment = (object)node as AssignmentExpressionSyntax; 
               if ((object)assignment != null) { 
                  InitializerExpressionSyntax initializer = (object)parent as InitializerExpressionSyntax; 
                  if ((object)initializer != null) { 
                     return true; 
                  } 
               } 
               return false; 
            } 
            return false; 
         }
      }
   
      [Serializable]
      internal sealed class OuterIfStatementFinder : OptimizedClosures.FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax> {
         [DebuggerNonUserCode]
         internal OuterIfStatementFinder() {
         }

         /// <summary>
         /// Climbs an else-if chain to its outermost if. From `if (c)` in `if (a) {} else if (b) {}
         /// else if (c) {}` it passes through `if (b)` and returns `if (a)`. If the starting node
         /// is not an if statement, the caller's result argument is returned unchanged.
         /// </summary>
         public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result) {
            while (true) { 
               IfStatementSyntax ifStatement = (object)stmt as IfStatementSyntax; 
               if ((object)ifStatement == null) { 
                  return result; 
               } 
               ElseClauseSyntax elseClause = (object)ifStatement.Parent as ElseClauseSyntax; 
               if ((object)elseClause == null) { 
                  return ifStatement; 
               } 
               result = ifStatement; 
               stmt = elseClause.Parent; 
            } 
         }
      }
   
      [Serializable]
      internal sealed partial class IfStatementInvoker : FSharpFunc<IfStatementSyntax, IfStatementSyntax> {
         /// <summary>
         /// Holds an if-statement-to-if-statement function, and the DebuggerBrowsable attribute
         /// hides it from debugger variable views.
         /// </summary>
         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         public FSharpFunc<IfStatementSyntax, IfStatementSyntax> InnerMapper;
      }

   }
}
