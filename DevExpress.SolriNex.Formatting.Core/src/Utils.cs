/*
 * Helpers over F# lists and type tests. any and all fold a bool list with a combiner through
 * ListModule.Reduce. tryLast walks a list to its end and keeps the last element as an option.
 * asOpNull casts an object to a reference type, or gives null.
 */
using Microsoft.FSharp.Core;
using System;

public static partial class Utils
{

    /// <summary>
    /// Reduce applies OrCombiner pairwise from the left. A one-element list returns that element
    /// without calling the combiner, and an empty list makes Reduce throw ArgumentException.
    /// </summary>
    public static bool any(Microsoft.FSharp.Collections.FSharpList<bool> values)
    {
        return Microsoft.FSharp.Collections.ListModule.Reduce<bool>(new OrCombiner(), values);
    }

    /// <summary>
    /// Folds the same way with AndCombiner, with the same ArgumentException on an empty list.
    /// </summary>
    public static bool all(Microsoft.FSharp.Collections.FSharpList<bool> values)
    {
        return Microsoft.FSharp.Collections.ListModule.Reduce<bool>(new AndCombiner(), values);
    }

    /// <summary>
    /// The starting result is null, which F# uses for None, so an empty list gives None; for [1; 2;
    /// 3] the folder returns Some 3.
    /// </summary>
    public static FSharpOption<a> tryLast<a>(Microsoft.FSharp.Collections.FSharpList<a> list)
    {
        FSharpTypeFunc loop = new LastElementSelector();
        FSharpOption<a> result_1 = null;
        var loop_1 = (FSharpFunc<Microsoft.FSharp.Collections.FSharpList<a>, FSharpFunc<FSharpOption<a>, FSharpOption<a>>>)loop.Specialize<a>();
        return FSharpFunc<Microsoft.FSharp.Collections.FSharpList<a>, FSharpOption<a>>.InvokeFast(loop_1, list, result_1);
    }

    /// <summary>
    /// Acts like the C# as operator: a string passed as asOpNull&lt;string&gt; comes back as
    /// itself, while a boxed int or null gives null, because the type test fails for null.
    /// </summary>
    public static T asOpNull<T>(object x) where T : class
    {
        T scrutinee;
        if (Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<T>(x))
        {
            scrutinee = (T)x;
        }
        else
        {
            scrutinee = default(T);
        }
        return scrutinee;
    }

    [Serializable]
    internal sealed partial class OrCombiner : OptimizedClosures.FSharpFunc<bool, bool, bool>
    {
        internal OrCombiner()
        {
        }
    }

    [Serializable]
    internal sealed partial class BoolCombiner : OptimizedClosures.FSharpFunc<bool, bool, bool>
    {
        internal BoolCombiner()
        {
        }
    }

    [Serializable]
    internal sealed partial class AndCombiner : OptimizedClosures.FSharpFunc<bool, bool, bool>
    {
        internal AndCombiner()
        {
        }
    }

    [Serializable]
    internal sealed class LastElementSelector : FSharpTypeFunc
    {
        internal LastElementSelector()
        {
        }

        /// <summary>
        /// Each call builds a new folder for the requested element type, which tryLast then invokes
        /// with the list and the starting result.
        /// </summary>
        public override object Specialize<T>()
        {
            return new LastElementFolder<T>(this);
        }
    }

    [Serializable]
    internal sealed class LastElementFolder<T> : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<T>, FSharpOption<T>, FSharpOption<T>>
    {
        public LastElementSelector SelectorOwner;

        internal LastElementFolder(LastElementSelector owner)
        {
            SelectorOwner = owner;
        }

        /// <summary>
        /// Each step overwrites result with Some(head), so after the loop it holds the last
        /// element. When the list is empty, the starting result comes back unchanged.
        /// </summary>
        public override FSharpOption<T> Invoke(Microsoft.FSharp.Collections.FSharpList<T> list, FSharpOption<T> result)
        {
            while (list.TailOrNull != null)
            {
                T h = list.HeadOrDefault;
                Microsoft.FSharp.Collections.FSharpList<T> t = list.TailOrNull;
                result = FSharpOption<T>.Some(h);
                list = t;
            }
            return result;
        }
    }
}
