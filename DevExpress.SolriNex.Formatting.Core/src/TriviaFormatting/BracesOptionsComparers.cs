/*
 * Orders, equates and hashes brace-formatting option records, and fills the brace preview
 * repository. Each comparison walks fields in a fixed sequence and returns the first nonzero
 * result. Alignment pairs go through CompareAlignment, and optional per-construct settings go
 * through F# generic comparison. Equality and hashing follow the same field-by-field pattern
 * through AlignmentEquals, HashOption and CombineHash. The static constructor runs once, before
 * the first use of any member here, and stores a dictionary from identifier strings to C# snippets
 * in BracesOptionsRepository.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.SolriNex.Formatting.Core;
using Microsoft.FSharp.Core;

namespace TriviaFormatting {
    internal static class BracesOptionsComparers {
        /// <summary>
        /// Supplies F#'s GenericComparer as the comparer, so callers without one get the same field
        /// order as CompareBracesOptionsWith.
        /// </summary>
        internal static int CompareBracesOptions(BracesOptions @this, BracesOptions obj, Unit unitVar) {
            return CompareBracesOptionsWith(LanguagePrimitives.GenericComparer, @this, obj, unitVar);
        }

        /// <summary>
        /// Compares lexicographically: the opening-brace alignment decides first, then the
        /// closing-brace wrap, then the closing-brace alignment. A later field is consulted only
        /// when every earlier one ties, so reordering these steps changes the sort order.
        /// </summary>
        internal static int CompareBracesOptionsWith(IComparer comp, BracesOptions @this, BracesOptions objTemp, Unit unitVar) {
            int result = CompareAlignment(comp, @this.openBraceAlign, objTemp.openBraceAlign);
            if (result != 0) {
                return result;
            }
            result = @this.closeBraceWrap.CompareTo(objTemp.closeBraceWrap, comp);
            if (result != 0) {
                return result;
            }
            return CompareAlignment(comp, @this.closeBraceAlign, objTemp.closeBraceAlign);
        }

        internal static bool EqualBracesOptions(BracesOptions @this, BracesOptions that, IEqualityComparer comp, Unit unitVar) {
            // The && chain short-circuits, so checking stops at the first field that differs, and
            // true requires all four wrap and alignment fields to match.
            return @this.openBraceWrap.Equals(that.openBraceWrap, comp)
                && AlignmentEquals(comp, @this.openBraceAlign, that.openBraceAlign)
                && @this.closeBraceWrap.Equals(that.closeBraceWrap, comp)
                && AlignmentEquals(comp, @this.closeBraceAlign, that.closeBraceAlign);
        }

        internal static int CompareAllBracesOptions(AllBracesOptions @this, AllBracesOptions obj, Unit unitVar) {
            return CompareAllBracesOptionsWith(LanguagePrimitives.GenericComparer, @this, obj, unitVar);
        }

        /// <summary>
        /// Settings are compared in the order method, property, accessor, anonymous method,
        /// statement, and the first unequal option decides the result.
        /// </summary>
        internal static int CompareAllBracesOptionsWith(IComparer comp, AllBracesOptions @this, AllBracesOptions objTemp, Unit unitVar) {
            int result = CompareOption(comp, @this.methodOption, objTemp.methodOption);
            if (result != 0) {
                return result;
            }
            result = CompareOption(comp, @this.propertyOption, objTemp.propertyOption);
            if (result != 0) {
                return result;
            }
            result = CompareOption(comp, @this.accessorOption, objTemp.accessorOption);
            if (result != 0) {
                return result;
            }
            result = CompareOption(comp, @this.anonymousMethodOption, objTemp.anonymousMethodOption);
            if (result != 0) {
                return result;
            }
            return CompareOption(comp, @this.statementOption, objTemp.statementOption);
        }

        internal static int HashAllBracesOptions(IEqualityComparer comp, AllBracesOptions @this, Unit unitVar) {
            // Starts from zero and folds in seven option hashes, from statement to namespace. The
            // order matters because CombineHash shifts the running value, so swapping two lines
            // gives different hashes for the same record.
            int hash = 0;
            hash = CombineHash(hash, HashOption(comp, @this.statementOption));
            hash = CombineHash(hash, HashOption(comp, @this.anonymousMethodOption));
            hash = CombineHash(hash, HashOption(comp, @this.accessorOption));
            hash = CombineHash(hash, HashOption(comp, @this.propertyOption));
            hash = CombineHash(hash, HashOption(comp, @this.methodOption));
            hash = CombineHash(hash, HashOption(comp, @this.typeOption));
            hash = CombineHash(hash, HashOption(comp, @this.namespaceOption));
            return hash;
        }

        /// <summary>
        /// An alignment is a pair of kind and integer: the kind decides first and the integer
        /// breaks ties. For example, (k, 4) against (k, 2) reaches 4.CompareTo(2) and returns 1.
        /// </summary>
        static int CompareAlignment(IComparer comp, Tuple<AlignKind, int> left, Tuple<AlignKind, int> right) {
            int result = left.Item1.CompareTo(right.Item1, comp);
            if (result != 0) {
                return result;
            }
            return left.Item2.CompareTo(right.Item2);
        }

        static bool AlignmentEquals(IEqualityComparer comp, Tuple<AlignKind, int> left, Tuple<AlignKind, int> right) {
            // Kinds are matched through comp, while the integers are matched with plain ==.
            return left.Item1.Equals(right.Item1, comp) && left.Item2 == right.Item2;
        }

        static int CompareOption(IComparer comp, FSharpOption<BracesOptions> left, FSharpOption<BracesOptions> right) {
            // Delegates to F# structural comparison, which accepts None as well as Some and
            // compares any wrapped BracesOptions using comp.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<BracesOptions>>(comp, left, right);
        }

        static int HashOption(IEqualityComparer comp, FSharpOption<BracesOptions> option) {
            // Hashes the option structurally with comp, so the hashing rules of the wrapped record
            // apply to Some values.
            return LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<BracesOptions>>(comp, option);
        }

        static int CombineHash(int hash, int value) {
            // Adds the new value and a fixed constant to the running hash shifted left by six plus
            // the running hash shifted right by two. Starting from hash = 0, the first step yields
            // the constant plus value.
            return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
        }

        static BracesOptionsComparers() {
            // Each key is an identifier string and each value is a C# snippet with CRLF line
            // breaks, used as preview text. Readers of the repository see it filled only after
            // this class has been touched and its type initializer has run.
            BracesOptionsRepository.nameToPreviewRepository = ExtraTopLevelOperators.CreateDictionary<string, string>(new[] {
                new Tuple<string, string>("{95544f1e-a8ad-42c7-a7d2-2a147291d4ef}", "namespace Namespace1 { class Class1 { } }"),
                new Tuple<string, string>("{f788644a-acf4-4a51-8ef8-43ff863a3b14}", "namespace Namespace1 {\r\n    class Class1 { void Method1 { } }\r\n}"),
                new Tuple<string, string>("{e17f171b-b192-4eea-a017-4f4216755705}", "namespace Namespace1 {\r\n    class Class1 {\r\n        void Method1() { var x = 0; }\r\n    }\r\n}"),
                new Tuple<string, string>("{3920243c-1bac-46ce-960d-e4186d99c187}", "namespace Namespace1 {\r\n    class Class1 {\r\n        public int Property1 { get; set; }\r\n        string property2;\r\n        public string Property2 { get { return property2; } set { property2 = value; } }\r\n        public event EventHandler PreDrawEvent {\r\n            add { PreDrawEvent += value; }\r\n            remove { PreDrawEvent -= value; }\r\n        }\r\n    }\r\n}"),
                new Tuple<string, string>("{1952ca32-6dff-414c-b446-9c19dabedcc4}", "namespace Namespace1 {\r\n    class Class1 {\r\n        public string Property2 {\r\n            get { return property2; }\r\n            set { property2 = value; }\r\n        }\r\n        public event EventHandler PreDrawEvent {\r\n            add { PreDrawEvent += value; }\r\n            remove { PreDrawEvent -= value; }\r\n        }\r\n    }\r\n}"),
                new Tuple<string, string>("{5c85c8c8-501e-4a52-a990-2df5c9f068e6}", "namespace Namespace1 {\r\n    class Class1 {\r\n        void Method1() {\r\n            Func<int> d = delegate () { return 0; };\r\n            Action a = () => { MethodCall(); };\r\n        }\r\n    }\r\n}"),
                new Tuple<string, string>("{96acee87-0d55-4a99-9c55-49009b17f258}", "namespace Namespace1 {\r\n    class Class1 {\r\n        void Method1() {\r\n            if(true) { Console.WriteLine(); }\r\n            for(;;) { Console.WriteLine(); }\r\n            foreach(var x in Enumerable.Empty<int>()) { Console.WriteLine(); }\r\n            using(value) { Console.WriteLine(); }\r\n            lock(value) { Console.WriteLine(); }\r\n            switch(value) { default: Console.WriteLine(); break; }\r\n            while(true) { Console.WriteLine(); }\r\n            do { Console.WriteLine(); } while(true);\r\n        }\r\n    }\r\n}")
            });
        }
    }
}
