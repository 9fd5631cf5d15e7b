/*
 * Returns preview code stored under a name in a shared static dictionary, or null when it is
 * absent; lookups fail while the initialization version is below 41.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DevExpress.SolriNex.Formatting.Core;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core {
    [Serializable]
    public class SpacesOptionsRepository {
        internal static IDictionary<string, string> nameToPreviewRepository;
        internal static int InitializationVersion;
        public static string GetPreviewCode(string name) {
            string value = null;
            // The volatile read makes a version set by another thread visible before the
            // dictionary is used.
            if (Volatile.Read(ref InitializationVersion) < 41)
                LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
            if (nameToPreviewRepository.TryGetValue(name, out value))
                return value;
            return null;
        }
        /// <summary>
        /// Zeroes the shared counter when this type first initializes.
        /// </summary>
        static SpacesOptionsRepository() {
            TriviaFormatting.SpacesOptionsComparers.Counter = 0;
            int counter = TriviaFormatting.SpacesOptionsComparers.Counter;
        }
    }
}
