/*
 * Defines six token kinds for the braces and commas of collection and object initializers. Each is
 * a subclass of TokenKind that passes a fixed case number (162 to 167) to the base constructor and
 * carries one Tuple<int, int> payload. An internal constructor sets the payload once, and a
 * read-only Item property exposes it. The remaining nested classes are debugger proxies: the
 * DebuggerTypeProxy attribute on a case makes the debugger build the proxy from the inspected
 * instance and show the proxy's Item instead of the hidden raw field.
 */
using System;
using System.Diagnostics;


namespace DevExpress.SolriNex.Formatting.Core
{
    using Microsoft.FSharp.Core;

    public partial class TokenKind : IEquatable<TokenKind>, System.Collections.IStructuralEquatable, IComparable<TokenKind>, IComparable, System.Collections.IStructuralComparable
    {
        // Nested Types
        [Serializable]
        [DebuggerTypeProxy(typeof(OpenBraceOfCollectionInitializerProxy))]
        [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class OpenBraceOfCollectionInitializer : TokenKind
        {
            // Fields
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            // Methods
            [DebuggerNonUserCode]
            internal OpenBraceOfCollectionInitializer(Tuple<int, int> item) : base(162)
            {
                // Stores the payload without checking it, so a null tuple is kept and later
                // returned as is. The base call has already run with 162, the same number the
                // CompilationMapping attribute on Item names as this case. Changing one without
                // the other would make the case number and the field mapping disagree.
                this.item = item;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 162, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item
            {
                // DebuggerNonUserCode lets the debugger treat this getter as non-user code and
                // step over it, so stepping into Item from calling code does not stop here.
                [DebuggerNonUserCode]
                get
                {
                    // Returns the stored reference itself and makes no new tuple. Because
                    // Tuple<int, int> is immutable, callers cannot change the payload through what
                    // they get back.
                    return item;
                }
            }
        }

        /// <summary>
        /// Serializable makes instances, including the item tuple, eligible for runtime
        /// serialization; System.Tuple is itself serializable. The layout matches the open-brace
        /// case, but it uses case number 163 and its own proxy type.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(CloseBraceOfCollectionInitializerProxy))]
        [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class CloseBraceOfCollectionInitializer : TokenKind
        {
            // Fields
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            // Methods
            [DebuggerNonUserCode]
            internal CloseBraceOfCollectionInitializer(Tuple<int, int> item) : base(163)
            {
                // A readonly field can only be assigned in the constructor, so the payload of a
                // given instance never changes after construction.
                this.item = item;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 163, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item
            {
                // Marked as field 0 of case 163 for the F# mapping, and as non-user code for the
                // debugger, in the same way as the open-brace case.
                [DebuggerNonUserCode]
                get
                {
                    // Two instances of different cases may hold equal tuples, so the subclass, not
                    // the value returned here, is what tells the token kinds apart.
                    return item;
                }
            }
        }

        /// <summary>
        /// Third member of the collection-initializer group, case 164. Cases 162, 163 and 164
        /// differ only in number and proxy type, so code that must tell a comma from a brace has to
        /// test the subclass or the case number.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(CommaOfCollectionInitializerProxy))]
        [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class CommaOfCollectionInitializer : TokenKind
        {
            // Fields
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            // Methods
            [DebuggerNonUserCode]
            internal CommaOfCollectionInitializer(Tuple<int, int> item) : base(164)
            {
                // The constructor is internal, so new instances can only be created inside this
                // assembly; outside code can receive and read them but cannot build them.
                this.item = item;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 164, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item
            {
                // Same non-user-code marking as the other getters, so a debugger step through a
                // property read skips this body.
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Opens the object-initializer group, cases 165 to 167. These mirror the
        /// collection-initializer cases one to one: open brace, close brace, comma.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(OpenBraceOfObjectInitializerProxy))]
        [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class OpenBraceOfObjectInitializer : TokenKind
        {
            // Fields
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            // Methods
            [DebuggerNonUserCode]
            internal OpenBraceOfObjectInitializer(Tuple<int, int> item) : base(165)
            {
                // The base constructor runs with 165 before this assignment, so the case number is
                // in place before the payload is stored.
                this.item = item;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 165, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Plain field read with no computation; the result is whatever tuple the
                    // constructor was given.
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 166, the closing counterpart of case 165, with its own proxy named in the
        /// DebuggerTypeProxy attribute.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(CloseBraceOfObjectInitializerProxy))]
        [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class CloseBraceOfObjectInitializer : TokenKind
        {
            // Fields
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            // Methods
            [DebuggerNonUserCode]
            internal CloseBraceOfObjectInitializer(Tuple<int, int> item) : base(166)
            {
                // Like every case here, it performs no validation, so any tuple, including null,
                // is accepted.
                this.item = item;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 166, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 167 is the last and highest case number declared in this file.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(CommaOfObjectInitializerProxy))]
        [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class CommaOfObjectInitializer : TokenKind
        {
            // Fields
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            // Methods
            [DebuggerNonUserCode]
            internal CommaOfObjectInitializer(Tuple<int, int> item) : base(167)
            {
                // Sets the only per-instance state this subclass adds beyond whatever the base
                // holds for case 167.
                this.item = item;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 167, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Returns the payload of case 167 unchanged.
                    return item;
                }
            }
        }

        /// <summary>
        /// Debugger view for OpenParenOfParameterList. The debugger constructs it from the
        /// inspected instance and shows its public Item. The proxy holds no state beyond the
        /// wrapped reference.
        /// </summary>
        internal class OpenParenOfParameterListProxy
        {
            // Fields
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal TokenKind.OpenParenOfParameterList _obj;

            // Methods
            [DebuggerNonUserCode]
            public OpenParenOfParameterListProxy(TokenKind.OpenParenOfParameterList obj)
            {
                // Keeps a reference to the inspected object rather than a copy of its tuple, so
                // Item shows the object's current field value.
                this._obj = obj;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 95, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item
            {
                // The mapping attribute marks the proxy's Item as field 0 of case 95.
                [DebuggerNonUserCode]
                get
                {
                    // Reads the internal field directly rather than going through a property. A
                    // proxy built with null would throw NullReferenceException here.
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Proxy for case 96. It has the same shape as the other proxies and differs only in the
        /// wrapped type and the mapped case number.
        /// </summary>
        internal class CloseParenOfParameterListProxy
        {
            // Fields
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal TokenKind.CloseParenOfParameterList _obj;

            // Methods
            [DebuggerNonUserCode]
            public CloseParenOfParameterListProxy(TokenKind.CloseParenOfParameterList obj)
            {
                this._obj = obj;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 96, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Same direct read of the internal item field as in the other proxies.
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Case 97 ends the run 95 to 97, and the next proxy jumps to 152. Case numbers in this
        /// file are therefore not contiguous and cannot be worked out from position.
        /// </summary>
        internal class CommaOfParameterListProxy
        {
            // Fields
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal TokenKind.CommaOfParameterList _obj;

            // Methods
            [DebuggerNonUserCode]
            public CommaOfParameterListProxy(TokenKind.CommaOfParameterList obj)
            {
                this._obj = obj;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 97, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// The bracket proxies for parameter lists use 152 and 153, between the parenthesis cases
        /// 95 to 97 and the argument-list cases 154 to 158.
        /// </summary>
        internal class OpenBracketOfParameterListProxy
        {
            // Fields
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal TokenKind.OpenBracketOfParameterList _obj;

            // Methods
            [DebuggerNonUserCode]
            public OpenBracketOfParameterListProxy(TokenKind.OpenBracketOfParameterList obj)
            {
                this._obj = obj;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 152, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Shows the tuple of the wrapped bracket token as stored, with no conversion.
                    return this._obj.item;
                }
            }
        }

        internal class CloseBracketOfParameterListProxy
        {
            // Fields
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal TokenKind.CloseBracketOfParameterList _obj;

            // Methods
            [DebuggerNonUserCode]
            public CloseBracketOfParameterListProxy(TokenKind.CloseBracketOfParameterList obj)
            {
                this._obj = obj;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 153, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// The argument-list proxies run from 154 to 158: open parenthesis, close parenthesis, open
        /// bracket, close bracket, then comma.
        /// </summary>
        internal class OpenParenOfArgumentListProxy
        {
            // Fields
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal TokenKind.OpenParenOfArgumentList _obj;

            // Methods
            [DebuggerNonUserCode]
            public OpenParenOfArgumentListProxy(TokenKind.OpenParenOfArgumentList obj)
            {
                this._obj = obj;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 154, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Gives the debugger the raw tuple. It evaluates nothing else on the wrapped
                    // object.
                    return this._obj.item;
                }
            }
        }

        internal class CloseParenOfArgumentListProxy
        {
            // Fields
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal TokenKind.CloseParenOfArgumentList _obj;

            // Methods
            [DebuggerNonUserCode]
            public CloseParenOfArgumentListProxy(TokenKind.CloseParenOfArgumentList obj)
            {
                this._obj = obj;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 155, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// The bracket cases for argument lists take 156 and 157, after the parenthesis pair at 154
        /// and 155.
        /// </summary>
        internal class OpenBracketOfArgumentListProxy
        {
            // Fields
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal TokenKind.OpenBracketOfArgumentList _obj;

            // Methods
            [DebuggerNonUserCode]
            public OpenBracketOfArgumentListProxy(TokenKind.OpenBracketOfArgumentList obj)
            {
                this._obj = obj;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 156, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Proxy for case 157, pairing with the open-bracket proxy for case 156 just above.
        /// </summary>
        internal class CloseBracketOfArgumentListProxy
        {
            // Fields
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal TokenKind.CloseBracketOfArgumentList _obj;

            // Methods
            [DebuggerNonUserCode]
            public CloseBracketOfArgumentListProxy(TokenKind.CloseBracketOfArgumentList obj)
            {
                this._obj = obj;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 157, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Case 158 completes the argument-list group. Unlike the parameter-list group, its comma
        /// comes after the brackets in case order.
        /// </summary>
        internal class CommaOfArgumentListProxy
        {
            // Fields
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal TokenKind.CommaOfArgumentList _obj;

            // Methods
            [DebuggerNonUserCode]
            public CommaOfArgumentListProxy(TokenKind.CommaOfArgumentList obj)
            {
                this._obj = obj;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 158, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// The array-initializer proxies take 159 to 161, directly below the collection-initializer
        /// cases 162 to 164 declared at the top.
        /// </summary>
        internal class OpenBraceOfArrayInitializerProxy
        {
            // Fields
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal TokenKind.OpenBraceOfArrayInitializer _obj;

            // Methods
            [DebuggerNonUserCode]
            public OpenBraceOfArrayInitializerProxy(TokenKind.OpenBraceOfArrayInitializer obj)
            {
                this._obj = obj;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 159, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Proxy for case 160, the closing brace of an array initializer.
        /// </summary>
        internal class CloseBraceOfArrayInitializerProxy
        {
            // Fields
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal TokenKind.CloseBraceOfArrayInitializer _obj;

            // Methods
            [DebuggerNonUserCode]
            public CloseBraceOfArrayInitializerProxy(TokenKind.CloseBraceOfArrayInitializer obj)
            {
                this._obj = obj;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 160, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Proxy for case 161, the last array-initializer case before the collection-initializer
        /// numbers begin.
        /// </summary>
        internal class CommaOfArrayInitializerProxy
        {
            // Fields
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal TokenKind.CommaOfArrayInitializer _obj;

            // Methods
            [DebuggerNonUserCode]
            public CommaOfArrayInitializerProxy(TokenKind.CommaOfArrayInitializer obj)
            {
                this._obj = obj;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 161, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// This is the first proxy whose wrapped type is declared in this file. The
        /// DebuggerTypeProxy attribute on OpenBraceOfCollectionInitializer names this class, and
        /// both carry case number 162.
        /// </summary>
        internal class OpenBraceOfCollectionInitializerProxy
        {
            // Fields
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal TokenKind.OpenBraceOfCollectionInitializer _obj;

            // Methods
            [DebuggerNonUserCode]
            public OpenBraceOfCollectionInitializerProxy(TokenKind.OpenBraceOfCollectionInitializer obj)
            {
                this._obj = obj;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 162, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Because item is internal rather than private, this nested proxy can read it,
                    // even though DebuggerBrowsable hides the field from the case's own debugger
                    // view.
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Named by the DebuggerTypeProxy attribute on CloseBraceOfCollectionInitializer, and it
        /// repeats case number 163.
        /// </summary>
        internal class CloseBraceOfCollectionInitializerProxy
        {
            // Fields
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal TokenKind.CloseBraceOfCollectionInitializer _obj;

            // Methods
            [DebuggerNonUserCode]
            public CloseBraceOfCollectionInitializerProxy(TokenKind.CloseBraceOfCollectionInitializer obj)
            {
                this._obj = obj;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 163, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Paired with CommaOfCollectionInitializer through its DebuggerTypeProxy attribute, and it
        /// repeats case number 164.
        /// </summary>
        internal class CommaOfCollectionInitializerProxy
        {
            // Fields
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal TokenKind.CommaOfCollectionInitializer _obj;

            // Methods
            [DebuggerNonUserCode]
            public CommaOfCollectionInitializerProxy(TokenKind.CommaOfCollectionInitializer obj)
            {
                this._obj = obj;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 164, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Proxy for case 165, named by the DebuggerTypeProxy attribute on
        /// OpenBraceOfObjectInitializer.
        /// </summary>
        internal class OpenBraceOfObjectInitializerProxy
        {
            // Fields
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal TokenKind.OpenBraceOfObjectInitializer _obj;

            // Methods
            [DebuggerNonUserCode]
            public OpenBraceOfObjectInitializerProxy(TokenKind.OpenBraceOfObjectInitializer obj)
            {
                this._obj = obj;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 165, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Proxy for case 166. Its mapping number must match the attribute on
        /// CloseBraceOfObjectInitializer.Item for both views to describe the same field.
        /// </summary>
        internal class CloseBraceOfObjectInitializerProxy
        {
            // Fields
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal TokenKind.CloseBraceOfObjectInitializer _obj;

            // Methods
            [DebuggerNonUserCode]
            public CloseBraceOfObjectInitializerProxy(TokenKind.CloseBraceOfObjectInitializer obj)
            {
                this._obj = obj;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 166, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Last proxy, paired with CommaOfObjectInitializer. Each of the six cases declared at the
        /// top has exactly one proxy here, linked only through the typeof in its DebuggerTypeProxy
        /// attribute.
        /// </summary>
        internal class CommaOfObjectInitializerProxy
        {
            // Fields
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal TokenKind.CommaOfObjectInitializer _obj;

            // Methods
            [DebuggerNonUserCode]
            public CommaOfObjectInitializerProxy(TokenKind.CommaOfObjectInitializer obj)
            {
                this._obj = obj;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 167, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Returns null if the case was built with a null tuple, since neither the case
                    // nor the proxy checks it.
                    return this._obj.item;
                }
            }
        }
    }

}
