/*
 * Holds the wrapping option ids and a map from option id to preview sample in static fields, and
 * answers preview lookups from that map. Touching the class first runs another class's static
 * initializer. Each lookup checks a counter before reading the map, so a lookup made before the
 * counter reaches 39 takes F#'s static-init failure path instead of reading the map.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core
{
    /// <summary>
    /// The ids of the wrapping options and their preview samples; WrappingOptionsComparers'
    /// static constructor fills them and counts InitCounter up to 39.
    /// </summary>
    [Serializable]
    public class WrappingOptionsRepository
    {
        internal static string ternaryExpressionOptionId;
        internal static string queryExpressionOptionId;
        internal static string binaryExpressionOptionId;
        internal static string relationalExpressionOptionId;
        internal static string assignmentExpressionOptionId;
        internal static string logicalExpressionOptionId;
        internal static string wrapParametersOptionId;
        internal static string wrapArgumentsOptionId;
        internal static string wrapArrayInitializerOptionId;
        internal static string wrapCollectionInitializerOptionId;
        internal static string wrapObjectInitializerOptionId;
        internal static string wrapChainedMethodCallsOptionId;
        internal static string wrapLambdaExpressionOptionId;
        internal static string arrowExpressionOptionId;
        internal static string typeParamListOptionId;
        internal static string coalesceExpressionOptionId;
        internal static string baseListWrappingOptionId;
        internal static IDictionary<string, string> nameToPreviewRepository;
        /// <summary>
        /// Counts the setup steps done so far; GetPreviewCode treats any value below 39 as setup
        /// that has not finished.
        /// </summary>
        internal static int InitCounter;

        static WrappingOptionsRepository()
        {
            // Forcing the other type's static constructor here means the first use of any member
            // of this class also fills the fields above. RunClassConstructor does nothing if that
            // constructor has already run.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TriviaFormatting.WrappingOptionsComparers).TypeHandle);
        }

        /// <summary>The preview sample of an option id; null for an unknown id.</summary>
        public static string GetPreviewCode(string name)
        {
            // Volatile.Read makes the check see the counter value most recently written by the
            // thread doing setup, not a cached copy.
            if (Volatile.Read(ref InitCounter) < 39)
                LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
            return nameToPreviewRepository.TryGetValue(name, out string value) ? value : null;
        }
    }
}
