/*
 * Supplies ordering, hashing and equality for blank-line formatting option records, and seeds a
 * preview dictionary when the class is first touched. Each comparison walks a fixed list of fields
 * and returns the first non-zero result, so earlier fields outrank later ones. Equality and
 * hashing both cover the same eight fields of BlankLinesOptions, which keeps equal values on equal
 * hashes. The static constructor fills BlankLinesOptionsRepository.nameToPreviewRepository with
 * sample source texts and then publishes an initialization state through a volatile write.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Threading;
using DevExpress.SolriNex.Formatting.Core;
using Microsoft.FSharp.Core;

namespace TriviaFormatting
{
    internal static class BlankLinesComparer
    {
        /// <summary>
        /// The attribute keeps this field out of the debugger's variable windows.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int cachedValue;

        /// <summary>
        /// Orders lexicographically: the declaration limit decides first, then the code limit, then
        /// the two trim-brace flags; e.g. limits 2 and 1 give a positive result whatever the flags
        /// hold, and unitVar is never read.
        /// </summary>
        internal static int CompareKeepBlankLines(KeepBlankLinesOptions @this, KeepBlankLinesOptions obj, Unit unitVar)
        {
            // Only when the declaration limits are equal does the next field get a say.
            int result = @this.DeclarationLineLimit.CompareTo(obj.DeclarationLineLimit);
            if (result != 0)
                return result;
            result = @this.CodeLineLimit.CompareTo(obj.CodeLineLimit);
            if (result != 0)
                return result;
            result = @this.TrimBraceInDeclarations.CompareTo(obj.TrimBraceInDeclarations);
            if (result != 0)
                return result;
            return @this.TrimBraceInCode.CompareTo(obj.TrimBraceInCode);
        }

        /// <summary>
        /// Matches CompareKeepBlankLines field for field, so a change to the ordering in one should
        /// be made in the other to keep both giving the same answer.
        /// </summary>
        internal static int CompareKeepBlankLinesWithTemp(KeepBlankLinesOptions @this, KeepBlankLinesOptions objTemp, Unit unitVar)
        {
            int result = @this.DeclarationLineLimit.CompareTo(objTemp.DeclarationLineLimit);
            if (result != 0)
                return result;
            result = @this.CodeLineLimit.CompareTo(objTemp.CodeLineLimit);
            if (result != 0)
                return result;
            result = @this.TrimBraceInDeclarations.CompareTo(objTemp.TrimBraceInDeclarations);
            if (result != 0)
                return result;
            return @this.TrimBraceInCode.CompareTo(objTemp.TrimBraceInCode);
        }

        /// <summary>
        /// Delegates with the F# generic comparer, so the nested option records are ordered by F#
        /// structural comparison.
        /// </summary>
        internal static int CompareBlankLines(BlankLinesOptions @this, BlankLinesOptions obj, Unit unitVar)
        {
            return CompareBlankLinesWithComparer(LanguagePrimitives.GenericComparer, @this, obj, unitVar);
        }

        /// <summary>
        /// Only five fields decide the order, method options first and keep-lines options last;
        /// typeBlankLines, namespaceBlankLines and regionBlankLines are not consulted here. Each
        /// field is an F# option, and under generic comparison None sorts before Some.
        /// </summary>
        internal static int CompareBlankLinesWithComparer(IComparer comp, BlankLinesOptions @this, BlankLinesOptions objTemp, Unit unitVar)
        {
            // The first non-zero comparison ends the walk, so later fields matter only on ties.
            int c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<AroundBlankLinesOptions>>(comp, @this.methodBlankLines, objTemp.methodBlankLines);
            if (c != 0)
                return c;
            c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<AroundBlankLinesOptions>>(comp, @this.singleLineMethodBlankLines, objTemp.singleLineMethodBlankLines);
            if (c != 0)
                return c;
            c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<AroundBlankLinesOptions>>(comp, @this.propertyBlankLines, objTemp.propertyBlankLines);
            if (c != 0)
                return c;
            c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<AroundBlankLinesOptions>>(comp, @this.fieldBlankLines, objTemp.fieldBlankLines);
            if (c != 0)
                return c;
            // The last field's result is returned as is, so zero here means all five compared
            // fields tied.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<KeepBlankLinesOptions>>(comp, @this.keepLinesOptions, objTemp.keepLinesOptions);
        }

        /// <summary>
        /// Folds the hashes of all eight fields into one value, starting from keepLinesOptions and
        /// ending with regionBlankLines. Each step adds the field's hash, the previous value
        /// shifted left by 6 and right by 2, and a fixed constant; arithmetic wraps on overflow in
        /// the default unchecked context. Because the previous value is shifted in at every step,
        /// swapping two fields' values generally changes the result.
        /// </summary>
        internal static int GetBlankLinesHashCode(IEqualityComparer comp, BlankLinesOptions @this, Unit unitVar)
        {
            // Starting from zero makes both shift terms vanish on the first step, so after it hash
            // equals the constant plus keepLinesOptions' hash; e.g. a field hash of 0 leaves
            // -1640531527.
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<KeepBlankLinesOptions>>(comp, @this.keepLinesOptions) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<AroundBlankLinesOptions>>(comp, @this.fieldBlankLines) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<AroundBlankLinesOptions>>(comp, @this.propertyBlankLines) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<AroundBlankLinesOptions>>(comp, @this.singleLineMethodBlankLines) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<AroundBlankLinesOptions>>(comp, @this.methodBlankLines) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<FullBlankLinesOptions>>(comp, @this.typeBlankLines) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<FullBlankLinesOptions>>(comp, @this.namespaceBlankLines) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<FullBlankLinesOptions>>(comp, @this.regionBlankLines) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Checks the same eight fields the hash uses, passing comp down to each nested comparison,
        /// so values this calls equal also hash equal under the same comparer.
        /// </summary>
        internal static bool EqualBlankLines(BlankLinesOptions @this, BlankLinesOptions that, IEqualityComparer comp, Unit unitVar)
        {
            // The && chain stops at the first field that differs, beginning with the region
            // options and ending with the keep-lines options.
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<FullBlankLinesOptions>>(comp, @this.regionBlankLines, that.regionBlankLines)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<FullBlankLinesOptions>>(comp, @this.namespaceBlankLines, that.namespaceBlankLines)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<FullBlankLinesOptions>>(comp, @this.typeBlankLines, that.typeBlankLines)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<AroundBlankLinesOptions>>(comp, @this.methodBlankLines, that.methodBlankLines)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<AroundBlankLinesOptions>>(comp, @this.singleLineMethodBlankLines, that.singleLineMethodBlankLines)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<AroundBlankLinesOptions>>(comp, @this.propertyBlankLines, that.propertyBlankLines)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<AroundBlankLinesOptions>>(comp, @this.fieldBlankLines, that.fieldBlankLines)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<KeepBlankLinesOptions>>(comp, @this.keepLinesOptions, that.keepLinesOptions);
        }

        /// <summary>
        /// The runtime runs this once, before the first access to a member of this class, so the
        /// dictionary is filled before any comparer method runs.
        /// </summary>
        static BlankLinesComparer()
        {
            // Keys are brace-wrapped GUID strings and values are C# sample sources with \r\n line
            // breaks; the last sample holds runs of empty lines between and inside members.
            BlankLinesOptionsRepository.nameToPreviewRepository = ExtraTopLevelOperators.CreateDictionary<string, string>(new[]
            {
                Tuple.Create("{2472bf47-25d5-4ee5-b32e-a449368f4f54}",
                    "namespace Namespace1 {\r\n    class Class1 {\r\n      #region R1\r\n      void Method1() {\r\n        \r\n      }\r\n      #endregion\r\n      #region R2\r\n      void Method2() {\r\n        \r\n      }\r\n      #endregion\r\n    }\r\n}"),
                Tuple.Create("{bb382922-7592-4784-b2b6-d8f2d45e781e}",
                    "namespace Namespace1 {\r\n    class Class1 { }\r\n}\r\nnamespace Namespace2 {\r\n    class Class2 { }\r\n}"),
                Tuple.Create("{6af89027-bc30-4f97-81b2-e0996057e015}",
                    "namespace Namespace1 {\r\n    class Class1 {\r\n        void Method1() { }\r\n    }\r\n    class Class2 {\r\n        void Method2() { }\r\n    }\r\n}"),
                Tuple.Create("{98bb29c0-29cd-4469-8111-cb6386a100b5}",
                    "namespace Namespace1 {\r\n    class Class1 {\r\n        void Method1() {\r\n            var x = 0;\r\n        }\r\n        void Method2() {\r\n            var x = 0;\r\n        }\r\n    }\r\n}"),
                Tuple.Create("{8b8c25a9-aee1-4a03-8c6f-d333d1df8978}",
                    "namespace Namespace1 {\r\n    class Class1 {\r\n        string prop1;\r\n        string prop2;\r\n        public string Prop1 {\r\n            get { return prop1; }\r\n            set { prop1 = value; }\r\n        }\r\n        public string Prop2 {\r\n            get { return prop2; }\r\n            set { prop2 = value; }\r\n        }\r\n        public event EventHandler PreDrawEvent {\r\n            add { PreDrawEvent += value; }\r\n            remove { PreDrawEvent -= value; }\r\n        }\r\n    }\r\n}"),
                Tuple.Create("{580b30b6-a81a-42d0-8a86-2019e1ad9c7c}",
                    "namespace Namespace1 {\r\n    class Class1 {\r\n        string prop1;\r\n        string prop2 = string.Empty;\r\n    }\r\n}"),
                Tuple.Create("{d9ff8757-a6ef-4339-8b3e-59bf54f00734}",
                    "namespace Namespace1 {\r\n    class Class1 {\r\n\r\n\r\n\r\n        public void Method1() {\r\n\r\n\r\n\r\n            int a = 10;\r\n\r\n\r\n\r\n            int b = 20;\r\n\r\n\r\n\r\n        }\r\n\r\n\r\n\r\n    }\r\n\r\n\r\n\r\n    class Class2 {\r\n    }\r\n}")
            });
            // The volatile write comes after the dictionary is assigned, so a thread that reads
            // the new state with a volatile read also sees the filled dictionary.
            Volatile.Write(ref BlankLinesOptionsRepository.initializationState, 17);
        }
    }
}
