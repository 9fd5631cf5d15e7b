/*
 * Serves preview source text by option name from a static string-to-string dictionary.
 * GetPreviewCode returns the stored text, or null when the name has no entry, so callers must
 * check for null.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core
{
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class OtherOptionsRepository
    {
        // nameToPreviewRepository : System.Collections.Generic.IDictionary<string, string>
        static internal IDictionary<string, string> nameToPreviewRepository;
        static internal int InitializationState;

        /// <summary>
        /// Runs once before the first use of the type, zeroing
        /// NewLineOptionComparer.ComparisonCount.
        /// </summary>
        static OtherOptionsRepository()
        {
            TriviaFormatting.NewLineOptionComparer.ComparisonCount = 0;
            _ = TriviaFormatting.NewLineOptionComparer.ComparisonCount;
        }

        public static string GetPreviewCode(string name)
        {
            string v;
            bool r = nameToPreviewRepository.TryGetValue(name, out v);
            string v6 = v;
            if (r) return v6;
            else return null;
        }
    }
}
