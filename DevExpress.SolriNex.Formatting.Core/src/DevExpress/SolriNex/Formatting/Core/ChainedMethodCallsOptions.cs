/*
 * Holds how chains of method calls wrap and align, as an immutable two-field record built on the
 * F# core library. Its comparison, hashing and equality methods each walk the same two fields,
 * wrapChainedMethodCalls and then align. They use the F# generic comparers in the typed overloads
 * and the supplied comparer in the structural ones. A null or mismatched argument is settled
 * before any field is read.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using TriviaFormatting;

namespace DevExpress.SolriNex.Formatting.Core
{
    /// <summary>
    /// Wrap and align settings for chains of method calls (a.B().C()).
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ChainedMethodCallsOptions : IEquatable<ChainedMethodCallsOptions>, IStructuralEquatable, IComparable<ChainedMethodCallsOptions>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WrapOption wrapChainedMethodCalls;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Tuple<AlignKind, int> align;

        public ChainedMethodCallsOptions(WrapOption wrapChainedMethodCalls, Tuple<AlignKind, int> align)
        {
            this.wrapChainedMethodCalls = wrapChainedMethodCalls;
            this.align = align;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public WrapOption WrapChainedMethodCalls => wrapChainedMethodCalls;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Tuple<AlignKind, int> Align => align;

        public override string ToString()
        {
            // Output comes from the F# %A formatter applied to the record.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ChainedMethodCallsOptions, string>, Unit, string, string, ChainedMethodCallsOptions>("%+A")).Invoke(this);
        }

        public int CompareTo(ChainedMethodCallsOptions obj)
        {
            // A null argument returns 1, which puts this instance after null in any sort.
            if (obj == null)
                return 1;
            // The wrap option is the primary key: a difference here is the result and align is
            // skipped. Only equal wrap options go on to the tuple comparison.
            int cwrapChainedMethodCalls = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, wrapChainedMethodCalls, obj.wrapChainedMethodCalls);
            if (cwrapChainedMethodCalls != 0)
                return cwrapChainedMethodCalls;
            int calign = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, align, obj.align);
            if (calign != 0)
                return calign;
            return 0;
        }

        public int CompareTo(object obj)
        {
            // Casting first means a non-matching argument throws InvalidCastException instead of
            // returning an order.
            return CompareTo((ChainedMethodCallsOptions)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            ChainedMethodCallsOptions other = (ChainedMethodCallsOptions)obj;
            // null casts cleanly and returns 1 here, just as in the typed overload.
            if (other == null)
                return 1;
            // Each field comparison uses the comparer passed in, so a caller can change how the
            // nested wrap option and tuple are ordered.
            int cwrapChainedMethodCalls = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, wrapChainedMethodCalls, other.wrapChainedMethodCalls);
            if (cwrapChainedMethodCalls != 0)
                return cwrapChainedMethodCalls;
            int calign = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, align, other.align);
            if (calign != 0)
                return calign;
            return 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // From num = 0, the shifted part is 0, so after this step num is -1640531527 plus the
            // hash of align.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, align) + ((num << 6) + (num >> 2)));
            // Folds the wrap option's hash over the previous num, shifted left by 6 and right by
            // 2. Equal field values always run through the same sequence and so give equal hashes.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, wrapChainedMethodCalls) + ((num << 6) + (num >> 2)));
            return num;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Returns false for null and for any object that is not this record type.
            if (!(obj is ChainedMethodCallsOptions other))
                return false;
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, wrapChainedMethodCalls, other.wrapChainedMethodCalls))
                return false;
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, align, other.align))
                return false;
            return true;
        }

        public bool Equals(ChainedMethodCallsOptions obj)
        {
            // Delegates with the F# generic equality comparer. A null argument fails the type test
            // there and gives false.
            return Equals(obj, LanguagePrimitives.GenericEqualityComparer);
        }

        public sealed override bool Equals(object obj)
        {
            return obj is ChainedMethodCallsOptions other && Equals(other);
        }
    }
}
