/*
 * Gives each parameterless token kind in this range a static accessor that returns one stored
 * shared instance, and gives each kind an instance check that reports whether a value's Tag equals
 * that kind's constant in Tags. The kinds cover the first token of property, event, event field,
 * indexer and field declarations, each as a plain, First and Next triple, followed by single
 * open-brace kinds for namespace, type and member declarations. An accessor's CompilationMapping
 * number and the Tags constant read by the matching Is check must name the same case, or the union
 * case number and the check will disagree about which case an instance is. The checks read only
 * Tag and never the reference, so a value tests the same whether or not it is the shared instance.
 */
namespace DevExpress.SolriNex.Formatting.Core
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using Microsoft.FSharp.Core;

    public partial class TokenKind : IEquatable<TokenKind>, 
        IStructuralEquatable, IComparable<TokenKind>, 
        IComparable, IStructuralComparable
    {
        /// <summary>
        /// Tag 28 is the plain property case. 29 and 30 follow as its First and Next variants. Each
        /// later declaration kind repeats this plain, First, Next triple in consecutive tags. The
        /// check reads only Tag, so it answers the same for every instance of the case, not just
        /// the shared one.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFirstTokenOfPropertyDeclaration
        {
            // The attribute is repeated on the getter so that stepping also skips the accessor
            // body, not only the property declaration.
            [DebuggerNonUserCode]
            get
            {
                // A First or Next property token fails this test because its Tag is 29 or 30, so a
                // rule meant for every property start has to combine all three checks.
                return this.Tag == Tags.FirstTokenOfPropertyDeclaration;
            }
        }
        /// <summary>
        /// DebuggerBrowsable Never keeps these case members out of debugger variable windows.
        /// DebuggerNonUserCode lets the debugger step over them, so inspecting a token does not
        /// list one entry per case.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfFirstPropertyDeclaration
        {
            // The number in CompilationMapping is this case's position in the union. It must equal
            // the value that the matching Is property compares Tag against, here 29. If the two
            // drift apart, reflection over the union and the Is check will disagree about which
            // case an instance is.
            [CompilationMapping(SourceConstructFlags.UnionCase, 29)]
            get
            {
                // Returns the stored shared instance instead of building a new one. Every caller
                // gets the same reference for this case as long as the field is not reassigned.
                return TokenKind._unique_FirstTokenOfFirstPropertyDeclaration;
            }
        }
        /// <summary>
        /// The First variant is a case of its own, not a flag on the plain case, so a token of this
        /// kind answers false to IsFirstTokenOfPropertyDeclaration.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsFirstTokenOfFirstPropertyDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                // Tags.FirstTokenOfFirstPropertyDeclaration has to hold the same 29 that the
                // accessor's CompilationMapping carries; otherwise the union case number and this
                // check would name different cases.
                return this.Tag == Tags.FirstTokenOfFirstPropertyDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfNextPropertyDeclaration
        {
            // Decimal 30 here and hex 0x1f on the next accessor are adjacent values, 30 and 31, so
            // the property and event triples share no number.
            [CompilationMapping(SourceConstructFlags.UnionCase, 30)]
            get
            {
                // Comparing a kind with this value by reference matches only the stored instance,
                // while the Is check below matches any object whose Tag is 30.
                return TokenKind._unique_FirstTokenOfNextPropertyDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsFirstTokenOfNextPropertyDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                // Each check is an exact equality on one number, so a Next token is never also
                // treated as First or as the plain case.
                return this.Tag == Tags.FirstTokenOfNextPropertyDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static TokenKind FirstTokenOfEventDeclaration
        {
            // Hex and decimal literals are mixed in these tags. 0x1f is 31, directly after the
            // property Next case at 30. The event triple runs 0x1f, 0x20, 0x21, that is 31 to 33.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x1f)]
            get
            {
                return TokenKind._unique_FirstTokenOfEventDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFirstTokenOfEventDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                // A token whose Tag is 32 (0x20, the First event case) gives false here and true
                // for IsFirstTokenOfFirstEventDeclaration, so for any tag from 31 to 33 exactly
                // one of the three event checks holds.
                return this.Tag == Tags.FirstTokenOfEventDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfFirstEventDeclaration
        {
            // 0x20 is 32, the middle of the event triple, between the plain event case at 31 and
            // the Next case at 33.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x20)]
            get
            {
                return TokenKind._unique_FirstTokenOfFirstEventDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFirstTokenOfFirstEventDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                // Tags.FirstTokenOfFirstEventDeclaration must match the 0x20 on the accessor
                // above; if the two disagree, the shared instance and its Is check refer to
                // different cases.
                return this.Tag == Tags.FirstTokenOfFirstEventDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static TokenKind FirstTokenOfNextEventDeclaration
        {
            // 0x21 is 33, the last event value; the event field triple begins at the very next
            // number, 0x22.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x21)]
            get
            {
                return TokenKind._unique_FirstTokenOfNextEventDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsFirstTokenOfNextEventDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == Tags.FirstTokenOfNextEventDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static TokenKind FirstTokenOfEventFieldDeclaration
        {
            // Event field declarations have their own triple, 0x22 to 0x24 (34 to 36), separate
            // from the event triple. An event field token therefore tests false for
            // IsFirstTokenOfEventDeclaration, and code that wants both must check both.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x22)]
            get
            {
                return TokenKind._unique_FirstTokenOfEventFieldDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFirstTokenOfEventFieldDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                // True only for tag 34; the First and Next event field kinds at 35 and 36 each
                // need their own checks.
                return this.Tag == Tags.FirstTokenOfEventFieldDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static TokenKind FirstTokenOfFirstEventFieldDeclaration
        {
            // 0x23 is 35, the First event field case.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x23)]
            get
            {
                return TokenKind._unique_FirstTokenOfFirstEventFieldDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFirstTokenOfFirstEventFieldDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == Tags.FirstTokenOfFirstEventFieldDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static TokenKind FirstTokenOfNextEventFieldDeclaration
        {
            // 0x24 is 36, which closes the event field triple right before the indexer triple at
            // 0x25.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x24)]
            get
            {
                return TokenKind._unique_FirstTokenOfNextEventFieldDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFirstTokenOfNextEventFieldDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == Tags.FirstTokenOfNextEventFieldDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static TokenKind FirstTokenOfIndexerDeclaration
        {
            // Indexer triple: 0x25, 0x26 and 0x27, that is 37 to 39.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x25)]
            get
            {
                return TokenKind._unique_FirstTokenOfIndexerDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsFirstTokenOfIndexerDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                // This tests the first token of an indexer, tag 37, and is separate from
                // IsOpenBraceOfIndexerDeclaration at 0x34 (52), so a brace token never passes it.
                return this.Tag == Tags.FirstTokenOfIndexerDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfFirstIndexerDeclaration
        {
            // 0x26 is 38, the First indexer case.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x26)]
            get
            {
                return TokenKind._unique_FirstTokenOfFirstIndexerDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFirstTokenOfFirstIndexerDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == Tags.FirstTokenOfFirstIndexerDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static TokenKind FirstTokenOfNextIndexerDeclaration
        {
            // 0x27 is 39, the last indexer value before the decimal 40 that starts the field
            // triple.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x27)]
            get
            {
                return TokenKind._unique_FirstTokenOfNextIndexerDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFirstTokenOfNextIndexerDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == Tags.FirstTokenOfNextIndexerDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfFieldDeclaration
        {
            // This tag is written in decimal: 40 equals 0x28. The field triple 40, 0x29, 0x2a (40
            // to 42) therefore follows the indexer Next case at 0x27 (39) with no gap. Inserting a
            // case here means renumbering every tag after it, in both the attribute and the Is
            // check.
            [CompilationMapping(SourceConstructFlags.UnionCase, 40)]
            get
            {
                // Like the other accessors here, this returns a stored field rather than
                // constructing a kind, so a read allocates nothing.
                return TokenKind._unique_FirstTokenOfFieldDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFirstTokenOfFieldDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                // True only for tag 40; the First and Next field kinds, 41 and 42, each fail it.
                return this.Tag == Tags.FirstTokenOfFieldDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static TokenKind FirstTokenOfFirstFieldDeclaration
        {
            // 0x29 is 41, the First field case.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x29)]
            get
            {
                return TokenKind._unique_FirstTokenOfFirstFieldDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFirstTokenOfFirstFieldDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == Tags.FirstTokenOfFirstFieldDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static TokenKind FirstTokenOfNextFieldDeclaration
        {
            // 0x2a is 42, the last first-token value in this range; the next tag, 43, belongs to
            // the namespace open brace.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x2a)]
            get
            {
                return TokenKind._unique_FirstTokenOfNextFieldDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsFirstTokenOfNextFieldDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                // Exact equality with Tags.FirstTokenOfNextFieldDeclaration, so a plain field
                // token at 40 or a First field token at 41 never satisfies it.
                return this.Tag == Tags.FirstTokenOfNextFieldDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind OpenBraceOfNamespaceDeclaration
        {
            // The open-brace kinds start at 0x2b (43) and have no First or Next variants. Each
            // kind of declaration that owns a brace takes a single tag.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x2b)]
            get
            {
                // Namespace braces are one kind with no First or Next split, so any token given
                // this kind shares this one instance.
                return TokenKind._unique_OpenBraceOfNamespaceDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsOpenBraceOfNamespaceDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == Tags.OpenBraceOfNamespaceDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static TokenKind OpenBraceOfClassDeclaration
        {
            // The type-declaration braces occupy four consecutive tags: class 0x2c, interface
            // 0x2d, struct 0x2e and enum 0x2f (44 to 47).
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x2c)]
            get
            {
                // Class, interface, struct and enum braces are distinct kinds, so a rule for any
                // type body brace must test all four checks.
                return TokenKind._unique_OpenBraceOfClassDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenBraceOfClassDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == Tags.OpenBraceOfClassDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind OpenBraceOfInterfaceDeclaration
        {
            // 0x2d is 45, the interface case.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x2d)]
            get
            {
                return TokenKind._unique_OpenBraceOfInterfaceDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsOpenBraceOfInterfaceDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == Tags.OpenBraceOfInterfaceDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind OpenBraceOfStructDeclaration
        {
            // 0x2e is 46, the struct case.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x2e)]
            get
            {
                return TokenKind._unique_OpenBraceOfStructDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenBraceOfStructDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == Tags.OpenBraceOfStructDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static TokenKind OpenBraceOfEnumDeclaration
        {
            // 0x2f is 47, the enum case and the last type-declaration brace.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x2f)]
            get
            {
                return TokenKind._unique_OpenBraceOfEnumDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenBraceOfEnumDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                // An enum open brace answers false for IsOpenBraceOfClassDeclaration and the other
                // type checks, since only tag 47 passes here.
                return this.Tag == Tags.OpenBraceOfEnumDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static TokenKind OpenBraceOfConstructorDeclaration
        {
            // Constructor 0x30 (48) starts the member-body braces, right after the enum case at
            // 47.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x30)]
            get
            {
                // The member-body braces run from 48 to 56 without gaps: constructor, destructor,
                // method, property, indexer, event, accessor, anonymous method and simple lambda.
                return TokenKind._unique_OpenBraceOfConstructorDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsOpenBraceOfConstructorDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                // True only for tag 48; a destructor brace at 49 is a separate kind and fails this
                // test.
                return this.Tag == Tags.OpenBraceOfConstructorDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind OpenBraceOfDestructorDeclaration
        {
            // 0x31 is 49, the destructor case.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x31)]
            get
            {
                return TokenKind._unique_OpenBraceOfDestructorDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsOpenBraceOfDestructorDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == Tags.OpenBraceOfDestructorDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind OpenBraceOfMethodDeclaration
        {
            // 50 is the decimal form of 0x32. It sits between the destructor case at 0x31 (49) and
            // the property brace at 0x33 (51).
            [CompilationMapping(SourceConstructFlags.UnionCase, 50)]
            get
            {
                return TokenKind._unique_OpenBraceOfMethodDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsOpenBraceOfMethodDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                // Method braces are tested only against tag 50; constructor, destructor and
                // accessor braces each have separate checks.
                return this.Tag == Tags.OpenBraceOfMethodDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static TokenKind OpenBraceOfPropertyDeclaration
        {
            // 0x33 is 51. The property open brace is separate from the property first-token kinds
            // at 28 to 30, so a brace token fails those checks.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x33)]
            get
            {
                return TokenKind._unique_OpenBraceOfPropertyDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenBraceOfPropertyDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == Tags.OpenBraceOfPropertyDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static TokenKind OpenBraceOfIndexerDeclaration
        {
            // 0x34 is 52, the indexer open brace.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x34)]
            get
            {
                return TokenKind._unique_OpenBraceOfIndexerDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenBraceOfIndexerDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == Tags.OpenBraceOfIndexerDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind OpenBraceOfEventDeclaration
        {
            // 0x35 is 53, the event open brace, distinct from the event first-token triple at 31
            // to 33.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x35)]
            get
            {
                return TokenKind._unique_OpenBraceOfEventDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenBraceOfEventDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == Tags.OpenBraceOfEventDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static TokenKind OpenBraceOfAccessorDeclaration
        {
            // 0x36 is 54, between the event brace at 53 and the anonymous method brace at 55.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x36)]
            get
            {
                return TokenKind._unique_OpenBraceOfAccessorDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsOpenBraceOfAccessorDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == Tags.OpenBraceOfAccessorDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind OpenBraceOfAnonymousMethodDeclaration
        {
            // Anonymous method braces are 0x37 (55), just below the simple lambda case at 0x38.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x37)]
            get
            {
                return TokenKind._unique_OpenBraceOfAnonymousMethodDeclaration;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenBraceOfAnonymousMethodDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                // True only for tag 55; the simple lambda brace at 0x38 is a separate kind and
                // fails this test.
                return this.Tag == Tags.OpenBraceOfAnonymousMethodDeclaration;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static TokenKind OpenBraceOfSimpleLambda
        {
            // 0x38 is 56, the highest tag defined in this part of the class.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x38)]
            get
            {
                return TokenKind._unique_OpenBraceOfSimpleLambda;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenBraceOfSimpleLambda
        {
            [DebuggerNonUserCode]
            get
            {
                // True only for tag 56; the anonymous method brace at 55 fails it, so a rule
                // covering both forms must test both checks.
                return this.Tag == Tags.OpenBraceOfSimpleLambda;
            }
        }
    }
}
